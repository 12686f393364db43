// Stand-in for the Front application: adding a guest to the order from the discounts popup.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>A guest added here joins the order being edited.</summary>
    internal sealed partial class DiscountsPopup
    {
        private IButton addGuest;

        public IButton btnAddGuest => addGuest ??= new Button("Добавить гостя", null, app.Edit.AddGuest);
    }

    /// <summary>Guests added to the order beyond its customer.</summary>
    internal sealed partial class DeliveryEditView
    {
        /// <summary>Adds a guest to the order being edited.</summary>
        public void AddGuest() => Edit(() => draft.Order.AddedGuests++);
    }
}
