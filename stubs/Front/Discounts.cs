// Stand-in for the Front application: the discounts and increases an order can get, and how they
// change its sum.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>A kind of discount or increase: chosen by hand, given by a card, or automatic for a department.</summary>
    internal sealed class DiscountType : IDiscountItem
    {
        public string Name { get; set; }

        /// <summary>The percentage taken off the price, or added to it for an increase.</summary>
        public decimal Percent { get; set; }

        public bool IsIncrease { get; set; }

        /// <summary>Whether it adds to the other discounts; of the non-combinable ones, an order keeps one.</summary>
        public bool IsCombinable { get; set; } = true;

        /// <summary>Whether the discounts popup offers it; choosing it takes the right to manual discounts.</summary>
        public bool IsManual { get; set; }

        /// <summary>The menu category it is limited to, if any.</summary>
        public string Category { get; set; }

        /// <summary>The department whose dishes get it by themselves, if any.</summary>
        public string Department { get; set; }

        /// <summary>The discount cards that give it.</summary>
        public List<string> Cards { get; set; } = new List<string>();

        private bool Reaches(OrderLine line) =>
            (Category == null || Category == line.Category) && (Department == null || Department == line.Department);

        /// <summary>Puts it on the order once; a non-combinable discount takes the place of the one there.</summary>
        public void PutOn(Order order)
        {
            if (order.Discounts.Contains(this))
                return;
            if (!IsCombinable)
                order.Discounts.RemoveAll(d => !d.IsCombinable);
            order.Discounts.Add(this);
        }

        /// <summary>
        /// A line's price with the discounts that reach it: their percentages add up, increases with a
        /// plus and discounts with a minus, and the price never goes below 0.
        /// </summary>
        public static decimal PriceOf(OrderLine line, IEnumerable<DiscountType> discounts)
        {
            var percent = 100 + discounts.Where(d => d.Reaches(line)).Sum(d => d.IsIncrease ? d.Percent : -d.Percent);
            return line.Price * Math.Max(0, percent) / 100;
        }

        public override string ToString() => Name;
    }
}
