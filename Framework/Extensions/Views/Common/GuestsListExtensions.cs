using System.Linq;
using Brarovo.Front.Automation.Interfaces.Views;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Common
{
    /// <summary>
    /// The guests list of the main menu.
    /// </summary>
    public static partial class GuestsListExtensions
    {
        /// <summary>
        /// Searches the guests list for the text and checks that a guest of that name is found; the
        /// list stays open.
        /// </summary>
        public static void FindGuestByGuestsList(this IAdditionalOperationsView view, string guestName, string searchString)
        {
            view.btnGuests.Click();
            var popup = FixtureManager.Application.ViewManager.WaitForNavigate<IStringSearchCustomerPopup>();
            popup.txtSearchString.Text = searchString;
            WaitHelper.WaitForState(() => popup.lstItems.Items.Any(c => c.Name == guestName),
                $"Поиск гостя \"{searchString}\" должен найти гостя \"{guestName}\"");
        }
    }
}
