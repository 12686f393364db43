// Stand-in for the Front application: the high-risk mark on both views of a delivery.
using Brarovo.Front.Automation.Interfaces.Controls;

namespace Brarovo.Front.Stub
{
    /// <summary>The high-risk mark of the customer in the edit view; changing it is an edit of the delivery.</summary>
    internal sealed partial class DeliveryEditView
    {
        private Button blackListInfo;
        private Label blackListLabel;

        public IButton btnBlackListInfo => blackListInfo ??= new Button("Высокий риск", null,
            () => app.BlackListInfo.Show(draft.Customer, Edit));

        public ILabel lblBlackListInfo => blackListLabel ??= new Label(() => BlackListText.Of(draft.Customer));
    }

    /// <summary>
    /// The high-risk mark of the customer in the view of a sent or finished delivery; changing it is
    /// an edit of the delivery there too.
    /// </summary>
    internal sealed partial class DeliveryOrderClosedView
    {
        private Button blackListInfo;
        private Label blackListLabel;

        public IButton btnBlackListInfo => blackListInfo ??= new Button("Высокий риск", null,
            () => app.BlackListInfo.Show(draft.Customer, Edit));

        public ILabel lblBlackListInfo => blackListLabel ??= new Label(() => BlackListText.Of(draft.Customer));
    }

    /// <summary>How a view shows the high-risk mark.</summary>
    internal static class BlackListText
    {
        public static string Of(Customer customer) =>
            customer.InBlackList ? $"Высокий риск: {customer.BlackListReason}" : string.Empty;
    }
}
