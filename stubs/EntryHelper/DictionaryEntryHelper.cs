// Stand-in for the dictionary entry engine (EntryHelperLib.DictionaryEntryHelperClass), which is
// not here. It offers inflection patterns, genders and inflected forms for a noun of the source
// language (English: "(Add -s)" gives "box", "boxs"; "(Add -es)" gives "box", "boxes"), updates
// the user dictionary with a result and a reason, and raises the change event for each update.
// The import events are declared as the engine has them.
using System;
using System.Collections.Generic;

namespace EntryHelperLib
{
    public enum EHUpdateResult
    {
        EH_UPDATE_OK = 0,
        EH_UPDATE_INVALID_ENTRY = 1
    }

    public delegate void DictionaryEntryChangedEventHandler(string dictName,
        string oldSource, string oldSourcePlural, string oldSourcePOS, string oldSourcePattern, string oldSourceGender,
        string oldTarget, string oldTargetPlural, string oldTargetPOS, string oldTargetPattern, string oldTargetGender,
        string newSource, string newSourcePlural, string newSourcePOS, string newSourcePattern, string newSourceGender,
        string newTarget, string newTargetPlural, string newTargetPOS, string newTargetPattern, string newTargetGender);
    public delegate void StartImportEventHandler(int nTotal);
    public delegate void ProgressImportEventHandler(int nImport);
    public delegate void DoneImportEventHandler();

    public class DictionaryEntryHelperClass
    {
        private static readonly string[] s_englishEndingsEs = { "s", "x", "z", "ch", "sh" };

        public event DictionaryEntryChangedEventHandler DictionaryEntryChanged;
        public event StartImportEventHandler StartImport;
        public event ProgressImportEventHandler ProgressImport;
        public event DoneImportEventHandler DoneImport;

        private static string Source(string pair)
        {
            return pair.Split(new string[] { " to " }, StringSplitOptions.None)[0];
        }

        /// <summary>Patterns for the word, the likeliest first; none for an empty word.</summary>
        public object GetSourcePattern(string engine, string pair, string word, string pos, string gender)
        {
            if (string.IsNullOrEmpty(word))
                return new string[0];
            if (Source(pair) == "English")
            {
                bool es = Array.Exists(s_englishEndingsEs, e => word.EndsWith(e, StringComparison.OrdinalIgnoreCase));
                return es ? new[] { "(Add -es)", "(Add -s)", "(Singular Only)", "(Singular=Plural)" }
                          : new[] { "(Add -s)", "(Add -es)", "(Singular Only)", "(Singular=Plural)" };
            }
            if (gender == null)
                return new string[0];
            return new[] { "(Normal)", "(Invariable)", "(Singular Only)" };
        }

        /// <summary>Singular and plural of the word under the pattern.</summary>
        public object GetSourceInflectWord(string engine, string pair, string word, string pos, string gender, string pattern)
        {
            switch ((pattern ?? "").Trim())
            {
                case "(Add -s)":
                case "(Normal)":
                    return new[] { word, word + "s" };
                case "(Add -es)":
                    return new[] { word, word + "es" };
                case "(Singular=Plural)":
                case "(Invariable)":
                    return new[] { word, word };
                case "(Singular Only)":
                    return new[] { word };
                default:
                    return new string[0];
            }
        }

        public object GetSourceGender(string engine, string pair, string word, string pos)
        {
            return Genders(Source(pair), word);
        }

        public object GetTargetGender(string engine, string pair, string word, string pos)
        {
            return Genders(pair.Substring(pair.LastIndexOf(' ') + 1), word);
        }

        private static string[] Genders(string language, string word)
        {
            if (string.IsNullOrEmpty(word))
                return new string[0];
            switch (language)
            {
                case "German":
                    return new[] { "Masculine", "Feminine", "Neuter" };
                case "French":
                case "Italian":
                case "Spanish":
                case "Portuguese":
                    return new[] { "Masculine", "Feminine" };
                default:
                    return new string[0];
            }
        }

        /// <summary>
        /// Replaces the old entry of the user dictionary by the new one (an empty old source adds,
        /// an empty new source removes). An entry without a target is refused with its reason.
        /// </summary>
        public EHUpdateResult UpdateUserDictionary(string dictName,
            string oldSource, string oldSourcePlural, string oldSourcePOS, string oldSourcePattern, string oldSourceGender,
            string oldTarget, string oldTargetPlural, string oldTargetPOS, string oldTargetPattern, string oldTargetGender,
            string newSource, string newSourcePlural, string newSourcePOS, string newSourcePattern, string newSourceGender,
            string newTarget, string newTargetPlural, string newTargetPOS, string newTargetPattern, string newTargetGender,
            out string reason)
        {
            reason = null;
            if (!string.IsNullOrEmpty(newSource) || !string.IsNullOrEmpty(newTarget))
            {
                if (string.IsNullOrEmpty(newSource))
                    reason = "原語が入力されていません。";
                else if (string.IsNullOrEmpty(newTarget))
                    reason = "訳語が入力されていません。";
            }
            if (reason != null)
                return EHUpdateResult.EH_UPDATE_INVALID_ENTRY;

            DictionaryEntryChangedEventHandler handler = DictionaryEntryChanged;
            if (handler != null)
                handler(dictName, oldSource, oldSourcePlural, oldSourcePOS, oldSourcePattern, oldSourceGender,
                    oldTarget, oldTargetPlural, oldTargetPOS, oldTargetPattern, oldTargetGender,
                    newSource, newSourcePlural, newSourcePOS, newSourcePattern, newSourceGender,
                    newTarget, newTargetPlural, newTargetPOS, newTargetPattern, newTargetGender);
            return EHUpdateResult.EH_UPDATE_OK;
        }
    }
}
