namespace Brarovo.Front.Automation.Tests.Framework.TestData
{
    /// <summary>Values the tests type into the Front.</summary>
    public static class TestData
    {
        /// <summary>Special characters that must be stored as typed and be found by a search.</summary>
        public static readonly string[] Symbols =
            { "!", "@", "#", "$", "%", "^", "&", "*", "(", ")", "_", "+", "=", "~", "\"", "'", "<", ">", "?", "/", "\\", "|", ";", ":", "№" };
    }
}
