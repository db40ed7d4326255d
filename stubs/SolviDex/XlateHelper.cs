// Stand-in for the translation engine's COM helper (SolviDex.XlateHelper), which is not here.
// It keeps a small table of languages and installed pairs, gives UI names for languages, pairs
// and styles, and remembers the current pair and style. SyncTranslate and LookupTouchWord are
// plain stand-ins of the engine. Launch requests for the other applets are printed, one line
// each, on standard output.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SolviDex
{
    [ComImport, Guid("6C1C3E5E-33C5-4B43-9D6A-0C2D3F3A1B01"), CoClass(typeof(XlateHelperClass))]
    public interface XlateHelper : IXlateHelper
    {
        object GetAllLanguagePairs(ALLOWCROSSENGINE cross);
        string GetUILanguageName(string language, UILANGUAGETYPE type, UILANGUAGESHORTCUT shortcut);
        string GetUILanguagePair(string pair, UILANGUAGESHORTCUT shortcut);
        Array GetPrefsNames(string pair);
        Array GetUIPrefsNames2(string pair, object prefsNames);
        void SetEnginePairAndPrefs(string pair, string prefsName);
        string GetCurrentEnginePair();
        string GetCurrentEngine();
        int LookupTouchWord(string word, string hyphenated, string sentence, out string lookedUp);
        void GetDefaultFontName(string pair, out string sourceFont, out string targetFont);
        void LaunchKoryaApplet(string progID, int command, string text, string pair);
        void LaunchKoryaAppletEx(string progID, int command, string text, string pair, string style);
        void ShowTranslationStyleManager(int hwnd, int flags, string pair, string style);
        void EditProductPreferences();
    }

    public class XlateHelperClass : XlateHelper
    {
        /// <summary>Languages of the table, with their UI names (full, shortcut).</summary>
        internal static readonly string[,] Languages =
        {
            { "English", "英語", "英" }, { "Japanese", "日本語", "日" },
            { "ChineseS", "中国語（簡体字）", "中簡" }, { "ChineseT", "中国語（繁体字）", "中繁" },
            { "Korean", "韓国語", "韓" }, { "French", "フランス語", "仏" },
            { "German", "ドイツ語", "独" }, { "Italian", "イタリア語", "伊" },
            { "Portuguese", "ポルトガル語", "葡" }, { "Spanish", "スペイン語", "西" },
            { "Russian", "ロシア語", "露" }
        };

        /// <summary>Pairs installed on this machine.</summary>
        internal static readonly string[] InstalledPairs =
        {
            "English to Japanese", "Japanese to English",
            "English to French", "French to English",
            "Japanese to ChineseS", "ChineseS to Japanese",
            "Japanese to Korean", "Korean to Japanese",
            "English to German", "English to ChineseT",
            "Italian to Japanese", "English to Russian"
        };

        private static readonly string[] Styles = { "General", "Business", "Casual" };
        private static readonly string[] UIStyles = { "一般", "ビジネス", "カジュアル" };
        private const string c_separator = " to ";

        private string m_pair = "English to Japanese";
        private string m_style = Styles[0];

        internal static string[] Split(string pair)
        {
            return (pair ?? "").Split(new string[] { c_separator }, StringSplitOptions.None);
        }

        private static int LanguageIndex(string language)
        {
            for (int i = 0; i < Languages.GetLength(0); i++)
            {
                if (Languages[i, 0] == language)
                    return i;
            }
            return -1;
        }

        public void SetEnginePair(string bstrPair)
        {
            m_pair = bstrPair;
        }

        public string SyncTranslate(string bstrSrc)
        {
            if (IsEngineAvailable(m_pair) == 0)
                throw new COMException("The pair is not installed: " + m_pair);
            return string.Format("[{0}/{1}] {2}", GetUILanguagePair(m_pair, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_TRUE), m_style, bstrSrc);
        }

        public void EditCommonPreferences()
        {
            Console.WriteLine("EditCommonPreferences");
        }

        public int IsEngineAvailable(string bstrPair)
        {
            return Array.IndexOf(InstalledPairs, bstrPair) >= 0 ? 1 : 0;
        }

        public string GetEngineName(string bstrPair)
        {
            string[] parts = Split(bstrPair);
            return parts.Length == 2 && (parts[0] == "English" || parts[1] == "English") && (parts[0] == "Japanese" || parts[1] == "Japanese") ? "ExJ" : "Multi";
        }

        public string SyncTranslateForWord(string bstrSrc)
        {
            return SyncTranslate(bstrSrc);
        }

        public object GetAllLanguagePairs(ALLOWCROSSENGINE cross)
        {
            List<string> pairs = new List<string>();
            for (int i = 0; i < Languages.GetLength(0); i++)
            {
                for (int j = 0; j < Languages.GetLength(0); j++)
                {
                    string pair = Languages[i, 0] + c_separator + Languages[j, 0];
                    if (i != j && IsEngineAvailable(pair) != 0)
                        pairs.Add(pair);
                }
            }
            return pairs.ToArray();
        }

        public string GetUILanguageName(string language, UILANGUAGETYPE type, UILANGUAGESHORTCUT shortcut)
        {
            int index = LanguageIndex(language);
            string name = index < 0 ? language : Languages[index, shortcut == UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_TRUE ? 2 : 1];
            switch (type)
            {
                case UILANGUAGETYPE.UILANGUAGE_LANGUAGE_FROM:
                    return name + "から";
                case UILANGUAGETYPE.UILANGUAGE_LANGUAGE_TO:
                    return name + "へ";
                default:
                    return name;
            }
        }

        public string GetUILanguagePair(string pair, UILANGUAGESHORTCUT shortcut)
        {
            string[] parts = Split(pair);
            if (parts.Length != 2)
                return pair;
            string separator = shortcut == UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_TRUE ? "→" : "から";
            return GetUILanguageName(parts[0], UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, shortcut) + separator
                + GetUILanguageName(parts[1], UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, shortcut);
        }

        public Array GetPrefsNames(string pair)
        {
            return IsEngineAvailable(pair) == 0 ? null : (string[])Styles.Clone();
        }

        public Array GetUIPrefsNames2(string pair, object prefsNames)
        {
            Array names = (Array)prefsNames;
            string[] ui = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                int index = Array.IndexOf(Styles, names.GetValue(i));
                ui[i] = index < 0 ? (string)names.GetValue(i) : UIStyles[index];
            }
            return ui;
        }

        public void SetEnginePairAndPrefs(string pair, string prefsName)
        {
            m_pair = pair;
            m_style = prefsName;
        }

        public string GetCurrentEnginePair()
        {
            return m_pair;
        }

        public string GetCurrentEngine()
        {
            return GetEngineName(m_pair);
        }

        public int LookupTouchWord(string word, string hyphenated, string sentence, out string lookedUp)
        {
            lookedUp = null;
            if (string.IsNullOrEmpty(word) || IsEngineAvailable(m_pair) == 0)
                return 0;
            lookedUp = word.ToLowerInvariant();
            return 1;
        }

        public void GetDefaultFontName(string pair, out string sourceFont, out string targetFont)
        {
            string[] parts = Split(pair);
            if (parts.Length != 2)
                throw new ArgumentException("Not a language pair: " + pair);
            sourceFont = parts[0] == "Japanese" ? "MS UI Gothic" : "Arial";
            targetFont = parts[1] == "Japanese" ? "MS UI Gothic" : "Arial";
        }

        public void LaunchKoryaApplet(string progID, int command, string text, string pair)
        {
            Console.WriteLine("LaunchKoryaApplet {0} {1} [{2}] [{3}]", progID, command, text, pair);
        }

        public void LaunchKoryaAppletEx(string progID, int command, string text, string pair, string style)
        {
            Console.WriteLine("LaunchKoryaAppletEx {0} {1} [{2}] [{3}] [{4}]", progID, command, text, pair, style);
        }

        public void ShowTranslationStyleManager(int hwnd, int flags, string pair, string style)
        {
            Console.WriteLine("ShowTranslationStyleManager [{0}] [{1}]", pair, style);
        }

        public void EditProductPreferences()
        {
            Console.WriteLine("EditProductPreferences");
        }
    }
}
