using System.Windows.Forms;
using DalleTia.TSLanguagePairMenu;

namespace FavoSpeechLib.Original
{
    /// <summary>
    /// Replacement for MessageBox.Show that calls MessageBoxW directly and maps the result back to
    /// a DialogResult.
    /// </summary>
    public class MyMessageBox
    {
        public static DialogResult Show(IWin32Window pWnd
                                    , string sText
                                    , string sTitle
                                    , MessageBoxButtons buttons
                                    , MessageBoxIcon icon
                                    , MessageBoxDefaultButton defbutton = MessageBoxDefaultButton.Button1
                                    )
        {
            int nRet = 0;
            // Starts with MB_SETFOREGROUND; the button, icon and default-button flags are OR-ed in
            // below.
            uint type = 0x00010000;
            switch (buttons)
            {
                case MessageBoxButtons.AbortRetryIgnore:
                    type |= 0x00000002;
                    break;
                // MB_OK is 0, so nothing is added.
                case MessageBoxButtons.OK:
                    break;
                case MessageBoxButtons.OKCancel:
                    type |= 0x00000001;
                    break;
                case MessageBoxButtons.RetryCancel:
                    type |= 0x00000005;
                    break;
                case MessageBoxButtons.YesNo:
                    type |= 0x00000004;
                    break;
                case MessageBoxButtons.YesNoCancel:
                    type |= 0x00000003;
                    break;
                default:
                    break;
            }
            // MessageBoxIcon.Warning and Information have the same values as Exclamation and
            // Asterisk, and Error the same as Hand and Stop, so these cases cover them.
            switch (icon)
            {
                case MessageBoxIcon.Asterisk:
                    type |= 0x00000040;
                    break;
                case MessageBoxIcon.Error:
                    type |= 0x00000010;
                    break;
                case MessageBoxIcon.Exclamation:
                    type |= 0x00000030;
                    break;
                case MessageBoxIcon.None:
                    break;
                case MessageBoxIcon.Question:
                    type |= 0x00000020;
                    break;
                default:
                    break;
            }
            switch (defbutton)
            {
                case MessageBoxDefaultButton.Button2:
                    type |= 0x00000100;
                    break;
                case MessageBoxDefaultButton.Button3:
                    type |= 0x00000200;
                    break;
                default:
                    break;
            }
            // A null owner passes 0, meaning no owner window. The handle is narrowed to 32 bits.
            nRet = DalleTia.StringUtils.WinApiInterop.MessageBoxW(pWnd == null ? 0 : pWnd.Handle.ToInt32(), sText, sTitle, type);

            // IDCONTINUE and IDTRYAGAIN have no DialogResult equivalent and map to Abort. Any
            // other result, including 0 from a failed call, becomes OK.
            switch ((VariousConstants.MESSAGEBOXRET)nRet)
            {
                case VariousConstants.MESSAGEBOXRET.IDABORT:
                    return DialogResult.Abort;
                case VariousConstants.MESSAGEBOXRET.IDCANCEL:
                    return DialogResult.Cancel;
                case VariousConstants.MESSAGEBOXRET.IDCONTINUE:
                    return DialogResult.Abort;
                case VariousConstants.MESSAGEBOXRET.IDIGNORE:
                    return DialogResult.Ignore;
                case VariousConstants.MESSAGEBOXRET.IDNO:
                    return DialogResult.No;
                case VariousConstants.MESSAGEBOXRET.IDOK:
                    return DialogResult.OK;
                case VariousConstants.MESSAGEBOXRET.IDRETRY:
                    return DialogResult.Retry;
                case VariousConstants.MESSAGEBOXRET.IDTRYAGAIN:
                    return DialogResult.Abort;
                case VariousConstants.MESSAGEBOXRET.IDYES:
                    return DialogResult.Yes;
            }
            return DialogResult.OK;
        }
    }
}
