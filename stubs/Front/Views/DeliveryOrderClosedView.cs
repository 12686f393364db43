// Stand-in for the Front application: the view of a sent, closed or cancelled delivery.
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The view of a delivery that has left the kitchen or is finished.</summary>
    internal sealed partial class DeliveryOrderClosedView : IDeliveryOrderClosedView
    {
        private readonly FrontApplication app;
        private Delivery draft;
        private IDeliveryViewModel model;
        private bool dataTab = true;

        public DeliveryOrderClosedView(FrontApplication app)
        {
            this.app = app;
            btnDeliveryDataTab = new Button("Доставка", null, () => dataTab = true);
            btnDeliveryOrderTab = new Button("Заказ", null, () => dataTab = false);
            txtCustomerName = new TextBox(() => draft.Customer.Name, text => Edit(() => draft.Customer.Name = text),
                () => !draft.IsFinished && app.Allows(Rights.EditCustomer));
            txtHouse = new TextBox(() => draft.Address.House, text => Edit(() => draft.Address.House = text), () => !draft.IsFinished);
            btnCancel = new Button("Выход", () => dataTab, () => app.Show(app.List));
            InitLifecycle();
        }

        public IDeliveryViewModel Model => model ??= LiveModel.Of(() => draft);
        public IButton btnDeliveryDataTab { get; }
        public IButton btnDeliveryOrderTab { get; }
        public ITextBox txtCustomerName { get; }
        public ITextBox txtHouse { get; }
        public IButton btnCancel { get; }

        public void Open(Delivery delivery)
        {
            draft = delivery.Clone();
            edited = false;
            dataTab = app.DataTabRemembered;
            app.Show(this);
        }
    }
}
