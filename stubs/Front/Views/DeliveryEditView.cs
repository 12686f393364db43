// Stand-in for the Front application: the edit view of an active delivery. It edits a copy of the
// kept record; saving, printing and the kitchen steps store the copy.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>The edit view of a new or active delivery.</summary>
    internal sealed partial class DeliveryEditView : IDeliveryEditView, ICardReader
    {
        private readonly FrontApplication app;
        private Delivery draft;
        private IDeliveryViewModel model;
        private bool edited;
        private bool dataTab = true;

        public DeliveryEditView(FrontApplication app)
        {
            this.app = app;
            btnDeliveryDataTab = new Button("Доставка", null, () => dataTab = true);
            btnDeliveryOrderTab = new Button("Заказ", null, () => dataTab = false);
            lstMenu = new ListBox<IMenuItem>(() => app.Store.Menu, item => AddLine((MenuItem)item));
            lstOrderItems = new ListBox<IOrderItem>(() => draft.Order.Items);
            lstOrderTypes = new ListBox<IOrderType>(() => app.Store.OrderTypes, type => Edit(() => draft.OrderType = (OrderTypeInfo)type));
            txtCustomerName = new TextBox(() => draft.Customer.Name, text => Edit(() => draft.Customer.Name = text), CustomerEditable);
            txtCustomerPhone = new TextBox(() => Phones.Format(draft.Customer.MainPhone), text => Edit(() => SetMainPhone(Phones.Normalize(text))),
                CustomerEditable);
            btnApply = new Button("Сохранить", () => edited && dataTab, Save);
            btnApplyOpened = new Button("Сохранить", () => edited && !dataTab, ApplyOpened);
            btnDiscounts = new Button("Скидки", () => !dataTab, () => app.Discounts.Show());
            btnPrint = new Button("Печать", () => IsValid && draft.Order.Lines.Any(l => !l.IsPrinted) && app.Allows(Rights.Print), Print);
            btnCooked = new Button("Приготовлено",
                () => IsValid && draft.Order.Lines.Any(l => l.IsPrinted && !l.IsCooked) && app.Allows(Rights.ManageDelivery), Cooked);
            btnCloseOrder = new Button("Закрыть", () => IsValid && draft.Order.Lines.Any() && !draft.OrderType.IsCourier && app.MayClose, CloseOrder);
            btnCancel = new Button("Выход", () => dataTab, Exit);
            btnPrepayment = new Button("Аванс", () => IsValid && draft.Due > 0, Prepay);
            InitLifecycle();
        }

        public IDeliveryViewModel Model => model ??= LiveModel.Of(() => draft);
        public IButton btnDeliveryDataTab { get; }
        public IButton btnDeliveryOrderTab { get; }
        public IListBox<IMenuItem> lstMenu { get; }
        public IListBox<IOrderItem> lstOrderItems { get; }
        public IListBox<IOrderType> lstOrderTypes { get; }
        public ITextBox txtCustomerName { get; }
        public ITextBox txtCustomerPhone { get; }
        public IButton btnApply { get; }
        public IButton btnApplyOpened { get; }
        public IButton btnDiscounts { get; }
        public IButton btnPrint { get; }
        public IButton btnCooked { get; }
        public IButton btnCloseOrder { get; }
        public IButton btnCancel { get; }
        public IButton btnPrepayment { get; }

        /// <summary>The customer's data can be changed by a user with the right to.</summary>
        private bool CustomerEditable() => app.Allows(Rights.EditCustomer);

        /// <summary>Whether the required customer data is filled.</summary>
        private bool IsValid => draft.HasRequiredData;

        /// <summary>Opens a kept delivery for editing.</summary>
        public void Open(Delivery delivery)
        {
            draft = delivery.Clone();
            edited = false;
            OpenOnRememberedTab();
        }

        /// <summary>Opens a new delivery of that type, for a customer on file or for a new one.</summary>
        public void OpenNew(OrderTypeInfo orderType, Customer customer)
        {
            draft = new Delivery
            {
                Number = app.Store.NextNumber(),
                OrderType = orderType,
                Status = DeliveryStatus.New,
                Customer = customer?.Clone() ?? new Customer(),
                Address = app.Store.AddressFor(customer)
            };
            // A delivery started with a customer's data holds changes not saved yet.
            edited = customer != null;
            OpenOnRememberedTab();
        }

        private void Edit(System.Action change)
        {
            change();
            edited = true;
        }

        /// <summary>
        /// A new line drops the printed bill: it no longer shows the order. Its department's automatic
        /// discount comes with it.
        /// </summary>
        private void AddLine(MenuItem item) => Edit(() =>
        {
            draft.Order.Lines.Add(new OrderLine { Name = item.Name, Price = item.Price, Category = item.Category, Department = item.Department });
            draft.BillPrinted = false;
            foreach (var automatic in app.Store.DiscountTypes.Where(t => t.Department != null && t.Department == item.Department))
                automatic.PutOn(draft.Order);
        });

        private void SetMainPhone(string phone)
        {
            if (draft.Customer.Phones.Count == 0)
                draft.Customer.Phones.Add(phone);
            else
                draft.Customer.Phones[0] = phone;
        }

        /// <summary>Sends the unprinted lines to the kitchen.</summary>
        private void Print()
        {
            foreach (var line in draft.Order.Lines)
                line.IsPrinted = true;
            StoreAndLeave();
        }

        private void Cooked()
        {
            foreach (var line in draft.Order.Lines.Where(l => l.IsPrinted))
                line.IsCooked = true;
            StoreAndLeave();
        }

        /// <summary>Closing needs the right to close deliveries, or a card of a user who has it.</summary>
        private void CloseOrder()
        {
            app.Authorize(Rights.CloseDelivery, () => app.Payment.Open(app.Store.Commit(draft)));
        }

        /// <summary>A prepayment stores the delivery as it is and takes the money.</summary>
        private void Prepay() => app.Payment.OpenPrepayment(app.Store.Commit(draft));

        private void Exit()
        {
            if (!edited)
            {
                app.Show(app.List);
                return;
            }
            app.Message.Show("Сохранить изменения перед выходом?",
                onYes: Save, onNo: () => app.Show(app.List), onCancel: () => { });
        }

        private void StoreAndLeave()
        {
            app.Store.Commit(draft);
            app.Show(app.List);
        }
    }
}
