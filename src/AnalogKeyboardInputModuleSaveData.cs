/*
 * Empty save-data type the module registers through SaveDataType.
 */
using Celeste.Mod;

namespace Evbeno.AnalogKeyboardInput;

public class AnalogKeyboardInputModuleSaveData : EverestModuleSaveData
{
}
