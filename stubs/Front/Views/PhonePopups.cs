// Stand-in for the Front application: the list of a customer's phones and the keyboard a phone is
// typed on.
using System;
using System.Collections.Generic;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>A list of strings; adding or editing one opens the editor its owner gives.</summary>
    internal sealed partial class StringListEditPopup : IStringListEditPopup
    {
        private readonly FrontApplication app;
        private readonly ListBox<string> items;
        private Func<IEnumerable<string>> source = () => new string[0];
        private Action<string> edit;

        public StringListEditPopup(FrontApplication app)
        {
            this.app = app;
            items = new ListBox<string>(() => source());
            btnAdd = new Button("Добавить", null, () => edit(null));
            btnEdit = new Button("Изменить", () => items.SelectedItem != null, () => edit(items.SelectedItem));
            btnClose = new Button("Закрыть", null, () => app.ClosePopup(this));
        }

        public IListBox<string> lstItems => items;
        public IButton btnAdd { get; }
        public IButton btnEdit { get; }
        public IButton btnClose { get; }

        /// <summary>Shows the strings; <paramref name="edit"/> edits one, or adds one when given null.</summary>
        public void Show(Func<IEnumerable<string>> source, Action<string> edit)
        {
            this.source = source;
            this.edit = edit;
            items.Clear();
            app.ShowPopup(this);
        }
    }

    /// <summary>The keyboard a phone is typed on: OK takes a phone of the right format, else says why not.</summary>
    internal sealed partial class PhoneKeyboardPopup : IPhoneKeyboardPopup, IPhoneKeyboardPopupModel
    {
        private readonly FrontApplication app;
        private Action<string> onOk;

        public PhoneKeyboardPopup(FrontApplication app)
        {
            this.app = app;
            btnOk = new Button("OK", null, Take);
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
        }

        public string Phone { get; set; } = string.Empty;
        public IPhoneKeyboardPopupModel Model => this;
        public IButton btnOk { get; }
        public IButton btnCancel { get; }

        /// <summary>Shows the keyboard with a phone; OK hands back the phone in the form it is stored.</summary>
        public void Show(string phone, Action<string> onOk)
        {
            Phone = phone ?? string.Empty;
            this.onOk = onOk;
            app.ShowPopup(this);
        }

        private void Take()
        {
            if (!Phones.IsValid(Phone))
            {
                app.Message.Show(Phones.FormatMessage, onOk: () => { });
                return;
            }
            app.ClosePopup(this);
            onOk(Phones.Normalize(Phone));
        }
    }
}
