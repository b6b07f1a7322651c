/*
 * Declares the native entry points of the wooting_analog_sdk_dist library and turns its result
 * codes into log text. The module calls wooting_analog_initialise and then
 * wooting_analog_set_keycode_mode at load, passing each result through WootingAnalogResultDisplay
 * to decide whether to go on. It calls wooting_analog_uninitialise at unload. The joystick nodes
 * call wooting_analog_read_analog for each bound key on every read. The enums mirror native
 * integer codes, so their numeric values must stay as they are.
 */
using System.Runtime.InteropServices;

// ReSharper disable InconsistentNaming

namespace Evbeno.AnalogKeyboardInput.Bindings;

public static class WootingAnalogSDKHelper
{
    /// <summary>
    /// Returns null for results treated as success and a readable message otherwise. Callers only
    /// test for null, so the text is used for the log alone.
    /// </summary>
    public static string WootingAnalogResultDisplay(WootingAnalogSDK.WootingAnalogResult result)
    {
        switch (result)
        {
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_Ok:
                return null;
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_UnInitialized:
                return "Item hasn't been initialized";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_NoDevices:
                return "No devices are connected";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_DeviceDisconnected:
                return "Device was disconnnected";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_Failure:
                return "Generic Failure god i hate this fucking library";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_InvalidArgument:
                return "A given argument was invalid";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_NoPlugins:
                // Mapped to null, so NoPlugins lets Load continue exactly as if the call had
                // returned Ok.
                return null;
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_FunctionNotFound:
                return "The specified function was not found";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_NoMapping:
                return "No Keycode mapping to HID was found for the given Keycode";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_NotAvailable:
                return "Not available on this platform";
            case WootingAnalogSDK.WootingAnalogResult.WootingAnalogResult_IncompatibleVersion:
                return "This operation is incompatible with the current version";
            default:
                // Any integer the native code returns outside the named members also lands here
                // and is treated as success.
                return null;
        }
    }
}

public static partial class WootingAnalogSDK
{
    /// <summary>
    /// LibraryImport has the source generator emit the marshalling body for each partial method.
    /// The library itself is located when a method is first called.
    /// </summary>
    [LibraryImport("wooting_analog_sdk_dist")]
    public static partial WootingAnalogResult wooting_analog_initialise();

    [LibraryImport("wooting_analog_sdk_dist")]
    public static partial WootingAnalogResult wooting_analog_uninitialise();

    /// <summary>
    /// Takes a code in whichever keycode mode was last set. The nodes use virtual-key codes and
    /// treat the returned float as a 0 to 1 amount, clamping its sums themselves.
    /// </summary>
    [LibraryImport("wooting_analog_sdk_dist")]
    public static partial float wooting_analog_read_analog(ushort code);

    [LibraryImport("wooting_analog_sdk_dist")]
    public static partial WootingAnalogResult wooting_analog_set_keycode_mode(int mode);

    /// <summary>
    /// Values must match the native return codes: 1 for success, and errors as consecutive negative
    /// numbers starting at -2000.
    /// </summary>
    public enum WootingAnalogResult
    {
        WootingAnalogResult_Ok = 1,
        WootingAnalogResult_UnInitialized = -2000,
        WootingAnalogResult_NoDevices = -1999,
        WootingAnalogResult_DeviceDisconnected = -1998,
        WootingAnalogResult_Failure = -1997,
        WootingAnalogResult_InvalidArgument = -1996,
        WootingAnalogResult_NoPlugins = -1995,
        WootingAnalogResult_FunctionNotFound = -1994,
        WootingAnalogResult_NoMapping = -1993,
        WootingAnalogResult_NotAvailable = -1992,
        WootingAnalogResult_IncompatibleVersion = -1991
    }

    /// <summary>
    /// Passed as an int to wooting_analog_set_keycode_mode, and Load selects VirtualKey.
    /// </summary>
    public enum WootingAnalog_KeycodeType
    {
        WootingAnalog_KeycodeType_HID = 0,
        WootingAnalog_KeycodeType_ScanCode1 = 1,
        WootingAnalog_KeycodeType_VirtualKey = 2,
        WootingAnalog_KeycodeType_VirtualKeyTranslate = 3
    }
}
