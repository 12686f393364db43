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
        /// <summary>Logs the user in and opens the cafe session unless it is open already.</summary>
        public static void OpenCafeSession(User user)
        {
            var viewManager = FixtureManager.Application.ViewManager;
            viewManager.ForceNavigateToLoginView();
            UserLogin.LoginByCard(user);
            viewManager.WaitForNavigate<IAdditionalOperationsView>().OpenSession();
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
    }
}
