/*
 * Lets tests drive a virtual SDL joystick by pressing buttons and moving axes. The static
 * constructor points this assembly's SDL2 imports at a library file before any native call is
 * made. Attach must run first, because it creates the device and stores the handle that Button and
 * Axis use. Button and Axis each call SDL_JoystickUpdate after setting a value.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Xunit;

namespace PastryWars.Tests
{
    /// <summary>
    /// A virtual game controller attached through the SDL library that MonoGame loaded, so the
    /// game's own GamePad.GetState reads it as PlayerIndex One.
    /// </summary>
    static class VirtualPad
    {
        /// <summary>
        /// Button indices must stay below the 15 buttons created in Attach.
        /// </summary>
        public const int A = 0, B = 1, Back = 4, Start = 6, DPadUp = 11, DPadDown = 12, DPadLeft = 13, DPadRight = 14;
        /// <summary>
        /// Axis indices must stay below the 6 axes created in Attach.
        /// </summary>
        public const int LeftX = 0, LeftY = 1, LeftTrigger = 4, RightTrigger = 5;

        static VirtualPad()
        {
            // The resolver serves every DllImport in this assembly. It uses the bundled copy if
            // one exists, otherwise it loads by soname.
            NativeLibrary.SetDllImportResolver(typeof(VirtualPad).Assembly, (name, assembly, path) =>
            {
                string bundled = Path.Combine(AppContext.BaseDirectory, "runtimes", "linux-x64", "native", "libSDL2-2.0.so.0");
                return NativeLibrary.Load(File.Exists(bundled) ? bundled : "libSDL2-2.0.so.0");
            });
        }

        [DllImport("SDL2")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("SDL2")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport("SDL2")] static extern void SDL_JoystickUpdate();

        static IntPtr joystick;

        /// <summary>Attaches the pad; call after the game is created and before its first frame.</summary>
        public static void Attach()
        {
            // Creates a device of type 1 with six axes, fifteen buttons and no hats; a negative
            // index means failure.
            int index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
            Assert.True(index >= 0, "SDL could not attach a virtual controller");
            joystick = SDL_JoystickOpen(index);
            // Both triggers start at the lowest axis value.
            Axis(LeftTrigger, short.MinValue);
            Axis(RightTrigger, short.MinValue);
        }

        public static void Button(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
            SDL_JoystickUpdate();
        }

        public static void Axis(int axis, short value)
        {
            SDL_JoystickSetVirtualAxis(joystick, axis, value);
            SDL_JoystickUpdate();
        }
    }
}
