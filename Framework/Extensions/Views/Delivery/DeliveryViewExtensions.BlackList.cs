using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>
    /// The customer's high-risk mark, on both views of a delivery.
    /// </summary>
    public static partial class DeliveryViewExtensions
    {
        /// <summary>
        /// Marks the customer high-risk or clears the mark in the popup, writing the reason when one is
        /// given, and returns to the delivery; the next saving action stores it.
        /// </summary>
        public static void SetDelivery_BlackList(this IDeliveryView view, bool isBlackList, string blackListReason)
        {
            var viewManager = FixtureManager.Application.ViewManager;
            view.btnBlackListInfo.Click();
            var popup = viewManager.WaitForNavigate<ICustomerBlackListInfoEditPopup>();
            popup.chkInBlackList.IsChecked = isBlackList;
            if (blackListReason != null)
                popup.txtComment.Text = blackListReason;
            popup.btnOk.Click();
            viewManager.WaitForNavigate<IDeliveryView>();
        }

        /// <summary>Checks that the view shows the customer's high-risk mark, with its reason, or shows none.</summary>
        public static void CheckBlackListFiels(this IDeliveryView view, bool isBlackList)
        {
            Assert.IsTrue(view.btnBlackListInfo.IsActive, "Кнопка \"Высокий риск\" активна");
            Assert.AreEqual(isBlackList, view.lblBlackListInfo.Text.Length > 0, "Отметка \"высокий риск\" на экране доставки");
            if (isBlackList)
                StringAssert.Contains(view.Model.Customer.BlackListReason, view.lblBlackListInfo.Text, "Причина \"высокий риск\" на экране доставки");
        }
    }
}
