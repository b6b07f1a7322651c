/*
 * Turns analog key readings into a joystick vector for Celeste's VirtualJoystick. Each read of
 * Value first checks the module's Enabled setting, the SDK flag, window focus and, for the aim
 * node, the 360 dashing assist. It then queries the SDK once per bound key in four direction lists
 * and combines the readings into a vector no longer than one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Celeste;
using Evbeno.AnalogKeyboardInput.Bindings;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Monocle;
using SDL2;

namespace Evbeno.AnalogKeyboardInput.Nodes;

/// <summary>
/// The key lists are held by reference, so later changes to these same list objects are seen on the
/// next read.
/// </summary>
public class AnalogKeyboard(List<Keys> up, List<Keys> down, List<Keys> left, List<Keys> right, bool disableOutside360Dash = false)
    : VirtualJoystick.Node
{
    public readonly List<Keys> Up = up;
    public readonly List<Keys> Down = down;
    public readonly List<Keys> Left = left;
    public readonly List<Keys> Right = right;

    private readonly bool disableOutside360Dash = disableOutside360Dash;

    public override Vector2 Value
    {
        get
        {
            // Returns zero when disabled or the SDK is not started, when the game window lacks input
            // focus, or when aim is restricted and 360 dashing is off. A null SaveData does not block
            // input.
            if (!AnalogKeyboardInputModule.Settings.Enabled || !AnalogKeyboardInputModule.Instance.Initialized
                || !((SDL.SDL_WindowFlags)SDL.SDL_GetWindowFlags(Engine.Instance.Window.Handle)).HasFlag(SDL.SDL_WindowFlags.SDL_WINDOW_INPUT_FOCUS)
                || (disableOutside360Dash && SaveData.Instance?.Assists.ThreeSixtyDashing == false))
            {
                return Vector2.Zero;
            }

            // Each direction sums the readings of all its bound keys and clamps the total to 0 to
            // 1, so two Down keys at 0.6 and 0.7 give 1, not 1.3. Opposite directions then cancel,
            // and pressing Down gives positive y.
            float y =
                Math.Clamp(Down.Sum(key => WootingAnalogSDK.wooting_analog_read_analog((ushort)key)),
                    0f, 1f)
                - Math.Clamp(Up.Sum(key => WootingAnalogSDK.wooting_analog_read_analog((ushort)key)),
                    0f, 1f);

            // Same rule as y, with Right positive and Left negative.
            float x =
                Math.Clamp(Right.Sum(key => WootingAnalogSDK.wooting_analog_read_analog((ushort)key)),
                    0f, 1f)
                - Math.Clamp(Left.Sum(key => WootingAnalogSDK.wooting_analog_read_analog((ushort)key)),
                    0f, 1f);

            Vector2 vector = new(x, y);
            // Diagonals can exceed length one: Right at 0.9 and Down at 0.8 give a squared length
            // of 1.45, which normalizes to about (0.747, 0.664). Vectors inside the unit circle
            // are returned unchanged.
            return vector.LengthSquared() <= 1 ? vector : Vector2.Normalize(vector);
        }
    }
}
