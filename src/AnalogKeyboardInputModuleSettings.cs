using Celeste.Mod;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModuleSettings : EverestModuleSettings
{
    private bool _enabled = true;

    /// <summary>
    /// The user's choice alone, so a failed SDK start is never saved as false.
    /// </summary>
    public bool Enabled
    {
        get => _enabled;
        set => _enabled = value;
    }
}
