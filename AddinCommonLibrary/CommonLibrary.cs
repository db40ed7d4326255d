/*
 * Wraps a set of COM translation helpers for an add-in. It keeps the current engine pair, source
 * language, target language and translation style, and loads and saves them under a registry
 * subkey chosen by the caller. It hands these to the host as parallel arrays of internal names and
 * display names. It also launches the helper applets, a cancel dialog, speech and help, and each
 * launcher returns false instead of throwing when it fails. A 500 ms dispatcher timer drives touch
 * mode: on each tick it reads the text under the mouse through the touch library, or through Excel
 * or UI Automation when that yields nothing new, and sends it to the open touch window.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using SolviDex;
using FILTERLANGUAGESLib;
using TAROHELPERLib;
using Microsoft.Win32;
using Panel.DictionaryBrowserLight;
using Panel.TranslatorAssistantLight;
using MessageFilter.MessageFilterLib;
using LOGICALTECHTOUCHLIBLib;
using System.Windows.Automation;
using System.Windows.Automation.Text;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using ExcelHelper;

namespace AddinCommonLibrary
{
    /// <summary>
    /// Expected order of use: LoadEngineStatus fills the pair, languages and style from the
    /// registry or from defaults. InitializeEngines then builds the engine lists and may replace an
    /// unavailable pair, and InitializeStyles reads the styles for the chosen pair. The count,
    /// index and name members read arrays that stay null until InitializeEngines or
    /// InitializeStyles has run, so calling them earlier throws.
    /// </summary>
    public class CommonLibrary
    {
        /// <summary>
        /// ProgIDs passed to LaunchKoryaAppletEx to pick which applet opens; the agent ProgID is
        /// only checked for registration.
        /// </summary>
        const string fProgID_TranslationAssistantLight = "K18TranslatorAssistantLight.Application";
        const string fProgID_DictionaryBrowserLight = "K18DictionaryBrowserLight.Application";
        const string fProgID_SearchTranslator = "K18SearchTranslator.Application";
        const string fProgID_TranslationStyleManager = "K18TranslationStyleManager.Application";
        const string fProgID_Agent = "K18Agent.LVSpeech";
        const string fProgID_TranslationAssistant = "K18TranslationAssistant.Application";
        const string fStatusRegistryKey = @"Software\DalleTia_Corp\KoryaV18\Addin2007";
        const string fEngiePairName = "EnginePair";
        const string fEngieSourceName = "EngineSource";
        const string fEngieTargetName = "EngineTarget";
        const string fEngieStyleName = "EngineStyle";
        const string fHelpInfoKey = @"SOFTWARE\DalleTia_Corp\KoryaV18";
        const string fHelpInfoName = "InstallFolder";
        const string c_execTranslatorAssistantLight = @"\K18TranslatorAssistantLightApp.exe";

        XlateHelper fXlateHelper;
        FilterLanguagePair fFilterLang;
        VBAHelper fVBAHelper;
        HelperCom fTaroHelper;
        /// <summary>
        /// Starts true. SyncTranslate sets it to false, and it goes back to true only when that
        /// translation throws or IsCancel reports a cancel.
        /// </summary>
        bool g_TranslationOK;
        /// <summary>
        /// Engine pairs have the form "&lt;source&gt; to &lt;target&gt;", e.g. "English to
        /// Japanese". EnginePairToSourceTarget splits them at the first and last space, and the
        /// source and target setters rebuild them with " to ".
        /// </summary>
        string fEnginePair;
        string fSourceLanguage;
        string fTargetLanguage;
        string fEngineStyle;
        /// <summary>
        /// Internal names from the filter library or from the Ex-J defaults. The pair, source and
        /// target display arrays below are filled in the same order, so a selected index means the
        /// same entry in both.
        /// </summary>
        Array fEnginePairs;
        Array fSourceLanguages;
        Array fTargetLanguages;
        Array fEngineStyles;
        Array fEnginePairsUI;
        Array fSourceLanguagesUI;
        Array fTargetLanguagesUI;
        Array fEngineStylesUI;
        /// <summary>
        /// Restarted by its own tick handler; it runs only while SetTouch(true) is in effect.
        /// </summary>
        DispatcherTimer panelTimer;
        LogicalTechTouchLib m_TouchLib;
        /// <summary>
        /// A 10x10 box around the last point that was read. While the mouse stays inside it,
        /// WatchByTouch does nothing. SetTouch makes it zero-sized, so the first tick never
        /// matches.
        /// </summary>
        Rectangle m_LastTouchRect;
        /// <summary>
        /// Last sentence, looked-up word, pair and style that were sent to a touch window; a new
        /// request goes out only if one of them differs.
        /// </summary>
        string m_lastTouchSentence;
        string m_lastTouchWord;
        string m_lastTouchLangPair;
        string m_lastTouchTranStyle;
        WATCHCOMMAND m_watchCommand;
        bool m_watch;
        /// <summary>
        /// Set by the touch windows' mouse-enter and mouse-leave events so the timer skips reading
        /// while the pointer is over a touch window.
        /// </summary>
        bool fMouseOnTouchForm;
        DictionaryBrowserLightForm fTouchLookupForm;
        TranslationAssistantLightForm fTouchTranslationForm;
        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int x;
            public int y;
        }
        AddinExcelHelper fexcelhelper;
        /// <summary>
        /// Process name given to ShowWatchForm. GetElement uses it to find the window to read with
        /// UI Automation, and it is compared with "EXCEL" to choose the Excel helper.
        /// </summary>
        string currentname;

        /// <summary>
        /// Creates the COM helpers and the timer but does not start the timer; touch mode starts
        /// only through SetTouch(true).
        /// </summary>
        public CommonLibrary()
        {
            fXlateHelper = new XlateHelper();
            fFilterLang = new FilterLanguagePair();
            fVBAHelper = new VBAHelper();
            fTaroHelper = new HelperCom();
            g_TranslationOK = true;
            panelTimer = new DispatcherTimer();
            panelTimer.Tick += new EventHandler(panelTimer_Tick);
            panelTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            fexcelhelper = new AddinExcelHelper();
        }

        /// <summary>
        /// Stops the timer while WatchByTouch runs and starts it again afterwards, so the next tick
        /// comes about 500 ms after this one finishes.
        /// </summary>
        void panelTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                panelTimer.Stop();
                if (!fMouseOnTouchForm && m_watch)
                {
                    WatchByTouch();
                }
                panelTimer.Start();
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Turning watching on creates and initializes the touch library once. It then clears the
        /// last box and the last-sent values, so the next tick sends whatever is under the mouse
        /// even if it matches the previous session. Turning watching off only stops the timer and
        /// keeps the library object.
        /// </summary>
        public void SetTouch(bool watch)
        {
            try
            {
                m_watch = watch;
                if (watch)
                {
                    if (m_TouchLib == null)
                    {
                        m_TouchLib = new LogicalTechTouchLib();
                        m_TouchLib.Initialize();
                    }
                    fMouseOnTouchForm = false;
                    m_LastTouchRect.X = 0;
                    m_LastTouchRect.Y = 0;
                    m_LastTouchRect.Width = 0;
                    m_LastTouchRect.Height = 0;
                    m_lastTouchSentence = string.Empty;
                    m_lastTouchWord = string.Empty;
                    m_lastTouchLangPair = string.Empty;
                    m_lastTouchTranStyle = string.Empty;
                    panelTimer.Start();
                }
                else
                {
                    panelTimer.Stop();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
       
        /// <summary>
        /// Runs once per tick. It returns early while the mouse is within the last 10x10 box.
        /// Otherwise it asks the touch library for text at the pointer, and if that gives nothing
        /// new it falls back to Excel or UI Automation on the window of currentname. Any text found
        /// loses a trailing vertical tab and goes to the translation or lookup window. All
        /// exceptions, including those from the fallback, are swallowed so the timer keeps running.
        /// </summary>
        public void WatchByTouch()
        {
            try
            {
                bool found = false;
                // LogicalTechTouchLib Command Touch 
                string s = "";

                if (m_TouchLib == null)
                {
                    return;
                }

                Point mousePoint = System.Windows.Forms.Control.MousePosition;
                if (m_LastTouchRect.Contains(mousePoint))
                {
                    return;
                }
                // Example: a mouse at (100, 200) gives X 95, Y 195, width 10 and height 10.
                // Rectangle.Contains excludes the right and bottom edges, so later ticks return
                // early for X 95..104 and Y 195..204.
                m_LastTouchRect.X = mousePoint.X - 5;
                m_LastTouchRect.Y = mousePoint.Y - 5;
                m_LastTouchRect.Width = 10;
                m_LastTouchRect.Height = 10;
                int Left, Top, Right, Bottom;

                string szTouchKey, szTouchHyphenated, szTouchSentence;
                // Both modes make the same GetText call with the current pair and style; translate
                // uses only the sentence, and lookup uses the key, hyphenated and sentence
                // strings.
                switch (m_watchCommand)
                {
                    case WATCHCOMMAND.TRANSLATE:
                        m_TouchLib.GetText(fEnginePair, fEngineStyle, mousePoint.X, mousePoint.Y, out Left, out Top, out Right, out Bottom, out szTouchKey, out szTouchHyphenated, out szTouchSentence);
                        if ((szTouchSentence != null) && (szTouchSentence != string.Empty))
                        {
                            // Translate sends only when the sentence, pair or style has changed. A
                            // repeat leaves found false, which lets the fallback below run too.
                            if ((szTouchSentence != m_lastTouchSentence) || (m_lastTouchLangPair != fEnginePair) || (m_lastTouchTranStyle != fEngineStyle))
                            {
                                m_lastTouchSentence = szTouchSentence;
                                m_lastTouchLangPair = fEnginePair;
                                m_lastTouchTranStyle = fEngineStyle;
                                s = szTouchSentence;
                                found = true;
                            }
                        }
                        break;
                    case WATCHCOMMAND.LOOKUP:
                        m_TouchLib.GetText(fEnginePair, fEngineStyle, mousePoint.X, mousePoint.Y, out Left, out Top, out Right, out Bottom, out szTouchKey, out szTouchHyphenated, out szTouchSentence);
                        // Lookup needs all three strings. A trailing period is cut from the key
                        // and from the hyphenated form, so "word." is looked up as "word".
                        if (!string.IsNullOrEmpty(szTouchKey) && !string.IsNullOrEmpty(szTouchHyphenated) && !string.IsNullOrEmpty(szTouchSentence))
                        {
                            if (szTouchKey.EndsWith("."))
                            {
                                szTouchKey = szTouchKey.Substring(0, szTouchKey.Length - 1);
                            }
                            if (szTouchHyphenated.EndsWith("."))
                            {
                                szTouchHyphenated = szTouchHyphenated.Substring(0, szTouchHyphenated.Length - 1);
                            }
                            // found is set as soon as the three strings exist, so the raw key is
                            // sent even when the lookup fails or repeats; only a new, non-empty
                            // lookup result replaces it.
                            s = szTouchKey;
                            found = true;
                            fXlateHelper.SetEnginePairAndPrefs(fEnginePair, fEngineStyle);
                            string lookedupString;
                            // The helper gets the current pair and style first so the lookup uses
                            // them; a nonzero result with non-empty text counts as a hit.
                            int lookupresult = fXlateHelper.LookupTouchWord(szTouchKey, szTouchHyphenated, szTouchSentence, out lookedupString);
                            if (lookupresult != 0 && !string.IsNullOrEmpty(lookedupString))
                            {
                                if((lookedupString != m_lastTouchWord) || (m_lastTouchLangPair != fEnginePair) || (m_lastTouchTranStyle != fEngineStyle))
                                {
                                    m_lastTouchWord = lookedupString;
                                    m_lastTouchLangPair = fEnginePair;
                                    m_lastTouchTranStyle = fEngineStyle;
                                    s = lookedupString;
                                }
                            }
                        }
                        break;
                }
                // Fallback path: GetElement takes the main window of a process named currentname.
                // If none is running, the index throws and the catch ends this tick.
                if (!found)
                {
                    Point point = Cursor.Position;
                    AutomationElement automationElement = GetElement(currentname);
                    if (automationElement != null)
                    {
                        if (currentname == "EXCEL")
                        {
                            int lookup;
                            // The Excel helper takes 1 for lookup and 0 for translate.
                            if (m_watchCommand== WATCHCOMMAND.LOOKUP)
                            {
                                lookup = 1;
                            }else
                            {
                                lookup = 0;
                            }
                            s = fexcelhelper.GetTouchWord(lookup, point.X, point.Y);
                        }
                        else
                        {
                            object obj;
                            // Other hosts are read through the UI Automation text pattern. Windows
                            // without that pattern leave s empty, and nothing is sent.
                            if (automationElement.TryGetCurrentPattern(TextPattern.Pattern, out obj))
                            {
                                TextPattern textPattern = (TextPattern)obj;
                                TextPatternRange textPatternRange = textPattern.RangeFromPoint(new System.Windows.Point(point.X, point.Y));
                                if (textPatternRange != null)
                                {
                                    // Translate reads the whole paragraph at the point, and lookup
                                    // reads only the word.
                                    switch (m_watchCommand)
                                    {
                                        case WATCHCOMMAND.TRANSLATE:
                                            textPatternRange.ExpandToEnclosingUnit(TextUnit.Paragraph);
                                            break;
                                        case WATCHCOMMAND.LOOKUP:
                                            textPatternRange.ExpandToEnclosingUnit(TextUnit.Word);
                                            break;
                                    }
                                    // -1 asks for the whole range with no length limit.
                                    s = textPatternRange.GetText(-1);
                                }
                            }
                        }
                        // Text from either fallback counts only when it is non-empty.
                        if (s.Length > 0)
                        {
                            found = true;
                        }
                    }
                }
                if (found)
                {
                    // Only one trailing vertical tab is removed.
                    if (s.EndsWith("\v"))
                    {
                        s = s.Substring(0, s.Length - 1);
                    }
                    switch (m_watchCommand)
                    {
                        case WATCHCOMMAND.TRANSLATE:
                            TranslateTouchCommand(s);
                            break;
                        case WATCHCOMMAND.LOOKUP:
                            LookupTouchCommand(s);
                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Returns the automation element for the main window of the first entry GetProcessesByName
        /// gives for that name; with no matching process the index throws.
        /// </summary>
        static AutomationElement GetElement(string programname)
        {
            Process[] processes = Process.GetProcessesByName(programname);
            return AutomationElement.FromHandle(processes[0].MainWindowHandle);
        }

        /// <summary>
        /// When the translation window is not open (field null), this call throws and the exception
        /// is ignored, so nothing is shown.
        /// </summary>
        void TranslateTouchCommand(String text)
        {
            try
            {
                fTouchTranslationForm.SetCommandParam(0, text, fEnginePair, fEngineStyle);
            }
            catch
            {
            }
        }

        void LookupTouchCommand(String text)
        {
            try
            {
                fTouchLookupForm.SetCommandParam(0, text, fEnginePair, fEngineStyle);
            }
            catch
            {
            }
        }

        /// <summary>
        /// command 1 selects translate mode, and every other value selects lookup. WatchByTouch
        /// branches on this mode on every tick.
        /// </summary>
        public void ShowWatchForm(int command, string currentprogram)
        {
            currentname = currentprogram;
            
            if (command == 1)
            {
                m_watchCommand = WATCHCOMMAND.TRANSLATE;
                ShowTouchTranslationForm();
            }
            else
            {
                m_watchCommand = WATCHCOMMAND.LOOKUP;
                ShowTouchLookupForm();
            }
        }

        /// <summary>
        /// Hides both touch windows without closing them, so their fields stay set and a later show
        /// reuses them.
        /// </summary>
        public void HideWatchForm()
        {
            HideTouchTranslationForm();
            HideTouchLookupForm();
        }

        /// <summary>
        /// Creates the window and wires its events only the first time; later calls reuse it and
        /// only reset the icon, title and visibility.
        /// </summary>
        void ShowTouchTranslationForm()
        {
            try
            {
                if (fTouchTranslationForm == null)
                {
                    fTouchTranslationForm = new TranslationAssistantLightForm();
                    if (fTouchTranslationForm == null)
                    {
                        return;
                    }
                    fTouchTranslationForm.FormClosed += new FormClosedEventHandler(fTouchTranslationForm_FormClosed);
                    fTouchTranslationForm.TouchMouseEnter += new EventHandler(fTouchTranslationForm_TouchMouseEnter);
                    fTouchTranslationForm.TouchMouseLeave += new EventHandler(fTouchTranslationForm_TouchMouseLeave);
                }
                fTouchTranslationForm.Icon = AddinCommonLibrary.Properties.Resources.TouchIcon;
                fTouchTranslationForm.Text = "タッチ翻訳";
                fTouchTranslationForm.Show();
            }
            catch (Exception theException)
            {
                MessageBox.Show(theException.ToString());
            }
        }

        void fTouchTranslationForm_TouchMouseEnter(object sender, EventArgs e)
        {
            fMouseOnTouchForm = true;
        }

        void fTouchTranslationForm_TouchMouseLeave(object sender, EventArgs e)
        {
            fMouseOnTouchForm = false;
        }

        /// <summary>
        /// Closing the window drops the reference so the next show creates a new one. It also stops
        /// watching and hides the other touch window.
        /// </summary>
        void fTouchTranslationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            fTouchTranslationForm = null;
            SetTouch(false);
            HideWatchForm();
        }

        public void HideTouchTranslationForm()
        {
            if (fTouchTranslationForm != null)
            {
                fTouchTranslationForm.Hide();
            }
        }

        /// <summary>
        /// Works like ShowTouchTranslationForm but has no try block, so failures reach the caller.
        /// </summary>
        void ShowTouchLookupForm()
        {
            if (fTouchLookupForm == null)
            {
                fTouchLookupForm = new DictionaryBrowserLightForm();
                if (fTouchLookupForm == null)
                {
                    return;
                }
                fTouchLookupForm.FormClosed += new FormClosedEventHandler(TouchLookupForm_FormClosed);
                fTouchLookupForm.TouchMouseEnter += new EventHandler(TouchForm_MouseEnter);
                fTouchLookupForm.TouchMouseLeave += new EventHandler(TouchForm_MouseLeave);
            }
            fTouchLookupForm.Icon = AddinCommonLibrary.Properties.Resources.TouchIcon;
            fTouchLookupForm.Text = "タッチ辞書引き";
            fTouchLookupForm.Show();
        }

        void TouchForm_MouseEnter(object sender, EventArgs e)
        {
            fMouseOnTouchForm = true;
        }

        void TouchForm_MouseLeave(object sender, EventArgs e)
        {
            fMouseOnTouchForm = false;
        }

        void TouchLookupForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            fTouchLookupForm = null;
            SetTouch(false);
            HideWatchForm();
        }

        /// <summary>
        /// Always returns true; failures from Hide are swallowed.
        /// </summary>
        public bool HideTouchLookupForm()
        {
            try
            {
                if (fTouchLookupForm != null)
                {
                    fTouchLookupForm.Hide();
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Splits fEnginePair at its first and last space. Example: "English to Japanese" has
        /// spaces at 7 and 10, giving source "English" (characters 0..6) and target "Japanese"
        /// (from 11 on). A pair with no space makes IndexOf return -1, and Substring then throws.
        /// </summary>
        void EnginePairToSourceTarget()
        {
            int index = fEnginePair.IndexOf(' ');
            fSourceLanguage = fEnginePair.Substring(0, index);
            index = fEnginePair.LastIndexOf(' ');
            fTargetLanguage = fEnginePair.Substring(index + 1);
        }

        /// <summary>
        /// Builds the pair and language lists and their display names, then makes sure fEnginePair
        /// names an available engine. The branch depends on the pair count: more than two tries
        /// every source-target combination, exactly two tries both pairs, one forces that pair, and
        /// none clears everything. It tests the pair loaded by LoadEngineStatus and returns false
        /// only if something throws.
        /// </summary>
        public bool InitializeEngines(bool isExJonly)
        {
            try
            {
                // The Ex-J list has two pairs, so it always takes the two-pair branch below; the
                // source and target lists hold the same two languages.
                if (isExJonly)
                {
                    // Ex-J Only.
                    fEnginePairs = Array.CreateInstance(typeof(string), 2);
                    fSourceLanguages = Array.CreateInstance(typeof(string), 2);
                    fTargetLanguages = Array.CreateInstance(typeof(string), 2);
                    fEnginePairs.SetValue("English to Japanese", 0);
                    fEnginePairs.SetValue("Japanese to English", 1);
                    fSourceLanguages.SetValue("English", 0);
                    fSourceLanguages.SetValue("Japanese", 1);
                    fTargetLanguages.SetValue("English", 0);
                    fTargetLanguages.SetValue("Japanese", 1);
                }
                else
                {
                    // Fill-In Engines
                    fEnginePairs = fFilterLang.GetFilteringLanguagePairs();
                    // Source and target lists come from the same call, so both hold every filtered
                    // language.
                    fSourceLanguages = fFilterLang.GetFilteringLanguages();
                    fTargetLanguages = fFilterLang.GetFilteringLanguages();
                }

                if (fEnginePairs.Length > 2)
                {
                    // Make UI
                    int i = 0;
                    int j = 0;
                    int k = 0;
                    fSourceLanguagesUI = Array.CreateInstance(typeof(string), fSourceLanguages.Length);
                    foreach (string ss in fSourceLanguages)
                    {
                        fSourceLanguagesUI.SetValue(fXlateHelper.GetUILanguageName(ss, UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), i);
                        i++;
                    }
                    fTargetLanguagesUI = Array.CreateInstance(typeof(string), fTargetLanguages.Length);
                    foreach (string ss in fTargetLanguages)
                    {
                        fTargetLanguagesUI.SetValue(fXlateHelper.GetUILanguageName(ss, UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), j);
                        j++;
                    }
                    fEnginePairsUI = Array.CreateInstance(typeof(string), fEnginePairs.Length);
                    foreach (string ss in fEnginePairs)
                    {
                        fEnginePairsUI.SetValue(fXlateHelper.GetUILanguagePair(ss, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), k);
                        k++;
                    }

                    // When the stored pair is available, source and target keep their loaded
                    // values and nothing below runs.
                    if (fXlateHelper.IsEngineAvailable(fEnginePair) == 0)
                    {
                        // Engine Pair may not be installed.
                        // Find Available Pair.
                        foreach (string source in fSourceLanguages)
                        {
                            // Every source-target combination is tried in list order, including a
                            // language paired with itself, and the first available one is kept
                            // with its languages. If none is available, fEnginePair is left at the
                            // last combination tried and the method still returns true.
                            foreach (string target in fTargetLanguages)
                            {
                                fEnginePair = source + " to " + target;
                                if (fXlateHelper.IsEngineAvailable(fEnginePair) != 0)
                                {
                                    // Found.
                                    fSourceLanguage = source;
                                    fTargetLanguage = target;
                                    return true;
                                }
                            }
                        }
                    }
                }

                else if (fEnginePairs.Length == 2)
                {
                    // Make UI
                    int i = 0;
                    int j = 0;

                    fSourceLanguagesUI = Array.CreateInstance(typeof(string), fSourceLanguages.Length);
                    foreach (string ss in fSourceLanguages)
                    {
                        fSourceLanguagesUI.SetValue(fXlateHelper.GetUILanguageName(ss, UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), i);
                        i++;
                    }
                    fTargetLanguagesUI = Array.CreateInstance(typeof(string), fTargetLanguages.Length);
                    foreach (string ss in fTargetLanguages)
                    {
                        fTargetLanguagesUI.SetValue(fXlateHelper.GetUILanguageName(ss, UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), j);
                        j++;
                    }
                    // Display names for exactly two pairs, at the same indexes as fEnginePairs.
                    fEnginePairsUI = Array.CreateInstance(typeof(string), 2);
                    fEnginePairsUI.SetValue(fXlateHelper.GetUILanguagePair((string)fEnginePairs.GetValue(0), UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), 0);
                    fEnginePairsUI.SetValue(fXlateHelper.GetUILanguagePair((string)fEnginePairs.GetValue(1), UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), 1);

                    if (fXlateHelper.IsEngineAvailable(fEnginePair) == 0)
                    {
                        // Engine Pair may not be installed.
                        // Find Available Pair.
                        // Check Ex-J.
                        foreach (string pair in fEnginePairs)
                        {
                            // An unavailable stored pair is replaced by the first available one of
                            // the two, and the languages are taken from it. If neither is
                            // available, the stored pair and languages stay.
                            if (fXlateHelper.IsEngineAvailable(pair) != 0)
                            {
                                // Found.
                                fEnginePair = pair;
                                EnginePairToSourceTarget();
                                break;
                            }
                        }
                    }
                }

                else if (fEnginePairs.Length == 1)
                {
                    // A single pair is used no matter what was stored.
                    fEnginePairsUI = Array.CreateInstance(typeof(string), 1);
                    fEnginePairsUI.SetValue(fXlateHelper.GetUILanguagePair((string)fEnginePairs.GetValue(0), UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE), 0);
                    fEnginePair = (string)fEnginePairs.GetValue(0);
                    EnginePairToSourceTarget();
                }

                else
                {
                    // Unexpected..
                    fEnginePairsUI = Array.CreateInstance(typeof(string), 0);
                    fEnginePair = "";
                    fSourceLanguage = "";
                    fTargetLanguage = "";
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the style names for the current pair; an unavailable pair gets two empty arrays.
        /// An empty stored style picks the first style, as after SetEnginePairIndex or a first
        /// load. If the engine lists no styles, GetValue(0) throws and the method returns false.
        /// </summary>
        public bool InitializeStyles()
        {
            try
            {
                if (fXlateHelper.IsEngineAvailable(fEnginePair) == 0)
                {
                    fEngineStyles = Array.CreateInstance(typeof(string), 0);
                    fEngineStylesUI = Array.CreateInstance(typeof(string), 0);
                }
                else
                {
                    fEngineStyles = fXlateHelper.GetPrefsNames(fEnginePair);
                    fEngineStylesUI = fXlateHelper.GetUIPrefsNames2(fEnginePair, fEngineStyles);
                    if (fEngineStyle == "")
                    {
                        fEngineStyle = (string)fEngineStyles.GetValue(0);
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Defaults are set before the registry read so they remain if the read fails, and each
        /// missing value falls back to its default. CreateSubKey creates the key when it is absent,
        /// so a first run reads only defaults.
        /// </summary>
        public void LoadEngineStatus(string subkey)
        {
            fEnginePair = "English to Japanese";
            fSourceLanguage = "English";
            fTargetLanguage = "Japanese";
            fEngineStyle = "";
            try
            {
                string locateKey = fStatusRegistryKey + @"\" + subkey;
                RegistryKey key = Registry.CurrentUser.CreateSubKey(locateKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                fEnginePair = (string)key.GetValue(fEngiePairName, fEnginePair);
                fSourceLanguage = (string)key.GetValue(fEngieSourceName, fSourceLanguage);
                fTargetLanguage = (string)key.GetValue(fEngieTargetName, fTargetLanguage);
                fEngineStyle = (string)key.GetValue(fEngieStyleName, fEngineStyle);
                key.Close();
            }
            catch
            {
                ;
            }
        }
       
        /// <summary>
        /// Releases the touch library and the translation helper COM objects before writing. After
        /// this, the instance's translation, lookup and touch calls work on released objects. The
        /// four values are written back under the same subkey LoadEngineStatus reads.
        /// </summary>
        public void SaveEngineStatus(string subkey)
        {
            try
            {
                if (m_TouchLib != null)
                {
                    Marshal.ReleaseComObject(m_TouchLib);
                }
                if (fXlateHelper != null)
                {
                    Marshal.ReleaseComObject(fXlateHelper);
                }
                string locateKey = fStatusRegistryKey + @"\" + subkey;
                RegistryKey key = Registry.CurrentUser.CreateSubKey(locateKey, RegistryKeyPermissionCheck.ReadWriteSubTree);
                key.SetValue(fEngiePairName, fEnginePair);
                key.SetValue(fEngieSourceName, fSourceLanguage);
                key.SetValue(fEngieTargetName, fTargetLanguage);
                key.SetValue(fEngieStyleName, fEngineStyle);
                key.Close();
            }
            catch
            {
                ;
            }
        }

        public string TranslationAssistantProgID
        {
            get { return fProgID_TranslationAssistant; }
        }

        /// <summary>
        /// Asks the helper on each read; 0 from IsEngineAvailable means unavailable.
        /// </summary>
        public bool EngineAvailable
        {
            get { return !(fXlateHelper.IsEngineAvailable(fEnginePair) == 0); }
        }

        /// <summary>
        /// True when the speech ProgID is registered; nothing is created.
        /// </summary>
        public bool AgentSpeechEnabled
        {
            get { return Type.GetTypeFromProgID(fProgID_Agent) != null; }
        }

        /// <summary>
        /// Exact, case-sensitive match on five internal language names.
        /// </summary>
        public bool IsDoubleBytesLanguage(string strLang)
        {
            if (strLang == "Japanese" || strLang == "Chinese" || strLang == "ChineseS" || strLang == "ChineseT" || strLang == "Korean")
            {
                return true;
            }
            return false;
        }

        public bool IsTranslationOK()
        {
            return g_TranslationOK;
        }

        /// <summary>
        /// Both outputs stay empty strings when the helper throws.
        /// </summary>
        public bool GetSharedFontName(out string SrcFont, out string DstFont)
        {
            SrcFont = "";
            DstFont = "";
            try
            {
                fXlateHelper.GetDefaultFontName(fEnginePair, out SrcFont, out DstFont);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public int EnginePairCount
        {
            get { return fEnginePairs.Length; }
        }

        /// <summary>
        /// Index of the current pair in fEnginePairs, or 0 when it is not in the list; the source,
        /// target and style getters below use the same fallback.
        /// </summary>
        public int SelectedEnginePair
        {
            get
            {
                int index = Array.IndexOf(fEnginePairs, fEnginePair);
                return index != -1 ? index : 0;
            }
        }

        /// <summary>
        /// Setting the pair directly does not update the source, target or style.
        /// </summary>
        public String CurrentEnginePair
        {
            get { return fEnginePair; }
            set { fEnginePair = value; }
        }

        public int EngineSourceCount
        {
            get { return fSourceLanguages.Length; }
        }

        public int SelectedEngineSource
        {
            get
            {
                int index = Array.IndexOf(fSourceLanguages, fSourceLanguage);
                return index != -1 ? index : 0;
            }
        }

        public String CurrentEngineSource
        {
            get { return fSourceLanguage; }
            set { fSourceLanguage = value; }
        }

        public int EngineTargetCount
        {
            get { return fTargetLanguages.Length; }
        }

        public int SelectedEngineTarget
        {
            get
            {
                int index = Array.IndexOf(fTargetLanguages, fTargetLanguage);
                return index != -1 ? index : 0;
            }
        }

        public String CurrentEngineTarget
        {
            get { return fTargetLanguage; }
            set { fTargetLanguage = value; }
        }

        /// <summary>
        /// The index follows the order of fEnginePairs, so it matches SelectedEnginePair and
        /// SetEnginePairIndex.
        /// </summary>
        public String GetEnginePairName(int index)
        {
            return (string)fEnginePairsUI.GetValue(index);
        }

        /// <summary>
        /// Clearing the style makes the next InitializeStyles pick the first style of the new pair.
        /// </summary>
        public void SetEnginePairIndex(int selectedIndex)
        {
            fEnginePair = (string)fEnginePairs.GetValue(selectedIndex);
            fEngineStyle = "";
            EnginePairToSourceTarget();
        }
        
        //Not need to init style
        public void SetEnginePairIndexOutlook(int selectedIndex)
        {
            // The current style stays as it is, even if it does not belong to the new pair.
            fEnginePair = (string)fEnginePairs.GetValue(selectedIndex);
            EnginePairToSourceTarget();
        }

        public String GetEngineSourceName(int index)
        {
            return (string)fSourceLanguagesUI.GetValue(index);
        }

        /// <summary>
        /// Rebuilds the pair from the new source and the current target, e.g. source "Japanese"
        /// with target "English" gives "Japanese to English". Availability is not checked here;
        /// EngineAvailable reports it.
        /// </summary>
        public void SetEngineSourceIndex(int selectedIndex)
        {
            fSourceLanguage = (string)fSourceLanguages.GetValue(selectedIndex);
            fEnginePair = fSourceLanguage + " to " + fTargetLanguage;
            fEngineStyle = "";
        }

        public String GetEngineTargetName(int index)
        {
            return (string)fTargetLanguagesUI.GetValue(index);
        }

        public void SetEngineTargetIndex(int selectedIndex)
        {
            fTargetLanguage = (string)fTargetLanguages.GetValue(selectedIndex);
            fEnginePair = fSourceLanguage + " to " + fTargetLanguage;
            fEngineStyle = "";
        }

        public int EngineStyleCount
        {
            get { return fEngineStyles.Length; }
        }

        public int SelectedEngineStyle
        {
            get
            {
                int index = Array.IndexOf(fEngineStyles, fEngineStyle);
                return index != -1 ? index : 0;
            }
        }

        public String CurrentEngineStyle
        {
            get { return fEngineStyle; }
            set { fEngineStyle = value; }
        }

        public String GetEngineStyleName(int index)
        {
            return (string)fEngineStylesUI.GetValue(index);
        }

        //Not need to init style
        public void SetEngineStyleIndex(int selectedIndex)
        {
            fEngineStyle = (string)fEngineStyles.GetValue(selectedIndex);
        }

        /// <summary>
        /// Applies the current pair and style, then sets g_TranslationOK to false before
        /// translating. The flag goes back to true only when the call throws, and an empty string
        /// is returned in that case.
        /// </summary>
        public string SyncTranslate(string strSrc)
        {
            try
            {
                g_TranslationOK = false;
                fXlateHelper.SetEnginePairAndPrefs(fEnginePair, fEngineStyle);
                return fXlateHelper.SyncTranslate(strSrc);
            }
            catch
            {
                g_TranslationOK = true;
                return "";
            }
        }

        /// <summary>
        /// Finds the display name of the current pair at its index in fEnginePairs. A pair not in
        /// the list gives index -1, GetValue throws, and the method returns false without showing
        /// the dialog.
        /// </summary>
        public bool ShowCancelDialog()
        {
            try
            {
                int index = Array.IndexOf(fEnginePairs, fEnginePair);
                string enginePairUI = (string)fEnginePairsUI.GetValue(index);
                fVBAHelper.ShowCancelDialog(enginePairUI);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool HideCancelDialog()
        {
            try
            {
                fVBAHelper.HideCancelDialog();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reports a cancel when the helper's bCancel reads 0 or cannot be read; a cancel also sets
        /// g_TranslationOK back to true.
        /// </summary>
        public bool IsCancel()
        {
            bool cancel;
            try
            {
                cancel = fVBAHelper.bCancel == 0;
            }
            catch
            {
                cancel = true;
            }
            if (cancel == true)
            {
                // Treat as NG.
                g_TranslationOK = true;
            }
            return cancel;
        }

        /// <summary>
        /// Each launcher passes the current pair and style to the applet so it opens with the same
        /// settings, and returns false when the call throws.
        /// </summary>
        public bool LaunchTranslationAssistant(string s)
        {
            try
            {
                fXlateHelper.LaunchKoryaAppletEx(fProgID_TranslationAssistant, 0, s, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool LaunchTranslationViewer(string s)
        {
            try
            {
                fXlateHelper.LaunchKoryaAppletEx(fProgID_TranslationAssistantLight, 0, s, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same as LaunchTranslationViewer but forwards both as the second argument, where the
        /// others pass 0.
        /// </summary>
        public bool LaunchTranslationViewer2(string s, int both)
        {
            try
            {
                fXlateHelper.LaunchKoryaAppletEx(fProgID_TranslationAssistantLight, both, s, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool LaunchDictionaryViewer(string s)
        {
            try
            {
                fXlateHelper.LaunchKoryaAppletEx(fProgID_DictionaryBrowserLight, 0, s, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool LaunchSearchTranslation(string s)
        {
            try
            {
                fXlateHelper.LaunchKoryaAppletEx(fProgID_SearchTranslator, 0, s, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Null or empty text returns true without speaking.
        /// </summary>
        public bool LaunchAddinSpeech(string s)
        {
            try
            {
                if (s != null && s.Length > 0)
                {
                    fTaroHelper.LVSpeechWithSelectLanguage(s);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool LaunchStyleManager(string s)
        {
            try
            {
                fXlateHelper.ShowTranslationStyleManager(0, 0, fEnginePair, fEngineStyle);
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool LaunchFontPrefsEditor()
        {
            try
            {
                fXlateHelper.EditProductPreferences();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads the install folder from the local-machine key and appends \AddinFiles and file
        /// directly, so file must start with a separator: "\x.chm" gives
        /// "&lt;install&gt;\AddinFiles\x.chm". A missing key leaves key null, the call throws, and
        /// false is returned.
        /// </summary>
        public bool LaunchHtmlHelp(string file, string contents)
        {
            try
            {

                RegistryKey key = Registry.LocalMachine.OpenSubKey(fHelpInfoKey);
                string installpath = (string)key.GetValue(fHelpInfoName);
                key.Close();
                string helpfile = installpath + @"\AddinFiles" + file;
                Help.ShowHelp(null, helpfile, HelpNavigator.Topic, contents);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
