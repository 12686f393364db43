// Stand-in for the Front application: the edit view's checks on saving from the data tab, the
// delivery's comment, and the customer, route sheet and cash memo buttons.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    internal sealed partial class DeliveryEditView
    {
        private Button saveCustomer, routeSheet, cashMemo;
        private TextBox comments;

        public ITextBox txtComments => comments ??= new TextBox(() => draft.Comments, text => Edit(() => draft.Comments = text));

        /// <summary>Files the customer, once the required data is valid.</summary>
        public IButton btnSaveCustomer => saveCustomer ??= new Button("Сохранить клиента", () => IsValid && app.Allows(Rights.EditDelivery),
            () => app.Store.KeepCustomer(draft));

        /// <summary>
        /// The route sheet of a courier delivery names the customer and the address. Printing it
        /// changes nothing the Front keeps; it is only checked for being active, never clicked.
        /// </summary>
        public IButton btnPrintRouteSheet => routeSheet ??= new Button("Маршрутный лист",
            () => draft.OrderType.IsCourier && IsValid && app.Allows(Rights.Dispatch), null);

        /// <summary>
        /// The cash memo lists the dishes of the order. Printing it changes nothing the Front keeps;
        /// it is only checked for being active, never clicked.
        /// </summary>
        public IButton btnPrintCashMemo => cashMemo ??= new Button("Товарный чек",
            () => draft.Order.Lines.Any() && app.Allows(Rights.Dispatch), null);

        /// <summary>Saves from the data tab: its own fields are checked first, then the order.</summary>
        private void Save()
        {
            if (!draft.HasValidPhone)
                app.Message.Show(Phones.FormatMessage, onOk: () => { });
            else if (!draft.HasRequiredFields)
                app.Message.Show(Messages.RequiredFields, onOk: () => { });
            else if (!draft.Order.Lines.Any())
                app.Message.Show(Messages.EmptyOrder + Messages.GoToOrderTab, onOk: () => dataTab = false, onCancel: () => { });
            else
                Keep();
        }

        /// <summary>Stores the checked delivery and leaves, after the high-risk warning of a first save.</summary>
        private void Keep()
        {
            if (!draft.IsSaved && app.Store.BlackListWarning(draft) is string warning)
            {
                app.BlackListWarning.Show(warning, StoreAndLeave);
                return;
            }
            StoreAndLeave();
        }
    }
}
