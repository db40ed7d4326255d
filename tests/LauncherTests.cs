/*
 * Checks the command line that ModuleInfo produces for each launch call, and how several settings
 * are read from and written to the registry. Captured swaps Console.Out for a StringWriter around
 * an action and returns what was written. The registry tests delete their keys both before and
 * after running, so each starts from a missing key and leaves none behind.
 */
using System;
using System.IO;
using DalleTia.Interfaces;
using Microsoft.Win32;
using SolviDex;
using Xunit;

namespace Tests
{
    public class LauncherTests
    {
        /// <summary>Runs the action and returns what the engine stand-in printed.</summary>
        internal static string Captured(Action action)
        {
            // Console.Out is restored in finally, so an action that throws does not leave the
            // console redirected for later tests.
            TextWriter saved = Console.Out;
            StringWriter writer = new StringWriter();
            Console.SetOut(writer);
            try { action(); }
            finally { Console.SetOut(saved); }
            // Trim drops the line break at the end of the output, so the expected strings can be
            // compared whole.
            return writer.ToString().Trim();
        }

        [Fact]
        public void CommandsReachTheHelperWithProgIDCommandAndText()
        {
            // Each expected line names the launch method, a ProgID and a command number, then
            // bracketed arguments; mail translation, for example, sends command 2 with 12 and 345
            // joined by a tab.
            ModuleInfo modules = new ModuleInfo(new XlateHelperClass());
            Assert.Equal("LaunchKoryaAppletEx K18TranslationAssistant.Application 0 [Hi.] [English to Japanese] [General]",
                Captured(() => modules.LoadTranslationAssistant("Hi.", "English to Japanese", "General")));
            Assert.Equal("LaunchKoryaApplet K18TranslationStyleManager.Application 0 [Business] [Japanese to English]",
                Captured(() => modules.StyleManagerCommand("Japanese to English", "Business")));
            Assert.Equal("LaunchKoryaAppletEx K18SmartBrowser.Application 2 [12\t345] [English to Japanese] [General]",
                Captured(() => modules.SmartBrowserTranslateMailCommand(12, 345, "English to Japanese", "General")));
            Assert.Equal("LaunchKoryaAppletEx K18SmartBrowser.Application 1 [a.txt] [English to Japanese] []",
                Captured(() => modules.SmartBrowserTranslateFileCommand("a.txt", "English to Japanese", "")));
            Assert.Equal("LaunchKoryaApplet K18ToolsCallCOM.LPToolsCOM 7 [] [English to Japanese]",
                Captured(() => modules.ExecLVToolsCOM(7, "English to Japanese", "General")));
            // These calls take no arguments, so their method groups are passed directly; reset
            // sends -2 and small sends -1.
            Assert.Equal("LaunchKoryaApplet K18CommonPreferencesEditor.Application -2 [] []", Captured(modules.FontSettingsReset));
            Assert.Equal("LaunchKoryaApplet K18CommonPreferencesEditor.Application -1 [] []", Captured(modules.FontSettingsSmall));
            Assert.Equal("LaunchKoryaApplet K18Agent.LVSpeech 13592 [Hello] [English]", Captured(() => modules.SpeechTextCommand("English", "Hello")));
            Assert.Equal("LaunchKoryaApplet K18Agent.LVSpeech 9 [] [English]", Captured(() => modules.SpeechSettings("English")));
        }

        [Fact]
        public void ReadirisPathComesFromTheNewestVersionKey()
        {
            const string root = @"SOFTWARE\I.R.I.S.\Readiris";
            ModuleInfo modules = new ModuleInfo(new XlateHelperClass());
            try
            {
                // Passing false means DeleteSubKeyTree does not throw when the key is already
                // absent.
                Registry.LocalMachine.DeleteSubKeyTree(root, false);
                Assert.Equal("", modules.GetReadirisPaht());
                Assert.False(modules.IsInstalledReadiris());

                // The highest version key wins: 14.0 replaces 12.0, and its trailing backslash is
                // not doubled before readiris.exe.
                Registry.LocalMachine.CreateSubKey(root + @"\12.0").SetValue("path", @"C:\Old");
                Assert.Equal(@"C:\Old\readiris.exe", modules.GetReadirisPaht());
                Registry.LocalMachine.CreateSubKey(root + @"\14.0").SetValue("path", @"C:\New\");
                Assert.Equal(@"C:\New\readiris.exe", modules.GetReadirisPaht());
                Registry.LocalMachine.CreateSubKey(root + @"\15.0");
                // A newer key with no "path" value gives "" rather than falling back to 14.0.
                Assert.Equal("", modules.GetReadirisPaht());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(root, false);
            }
        }

        [Fact]
        public void QuickDicPathIsBuiltFromTheInstallFolder()
        {
            const string key = @"SOFTWARE\DalleTia_Corp\KoryaV18\ProductInfo";
            ModuleInfo modules = new ModuleInfo(new XlateHelperClass());
            try
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                // With no InstallFolder the result is "", and with one it is that folder plus
                // BinaryModules\EJSRCH32.DLL.
                Assert.Equal("", modules.IsInstalledQuickDic());
                Registry.LocalMachine.CreateSubKey(key).SetValue("InstallFolder", @"C:\Korya");
                Assert.Equal(@"C:\Korya\BinaryModules\EJSRCH32.DLL", modules.IsInstalledQuickDic());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
            }
        }

        [Fact]
        public void LookupTypeIsStoredWithItsOwnNumbers()
        {
            const string key = @"HKEY_CURRENT_USER\Software\DalleTia_Corp\KoryaV18\DictionaryBrowserLight";
            // Each value has to read back as the same value that was written.
            foreach (LOOKUPMODETYPE type in new[] { LOOKUPMODETYPE.VIC_DB_QUICK, LOOKUPMODETYPE.VIC_DB_EWDIC, LOOKUPMODETYPE.VIC_DB_NONE })
            {
                DictionaryBrowserLightHelper.LookupType = type;
                Assert.Equal(type, DictionaryBrowserLightHelper.LookupType);
            }
            // VIC_DB_NONE is stored as the DWORD 2 and VIC_DB_QUICK as 0; Registry.GetValue
            // returns these as int.
            Assert.Equal(2, Registry.GetValue(key, "LookupType", null));
            DictionaryBrowserLightHelper.LookupType = LOOKUPMODETYPE.VIC_DB_QUICK;
            Assert.Equal(0, Registry.GetValue(key, "LookupType", null));

            // A string value, even "1", reads back as VIC_DB_NONE.
            Registry.SetValue(key, "LookupType", "1");
            Assert.Equal(LOOKUPMODETYPE.VIC_DB_NONE, DictionaryBrowserLightHelper.LookupType);
        }
    }
}
