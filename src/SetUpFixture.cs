/*
 * Makes FixtureManager the NUnit setup fixture for this namespace's tests, adding nothing.
 */
using NUnit.Framework;
using Brarovo.Front.Automation.Tests.Framework;

namespace Brarovo.Front.Automation.Tests.Delivery
{
    [SetUpFixture]
    class SetUpFixture : FixtureManager
    {
    }
}
