/*
 * Exercises the dictionary entry dialog, the sorted entry array, the comparison rules, the XML
 * export and the change watcher. Each test gets a new translation helper set to English to
 * Japanese, a dictionary helper, and a browser form built on both. Add stores entries through the
 * browser's UpdateUDEntry. Edit registers its action with Ui.OnModal before calling ShowDialog,
 * because ShowDialog does not return until the form closes. Where OK raises a message box, the
 * test queues the answer with Ui.AnswerMessage before the click, then continues in Ui.When once
 * Ui.Messages has grown. The EntryArray and Cmp tests work on data alone and open no form.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using DalleTia.MultiDictionaryBrowser;
using EntryHelperLib;
using SolviDex;
using Xunit;

namespace Tests
{
    public class EntryTests
    {
        /// <summary>
        /// Holds the current pair; entries saved through the dialog take this pair, as
        /// NewEntryFollowsTheTypedWordAndIsAddedOnOK checks.
        /// </summary>
        private readonly XlateHelperClass m_xlate = new XlateHelperClass();
        private readonly DictionaryEntryHelperClass m_helper = new DictionaryEntryHelperClass();
        /// <summary>
        /// Owns the list of saved entries that Add and the dialog write into and that the tests
        /// read back through Entries.
        /// </summary>
        private readonly MultiDBForm m_browser;

        public EntryTests()
        {
            // The pair is set before the browser is built; AKoreanEntryReopensWithWhatWasSaved
            // changes it later and new entries take the later pair.
            m_xlate.SetEnginePair("English to Japanese");
            m_browser = new MultiDBForm(m_xlate, m_helper);
        }

        /// <summary>
        /// Builds an English noun with only a singular form and a Japanese target, with no gender
        /// on either side.
        /// </summary>
        private static Entry English(string word, string pattern, string target)
        {
            return new Entry(new EntryLanguage("English", "Noun", pattern, new EntryInflections(word, null, null), null),
                             new EntryLanguage("Japanese", null, null, new EntryInflections(target, null, null), null));
        }

        private static string Text(Form form, string name)
        {
            return Ui.Find<Control>(form, name).Text;
        }

        private static void Type(Form form, string name, string text)
        {
            Ui.Find<Control>(form, name).Text = text;
        }

        private static string Pattern(Form form)
        {
            // Reads the Value of the selected item rather than its text, which is localized: the
            // value "(Add -s)" shows as "(-s を付ける)".
            return ((EntryAttrItem)Ui.Find<ComboBox>(form, "cbSrcInflectionPattern").SelectedItem).Value;
        }

        private void Add(Entry entry)
        {
            string reason;
            // A null old entry means add; the reason text is not checked.
            Assert.Equal(EHUpdateResult.EH_UPDATE_OK, m_browser.UpdateUDEntry(null, entry, out reason));
        }

        /// <summary>Opens the dialog as the browser does, lets act drive it, and returns when it closes.</summary>
        private void Edit(Entry entry, string word, System.Action<EntryForm> act)
        {
            EntryForm form = new EntryForm(m_xlate, m_helper, m_browser, entry, word);
            Ui.OnModal(f => f == form, f => act(form));
            form.ShowDialog();
        }

        [Fact]
        public void NewEntryFollowsTheTypedWordAndIsAddedOnOK()
        {
            Edit(null, "box", delegate(EntryForm form)
            {
                Assert.Equal("英語", Ui.Find<GroupBox>(form, "gbSrcLang").Text);
                // The typed word "box" gets the "(Add -es)" pattern, and the inflection box lists
                // the singular and its plural.
                Assert.Equal("(Add -es)", Pattern(form));
                Assert.Equal("box\r\nboxes", Text(form, "tbSrcInflection"));

                Type(form, "tbSrcSingular", "cat");
                // Changing the singular keeps the pattern and recomputes the forms, giving "cates"
                // until the pattern is switched to "(Add -s)".
                Assert.Equal("cat\r\ncates", Text(form, "tbSrcInflection"));
                ComboBox patterns = Ui.Find<ComboBox>(form, "cbSrcInflectionPattern");
                patterns.SelectedItem = patterns.Items.Cast<EntryAttrItem>().Single(i => i.Value == "(Add -s)");
                Assert.Equal("(-s を付ける)", patterns.Text);
                Assert.Equal("cat\r\ncats", Text(form, "tbSrcInflection"));

                // The count is taken before the click, so Ui.When can tell when the new message
                // has arrived.
                int answered = Ui.Messages.Count;
                Ui.AnswerMessage(DialogResult.OK);
                Ui.Find<Button>(form, "btOK").PerformClick();
                Ui.When(() => Ui.Messages.Count > answered, delegate
                {
                    // With an empty target, OK shows this message and the form stays open; the
                    // second OK, after the target is typed, closes it.
                    Assert.Equal("訳語が入力されていません。", Ui.Messages.Last());
                    Assert.True(form.Visible);
                    Type(form, "tbTrgSingular", "猫");
                    Ui.Find<Button>(form, "btOK").PerformClick();
                });
            });

            // After the dialog closes there is exactly one entry, with the typed source, target
            // and pattern and the helper's pair.
            Entry added = m_browser.Entries.EntryList.Single();
            Assert.Equal("cat", added.UISource);
            Assert.Equal("猫", added.UITarget);
            Assert.Equal("(Add -s)", added.Source.InflectionPattern);
            Assert.Equal("English to Japanese", added.LanguagePair);
        }

        [Fact]
        public void AnExistingEntryOpensFilledInAndOKReplacesIt()
        {
            Add(English("cat", "(Add -s)", "猫"));
            Add(English("dog", "(Add -s)", "犬"));
            Edit(m_browser.Entries.GetValue(0), null, delegate(EntryForm form)
            {
                Assert.Equal("cat", Text(form, "tbSrcSingular"));
                Assert.Equal("猫", Text(form, "tbTrgSingular"));
                Assert.Equal("(Add -s)", Pattern(form));
                Type(form, "tbTrgSingular", "ネコ");
                Ui.Find<Button>(form, "btOK").PerformClick();
            });

            // Replacing keeps the entry's place, and the other entry is untouched.
            Assert.Equal(new[] { "cat:ネコ", "dog:犬" }, m_browser.Entries.EntryList.Select(e => e.UISource + ":" + e.UITarget));
        }

        [Fact]
        public void AKoreanEntryReopensWithWhatWasSaved()
        {
            // The pair is changed after the browser is built, and the reopened Korean entry shows
            // both sides as they were saved.
            m_xlate.SetEnginePair("Japanese to Korean");
            Edit(null, "猫", delegate(EntryForm form)
            {
                Type(form, "tbTrgSingular", "고양이");
                Ui.Find<Button>(form, "btOK").PerformClick();
            });
            Edit(m_browser.Entries.GetValue(0), null, delegate(EntryForm form)
            {
                Assert.Equal("猫", Text(form, "tbSrcSingular"));
                Assert.Equal("고양이", Text(form, "tbTrgSingular"));
                Ui.Find<Button>(form, "btCancel").PerformClick();
            });
        }

        [Fact]
        public void AnEntryWithoutGenderOffersPatternsOnceTheWordChanges()
        {
            m_xlate.SetEnginePair("French to English");
            // A French noun with no gender and no pattern opens with the pattern list disabled;
            // changing the word enables it with "(Normal)" selected.
            Entry livre = new Entry(new EntryLanguage("French", "Noun", null, new EntryInflections("livre", null, null), null), new EntryLanguage("English", null, null, new EntryInflections("book", null, null), null));
            Edit(livre, null, delegate(EntryForm form)
            {
                Assert.False(Ui.Find<ComboBox>(form, "cbSrcInflectionPattern").Enabled);
                Type(form, "tbSrcSingular", "cahier");
                Assert.True(Ui.Find<ComboBox>(form, "cbSrcInflectionPattern").Enabled);
                Assert.Equal("(Normal)", Pattern(form));
                Ui.Find<Button>(form, "btCancel").PerformClick();
            });
        }

        [Fact]
        public void AnEntryThatExistsAsksBeforeReplacing()
        {
            Add(English("cat", "(Add -s)", "猫"));
            Edit(null, "cat", delegate(EntryForm form)
            {
                Type(form, "tbTrgSingular", "ネコ");
                int answered = Ui.Messages.Count;
                // The first answer is No, so the existing entry must still hold its old target and
                // the form must stay open.
                Ui.AnswerMessage(DialogResult.No);
                Ui.Find<Button>(form, "btOK").PerformClick();
                Ui.When(() => Ui.Messages.Count > answered, delegate
                {
                    Assert.Equal("同じ原語と変化形の項目が既に登録されています。置き換えますか？", Ui.Messages.Last());
                    Assert.True(form.Visible);
                    Assert.Equal("猫", m_browser.Entries.GetValue(0).UITarget);
                    Ui.AnswerMessage(DialogResult.Yes);
                    Ui.Find<Button>(form, "btOK").PerformClick();
                });
            });

            Assert.Equal(new[] { "cat:ネコ" }, m_browser.Entries.EntryList.Select(e => e.UISource + ":" + e.UITarget));
        }

        [Fact]
        public void EntriesAreSortedAndSurviveTheXmlExport()
        {
            EntryArray entries = new EntryArray();
            // The returns are 0 and then 1 although cat ends up first, so the returned number is
            // not the sorted position.
            Assert.Equal(0, entries.UpdateEntry(null, English("dog", "(Add -s)", "犬")));
            Assert.Equal(1, entries.UpdateEntry(null, English("cat", "(Add -s)", "猫")));
            Assert.Equal(new[] { "cat", "dog" }, entries.EntryList.Select(e => e.UISource));

            XmlSerializer serializer = new XmlSerializer(typeof(EntryData));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, new EntryData("1.0", entries));
            // The export's root element is DictEntryExportData, and each source's base form is
            // written as a Base-Form element.
            Assert.Contains("<DictEntryExportData", xml.ToString());
            Assert.Contains("<Base-Form>cat</Base-Form>", xml.ToString());

            // Reading the XML back restores the version and each entry's pair, source, target and
            // pattern.
            EntryData read = (EntryData)serializer.Deserialize(new StringReader(xml.ToString()));
            Assert.Equal("1.0", read.Version);
            Assert.Equal(new[] { "English to Japanese:cat:猫:(Add -s)", "English to Japanese:dog:犬:(Add -s)" },
                read.Entries.EntryList.Select(e => e.LanguagePair + ":" + e.UISource + ":" + e.UITarget + ":" + e.Source.InflectionPattern));
        }

        [Fact]
        public void TheWatcherRelaysTheHelpersChangeEvent()
        {
            // The watcher is built on the same helper the browser uses, so an entry added through
            // the browser raises its event.
            EntryChangeWatcher watcher = new EntryChangeWatcher(m_helper);
            EntryChangeEventArgs seen = null;
            watcher.EntryChangeEvent += (s, e) => seen = e;

            Add(English("cat", "(Add -s)", "猫"));

            Assert.Equal("English to Japanese", seen.DictName);
            Assert.Equal("cat", seen.NewSource);
            Assert.Equal("(Add -s)", seen.NewSourcePattern);
            Assert.Equal("猫", seen.NewTarget);
            // An added entry has no old side, so OldSource is an empty string.
            Assert.Equal("", seen.OldSource);
        }

        [Fact]
        public void UpdateEntryReplacesAndRemovesByExactMatch()
        {
            EntryArray entries = new EntryArray();
            entries.UpdateEntry(null, English("cat", "(Add -s)", "猫"));
            entries.UpdateEntry(null, English("dog", "(Add -s)", "犬"));
            // The pattern differs, so nothing matches exactly: -1 is returned and the list is
            // unchanged.
            Assert.Equal(-1, entries.UpdateEntry(English("cat", "(Add -es)", "猫"), null));
            // Replacing dog with ant returns dog's index 1, and the list is sorted again with ant
            // first.
            Assert.Equal(1, entries.UpdateEntry(English("dog", "(Add -s)", "犬"), English("ant", "(Add -s)", "蟻")));
            Assert.Equal(new[] { "ant", "cat" }, entries.EntryList.Select(e => e.UISource));
            Assert.Equal(1, entries.UpdateEntry(English("cat", "(Add -s)", "猫"), null));
            Assert.Equal(new[] { "ant" }, entries.EntryList.Select(e => e.UISource));
        }

        [Fact]
        public void CmpRulesDependOnThePairFamilyAndTheAboutFlag()
        {
            // General pairs: the about flag leaves out the pattern and the target.
            Assert.True(Cmp.CompareEntry(English("cat", "(Add -s)", "猫"), English("cat", "(Add -es)", "ネコ"), true));
            // Without the about flag, the pattern counts; the next line shows that the target
            // counts too.
            Assert.False(Cmp.CompareEntry(English("cat", "(Add -s)", "猫"), English("cat", "(Add -es)", "猫"), false));
            Assert.False(Cmp.CompareEntry(English("cat", "(Add -s)", "猫"), English("cat", "(Add -s)", "ネコ"), false));

            // Non-English source: the gender counts unless about is set.
            Entry m = new Entry(new EntryLanguage("French", "Noun", "(Normal)", new EntryInflections("livre", null, null), "Masculine"), new EntryLanguage("Japanese", null, null, new EntryInflections("本", null, null), null));
            Entry f = new Entry(new EntryLanguage("French", "Noun", "(Normal)", new EntryInflections("livre", null, null), "Feminine"), new EntryLanguage("Japanese", null, null, new EntryInflections("本", null, null), null));
            Assert.False(Cmp.CompareEntry(m, f, false));
            Assert.True(Cmp.CompareEntry(m, f, true));

            // Japanese to Chinese: Kanji and Kana; about compares the Kana only.
            Entry jc1 = new Entry(new EntryLanguage("Japanese", "Noun", null, new EntryInflections(null, "猫", "ねこ"), null), new EntryLanguage("ChineseS", "Noun", null, new EntryInflections(null, "猫", null), null));
            Entry jc2 = new Entry(new EntryLanguage("Japanese", "Noun", null, new EntryInflections(null, "ネコ", "ねこ"), null), new EntryLanguage("ChineseS", "Noun", null, new EntryInflections(null, "猫咪", null), null));
            Assert.True(Cmp.CompareEntry(jc1, jc2, true));
            Assert.False(Cmp.CompareEntry(jc1, jc2, false));

            // Chinese to Japanese: the source counts even with about.
            Entry cj1 = new Entry(new EntryLanguage("ChineseS", "Noun", null, new EntryInflections(null, "猫", null), null), new EntryLanguage("Japanese", "Noun", null, new EntryInflections(null, "猫", null), null));
            Entry cj2 = new Entry(new EntryLanguage("ChineseS", "Noun", null, new EntryInflections(null, "狗", null), null), new EntryLanguage("Japanese", "Noun", null, new EntryInflections(null, "猫", null), null));
            Assert.False(Cmp.CompareEntry(cj1, cj2, true));

            // Korean and Russian: the singular alone; a side without inflections counts as empty.
            Entry kj1 = new Entry(new EntryLanguage("Korean", "Noun", null, new EntryInflections(null, "고양이", null), null), new EntryLanguage("Japanese", null, null, null, null));
            Entry kj2 = new Entry(new EntryLanguage("Korean", "Noun", null, new EntryInflections(null, "고양이", null), null), new EntryLanguage("Japanese", null, null, new EntryInflections(null, "猫", null), null));
            // The first entry's target has no inflections and counts as empty, so it differs from
            // 猫.
            Assert.False(Cmp.CompareEntry(kj1, kj2, false));

            // Entries from different pair families do not match, even with the about flag.
            Assert.False(Cmp.CompareEntry(English("cat", "(Add -s)", "猫"), jc1, true));
            // Two null entries compare equal, and CompareString treats null and "" as the same.
            Assert.True(Cmp.CompareEntry(null, null, false));
            Assert.True(Cmp.CompareString(null, ""));
        }

        [Fact]
        public void UINamesAndPairOfAnEntry()
        {
            // With no base form, UISource joins the singular and the plural with ", "; a null
            // target gives a null pair and an empty UITarget.
            Entry both = new Entry(new EntryLanguage("Japanese", null, null, new EntryInflections(null, "猫", "ねこ"), null), null);
            Assert.Equal("猫, ねこ", both.UISource);
            Assert.Null(both.LanguagePair);
            Assert.Equal("", both.UITarget);
            // A plural alone is used as the UITarget.
            Entry plural = new Entry(null, new EntryLanguage(null, null, null, new EntryInflections(null, null, "cats"), null));
            Assert.Equal("cats", plural.UITarget);
            Assert.Null(plural.LanguagePair);
            // When a base form is present, it is shown instead of the singular and the plural.
            Assert.Equal("base", new Entry(new EntryLanguage("English", null, null, new EntryInflections("base", "s", "p"), null), null).UISource);
        }
    }
}
