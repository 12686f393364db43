using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Automation.Tests.Framework.Extensions.Views.Cafe
{
    /// <summary>
    /// What a cashier does on the cafe's main menu.
    /// </summary>
    public static partial class AdditionalOperationsExtensions
    {
        /// <summary>Opens the cafe session unless it is open already.</summary>
        public static void OpenSession(this IAdditionalOperationsView view)
        {
            if (view.btnOpenCafeSession.IsActive)
                view.btnOpenCafeSession.Click();
        }
    }
}
