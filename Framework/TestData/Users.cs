namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>A user of the Front, as the test database holds it.</summary>
    public class User
    {
        /// <summary>The user's name.</summary>
        public string Name { get; set; }

        /// <summary>The number of the user's card.</summary>
        public string Card { get; set; }
    }

    /// <summary>The users of the test database.</summary>
    public static class Users
    {
        /// <summary>The administrator, who may do everything.</summary>
        public static readonly User Admin = new User { Name = "Администратор", Card = "1000001" };
    }
}
