using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    public static partial class DeliveryViewExtensions
    {
        /// <summary>
        /// Marks the delivery as a problem or clears the mark, in the problem popup. A null comment
        /// keeps the one there; the mark and the comment are stored with the delivery's next save.
        /// </summary>
        public static void SetDeliveryProblem(this IDeliveryView view, bool hasProblem, string comment)
        {
            var viewManager = FixtureManager.Application.ViewManager;
            view.btnProblem.Click();
            var popup = viewManager.WaitForNavigate<IDeliveryProblemPopup>();
            popup.chkProblem.IsChecked = hasProblem;
            if (comment != null)
                popup.txtComment.Text = comment;
            popup.btnOk.Click();
            viewManager.WaitForNavigate<IDeliveryView>();
        }

        /// <summary>Checks that the problem button is offered as expected and the comment is shown.</summary>
        public static void CheckProblemFields(this IDeliveryView view, bool isActive)
        {
            Assert.AreEqual(isActive, view.btnProblem.IsActive, "Кнопка \"Проблема\"");
            Assert.AreEqual(view.Model.ProblemComment, view.lblProblemComment.Text, "Комментарий проблемы на экране");
        }
    }
}
