using Brarovo.Front.Automation.Interfaces;

namespace Brarovo.Front.Automation.Tests.Framework
{
    /// <summary>
    /// Base of every UI fixture: gives it the view manager of the running Front.
    /// </summary>
    public abstract class AutotestBase
    {
        /// <summary>The running application's view manager.</summary>
        public IViewManager ViewManager => FixtureManager.Application.ViewManager;
    }
}
