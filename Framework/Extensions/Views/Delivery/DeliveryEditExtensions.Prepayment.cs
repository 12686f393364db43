using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Payment;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery
{
    /// <summary>Prepayments taken in the edit view.</summary>
    public static partial class DeliveryEditExtensions
    {
        /// <summary>
        /// Takes the whole sum due as a prepayment, which stores the delivery; the user's card
        /// authorises it when the one logged in may not take payments. The delivery stays open.
        /// </summary>
        public static void AddDeliveryPrepayment(this IDeliveryEditView view, User user)
        {
            view.btnPrepayment.Click();
            ViewManager.WaitForNavigate<IPaymentView>().PayOrderFast(true, 0);
            PermissionRequests.AuthorizeIfAsked(user);
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }
    }
}
