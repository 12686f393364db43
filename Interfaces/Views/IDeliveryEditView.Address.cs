using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The address fields of the edit view.</summary>
    public partial interface IDeliveryEditView
    {
        /// <summary>Opens the street search for the address.</summary>
        IButton btnCustomerAddressSelect { get; }

        /// <summary>The building (корпус).</summary>
        ITextBox txtBuilding { get; }

        /// <summary>The housing estate (микрорайон).</summary>
        ITextBox txtHousingEstate { get; }

        /// <summary>The flat.</summary>
        ITextBox txtFlat { get; }

        /// <summary>The entrance (подъезд).</summary>
        ITextBox txtEntrance { get; }

        /// <summary>The floor.</summary>
        ITextBox txtFloor { get; }

        /// <summary>The doorphone code.</summary>
        ITextBox txtDoorphone { get; }

        /// <summary>The comment to the address.</summary>
        ITextBox txtAddressComments { get; }
    }
}
