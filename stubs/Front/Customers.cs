// Stand-in for the Front application: the customers on file, how a delivery stores its customer,
// and how the customer search finds them.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>What a customer on file holds beyond the name and the phones.</summary>
    internal sealed partial class Customer
    {
        /// <summary>The customer's number on file; 0 for a customer not stored yet.</summary>
        public int Id { get; set; }

        public string CardNumber { get; set; } = string.Empty;
        public string Comments { get; set; } = string.Empty;
        public bool InBlackList { get; set; }
        public string BlackListReason { get; set; }

        /// <summary>Whether the customer was deleted at the office: such a customer is never found.</summary>
        public bool IsDeleted { get; set; }

        IList<string> ICustomer.Phones => Phones;

        /// <summary>The words a search can match: those of the name, surname, card and comment.</summary>
        public IEnumerable<string> Words => new[] { Name, Surname, CardNumber, Comments }
            .SelectMany(text => (text ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries));

        /// <summary>The addresses on file, in the order they came.</summary>
        public List<Address> Addresses { get; set; } = new List<Address>();

        /// <summary>Takes over the data typed for this customer on a delivery; addresses are only added.</summary>
        public void CopyFrom(Customer typed)
        {
            Name = typed.Name;
            Surname = typed.Surname;
            Phones = new List<string>(typed.Phones);
            CardNumber = typed.CardNumber;
            Comments = typed.Comments;
            Email = typed.Email;
            InBlackList = typed.InBlackList;
            BlackListReason = typed.BlackListReason;
            foreach (var address in typed.Addresses)
                AddAddress(address);
        }

        /// <summary>Files an address a courier can find, after the others, unless the same place is on file.</summary>
        public void AddAddress(Address address)
        {
            if (address.IsComplete && !Addresses.Any(a => SamePlace(a, address)))
                Addresses.Add(address.Clone());
        }

        /// <summary>Two addresses are the same place when street, house, building and flat agree.</summary>
        public static bool SamePlace(Address a, Address b) =>
            a.Street != null && b.Street != null && a.Street.Name == b.Street.Name && a.Street.City.Name == b.Street.City.Name
            && a.House == b.House && a.Building == b.Building && a.Flat == b.Flat;
    }

    /// <summary>The customers on file.</summary>
    internal sealed partial class Store
    {
        private int lastCustomerId;

        /// <summary>Files a customer the store starts with.</summary>
        public void AddCustomer(Customer customer)
        {
            customer.Id = ++lastCustomerId;
            Customers.Add(customer);
        }

        /// <summary>The record on file of a customer chosen from file; null for one not filed yet.</summary>
        public Customer OnFile(Customer customer) =>
            customer.Id == 0 ? null : Customers.FirstOrDefault(c => c.Id == customer.Id);

        /// <summary>
        /// Stores the customer of a saved delivery: a customer chosen from file is updated, a typed
        /// one is filed as a new customer, unless it has neither name nor phone. Returns the record
        /// on file, which the kept delivery shows.
        /// </summary>
        public Customer KeepCustomer(Delivery delivery)
        {
            var typed = delivery.Customer;
            var kept = OnFile(typed);
            if (kept == null)
            {
                if (string.IsNullOrEmpty(typed.Name) && typed.Phones.All(string.IsNullOrEmpty))
                    return typed.Clone();
                kept = new Customer();
                AddCustomer(kept);
                typed.Id = kept.Id;
            }
            kept.CopyFrom(typed);
            kept.AddAddress(delivery.Address);
            return kept;
        }

        /// <summary>
        /// The address a new delivery for the customer starts with: that of the customer's last
        /// delivery, else the first on file; empty for a new customer.
        /// </summary>
        public Address AddressFor(Customer customer)
        {
            if (customer == null)
                return new Address();
            var last = Deliveries.Where(d => customer.Id != 0 && d.Customer.Id == customer.Id && d.Address.IsComplete)
                .OrderBy(d => d.Number).LastOrDefault();
            return (last?.Address ?? customer.Addresses.FirstOrDefault())?.Clone() ?? new Address();
        }

        /// <summary>
        /// The customers not deleted for whom every word of the text is a word of their name, surname,
        /// card or comment, or one of their phones.
        /// </summary>
        public IEnumerable<Customer> FindCustomers(string text)
        {
            var words = (text ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return Enumerable.Empty<Customer>();
            return Customers.Where(c => !c.IsDeleted && words.All(w =>
                c.Words.Any(cw => string.Equals(cw, w, StringComparison.OrdinalIgnoreCase))
                || c.Phones.Any(p => Phones.Same(p, w))));
        }
    }
}
