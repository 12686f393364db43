using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The keyboard of the customer search.</summary>
    public partial interface IStringSearchCustomerPopup
    {
        /// <summary>Shows the popup's keyboard in full.</summary>
        ICheckBox chkExpandKeyboard { get; }
    }
}
