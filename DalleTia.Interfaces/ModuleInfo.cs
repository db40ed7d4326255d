/*
 * Launches and probes a family of companion desktop applets by COM ProgID, and reads a few
 * registry values. ModuleInfo keeps one helper object from its constructor and hands most launches
 * to it as a ProgID, a command number, a text argument, a language pair and sometimes a style
 * name. Its IsInstalled methods only check whether a ProgID is registered or whether a registry
 * path is present. A few methods bypass the helper: they start an executable found in the
 * registry, drive a dictionary viewer through late-bound COM, or toggle a desk band through
 * SHLoadInProc. DictionaryBrowserLightHelper maps a lookup-mode enum to and from an integer stored
 * under the current user's registry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

using SolviDex;
using Microsoft.Win32;

namespace DalleTia.Interfaces
{
    // Referring H18DalleTia.idl file.

    public interface IKoryaAppletInterface
    {
        /// <summary>
        /// The four parameters line up with what the Ex launch calls below pass after the ProgID: a
        /// command number, a text, a language pair and a style name.
        /// </summary>
        void SetCommandParam( int lCommand, string strCommand, 
							  string strLanguagePair, string strStyleName ); 
    }

    /// <summary>
    /// Holds no state beyond the helper reference, so one instance can serve any number of launch
    /// calls. Each public method picks one ProgID constant and a command number.
    /// </summary>
    public class ModuleInfo
    {
        #region Private Varient
        /// <summary>
        /// COM ProgIDs of the applets. Type.GetTypeFromProgID looks each one up in the registry,
        /// and it returns null when the ProgID is not registered.
        /// </summary>
        private const string kProgID_TranslationStyleManagerApplication	= "K18TranslationStyleManager.Application";
        private const string kProgID_LVToolsCallCOM		= "K18ToolsCallCOM.LPToolsCOM";
        private const string kProgID_RSSTranslator		= "K18RSSTranslator.Application";
        private const string kProgID_TamaOEEmlTransApplication = "K18TamaOEEmlTrans.Application";
        private const string kProgID_TranslationAssistantApplication = "K18TranslationAssistant.Application";
        private const string kProgID_GrinderApplication = "K18Grinder.Application";
        private const string kProgID_SearchTranslator = "K18SearchTranslator.Application";
        private const string kProgID_TranslationAssistantLight = "K18TranslationAssistantLight.Application";
        private const string kProgID_SmartBrowser = "K18SmartBrowser.Application";
		private const string kProgID_DictionaryBrowserLight = "K18DictionaryBrowserLight.Application";
		private const string kEWDictionryProgID		= "K18EWDictionaryBrowserExe.Application";
        private const string kFontSettingsProgID    = "K18CommonPreferencesEditor.Application";
        private const string kProgID_EasyToEntry = "K18EasyToEntry.Application";
        private const string kProgID_DictionaryBrowser = "K18DictionaryBrowser.Application";

        // Kory18c version
        private const string kProgID_DesktopBand_BandObject = "K18DesktopBand.BandObject";
        private const string kProgID_DesktopBand_BandObjectLoader = "K18DesktopBand.BandObjectLoader";
        private const string kProgID_DesktopBand_BandObjectUnloader = "K18DesktopBand.BandObjectUnloader";
        private const string kProgID_EnglishGrammerEnglishGrammer = "K18EnglishGrammer.EnglishGrammer";
        private const string kProgID_AddinManagerApplication = "K18AddinManagerExe.Application";
        private const string kProgID_LVAgent = "K18Agent.LVSpeech";
        private const string kProgID_DalleTiaUpdaterApplication = "K18DalleTiaUpdater.Application";
        private const string kProgID_MultiDictionaryBrowser = "K18MultiDictionaryBrowser.Application";
        private const string kProgID_CxJDictionaryBrowser = "K18JxCDictionaryBrowser.Application";
        private const string kProgID_LVDictionary = "TamaLVDictionaryViewerExe.Application";
        private const string kProgID_UniversalAssistant = "K18UniversalAssistant.Application";
        private const string kProgID_KenDicBrowser = "K18EWDictionaryBrowserExe.Application";
        private const string kProgID_HotTrans = "K18HotTrans.Application";

        /// <summary>
        /// Name of the named mutex whose existence ShowDeskBar treats as proof that the desk band
        /// is already loaded.
        /// </summary>
        private const string MUTEX_DESKBAR = "K18DeskBar";

        /// <summary>
        /// Set only by the constructor and never null-checked. Every launch method dereferences it,
        /// so a null helper makes those methods throw NullReferenceException, while the IsInstalled
        /// probes still work.
        /// </summary>
        private XlateHelperClass fXlateHelper;
        #endregion //-- end Private Varient --//

        #region Reg key value
		// Readiris

		//韓国語を含めた多言語版
		private const string	c_strKey15	= @"SOFTWARE\I.R.I.S.\Readiris\15.0";
		/// <summary>
		/// Version keys for the same product, tried from newest to oldest by GetReadirisPaht.
		/// c_strEntPath is the value name read under whichever key opens first.
		/// </summary>
		private const string    c_strKey14	= @"SOFTWARE\I.R.I.S.\Readiris\14.0";
		private const string    c_strKey13	= @"SOFTWARE\I.R.I.S.\Readiris\13.0";
		private const string    c_strKey12	= @"SOFTWARE\I.R.I.S.\Readiris\12.0";
		private const string    c_strKey11	= @"SOFTWARE\I.R.I.S.\Readiris\11.0";
		private const string    c_strKey10	= @"SOFTWARE\I.R.I.S.\Readiris\10.0";
		private const string    c_strKey9	= @"SOFTWARE\I.R.I.S.\Readiris\9.0";
		private const string	c_strEntPath	= @"path";

        // QuickDic
        private const string	ProductInfoKey		= @"SOFTWARE\DalleTia_Corp\KoryaV18\ProductInfo";
		/// <summary>
		/// InstallFolder is read under ProductInfoKey. installCxJFolder is not read by any method
		/// here.
		/// </summary>
		private const string	installFolderPath	= @"InstallFolder";
		private const string	installCxJFolder	= @"SOFTWARE\DalleTia_Corp\KoryaV18\ProductInfo_JxC";
        #endregion //-- end Reg key value --//

        #region Library for call SetForegroundWindow
        /// <summary>
        /// Used only by LookupLVDictionary, and its return value is ignored.
        /// </summary>
        [DllImport("user32", EntryPoint = "SetForegroundWindow")]
        private static extern int SetForegroundWindow(IntPtr hWnd);
        #endregion

        #region Library for call Eway coretos function
        /// <summary>
        /// PreserveSig = false turns a failing HRESULT into a thrown exception. LPStruct marshals
        /// the Guid by reference, as the native CLSID parameter expects.
        /// </summary>
        [DllImport("shell32.dll", PreserveSig = false)]
        private static extern void SHLoadInProc([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid);
        #endregion

        #region Constructor
        public ModuleInfo( XlateHelperClass xlator ) 
        {
            fXlateHelper = xlator;
        }
        #endregion

        #region Korya Style Manager
        /// <summary>
        /// Call the style manager specifying stylename
        /// </summary>
        /// <param name="styleName"></param>
        public void StyleManagerCommand(string languagePair, string styleName)
        {
            // Uses the four-argument launch: the style name goes in the text slot and the language
            // pair follows it, with command 0.
            fXlateHelper.LaunchKoryaApplet(kProgID_TranslationStyleManagerApplication, 0, styleName, languagePair);
        }
        #endregion     

        #region LVToolsCom
        /// <summary>
        /// lVToolsCallCOM
        /// Execute LVToolsCallCOM
        /// </summary>
        /// <param name="command">Command id(1-11)</param>
        /// <returns></returns>
        public void ExecLVToolsCOM(int command, String languagePair, String styleName)
        {
            // The command number is forwarded unchecked, and the text is null. styleName is not
            // passed on.
            fXlateHelper.LaunchKoryaApplet(kProgID_LVToolsCallCOM, 
											command, null, languagePair);
        }
        #endregion // LVToolsCom
 
       #region RSS Reader
        /// <summary>
        /// Translate URL
        /// </summary>
        /// <param name="strUrl"></param>
        public void RSSCommand(string strUrl, string languagePair, string styleName)
        {
            // Same pattern as the other Ex launches: command 0, the URL as text, then the language
            // pair and style name.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_RSSTranslator, 
											0, strUrl, languagePair, styleName);
        }
        #endregion

        #region Open E-mail Translator
        /// <summary>
        /// Open E-mail Translator
        /// </summary>
        public void OETranslatorCommand(String languagePair, String styleName)
        {
			// ProgID, 0, null, lp, st
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TamaOEEmlTransApplication, 
											0, null, languagePair, styleName);
        }
        #endregion
        
        #region Translate Text
        /// <summary>
        /// Load Translation Assistant Instance
        /// </summary>
        /// <param name="strText">Translate Text</param>
        public void LoadTranslationAssistant(string strText, string languagePair, string styleName)
        {
            // Identical in shape to TranslateTextCommand, but it targets the full assistant ProgID
            // rather than the light one.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantApplication,
											0, strText, languagePair, styleName);
        }
        /// <summary>
        /// Get Translation Assistant Instance
        /// </summary>
        /// <returns>The instance of the Translation Assistant Application</returns>
        public string GetTranslationAssistantProgID()
        {
            // Returns the ProgID string itself; nothing is created or launched.
            return kProgID_TranslationAssistantApplication;
        }
        #endregion

        #region Translate File
        /// <summary>
        /// Load Translation Assistant Instance
        /// </summary>
        /// <param name="strPath">Translate File</param>
        public void TranslateFileCommand(string strPath, string languagePair, string styleName)
        {
            // The file path is passed as the text argument to a different ProgID, with command 0.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_GrinderApplication, 
											0, strPath, languagePair, styleName);
        }
        #endregion

        #region Search Translator
        /// <summary>
        /// Search Translator
        /// </summary>
        /// <param name="strText">Search text</param>
        public void SearchTextCommand(string strText, string languagePair, string styleName)
        {
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SearchTranslator, 0,
											strText, languagePair, styleName);
        }
        #endregion

        #region Text Translation
        /// <summary>
        /// Text Translation Command
        /// </summary>
        /// <param name="strText"></param>
        public void TranslateTextCommand(string strText, string languagePair, string styleName)
        {
            // Goes to the light assistant, and SmartBrowserTranslateTextCommand forwards here as
            // well.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantLight, 0,
											strText, languagePair, styleName);
        }
        #endregion
        
        #region Text Translation in SmartBrowser
        /// <summary>
        /// Text Translation Command ( original name in SmartBrowser side was : TranslateTextCommand )
        /// </summary>
        /// <param name="strText"></param>
        public void SmartBrowserTranslateTextCommand(string strText, string languagePair, string styleName)
        {
            // Does not use kProgID_SmartBrowser, unlike its siblings. Text translation from that
            // caller lands on the light assistant.
            TranslateTextCommand(strText, languagePair, styleName);
        }
       
        /// <summary>
        /// File Translation Command
        /// </summary>
        /// <param name="strPath"></param>
        public void SmartBrowserTranslateFileCommand(string strPath, string languagePair, string styleName)
        {
            // The three smart-browser methods share one ProgID and differ only by command and
            // text: 0 with null, 1 with a path, and 2 with two ids.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 1,
											strPath, languagePair, styleName);
        }

        /// <summary>
        /// Mail Translation Command (Thunderbird context menu)
        /// </summary>
        /// <param name="folderId"></param>
        /// <param name="messageId"></param>
        public void SmartBrowserTranslateMailCommand(uint folderId, uint messageId, string languagePair, string styleName)
        {
            // Both ids are packed into one tab-separated string; folderId 12 and messageId 345
            // become "12\t345".
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser,2,
				String.Format("{0}\t{1}", folderId, messageId),
											languagePair, styleName);
        }
        
        /// <summary>
        /// Smart Browser Execution 
        /// </summary>
        /// <param name="languagePair"></param>
        /// <param name="styleName"></param>
        public void SmartBrowserCommand(string languagePair, string styleName)
        {
            // Command 0 with null text opens the applet without content.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 0,
											null, languagePair, styleName);
        }
        #endregion

        #region Look Up Query
        /// <summary>
        /// Look Up
        /// </summary>
        /// <param name="strText"></param>
        public void LookupDBLight(string strText, string languagePair, string styleName)
        {
            // Passes the same arguments as TranslateTextCommand but to the light dictionary
            // ProgID.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_DictionaryBrowserLight,
											0, strText, languagePair, styleName);
        }

        public void LookupEWDictionary(string strText)
        {
           // The shorter launch form with no style name and a null language pair.
           fXlateHelper.LaunchKoryaApplet(kEWDictionryProgID, 
											0, strText, null);
        }
        #endregion

       #region EasyToEntry
        /// <summary>
        /// Call EasyToEntry link.
        /// </summary>
        public void EasyToEntry(string strText, string languagePair, string styleName)
        {
            // Same argument shape as the other Ex launches, with command 0 and the text.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_EasyToEntry, 
										0, strText, languagePair, styleName);
        }
        #endregion      

        #region [ ModuleInfo Private API ]
        /// <summary>
        /// EnglishGrammer Command
        /// </summary>
        /// <param name="command"></param>
        public void ExecEnglishGrammerCOM(int command)
        {
            // Forwards only the command number; both text and language pair are null.
            fXlateHelper.LaunchKoryaApplet(kProgID_EnglishGrammerEnglishGrammer,
										command, null, null);
        }
        #endregion //-- end ModuleInfo Private API --//

        #region Font Settings
        /// <summary>
        /// Call CommonPreference Editor dialog
        /// </summary>
        public void LoadFontSettings()
        {
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 0, null, null);
        }
        /// <summary>
        /// The four font methods call the same ProgID and differ only in the command number (0, -1,
        /// 1, -2); no text or language is sent.
        /// </summary>
        public void FontSettingsSmall()
        {
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, -1, 
											null, null);
        }
        public void FontSettingsLarge()
        {
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 1, 
											null, null);
        }
        public void FontSettingsReset()
        {
            fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, -2, 
											null, null);
        }
       #endregion //-- end Font Settings --//
        
        #region Addins Settings
        /// <summary>
        /// Call Addins Manager dialog
        /// </summary>
        public void LoadAddinsSettings()
        {
            // Command 0 with no text or language, like LoadFontSettings.
            fXlateHelper.LaunchKoryaApplet(kProgID_AddinManagerApplication, 
											0, null, null);
        }
        #endregion // Addins Settings

        #region SpeechCommand
        // is supported speech.
        public bool IsInstalledSpeech()
        {
            // A registration check only: GetTypeFromProgID resolves the ProgID but creates no
            // object, so a registered but broken server still counts as installed.
            return (Type.GetTypeFromProgID(kProgID_LVAgent) != null);
        }

        // speech a text.
        public void SpeechTextCommand(String language, String text)
        {
            // The language goes in the language-pair slot and the text in the text slot.
            fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, 13592, text, language);
        }

        // show speech setting.
        public void SpeechSettings(String language)
        {
            // Passes an empty string rather than null as the text.
            fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, 9, "", language);
        }
        #endregion

        #region Readiris

        // is supported Readiris.
        public bool IsInstalledReadiris()
        {
			// Counts as installed whenever a non-empty path is built; the file's existence is not
			// checked. A non-string registry value makes the cast in GetReadirisPaht throw, and
			// nothing here catches it.
			string pPath = GetReadirisPaht();
			return (!string.IsNullOrEmpty(pPath));
        }
        // Readiris
        public void Readiris(string strFilePath)
        {
			// Every failure, including a bad registry value or a process that will not start, is
			// swallowed. The caller cannot tell whether anything launched.
			try
			{
				string pPath = GetReadirisPaht();
				// With no path nothing happens. With an empty file path the program starts with no
				// arguments.
				if(!string.IsNullOrEmpty(pPath))
				{
					if(!string.IsNullOrEmpty(strFilePath))
					{
						System.Diagnostics.Process.Start(pPath, strFilePath);
					}
					else
					{
						System.Diagnostics.Process.Start(pPath);
					}
				}
			}
			catch
			{
			}
        }

		// ReadirisのPathを取得
		public string GetReadirisPaht()
		{
			// Stays empty when none of the keys opens, so callers test with IsNullOrEmpty.
			string pPath = string.Empty;
			// 多言語対応版
			RegistryKey pKey = null;
	 		// Short-circuit evaluation stops at the first key that opens, so pKey holds the newest
	 		// version present. If that key has an empty path, older keys are not tried.
	 		if((pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey15)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey14)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey13)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey12)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey11)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey10)) != null ||
				(pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(c_strKey9)) != null)
			{
				// A missing value yields the empty default; a value of any type other than string
				// makes this cast throw.
				pPath = (string)pKey.GetValue(c_strEntPath, string.Empty);
				pKey.Close();
				if(!string.IsNullOrEmpty(pPath))
				{
					// Ensures exactly one separator: a folder "X" or "X\" both become
					// "X\readiris.exe".
					if(!pPath.EndsWith(@"\")) pPath += @"\";
					pPath += @"readiris.exe";
				}
			}
			return pPath;
		}
        #endregion

        #region QuickDic
        // is supported QuickDic.
        public string IsInstalledQuickDic()
        {
			// Despite its name, this method returns a path rather than a bool; empty means the key
			// or its value is missing.
			string pPath = string.Empty;

			// 多言語対応版
			RegistryKey pKey = null;
			if((pKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(ProductInfoKey)) != null)
			{
				pPath = (string)pKey.GetValue(installFolderPath, string.Empty);
				pKey.Close();
				if(!string.IsNullOrEmpty(pPath))
				{
					if(!pPath.EndsWith(@"\")) pPath += @"\";
					// Builds the path to a DLL under the install folder's BinaryModules subfolder.
					// Whether the file exists is not checked.
					pPath += @"BinaryModules\EJSRCH32.DLL";
				}
			}

			return pPath;
        }

        // is supported CxJ.
        public bool IsInstalledCxJ()
        {
            return (Type.GetTypeFromProgID(kProgID_CxJDictionaryBrowser) != null);
        }
        #endregion

		#region MultiDB
        // is supported MultiDB.
        public bool IsInstalledMultiDB()
        {
            return (Type.GetTypeFromProgID(kProgID_MultiDictionaryBrowser) != null);
        }
        #endregion

        #region Dictionary Browser
        // is supported DB
        public bool IsInstalledDB()
        {
            return (Type.GetTypeFromProgID(kProgID_DictionaryBrowser) != null);
        }
        #endregion Dictionary Browser

		#region KenDic
        // is supported KenDic.
        public bool IsInstalledKenDic()
        {
            // kProgID_KenDicBrowser holds the same string as kEWDictionryProgID, so this probe
            // tests the same registration that LookupEWDictionary launches.
            return (Type.GetTypeFromProgID(kProgID_KenDicBrowser) != null);
        }
		#endregion KenDic

		#region LVDictionary
        // is supported LVDictionary.
        public bool IsInstalledLVDictionary()
        {
            return (Type.GetTypeFromProgID(kProgID_LVDictionary) != null);
        }

        // search string in lv dictionary.
        public void LookupLVDictionary(string strText)
        {
			// Works without the helper: it creates a fresh COM instance on each call and drives it
			// by late binding. Any exception is swallowed, including the one
			// Activator.CreateInstance throws when the ProgID is unregistered and pType is null.
			try
			{
				Type pType = null;
				object cObject = null;
				object[] args = new object[2];
				int result;
				pType = Type.GetTypeFromProgID(kProgID_LVDictionary);

				// execute command function
				cObject = Activator.CreateInstance(pType);
				args[0] = 0;
				args[1] = strText;
				// Calls Command(0, text) on the instance; the order of the args array is the
				// positional argument order.
				cObject.GetType().InvokeMember("Command", System.Reflection.BindingFlags.InvokeMethod, null, cObject, args);

				// set focus
				result = (int)cObject.GetType().InvokeMember("GetHwnd", System.Reflection.BindingFlags.InvokeMethod, null, cObject, null);

				// The int returned by GetHwnd is treated as a window handle and brought to the
				// foreground. A non-int return makes the cast above throw, and the catch swallows
				// it.
				SetForegroundWindow(new System.IntPtr(result));
			}
			catch
			{
			}
        }
		#endregion LVDictionary

        #region Deskbar
        /// <summary>
        /// Toggles the band and returns the new state: true means the loader was run, and false
        /// means the unloader was run.
        /// </summary>
        public bool ShowDeskBar()
        {
            // check band already loaded
            bool isloaded = false;
            try
            {
                // The band is judged loaded only by whether the named mutex exists. Any exception
                // from OpenExisting, not just "not found", is taken as "not loaded", and the
                // handle it returns is closed at once.
                Mutex.OpenExisting(MUTEX_DESKBAR).Close();
                isloaded = true;
            }
            catch
            {
                // band is not loaded.
                isloaded = false;
            }

            // if deskbar is loaded, unload it; otherwise load it.
            Type t;
            if (isloaded)
            {
                // If either ProgID is unregistered, t is null and t.GUID throws. Nothing in this
                // method catches that, nor a failure from SHLoadInProc.
                t = Type.GetTypeFromProgID(kProgID_DesktopBand_BandObjectUnloader);
            }
            else
            {
                t = Type.GetTypeFromProgID(kProgID_DesktopBand_BandObjectLoader);
            }
            // Loads the chosen class in the shell's process by its CLSID, taken from the resolved
            // type's GUID.
            SHLoadInProc(t.GUID);
            return !isloaded;
        }
        #endregion // Deskbar
    
		#region DalleTiaUpdater
        // トピックを見る
        public void ExecDalleTiaUpdater()
        {
            // Command 0 with no text or language.
            fXlateHelper.LaunchKoryaApplet(kProgID_DalleTiaUpdaterApplication,
										0, null, null);
        }
        #endregion // DalleTiaUpdater

		#region LoadUniversalAssistant
        /// <summary>
        /// LoadUniversalAssistant
        /// </summary>
        /// <param name="languagePair"></param>
        /// <param name="styleName"></param>
        public void LoadUniversalAssistant(string languagePair, string styleName)
        {
            // Command 0 with null text; only the language pair and style name are sent.
            fXlateHelper.LaunchKoryaAppletEx(kProgID_UniversalAssistant,
											0, null, languagePair, styleName);
        }
        #endregion

		#region HotTrans

        // is supported HotTrans.
        public bool IsInstalledHotTrans()
        {
            return (Type.GetTypeFromProgID(kProgID_HotTrans) != null);
        }
        #endregion

        #region SearchTrans

        // is supported SearchTrans.
        public bool IsInstalledSearchTrans()
        {
            // Reuses the ProgID that SearchTextCommand launches.
            return (Type.GetTypeFromProgID(kProgID_SearchTranslator) != null);
        }
        #endregion
    }

    // class for Dictionary Settings
    public class DictionaryBrowserLightHelper
    {
        /// <summary>
        /// Includes the hive name because the static Registry.GetValue and Registry.SetValue take a
        /// full key path.
        /// </summary>
        private const string kRegKeyDBL = @"HKEY_CURRENT_USER\Software\DalleTia_Corp\KoryaV18\DictionaryBrowserLight";
        private const string kRegNameDBL = @"LookupType";

        /// <summary>
        /// No caching: every get reads the registry and every set writes it.
        /// </summary>
        public static LOOKUPMODETYPE LookupType
        {
            get { return GetRegLookupType(); }
            set { SetRegLookupType(value); }
        }

        private static LOOKUPMODETYPE GetRegLookupType()
        {
            LOOKUPMODETYPE type = LOOKUPMODETYPE.VIC_DB_NONE; // 0

            try
            {
                // GetValue returns null when the key or value is missing, which leaves the mode
                // NONE. A value stored as another type fails the cast and is swallowed below, also
                // leaving NONE.
                int? value = (int?)Registry.GetValue(kRegKeyDBL, kRegNameDBL, null);

                if (value.HasValue)
                {
                    switch (value.Value)
                    {
                        // Stored 0 reads as QUICK and 1 as EWDIC. Any other number, including the
                        // 2 written for NONE, reads back as NONE, so all three modes round-trip.
                        case 0: // LOOKUP_LVDIC
                            type = LOOKUPMODETYPE.VIC_DB_QUICK; //2;
                            break;

                        case 1: // LOOKUP_EWDic
                            type = LOOKUPMODETYPE.VIC_DB_EWDIC; // 1
                            break;

                        default:
                            break;
                    }
                }
            }
            catch
            { }

            return type;
        }

        private static void SetRegLookupType(LOOKUPMODETYPE type)
        {
            int? value = null;

            switch (type)
            {
                // The inverse mapping of the read side: NONE writes 2, EWDIC writes 1 and QUICK
                // writes 0.
                case LOOKUPMODETYPE.VIC_DB_NONE:
                    value = 2;
                    break;

                case LOOKUPMODETYPE.VIC_DB_EWDIC: // LOOKUP_EWDIC
                    value = 1;
                    break;

                case LOOKUPMODETYPE.VIC_DB_QUICK: // LOOKUP_LVDIC
                    value = 0;
                    break;

                default:
                    break;
            }

            // An enum value outside the three cases writes nothing. Because a boxed nullable that
            // has a value boxes as a plain int, SetValue stores an integer; exceptions from it are
            // not caught.
            if (value != null)
            {
                Registry.SetValue(kRegKeyDBL, kRegNameDBL, value);
            }
        }
    }

}
