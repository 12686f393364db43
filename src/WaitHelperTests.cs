using System.Diagnostics;
using Brarovo.Front.Automation.Tests.Framework;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    /// <summary>
    /// The waits that every fixture rests on.
    /// </summary>
    [TestFixture]
    public sealed class WaitHelperTests
    {
        [Test(Description = "Условие, которое не выполняется, валит ожидание с сообщением вызывающего после таймаута.")]
        public void WaitForStateFailsWithCallersMessageAfterTimeout()
        {
            var watch = Stopwatch.StartNew();
            var error = Assert.Throws<AssertionException>(() => WaitHelper.WaitForState(() => false, "Ожидаем невозможного"));
            Assert.GreaterOrEqual(watch.Elapsed, WaitHelper.Timeout);
            StringAssert.StartsWith("Ожидаем невозможного", error.Message);
        }
    }
}
