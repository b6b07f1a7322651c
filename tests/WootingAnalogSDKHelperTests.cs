using Evbeno.AnalogKeyboardInput.Bindings;
using Xunit;
using static Evbeno.AnalogKeyboardInput.Bindings.WootingAnalogSDK;

namespace Evbeno.AnalogKeyboardInput.Tests;

public class WootingAnalogSDKHelperTests
{
    /// <summary>
    /// Load goes on after a null message and logs and stops after any other.
    /// </summary>
    [Theory]
    [InlineData(WootingAnalogResult.WootingAnalogResult_Ok, null)]
    [InlineData(WootingAnalogResult.WootingAnalogResult_NoPlugins, null)]
    [InlineData((WootingAnalogResult)0, null)]
    [InlineData((WootingAnalogResult)2, null)]
    [InlineData(WootingAnalogResult.WootingAnalogResult_NoDevices, "No devices are connected")]
    public void ResultDisplayGivesNullUnlessTheResultIsAnError(WootingAnalogResult result, string expected)
    {
        Assert.Equal(expected, WootingAnalogSDKHelper.WootingAnalogResultDisplay(result));
    }
}
