// Stand-in for the Front application: the controls of its views. Each control computes what it
// shows from the application's state through the delegates its view gives it.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>
    /// A button whose activity is computed and whose click runs an action. A button given no action
    /// only shows whether it is active: no fixture clicks it, and a click fails.
    /// </summary>
    internal sealed class Button : IButton
    {
        private readonly Func<string> text;
        private readonly Func<bool> isActive;
        private readonly Action onClick;

        public Button(string text, Func<bool> isActive, Action onClick)
            : this(() => text, isActive, onClick)
        {
        }

        /// <summary>A button whose caption is computed, such as one showing a value.</summary>
        public Button(Func<string> text, Func<bool> isActive, Action onClick)
        {
            this.text = text;
            this.isActive = isActive ?? (() => true);
            this.onClick = onClick;
        }

        public string Text => text() ?? string.Empty;

        public bool IsActive => isActive();

        public void Click()
        {
            if (!IsActive)
                throw new InvalidOperationException($"Кнопка \"{Text}\" недоступна");
            if (onClick == null)
                throw new NotSupportedException($"Кнопка \"{Text}\" в замене Front ничего не делает");
            onClick();
        }
    }

    /// <summary>A check box that keeps its own state and reports changes, or shows a setting of the application.</summary>
    internal sealed class CheckBox : ICheckBox
    {
        private readonly Func<bool> isActive;
        private readonly Action<bool> onChanged;
        private readonly Func<bool> get;
        private bool isChecked;

        public CheckBox(bool isChecked, Action<bool> onChanged = null, Func<bool> isActive = null)
        {
            this.isChecked = isChecked;
            this.onChanged = onChanged;
            this.isActive = isActive ?? (() => true);
        }

        /// <summary>A check box bound to a setting: it shows the setting and a change sets it.</summary>
        public CheckBox(Func<bool> get, Action<bool> set)
            : this(false, set)
        {
            this.get = get;
        }

        public bool IsActive => isActive();

        public bool IsChecked
        {
            get => get?.Invoke() ?? isChecked;
            set
            {
                if (IsChecked == value)
                    return;
                isChecked = value;
                onChanged?.Invoke(value);
            }
        }
    }

    /// <summary>A text box bound to a value of the application's state.</summary>
    internal sealed class TextBox : ITextBox
    {
        private readonly Func<string> get;
        private readonly Action<string> set;
        private readonly Func<bool> isActive;

        public TextBox(Func<string> get, Action<string> set, Func<bool> isActive = null)
        {
            this.get = get;
            this.set = set;
            this.isActive = isActive ?? (() => true);
        }

        /// <summary>Opens the on-screen keyboard with a text; OK hands the typed text back.</summary>
        public static Action<string, Action<string>> OpenKeyboard { get; set; }

        public bool IsActive => isActive();

        public string Text
        {
            get => get() ?? string.Empty;
            set
            {
                if (!IsActive)
                    throw new InvalidOperationException("Поле недоступно для ввода");
                // Typing the same text again changes nothing.
                if ((value ?? string.Empty) != Text)
                    set(value ?? string.Empty);
            }
        }

        /// <summary>Touching the box opens the on-screen keyboard, which types into it.</summary>
        public void Click()
        {
            if (!IsActive)
                throw new InvalidOperationException("Поле недоступно для ввода");
            OpenKeyboard(Text, text => Text = text);
        }
    }

    /// <summary>A read-only text.</summary>
    internal sealed class Label : ILabel
    {
        private readonly Func<string> get;

        public Label(Func<string> get)
        {
            this.get = get;
        }

        public bool IsActive => true;

        public string Text => get() ?? string.Empty;
    }

    /// <summary>A list whose items are computed; a click or a selection is handed to the view.</summary>
    internal sealed class ListBox<T> : IListBox<T>
    {
        private readonly Func<IEnumerable<T>> items;
        private readonly Action<T> onClick;
        private readonly Func<bool> isActive;

        public ListBox(Func<IEnumerable<T>> items, Action<T> onClick = null, Func<bool> isActive = null)
        {
            this.items = items;
            this.onClick = onClick;
            this.isActive = isActive ?? (() => true);
        }

        public bool IsActive => isActive();

        public IList<T> Items => items().ToList();

        public T SelectedItem { get; private set; }

        /// <summary>The items selected since the last click: a click selects one item, Select adds one.</summary>
        public List<T> SelectedItems { get; } = new List<T>();

        public void Select(T item)
        {
            if (!Items.Contains(item))
                throw new InvalidOperationException($"Элемент {item} не найден в списке");
            SelectedItem = item;
            if (!SelectedItems.Contains(item))
                SelectedItems.Add(item);
        }

        public void Click(T item)
        {
            SelectedItems.Clear();
            Select(item);
            onClick?.Invoke(item);
        }

        public void Click(Func<T, bool> predicate)
        {
            var found = Items.Where(predicate).ToList();
            if (found.Count == 0)
                throw new InvalidOperationException("В списке нет подходящего элемента");
            Click(found[0]);
        }

        /// <summary>Forgets the selection.</summary>
        public void Clear()
        {
            SelectedItem = default;
            SelectedItems.Clear();
        }
    }
}
