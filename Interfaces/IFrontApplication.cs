using System;

namespace Brarovo.Front.Automation.Interfaces
{
    /// <summary>
    /// The running Front application as the tests see it: its screens and its card reader.
    /// </summary>
    public interface IFrontApplication : IDisposable
    {
        /// <summary>The application's view manager.</summary>
        IViewManager ViewManager { get; }

        /// <summary>Swipes a card through the application's card reader.</summary>
        void SlideCard(string cardNumber);
    }
}
