// Stand-in for the Front application: the buttons of the closed view's order tab.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The order tab has its own exit, delivered, close and cancel, active only while it is shown.</summary>
    internal sealed partial class DeliveryOrderClosedView
    {
        private IButton cancelOrderClosed, cancelClosed, deliveredClosed, closeClosed;

        public IButton btnCancelOrderClosed => cancelOrderClosed ??= new Button("Отменить доставку", () => !dataTab && CanCancel, AskCancel);

        public IButton btnCancelClosed => cancelClosed ??= new Button("Выход", () => !dataTab, () => app.Show(app.List));

        public IButton btnDeliveredClosed => deliveredClosed ??= new Button("Доставлена", () => !dataTab && CanDeliver, Deliver);

        public IButton btnCloseClosed => closeClosed ??= new Button("Закрыть", () => !dataTab && CanClose, Close);
    }
}
