/*
 * Builds and maintains a WPF ContextMenu of language pairs written as "Source to Target" strings,
 * and marks the current pair by checking its items. The constructor loads the pair list.
 * SetupPairMenu then fills the menu flat, with one sorted item per pair, or cascaded, with one
 * submenu per source language plus current and reversed pair items at the top, and applies the
 * current pair. Each selectable item raises the caller's Click handler, which can pass the sender
 * to ClickedLanguagePair to rebuild the full pair and make it current. Items follow one of two
 * fixed language rankings, chosen by the filter object.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace Panel
{
    /// <summary>
    /// The basic menu setup and control machinery for handling language pairs.
    /// </summary>
    public class TSLanguagePairMenuClass
    {
        /// <summary>
        /// Raw pair strings such as "English to Japanese". It stays empty if the constructor's
        /// lookup throws.
        /// </summary>
        public Array Pairs { get { return (m_pairs); } set { m_pairs = value; } }
        /// <summary>
        /// Setting goes through SetCurrentLanguagePair, so once SetupPairMenu has run, the menu
        /// checks and the top items follow the new value.
        /// </summary>
        public string CurrentLanguagePair { get { return (m_curPair); } set { SetCurrentLanguagePair(value); } }
        /// <summary>
        /// Joins and splits every pair string: "English to Japanese" splits into "English" and
        /// "Japanese".
        /// </summary>
        private const string c_languagePairSeparator = " to ";
        /// <summary>
        /// Defaults to ACE_ALLOW for cross-engine pairs and keeps filtering on.
        /// </summary>
        public TSLanguagePairMenuClass(SolviDex.XlateHelper helper) : 
            this(helper, SolviDex.ALLOWCROSSENGINE.ACE_ALLOW) {
        }
        public TSLanguagePairMenuClass(SolviDex.XlateHelper helper, SolviDex.ALLOWCROSSENGINE cross) : 
            this(helper, cross, false) {
        }
        /// <summary>
        /// Uses the filtered pair list unless noneFilter is set, and falls back to all pairs when
        /// the filter returns null. Any exception is swallowed, which leaves m_pairs empty.
        /// </summary>
        public TSLanguagePairMenuClass(SolviDex.XlateHelper helper, SolviDex.ALLOWCROSSENGINE cross, bool noneFilter) {
            m_helper = helper;
            object temp = null;
            // Set before the try so that a failure anywhere below leaves the English-first ranking
            // c_LangOrderExJ in effect.
            fExJFullSpec = 1;
            try {
                // Created even when noneFilter is set, because IsExJFullSpec below still decides
                // the ranking.
                FILTERLANGUAGESLib.FilterLanguagePair filterLang = new FILTERLANGUAGESLib.FilterLanguagePairClass();
                if (noneFilter) {
                    temp = m_helper.GetAllLanguagePairs(cross);
                } else {
                    temp = filterLang.GetFilteringLanguagePairs();
                    if (temp == null) {
                        temp = m_helper.GetAllLanguagePairs(cross);
                    }
                }
                // If temp is not an Array this cast throws, and the catch leaves m_pairs as the
                // empty array. An exception from IsExJFullSpec after this line keeps the pairs but
                // leaves fExJFullSpec at 1.
                m_pairs = (Array)temp;
                fExJFullSpec = filterLang.IsExJFullSpec();
            }
            catch {
            }

        }
        /// <summary>
        /// Uses a cascadeCount of 2, so more than two pairs produce the cascaded menu.
        /// </summary>
        public void SetupPairMenu(ContextMenu bt, RoutedEventHandler eh, bool shortcut, string curPair) {
            SetupPairMenu(bt, eh, shortcut, curPair, 2);
        }
        public void SetupPairMenu(ContextMenu bt, RoutedEventHandler eh, bool shortcut, string curPair, int cascadeCount) {
            SetupPairMenu(bt, eh, shortcut, curPair, cascadeCount, false, null);
        }
        /// <summary>
        /// Cascades only when 0 &lt; cascadeCount &lt; number of pairs. With the default of 2,
        /// three pairs cascade and two stay flat, and a count of 0 or less always gives a flat
        /// menu. The menu is cleared and rebuilt, so a repeat call replaces the items; the handler
        /// and options are kept in fields for the add helpers and SetCurrentLanguagePair.
        /// </summary>
        public void SetupPairMenu(ContextMenu bt, RoutedEventHandler eh, bool shortcut, string curPair, int cascadeCount, 
                                    bool addNoTrans, string noTransCommandName) {
            m_pairButton = bt;
            m_pairItems = bt.Items;
            m_pairEH = eh;
            m_pairShortcut = shortcut;
            m_cascadeCount = cascadeCount;

            m_addNoTrans = addNoTrans;

            //clear the menu
            m_pairItems.Clear();
            if (0 < m_cascadeCount && m_cascadeCount < m_pairs.Length) {
                foreach (string pair in m_pairs) {
                    AddCascadeLangMenu(pair);
                }
                // The placeholders are inserted only after all source items exist, so
                // AddCascadeSrcMenu scans sorted source items alone; SetCurRevLanguagePair relies
                // on them sitting at indexes 0 and 1.
                AddCurRevLanguagePair();
            } else {
                foreach (string pair in m_pairs) {
                    AddLangMenu(pair);
                }
            }

            if (m_addNoTrans) {
                Separator separator = new Separator();
                m_pairItems.Add(separator);

                MenuItem item = new MenuItem();
                item.Header = string.IsNullOrEmpty(noTransCommandName) ? "" : noTransCommandName;
                // An empty Tag marks this item: GetClickedLanguagePair returns it unchanged as an
                // empty pair, and CheckCurrentLanguage checks it when no pair is current.
                item.Tag = "";
                item.IsCheckable = false;
                item.Click -= m_pairEH;
                item.Click += m_pairEH;
                m_noTransCommandIndex = m_pairItems.Add(item);
            }
            // Applied last so the checks and the top pair items describe the freshly built menu.
            SetCurrentLanguagePair(curPair);
        }

        /// <summary>
        /// Insertion sort by source rank, then target rank, that skips a pair already present. With
        /// the English-first ranking and items "English to Japanese" (0,1) and "Japanese to
        /// English" (1,0), adding "English to French" (0,6) passes index 0, stops at index 1 where
        /// source rank 1 exceeds 0, and is inserted there. Returns the index of the existing or new
        /// item; a pair without the separator makes Pair[1] throw.
        /// </summary>
        private int AddLangMenu(string pair) {
            string[] Pair = SplitLanguagePair(pair);
            string srcLang = Pair[0];
            string trgLang = Pair[1];
            int srcOrder = GetLangOrder(srcLang);
            int trgOrder = GetLangOrder(trgLang);
            //search Item
            bool isExist = false;
            int itemIndex = -1;
            for (int i = 0; i < m_pairItems.Count; i++) {
                MenuItem menuItem = (MenuItem)m_pairItems[i];
                string trg = (string)menuItem.Tag;
                Pair = SplitLanguagePair(trg);
                string srcv = Pair[0];
                string trgv = Pair[1];
                int srcvOder = GetLangOrder(srcv);
                int trgvOder = GetLangOrder(trgv);
                if ((srcvOder == srcOrder) && (trgvOder == trgOrder)) {
                    isExist = true;
                    itemIndex = i;
                    break;
                }
                else if ((srcvOder == srcOrder) && (trgvOder > trgOrder)) {
                    isExist = false;
                    itemIndex = i;
                    break;
                } else if ((srcvOder > srcOrder)) {
                    isExist = false;
                    itemIndex = i;
                    break;
                }
            }
            if (!isExist) {
                MenuItem item = new MenuItem();
                item.Header = m_helper.GetUILanguagePair(pair, m_pairShortcut ?
                    SolviDex.UILANGUAGESHORTCUT.UL_SHORTCUT :
                    SolviDex.UILANGUAGESHORTCUT.UL_NORMALANDSHORTCUT);
                item.Tag = pair;
                item.IsChecked = false;
                item.Click -= m_pairEH;
                item.Click += m_pairEH;
                if (itemIndex == -1)
                    itemIndex = m_pairItems.Add(item);
                else
                    m_pairItems.Insert(itemIndex, item);
            }
            return itemIndex;
        }

        private void AddCascadeLangMenu(string pair) {
            string[] Pair = SplitLanguagePair(pair);
            int srcIndex = AddCascadeSrcMenu(Pair[0]);
            AddCascadeTrgMenu(srcIndex, Pair[1]);
        }
        /// <summary>
        /// Finds or inserts the top-level item for a source language, sorted by rank with the
        /// language name as its Tag. It gets no Click handler, so only its target children raise
        /// the caller's handler. Returns the index AddCascadeTrgMenu uses.
        /// </summary>
        private int AddCascadeSrcMenu(string src) {
            //search Item
            bool isExist = false;
            int itemIndex = -1;
            int srcOrder = GetLangOrder(src);
            for (int i = 0; i < m_pairItems.Count; i++) {
                MenuItem menuItem = (MenuItem)m_pairItems[i];
                string v = (string)menuItem.Tag;
                int vOrder = GetLangOrder(v);
                if (vOrder == srcOrder) {
                    isExist = true;
                    itemIndex = i;
                    break;
                } else if (vOrder > srcOrder) {
                    isExist = false;
                    itemIndex = i;
                    break;
                }
            }
            if (!isExist) {
                MenuItem item = new MenuItem();
                item.Header = m_helper.GetUILanguageName(src, SolviDex.UILANGUAGETYPE.UL_SOURCE,
                    m_pairShortcut ? SolviDex.UILANGUAGESHORTCUT.UL_SHORTCUT :
                    SolviDex.UILANGUAGESHORTCUT.UL_NORMALANDSHORTCUT);
                item.IsChecked = false;
                item.Tag = src;
                if (itemIndex == -1)
                    itemIndex = m_pairItems.Add(item);
                else
                    m_pairItems.Insert(itemIndex, item);
            }
            return itemIndex;
        }
        /// <summary>
        /// Sorts targets inside the source submenu the same way; the Tag holds only the target
        /// name, which is why GetClickedLanguagePair prepends the parent's Tag.
        /// </summary>
        private int AddCascadeTrgMenu(int srcIndex, string trg) {
            //search Item
            bool isExist = false;
            int itemIndex = -1;
            MenuItem srcItem = (MenuItem)m_pairItems[srcIndex];
            int trgOrder = GetLangOrder(trg);
            for (int i = 0; i < srcItem.Items.Count; i++) {
                MenuItem menuItem = (MenuItem)srcItem.Items[i];
                string t = (string)menuItem.Tag;
                int tOrder = GetLangOrder(t);
                if (tOrder == trgOrder) {
                    isExist = true;
                    itemIndex = i;
                    break;
                } else if (tOrder > trgOrder) {
                    isExist = false;
                    itemIndex = i;
                    break;
                }
            }
            if (!isExist) {
                MenuItem item = new MenuItem();
                item.Header = m_helper.GetUILanguageName(trg, SolviDex.UILANGUAGETYPE.UL_TARGET,
                    m_pairShortcut ? SolviDex.UILANGUAGESHORTCUT.UL_SHORTCUT :
                    SolviDex.UILANGUAGESHORTCUT.UL_NORMALANDSHORTCUT);
                item.Tag = trg;
                item.IsChecked = false;
                item.Click -= m_pairEH;
                item.Click += m_pairEH;
                if (itemIndex == -1)
                    itemIndex = srcItem.Items.Add(item);
                else
                    srcItem.Items.Insert(itemIndex, item);
            }
            return itemIndex;
        }
        /// <summary>
        /// Returns a language's index in the active ranking, or -1 for a name in neither list,
        /// which sorts before every known language. An fExJFullSpec of 1 selects c_LangOrderExJ and
        /// any other value selects c_LangOrder, so "English" ranks 0 in the first and 13 in the
        /// second.
        /// </summary>
        public int GetLangOrder(string lang) {
            if (fExJFullSpec == 1) {
                for (int i = 0; i < c_LangOrderExJ.Length; i++) {
                    if (c_LangOrderExJ[i] == lang)
                        return (i);
                }
            } else {
                for (int i = 0; i < c_LangOrder.Length; i++) {
                    if (c_LangOrder[i] == lang)
                        return (i);
                }
            }
            return (-1);
        }
        /// <summary>
        /// Blank placeholders for the current pair, the reversed pair and a separator at indexes 0,
        /// 1 and 2; SetCurRevLanguagePair fills them in.
        /// </summary>
        private void AddCurRevLanguagePair() {
            MenuItem curItem = new MenuItem();
            curItem.Header = string.Empty;
            m_pairItems.Insert(0, curItem);

            MenuItem revItem = new MenuItem();
            revItem.Header = string.Empty;
            m_pairItems.Insert(1, revItem);

            Separator separator = new Separator();
            m_pairItems.Insert(2, separator);
        }
        private void SetCurRevLanguagePair() {
            // With no current pair, the two items are blanked and their handler removed, so
            // clicking them does nothing.
            if (string.IsNullOrEmpty(m_curPair)) {
                MenuItem curItem = (MenuItem)m_pairItems[0];
                curItem.Header = string.Empty;
                curItem.Tag = string.Empty;
                curItem.Click -= m_pairEH;

                MenuItem revItem = (MenuItem)m_pairItems[1];
                revItem.Header = string.Empty;
                revItem.Tag = string.Empty;
                revItem.Click -= m_pairEH;
            } else {
                MenuItem curItem = (MenuItem)m_pairItems[0];
                curItem.Header = m_helper.GetUILanguagePair(m_curPair, SolviDex.UILANGUAGESHORTCUT.UL_NORMALANDSHORTCUT);
                curItem.Tag = m_curPair;
                // Removing before adding stops repeated calls from attaching the handler twice.
                curItem.Click -= m_pairEH;
                curItem.Click += m_pairEH;

                string rev = ReverseLanguagePair(m_curPair);
                MenuItem revItem = (MenuItem)m_pairItems[1];
                revItem.Header = m_helper.GetUILanguagePair(rev, SolviDex.UILANGUAGESHORTCUT.UL_NORMALANDSHORTCUT);
                revItem.Tag = rev;
                revItem.Click -= m_pairEH;
                revItem.Click += m_pairEH;
            }
        }
        /// <summary>
        /// Swaps the first two parts: "English to Japanese" gives "Japanese to English"; a string
        /// without the separator gives an empty string.
        /// </summary>
        public string ReverseLanguagePair(string pair)
        {
            string[] languages = SplitLanguagePair(pair);
            string reverseLanguagePair;
            if (2 <= languages.Length)
                reverseLanguagePair = languages[1] + c_languagePairSeparator + languages[0];
            else
                reverseLanguagePair = string.Empty;

            return reverseLanguagePair;
        }

        /// <summary>
        /// Joins the two initials, so "ChineseS to English" gives "CsE"; with fewer than two parts
        /// the result is empty.
        /// </summary>
        private string GetLanguagePairInitial(string pair) {
            string[] languages = SplitLanguagePair(pair);

            string pairInitial = "";
            if (2 <= languages.Length) {
                pairInitial += GetLanguageInitial(languages[0]);
                pairInitial += GetLanguageInitial(languages[1]);
            }

            return (pairInitial);
        }

        private string GetLanguageInitial(string lang) {
            string langInitial = "";
            switch (lang) {
                case "ChineseS":
                    langInitial = "Cs";
                    break;
                case "ChineseT":
                    langInitial = "Ct";
                    break;
                default:
                    // Takes the first character, so an empty language name makes this throw.
                    langInitial += lang[0];
                    break;
            }

            return (langInitial);
        }

        /// <summary>
        /// StringSplitOptions.None keeps empty parts, so "English to " yields "English" and an
        /// empty string; callers read only the first two parts.
        /// </summary>
        public string[] SplitLanguagePair(string pair)
        {
            string[] separator = { c_languagePairSeparator };
            return pair.Split(separator, StringSplitOptions.None);
        }

        public string ClickedLanguagePair(object sender) {
            string pair = GetClickedLanguagePair(sender);
            SetCurrentLanguagePair(pair);
            return (m_curPair);
        }

        /// <summary>
        /// Flat items and the top current and reverse items carry the full pair in their Tag, while
        /// cascaded target items carry only the target. For those, the parent source item's Tag is
        /// prepended: target "French" under "English" gives "English to French". A null or empty
        /// Tag is returned as is.
        /// </summary>
        public string GetClickedLanguagePair(object sender) {
            MenuItem item = (MenuItem)sender;
            string pair = (string)item.Tag;
            if (pair != null && pair != string.Empty && pair.IndexOf(c_languagePairSeparator) == -1) {
                MenuItem p = (MenuItem)item.Parent;
                pair = (string)p.Tag + c_languagePairSeparator + pair;
            }
            return (pair);
        }
        /// <summary>
        /// Before SetupPairMenu, m_pairItems is null, so the pair is only stored. The cascade test
        /// repeats SetupPairMenu's, so items 0 and 1 are the placeholders whenever they are
        /// updated.
        /// </summary>
        private void SetCurrentLanguagePair(string pair) {
            m_curPair = pair;

            if (m_pairItems != null && m_pairItems.Count > 0) {
                if (0 < m_cascadeCount && m_cascadeCount < m_pairs.Length)
                    SetCurRevLanguagePair();
                CheckCurrentLanguage();
            }
        }

        /// <summary>
        /// Clears all checks first, then checks the no-translation item when no pair is current, or
        /// else each item matching the pair. A top-level item whose Tag equals the whole pair is
        /// checked directly; in cascade mode this includes the current-pair item at index 0. A
        /// source item matching the first part is checked along with its child matching the second
        /// part. Separators are skipped, and the scan stops at the first item whose header equals
        /// the fixed string compared below.
        /// </summary>
        public void CheckCurrentLanguage()
        {
            ClearLanguageCheck();
            if (string.IsNullOrEmpty(m_curPair))
            {
                if (m_addNoTrans && 0 <= m_noTransCommandIndex) {
                    MenuItem item = (MenuItem)m_pairItems[m_noTransCommandIndex];
                    if ((string)item.Tag == "") {
                        item.IsChecked = true;
                        return;
                    }
                }
            }
            else
            {
                string[] sPair = SplitLanguagePair(m_curPair);
                // A pair without the separator matches nothing, so the menu is left with no
                // checks.
                if (sPair.Length < 2) {
                    return;
                }

                foreach (var obj in m_pairItems) {
                    if (obj is MenuItem) {
                        MenuItem item = (MenuItem)obj;
                        if ((string)item.Header == "一般") {
                            break;
                        }
                        if ((string)item.Tag == m_curPair) {
                            item.IsChecked = true;
                        } else if ((string)item.Tag == sPair[0]) {
                            item.IsChecked = true;
                            foreach (MenuItem sItem in item.Items) {
                                if (sItem != null) {
                                    if ((string)sItem.Tag == sPair[1]) {
                                        sItem.IsChecked = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unchecks each top-level MenuItem and its children, covering both flat and cascaded
        /// layouts.
        /// </summary>
        public void ClearLanguageCheck() {
            foreach (var obj in m_pairItems) {
                if (obj is MenuItem) {
                    MenuItem item = (MenuItem)obj;
                    item.IsChecked = false;
                    foreach (MenuItem sItem in item.Items) {
                        if (sItem != null) {
                            sItem.IsChecked = false;
                        }
                    }
                }
            }
        }

        // language pair
        private SolviDex.XlateHelper m_helper = null;
        /// <summary>
        /// Starts empty, so a failed constructor lookup yields Length 0 and a flat, empty menu.
        /// </summary>
        private Array m_pairs = new string[0];
        private ContextMenu m_pairButton;
        private ItemCollection m_pairItems;
        private RoutedEventHandler m_pairEH;
        private bool m_pairShortcut = false;
        private string m_curPair;
        /// <summary>
        /// -1 until SetupPairMenu runs, which keeps the cascade test false.
        /// </summary>
        private int m_cascadeCount = -1;

        // Add the No Translation command.
        private bool m_addNoTrans;
        /// <summary>
        /// Set from the Add call when the no-translation item is appended; -1 until then.
        /// </summary>
        private int m_noTransCommandIndex = -1;

        // Filtering FullspecExJ
        private int fExJFullSpec;

        // 言語の追加
        private string[] c_LangOrderExJ = {"English", "Japanese", "Arabic", "Chinese", "ChineseS", "ChineseT", "French",
                                           "German", "Italian", "Korean", "PigLatin", "Portuguese", "Russian", "Spanish"};
        
        /// <summary>
        /// Same languages as c_LangOrderExJ with English moved from first to last; the array index
        /// is the rank GetLangOrder returns.
        /// </summary>
        private string[] c_LangOrder = {"Japanese", "Arabic", "Chinese", "ChineseS", "ChineseT", "French",
                                        "German", "Italian", "Korean", "PigLatin", "Portuguese", "Russian", "Spanish", "English"};
    }
}
