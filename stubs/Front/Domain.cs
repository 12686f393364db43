// Stand-in for the Front application: the records it keeps in memory.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Data;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>A user of the Front, who logs in with a card.</summary>
    internal sealed partial class StaffUser
    {
        public string Name { get; set; }
        public string Card { get; set; }
        public HashSet<Right> Rights { get; } = new HashSet<Right>();
    }

    /// <summary>An order type.</summary>
    internal sealed class OrderTypeInfo : IOrderType
    {
        public string Name { get; set; }
        public bool IsCourier { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>A dish of the menu.</summary>
    internal sealed class MenuItem : IMenuItem
    {
        public string Name { get; set; }
        public decimal Price { get; set; }

        /// <summary>The menu category, which category discounts go by.</summary>
        public string Category { get; set; }

        /// <summary>The department that makes the dish, which department discounts go by.</summary>
        public string Department { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>A way of taking dishes off an order, or a cause for cancelling a delivery.</summary>
    internal sealed partial class RemovalType : IRemovalType
    {
        public string Name { get; set; }
        public override string ToString() => Name;
    }

    /// <summary>A line of an order, with its kitchen progress.</summary>
    internal sealed partial class OrderLine : IOrderItem
    {
        public string Name { get; set; }
        public decimal Price { get; set; }
        public string Category { get; set; }
        public string Department { get; set; }
        public bool IsPrinted { get; set; }
        public bool IsCooked { get; set; }
        public OrderLine Clone() => (OrderLine)MemberwiseClone();
        public override string ToString() => Name;
    }

    /// <summary>A guest of an order.</summary>
    internal sealed class Guest : IGuest
    {
        public string Name { get; set; }
    }

    /// <summary>A customer on file, or the customer being entered on a delivery.</summary>
    internal sealed partial class Customer : ICustomer
    {
        public string Name { get; set; } = string.Empty;
        public string Surname { get; set; } = string.Empty;
        public List<string> Phones { get; set; } = new List<string>();

        public string MainPhone => Phones.FirstOrDefault() ?? string.Empty;
        public string FullName => $"{Name} {Surname}".Trim();

        public Customer Clone()
        {
            var copy = (Customer)MemberwiseClone();
            copy.Phones = new List<string>(Phones);
            copy.Addresses = Addresses.Select(a => a.Clone()).ToList();
            return copy;
        }

        public override string ToString() => FullName;
    }

    /// <summary>The order of a delivery.</summary>
    internal sealed partial class Order : IOrder
    {
        private readonly Delivery delivery;

        public Order(Delivery delivery)
        {
            this.delivery = delivery;
        }

        public List<OrderLine> Lines { get; set; } = new List<OrderLine>();
        public TableServiceState State { get; set; }
        public decimal Sum => Lines.Sum(l => l.Price);

        /// <summary>The discounts and increases put on the order.</summary>
        public List<DiscountType> Discounts { get; set; } = new List<DiscountType>();

        /// <summary>Each line at its price with the percentages of the discounts that reach it.</summary>
        public decimal TotalSum => Lines.Sum(l => DiscountType.PriceOf(l, Discounts));

        /// <summary>The guests added to the order beyond its customer.</summary>
        public int AddedGuests { get; set; }

        /// <summary>The customer, by full name, then the guests added, numbered from the second.</summary>
        public IList<IGuest> Guests => (string.IsNullOrEmpty(delivery.Customer.FullName)
                ? Enumerable.Empty<IGuest>()
                : new IGuest[] { new Guest { Name = delivery.Customer.FullName } })
            .Concat(Enumerable.Range(2, AddedGuests).Select(n => new Guest { Name = $"Гость {n}" }))
            .ToList();

        public IList<IOrderItem> Items => Lines.Cast<IOrderItem>().ToList();
    }

    /// <summary>A delivery: the record that is kept, or the copy a view edits.</summary>
    internal sealed partial class Delivery : IDeliveryViewModel
    {
        public Delivery()
        {
            Order = new Order(this);
        }

        public int Number { get; set; }
        public DeliveryStatus Status { get; set; }
        public OrderTypeInfo OrderType { get; set; }
        public Order Order { get; private set; }
        public Customer Customer { get; set; } = new Customer();
        public Address Address { get; set; } = new Address();

        /// <summary>Whether the delivery has been stored.</summary>
        public bool IsSaved { get; set; }

        /// <summary>The prepayment taken.</summary>
        public decimal Prepaid { get; set; }

        /// <summary>What is left to pay.</summary>
        public decimal Due => System.Math.Max(0, Order.TotalSum - Prepaid);

        /// <summary>Whether a delivery bill has been printed for the current lines.</summary>
        public bool BillPrinted { get; set; }

        public bool HasProblem { get; set; }
        public string ProblemComment { get; set; } = string.Empty;

        public bool IsFinished => Status == DeliveryStatus.Closed || Status == DeliveryStatus.Cancelled;

        /// <summary>The comment on the delivery.</summary>
        public string Comments { get; set; } = string.Empty;

        public decimal TotalSum => Order.TotalSum;

        /// <summary>Whether the customer's name and, for a courier, the address are filled.</summary>
        public bool HasRequiredFields => !string.IsNullOrWhiteSpace(Customer.Name) && (!OrderType.IsCourier || Address.IsComplete);

        /// <summary>Whether the required customer data is filled and valid, and for a courier the address.</summary>
        public bool HasRequiredData => HasRequiredFields && HasValidPhone;

        /// <summary>The phone code of the address's city; none without an address.</summary>
        public string CityPhoneCode => Address.Street?.City.PhoneCode;

        /// <summary>Whether the main phone is full, a local one taking the city's code.</summary>
        public bool HasValidPhone => Phones.IsValid(Phones.WithCityCode(Customer.MainPhone, CityPhoneCode));

        /// <summary>A local main phone is kept with the city's code.</summary>
        public void KeepLocalPhone()
        {
            if (Customer.Phones.Count > 0)
                Customer.Phones[0] = Phones.WithCityCode(Customer.Phones[0], CityPhoneCode);
        }

        IOrderType IDelivery.OrderType => OrderType;
        IOrder IDelivery.Order => Order;
        ICustomer IDelivery.Customer => Customer;
        IAddress IDelivery.Address => Address;
        IDelivery IDeliveryViewModel.Delivery => this;

        public Delivery Clone()
        {
            var copy = (Delivery)MemberwiseClone();
            copy.Customer = Customer.Clone();
            copy.Address = Address.Clone();
            copy.Order = new Order(copy)
            {
                State = Order.State,
                Lines = Order.Lines.Select(l => l.Clone()).ToList(),
                Discounts = new List<DiscountType>(Order.Discounts),
                AddedGuests = Order.AddedGuests
            };
            return copy;
        }

        public override string ToString() => $"Доставка №{Number} ({Status})";
    }

    /// <summary>Everything the Front keeps: users, menu, customers and deliveries.</summary>
    internal sealed partial class Store
    {
        private int lastNumber;

        public List<StaffUser> Users { get; } = new List<StaffUser>();
        public List<MenuItem> Menu { get; } = new List<MenuItem>();
        public List<OrderTypeInfo> OrderTypes { get; } = new List<OrderTypeInfo>();
        public List<Customer> Customers { get; } = new List<Customer>();
        public List<Delivery> Deliveries { get; } = new List<Delivery>();
        public List<DiscountType> DiscountTypes { get; } = new List<DiscountType>();
        public List<RemovalType> RemovalTypes { get; } = new List<RemovalType>();
        public List<RemovalType> CancelCauses { get; } = new List<RemovalType>();

        public OrderTypeInfo CourierType => OrderTypes.First(t => t.IsCourier);
        public OrderTypeInfo PickupType => OrderTypes.First(t => !t.IsCourier);

        public int NextNumber() => ++lastNumber;

        public Delivery Find(int number) => Deliveries.FirstOrDefault(d => d.Number == number);

        /// <summary>Stores the edited copy in place of the kept record.</summary>
        public Delivery Commit(Delivery draft)
        {
            draft.KeepLocalPhone();
            // The customer's discount card gives its discount from the save on.
            var cardDiscount = DiscountTypes.FirstOrDefault(t => t.Cards.Contains(draft.Customer.CardNumber));
            if (cardDiscount != null)
                cardDiscount.PutOn(draft.Order);
            var kept = draft.Clone();
            kept.Customer = KeepCustomer(draft);
            kept.IsSaved = true;
            draft.IsSaved = true;
            var index = Deliveries.FindIndex(d => d.Number == draft.Number);
            if (index < 0)
                Deliveries.Add(kept);
            else
                Deliveries[index] = kept;
            return kept;
        }
    }
}
