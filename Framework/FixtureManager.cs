using Brarovo.Front.Automation.Interfaces;
using Brarovo.Front.Stub;
using NUnit.Framework;

namespace Brarovo.Front.Automation.Tests.Framework
{
    /// <summary>
    /// One-time setup of a test namespace: starts the Front once for the run and stops it after.
    /// </summary>
    public class FixtureManager
    {
        /// <summary>The running Front.</summary>
        public static IFrontApplication Application { get; private set; }

        /// <summary>Starts the Front.</summary>
        [OneTimeSetUp]
        public void StartApplication()
        {
            Application = FrontApplication.Start();
        }

        /// <summary>Stops the Front.</summary>
        [OneTimeTearDown]
        public void StopApplication()
        {
            Application?.Dispose();
            Application = null;
        }
    }
}
