using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Celeste;
using Celeste.Mod;
using Evbeno.AnalogKeyboardInput.Nodes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monocle;
using SDL2;
using Xunit;

namespace Evbeno.AnalogKeyboardInput.Tests;

/// <summary>
/// Joins the module as the example does, on the stand-in window and analog keyboard.
/// </summary>
public class ModuleTests : IDisposable
{
    [DllImport("wooting_analog_sdk_dist", EntryPoint = "wooting_analog_set_depth")]
    private static extern void SetDepth(ushort code, float depth);

    /// <summary>
    /// Engine's constructor stores itself in Instance, so only the first test opens a window and
    /// waits for its focus.
    /// </summary>
    private readonly Engine engine = Engine.Instance ?? new Engine();
    private readonly AnalogKeyboardInputModule module = new();
    private readonly List<Keys> pressed = new();

    public ModuleTests()
    {
        // Fresh statics undo keys added to bindings, a loaded save and the nodes Load registered
        // in an earlier test, any of which would break Assert.Single or later values.
        Settings.Instance = new Settings();
        SaveData.Instance = null;
        Input.Feather = new VirtualJoystick();
        Input.Aim = new VirtualJoystick();
        Input.MountainAim = new VirtualJoystick();
        module._Settings = (EverestModuleSettings)Activator.CreateInstance(module.SettingsType);
        module.Load();
        module.OnInputInitialize();
    }

    public void Dispose()
    {
        pressed.ForEach(key => SetDepth((ushort)key, 0));
        module.Unload();
    }

    /// <summary>
    /// Presses the keys and returns the Feather node's value.
    /// </summary>
    private Vector2 Press(params (Keys key, float depth)[] keys)
    {
        foreach ((Keys key, float depth) in keys)
        {
            SetDepth((ushort)key, depth);
            pressed.Add(key);
        }

        return Input.Feather.Nodes[0].Value;
    }

    [Fact]
    public void LoadRegistersOneNodeOnEachInputThatABoundKeyMoves()
    {
        Press((Keys.Right, 1));

        Assert.True(module.Initialized);
        Assert.True(AnalogKeyboardInputModule.Settings.Enabled);
        foreach (VirtualJoystick input in new[] { Input.Feather, Input.Aim, Input.MountainAim })
        {
            AnalogKeyboard node = Assert.IsType<AnalogKeyboard>(Assert.Single(input.Nodes));
            // The node holds the binding lists themselves, so keys added to Settings afterwards,
            // as in the next test, reach it without another Load.
            Assert.Same(Settings.Instance.Up.Keyboard, node.Up);
            Assert.Same(Settings.Instance.Down.Keyboard, node.Down);
            Assert.Same(Settings.Instance.Left.Keyboard, node.Left);
            Assert.Same(Settings.Instance.Right.Keyboard, node.Right);
            Assert.Equal(new Vector2(1, 0), node.Value);
        }
    }

    [Fact]
    public void SidesAreSummedThenClampedAndOppositeSidesSubtract()
    {
        Settings.Instance.Down.Keyboard.Add(Keys.S);

        Assert.Equal(new Vector2(0, 1), Press((Keys.Down, 0.5f), (Keys.S, 0.5f)));
        // Down stays at 0.5 from the last press, so 0.5 + 1 = 1.5 clamps to 1; the next line's Up
        // at 0.4 subtracts after that clamp, giving 0.6, compared to five decimals for float
        // rounding.
        Assert.Equal(new Vector2(0, 1), Press((Keys.S, 1)));
        Assert.Equal(0.6f, Press((Keys.Up, 0.4f)).Y, 5);
    }

    [Fact]
    public void OnlyAVectorOutsideTheUnitCircleIsNormalised()
    {
        // (0.6, 0.6) has length about 0.85 and is kept as is; (1, 1) has length about 1.41 and is
        // scaled to about (0.707, 0.707).
        Assert.Equal(new Vector2(0.6f, 0.6f), Press((Keys.Right, 0.6f), (Keys.Down, 0.6f)));
        Assert.Equal(Vector2.Normalize(Vector2.One), Press((Keys.Right, 1), (Keys.Down, 1)));
    }

    [Fact]
    public void ValueIsZeroWhenDisabledOrTheSDKIsNotStarted()
    {
        AnalogKeyboardInputModule.Settings.Enabled = false;

        Assert.Equal(Vector2.Zero, Press((Keys.Right, 1)));

        // As Load leaves it when the keycode mode can't be set; the user's choice still reads true.
        AnalogKeyboardInputModule.Settings.Enabled = true;
        module.Initialized = false;

        Assert.True(AnalogKeyboardInputModule.Settings.Enabled);
        Assert.Equal(Vector2.Zero, Press((Keys.Right, 1)));
    }

    [Fact]
    public void ValueIsZeroWhenTheWindowLacksFocus()
    {
        SDL.SDL_HideWindow(engine.Window.Handle);
        // Waits up to two seconds for SDL to report focus lost; the finally block gives focus back
        // so later tests on the shared window don't read zero.
        engine.PumpEvents(false);
        try
        {
            Assert.Equal(Vector2.Zero, Press((Keys.Right, 1)));
        }
        finally
        {
            SDL.SDL_ShowWindow(engine.Window.Handle);
            engine.PumpEvents(true);
        }
    }

    [Fact]
    public void OnlyAimIsZeroWhenALoadedSaveHas360DashingOff()
    {
        Press((Keys.Right, 1));
        // A new save's ThreeSixtyDashing defaults to false.
        SaveData.Instance = new SaveData();

        Assert.Equal(Vector2.Zero, Input.Aim.Nodes[0].Value);
        Assert.Equal(new Vector2(1, 0), Input.Feather.Nodes[0].Value);
        Assert.Equal(new Vector2(1, 0), Input.MountainAim.Nodes[0].Value);

        SaveData.Instance.Assists.ThreeSixtyDashing = true;

        Assert.Equal(new Vector2(1, 0), Input.Aim.Nodes[0].Value);
    }

    [Fact]
    public void UnloadStopsTheNodes()
    {
        Press((Keys.Right, 1));
        // The node stays in Nodes after Unload but reads zero.
        module.Unload();

        Assert.False(module.Initialized);
        Assert.Equal(Vector2.Zero, Input.Feather.Nodes[0].Value);
    }
}
