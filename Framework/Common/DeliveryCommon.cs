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
            INaCTIVE,
            ACTIVE,
            SAVE,
            PRINT,
            COOK,
            New,
            Filled,
            AfterSaving,
            AfterPrinting,
            AfterCooking
        }
    }
}
