/*
 * Turns a Windows low-level keyboard hook into .NET events. After hook() installs hookProc,
 * Windows calls it for key events across the desktop, and it raises KeyDown or KeyUp only for keys
 * listed in HookedKeys. The callbacks arrive on the thread that called hook(), which needs a
 * message loop. unhook(), also run by the finalizer, removes the hook.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Sandough.Utilities
{
    /// <summary>
    /// System-wide low-level keyboard hook (user32 WH_KEYBOARD_LL). Raises KeyDown/KeyUp for the keys
    /// in HookedKeys; a handler that sets e.Handled swallows the key.
    /// </summary>
    class globalKeyboardHook
    {
        delegate int keyboardHookProc(int code, int wParam, ref keyboardHookStruct lParam);

        struct keyboardHookStruct
        {
            /// <summary>
            /// vkCode is the virtual-key code, which casts straight to Keys.
            /// </summary>
            public int vkCode, scanCode, flags, time, dwExtraInfo;
        }

        /// <summary>
        /// Hook type 13 is the low-level keyboard hook. The SYS messages come while Alt is held or
        /// for F10, so both pairs are checked.
        /// </summary>
        const int WH_KEYBOARD_LL = 13, WM_KEYDOWN = 0x100, WM_KEYUP = 0x101, WM_SYSKEYDOWN = 0x104, WM_SYSKEYUP = 0x105;

        public List<Keys> HookedKeys = new List<Keys>();
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;

        IntPtr hhook = IntPtr.Zero;
        // Kept in a field so the collector does not free the callback while Windows holds it.
        readonly keyboardHookProc hookProcDelegate;

        public globalKeyboardHook()
        {
            hookProcDelegate = hookProc;
        }

        ~globalKeyboardHook()
        {
            unhook();
        }

        public void hook()
        {
            // Passing thread id 0 makes the hook global. If installing fails, hhook stays zero and
            // unhook then does nothing.
            IntPtr hInstance = LoadLibrary("User32");
            hhook = SetWindowsHookEx(WH_KEYBOARD_LL, hookProcDelegate, hInstance, 0);
        }

        public void unhook()
        {
            if (hhook != IntPtr.Zero)
                UnhookWindowsHookEx(hhook);
            hhook = IntPtr.Zero;
        }

        int hookProc(int code, int wParam, ref keyboardHookStruct lParam)
        {
            // A negative code must be passed on untouched. For example, with Keys.F2 in
            // HookedKeys, pressing F2 gives vkCode 113 and the event is raised. A handler that
            // sets Handled makes the method return 1, so the key goes no further.
            if (code >= 0 && HookedKeys.Contains((Keys)lParam.vkCode))
            {
                var kea = new KeyEventArgs((Keys)lParam.vkCode);
                if ((wParam == WM_KEYDOWN || wParam == WM_SYSKEYDOWN) && KeyDown != null)
                    KeyDown(this, kea);
                else if ((wParam == WM_KEYUP || wParam == WM_SYSKEYUP) && KeyUp != null)
                    KeyUp(this, kea);
                if (kea.Handled)
                    return 1;
            }
            // Keys that are unlisted or unhandled go on down the hook chain.
            return CallNextHookEx(hhook, code, wParam, ref lParam);
        }

        [DllImport("user32.dll")]
        static extern IntPtr SetWindowsHookEx(int idHook, keyboardHookProc callback, IntPtr hInstance, uint threadId);

        [DllImport("user32.dll")]
        static extern bool UnhookWindowsHookEx(IntPtr hInstance);

        [DllImport("user32.dll")]
        static extern int CallNextHookEx(IntPtr idHook, int nCode, int wParam, ref keyboardHookStruct lParam);

        [DllImport("kernel32.dll")]
        static extern IntPtr LoadLibrary(string lpFileName);
    }
}
