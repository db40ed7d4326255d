/*
 * Drives the add-in library through its engine, style, cancel dialog, launcher, touch and font
 * calls. Each test starts and ends with the per-user status key deleted, so no test sees values
 * left by another. Store writes the four values that LoadEngineStatus("Test") reads. Most tests
 * then call LoadEngineStatus, InitializeEngines and InitializeStyles in that order, because the
 * style list only follows the chosen pair once InitializeStyles runs again, as
 * IndexChangesKeepPairSourceAndTargetTogether shows. Dispose also hides the watch form and
 * disposes every open form, so the next test's lookups by title find a single window.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinCommonLibrary;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class AddinTests : IDisposable
    {
        /// <summary>
        /// TheStatusIsReadFromTheRegistryWithDefaults shows that values written under this key are
        /// what LoadEngineStatus("Test") returns.
        /// </summary>
        private const string c_statusKey = @"Software\DalleTia_Corp\KoryaV18\Addin2007\Test";
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// library object.
        /// </summary>
        private readonly CommonLibrary m_addin = new CommonLibrary();

        public AddinTests()
        {
            // Passing false makes the delete quiet when the key is absent, so a first run on a
            // clean profile does not throw.
            Registry.CurrentUser.DeleteSubKeyTree(c_statusKey, false);
        }

        public void Dispose()
        {
            m_addin.HideWatchForm();
            // ToArray copies the collection first, because disposing a form removes it from
            // Application.OpenForms and would change the collection during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
            Registry.CurrentUser.DeleteSubKeyTree(c_statusKey, false);
        }

        /// <summary>
        /// Writes all four status values at once; an empty style is stored as an empty string
        /// rather than left out.
        /// </summary>
        private void Store(string pair, string source, string target, string style)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(c_statusKey);
            key.SetValue("EnginePair", pair);
            key.SetValue("EngineSource", source);
            key.SetValue("EngineTarget", target);
            key.SetValue("EngineStyle", style);
            key.Close();
        }

        [Fact]
        public void ListsComeFromTheEngineAndAnInstalledPairIsChosen()
        {
            // English to Spanish is stored, yet after InitializeEngines the current pair is
            // English to Japanese, so a stored pair outside the list gives way to another one.
            Store("English to Spanish", "English", "Spanish", "");
            m_addin.LoadEngineStatus("Test");
            // With false the pair list has twelve entries;
            // TwoPairsPickTheFirstInstalledInListOrder passes true and gets two.
            Assert.True(m_addin.InitializeEngines(false));

            Assert.Equal(12, m_addin.EnginePairCount);
            Assert.Equal("英語から日本語", m_addin.GetEnginePairName(0));
            Assert.Equal("英語", m_addin.GetEngineSourceName(0));
            Assert.Equal(m_addin.EngineSourceCount, m_addin.EngineTargetCount);
            Assert.Equal("English to Japanese", m_addin.CurrentEnginePair);
            Assert.Equal("Japanese", m_addin.CurrentEngineTarget);

            // Styles come after the pair: three for English to Japanese, with General selected and
            // the second localized name at index 1.
            Assert.True(m_addin.InitializeStyles());
            Assert.Equal(3, m_addin.EngineStyleCount);
            Assert.Equal("General", m_addin.CurrentEngineStyle);
            Assert.Equal("ビジネス", m_addin.GetEngineStyleName(1));
        }

        [Fact]
        public void TwoPairsPickTheFirstInstalledInListOrder()
        {
            // Japanese to Spanish is not among the two pairs, so the first pair in list order,
            // English to Japanese at index 0, is chosen.
            Store("Japanese to Spanish", "Japanese", "Spanish", "");
            m_addin.LoadEngineStatus("Test");
            Assert.True(m_addin.InitializeEngines(true));
            Assert.Equal(2, m_addin.EnginePairCount);
            Assert.Equal("日本語から英語", m_addin.GetEnginePairName(1));
            Assert.Equal("English to Japanese", m_addin.CurrentEnginePair);
            Assert.Equal("English", m_addin.CurrentEngineSource);

            // Japanese to English is index 1 in the two-pair list, so a stored pair that is in the
            // list is kept.
            Store("Japanese to English", "Japanese", "English", "");
            m_addin.LoadEngineStatus("Test");
            m_addin.InitializeEngines(true);
            Assert.Equal(1, m_addin.SelectedEnginePair);
        }

        [Fact]
        public void IndexChangesKeepPairSourceAndTargetTogether()
        {
            m_addin.LoadEngineStatus("Test");
            m_addin.InitializeEngines(false);
            m_addin.InitializeStyles();
            m_addin.SetEngineStyleIndex(2);
            Assert.Equal("Casual", m_addin.CurrentEngineStyle);

            // Index 5 is ChineseS to Japanese; source and target follow the pair, and the style
            // reads empty until InitializeStyles fills it again.
            m_addin.SetEnginePairIndex(5);
            Assert.Equal("ChineseS to Japanese", m_addin.CurrentEnginePair);
            Assert.Equal("ChineseS", m_addin.CurrentEngineSource);
            Assert.Equal("Japanese", m_addin.CurrentEngineTarget);
            Assert.Equal("", m_addin.CurrentEngineStyle);
            m_addin.InitializeStyles();
            Assert.Equal("General", m_addin.CurrentEngineStyle);

            // Source index 0 keeps the current target, Japanese, so the pair becomes English to
            // Japanese.
            m_addin.SetEngineSourceIndex(0);
            Assert.Equal("English to Japanese", m_addin.CurrentEnginePair);
            Assert.True(m_addin.EngineAvailable);
            // Using the source index as the target gives English to English, which is not
            // available: the pair index falls back to 0, and InitializeStyles still succeeds with
            // no styles and style index 0.
            m_addin.SetEngineTargetIndex(m_addin.SelectedEngineSource);
            Assert.Equal("English to English", m_addin.CurrentEnginePair);
            Assert.False(m_addin.EngineAvailable);
            Assert.Equal(0, m_addin.SelectedEnginePair);
            Assert.True(m_addin.InitializeStyles());
            Assert.Equal(0, m_addin.EngineStyleCount);
            Assert.Equal(0, m_addin.SelectedEngineStyle);
        }

        [Fact]
        public void TheStatusIsReadFromTheRegistryWithDefaults()
        {
            // With nothing stored, the defaults are English to Japanese, English as source and an
            // empty style.
            m_addin.LoadEngineStatus("Test");
            Assert.Equal("English to Japanese", m_addin.CurrentEnginePair);
            Assert.Equal("English", m_addin.CurrentEngineSource);
            Assert.Equal("", m_addin.CurrentEngineStyle);

            Store("French to English", "French", "English", "Business");
            m_addin.LoadEngineStatus("Test");
            Assert.Equal("French to English", m_addin.CurrentEnginePair);
            Assert.Equal("French", m_addin.CurrentEngineSource);
            Assert.Equal("English", m_addin.CurrentEngineTarget);
            Assert.Equal("Business", m_addin.CurrentEngineStyle);
        }

        [Fact]
        public void TranslatesWithTheCancelDialog()
        {
            m_addin.LoadEngineStatus("Test");
            m_addin.InitializeEngines(false);
            m_addin.InitializeStyles();

            // The dialog is found by its Name and carries the localized name of the current pair
            // as its title.
            Assert.True(m_addin.ShowCancelDialog());
            Form dialog = Application.OpenForms.Cast<Form>().Single(f => f.Name == "CancelDialog");
            Assert.Equal("英語から日本語", dialog.Text);
            Assert.False(m_addin.IsCancel());
            Assert.Equal("[英→日/General] Hello.", m_addin.SyncTranslate("Hello."));
            Assert.False(m_addin.IsTranslationOK());

            // Clicking the dialog's cancel button is what sets IsCancel; IsTranslationOK changes
            // with it.
            Ui.Click(dialog, "button_cancel");
            Assert.True(m_addin.IsCancel());
            Assert.True(m_addin.IsTranslationOK());
            Assert.True(m_addin.HideCancelDialog());

            // A pair outside the engine list makes SyncTranslate return an empty string and keeps
            // the cancel dialog from opening.
            m_addin.CurrentEnginePair = "English to Spanish";
            Assert.Equal("", m_addin.SyncTranslate("Hello."));
            Assert.True(m_addin.IsTranslationOK());
            Assert.False(m_addin.ShowCancelDialog());
        }

        [Fact]
        public void LaunchersSendTheirProgIDAndText()
        {
            m_addin.LoadEngineStatus("Test");
            m_addin.CurrentEngineStyle = "General";
            const string pair = " [English to Japanese] [General]";
            // Each captured call is the command, the ProgID, a number, the text in brackets, then
            // the pair and style; LaunchTranslationViewer2 passes its second argument as the
            // number and the others send 0.
            Assert.Equal("LaunchKoryaAppletEx K18TranslationAssistant.Application 0 [a]" + pair, LauncherTests.Captured(() => m_addin.LaunchTranslationAssistant("a")));
            Assert.Equal("LaunchKoryaAppletEx K18TranslatorAssistantLight.Application 0 [b]" + pair, LauncherTests.Captured(() => m_addin.LaunchTranslationViewer("b")));
            Assert.Equal("LaunchKoryaAppletEx K18TranslatorAssistantLight.Application 1 [c]" + pair, LauncherTests.Captured(() => m_addin.LaunchTranslationViewer2("c", 1)));
            Assert.Equal("LaunchKoryaAppletEx K18DictionaryBrowserLight.Application 0 [d]" + pair, LauncherTests.Captured(() => m_addin.LaunchDictionaryViewer("d")));
            Assert.Equal("LaunchKoryaAppletEx K18SearchTranslator.Application 0 [e]" + pair, LauncherTests.Captured(() => m_addin.LaunchSearchTranslation("e")));
            Assert.Equal("ShowTranslationStyleManager [English to Japanese] [General]", LauncherTests.Captured(() => m_addin.LaunchStyleManager("")));
            Assert.Equal("EditProductPreferences", LauncherTests.Captured(() => m_addin.LaunchFontPrefsEditor()));
            Assert.Equal("LVSpeechWithSelectLanguage [f]", LauncherTests.Captured(() => m_addin.LaunchAddinSpeech("f")));
            // Empty text sends nothing, yet the call still returns true.
            Assert.Equal("", LauncherTests.Captured(() => Assert.True(m_addin.LaunchAddinSpeech(""))));
            Assert.Equal("K18TranslationAssistant.Application", m_addin.TranslationAssistantProgID);
        }

        [Fact]
        public void TouchSendsTheSentenceOrTheWordToItsPanel()
        {
            m_addin.LoadEngineStatus("Test");
            m_addin.CurrentEngineStyle = "General";
            // A docked multiline text box stands in for the document that the touch watcher reads
            // under the cursor.
            Form document = new Form();
            TextBox text = new TextBox();
            text.Multiline = true;
            text.Dock = DockStyle.Fill;
            text.Text = "Cats sleep.";
            document.Controls.Add(text);
            document.Show();
            Application.DoEvents();

            m_addin.ShowWatchForm(1, "Test");
            m_addin.SetTouch(true);
            Form translation = Application.OpenForms.Cast<Form>().Single(f => f.Text == "タッチ翻訳");
            // Puts the cursor on the first line of the text; Pump waits up to 1000 ms until
            // Control.MousePosition reports the new point, so WatchByTouch reads from there.
            Cursor.Position = text.PointToScreen(new Point(40, 8));
            Ui.Pump(() => Control.MousePosition == Cursor.Position, 1000);
            m_addin.WatchByTouch();
            // The panel shows the sentence, a blank line, then its translation; newlines are
            // normalized so the check does not depend on Environment.NewLine.
            Assert.Equal("Cats sleep.\r\n\r\n[英→日/General] Cats sleep.", translation.Controls["textBox_result"].Text.Replace(Environment.NewLine, "\r\n"));

            // Inside the dead zone nothing is read again.
            text.Text = "Dogs run.";
            m_addin.WatchByTouch();
            Assert.StartsWith("Cats sleep.", translation.Controls["textBox_result"].Text);

            m_addin.HideWatchForm();
            Assert.False(translation.Visible);
            // Mode 0 opens the lookup panel, which gets the word under the cursor rather than the
            // whole sentence.
            m_addin.ShowWatchForm(0, "Test");
            m_addin.SetTouch(true);
            Form lookup = Application.OpenForms.Cast<Form>().Single(f => f.Text == "タッチ辞書引き");
            m_addin.WatchByTouch();
            // "run." ends the sentence: its period is cut before the lookup.
            Assert.StartsWith("run" + Environment.NewLine, lookup.Controls["textBox_result"].Text);
        }

        [Fact]
        public void FontsAndDoubleByteLanguages()
        {
            m_addin.LoadEngineStatus("Test");
            string source, target;
            // The default pair gives Arial for the source and the other font for the Japanese
            // target; an unknown pair such as "none" returns false.
            Assert.True(m_addin.GetSharedFontName(out source, out target));
            Assert.Equal("Arial", source);
            Assert.Equal("MS UI Gothic", target);
            m_addin.CurrentEnginePair = "none";
            Assert.False(m_addin.GetSharedFontName(out source, out target));

            // ChineseT and Korean count as double-byte languages and English does not.
            Assert.True(m_addin.IsDoubleBytesLanguage("ChineseT"));
            Assert.True(m_addin.IsDoubleBytesLanguage("Korean"));
            Assert.False(m_addin.IsDoubleBytesLanguage("English"));
        }
    }
}
