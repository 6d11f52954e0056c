/*
 * Attaches a virtual joystick inside the SDL library MonoGame loaded and registers a controller
 * mapping for it built from its GUID, so MonoGame treats it as a gamepad. Buttons are set by their
 * position in buttonOrder. Sticks and triggers are set by raw axis number, with floats scaled to
 * SDL's short range. The constructor opens the joystick and releases everything, and Release is
 * also called between runs.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;

namespace AngryRobotRampage.Tests
{
    /// <summary>
    /// A game controller made inside SDL, the copy MonoGame runs on, which MonoGame reports as
    /// PlayerIndex.One from the frame after it is attached.
    /// </summary>
    unsafe class VirtualPad
    {
        /// <summary>
        /// The static constructor resolves this name to the library file.
        /// </summary>
        const string Sdl = "SDL2";

        [StructLayout(LayoutKind.Sequential)]
        struct JoystickGuid { public ulong Low, High; }

        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            /// <summary>
            /// Passed by reference to SDL, so the fields must follow SDL's layout in this order.
            /// </summary>
            public ushort Version, Type, Axes, Buttons, Hats, Vendor, Product, Padding;
            public uint ButtonMask, AxisMask;
            public IntPtr Name, UserData, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLed, SendEffect;
        }

        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtualEx(ref VirtualJoystickDesc desc);
        [DllImport(Sdl)] static extern JoystickGuid SDL_JoystickGetDeviceGUID(int deviceIndex);
        [DllImport(Sdl)] static extern void SDL_JoystickGetGUIDString(JoystickGuid guid, byte* text, int size);
        [DllImport(Sdl)] static extern int SDL_GameControllerAddMapping(string mapping);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);

        /// <summary>
        /// Any other library name returns IntPtr.Zero, which falls back to normal loading.
        /// </summary>
        static VirtualPad()
        {
            // The same library file MonoGame loaded, so the pad lives in its SDL
            NativeLibrary.SetDllImportResolver(typeof(VirtualPad).Assembly, (name, assembly, path) =>
                name == Sdl ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "runtimes/linux-x64/native/libSDL2-2.0.so.0")) : IntPtr.Zero);
        }

        /// <summary>
        /// A button's index in this array is its SDL button number. The mapping string's b0 to b14
        /// follow the same order, so the two must agree.
        /// </summary>
        static readonly Buttons[] buttonOrder =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        readonly IntPtr joystick;

        /// <summary>
        /// Attach after the game has initialised.
        /// </summary>
        public VirtualPad()
        {
            VirtualJoystickDesc desc = new VirtualJoystickDesc
            {
                Version = 1, Type = 2, Axes = 6, Buttons = 15, ButtonMask = 0x7FFF, AxisMask = 0x3F,
                Name = Marshal.StringToHGlobalAnsi("Virtual pad"),
            };
            int index = SDL_JoystickAttachVirtualEx(ref desc);
            // 32 hex characters plus the terminating zero.
            byte* guid = stackalloc byte[33];
            SDL_JoystickGetGUIDString(SDL_JoystickGetDeviceGUID(index), guid, 33);
            // The mapping names the GUID and a name, then binds each controller input to a raw
            // button or axis: triggers go to axes 4 and 5, the right stick to axes 2 and 3.
            SDL_GameControllerAddMapping(Marshal.PtrToStringAnsi((IntPtr)guid) + ",Virtual pad,a:b0,b:b1,x:b2,y:b3,back:b4,guide:b5,start:b6," +
                "leftstick:b7,rightstick:b8,leftshoulder:b9,rightshoulder:b10,dpup:b11,dpdown:b12,dpleft:b13,dpright:b14," +
                "leftx:a0,lefty:a1,rightx:a2,righty:a3,lefttrigger:a4,righttrigger:a5,");
            joystick = SDL_JoystickOpen(index);
            // Puts every button up, the sticks at centre and the triggers at rest.
            Release();
        }

        public void Release()
        {
            foreach (Buttons button in buttonOrder)
                Button(button, false);
            LeftStickX(0);
            RightStick(0, 0);
            LeftTrigger(0);
            RightTrigger(0);
        }

        public void Button(Buttons button, bool down)
        {
            // A button that is not in buttonOrder gets index -1.
            SDL_JoystickSetVirtualButton(joystick, Array.IndexOf(buttonOrder, button), (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// -1 is full left, 1 full right.
        /// </summary>
        public void LeftStickX(float x)
        {
            // 1 gives 32767, -1 gives -32767, 0 gives 0.
            SDL_JoystickSetVirtualAxis(joystick, 0, (short)(x * 32767));
        }

        public void RightStick(float x, float y)
        {
            SDL_JoystickSetVirtualAxis(joystick, 2, (short)(x * 32767));
            // y is negated, so y = 1 sends -32767.
            SDL_JoystickSetVirtualAxis(joystick, 3, (short)(-y * 32767));
        }

        /// <summary>
        /// 0 is released, 1 fully pulled.
        /// </summary>
        public void LeftTrigger(float amount)
        {
            // Maps 0 to 1 onto the full short range: 0 gives -32768, 1 gives 32767, and 0.5 gives
            // -0.5, which truncates to 0.
            SDL_JoystickSetVirtualAxis(joystick, 4, (short)(amount * 65535 - 32768));
        }

        public void RightTrigger(float amount)
        {
            SDL_JoystickSetVirtualAxis(joystick, 5, (short)(amount * 65535 - 32768));
        }
    }
}
