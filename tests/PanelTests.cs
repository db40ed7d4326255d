/*
 * Checks that each ModuleInfo command, built over an XlateHelper, yields the expected launch text
 * as returned by LauncherTests.Captured: the launch call name, the application, a number and the
 * bracketed arguments. Every case sits in one test, so the first mismatch stops the checks after
 * it.
 */
using Panel;
using SolviDex;
using Xunit;

namespace Tests
{
    public class PanelTests
    {
        [Fact]
        public void K22CommandsReachTheHelperWithTheirNumbers()
        {
            ModuleInfo modules = new ModuleInfo(new XlateHelper());
            Assert.Equal("LaunchKoryaAppletEx K22TranslationAssistant.Application 0 [Hi.] [English to Japanese] [General]",
                LauncherTests.Captured(() => modules.LoadTranslationAssistant("Hi.", "English to Japanese", "General")));
            // The style name comes first in the launch text, though the method takes the language
            // pair first.
            Assert.Equal("LaunchKoryaApplet K22TranslationStyleManager.Application 0 [Business] [Japanese to English]",
                LauncherTests.Captured(() => modules.StyleManagerCommand("Japanese to English", "Business")));
            // An empty third argument still appears in the launch text, as empty brackets.
            Assert.Equal("LaunchKoryaAppletEx K22SmartBrowser.Application 1 [a.txt] [English to Japanese] []",
                LauncherTests.Captured(() => modules.SmartBrowserTranslateFileCommand("a.txt", "English to Japanese", "")));
            // The two mail numbers share one bracket, joined by a tab.
            Assert.Equal("LaunchKoryaAppletEx K22SmartBrowser.Application 2 [12\t345] [English to Japanese] []",
                LauncherTests.Captured(() => modules.SmartBrowserTranslateMailCommand(12, 345, "English to Japanese", "")));
            // Small, large and reset differ only in the number: -1, 1 and -2.
            Assert.Equal("LaunchKoryaApplet K22CommonPreferencesEditor.Application -1 [] []", LauncherTests.Captured(modules.FontSettingsSmall));
            Assert.Equal("LaunchKoryaApplet K22CommonPreferencesEditor.Application 1 [] []", LauncherTests.Captured(modules.FontSettingsLarge));
            Assert.Equal("LaunchKoryaApplet K22CommonPreferencesEditor.Application -2 [] []", LauncherTests.Captured(modules.FontSettingsReset));
            Assert.Equal("LaunchKoryaApplet K22Agent.LVSpeech 13592 [Hello] [English]", LauncherTests.Captured(() => modules.SpeechTextCommand("English", "Hello")));
            Assert.Equal("LaunchKoryaApplet K22Agent.LVSpeech 9 [] [English]", LauncherTests.Captured(() => modules.SpeechSettings("English")));
            Assert.Equal("LaunchKoryaApplet K22EWDictionaryBrowserExe.Application 0 [word] []", LauncherTests.Captured(() => modules.LookupEWDictionary("word")));
        }
    }
}
