using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Requirements;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Common.RestaurantCommon
{
    /// <summary>Answering the Front when it asks for the card of a user with a right.</summary>
    public static class PermissionRequests
    {
        /// <summary>If the permission popup is shown, swipes the user's card to authorise the action.</summary>
        public static void AuthorizeIfAsked(User user)
        {
            if (FixtureManager.Application.ViewManager.ActiveView is IPermissionPopup)
                SlideCardService.Auth(user.Card);
        }
    }
}
