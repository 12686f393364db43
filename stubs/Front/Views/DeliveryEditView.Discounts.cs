// Stand-in for the Front application: the discounts of the order in the edit view.
using System.Linq;

namespace Brarovo.Front.Stub
{
    /// <summary>The discounts of the order being edited, and the discount cards swiped on it.</summary>
    internal sealed partial class DeliveryEditView
    {
        /// <summary>Puts the discount or increase on the order.</summary>
        public void PutOn(DiscountType discount) => Edit(() => discount.PutOn(draft.Order));

        /// <summary>A discount card swiped on the order gives its discount; any other card does nothing here.</summary>
        public void CardSwiped(string cardNumber)
        {
            var discount = app.Store.DiscountTypes.FirstOrDefault(t => t.Cards.Contains(cardNumber));
            if (discount != null)
                PutOn(discount);
        }
    }
}
