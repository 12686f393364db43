using System;

namespace Brarovo.Front.Automation.Interfaces
{
    /// <summary>
    /// Shows the application's views and popups.
    /// </summary>
    public interface IViewManager
    {
        /// <summary>The popup on top, else the current view.</summary>
        object ActiveView { get; }

        /// <summary>Waits until the active view or popup is a <typeparamref name="T"/> and returns it; throws after the timeout.</summary>
        T WaitForNavigate<T>(TimeSpan? timeout = null) where T : class;

        /// <summary>
        /// Closes every popup, drops the unsaved edits and shows the main view <typeparamref name="T"/>;
        /// the login view logs the user out, and while nobody is logged in the login view is shown.
        /// </summary>
        T NavigateTo<T>() where T : class;
    }
}
