using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Automation.Interfaces.Views
{
    /// <summary>The login screen; a card swiped here logs its user in.</summary>
    public interface ILoginView
    {
    }

    /// <summary>The additional operations screen, the Front's main menu.</summary>
    public interface IAdditionalOperationsView
    {
        /// <summary>Opens the cafe session.</summary>
        IButton btnOpenCafeSession { get; }

        /// <summary>Opens the deliveries list.</summary>
        IButton btnDelivery { get; }
    }

    /// <summary>The list of deliveries.</summary>
    public interface IDeliveriesListView
    {
        IListBox<IDelivery> lstDeliveries { get; }
        ICheckBox chkKeyboard { get; }
        ICheckBox chkShowClosed { get; }
        ICheckBox chkShowCancelled { get; }
        IButton btnBack { get; }
        IButton btnCreateCourierDelivery { get; }
        IButton btnCreateSelfServiceDelivery { get; }

        /// <summary>The statuses the selected delivery can be given; a click gives it.</summary>
        IListBox<DeliveryStatus> lstStatuses { get; }
    }

    /// <summary>What the edit view and the closed view of a delivery share.</summary>
    public interface IDeliveryView
    {
        /// <summary>The delivery shown, as edited.</summary>
        IDeliveryViewModel Model { get; }

        IButton btnDeliveryDataTab { get; }
        IButton btnDeliveryOrderTab { get; }
        ITextBox txtCustomerName { get; }
    }

    /// <summary>The edit view of an active delivery.</summary>
    public interface IDeliveryEditView : IDeliveryView
    {
        IListBox<IMenuItem> lstMenu { get; }
        IListBox<IOrderItem> lstOrderItems { get; }
        IListBox<IOrderType> lstOrderTypes { get; }
        ITextBox txtCustomerPhone { get; }

        /// <summary>Saves, from the data tab.</summary>
        IButton btnApply { get; }
        IButton btnPrint { get; }
        IButton btnCooked { get; }

        /// <summary>Opens the payment.</summary>
        IButton btnCloseOrder { get; }

        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }
    }

    /// <summary>The read-only view of a sent, closed or cancelled delivery.</summary>
    public interface IDeliveryOrderClosedView : IDeliveryView
    {
        /// <summary>Leaves the delivery.</summary>
        IButton btnCancel { get; }
    }

    /// <summary>The payment screen.</summary>
    public interface IPaymentView
    {
        /// <summary>The sum to pay.</summary>
        ILabel lblSum { get; }

        /// <summary>The cash the guest hands over.</summary>
        ITextBox txtCash { get; }

        /// <summary>The sum paid by card.</summary>
        ITextBox txtCard { get; }

        /// <summary>The sum paid with bonuses.</summary>
        ITextBox txtBonus { get; }
        ICheckBox chkPrintCheque { get; }
        IButton btnPay { get; }
    }

    /// <summary>The customer search popup.</summary>
    public interface IStringSearchCustomerPopup
    {
        ITextBox txtSearchString { get; }
        IListBox<ICustomer> lstItems { get; }
        IButton btnOk { get; }
        IButton btnCancel { get; }
        IButton btnCreateNew { get; }
        IButton btnClearSearchString { get; }
    }

    /// <summary>The text of a message popup.</summary>
    public interface IMessagePopupModel
    {
        /// <summary>The message shown.</summary>
        string Message { get; }
    }

    /// <summary>A message with its answers; an answer that does not apply is inactive.</summary>
    public interface IMessagePopup
    {
        IMessagePopupModel Model { get; }
        IButton btnOK { get; }
        IButton btnCancel { get; }
        IButton btnYes { get; }
        IButton btnNo { get; }
    }
}
