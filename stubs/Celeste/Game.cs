// Plain stand-in for the game's inputs, settings and save data: only the members the mod calls.
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Monocle;

namespace Celeste;

public static class Input
{
    public static VirtualJoystick Feather = new();
    public static VirtualJoystick Aim = new();
    public static VirtualJoystick MountainAim = new();
}

public class Binding
{
    public List<Keys> Keyboard = new();
}

/// <summary>
/// Holds the game's default key bindings: the arrow keys.
/// </summary>
public class Settings
{
    public static Settings Instance = new();

    public Binding Up = new() { Keyboard = { Keys.Up } };
    public Binding Down = new() { Keyboard = { Keys.Down } };
    public Binding Left = new() { Keyboard = { Keys.Left } };
    public Binding Right = new() { Keyboard = { Keys.Right } };
}

public struct Assists
{
    public bool ThreeSixtyDashing;
}

/// <summary>
/// Instance stays null until a save is loaded.
/// </summary>
public class SaveData
{
    public static SaveData Instance;

    public Assists Assists;
}
