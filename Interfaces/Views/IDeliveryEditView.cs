using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The edit view of an active delivery.</summary>
    public interface IDeliveryEditView : IDeliveryView
    {
        IListBox<IMenuItem> lstMenu { get; }
        IListBox<IOrderItem> lstOrderItems { get; }
        IListBox<IOrderType> lstOrderTypes { get; }
        ITextBox txtCustomerPhone { get; }

        /// <summary>Opens the street search for the address.</summary>
        IButton btnCustomerAddressSelect { get; }

        /// <summary>The building (корпус).</summary>
        ITextBox txtBuilding { get; }

        /// <summary>The housing estate (микрорайон).</summary>
        ITextBox txtHousingEstate { get; }
        ITextBox txtFlat { get; }
        ITextBox txtEntrance { get; }
        ITextBox txtFloor { get; }
        ITextBox txtDoorphone { get; }

        /// <summary>The comment to the address.</summary>
        ITextBox txtAddressComments { get; }

        /// <summary>Saves, from the data tab.</summary>
        IButton btnApply { get; }
        IButton btnPrint { get; }
        IButton btnCooked { get; }

        /// <summary>Opens the payment.</summary>
        IButton btnCloseOrder { get; }

        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }
    }
}
