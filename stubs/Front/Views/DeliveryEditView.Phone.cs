// Stand-in for the Front application: the customer's phone in the edit view, and saving from the
// order tab.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        private Button phoneSelectButton;

        /// <summary>Shows the main phone; opens the list of the customer's phones.</summary>
        public IButton btnCustomerPhoneSelect => phoneSelectButton ??=
            new Button(() => Phones.Format(draft.Customer.MainPhone), null, () => app.StringList.Show(() => draft.Customer.Phones, EditPhone));

        /// <summary>
        /// Saves from the order tab: an empty order is refused first; with required data missing it
        /// offers the data tab.
        /// </summary>
        private void ApplyOpened()
        {
            if (!draft.Order.Lines.Any())
                app.Message.Show(Messages.EmptyOrder, onOk: () => { });
            else if (IsValid)
                Save();
            else
                app.Message.Show(Messages.RequiredFields + Messages.GoToDeliveryTab, onOk: () => dataTab = true, onCancel: () => { });
        }
    }
}
