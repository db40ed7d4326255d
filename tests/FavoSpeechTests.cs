/*
 * Drives the applet form end to end against a real SQLite file. Each test gets a fresh FavoSetup,
 * seeds the user database where it needs to, and opens the form. It then acts through the form's
 * controls and dialogs, and checks both what the controls show and the rows left in FavoInfo and
 * RegInfo. Dialog handlers and message answers are set up before the action that brings up the
 * dialog or message. xUnit makes a new instance for each test, so the setup and form fields are
 * never shared, and Dispose closes whichever form the test stored.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FavoSpeechLib;
using FavoSpeechLib.Original;
using Xunit;

namespace Tests
{
    public class FavoSpeechTests : IDisposable
    {
        /// <summary>
        /// The initializer runs once for each test, giving that test its own folders and pointing
        /// the shared registry values at them.
        /// </summary>
        private readonly FavoSetup m_setup = new FavoSetup();
        private FavoSpeechForm m_form;

        public void Dispose()
        {
            if (m_form != null)
                m_form.Dispose();
        }

        private ListBox Categories { get { return Ui.Find<ListBox>(m_form, "listBox_favo"); } }
        private DataGridViewResult Grid { get { return Ui.Find<DataGridViewResult>(m_form, "dataGridView_original"); } }

        private void AddCategory(string name)
        {
            // SortID is COUNT(*) + 1 taken in the same statement, so after the template's single
            // row the first call gets 2 and the second gets 3.
            FavoSetup.Execute(m_setup.UserDatabase, "INSERT INTO FavoInfo (SortID, FavoName) SELECT COUNT(*) + 1, ? FROM FavoInfo", name);
        }

        private void AddPair(string category, string source, string target)
        {
            // The count is filtered to the category, so SortID restarts at 1 in each category; the
            // category name is therefore passed twice, once as the FavoName value and once for the
            // WHERE filter.
            FavoSetup.Execute(m_setup.UserDatabase, "INSERT INTO RegInfo (SortID, Pair, PairJP, FavoName, Source, Target) SELECT COUNT(*) + 1, ?, ?, ?, ?, ? FROM RegInfo WHERE FavoName = ?",
                "English to Japanese", "英語から日本語", category, source, target, category);
        }

        /// <summary>Three categories; the second holds three pairs.</summary>
        private void OpenWithPairs()
        {
            // The user database is created before Open, so the form finds it and keeps it instead
            // of copying the template.
            FavoSetup.CreateDatabase(m_setup.UserDatabase);
            AddCategory("旅行");
            AddCategory("仕事");
            AddPair("旅行", "Hello.", "こんにちは。");
            AddPair("旅行", "Thank you.", "ありがとう。");
            AddPair("旅行", "Good night.", "おやすみなさい。");
            m_form = m_setup.Open();
            // Index 0 is the template's category and index 1 is the first one added, which holds
            // the three pairs; selecting it is what fills the grid.
            Categories.SelectedIndex = 1;
        }

        private string[] Cells(int column)
        {
            // Returns one column from every grid row as strings; the tests read column 0 as the
            // sort number, column 3 as the source and column 4 as the target.
            return Enumerable.Range(0, Grid.RowCount).Select(r => Convert.ToString(Grid.Rows[r].Cells[column].Value)).ToArray();
        }

        [Fact]
        public void OpensWithTheCategoriesOfTheTemplateCopiedOnFirstRun()
        {
            m_form = m_setup.Open();

            // The constructor never creates this file, so its existence shows that Open copied it
            // from the template.
            Assert.True(File.Exists(m_setup.UserDatabase));
            Assert.Equal(new[] { "お気に入り" }, Categories.Items.Cast<string>());
            Assert.Equal(@"html\win10.htm", Ui.Field(m_form, "m_sHelpFileName"));
        }

        [Fact]
        public void AnExistingUserDatabaseIsKept()
        {
            FavoSetup.CreateDatabase(m_setup.UserDatabase);
            // The UPDATE has no WHERE clause and renames the only row the template holds; seeing
            // the new name after Open shows that the file was not replaced.
            FavoSetup.Execute(m_setup.UserDatabase, "UPDATE FavoInfo SET FavoName = ?", "既存");
            m_form = m_setup.Open();
            Assert.Equal(new[] { "既存" }, Categories.Items.Cast<string>());
        }

        [Fact]
        public void AMissingTemplateIsReportedAndNothingIsListed()
        {
            // With the template deleted, the first-run copy has nothing to copy from: the form
            // reports this and lists no category.
            File.Delete(Path.Combine(m_setup.InstallFolder, "DotNetModules", "Favo.db"));
            Ui.AnswerMessage(DialogResult.OK);
            m_form = m_setup.Open();
            Assert.StartsWith("お気に入りのデータを読み込めませんでした。", Ui.Messages.Last());
            Assert.Empty(Categories.Items);
        }

        [Fact]
        public void AddsANamedCategoryAndRefusesEmptyAndDuplicateNames()
        {
            m_form = m_setup.Open();
            Ui.OnDialog<AddFavoForm>(delegate(AddFavoForm dialog)
            {
                // The same dialog is confirmed three times: first with an empty name, then with a
                // name already listed, then with a new name padded with spaces. Only the first two
                // produce messages, so only they get answers.
                Ui.AnswerMessage(DialogResult.OK);
                Ui.Click(dialog, "button_ok");
                Ui.Find<TextBox>(dialog, "textBox_favoname").Text = "お気に入り";
                Ui.AnswerMessage(DialogResult.OK);
                Ui.Click(dialog, "button_ok");
                // The stored and listed name has no surrounding spaces, so the name is trimmed
                // before it is checked and saved.
                Ui.Find<TextBox>(dialog, "textBox_favoname").Text = " 旅行 ";
                Ui.Click(dialog, "button_ok");
            });
            Ui.Click(m_form, "button_add");

            // The empty-name message is second to last because the duplicate-name message came
            // after it.
            Assert.Equal("お気に入り名を入力してください。", Ui.Messages[Ui.Messages.Count - 2]);
            Assert.Equal("「お気に入り」は既に登録されています。", Ui.Messages.Last());
            Assert.Equal(new[] { "お気に入り", "旅行" }, Categories.Items.Cast<string>());
            // The new category gets SortID 2, one past the template's single row.
            Assert.Equal(new[] { "1|お気に入り", "2|旅行" }, FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, FavoName FROM FavoInfo ORDER BY SortID"));
        }

        [Fact]
        public void AtMost300Categories()
        {
            FavoSetup.CreateDatabase(m_setup.UserDatabase);
            // The template already supplies row 1, so starting at 2 brings the table to exactly
            // 300 categories.
            for (int i = 2; i <= 300; i++)
                AddCategory("c" + i);
            m_form = m_setup.Open();
            bool opened = false;
            Ui.OnDialog<AddFavoForm>(d => { opened = true; d.Close(); });
            Ui.AnswerMessage(DialogResult.OK);
            Ui.Click(m_form, "button_add");
            Assert.Equal("お気に入り登録件数は300件までです。", Ui.Messages.Last());
            // At the limit only the message appears, and the add dialog never opens.
            Assert.False(opened);
        }

        [Fact]
        public void DeletesTheSelectedCategoryWithItsPairsAfterConfirmation()
        {
            OpenWithPairs();
            // The first deletion is cancelled and leaves all three categories; the second is
            // confirmed.
            Ui.AnswerMessage(DialogResult.Cancel);
            Ui.Click(m_form, "button_del");
            Assert.Equal(3, Categories.Items.Count);

            Ui.AnswerMessage(DialogResult.OK);
            Ui.Click(m_form, "button_del");

            Assert.Equal(new[] { "お気に入り", "仕事" }, Categories.Items.Cast<string>());
            // Deletion renumbers the rest: the third category, which had SortID 3, becomes 2 both
            // in the table and in m_FavoInfos.
            Assert.Equal(new[] { "1|お気に入り", "2|仕事" }, FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, FavoName FROM FavoInfo ORDER BY SortID"));
            Assert.Equal(new[] { 1, 2 }, m_form.m_FavoInfos.Select(f => f._nSortID));
            // All three pairs belonged to the deleted category, so RegInfo ends up empty and the
            // grid has no rows.
            Assert.Empty(FavoSetup.Rows(m_setup.UserDatabase, "SELECT * FROM RegInfo"));
            Assert.Equal(0, Grid.RowCount);
        }

        [Fact]
        public void TheLastCategoryStays()
        {
            m_form = m_setup.Open();
            Categories.SelectedIndex = 0;
            Ui.AnswerMessage(DialogResult.OK);
            Ui.Click(m_form, "button_del");
            Assert.Equal(new[] { "お気に入り" }, Categories.Items.Cast<string>());
            // The confirmed click above changed nothing, and DeleteFavoList also returns false
            // while only one category is left.
            Assert.False(m_form.DeleteFavoList());
        }

        [Fact]
        public void SelectingACategoryFillsTheGridWithItsPairs()
        {
            OpenWithPairs();
            // Pairs are listed in SortID order, with 1 to 3 in column 0 and the Japanese pair name
            // in column 2.
            Assert.Equal(new[] { "Hello.", "Thank you.", "Good night." }, Cells(3));
            Assert.Equal(new[] { "1", "2", "3" }, Cells(0));
            Assert.Equal("英語から日本語", Grid.Rows[0].Cells[2].Value);

            Categories.SelectedIndex = 2;
            // The third category has no pairs, so selecting it empties the grid.
            Assert.Equal(0, Grid.RowCount);
        }

        [Fact]
        public void AddsASentencePairToTheSelectedCategory()
        {
            OpenWithPairs();
            Ui.OnDialog<EditSourceTargetForm>(delegate(EditSourceTargetForm dialog)
            {
                // The editor opens with the selected category and the current pair already chosen.
                Assert.Equal("旅行", Ui.Find<ComboBox>(dialog, "comboBox_favo").SelectedItem);
                Assert.Equal("英語から日本語", Ui.Find<ComboBox>(dialog, "comboBox_pair").SelectedItem);
                Ui.Find<TextBox>(dialog, "textBox_source").Text = "Good morning.";
                // This first OK has only the source filled, which brings up the message; the
                // dialog stays open, so the pair and target can still be set before the second OK.
                Ui.AnswerMessage(DialogResult.OK);
                Ui.Click(dialog, "button_ok");
                Ui.Find<ComboBox>(dialog, "comboBox_pair").SelectedItem = "日本語から英語";
                Ui.Find<TextBox>(dialog, "textBox_target").Text = "おはよう。";
                Ui.Click(dialog, "button_ok");
            });
            Ui.Click(m_form, "button_addreglist");

            Assert.Equal("原文と訳文を入力してください。", Ui.Messages.Last());
            // The new pair shows in this category's grid even though its language pair differs
            // from the other rows.
            Assert.Equal(new[] { "Hello.", "Thank you.", "Good night.", "Good morning." }, Cells(3));
            string today = DateTime.Now.ToString("yyyy/MM/dd");
            // SortID 4 follows the three pairs already stored. Pair holds the English name that
            // matches the chosen Japanese item, Speech_Cnt starts at 0, and RegDate is today's
            // date as yyyy/MM/dd.
            Assert.Equal(new[] { "4|Japanese to English|日本語から英語|Good morning.|おはよう。|0|" + today },
                FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, Pair, PairJP, Source, Target, Speech_Cnt, RegDate FROM RegInfo WHERE SortID = 4"));
        }

        [Fact]
        public void DoubleClickingARowEditsThatPair()
        {
            OpenWithPairs();
            // The selected row and the event's row index both point to the second pair.
            Grid.Rows[1].Selected = true;
            Ui.OnDialog<EditSourceTargetForm>(delegate(EditSourceTargetForm dialog)
            {
                Assert.Equal("Thank you.", Ui.Find<TextBox>(dialog, "textBox_source").Text);
                // While a pair is being edited, its category cannot be changed.
                Assert.False(Ui.Find<ComboBox>(dialog, "comboBox_favo").Enabled);
                Ui.Find<TextBox>(dialog, "textBox_target").Text = "どうもありがとう。";
                Ui.Click(dialog, "button_ok");
            });
            // The arguments give column 3 and row 1, and the MouseEventArgs click count of 2 marks
            // a double click.
            Ui.Raise(Grid, "OnCellMouseDoubleClick", new DataGridViewCellMouseEventArgs(3, 1, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));

            Assert.Equal(new[] { "こんにちは。", "どうもありがとう。", "おやすみなさい。" }, Cells(4));
            // The edited row keeps SortID 2 and gets the new target and today's RegDate; the row
            // count below shows that nothing was added.
            Assert.Equal(new[] { "2|どうもありがとう。|" + DateTime.Now.ToString("yyyy/MM/dd") },
                FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, Target, RegDate FROM RegInfo WHERE Source = 'Thank you.'"));
            Assert.Equal(3, FavoSetup.Rows(m_setup.UserDatabase, "SELECT * FROM RegInfo").Count);
        }

        [Fact]
        public void DeletesTheCheckedPairsAfterConfirmation()
        {
            OpenWithPairs();
            Button delete = Ui.Find<Button>(m_form, "button_delreglist");
            // The delete button stays disabled until at least one row is checked.
            Assert.False(delete.Enabled);
            // Content clicks in column 1, the check box column, on rows 0 and 2 check those two
            // rows.
            Ui.Raise(Grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 0));
            Ui.Raise(Grid, "OnCellContentClick", new DataGridViewCellEventArgs(1, 2));
            Assert.True(delete.Enabled);
            Assert.Equal(true, Grid.Rows[2].Cells[1].Value);

            Ui.AnswerMessage(DialogResult.OK);
            delete.PerformClick();

            Assert.Equal(new[] { "Thank you." }, m_form.m_RegInfos.Select(r => r._sSource));
            // Only the unchecked middle pair is left, and its SortID is renumbered from 2 to 1.
            Assert.Equal(new[] { "1|Thank you." }, FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, Source FROM RegInfo"));
            Assert.False(delete.Enabled);
        }

        [Fact]
        public void TheHeaderChecksAllRowsThenNone()
        {
            OpenWithPairs();
            // Row index -1 with column 1 is a click on the header of the check box column.
            DataGridViewCellMouseEventArgs header = new DataGridViewCellMouseEventArgs(1, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            // Each header click flips every row, first to checked and then to unchecked.
            Ui.Raise(Grid, "OnColumnHeaderMouseClick", header);
            Assert.All(m_form.m_RegInfos, r => Assert.True(r._bCheckBox));
            Ui.Raise(Grid, "OnColumnHeaderMouseClick", header);
            Assert.All(m_form.m_RegInfos, r => Assert.False(r._bCheckBox));

            Ui.Raise(Grid, "OnColumnHeaderMouseClick", header);
            // A third click checks every row again; ClearCheck then clears both the rows and
            // m_bSelectAllCheck.
            Grid.ClearCheck();
            Assert.All(m_form.m_RegInfos, r => Assert.False(r._bCheckBox));
            Assert.False(m_form.m_bSelectAllCheck);
        }

        [Fact]
        public void TheAssistantsPairOpensTheEditorFilledIn()
        {
            // This goes through the applet class, which creates and shows the form by itself, so
            // the test takes the form from the dialog's Owner and stores it for Dispose to close.
            FavoSpeech.FavoSpeechClass applet = new FavoSpeech.FavoSpeechClass();
            FavoSpeechForm form = null;
            Ui.OnDialog<EditSourceTargetForm>(delegate(EditSourceTargetForm dialog)
            {
                form = (FavoSpeechForm)dialog.Owner;
                Assert.Equal("お気に入り", Ui.Find<ComboBox>(dialog, "comboBox_favo").SelectedItem);
                Assert.Equal("英語からフランス語", Ui.Find<ComboBox>(dialog, "comboBox_pair").SelectedItem);
                Assert.Equal("Good day.", Ui.Find<TextBox>(dialog, "textBox_source").Text);
                Ui.Click(dialog, "button_ok");
            });
            // The full-width separator splits "Good day." from "Bonjour."; the editor's category
            // is the template's one, and its pair is the one passed.
            applet.SetCommandParam(0, "Good day.＄LV＄Bonjour.", "English to French", "");
            m_form = form;

            Assert.True(m_form.Visible);
            // The category had no pairs before, so the new row gets SortID 1.
            Assert.Equal(new[] { "1|English to French|Good day.|Bonjour." }, FavoSetup.Rows(m_setup.UserDatabase, "SELECT SortID, Pair, Source, Target FROM RegInfo"));
        }

        [Fact]
        public void TheFormTakesOnlyOneHalfWidthSeparator()
        {
            m_form = m_setup.Open();
            int opened = 0;
            Ui.OnDialog<EditSourceTargetForm>(d => { opened++; d.Close(); });
            // The form opens no editor for text with two half-width separators, nor for text with
            // the full-width separator; a single half-width "$LV$" opens it once.
            m_form.SetCommandParam(0, "a$LV$b$LV$c", "English to Japanese", "");
            m_form.SetCommandParam(0, "a＄LV＄b", "English to Japanese", "");
            Assert.Equal(0, opened);
            m_form.SetCommandParam(0, "Yes.$LV$はい。", "English to Japanese", "");
            Assert.Equal(1, opened);
        }

        [Fact]
        public void PairAndStyleMenusAreBuiltAtLoad()
        {
            m_form = m_setup.Open();
            ToolStrip strip = Ui.Find<ToolStrip>(m_form, "MyToolStrip");
            ToolStripDropDownButton pairs = (ToolStripDropDownButton)strip.Items["toolButtonLanguagePair"];
            ToolStripDropDownButton styles = (ToolStripDropDownButton)strip.Items["toolButtonStyle"];
            // The first pair item carries the form's current pair as its Tag.
            Assert.Equal("English to Japanese", pairs.DropDownItems[0].Tag);
            Assert.Equal(new[] { "一般", "ビジネス", "カジュアル" }, styles.DropDownItems.Cast<ToolStripItem>().Take(3).Select(i => i.Text));
            // At load the first style is checked.
            Assert.True(((ToolStripMenuItem)styles.DropDownItems[0]).Checked);

            styles.DropDownItems[1].PerformClick();
            Assert.True(((ToolStripMenuItem)styles.DropDownItems[1]).Checked);
            Assert.Equal("ビジネス", styles.Text);
            // Clicking a style checks it and puts its text on the button; the style manager
            // command then carries the current pair and that style's English name, "Business".
            Assert.Equal("ShowTranslationStyleManager [English to Japanese] [Business]",
                LauncherTests.Captured(() => styles.DropDownItems["toolMenuStyleManager"].PerformClick()));
        }

        [Fact]
        public void HelpOpensTheTopicFromTheInstallFolder()
        {
            m_form = m_setup.Open();
            Ui.AnswerMessage(DialogResult.OK);
            // LaunchHtmlHelp still returns true. The path in the message joins InstallFolder,
            // DotNetModules and SetupTutorial.chm, with the topic after "::/".
            Assert.True(m_form.LaunchHtmlHelp(@"html\interpreter2_top.htm"));
            // Mono has no viewer for the help file; its message names the file and the topic.
            Assert.Contains("CommandLine='\"" + m_setup.InstallFolder + @"/DotNetModules/SetupTutorial.chm::/html\interpreter2_top.htm""'", Ui.Messages.Last());
        }
    }
}
