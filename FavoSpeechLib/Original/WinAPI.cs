/*
 * Win32 declarations for a thread-level CBT hook. A HOOKPROC is installed with SetWindowsHookEx
 * for a thread id, and other notifications are passed on with CallNextHookEx. The window's
 * rectangle is read with GetWindowRect and the window moved with SetWindowPos. The hook is then
 * removed with UnhookWindowsHookEx.
 */
using System;
using System.Runtime.InteropServices;

namespace FavoSpeechLib.Original
{
    /// <summary>
    /// Win32 の宣言。メッセージボックスをオーナーウィンドウの中央に置く MsgBox が使う。
    /// </summary>
    public class WinAPI
    {
        #region 定数定義
        /// <summary>
        /// WH_CBT selects the CBT hook, whose callback receives HCBT_ACTIVATE (also 5) in nCode
        /// just before a window is activated.
        /// </summary>
        public const int WH_CBT = 5;
        public const int HCBT_ACTIVATE = 5;
        #endregion

        #region 型定義
        /// <summary>
        /// A delegate given to SetWindowsHookEx must stay referenced while the hook is installed,
        /// or the garbage collector may collect it while native code still calls it.
        /// </summary>
        public delegate IntPtr HOOKPROC(int nCode, IntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;

            public RECT(int left, int top, int right, int bottom)
            {
                Left = left;
                Top = top;
                Right = right;
                Bottom = bottom;
            }
        }
        #endregion

        #region 関数
        [DllImport("user32.dll")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowsHookEx(int idHook, HOOKPROC lpfn, IntPtr hMod, IntPtr dwThreadId);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern bool GetWindowRect(IntPtr hWnd, out RECT lpRect);

        [DllImport("user32.dll")]
        public static extern bool SetWindowPos(IntPtr hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        #endregion
    }
}
