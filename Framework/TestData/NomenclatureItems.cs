namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A dish of the menu.</summary>
    public class NomenclatureItem
    {
        /// <summary>The dish's name.</summary>
        public string Name { get; set; }

        /// <summary>The dish's price.</summary>
        public decimal Price { get; set; }

        /// <summary>The dish's price in the cafe's price list, which the Front sells it at.</summary>
        public decimal PriceInPriceList => Price;
    }

    /// <summary>The menu of the test database.</summary>
    public static class NomenclatureItems
    {
        /// <summary>Салат, 100.</summary>
        public static readonly NomenclatureItem Salad = new NomenclatureItem { Name = "Салат", Price = 100 };

        /// <summary>Бутерброд, 200.</summary>
        public static readonly NomenclatureItem Buterbrod = new NomenclatureItem { Name = "Бутерброд", Price = 200 };

        /// <summary>Шашлык, 300.</summary>
        public static readonly NomenclatureItem Shashlik = new NomenclatureItem { Name = "Шашлык", Price = 300 };

        /// <summary>Пюре картофельное, 100.</summary>
        public static readonly NomenclatureItem MashedPotatoes = new NomenclatureItem { Name = "Пюре картофельное", Price = 100 };

        /// <summary>Борщ, 150.</summary>
        public static readonly NomenclatureItem Borscht = new NomenclatureItem { Name = "Борщ", Price = 150 };

        /// <summary>Биг Тейсти, 250.</summary>
        public static readonly NomenclatureItem BigTasty = new NomenclatureItem { Name = "Биг Тейсти", Price = 250 };

        /// <summary>Гамбургер, 200.</summary>
        public static readonly NomenclatureItem Hamburger = new NomenclatureItem { Name = "Гамбургер", Price = 200 };

        /// <summary>Багет, 80.</summary>
        public static readonly NomenclatureItem Baguette = new NomenclatureItem { Name = "Багет", Price = 80 };

        /// <summary>Хлеб, 50.</summary>
        public static readonly NomenclatureItem Bread = new NomenclatureItem { Name = "Хлеб", Price = 50 };

        /// <summary>Драники, 200: a dish of the pizza category.</summary>
        public static readonly NomenclatureItem Draniki = new NomenclatureItem { Name = "Драники", Price = 200 };

        /// <summary>Блюдо для бара, 120: a dish of the bar.</summary>
        public static readonly NomenclatureItem DishForBar = new NomenclatureItem { Name = "Блюдо для бара", Price = 120 };

        /// <summary>Морс облепиховый, 90.</summary>
        public static readonly NomenclatureItem MorseObhepikhovy = new NomenclatureItem { Name = "Морс облепиховый", Price = 90 };
    }
}
