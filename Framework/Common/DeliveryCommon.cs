namespace Brarovo.Front.Automation.Tests.Framework.Common
{
    /// <summary>
    /// Names shared by the delivery checks.
    /// </summary>
    public static class DeliveryCommon
    {
        /// <summary>The stages of a new delivery whose fields and buttons are checked.</summary>
        public enum NewDeliveryState
        {
            /// <summary>Pickup: the customer's data or the dishes are missing.</summary>
            INaCTIVE,

            /// <summary>Pickup: filled, never saved.</summary>
            ACTIVE,

            /// <summary>Pickup: saved.</summary>
            SAVE,

            /// <summary>Pickup: printed for the kitchen.</summary>
            PRINT,

            /// <summary>Pickup: cooked.</summary>
            COOK,

            /// <summary>Courier: the customer's data or the dishes are missing.</summary>
            New,

            /// <summary>Courier: filled, never saved.</summary>
            Filled,

            /// <summary>Courier: saved.</summary>
            AfterSaving,

            /// <summary>Courier: printed for the kitchen, a dish not cooked yet.</summary>
            AfterPrinting,

            /// <summary>Courier: cooked.</summary>
            AfterCooking
        }
    }
}
