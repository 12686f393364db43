// Stand-in for the Front application: the discounts and increases of the order being edited.
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Controls;
using Brarovo.Front.Automation.Interfaces.Models;
using Brarovo.Front.Automation.Interfaces.Views;

namespace Brarovo.Front.Stub
{
    /// <summary>Puts manual discounts and increases, or a swiped card's discount, on the order being edited.</summary>
    internal sealed partial class DiscountsPopup : IDiscountsPopup, ICardReader
    {
        private readonly FrontApplication app;

        public DiscountsPopup(FrontApplication app)
        {
            this.app = app;
            lstAvailableItems = new ListBox<IDiscountItem>(() => app.Store.DiscountTypes.Where(t => t.IsManual),
                item => app.Authorize(Rights.ManualDiscounts, () => app.Edit.PutOn((DiscountType)item)));
            btnOK = new Button("OK", null, () => app.ClosePopup(this));
        }

        public IListBox<IDiscountItem> lstAvailableItems { get; }
        public IButton btnOK { get; }

        public void Show() => app.ShowPopup(this);

        public void CardSwiped(string cardNumber) => app.Edit.CardSwiped(cardNumber);
    }
}
