/*
 * Starts companion applications for the panel by handing a ProgID, a command code and optional
 * text, language pair and style to the shared XlateHelper. It reports whether an application is
 * installed by asking Type.GetTypeFromProgID, which returns null for a ProgID that is not
 * registered. Launchers use the four-argument LaunchKoryaApplet when no style applies and
 * LaunchKoryaAppletEx when one does. Two paths bypass the helper: GetReadirisPaht finds an
 * executable through registry keys for Process.Start, and LookupLVDictionary drives a COM object
 * by late binding and brings its window forward.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Ink;

namespace Panel
{
    /// <summary>
    /// Handle running all of the primary modules (TRS, Search, PT and many others).
    /// </summary>
    public class ModuleInfo
    {
        const string kProgID_TranslationStyleManagerApplication = "K22TranslationStyleManager.Application";
        const string kProgID_LVToolsCallCOM = "K22ToolsCallCOM.LPToolsCOM";
        const string kProgID_RSSTranslator = "K22RSSTranslator.Application";
        const string kProgID_TamaOEEmlTransApplication = "K22TamaOEEmlTrans.Application";
        const string kProgID_TranslationAssistantApplication = "K22TranslationAssistant.Application";
        const string kProgID_GrinderApplication = "K22Grinder.Application";
        const string kProgID_SearchTranslator = "K22SearchTranslator.Application";
        const string kProgID_TranslationAssistantLight = "K22TranslationAssistantLight.Application";
        const string kProgID_SmartBrowser = "K22SmartBrowser.Application";
        const string kProgID_DictionaryBrowserLight = "K22DictionaryBrowserLight.Application";

        /// <summary>
        /// Holds the same ProgID string as kProgID_KenDicBrowser, so LookupEWDictionary launches
        /// the application whose presence IsInstalledKenDic reports.
        /// </summary>
        const string kEWDictionryProgID = "K22EWDictionaryBrowserExe.Application";

        const string kFontSettingsProgID = "K22CommonPreferencesEditor.Application";
        const string kProgID_EasyToEntry = "K22EasyToEntry.Application";
        const string kProgID_DictionaryBrowser = "K22DictionaryBrowser.Application";

        const string kProgID_DesktopBand_BandObject = "K22DesktopBand.BandObject";
        const string kProgID_DesktopBand_BandObjectLoader = "K22DesktopBand.BandObjectLoader";
        const string kProgID_DesktopBand_BandObjectUnloader = "K22DesktopBand.BandObjectUnloader";

        const string kProgID_EnglishGrammerEnglishGrammer = "K22EnglishGrammer.EnglishGrammer";
        
        const string kProgID_AddinManagerApplication = "K22AddinManagerExe.Application";

        const string kProgID_LVAgent = "K22Agent.LVSpeech";

        const string kProgID_DalleTiaUpdaterApplication = "K22DalleTiaUpdater.Application";

        const string kProgID_MultiDictionaryBrowser = "K22MultiDictionaryBrowser.Application";
        const string kProgID_CxJDictionaryBrowser = "K22JxCDictionaryBrowser.Application";

        // Readiris button
        const string c_strKey15 = @"SOFTWARE\I.R.I.S.\Readiris\15.0";
        const string c_strKey14 = @"SOFTWARE\I.R.I.S.\Readiris\14.0";
        const string c_strKey13 = @"SOFTWARE\I.R.I.S.\Readiris\13.0";
        const string c_strKey12 = @"SOFTWARE\I.R.I.S.\Readiris\12.0";
        const string c_strKey11 = @"SOFTWARE\I.R.I.S.\Readiris\11.0";
        const string c_strKey10 = @"SOFTWARE\I.R.I.S.\Readiris\10.0";
        const string c_strKey9 = @"SOFTWARE\I.R.I.S.\Readiris\9.0";
        /// <summary>
        /// Value name read from whichever versioned key GetReadirisPaht opens first; the keys above
        /// run from the highest version down.
        /// </summary>
        const string c_strEntPath = "path";

        const string kProgID_LVDictionary = "TamaLVDictionaryViewerExe.Application";
        const string kProgID_UniversalAssistant = "K22UniversalAssistant.Application";

        const string kProgID_KenDicBrowser = "K22EWDictionaryBrowserExe.Application";

        const string kProgID_HotTrans = "K22HotTrans.Application";

        const string MUTEX_DESKBAR = "K22DeskBar";

        const string installCxJFolder = @"SOFTWARE\DalleTia_Corp\KoryaV22\ProductInfo_JxC";
        /// <summary>
        /// Helper that performs every helper-based launch in this class; each launch method
        /// dereferences it.
        /// </summary>
        SolviDex.XlateHelper fXlateHelper;

        /// <summary>
        /// Win32 call used by LookupLVDictionary to bring the dictionary's window to the front once
        /// it has the window handle.
        /// </summary>
        [DllImport("user32")]
        static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Stores the helper as given for the lifetime of the instance; no launch is attempted
        /// here.
        /// </summary>
        public ModuleInfo(SolviDex.XlateHelper xlator) {
            fXlateHelper = xlator;
        }

        /// <summary>
        /// The four-argument LaunchKoryaApplet has no style slot, so styleName travels in the text
        /// position with the language pair after it.
        /// </summary>
        public void StyleManagerCommand(string languagePair, string styleName) {
            fXlateHelper.LaunchKoryaApplet(kProgID_TranslationStyleManagerApplication, 
                                           (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            styleName, 
                                            languagePair);
        }
        /// <summary>
        /// Passes the caller's command code through unchanged, with no text.
        /// </summary>
        public void ExecLVToolsCOM(int command,string languagePair, string styleName) {
            fXlateHelper.LaunchKoryaApplet(kProgID_LVToolsCallCOM,
                                           command,
                                           null, 
                                           languagePair);
        }
        /// <summary>
        /// LaunchKoryaAppletEx takes the style as a fifth argument, which the four-argument form
        /// lacks.
        /// </summary>
        public void RSSCommand(string strUrl, string languagePair, string styleName) {
            // Launch RSS translator... pass strUrl to it so that it can do something with it.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_RSSTranslator, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strUrl, 
                                            languagePair, 
                                            styleName);
        }
        public void OETranslatorCommand(string languagePair, string styleName) {
            // Start Outlook Express translator.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TamaOEEmlTransApplication, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            null, 
                                            languagePair, 
                                            styleName);
        }
        public void LoadTranslationAssistant(string strText, string languagePair, string styleName) {
            // Launch translation assistant... pass strText to it so that it can do something with it.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantApplication, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strText, 
                                            languagePair, 
                                            styleName);
        }
        /// <summary>
        /// Exposes the ProgID that LoadTranslationAssistant launches.
        /// </summary>
        public string GetTranslationAssistantProgID() {
            return kProgID_TranslationAssistantApplication;
        }
        public void TranslateFileCommand(string strPath, string languagePair, string styleName) {
            // Start PT
            // Launch the file translator with the strPath point to a file, not its content

            fXlateHelper.LaunchKoryaAppletEx(kProgID_GrinderApplication, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strPath, 
                                            languagePair, 
                                            styleName);
        }

        public void SearchTextCommand(string strText, string languagePair, string styleName) {
            // Launch Search translator... pass strText to it so that it can do something with it.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SearchTranslator, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strText, 
                                            languagePair, 
                                            styleName);
        }

        /// <summary>
        /// Targets kProgID_TranslationAssistantLight, which SmartBrowserTranslateTextCommand also
        /// reaches.
        /// </summary>
        public void TranslateTextCommand(string strText, string languagePair, string styleName) {
            // Start TRS Light
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantLight, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strText, 
                                            languagePair, 
                                            styleName);
        }

        /// <summary>
        /// Delegates to TranslateTextCommand, so the text goes to the light translation assistant
        /// ProgID rather than kProgID_SmartBrowser.
        /// </summary>
        public void SmartBrowserTranslateTextCommand(string strText, string languagePair, string styleName) {
            TranslateTextCommand(strText, languagePair, styleName);
        }
        /// <summary>
        /// Uses CMDID_OPENFILE instead of CMDID_OPEN, with strPath naming the file to open.
        /// </summary>
        public void SmartBrowserTranslateFileCommand(string strPath, string languagePair, string styleName) {
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser,
                                             (int)VersionHelper.COMMANDCODE.CMDID_OPENFILE, 
                                             strPath, 
                                             languagePair, 
                                             styleName);
        }

        /// <summary>
        /// Packs both identifiers into one tab-separated text argument sent with CMDID_QUEUED; for
        /// example, folderId 3 and messageId 42 become "3", a tab, then "42".
        /// </summary>
        public void SmartBrowserTranslateMailCommand(UInt32 folderId, UInt32 messageId, string languagePair, string styleName) {
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_QUEUED, 
                                             string.Format("{0}\t{1}",folderId,messageId),
                                             languagePair, 
                                             styleName);
        }

        /// <summary>
        /// Opens kProgID_SmartBrowser with no text, unlike the file and mail variants above.
        /// </summary>
        public void SmartBrowserCommand(string languagePair, string styleName) {
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 
                                             (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                             null, 
                                             languagePair, 
                                             styleName);
        }

        public void LookupDBLight(string strText, string languagePair, string styleName) {
            // Lookup dictionary for strText
            fXlateHelper.LaunchKoryaAppletEx(kProgID_DictionaryBrowserLight, 
                                             (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                             strText, 
                                             languagePair, 
                                             styleName);
        }

        /// <summary>
        /// Sends strText with no language pair, and this four-argument form carries no style.
        /// </summary>
        public void LookupEWDictionary(string strText) {
            fXlateHelper.LaunchKoryaApplet(kEWDictionryProgID, 
                                           (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                           strText, 
                                           null);
        }

        public void EasyToEntry(string strText, string languagePair, string styleName) {
            // Launch Easy To Entry
            fXlateHelper.LaunchKoryaAppletEx(kProgID_EasyToEntry, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            strText, 
                                            languagePair, 
                                            styleName);
        }

        /// <summary>
        /// Like ExecLVToolsCOM, forwards the caller's command code as is, but sends neither text
        /// nor language pair.
        /// </summary>
        public void ExecEnglishGrammerCOM(int command) {
            fXlateHelper.LaunchKoryaApplet(kProgID_EnglishGrammerEnglishGrammer, 
                                           command, 
                                           null, 
                                           null);
        }
        public void LoadFontSettings() {
            // Launch Font Settings on this computer
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                            null, 
                                            null);
        }
        /// <summary>
        /// FontSettingsSmall, FontSettingsLarge and FontSettingsReset target the same ProgID as
        /// LoadFontSettings and differ only in command code.
        /// </summary>
        public void FontSettingsSmall() {
            // Change to smaller fonts on this computer
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 
                                           (int)VersionHelper.COMMANDCODE.CMDID_SMALL, 
                                           null, 
                                           null);
        }
        public void FontSettingsLarge() {
            // Change to bigger fonts on this computer
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 
                                            (int)VersionHelper.COMMANDCODE.CMDID_LARGE,
                                           null, 
                                           null);
        }
        public void FontSettingsReset() {
            // Reset fonts on this computer
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 
                                           (int)VersionHelper.COMMANDCODE.CMDID_RESET, 
                                           null, 
                                           null);
        }

        public void LoadAddinsSettings() {
            // Launch the add-in manager on this computer
            fXlateHelper.LaunchKoryaApplet(kProgID_AddinManagerApplication, 
                                           (int)VersionHelper.COMMANDCODE.CMDID_OPEN, 
                                           null, 
                                           null);
        }

        /// <summary>
        /// True when the ProgID is registered on this machine; nothing is created or started.
        /// </summary>
        public bool IsInstalledSpeech() {
            return (Type.GetTypeFromProgID(kProgID_LVAgent) != null);
        }

        /// <summary>
        /// The four-argument call puts text in the text slot and the language where the other
        /// launchers pass a language pair.
        /// </summary>
        public void SpeechTextCommand(string language, string text) {
            fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, (int)VersionHelper.COMMANDCODE.CMDID_TOOLS_SPEAK_TASSIST_SELECTIVE, text, language);
        }

        public void SpeechSettings(string language) {
            // Sends an empty string rather than null as the text argument.
            fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, (int)VersionHelper.COMMANDCODE.CMDID_TOOLS_SPEAK_OPTION, "", language);
        }

        /// <summary>
        /// True only when GetReadirisPaht finds a versioned key whose path value is non-empty; the
        /// file itself is not checked for existence.
        /// </summary>
        public bool IsInstalledReadiris()
        {
            string rePath = GetReadirisPaht();
            return !(string.IsNullOrEmpty(rePath));
        }

        /// <summary>
        /// Starts the executable from GetReadirisPaht with strFilePath as its argument string, or
        /// with no arguments when strFilePath is null or empty. Nothing happens when no path is
        /// found, and any exception, such as a missing executable, is swallowed so callers see no
        /// error.
        /// </summary>
        public void Readiris(string strFilePath)
        {
            try
            {
                string rePath = GetReadirisPaht();
                if (!(string.IsNullOrEmpty(rePath)))
                {
                    if (!(string.IsNullOrEmpty(strFilePath)))
                    {
                        System.Diagnostics.Process.Start(rePath, strFilePath);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(rePath);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Each || assigns rkey and stops at the first non-null key, from version 15.0 down to 9.0,
        /// so only the newest installed version is read. If its path value is missing the result is
        /// empty. Otherwise a trailing backslash is ensured and the file name appended, so D:\Apps
        /// and D:\Apps\ both become D:\Apps\readiris.exe. With no key at all, string.Empty is
        /// returned.
        /// </summary>
        public string GetReadirisPaht()
        {
            string rePath = string.Empty;
            RegistryKey rkey = null;
            if ((rkey = Registry.LocalMachine.OpenSubKey(c_strKey15)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey14)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey13)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey12)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey11)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey10)) != null ||
                (rkey = Registry.LocalMachine.OpenSubKey(c_strKey9)) != null)
            {
                // GetValue returns the empty default when the value is absent; a value stored as a
                // non-string type makes this cast throw.
                rePath = (string)rkey.GetValue(c_strEntPath, string.Empty);
                rkey.Close();
                if (!(string.IsNullOrEmpty(rePath)))
                {
                    if (!rePath.EndsWith(@"\"))
                    {
                        rePath += @"\";
                    }
                    rePath += @"readiris.exe";
                }
            }
            return rePath;
        }

        /// <summary>
        /// Each IsInstalled check below only asks whether its ProgID is registered.
        /// </summary>
        public bool IsInstalledCxJ() {
            return (Type.GetTypeFromProgID(kProgID_CxJDictionaryBrowser) != null);
        }

        public bool IsInstalledMultiDB() {
            return (Type.GetTypeFromProgID(kProgID_MultiDictionaryBrowser) != null);
        }

        public bool IsInstalledDB() {
            return (Type.GetTypeFromProgID(kProgID_DictionaryBrowser) != null);
        }

        public bool IsInstalledKenDic() {
            return (Type.GetTypeFromProgID(kProgID_KenDicBrowser) != null);
        }

        public bool IsInstalledLVDictionary() {
            return (Type.GetTypeFromProgID(kProgID_LVDictionary) != null);
        }

        /// <summary>
        /// Drives the dictionary by late binding: it creates the COM object, invokes Command with 0
        /// and strText, then invokes GetHwnd and passes the result as an IntPtr to
        /// SetForegroundWindow. An unregistered ProgID makes GetTypeFromProgID return null and
        /// CreateInstance throw; that failure and any other is swallowed.
        /// </summary>
        public void LookupLVDictionary(string strText) {
            // Lookup LVDictionary for strText
            try {
                Type dictType = Type.GetTypeFromProgID(kProgID_LVDictionary);
                Object dictObj = Activator.CreateInstance(dictType);
                Object[] argsDict = new Object[2];
                argsDict[0] = 0;
                argsDict[1] = strText;
                dictObj.GetType().InvokeMember("Command", BindingFlags.InvokeMethod,
                                               null, dictObj, argsDict);
                // The handle comes back boxed as an int, so it is unboxed to int before the IntPtr
                // is built.
                int hwnd = (int)dictObj.GetType().InvokeMember("GetHwnd", BindingFlags.InvokeMethod,
                                                    null, dictObj, null);
                SetForegroundWindow(new IntPtr(hwnd));
            } catch { }
        }

        /// <summary>
        /// Starts the updater with CMDID_OPEN and no other arguments.
        /// </summary>
        public void ExecDalleTiaUpdater() {
            fXlateHelper.LaunchKoryaApplet(kProgID_DalleTiaUpdaterApplication, (int)VersionHelper.COMMANDCODE.CMDID_OPEN, null, null);
        }
        
        public void LoadUniversalAssistant(string languagePair, string styleName) {
            // Launch Universal assistant.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_UniversalAssistant, (int)VersionHelper.COMMANDCODE.CMDID_OPEN,
                            null, languagePair, styleName);
        }

        /// <summary>
        /// Reports only ProgID registration; no method in this class launches kProgID_HotTrans.
        /// </summary>
        public bool IsInstalledHotTrans() {
            return (Type.GetTypeFromProgID(kProgID_HotTrans) != null);
        }

        /// <summary>
        /// Checks the same ProgID that SearchTextCommand launches.
        /// </summary>
        public bool IsInstalledSearchTrans() {
            return (Type.GetTypeFromProgID(kProgID_SearchTranslator) != null);
        }
    }
}
