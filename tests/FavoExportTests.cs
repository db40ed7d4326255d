/*
 * Exports the checked favorite rows to MP3 files through the favorites speech form. The
 * constructor seeds four rows in four pairs, opens the form and selects the first list so the grid
 * shows them. Check ticks rows by raising the cell content click for column 1. Export answers the
 * file name dialog, then waits up to 60 seconds until the output counter reaches its maximum and
 * the progress dialog and both threads are gone. Dispose restores the static speed and output
 * mode, which every test shares.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FavoSpeechLib;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class FavoExportTests : IDisposable
    {
        private readonly FavoSetup m_setup = new FavoSetup();
        private readonly string m_output;
        private FavoSpeechForm m_form;

        public FavoExportTests()
        {
            m_output = Path.Combine(m_setup.UserRoot, "out");
            Directory.CreateDirectory(m_output);
            FavoSetup.CreateDatabase(m_setup.UserDatabase);
            // The parameters fill the placeholders in order, five per row, so rows 1 to 4 are the
            // pairs listed here.
            FavoSetup.Execute(m_setup.UserDatabase, "INSERT INTO RegInfo (SortID, Pair, PairJP, FavoName, Source, Target) VALUES "
                + "(1, ?, ?, ?, ?, ?), (2, ?, ?, ?, ?, ?), (3, ?, ?, ?, ?, ?), (4, ?, ?, ?, ?, ?)",
                "English to Japanese", "英語から日本語", "お気に入り", "Good morning.", "おはようございます。",
                "Japanese to English", "日本語から英語", "お気に入り", "ありがとう。", "Thank you very much.",
                "English to French", "英語からフランス語", "お気に入り", "See you tomorrow.", "A demain.",
                "English to ChineseT", "英語から中国語（繁体字）", "お気に入り", "Hello.", "你好。");
            m_form = m_setup.Open();
            Ui.Find<ListBox>(m_form, "listBox_favo").SelectedIndex = 0;
        }

        public void Dispose()
        {
            m_form.Dispose();
            // Speed and output mode are static, so a test that changes them would otherwise carry
            // them into the next test.
            FavoSpeechLibInfo.STATE_Speed = 10;
            FavoSpeechLibInfo.STATE_Output = 0;
        }

        private void Check(params int[] rows)
        {
            Control grid = Ui.Find<Control>(m_form, "dataGridView_original");
            foreach (int row in rows)
                Ui.Raise(grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, row));
        }

        /// <summary>Presses export, names the files, and waits until the progress dialog and its thread are done.</summary>
        private void Export(string name)
        {
            // The handler is registered before the export click, because the file name dialog is
            // modal.
            Ui.OnDialog<OutputFilenameForm>(delegate(OutputFilenameForm dialog)
            {
                Ui.Find<TextBox>(dialog, "textBox_path").Text = m_output;
                Ui.Find<TextBox>(dialog, "textBox_filename").Text = name;
                Ui.Click(dialog, "button_ok");
            });
            Ui.Find<Button>(m_form, "button_outputdata").PerformClick();
            // The counter alone is not enough: the files are only complete once the progress
            // dialog is closed and both threads have ended.
            Assert.True(Ui.Pump(() => m_form.m_CntOutput == m_form.m_nMaxCntOutput && !m_form.VisbleConvertingDialog() && !m_form.IsActiveOutPutThread() && m_form.fProgressThread == null, 60000));
        }

        private static bool IsMp3(string path)
        {
            byte[] head = File.ReadAllBytes(path).Take(3).ToArray();
            // Accepts an ID3 tag header, or an MPEG frame start: a 0xFF byte followed by a byte
            // with its top three bits set.
            return (head[0] == 'I' && head[1] == 'D' && head[2] == '3') || (head[0] == 0xFF && (head[1] & 0xE0) == 0xE0);
        }

        [Fact]
        public void ExportsTheCheckedTargetsAsMp3()
        {
            // A row without text writes nothing and does not hold up the next one.
            m_form.m_RegInfos[1]._sTarget = "";
            Check(0, 1, 2);
            Export("list");

            // The empty row is still counted in the total, and files are numbered by row position,
            // so only list_1 and list_3 exist.
            Assert.Equal(3, m_form.m_nMaxCntOutput);
            Assert.Equal(new[] { "list_1.mp3", "list_3.mp3" }, Directory.GetFiles(m_output).Select(Path.GetFileName).OrderBy(f => f));
            Assert.All(Directory.GetFiles(m_output), f => Assert.True(IsMp3(f)));
        }

        [Fact]
        public void OutputMode1ExportsSourceAndTarget()
        {
            // In mode 1 each row gives two files, name_N and name_N_1, so two rows count four.
            FavoSpeechLibInfo.STATE_Output = 1;
            Check(0, 1);
            Export("pair");

            Assert.Equal(4, m_form.m_nMaxCntOutput);
            Assert.Equal(new[] { "pair_1.mp3", "pair_1_1.mp3", "pair_2.mp3", "pair_2_1.mp3" }, Directory.GetFiles(m_output).Select(Path.GetFileName).OrderBy(f => f));
            Assert.All(Directory.GetFiles(m_output), f => Assert.True(IsMp3(f)));
        }

        [Fact]
        public void TheSpeedSetsHowLongTheSpeechLasts()
        {
            Check(0);
            // Speed 0 and speed 20 export the same row; the faster file must be less than half the
            // size of the slower one.
            FavoSpeechLibInfo.STATE_Speed = 0;
            Export("slow");
            FavoSpeechLibInfo.STATE_Speed = 20;
            Export("fast");
            long slow = new FileInfo(Path.Combine(m_output, "slow_1.mp3")).Length;
            long fast = new FileInfo(Path.Combine(m_output, "fast_1.mp3")).Length;
            Assert.True(fast * 2 < slow, fast + " vs " + slow);
        }

        [Fact]
        public void CancellingTheFileNameStopsTheExport()
        {
            Check(0);
            Ui.OnDialog<OutputFilenameForm>(d => Ui.Click(d, "button_cancel"));
            Ui.Find<Button>(m_form, "button_outputdata").PerformClick();
            // Cancelling the name starts no thread and writes no file.
            Assert.False(m_form.IsActiveOutPutThread());
            Assert.Empty(Directory.GetFiles(m_output));
        }

        [Fact]
        public void OnWindows81ChineseTRowsAreUncheckedFirst()
        {
            // The private help file name is set to the Windows 8.1 page; with it, the form refuses
            // ChineseT rows, as the asserts show.
            m_form.GetType().GetField("m_sHelpFileName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_form, @"html\win8_1.htm");
            Check(0, 3);
            bool asked = false;
            // Only this window's dialog: the watcher outlives the test when no dialog comes.
            Ui.OnModal(f => f is OutputFilenameForm && f.Owner == m_form, f => { asked = true; f.Close(); });
            Ui.AnswerMessage(DialogResult.OK);
            Ui.Find<Button>(m_form, "button_outputdata").PerformClick();

            Assert.StartsWith("Windows8.1は、中国語（繁体字、台湾）の音声データへの書き出しに対応していません。", Ui.Messages.Last());
            Assert.False(asked);
            // The file name dialog never opened, only row 0 stays checked, and the ChineseT row
            // was unchecked.
            Assert.Equal(new[] { true, false, false, false }, m_form.m_RegInfos.Select(r => r._bCheckBox));

            // In mode 1 the source counts too: Japanese to English has none, English to ChineseT has.
            FavoSpeechLibInfo.STATE_Output = 1;
            // Giving row 4 a ChineseT source makes it refused in mode 1 as well, where the source
            // is exported too.
            m_form.m_RegInfos[3]._sPair = "ChineseT to English";
            Check(3);
            Ui.AnswerMessage(DialogResult.OK);
            Ui.Find<Button>(m_form, "button_outputdata").PerformClick();
            Assert.False(m_form.m_RegInfos[3]._bCheckBox);
        }

        [Fact]
        public void SettingsSetSpeedAndModeAndAreKeptInTheRegistry()
        {
            Ui.OnDialog<Setting_Form>(delegate(Setting_Form dialog)
            {
                Assert.Equal(10, Ui.Find<TrackBar>(dialog, "trackBar_speed").Value);
                Ui.Find<TrackBar>(dialog, "trackBar_speed").Value = 14;
                Ui.Find<RadioButton>(dialog, "radioButton_both").Checked = true;
                Ui.Click(dialog, "button_ok");
            });
            ToolStrip strip = Ui.Find<ToolStrip>(m_form, "MyToolStrip");
            ((ToolStripDropDownButton)strip.Items["toolStripDropDownButtonMenu"]).DropDownItems["pref_ToolStripMenuItem"].PerformClick();
            // Closing the settings dialog with OK sets speed 14 and output mode 1.
            Assert.Equal(14, FavoSpeechLibInfo.STATE_Speed);
            Assert.Equal(1, FavoSpeechLibInfo.STATE_Output);

            // SaveState writes the values; they are reset by hand and LoadState must bring back 14
            // and 1.
            m_form.SaveState();
            string key = @"HKEY_CURRENT_USER\" + FavoSpeechForm.fKoryaFavoSpeechInfoKey;
            Assert.Equal(14, Registry.GetValue(key, "SpeechSpeed", null));
            FavoSpeechLibInfo.STATE_Speed = 10;
            FavoSpeechLibInfo.STATE_Output = 0;
            m_form.LoadState();
            Assert.Equal(14, FavoSpeechLibInfo.STATE_Speed);
            Assert.Equal(1, FavoSpeechLibInfo.STATE_Output);
            Registry.CurrentUser.DeleteSubKeyTree(FavoSpeechForm.fKoryaFavoSpeechInfoKey, false);
        }
    }
}
