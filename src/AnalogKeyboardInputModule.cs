/*
 * Connects the Wooting analog SDK to Celeste's input through an Everest module. Load starts the
 * SDK and switches it to virtual-key codes. It sets the shared Initialized flag only when both
 * calls report no error, and Unload shuts the SDK down and clears the flag. OnInputInitialize adds
 * an AnalogKeyboard node to the feather, aim and mountain-aim joysticks, and each node checks
 * Initialized and the static Settings on every read. The static accessors reach the single
 * instance stored by the constructor.
 */
using Celeste;
using Celeste.Mod;
using Evbeno.AnalogKeyboardInput.Bindings;
using Evbeno.AnalogKeyboardInput.Nodes;
using Monocle;
using System;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModule : EverestModule
{
    private static AnalogKeyboardInputModule _instance;

    public static AnalogKeyboardInputModule Instance
    {
        // Throws until the constructor has run, so the static Settings, Session and SaveData fail
        // with a clear message instead of a null reference.
        get => _instance ?? throw new InvalidOperationException("AnalogKeyboardInputModule not instantiated yet");
        private set => _instance = value;
    }

    /// <summary>
    /// Set only after both SDK calls succeed; every node reads it and outputs zero while it is
    /// false.
    /// </summary>
    public bool Initialized;

    public override Type SettingsType => typeof(AnalogKeyboardInputModuleSettings);
    public static AnalogKeyboardInputModuleSettings Settings => (AnalogKeyboardInputModuleSettings)Instance._Settings;

    public override Type SessionType => typeof(AnalogKeyboardInputModuleSession);
    public static AnalogKeyboardInputModuleSession Session => (AnalogKeyboardInputModuleSession)Instance._Session;

    public override Type SaveDataType => typeof(AnalogKeyboardInputModuleSaveData);
    public static AnalogKeyboardInputModuleSaveData SaveData => (AnalogKeyboardInputModuleSaveData)Instance._SaveData;

    public AnalogKeyboardInputModule()
    {
        // Stored first so the static accessors work for everything Everest does after
        // construction.
        Instance = this;
        Logger.SetLogLevel(nameof(AnalogKeyboardInput), LogLevel.Info);
    }

    public override void Load()
    {
        WootingAnalogSDK.WootingAnalogResult wooting_analog_initialise_result =
            WootingAnalogSDK.wooting_analog_initialise();

        string wooting_analog_initialise_result_display =
            WootingAnalogSDKHelper.WootingAnalogResultDisplay(wooting_analog_initialise_result);

        // Null means success or a result the helper maps to null. Any other text is logged and
        // Load stops with Initialized still false, so every node keeps returning zero.
        if (wooting_analog_initialise_result_display != null)
        {
            Logger.Error(nameof(AnalogKeyboardInput), wooting_analog_initialise_result_display);
            return;
        }

        Logger.Info(nameof(AnalogKeyboardInput), "AnalogKeyboardInput initialized successfully");

        // Virtual-key mode lets the nodes pass XNA Keys values straight through as key codes.
        WootingAnalogSDK.WootingAnalogResult wooting_analog_set_keycode_mode_result =
            WootingAnalogSDK.wooting_analog_set_keycode_mode((int)WootingAnalogSDK.WootingAnalog_KeycodeType.WootingAnalog_KeycodeType_VirtualKey);

        string wooting_analog_set_keycode_mode_result_display =
            WootingAnalogSDKHelper.WootingAnalogResultDisplay(wooting_analog_set_keycode_mode_result);

        if (wooting_analog_set_keycode_mode_result_display != null)
        {
            Logger.Error(nameof(AnalogKeyboardInput), wooting_analog_set_keycode_mode_result_display);
            return;
        }

        Initialized = true;
    }

    public override void OnInputInitialize()
    {
        // The keyboard binding lists are read at this moment, and each node keeps those list
        // objects rather than copies.
        Input.Feather.Nodes.Add(new AnalogKeyboard(Celeste.Settings.Instance.Up.Keyboard, Celeste.Settings.Instance.Down.Keyboard,
            Celeste.Settings.Instance.Left.Keyboard, Celeste.Settings.Instance.Right.Keyboard));
        // Only the aim node passes true, so dash aiming returns zero when the 360 dashing assist
        // is explicitly off.
        Input.Aim.Nodes.Add(new AnalogKeyboard(Celeste.Settings.Instance.Up.Keyboard, Celeste.Settings.Instance.Down.Keyboard,
            Celeste.Settings.Instance.Left.Keyboard, Celeste.Settings.Instance.Right.Keyboard, true));
        Input.MountainAim.Nodes.Add(new AnalogKeyboard(Celeste.Settings.Instance.Up.Keyboard, Celeste.Settings.Instance.Down.Keyboard,
            Celeste.Settings.Instance.Left.Keyboard, Celeste.Settings.Instance.Right.Keyboard));
    }

    public override void Unload()
    {
        WootingAnalogSDK.wooting_analog_uninitialise();
        // Cleared so nodes still attached to the joysticks return zero instead of reading from an
        // SDK that has been shut down.
        Initialized = false;
    }
}
