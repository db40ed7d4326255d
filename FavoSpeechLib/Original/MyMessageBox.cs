using System.Windows.Forms;
using DalleTia.TSLanguagePairMenu;

namespace FavoSpeechLib.Original
{
    /// <summary>
    /// Message boxes of the applet: Show (in MyMessage.cs) centres a standard message box over its
    /// owner.
    /// </summary>
    public partial class MyMessageBox
    {
    }
}
