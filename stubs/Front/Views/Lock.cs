// Stand-in for the Front application: the lock button of the delivery screens.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The list's lock button: logs the user out to the login screen.</summary>
    internal sealed partial class DeliveriesListView
    {
        private Button lockButton;

        public IButton btnLock => lockButton ??= new Button("Блокировка", null, app.Lock);
    }

    /// <summary>The edit view's lock button: leaves the delivery unsaved and logs the user out.</summary>
    internal sealed partial class DeliveryEditView
    {
        private Button lockButton;

        public IButton btnLock => lockButton ??= new Button("Блокировка", null, app.Lock);
    }

    /// <summary>The closed view's lock button: logs the user out.</summary>
    internal sealed partial class DeliveryOrderClosedView
    {
        private Button lockButton;

        public IButton btnLock => lockButton ??= new Button("Блокировка", null, app.Lock);
    }
}
