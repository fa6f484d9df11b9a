/*
 * Checks that NetworkMac gives an empty MAC string and an empty list when the Windows adapter API
 * is unavailable.
 */
using BribeRex.EVBELOR.AutoTestLib.Communications;
using Xunit;

namespace VenderScriptLib.Tests.Helpers
{
    public class NetworkMacTests
    {
        [Fact]
        public void NetworkMacGivesEmptyResultsWithoutTheWindowsAdapterApi()
        {
            Assert.Equal("", NetworkMac.GetMacOnPC());
            Assert.Empty(NetworkMac.GetAllMac());
        }
    }
}
