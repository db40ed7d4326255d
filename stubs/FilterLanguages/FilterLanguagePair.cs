// Stand-in for the engine's language filter (FILTERLANGUAGESLib), which is not here. It reports
// the installed pairs and languages of the engine stand-in (SolviDex.XlateHelperClass).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using SolviDex;

namespace FILTERLANGUAGESLib
{
    [ComImport, Guid("6C1C3E5E-33C5-4B43-9D6A-0C2D3F3A1B02"), CoClass(typeof(FilterLanguagePairClass))]
    public interface FilterLanguagePair
    {
        Array GetFilteringLanguagePairs();
        Array GetFilteringLanguages();
        int IsExJFullSpec();
    }

    public class FilterLanguagePairClass : FilterLanguagePair
    {
        public Array GetFilteringLanguagePairs()
        {
            return (string[])XlateHelperClass.InstalledPairs.Clone();
        }

        /// <summary>Every language that is the source or the target of an installed pair.</summary>
        public Array GetFilteringLanguages()
        {
            List<string> languages = new List<string>();
            for (int i = 0; i < XlateHelperClass.Languages.GetLength(0); i++)
            {
                string language = XlateHelperClass.Languages[i, 0];
                foreach (string pair in XlateHelperClass.InstalledPairs)
                {
                    if (Array.IndexOf(XlateHelperClass.Split(pair), language) >= 0)
                    {
                        languages.Add(language);
                        break;
                    }
                }
            }
            return languages.ToArray();
        }

        /// <summary>1 when both directions of English and Japanese are installed.</summary>
        public int IsExJFullSpec()
        {
            return Array.IndexOf(XlateHelperClass.InstalledPairs, "English to Japanese") >= 0
                && Array.IndexOf(XlateHelperClass.InstalledPairs, "Japanese to English") >= 0 ? 1 : 0;
        }
    }
}
