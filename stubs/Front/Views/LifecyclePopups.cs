// Stand-in for the Front application: the popups of a delivery's course: how dishes already sent to
// the kitchen are taken off, why a delivery is cancelled, and when it was delivered.
using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>A popup with a list to choose from: OK hands the choice on, cancel drops it.</summary>
    internal abstract class ChoicePopup
    {
        private readonly FrontApplication app;
        private readonly ListBox<IRemovalType> items;
        private Action<RemovalType> chosen;
        private Action cancelled;

        protected ChoicePopup(FrontApplication app, Func<IEnumerable<RemovalType>> choices)
        {
            this.app = app;
            items = new ListBox<IRemovalType>(choices);
            btnOk = new Button("OK", () => items.SelectedItem != null, () => Answer(() => chosen((RemovalType)items.SelectedItem)));
            btnCancel = new Button("Отмена", null, () => Answer(cancelled));
        }

        protected FrontApplication App => app;

        public IListBox<IRemovalType> lstRemovalTypes => items;
        public IButton btnOk { get; }
        public IButton btnCancel { get; }

        /// <summary>Shows the list with nothing chosen.</summary>
        public void Show(Action<RemovalType> onChosen, Action onCancel = null)
        {
            chosen = onChosen;
            cancelled = onCancel ?? (() => { });
            items.Clear();
            app.ShowPopup(this);
        }

        private void Answer(Action action)
        {
            app.ClosePopup(this);
            action();
        }
    }

    /// <summary>Asks how dishes already sent to the kitchen are taken off the order.</summary>
    internal sealed partial class ChooseRemovalTypePopup : ChoicePopup, IChooseRemovalTypePopup
    {
        public ChooseRemovalTypePopup(FrontApplication app) : base(app, () => app.Store.RemovalTypes)
        {
        }
    }

    /// <summary>Asks why a delivery is cancelled.</summary>
    internal sealed partial class ChooseCancelCauseTypePopup : ChoicePopup, IChooseCancelCauseTypePopup
    {
        public ChooseCancelCauseTypePopup(FrontApplication app) : base(app, () => app.Store.CancelCauses)
        {
        }
    }

    /// <summary>Asks for a date and time; OK takes the current one.</summary>
    internal sealed partial class DateTimePopup : IDateTimePopup
    {
        private readonly FrontApplication app;
        private Action ok;

        public DateTimePopup(FrontApplication app)
        {
            this.app = app;
            btnOk = new Button("OK", null, () =>
            {
                app.ClosePopup(this);
                ok();
            });
        }

        public IButton btnOk { get; }

        public void Show(Action onOk)
        {
            ok = onOk;
            app.ShowPopup(this);
        }
    }
}
