// Example for DalleTia.MultiDictionaryBrowser: the user-dictionary entry dialog for "box" (English
// to Japanese). Type the translation and press OK; the browser window then lists the entries of the
// user dictionary.
using System;
using System.Windows.Forms;
using DalleTia.MultiDictionaryBrowser;
using EntryHelperLib;
using SolviDex;

namespace EntryDialogExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            XlateHelperClass xlate = new XlateHelperClass();
            xlate.SetEnginePair(args.Length > 0 ? args[0] : "English to Japanese");
            DictionaryEntryHelperClass helper = new DictionaryEntryHelperClass();
            MultiDBForm browser = new MultiDBForm(xlate, helper);
            new EntryForm(xlate, helper, browser, null, "box").ShowDialog();
            foreach (Entry entry in browser.Entries)
                Console.WriteLine("{0}: {1} -> {2} {3}", entry.LanguagePair, entry.UISource, entry.UITarget, entry.Source.InflectionPattern);
            Application.Run(browser);
        }
    }
}
