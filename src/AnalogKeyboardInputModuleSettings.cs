using Celeste.Mod;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModuleSettings : EverestModuleSettings
{
    /// <summary>
    /// The user's choice alone, so a failed SDK start is never saved as false.
    /// </summary>
    public bool Enabled { get; set; } = true;
}
