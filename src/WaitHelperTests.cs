/*
 * Checks two behaviours of WaitHelper: a condition that never holds fails with the caller's
 * message no sooner than WaitHelper.Timeout, and exceptions thrown while polling are retried until
 * the value comes.
 */
using System.Collections.Generic;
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

        [Test(Description = "Пока данные грузятся, исключения при опросе не валят ожидание: оно дожидается значения.")]
        public void WaitForEqualsRetriesThroughExceptionsUntilTheValueComes()
        {
            var items = new List<string>();
            var polls = 0;
            WaitHelper.WaitForEquals(() =>
            {
                // Polls one and two index an empty list and throw; the third adds the dish, so
                // items[0] returns "Салат".
                if (++polls == 3)
                    items.Add("Салат");
                return items[0];
            }, "Салат", "Проверка имени блюда");
            // Three polls exactly: the wait stops at the first match.
            Assert.AreEqual(3, polls);
        }
    }
}
