namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>The cheque printers of the test cafe.</summary>
    public static class ChequePrinter
    {
        /// <summary>The printer at the cash desk.</summary>
        public const int Local = 1;
    }
}
