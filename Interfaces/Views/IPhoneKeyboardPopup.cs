using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>What the phone keyboard holds.</summary>
    public interface IPhoneKeyboardPopupModel
    {
        /// <summary>The phone typed.</summary>
        string Phone { get; set; }
    }

    /// <summary>The keyboard on which a phone is typed; OK checks its format.</summary>
    public interface IPhoneKeyboardPopup
    {
        /// <summary>What the keyboard holds.</summary>
        IPhoneKeyboardPopupModel Model { get; }

        /// <summary>Takes the phone, or tells that its format is wrong.</summary>
        IButton btnOk { get; }

        /// <summary>Closes the keyboard without taking the phone.</summary>
        IButton btnCancel { get; }
    }
}
