/*
 * Checks that InternetCN.IsConnectedToInternet agrees with whether any network interface other
 * than loopback is up, so the test needs no real Internet access.
 */
using System.Linq;
using System.Net.NetworkInformation;
using Utility;
using Xunit;

public class InternetTests
{
    [Fact]
    public void TheConnectionIsThatOfTheMachinesInterfaces()
    {
        bool expected = NetworkInterface.GetAllNetworkInterfaces().Any(n =>
            n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.OperationalStatus == OperationalStatus.Up);
        Assert.Equal(expected, InternetCN.IsConnectedToInternet());
    }
}
