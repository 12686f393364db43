using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Automation.Interfaces.Views;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Core;
using Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Cafe;
using Brarovo.Front.Automation.Tests.Framework.TestData;

namespace Brarovo.Front.Automation.Tests.Framework.Requirements
{
    /// <summary>The cafe session (shift) that a test needs open.</summary>
    public static class CafeSession
    {
        /// <summary>
        /// Logs the user in and opens the cafe session unless it is open already, and the user's
        /// personal session with it.
        /// </summary>
        public static void OpenCafeSession(User user)
        {
            var viewManager = FixtureManager.Application.ViewManager;
            viewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(user);
            var operations = viewManager.WaitForNavigate<IAdditionalOperationsView>();
            operations.OpenSession();
            PersonalSession.OpenOwnPersonalSession(operations);
        }
    }

    /// <summary>The personal session (shift) of a user, which working on deliveries needs.</summary>
    public static class PersonalSession
    {
        /// <summary>Logs the user in at the login screen and opens their personal session unless it is open.</summary>
        public static void OpenPersonalSession(User user)
        {
            UserLogin.LoginByCard(user);
            OpenOwnPersonalSession(FixtureManager.Application.ViewManager.WaitForNavigate<IAdditionalOperationsView>());
        }

        /// <summary>Opens the logged-in user's personal session from the main menu unless it is open.</summary>
        internal static void OpenOwnPersonalSession(IAdditionalOperationsView operations)
        {
            if (operations.btnOpenPersonalSession.IsActive)
                operations.btnOpenPersonalSession.Click();
        }
    }

    /// <summary>Logging in at the login screen.</summary>
    public static class UserLogin
    {
        /// <summary>Swipes the user's card at the login screen.</summary>
        public static void LoginByCard(User user)
        {
            FixtureManager.Application.ViewManager.WaitForNavigate<ILoginView>();
            SlideCardService.Auth(user.Card);
        }
    }

    /// <summary>The card reader.</summary>
    public static class SlideCardService
    {
        /// <summary>Swipes the card.</summary>
        public static void Auth(string cardNumber)
        {
            FixtureManager.Application.SlideCard(cardNumber);
        }

        /// <summary>
        /// Answers the permission popup with the administrator's card, whose holder has every
        /// right: the action waiting on the popup goes ahead.
        /// </summary>
        public static void Auth()
        {
            FixtureManager.Application.ViewManager.WaitForNavigate<IPermissionPopup>();
            Auth(Users.Admin.Card);
        }
    }
}
