// Stand-in for the Front application: its cities, the street directory and the addresses of
// deliveries.
using System.Collections.Generic;
using System.Linq;
using Brarovo.Front.Automation.Interfaces.Models;

namespace Brarovo.Front.Stub
{
    /// <summary>A city, with the phone code that a local seven-digit number gets there.</summary>
    internal sealed class CityInfo : ICity
    {
        public string Name { get; set; }

        /// <summary>The city's phone code, or null where a local number has no single code.</summary>
        public string PhoneCode { get; set; }

        /// <summary>Whether a new street goes to this city unless another is chosen.</summary>
        public bool IsDefault { get; set; }

        public override string ToString() => Name;
    }

    /// <summary>A street of the directory.</summary>
    internal sealed class StreetInfo : IStreet
    {
        public string Name { get; set; }
        public CityInfo City { get; set; }
        public string DisplayName => $"{Name} ({City.Name})";

        public override string ToString() => DisplayName;
    }

    /// <summary>The address of a delivery; empty parts are empty strings.</summary>
    internal sealed class Address : IAddress
    {
        public StreetInfo Street { get; set; }
        public string House { get; set; } = string.Empty;
        public string Building { get; set; } = string.Empty;
        public string HousingEstate { get; set; } = string.Empty;
        public string Flat { get; set; } = string.Empty;
        public string Entrance { get; set; } = string.Empty;
        public string Floor { get; set; } = string.Empty;
        public string Doorphone { get; set; } = string.Empty;
        public string AdditionalInfo { get; set; } = string.Empty;

        IStreet IAddress.Street => Street;

        /// <summary>A courier can find it: a street and a house.</summary>
        public bool IsComplete => Street != null && !string.IsNullOrWhiteSpace(House);

        /// <summary>The filled parts, from the city down to the doorphone, then the comment.</summary>
        public string StringViewWithRegion
        {
            get
            {
                var parts = new List<string>();
                if (Street != null)
                    parts.Add($"г. {Street.City.Name}");
                foreach (var (prefix, value) in new[]
                {
                    ("мкр. ", HousingEstate), ("ул. ", Street?.Name), ("д. ", House), ("кор. ", Building), ("кв. ", Flat),
                    ("под. ", Entrance), ("эт. ", Floor), ("домофон ", Doorphone)
                })
                {
                    if (!string.IsNullOrEmpty(value))
                        parts.Add(prefix + value);
                }
                if (!string.IsNullOrEmpty(AdditionalInfo))
                    parts.Add(AdditionalInfo);
                return string.Join(", ", parts);
            }
        }

        public Address Clone() => (Address)MemberwiseClone();

        public override string ToString() => StringViewWithRegion;
    }

    /// <summary>The cities and the street directory of the store.</summary>
    internal sealed partial class Store
    {
        public List<CityInfo> Cities { get; } = new List<CityInfo>();
        public List<StreetInfo> Streets { get; } = new List<StreetInfo>();

        public CityInfo DefaultCity => Cities.First(c => c.IsDefault);
    }
}
