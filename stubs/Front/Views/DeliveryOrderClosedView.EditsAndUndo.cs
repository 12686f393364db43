// Stand-in for the Front application: the edits a sent delivery still takes (the customer's name
// and house until it is finished, its comment), their checks on saving from either tab, the order
// as shown, and undoing the last stage.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryOrderClosedView
    {
        private bool edited;
        private Button apply, applyClosed, saveCustomer, cashMemo, delete, undoDelivered, undoClose;
        private ListBox<IMenuItem> menu;
        private ListBox<IOrderType> orderTypes;
        private TextBox comments;

        /// <summary>Saves the edits from the data tab: the phone, then the required fields.</summary>
        public IButton btnApply => apply ??= new Button("Сохранить", () => edited, () =>
        {
            if (!draft.HasValidPhone)
                app.Message.Show(Phones.FormatMessage, onOk: () => { });
            else if (!draft.HasRequiredFields)
                app.Message.Show(Messages.RequiredFields, onOk: () => { });
            else
                Keep();
        });

        /// <summary>Saves the edits from the order tab; incomplete data sends back to the data tab.</summary>
        public IButton btnApplyClosed => applyClosed ??= new Button("Сохранить", () => edited, () =>
        {
            if (!draft.HasRequiredData)
                app.Message.Show(Messages.RequiredFields + Messages.GoToDeliveryTab, onOk: () => dataTab = true, onCancel: () => { });
            else
                Keep();
        });

        /// <summary>The comment stays open to edits until the delivery is cancelled.</summary>
        public ITextBox txtComments => comments ??= new TextBox(() => draft.Comments, text => Edit(() => draft.Comments = text),
            () => draft.Status != DeliveryStatus.Cancelled);

        /// <summary>The customer of a sent delivery is filed by a user who manages deliveries.</summary>
        public IButton btnSaveCustomer => saveCustomer ??= new Button("Сохранить клиента",
            () => draft.HasRequiredData && app.Allows(Rights.ManageDelivery),
            () => app.Store.KeepCustomer(draft));

        /// <summary>The cash memo, as on the edit view: only checked for being active, never clicked.</summary>
        public IButton btnPrintCashMemo => cashMemo ??= new Button("Товарный чек",
            () => draft.Order.Lines.Any() && app.Allows(Rights.Dispatch), null);

        /// <summary>A sent delivery's order is no longer changed: no dishes added or deleted, no other type.</summary>
        public IListBox<IMenuItem> lstMenu => menu ??= new ListBox<IMenuItem>(() => app.Store.Menu, isActive: () => false);

        /// <summary>Never active, as the order is no longer changed; so it has no action.</summary>
        public IButton btnDelete => delete ??= new Button("Удалить", () => false, null);

        public IListBox<IOrderType> lstOrderTypes => orderTypes ??= new ListBox<IOrderType>(() => app.Store.OrderTypes, isActive: () => false);

        public IButton btnUndoDelivered => undoDelivered ??= new Button("Вернуть в путь",
            () => draft.Status == DeliveryStatus.Delivered && app.Allows(Rights.CloseDelivery), () => StoreAs(DeliveryStatus.OnWay));

        /// <summary>A closed courier delivery is reopened as delivered; its order waits for payment again.</summary>
        public IButton btnUndoClose => undoClose ??= new Button("Отменить закрытие",
            () => draft.Status == DeliveryStatus.Closed && draft.OrderType.IsCourier && app.Allows(Rights.CloseDelivery), () =>
            {
                draft.Order.State = TableServiceState.ReadyToPay;
                StoreAs(DeliveryStatus.Delivered);
            });

        private void Edit(System.Action change)
        {
            change();
            edited = true;
        }

        private void Keep()
        {
            app.Store.Commit(draft);
            app.Show(app.List);
        }
    }
}
