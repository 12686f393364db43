using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A discount card.</summary>
    public class DiscountCard
    {
        /// <summary>The card's number.</summary>
        public string Num { get; set; }
    }

    /// <summary>A discount of the test database.</summary>
    public class Discount
    {
        /// <summary>The name the Front shows.</summary>
        public string Name { get; set; }

        /// <summary>The percentage taken off.</summary>
        public decimal Value { get; set; }

        /// <summary>The discount cards that give it.</summary>
        public List<DiscountCard> Cards { get; set; } = new List<DiscountCard>();
    }

    /// <summary>An increase (surcharge) of the test database.</summary>
    public class Increase
    {
        /// <summary>The name the Front shows.</summary>
        public string Name { get; set; }

        /// <summary>The percentage added.</summary>
        public decimal Value { get; set; }
    }

    /// <summary>The discounts of the test database.</summary>
    public static class Discounts
    {
        /// <summary>Chosen by hand, or given by its cards D10-0 to D10-9.</summary>
        public static readonly Discount DiscountTen = new Discount { Name = "Скидка 10%", Value = 10, Cards = Cards("D10-", 10) };

        /// <summary>Chosen by hand.</summary>
        public static readonly Discount DiscountFifteen = new Discount { Name = "Скидка 15%", Value = 15 };

        /// <summary>Given by its cards D50-0 to D50-9 only.</summary>
        public static readonly Discount DiscountFifty = new Discount { Name = "Скидка 50%", Value = 50, Cards = Cards("D50-", 10) };

        /// <summary>Chosen by hand.</summary>
        public static readonly Discount DiscountOneHundred = new Discount { Name = "Скидка 100%", Value = 100 };

        /// <summary>Chosen by hand; it takes the place of another non-combinable discount on the order.</summary>
        public static readonly Discount NonCombinableDiscountTwenty = new Discount { Name = "Некомбинируемая скидка 20%", Value = 20 };

        /// <summary>Chosen by hand; it takes the place of another non-combinable discount on the order.</summary>
        public static readonly Discount NonCombinableDiscountTwentyTwo = new Discount { Name = "Некомбинируемая скидка 22%", Value = 22 };

        /// <summary>Chosen by hand; only for the dishes of the pizza category (draniki).</summary>
        public static readonly Discount PizzaDiscount = new Discount { Name = "Скидка на пиццу 15%", Value = 15 };

        /// <summary>Given by itself to the bar's dishes.</summary>
        public static readonly Discount BarDiscountFifteenPercents = new Discount { Name = "Скидка бара 15%", Value = 15 };

        private static List<DiscountCard> Cards(string prefix, int count) =>
            Enumerable.Range(0, count).Select(i => new DiscountCard { Num = prefix + i }).ToList();
    }

    /// <summary>The increases of the test database.</summary>
    public static class Increases
    {
        /// <summary>Chosen by hand.</summary>
        public static readonly Increase IncreaseSixty = new Increase { Name = "Надбавка 60%", Value = 60 };
    }
}
