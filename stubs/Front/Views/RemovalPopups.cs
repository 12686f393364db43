// Stand-in for the Front application: the popups that ask how dishes are removed and why a delivery
// is cancelled.
using System;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>A way to remove dishes, or a cause to cancel a delivery.</summary>
    internal sealed class RemovalType : IRemovalType
    {
        public RemovalType(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public override string ToString() => Name;
    }

    /// <summary>Asks whether dishes sent to the kitchen are written off, with a comment.</summary>
    internal sealed partial class ChooseRemovalTypePopup : IChooseRemovalTypePopup
    {
        /// <summary>Removing dishes without writing them off, which needs a confirmation by card.</summary>
        public static readonly RemovalType WithoutWriteOff = new RemovalType("Без списания");

        private static readonly RemovalType[] Types = { new RemovalType("Со списанием"), WithoutWriteOff };

        private readonly FrontApplication app;
        private readonly ListBox<IRemovalType> types;
        private string comment = string.Empty;
        private Action<RemovalType> onOk;

        public ChooseRemovalTypePopup(FrontApplication app)
        {
            this.app = app;
            types = new ListBox<IRemovalType>(() => Types);
            btnComment = new Button("Комментарий", null, () => app.Keyboard.Show(comment, text => comment = text));
            btnOk = new Button("OK", () => types.SelectedItem != null, () =>
            {
                app.ClosePopup(this);
                onOk((RemovalType)types.SelectedItem);
            });
        }

        public IListBox<IRemovalType> lstRemovalTypes => types;
        public IButton btnComment { get; }
        public IButton btnOk { get; }

        /// <summary>Shows the removal types; OK hands the chosen one back.</summary>
        public void Show(Action<RemovalType> onOk)
        {
            this.onOk = onOk;
            comment = string.Empty;
            types.Clear();
            app.ShowPopup(this);
        }
    }

    /// <summary>Asks why a delivery is cancelled.</summary>
    internal sealed partial class ChooseCancelCauseTypePopup : IChooseCancelCauseTypePopup
    {
        private static readonly RemovalType[] Causes =
            { new RemovalType("Отказ клиента"), new RemovalType("Долгое ожидание"), new RemovalType("Ошибка оператора") };

        private readonly FrontApplication app;
        private readonly ListBox<IRemovalType> causes;
        private Action onOk;

        public ChooseCancelCauseTypePopup(FrontApplication app)
        {
            this.app = app;
            causes = new ListBox<IRemovalType>(() => Causes);
            btnOk = new Button("OK", () => causes.SelectedItem != null, () =>
            {
                app.ClosePopup(this);
                onOk();
            });
        }

        public IListBox<IRemovalType> lstRemovalTypes => causes;
        public IButton btnOk { get; }

        /// <summary>Shows the causes; OK with one chosen runs the cancel.</summary>
        public void Show(Action onOk)
        {
            this.onOk = onOk;
            causes.Clear();
            app.ShowPopup(this);
        }
    }
}
