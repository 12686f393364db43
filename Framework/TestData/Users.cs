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

        /// <summary>A courier: works on deliveries and takes payments, but neither manages nor closes them.</summary>
        public static readonly User Waiter3 = new User { Name = "Курьер", Card = "1000003" };

        /// <summary>A fuel-station manager: manages deliveries (D_MD), but may not close them.</summary>
        public static readonly User Waiter4 = new User { Name = "Менеджер АЗС", Card = "1000004" };

        /// <summary>An office manager: manages (D_MD) and closes (D_CD) deliveries.</summary>
        public static readonly User Waiter5 = new User { Name = "Менеджер офиса", Card = "1000005" };

        /// <summary>A waiter: only views deliveries and closes them (D_CD); takes no payments.</summary>
        public static readonly User Waiter6 = new User { Name = "Официант", Card = "1000006" };
    }
}
