using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Delivery;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Discounts
{
    /// <summary>
    /// Discounts and increases on the order of a delivery.
    /// </summary>
    public static partial class DiscountsExtensions
    {
        private static IViewManager ViewManager => FixtureManager.Application.ViewManager;

        /// <summary>
        /// Opens the discounts of the order and picks each discount and increase by name, with the
        /// administrator's card where the Front asks for permission; then swipes the discount card, if any.
        /// </summary>
        public static void AddDiscounts(this IDeliveryEditView view, IEnumerable<Discount> discounts = null, IEnumerable<Increase> increases = null, string cardToSlide = null)
        {
            view.OpenDeliveryOrderTab();
            view.btnDiscounts.Click();
            var popup = ViewManager.WaitForNavigate<IDiscountsPopup>();
            var names = (discounts ?? Enumerable.Empty<Discount>()).Select(d => d.Name)
                .Concat((increases ?? Enumerable.Empty<Increase>()).Select(i => i.Name));
            foreach (var name in names)
            {
                popup.lstAvailableItems.Click(x => x.Name == name);
                PermissionRequests.AuthorizeIfAsked(Users.Admin);
                ViewManager.WaitForNavigate<IDiscountsPopup>();
            }
            if (cardToSlide != null)
                SlideCardService.Auth(cardToSlide);
            popup.btnOK.Click();
            ViewManager.WaitForNavigate<IDeliveryEditView>();
        }
    }
}
