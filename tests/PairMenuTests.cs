/*
 * Builds language pair drop-down menus on a new ToolStripDropDownButton and checks their layout,
 * the items that are checked and how clicks are handled. Build passes a cascade mode and a
 * no-translation flag to SetupPairMenu. Cascade 2 gives the current pair, its reverse, a separator
 * and one submenu for each source language. Cascade 4 with the flag set gives a flat sorted list
 * followed by a no-translation item. Each test makes its own menu object on a new XlateHelper.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DalleTia.TSLanguagePairMenu;
using SolviDex;
using Xunit;

namespace Tests
{
    public class PairMenuTests
    {
        private static ToolStripDropDownButton Build(TSLanguagePairMenuClass menu, string pair, int cascade, bool noTrans, EventHandler eh)
        {
            ToolStripDropDownButton button = new ToolStripDropDownButton();
            menu.SetupPairMenu(button, eh, false, pair, cascade, noTrans, "No translation");
            return button;
        }

        [Fact]
        public void CascadedMenuListsSourcesInLanguageOrderWithCurrentAndReverse()
        {
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper());
            ToolStripDropDownButton button = Build(menu, "Japanese to English", 2, false, delegate { });
            ToolStripItemCollection items = button.DropDownItems;

            // Item 0 is the current pair, item 1 its reverse and item 2 a separator, and the
            // source submenus follow from index 3.
            Assert.Equal("Japanese to English", items[0].Tag);
            Assert.Equal("English to Japanese", items[1].Tag);
            Assert.IsType<ToolStripSeparator>(items[2]);
            string[] sources = items.Cast<ToolStripItem>().Skip(3).Select(i => (string)i.Tag).ToArray();
            Assert.Equal(new[] { "English", "Japanese", "ChineseS", "French", "Italian", "Korean" }, sources);
            // Japanese is second in source order, so its submenu sits at index 3 + 1 = 4; both it
            // and its first target are checked, and its text is the Japanese label.
            ToolStripMenuItem japanese = (ToolStripMenuItem)items[4];
            Assert.True(japanese.Checked);
            Assert.True(((ToolStripMenuItem)japanese.DropDownItems[0]).Checked);
            Assert.Equal("日本語から", japanese.Text);
        }

        [Fact]
        public void ClickingATargetMakesItsPairCurrent()
        {
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper());
            menu.CurrentLanguagePair = "English to Japanese";
            string clicked = null;
            ToolStripDropDownButton button = null;
            button = Build(menu, "English to Japanese", 2, false, (s, e) => clicked = menu.ClickedLanguagePair(s));
            // Index 3 is the first source submenu, English.
            ToolStripMenuItem english = (ToolStripMenuItem)button.DropDownItems[3];
            ToolStripMenuItem french = english.DropDownItems.Cast<ToolStripMenuItem>().Single(i => (string)i.Tag == "French");

            french.PerformClick();

            // One click returns the pair, makes it current, moves the check, and sets the tooltip
            // to its Japanese name; it also changes the reverse item and gives the button an
            // image.
            Assert.Equal("English to French", clicked);
            Assert.Equal("English to French", menu.CurrentLanguagePair);
            Assert.True(french.Checked);
            Assert.Equal("英語からフランス語", button.ToolTipText);
            Assert.Equal("French to English", button.DropDownItems[1].Tag);
            Assert.NotNull(button.Image);
        }
    
        [Fact]
        public void LanguageOrderPutsEnglishFirstOnlyForFullExJ()
        {
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper());
            Assert.Equal(0, menu.GetLangOrder("English"));
            Assert.Equal(1, menu.GetLangOrder("Japanese"));
            // An unknown language gives -1.
            Assert.Equal(-1, menu.GetLangOrder("Klingon"));

            // With fExJFullSpec set to 0 through reflection, Japanese moves to the front and
            // English drops to 13.
            typeof(TSLanguagePairMenuClass).GetField("fExJFullSpec", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(menu, 0);
            Assert.Equal(0, menu.GetLangOrder("Japanese"));
            Assert.Equal(13, menu.GetLangOrder("English"));
        }

        [Fact]
        public void FlatMenuSortsPairsBySourceThenTargetAndOffersNoTranslation()
        {
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper());
            // The repeated pair is listed once. Within English, Japanese comes before French
            // because targets follow language order (1 before 3) rather than the alphabet, and the
            // Japanese source comes after every English pair.
            menu.Pairs = new[] { "Japanese to English", "English to French", "English to Japanese", "English to French" };
            ToolStripDropDownButton button = Build(menu, "", 4, true, delegate { });

            string[] tags = button.DropDownItems.Cast<ToolStripItem>().Select(i => (string)i.Tag).ToArray();
            Assert.Equal(new[] { "English to Japanese", "English to French", "Japanese to English", null, "" }, tags);
            Assert.IsType<ToolStripSeparator>(button.DropDownItems[3]);
            // An empty current pair checks the no-translation item, whose Tag is "", and leaves
            // the tooltip empty.
            Assert.True(((ToolStripMenuItem)button.DropDownItems[4]).Checked);
            Assert.Equal("", menu.GetClickedLanguagePair(button.DropDownItems[4]));
            Assert.Equal("", button.ToolTipText);
        }

        [Fact]
        public void SpeechVariantLeavesOutSourcesAndReverseItemsItCannotHear()
        {
            // The second argument builds the speech variant: Korean and Italian to Japanese are
            // left out, while Japanese to Korean stays.
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper(), true);
            Assert.DoesNotContain("Korean to Japanese", menu.Pairs.Cast<string>());
            Assert.DoesNotContain("Italian to Japanese", menu.Pairs.Cast<string>());
            Assert.Contains("Japanese to Korean", menu.Pairs.Cast<string>());

            ToolStripDropDownButton button = Build(menu, "Japanese to Korean", 2, false, delegate { });
            Assert.Equal("Japanese to Korean", button.DropDownItems[0].Tag);
            // No reverse item is offered for this pair, so the separator comes straight after the
            // current item.
            Assert.IsType<ToolStripSeparator>(button.DropDownItems[1]);

            menu.CurrentLanguagePair = "";
            // Setting CurrentLanguagePair changes the Tag of item 0 on the menu that was already
            // built.
            Assert.Equal("", button.DropDownItems[0].Tag);

            menu.CurrentLanguagePair = "English to Japanese";
            // A reverse that can be heard is inserted at index 1, which pushes the separator to 2.
            Assert.Equal("Japanese to English", button.DropDownItems[1].Tag);
            Assert.IsType<ToolStripSeparator>(button.DropDownItems[2]);
        }

        [Fact]
        public void ReverseOfPairs()
        {
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(new XlateHelper());
            Assert.Equal("Japanese to ChineseS", menu.ReverseLanguagePair("ChineseS to Japanese"));
            // A string without " to " has no reverse and gives "".
            Assert.Equal("", menu.ReverseLanguagePair("English"));
        }
    }
}
