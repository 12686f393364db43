using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The edit view's phones, courier, order lines and the buttons of its order tab.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>The customer's e-mail.</summary>
        ITextBox txtCustomerEmail { get; }

        /// <summary>The staff who can take the delivery; a click makes one the courier.</summary>
        IListBox<ICourier> lstCouriers { get; }

        /// <summary>Opens the keyboard for a comment on the clicked line.</summary>
        IButton btnProductComment { get; }

        /// <summary>Sends the delivery, from the order tab.</summary>
        IButton btnSendDeliveryOpened { get; }

        /// <summary>Leaves the delivery, from the order tab.</summary>
        IButton btnCancelOpened { get; }

        /// <summary>Goes back to the list, from the order tab.</summary>
        IButton btnGoBackOpened { get; }
    }
}
