/*
 * Empty session type the module registers through SessionType.
 */
using Celeste.Mod;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModuleSession : EverestModuleSession
{
}
