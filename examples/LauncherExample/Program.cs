// Example for DalleTia.Interfaces: a few launcher commands (the engine stand-in prints what reached
// it), the Readiris path, and the dictionary lookup type written to and read from the registry.
using System;
using DalleTia.Interfaces;
using SolviDex;

namespace LauncherExample
{
    static class Program
    {
        static void Main()
        {
            ModuleInfo modules = new ModuleInfo(new XlateHelperClass());
            modules.LoadTranslationAssistant("Hello world.", "English to Japanese", "General");
            modules.SmartBrowserTranslateMailCommand(12, 345, "English to Japanese", "General");
            modules.FontSettingsLarge();
            modules.SpeechTextCommand("English", "Good morning.");
            Console.WriteLine("Readiris: [{0}]", modules.GetReadirisPaht());

            DictionaryBrowserLightHelper.LookupType = LOOKUPMODETYPE.VIC_DB_EWDIC;
            Console.WriteLine("LookupType: {0}", DictionaryBrowserLightHelper.LookupType);
        }
    }
}
