namespace Brarovo.Front.Automation.Interfaces.Models
{
    /// <summary>A city of the street directory.</summary>
    public interface ICity
    {
        /// <summary>The city's name.</summary>
        string Name { get; }
    }

    /// <summary>A street of the directory; the same name may stand in two cities.</summary>
    public interface IStreet
    {
        /// <summary>The street's name.</summary>
        string Name { get; }

        /// <summary>The street as the street search lists it: "name (city)".</summary>
        string DisplayName { get; }
    }

    /// <summary>The address of a delivery; its text names the street and the city.</summary>
    public interface IAddress
    {
        /// <summary>The street, or null while none is chosen.</summary>
        IStreet Street { get; }

        /// <summary>The house number.</summary>
        string House { get; }

        /// <summary>The building (корпус).</summary>
        string Building { get; }

        /// <summary>The flat.</summary>
        string Flat { get; }

        /// <summary>The entrance (подъезд).</summary>
        string Entrance { get; }

        /// <summary>The floor.</summary>
        string Floor { get; }

        /// <summary>The doorphone code.</summary>
        string Doorphone { get; }

        /// <summary>The comment to the address.</summary>
        string AdditionalInfo { get; }

        /// <summary>The whole address with its city, as the Front prints it.</summary>
        string StringViewWithRegion { get; }
    }
}
