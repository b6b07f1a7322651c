using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Celeste;
using Celeste.Mod;
using Microsoft.Xna.Framework.Input;
using Monocle;

namespace Evbeno.AnalogKeyboardInput.Example;

/// <summary>
/// Does the host's part, in the order Everest and the game do it, then presses the keys given as
/// Name=depth and prints the value of each registered node.
/// </summary>
public static class Program
{
    [DllImport("wooting_analog_sdk_dist", EntryPoint = "wooting_analog_set_depth")]
    private static extern void SetDepth(ushort code, float depth);

    public static void Main(string[] args)
    {
        new Engine();
        AnalogKeyboardInputModule module = new();
        module._Settings = (EverestModuleSettings)Activator.CreateInstance(module.SettingsType);
        module.Load();
        module.OnInputInitialize();

        foreach (string arg in args)
        {
            string[] parts = arg.Split('=');
            SetDepth((ushort)Enum.Parse<Keys>(parts[0]), float.Parse(parts[1], CultureInfo.InvariantCulture));
        }

        foreach ((string name, VirtualJoystick input) in new[] { ("Feather", Input.Feather), ("Aim", Input.Aim), ("MountainAim", Input.MountainAim) })
        {
            foreach (VirtualJoystick.Node node in input.Nodes)
            {
                Console.WriteLine($"{name}: {node.Value}");
            }
        }

        module.Unload();
    }
}
