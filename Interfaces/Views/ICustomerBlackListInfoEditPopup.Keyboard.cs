using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The reason typed on the on-screen keyboard.</summary>
    public partial interface ICustomerBlackListInfoEditPopup
    {
        /// <summary>Opens the on-screen keyboard for the reason.</summary>
        IButton btnComment { get; }
    }
}
