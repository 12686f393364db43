using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework
{
    /// <summary>
    /// Polls the application's state until it is as expected, and fails the test after a timeout.
    /// </summary>
    public static class WaitHelper
    {
        /// <summary>How long a wait polls before it fails.</summary>
        public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(3);

        /// <summary>Waits until the condition holds; exceptions while polling count as "not yet".</summary>
        public static void WaitForState(Func<bool> condition, string message, string testName = null)
        {
            var error = Poll(condition);
            if (error != null)
                Fail(message, testName, error.Message);
        }

        /// <summary>Waits until the value equals the expected one.</summary>
        public static void WaitForEquals<T>(Func<T> actual, T expected, string message, string testName = null)
        {
            var last = default(T);
            var error = Poll(() => EqualityComparer<T>.Default.Equals(last = actual(), expected));
            if (error != null)
                Fail(message, testName, $"ожидалось {expected}, получено {last}");
        }

        /// <summary>Polls until the condition holds; returns null then, else why it did not.</summary>
        private static Exception Poll(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            Exception last = new TimeoutException("условие не выполнилось");
            while (watch.Elapsed < Timeout)
            {
                try
                {
                    if (condition())
                        return null;
                }
                catch (Exception e)
                {
                    last = e;
                }
                Thread.Sleep(20);
            }
            return last;
        }

        private static void Fail(string message, string testName, string detail) =>
            Assert.Fail($"{message}{(testName == null ? "" : $" ({testName})")}: не дождались за {Timeout.TotalSeconds} с; {detail}");
    }
}
