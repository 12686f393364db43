// Stand-in for the Front application: the popups about customers.
namespace Brarovo.Front.Stub
{
    /// <summary>The high-risk popups and the customer's addresses.</summary>
    public sealed partial class FrontApplication
    {
        private CustomerBlackListInfoEditPopup blackListInfo;
        private CustomerInBlackListWarningPopup blackListWarning;
        private StringSearchCustomerAddressPopup customerAddressSearch;

        internal CustomerBlackListInfoEditPopup BlackListInfo => blackListInfo ??= new CustomerBlackListInfoEditPopup(this);
        internal CustomerInBlackListWarningPopup BlackListWarning => blackListWarning ??= new CustomerInBlackListWarningPopup(this);
        internal StringSearchCustomerAddressPopup CustomerAddressSearch => customerAddressSearch ??= new StringSearchCustomerAddressPopup(this);
    }
}
