/*
 * Shows a standard message box centred over its owner window. Each static Show creates a MsgBox
 * for that owner and installs a CBT hook on the current thread before calling MessageBox.Show.
 * When the box is about to be activated, the hook reads both window rectangles, moves the box to
 * the owner's centre and removes itself. MyMessageBox only forwards its two overloads to MsgBox.
 */
using System;
using System.Windows.Forms;

namespace FavoSpeechLib.Original
{
    public partial class MyMessageBox
    {
        public MyMessageBox() { }

        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon)
        {
            return MsgBox.Show(owner, messageBoxText, caption, button, icon);
        }
        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defbutton)
        {
            return MsgBox.Show(owner, messageBoxText, caption, button, icon, defbutton);
        }
    }

    public class MsgBox
    {
        /// <summary>
        /// These are the standard Win32 values: GWL_HINSTANCE (-6) reads a window's instance
        /// handle, and the SWP flags keep the size and z-order and avoid activating the window.
        /// </summary>
        private const int GWL_HINSTANCE = -6;
        private const uint SWP_NOSIZE = 0x0001;
        private const uint SWP_NOZORDER = 0x0004;
        private const uint SWP_NOACTIVATE = 0x0010;

        //保持用変数
        private IntPtr m_hHook = IntPtr.Zero;

        //オーナーウインドウ
        IWin32Window m_ownerWindow;

        //---------- コンストラクタ -------------------
        private MsgBox(IWin32Window window)
        {
            // The owner's Handle is read both when the hook is installed and inside HookProc to
            // get its rectangle, so it must be a live window.
            m_ownerWindow = window;
        }
        //--------------------------------------------

        //---------- メッセージボックスを表示 -------------------
        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon)
        {
            // A new instance per call gives each box its own hook handle and owner.
            MsgBox msgBox = new MsgBox(owner);
            return msgBox.Show(messageBoxText, caption, button, icon);
        }

        //---------- メッセージボックスを表示 -------------------
        public static DialogResult Show(IWin32Window owner, string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defbutton)
        {
            MsgBox msgBox = new MsgBox(owner);
            return msgBox.Show(messageBoxText, caption, button, icon, defbutton);
        }
        //--------------------------------------------

        //---------- インスタンスメソッド -------------------
        //---------- メッセージボックスを表示 -------------------
        private DialogResult Show(string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon)
        {
            // オーナーウィンドウのインスタンスハンドルを取得
            IntPtr hwndOwner = WinAPI.GetWindowLong(
                m_ownerWindow.Handle, GWL_HINSTANCE);
            // The hook is limited to the calling thread, so it sees the windows created on that
            // thread, including the message box.
            IntPtr threadId = WinAPI.GetCurrentThreadId();

            // スレッド用のフック (the delegate is kept alive until the box has closed)
            WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
            // m_hHook must be stored before MessageBox.Show, because HookProc passes it to
            // CallNextHookEx and UnhookWindowsHookEx.
            m_hHook = WinAPI.SetWindowsHookEx(
                WinAPI.WH_CBT, hookProc, hwndOwner, threadId);

            // メッセージボックスを表示
            DialogResult result = System.Windows.Forms.MessageBox.Show(
                m_ownerWindow, messageBoxText, caption, button, icon);
            GC.KeepAlive(hookProc);
            // MessageBox.Show is modal, so by this point the box has closed.
            return result;
        }
        //---------- メッセージボックスを表示 -------------------

        private DialogResult Show(string messageBoxText, string caption,
            MessageBoxButtons button, MessageBoxIcon icon, MessageBoxDefaultButton defbutton)
        {
            // オーナーウィンドウのインスタンスハンドルを取得
            IntPtr hwndOwner = WinAPI.GetWindowLong(
                m_ownerWindow.Handle, GWL_HINSTANCE);
            // Same steps as the overload above, except that defbutton is passed through to
            // MessageBox.Show.
            IntPtr threadId = WinAPI.GetCurrentThreadId();

            // スレッド用のフック (the delegate is kept alive until the box has closed)
            WinAPI.HOOKPROC hookProc = new WinAPI.HOOKPROC(HookProc);
            m_hHook = WinAPI.SetWindowsHookEx(
                WinAPI.WH_CBT, hookProc, hwndOwner, threadId);

            // メッセージボックスを表示
            DialogResult result = System.Windows.Forms.MessageBox.Show(
                m_ownerWindow, messageBoxText, caption, button, icon, defbutton);
            GC.KeepAlive(hookProc);
            return result;
        }
        //--------------------------------------------

        private IntPtr HookProc(int nCode, IntPtr wParam, IntPtr lParam)
        {
            // For HCBT_ACTIVATE, wParam is the handle of the window about to be activated, which
            // here is the message box.
            if (nCode == WinAPI.HCBT_ACTIVATE)
            {
                WinAPI.RECT rectOwner = new WinAPI.RECT(0, 0, 0, 0);
                WinAPI.RECT rectCaptionBar = new WinAPI.RECT(0, 0, 0, 0);

                //オーナーウィンドウの情報を取得
                WinAPI.GetWindowRect(
                    m_ownerWindow.Handle, out rectOwner);

                // メッセージボックスの情報を取得
                WinAPI.GetWindowRect(wParam, out rectCaptionBar);

                // メッセージボックスの位置を計算(オーナーウィンドウの中央に来るように)
                int x, y;
                // Integer division is used to centre the box on the owner. For an owner spanning
                // Left 100 to Right 900 and a box 300 wide, x = 100 + 400 - 150 = 350. y is worked
                // out the same way from Top and Bottom.
                x = rectOwner.Left + (rectOwner.Right - rectOwner.Left) / 2 -
                    (rectCaptionBar.Right - rectCaptionBar.Left) / 2;
                y = rectOwner.Top + (rectOwner.Bottom - rectOwner.Top) / 2 -
                    (rectCaptionBar.Bottom - rectCaptionBar.Top) / 2;

                // メッセージボックスの位置
                WinAPI.SetWindowPos(wParam, 0, x, y, 0, 0, SWP_NOSIZE + SWP_NOZORDER + SWP_NOACTIVATE);

                // The next hook is called while m_hHook is still valid, before it is removed
                // below.
                IntPtr result = WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);

                // Unhooking after the first activation means the box is moved once, and later
                // windows on this thread are left where they are.
                WinAPI.UnhookWindowsHookEx(m_hHook);

                m_hHook = IntPtr.Zero;

                return result;
            }

            // Other CBT codes are passed on unchanged, and the hook stays installed.
            return WinAPI.CallNextHookEx(m_hHook, nCode, wParam, lParam);
        }
    }
}
