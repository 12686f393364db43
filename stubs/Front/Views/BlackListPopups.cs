// Stand-in for the Front application: the popups of the customers' high-risk mark.
using System;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Edits the high-risk mark and reason of the customer of a delivery.</summary>
    internal sealed partial class CustomerBlackListInfoEditPopup : ICustomerBlackListInfoEditPopup
    {
        private readonly FrontApplication app;
        private readonly CheckBox inBlackList = new CheckBox(false);
        private string comment = string.Empty;
        private Action<bool, string> apply;

        public CustomerBlackListInfoEditPopup(FrontApplication app)
        {
            this.app = app;
            txtComment = new TextBox(() => comment, text => comment = text);
            btnOk = new Button("OK", () => !inBlackList.IsChecked || comment.Trim().Length > 0, Ok);
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
        }

        public ICheckBox chkInBlackList => inBlackList;
        public ITextBox txtComment { get; }
        public IButton btnOk { get; }
        public IButton btnCancel { get; }

        /// <summary>
        /// Shows the customer's mark and reason; OK gives the customer the mark and, when a reason is
        /// written, that reason, through <paramref name="edit"/>. Clearing the mark keeps the reason.
        /// </summary>
        public void Show(Customer customer, Action<Action> edit)
        {
            inBlackList.IsChecked = customer.InBlackList;
            comment = customer.BlackListReason ?? string.Empty;
            apply = (mark, reason) => edit(() =>
            {
                customer.InBlackList = mark;
                if (reason.Length > 0)
                    customer.BlackListReason = reason;
            });
            app.ShowPopup(this);
        }

        private void Ok()
        {
            app.ClosePopup(this);
            apply(inBlackList.IsChecked, comment);
        }
    }

    /// <summary>Warns about a high-risk customer; OK goes on with what was asked, Cancel drops it.</summary>
    internal sealed partial class CustomerInBlackListWarningPopup : ICustomerInBlackListWarningPopup
    {
        private readonly FrontApplication app;
        private string message = string.Empty;
        private Action onOk;

        public CustomerInBlackListWarningPopup(FrontApplication app)
        {
            this.app = app;
            lblWarningMessage = new Label(() => message);
            btnOk = new Button("OK", null, () =>
            {
                app.ClosePopup(this);
                onOk();
            });
            btnCancel = new Button("Отмена", null, () => app.ClosePopup(this));
        }

        public ILabel lblWarningMessage { get; }
        public IButton btnOk { get; }
        public IButton btnCancel { get; }

        public void Show(string warning, Action ok)
        {
            message = warning;
            onOk = ok;
            app.ShowPopup(this);
        }
    }
}
