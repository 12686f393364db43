using System;
using System.Collections.Generic;

namespace Brarovo.Front.Automation.Interfaces.Controls
{
    /// <summary>A control on a view.</summary>
    public interface IControl
    {
        /// <summary>Whether the control can be used now.</summary>
        bool IsActive { get; }
    }

    /// <summary>A button.</summary>
    public interface IButton : IControl
    {
        /// <summary>The caption.</summary>
        string Text { get; }

        /// <summary>Presses the button.</summary>
        void Click();
    }

    /// <summary>A check box.</summary>
    public interface ICheckBox : IControl
    {
        /// <summary>Whether it is checked; setting it acts as a click.</summary>
        bool IsChecked { get; set; }
    }

    /// <summary>A text box.</summary>
    public interface ITextBox : IControl
    {
        /// <summary>The text; setting it acts as typing.</summary>
        string Text { get; set; }

        /// <summary>Touches the box, which opens the on-screen keyboard for it.</summary>
        void Click();
    }

    /// <summary>A read-only text.</summary>
    public interface ILabel : IControl
    {
        /// <summary>The text shown.</summary>
        string Text { get; }
    }

    /// <summary>A list of items.</summary>
    public interface IListBox<T> : IControl
    {
        /// <summary>The items shown.</summary>
        IList<T> Items { get; }

        /// <summary>Adds the item to those selected, without acting on it.</summary>
        void Select(T item);

        /// <summary>Clicks the item: it alone is selected, and the view acts on it.</summary>
        void Click(T item);

        /// <summary>Clicks the first item that matches; fails when none does.</summary>
        void Click(Func<T, bool> predicate);
    }
}
