// Plain stand-in for the Monocle engine: a real SDL window whose input focus SDL reports, and the
// joystick input the mod adds nodes to.
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using SDL2;

namespace Monocle;

public class VirtualJoystick
{
    public List<Node> Nodes = new();

    public abstract class Node
    {
        public abstract Vector2 Value { get; }
    }
}

public record EngineWindow(IntPtr Handle);

public class Engine
{
    public static Engine Instance;

    public EngineWindow Window;

    /// <summary>
    /// Opens the game window and pumps its events until SDL reports it focused, for two seconds at
    /// most.
    /// </summary>
    public Engine()
    {
        SDL.SDL_Init(SDL.SDL_INIT_VIDEO);
        Window = new EngineWindow(SDL.SDL_CreateWindow("Celeste", 0, 0, 320, 180, SDL.SDL_WindowFlags.SDL_WINDOW_SHOWN));
        Instance = this;
        PumpEvents(true);
    }

    /// <summary>
    /// Pumps the window's events until its input focus is as wanted, for two seconds at most.
    /// </summary>
    public void PumpEvents(bool focused)
    {
        for (int i = 0; i < 200 && Focused != focused; i++)
        {
            SDL.SDL_PumpEvents();
            System.Threading.Thread.Sleep(10);
        }
    }

    private bool Focused =>
        ((SDL.SDL_WindowFlags)SDL.SDL_GetWindowFlags(Window.Handle)).HasFlag(SDL.SDL_WindowFlags.SDL_WINDOW_INPUT_FOCUS);
}
