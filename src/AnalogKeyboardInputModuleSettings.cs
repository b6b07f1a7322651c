using Celeste.Mod;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModuleSettings : EverestModuleSettings
{
    private bool _enabled = true;

    /// <summary>
    /// Reads false whenever the SDK failed to start, whatever the user chose.
    /// </summary>
    public bool Enabled
    {
        get => _enabled && AnalogKeyboardInputModule.Instance.Initialized;
        set => _enabled = value;
    }
}
