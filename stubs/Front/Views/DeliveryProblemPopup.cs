// Stand-in for the Front application: the popup that marks a delivery as a problem.
using System;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Edits the problem mark and its comment; the comment stays editable with the mark off.</summary>
    internal sealed partial class DeliveryProblemPopup : IDeliveryProblemPopup
    {
        private readonly FrontApplication app;
        private readonly CheckBox problem = new CheckBox(false);
        private string comment = string.Empty;
        private Action<bool, string> onOk;

        public DeliveryProblemPopup(FrontApplication app)
        {
            this.app = app;
            txtComment = new TextBox(() => comment, text => comment = text);
            btnOk = new Button("OK", null, () =>
            {
                app.ClosePopup(this);
                onOk(problem.IsChecked, comment);
            });
        }

        public ICheckBox chkProblem => problem;
        public ITextBox txtComment { get; }
        public IButton btnOk { get; }

        /// <summary>Shows the delivery's mark and comment; OK hands the edited pair back.</summary>
        public void Show(Delivery delivery, Action<bool, string> onOk)
        {
            problem.IsChecked = delivery.HasProblem;
            comment = delivery.ProblemComment;
            this.onOk = onOk;
            app.ShowPopup(this);
        }
    }
}
