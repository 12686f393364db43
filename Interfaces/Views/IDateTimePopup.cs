using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>Asks for a date and time, now by default.</summary>
    public interface IDateTimePopup
    {
        /// <summary>Takes the current date and time.</summary>
        IButton btnOk { get; }
    }
}
