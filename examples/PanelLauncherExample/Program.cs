// Example for Panel: a few commands of the K22 launcher; the engine stand-in prints what reached it.
using Panel;
using SolviDex;

namespace PanelLauncherExample
{
    static class Program
    {
        static void Main()
        {
            ModuleInfo modules = new ModuleInfo(new XlateHelper());
            modules.TranslateTextCommand("Hello world.", "English to Japanese", "General");
            modules.SmartBrowserTranslateFileCommand("report.docx", "English to Japanese", "General");
            modules.FontSettingsSmall();
            modules.SpeechTextCommand("English", "Good morning.");
            modules.SpeechSettings("English");
        }
    }
}
