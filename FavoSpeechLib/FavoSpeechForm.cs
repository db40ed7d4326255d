/*
 * Main applet window: a list box of favourite categories on the left and, on the right, a
 * virtual-mode grid of the selected category's source/target entries. Their data live in
 * m_FavoInfos and m_RegInfos, whose indexes match the list box items and grid rows. Load gathers
 * the installed speech recognizers, builds the language pair and style menus through XlateHelper
 * and reads the speed and output settings from the registry. Shown checks the OS version, locates
 * and opens the SQLite file through FavoSpeechDBHelper, fills the category list and creates the
 * speech synthesizer helper. Exporting checked entries to audio files runs on a worker thread that
 * hands SpeechSynthesizerHelper one text at a time, while a second thread shows a modal progress
 * dialog on the window's thread; the static fbThreadLoop flag starts and stops both. Closing
 * releases the translation COM object and the recognizer and saves the settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Speech.Recognition;
using System.Management;
using System.IO;
using System.Threading;
using System.Drawing;

using SolviDex;
using DalleTia.TSLanguagePairMenu;
using DalleTia.StringUtils;

using static FavoSpeechLib.FavoSpeechLibInfo;
using FavoSpeechLib.Properties;
using FavoSpeechLib.Original;

namespace FavoSpeechLib
{
    /// <summary>
    /// The window also implements the applet interface itself, so a host can send commands straight
    /// to it without going through FavoSpeechClass.
    /// </summary>
    public class FavoSpeechForm : Form, DalleTia.Interfaces.IKoryaAppletInterface
    {
        #region 定数定義
        /// <summary>
        /// Caps the number of categories in button_add_Click.
        /// </summary>
        private const int MAX_CNT_FAVOLIST = 300;
        private const int MAX_CNT_REGLIST = 100;
        private const string MENU_STYLEMANAGER = "翻訳スタイルの編集";
        private const int constStyleMenuWidth = 100;
        private const string lvxMSG1 = "音声認識に対応した言語が見つかりません。\r\nコントロールパネルまたはPCの設定からご確認ください。";
        private const string lvxMSG1_5 = " は音声認識で使用できる言語の一覧にありません。\r\nコントロールパネルまたはPCの設定から言語を追加してください。";
        private const string lvxMSG2 = "音声認識のセットアップが済んでいないか、マイクが接続されていない可能性があります。\r\nコントロールパネルまたはPCの設定からご確認ください。";
        private const string lvxMSG3 = "を聞き取っています・・・\r\n話し終わったらマイクボタンを押してください。";
        private const string lvxMSG4 = "マイクボタンを押してから話してください。";
        private const string lvxMSG5 = "は音声認識で使用できる言語の一覧にありません。";
        private const string lvxMSG6 = "音声合成に対応した言語が見つかりません。\nコントロールパネルまたはPCの設定からご確認ください。";
        //HELPファイル
        private const string lvxMSG1_url = "";
        /// <summary>
        /// Besides picking the help topic, m_sHelpFileName equal to this value marks an OS version
        /// 6.3 system; CheckChineseT and the export button use that to refuse pairs that involve
        /// ChineseT.
        /// </summary>
        private const string lvxMSG2_url = "html\\win8_1.htm";
        private const string lvxMSG3_url = "html\\win10.htm";
        private const string lvxMSG4_url = "html\\interpreter2_top.htm";
        #endregion

        #region 製品情報
        public static string PRODUCTID = "KoryaV22";
        public static string PRODUCTKEY = "K22";
        public static string PRODUCTVER = "22.0";
        /// <summary>
        /// Static initializers run in textual order, so these key paths must stay below PRODUCTID
        /// and fKoryaInfoKey; moved above them, they would be built from null parts.
        /// </summary>
        public static string fKoryaInfoKey = "SOFTWARE\\DalleTia_Corp\\" + PRODUCTID;
        public static string fKoryaProductInfoKey = fKoryaInfoKey + "\\ProductInfo";
        public static string fKoryaFavoSpeechInfoKey = fKoryaInfoKey + "\\FavoSpeech";
        public static string fKoryaInstallFolderName = "InstallFolder";
        public static string fKoryaUserPathRootName = "UserPathRoot";
        public static string fKoryaFavoSpeechSpeechSpeedName = "SpeechSpeed";
        public static string fKoryaFavoSpeechOutPutStateName = "OutPutState";
        public static string fKoryaInstallDotnetModules = "DotNetModules";
        public static string fKoryaUserDataDalleTiaCorp = "DalleTia_Corp";
        public static string fKoryaUserDataKorya = "Korya2021";
        public static string fFavoDBFileName = "Favo.db";
        #endregion

        #region メンバー変数

        #region static
        //音声認識
        private static string fUISourceLanguage = "日本語";
        /// <summary>
        /// Static, so one recognizer is shared by every instance of the window; InitializeSpeech
        /// disposes and replaces it, and FormClosing disposes it and sets it to null.
        /// </summary>
        private static SpeechRecognitionEngine engine;

        /// <summary>
        /// Set to true just before an export starts and cleared to stop it. The worker checks it
        /// between utterances and while waiting for files, and ConvertingDialog opens the progress
        /// dialog only while it is true.
        /// </summary>
        public static bool fbThreadLoop = false;

        #endregion

        #region 独自
        private SolviDex.XlateHelper fXlateHelper = null;

        //メニューにスタイル、対訳を登録
        private TSLanguagePairMenuClass fLanguagePairMenu;
        /// <summary>
        /// Parallel arrays filled by SetPair: m_styles holds the internal style names and
        /// m_uiStyles the display names at the same indexes.
        /// </summary>
        private Array m_styles = null;
        private Array m_uiStyles = null;

        private bool FavoSpeechEnable = false;//翻訳ができるかどうかのフラグ

        //音声合成
        private SpeechSynthesizerHelper fSpeechSynthesizerHelper = null;


        #endregion
        #endregion

        #region スレッド
        public Thread fThread = null;
        //音声データの書き出しを行うスレッド
        public Thread fOutPutThread = null;
        /// <summary>
        /// Shows the progress dialog; it is kept apart from fOutPutThread because showing the
        /// dialog blocks until the dialog closes.
        /// </summary>
        public Thread fProgressThread = null;
        //進捗状況ダイアログ
        private Converting_Dialog m_ConvertingDialog;
        /// <summary>
        /// Number of utterances the export will produce: the checked entries, doubled when both
        /// sides are spoken; it is passed to the progress dialog as its maximum.
        /// </summary>
        public int m_nMaxCntOutput = 0;
        public int m_CntOutput = 0;
        #endregion

        #region コンポーネント定義
        private ToolStrip MyToolStrip;
        private ToolStripDropDownButton toolButtonLanguagePair;
        private ToolStripDropDownButton toolButtonStyle;
        private ToolStripMenuItem toolMenuStyleManager;
        private ToolStripSeparator toolStripSeparator1;

        private Panel panel_base;
        private SplitContainer splitContainer;
        private TabControl tabControl1;
        private TabPage tabPage_original;

        private FavoSpeechLib.Original.DataGridViewResult dataGridView_original;
        private Button button_del;
        private Button button_add;
        private ListBox listBox_favo;
        private Button button_delreglist;
        private Button button_addreglist;
        private Button button_outputdata;
        private ToolTip toolTip1;
        private ToolStripDropDownButton toolStripDropDownButtonMenu;
        private ToolStripDropDownButton toolStripDropDownButtonHelp;
        private Button button2;
        private ToolStripMenuItem pref_ToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem help_toolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem close_toolStripMenuItem;
        private DataGridViewTextBoxColumn NumColumn;
        private DataGridViewCheckBoxColumn CheckBoxColumn;
        private DataGridViewTextBoxColumn PairColumn;
        private DataGridViewTextBoxColumn SourceColumn;
        private DataGridViewTextBoxColumn TargetColumn;
        private DataGridViewTextBoxColumn RegDateColumn;
        private DataGridViewTextBoxColumn SpeechDateColumn;
        private DataGridViewTextBoxColumn SpeechCntColumn;
        private System.ComponentModel.IContainer components;
        #endregion

        #region メンバー変数
        //認識エンジンに登録されている言語を集める
        private Dictionary<string, RecognizerInfo> fRecInfo = new Dictionary<string, RecognizerInfo>();
        private string ResultSTR;      //文字列置き場

        private bool fRecognizerStatus = false;// 認識エンジンの状態管理

        private string fCurrentLanguagePair = TSLanguagePairMenu.DEFAULTLANGUAGEPAIR;
        private string fCurrentStyleName = FavoSpeechLibInfo.DEFAULTTRANSLATIONSTYLE;
        private string fSourceLanguage = FavoSpeechLibInfo.ACTUALNAME_DEFAULT_SOURCELANGUAGE;
        private string fTargetLanguage = FavoSpeechLibInfo.ACTUALNAME_DEFAULT_TARGETLANGUAGE;

        #endregion
        /// <summary>
        /// Full path of the user's database file, set by LocateDatabase and opened by initSQL.
        /// </summary>
        public string m_DataBaseFilePath;//データベースファイルへのパス
        /// <summary>
        /// Select-all state of the check box column, flipped by each header click; ClearCheck and
        /// ClearCheckChineseT reset it to false.
        /// </summary>
        public bool m_bSelectAllCheck = false;


        //お気に入りDBヘルパー
        public FavoSpeechDBHelper m_FavoSpeechDBHelper = null;
        //お気に入りカテゴリリスト
        public List<FavoInfo> m_FavoInfos = new List<FavoInfo>();
        //画面に表示されるリストの集合体
        public List<RegInfo> m_RegInfos = new List<RegInfo>();
        #region 変数定義
        /// <summary>
        /// Stays empty until Shown picks a help topic from the OS version.
        /// </summary>
        private string m_sHelpFileName = "";
        private string fHelpFileName = "SetupTutorial.chm";//ヘルプファイル名

        private string fProgID_TranslationAssistant = "????????"; //良くない定義です。

        /// 出力ファイルの名前
        public string m_sFileName = "";
        #endregion


        #region コンストラクタ
        /// <summary>
        /// 画面を作り、翻訳エンジン、言語ペアメニュー、データベースヘルパーを用意する
        /// </summary>
        public FavoSpeechForm()
        {
            // InitializeComponent runs first so the controls exist, and XlateHelper is created
            // before the pair menu because the menu is built on it.
            InitializeComponent();
            fXlateHelper = new XlateHelper();
            fLanguagePairMenu = new TSLanguagePairMenuClass(fXlateHelper);
            m_FavoSpeechDBHelper = new FavoSpeechDBHelper();
        }
        #endregion

        #region エントリーポイントコード

        //KploTranslationEngineを使用しているTranslationAssistatから本アプレットを呼び出す際使われる。TranslationAssistant.exeから呼び出す。
        public void SetCommandParam(int lCommand, string strCommand, string strLanguagePair, string strStyleName)
        {
            // 原文と訳文を分割
            string[] desc = { "$LV$" };
            // Splits on the $LV$ marker: "Hello$LV$こんにちは" gives source "Hello" and target "こんにちは".
            // The editor then opens as a new entry (SortID -1, update false) with an empty
            // category name.
            String[] result = strCommand.Split(desc, System.StringSplitOptions.None);

            if (result.Length == 2)
            {
                EditSourceTargetForm editst = new EditSourceTargetForm(this, "", result[0], result[1], strLanguagePair, "", "", "", -1, 0, 1, false, m_FavoInfos);
                editst.ShowDialog(this);
                editst.Dispose();
            }
        }
        #endregion

        #region DBからカテゴリリストの読み込み
        //---------------------------------------------------------
        //FormLoad
        //			フォーム構築時に言語ペアと翻訳スタイルを設定します
        //---------------------------------------------------------
        private void FavoSpeechForm_Load(object sender, EventArgs e)
        {
            toolMenuStyleManager.Text = MENU_STYLEMANAGER;

            //音声認識にレジストリで登録されている言語を集める
            if (SpeechRecognitionEngine.InstalledRecognizers().Count > 0)
            {
                foreach (RecognizerInfo ri in SpeechRecognitionEngine.InstalledRecognizers())
                {
                    string cname = ri.Culture.EnglishName;
                    // Recognizers are keyed by the culture's English name cut before the
                    // parenthesis, so "Japanese (Japan)" becomes "Japanese", the form SetPair
                    // looks up from the pair's source language; when several cultures share a
                    // language, only the first one is kept.
                    string editname = cname.Substring(0, cname.IndexOf("(")).Trim();
                    if (!fRecInfo.ContainsKey(editname))
                    {
                        fRecInfo.Add(editname, ri);
                    }
                }
            }

            // Order matters: the pair menu must be built before SetPair, which with forceUpdate
            // true rebuilds the style menu and the recognizer for the current pair; LoadState
            // comes last and does not depend on them.
            SetupPairMenu();

            //言語ペアの切り替え
            SetPair(fCurrentLanguagePair, true);

            //翻訳スタイルの切り替え
            SetStyle(fCurrentStyleName, true);

            LoadState();
        }

        //---------------------------------------------------------
        //FormShown
        //			フォーム表示時にお気に入りカテゴリリストを読み込みます
        //---------------------------------------------------------
        private void FavoSpeechForm_Shown(object sender, EventArgs e)
        {
            // The Version reported by Win32_OperatingSystem is read through WMI. "6.3.x" splits
            // into 6, 3, x and selects the first help topic, "10.0.x" selects the second, and any
            // other value, or one with fewer than three parts, closes the window.
            bool isVersion = false;
            string osVersion = "";
            // os情報を取得
            ManagementClass ws = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection instances = ws.GetInstances();
            foreach (ManagementObject obj in instances)
            {
                osVersion = obj["Version"].ToString();
            }

            if (!string.IsNullOrEmpty(osVersion))
            {
                string[] items = osVersion.Split('.');
                if (items.Length > 2)
                {
                    if (items[0].Equals("6"))
                    {
                        if (items[1].Equals("3"))
                        {
                            isVersion = true;
                            m_sHelpFileName = lvxMSG2_url;
                        }
                    }
                    else if (items[0].Equals("10"))
                    {
                        m_sHelpFileName = lvxMSG3_url;
                        isVersion = true;
                    }
                }
            }
            instances.Dispose();
            ws.Dispose();



            //os情報が取得できる、win8.1または10の場合は処理を継続する。
            if (!isVersion)
            {
                MyMessageBox.Show(this, ("ご利用されているWindows OSは音声合成に対応していません。"), "コリャ英和！お気に入り登録リスト", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning here also skips the database and the synthesizer helper, so nothing
                // below runs on an unsupported system.
                Close();
                return;
            }


            // db ファイルの位置を取得
            if (LocateDatabase())
            {
                // SQLite 接続を開く
                if (m_FavoSpeechDBHelper.initSQL(m_DataBaseFilePath, false))
                {
                    if (!CreateFavoList())
                    {
                        MyMessageBox.Show(this, ("お気に入りカテゴリリストが読み込めませんでした。"), FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    MyMessageBox.Show(this, ("お気に入りのデータを読み込めませんでした。\r\nFormLoad"), FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }

            // Created last and only on a supported system; the export and SpeechTextCommand use
            // it.
            fSpeechSynthesizerHelper = new SpeechSynthesizerHelper(this);
        }

        /// <summary>
        /// SQL接続スレッド処理
        /// </summary>
        public void OpenDBThreadProc()
        {
            // Opens the connection for m_DataBaseFilePath the same way Shown does, but without
            // loading the category list; a failure shows the same message.
            if (!m_FavoSpeechDBHelper.initSQL(m_DataBaseFilePath, false))
            {
                MyMessageBox.Show(this, ("お気に入りのデータを読み込めませんでした。\r\nFormLoad"), FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        /// <summary>
        /// ユーザーのDBファイルを取得する
        /// </summary>
        /// <returns></returns>
        public bool LocateDatabase()
        {
            bool bre = false;

            try
            {
                //idataファイル(UserPathRoot)から保存フォルダの取得
                m_DataBaseFilePath = FavoSpeechRegHelper.getInstance().GetRegistryNameValue(true, fKoryaProductInfoKey, fKoryaUserPathRootName, "");
                // The user root comes from UserPathRoot under the current user's product key; when
                // that value is missing, the Documents folder (SpecialFolder.Personal) is used
                // instead.
                if (string.IsNullOrEmpty(m_DataBaseFilePath))
                {
                    //ユーティリティーのアプリケーションデータフォルダーのパスを返す
                    m_DataBaseFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                }
                // The subfolders and the file name are appended in both cases, so the file always
                // sits in the same subfolder tree under the chosen root.
                m_DataBaseFilePath += "\\" + fKoryaUserDataDalleTiaCorp + "\\" + fKoryaUserDataKorya + "\\" + PRODUCTVER + "\\"+ fFavoDBFileName;

                //Koryaインストール先からファイルパスを取得
                string favofilepath = FavoSpeechRegHelper.getInstance().GetRegistryNameValue(false, fKoryaProductInfoKey, fKoryaInstallFolderName, "") + "\\" + fKoryaInstallDotnetModules + "\\" + fFavoDBFileName;

                //取得に失敗した場合はエラー表示
                if (string.IsNullOrEmpty(favofilepath) || string.IsNullOrEmpty(m_DataBaseFilePath))
                {
                    throw new Exception("データパス情報が見つかりません。");
                }

                //取得したパスにdbファイルが存在しない場合は
                //インストール先のファイルをコピー
                if (!File.Exists(m_DataBaseFilePath))
                {
                    // The database shipped in the install folder (InstallFolder under the local
                    // machine key) is copied only when the user has no file yet, so an existing
                    // user file is never replaced; a missing target folder or source file throws
                    // and ends in the catch.
                    File.Copy(favofilepath, m_DataBaseFilePath, true);
                }

                bre = true;
            }
            catch (Exception e)
            {
                // Any failure, including the thrown path error, is shown with its message and
                // reported as false, so Shown skips opening the database.
                MyMessageBox.Show(this, ("お気に入りのデータを読み込めませんでした。\r\n" + e.Message), FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bre = false;
            }
            return bre;
        }

        public void LoadState()
        {
            // Speed defaults to 10 and output mode to 0 when the values are missing or unreadable;
            // output mode 1 makes the export speak both source and target, and any other value
            // speaks the target only.
            FavoSpeechLibInfo.STATE_Speed = FavoSpeechRegHelper.getInstance().GetRegistryNameValue(true, fKoryaFavoSpeechInfoKey, fKoryaFavoSpeechSpeechSpeedName, 10);
            FavoSpeechLibInfo.STATE_Output = FavoSpeechRegHelper.getInstance().GetRegistryNameValue(true, fKoryaFavoSpeechInfoKey, fKoryaFavoSpeechOutPutStateName, 0);
        }
        public void SaveState()
        {
            // Writes back the two settings that LoadState reads, under the same key and value
            // names.
            FavoSpeechRegHelper.getInstance().SetProfileInt(fKoryaFavoSpeechInfoKey, fKoryaFavoSpeechSpeechSpeedName, FavoSpeechLibInfo.STATE_Speed);
            FavoSpeechRegHelper.getInstance().SetProfileInt(fKoryaFavoSpeechInfoKey, fKoryaFavoSpeechOutPutStateName, FavoSpeechLibInfo.STATE_Output);
        }

        /// <summary>
        /// 「カテゴリ一覧」用で作成した ListBox へ DB からカテゴリー名を読み込む
        /// </summary>
        /// <returns></returns>
        public bool CreateFavoList()
        {
            // Rebuilds the category list box from the database so that item i shows
            // m_FavoInfos[i]; returns true only when at least one category was loaded.
            bool bReturn = false;
            m_FavoInfos.Clear();
            listBox_favo.ClearSelected();
            listBox_favo.Items.Clear();
            if (m_FavoSpeechDBHelper.GetFavoList(m_FavoInfos))
            {
                foreach (FavoInfo favo in m_FavoInfos)
                {
                    listBox_favo.Items.Add(favo._sFavoName);
                    bReturn = true;
                }
            }
            listBox_favo.Refresh();
            return bReturn;
        }
        #endregion

        /// <summary>
        /// お気に入りカテゴリをDBに追加する
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="isVisble"></param>
        /// <returns></returns>
        public bool FavoListtoDB(string favoname, ref bool isVisble)
        {
            // Resets the button states and empties the grid before the insert; the list box and
            // m_FavoInfos are not reloaded here.
            SetEnableButtonRPain();
            SetEnableButtonLPain();
            ClearRegList();
            return m_FavoSpeechDBHelper.InsertFavoList(favoname, ref isVisble);
        }

        /// <summary>
        /// 選択中のお気に入りカテゴリを削除する
        /// </summary>
        /// <returns></returns>
        public bool DeleteFavoList()
        {
            bool bReturn = false;
            // The last remaining category cannot be deleted, and a selection is required. The
            // database row is addressed by position plus one, which relies on SortIDs running 1..n
            // in list order.
            if (listBox_favo.Items.Count > 1 && listBox_favo.SelectedIndex > -1)
            {
                int index = listBox_favo.SelectedIndex;
                if (!m_FavoSpeechDBHelper.DeleteFavoList(m_FavoInfos[index]._sFavoName, index + 1))
                {
                    MyMessageBox.Show(this, ("Delete failed!"), "お気に入りカテゴリリスト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                listBox_favo.Items.RemoveAt(index);

                // Mirrors the database renumbering in memory: deleting index 1 with SortIDs 1..4
                // turns 3 and 4 into 2 and 3, while the deleted entry itself (SortID 2) is below
                // the threshold and is removed next.
                int sortid = m_FavoInfos[index]._nSortID + 1;
                foreach (FavoInfo favoinfo in m_FavoInfos)
                {
                    if (favoinfo._nSortID >= sortid)
                    {
                        favoinfo._nSortID--;
                    }
                }
                m_FavoInfos.Remove(m_FavoInfos[index]);
                bReturn = true;
                ClearRegList();
                SetEnableButtonLPain();
            }
            return bReturn;
        }

        /// <summary>
        /// 指定したお気に入りの登録リストを表示する
        /// </summary>
        /// <param name="favoname"></param>
        /// <returns></returns>
        public bool ChangeRegList(string favoname)
        {
            bool bReturn = false;
            // The grid runs in virtual mode, so its rows come from SetRowCount and SetRegList
            // rather than from added rows; with no connection or no entries, the grid stays empty.
            ClearRegList();
            if (m_FavoSpeechDBHelper.VisibleSQLiteConnection() && m_FavoSpeechDBHelper.GetRegList(favoname, m_RegInfos))
            {
                dataGridView_original.SetRowCount(m_RegInfos.Count);
                dataGridView_original.SetRegList(m_RegInfos);
                dataGridView_original.Invalidate();
            }
            // All freshly loaded entries are unchecked, so this disables delete and export again.
            SetEnableButtonRPain();
            return bReturn;
        }
        /// <summary>
        /// リスト追加を選択時エディット画面を表示する
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="pair"></param>
        /// <param name="pairJP"></param>
        /// <param name="regdate"></param>
        /// <param name="speechdate"></param>
        /// <param name="sortid"></param>
        /// <param name="speechcnt"></param>
        /// <returns></returns>
        public bool AddRegList(string favoname, string source, string target, string pair, string pairJP, string regdate, string speechdate, int sortid, int speechcnt, int callTA, bool update)
        {
            bool bReturn = false;

            //入力ダイアログ表示
            EditSourceTargetForm editst = new EditSourceTargetForm(this, listBox_favo.Items[listBox_favo.SelectedIndex].ToString(), source, target, pair, pairJP, regdate, speechdate, sortid, speechcnt, callTA, update, m_FavoInfos);
            editst.ShowDialog(this);

            return bReturn;
        }
        /// <summary>
        /// 登録リストの追加 DBのみ
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="pair"></param>
        /// <param name="pairJP"></param>
        /// <param name="regdate"></param>
        /// <param name="speechdate"></param>
        /// <param name="sortid"></param>
        /// <param name="speechcnt"></param>
        /// <returns></returns>
        public bool AddRegListtoDB(string favoname, string source, string target, string pair, string pairJP, string regdate, string speechdate, int sortid, int speechcnt)
        {
            // With nothing selected, the category whose name matches favoname exactly
            // (case-sensitive) is selected first. That raises SelectedIndexChanged, which loads
            // the category's entries into the grid before the insert.
            if (listBox_favo.SelectedIndex < 0)
            {
                int index = 0;
                foreach (FavoInfo info in m_FavoInfos)
                {
                    if (info._sFavoName.Equals(favoname))
                    {
                        listBox_favo.SelectedIndex = index;
                        break;
                    }
                    index++;
                }
            }

            // The new entry goes to the end of its category; the grid is not reloaded here.
            return ((m_FavoSpeechDBHelper.VisibleSQLiteConnection()) && (m_FavoSpeechDBHelper.InsertRegList(pair, pairJP, favoname, source, target, speechcnt, regdate, speechdate)));
        }
        /// <summary>
        /// 登録リストの追加（エディット確認後update）
        /// </summary>
        /// <param name="favoname"></param>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="pair"></param>
        /// <param name="pairJP"></param>
        /// <param name="regdate"></param>
        /// <param name="speechdate"></param>
        /// <param name="sortid"></param>
        /// <param name="speechcnt"></param>
        /// <returns></returns>
        public bool UpdateRegListtoDB(string favoname, string source, string target, string pair, string pairJP, string regdate, string speechdate, int sortid, int speechcnt)
        {
            // Rewrites the texts, pair, count and dates of the entry identified by its SortID
            // within the category.
            return (m_FavoSpeechDBHelper.VisibleSQLiteConnection() && m_FavoSpeechDBHelper.UpdateRegList(sortid, pair, pairJP, favoname, source, target, speechcnt, regdate, speechdate));
        }

        //-------------------------------------
        //			DelRegList
        //-------------------------------------
        public bool DelRegListDB()
        {
            bool bReturn = false;
            if (dataGridView_original != null && dataGridView_original.Rows.Count > 0)
            {
                // Walks backwards so that removing a row never shifts an index still to be
                // visited. Each entry is deleted by position plus one: with five entries and 2 and
                // 4 checked, SortID 4 goes first (5 becomes 4), then SortID 2 (3 and 4 become 2
                // and 3), matching the database renumbering.
                for (int index = m_RegInfos.Count - 1; index >= 0; index--)
                {
                    if (m_RegInfos[index]._bCheckBox)
                    {
                        if (!m_FavoSpeechDBHelper.DeleteRegList(m_RegInfos[index]._sFavoName, index + 1))
                        {
                            MyMessageBox.Show(this, ("Delete failed!"), "お気に入りカテゴリ内リスト", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // A failure stops the loop; entries deleted before it stay deleted,
                            // and the checks are not cleared.
                            return false;
                        }
                        dataGridView_original.Rows.RemoveAt(index);

                        int sortid = m_RegInfos[index]._nSortID + 1;
                        foreach (RegInfo reginfo in m_RegInfos)
                        {
                            if (reginfo._nSortID >= sortid)
                            {
                                reginfo._nSortID--;
                            }
                        }
                        m_RegInfos.Remove(m_RegInfos[index]);
                        bReturn = true;
                    }
                }
                // After the deletions, the remaining entries are unchecked and the buttons are
                // disabled again.
                dataGridView_original.ClearCheck();
                SetEnableButtonRPain();
            }
            return bReturn;
        }

        #region 登録リストのクリア
        public void ClearRegList()
        {
            // Grid rows and the virtual row count are cleared together with m_RegInfos, so the
            // grid never asks for an index the list no longer has.
            dataGridView_original.ClearSelection();
            dataGridView_original.Rows.Clear();
            dataGridView_original.SetRowCount(0);
            m_RegInfos.Clear();
        }
        #endregion

        #region ボタンの有効状態
        /// <summary>
        /// チェックされた登録リストがある場合に削除・書き出しボタンを有効にする
        /// </summary>
        private void SetEnableButtonRPain()
        {
            bool bEnable = false;
            foreach (RegInfo reginfo in m_RegInfos)
            {
                if (reginfo._bCheckBox)
                {
                    bEnable = true;
                    break;
                }
            }
            button_delreglist.Enabled = button_outputdata.Enabled = bEnable;
        }

        /// <summary>
        /// お気に入りが選択されている場合に削除ボタンを有効にする
        /// </summary>
        private void SetEnableButtonLPain()
        {
            button_del.Enabled = listBox_favo.SelectedIndex > -1;
        }
        #endregion

        #region 登録リストのチェックボックス表示させない項目を表示
        /// <summary>
        /// Windows8.1で書き出しに対応していない中国語（繁体字）を含むかを調べる
        /// </summary>
        /// <param name="cellidx"></param>
        /// <param name="showmessage"></param>
        /// <returns></returns>
        private bool CheckChineseT(int cellidx, bool showmessage)
        {
            // Applies only on an OS version 6.3 system. Pair strings read "Source to Target"; in
            // output mode 1 both sides are spoken, so ChineseT on either side counts, otherwise
            // only the target does. For example, "ChineseT to Japanese" is flagged in mode 1 and
            // passes in mode 0.
            if (m_sHelpFileName.Equals(lvxMSG2_url))
            {
                bool bPair = false;
                string[] desc = { " to " };
                String[] result = m_RegInfos[cellidx]._sPair.Split(desc, System.StringSplitOptions.None);
                if (result.Length == 2)
                {
                    if (FavoSpeechLibInfo.STATE_Output == 1)
                    {
                        if (result[0].Equals("ChineseT") || result[1].Equals("ChineseT"))
                        {
                            bPair = true;
                        }
                    }
                    else
                    {
                        if (result[1].Equals("ChineseT"))
                        {
                            bPair = true;
                        }
                    }
                }

                if (bPair)
                {
                    if (showmessage)
                    {
                        MyMessageBox.Show(this, "Windows8.1は、中国語（繁体字、台湾）の音声データへの書き出しに対応していません。", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return true;
                }
            }
            return false;
        }
        private void ClearCheckChineseT()
        {
            if (m_bSelectAllCheck)
            {
                m_bSelectAllCheck = false;
            }
            // Unchecks every entry flagged by the same rule, after resetting select-all; unlike
            // CheckChineseT it does not test the OS, and it is called only from the export
            // button's OS version 6.3 branch.
            foreach (RegInfo reginfo in m_RegInfos)
            {
                bool bPair = false;
                string[] desc = { " to " };
                String[] result = reginfo._sPair.Split(desc, System.StringSplitOptions.None);
                if (result.Length == 2)
                {
                    if (FavoSpeechLibInfo.STATE_Output == 1)
                    {
                        if (result[0].Equals("ChineseT") || result[1].Equals("ChineseT"))
                        {
                            bPair = true;
                        }
                    }
                    else
                    {
                        if (result[1].Equals("ChineseT"))
                        {
                            bPair = true;
                        }
                    }
                }
                if (bPair)
                {
                    reginfo._bCheckBox = false;
                }
            }

            dataGridView_original.Refresh();
            SetEnableButtonRPain();
        }
        #endregion

        #region 閉じるボタン
        private void FormClose_Click(object sender, EventArgs e)
        {
            //アプレットのウィンドウを閉じます
            this.Close();
        }
        #endregion

        #region 閉じる時に呼び出される
        private void FavoSpeechForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // XlateHelper を解放する
            if (fXlateHelper != null)
            {
                // The COM reference to the translation helper is released explicitly, and the
                // static recognizer is disposed and set to null so that InitializeSpeech in a
                // later window does not dispose it again.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(fXlateHelper);
            }
            // 音声認識エンジンを解放する
            if (engine != null)
            {
                engine.Dispose();
                engine = null;
            }
            // 状態を保存
            SaveState();
        }
        #endregion

        #region 音声認識に使用するための設定
        // 音声認識で使用するSpeechRecognitionEngineオブジェクトを初期化します
        private bool InitializeSpeech(RecognizerInfo ri)
        {
            Bitmap micIcon;

            try
            {
                // A previous engine is disposed before a new one replaces it. Binding to the
                // default audio device throws when no input device is available, and the catch
                // then reports false.
                if (engine != null)
                {
                    engine.Dispose();
                }
                // 選択された言語を持つエンジンオブジェクトインスタンス化
                engine = new SpeechRecognitionEngine(ri);
                // Set input to default audio device
                engine.SetInputToDefaultAudioDevice();
                // Add a handler for the speech recognized event
                engine.SpeechRecognized += new EventHandler<SpeechRecognizedEventArgs>(engine_SpeechRecognized);
                // Add a handler for the speech recognition rejected event
                engine.SpeechRecognitionRejected += new EventHandler<SpeechRecognitionRejectedEventArgs>(engine_SpeechRecognitionRejected);
                micIcon = new Bitmap(Resources.microphone);
                return true;
            }
            catch (Exception ge)
            {
                micIcon = new Bitmap(Resources.microphone_no);
                SetStateText(lvxMSG2);
                return false;
            }
        }

        // SpeechRecognizedイベントを処理します
        private void engine_SpeechRecognized(object sender, SpeechRecognizedEventArgs e)
        {
            if (e.Result == null)
            {
                return;
            }
            string str;
            str = e.Result.Text;
            if (fSourceLanguage == "Japanese")
            {
                str = str.Replace(",", "、").Replace(".", "。");
            }

        }

        //パーサーが認識できなかった入力を処理します
        private void engine_SpeechRecognitionRejected(object sender, SpeechRecognitionRejectedEventArgs e)
        {
            try
            {
                // Only rejections that carry a result show the retry message, and any exception
                // from showing it is swallowed.
                if (e.Result != null)
                {
                    MyMessageBox.Show(this, "聞き取れませんでした。もう一度話してください。", "コリャ英和！音声入力", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (Exception)
            {

            }
        }

        private void SetStateText(string str)
        {
        }
        #endregion

        #region 言語ペア再設定メソッド（新規作成）

        #region 言語ペアの設定と言語ペア用エンジンの生成、ノーマル翻訳スタイルの読み込み

        // アプレットの起動時と言語ペアを変更した時に呼ばれます
        private void SetupPairMenu()
        {
            // 言語ペアメニューの設定
            ArrayList Pairs = new ArrayList();
            // The pairs are copied into a new array and assigned back, and then the menu is bound
            // to the click handler with the current pair.
            foreach (string pair in fLanguagePairMenu.Pairs)
            {
                Pairs.Add(pair);
            }
            fLanguagePairMenu.Pairs = Pairs.ToArray();

            //対訳メニューとイベントハンドラをひもづける
            fLanguagePairMenu.SetupPairMenu(toolButtonLanguagePair, new EventHandler(this.toolButtonLanguagePairMenu_Click), false, fCurrentLanguagePair);
        }

        private void toolButtonLanguagePairMenu_Click(object sender, EventArgs e)
        {
            //選択された言語ペアを取得する
            string pair = fLanguagePairMenu.ClickedLanguagePair(sender);
            //ペアをセットする（エンジン生成とか初期翻訳スタイルをセットしているらしい）
            SetPair(pair, false);
        }

        #region ペアの生成
        // 言語ペアを変更します
        private bool SetPair(string pair, bool forceUpdate)
        {
            // アプレット切り替え時には forceUpdate=true
            if (fCurrentLanguagePair != pair || forceUpdate)
            {
                // Styles are reloaded only when the pair changes or an update is forced. No style
                // list gives a single unnamed style shown as 一般; a current style missing from the
                // new list falls back to the first one, and SetStyle is forced so the engine gets
                // the pair and the style together.
                fCurrentLanguagePair = pair;
                fLanguagePairMenu.CurrentLanguagePair = pair;

                // 翻訳スタイルを更新
                Object styles = fXlateHelper.GetPrefsNames(fCurrentLanguagePair);

                if (styles != null)
                {
                    m_styles = (Array)styles;
                    m_uiStyles = (Array)fXlateHelper.GetUIPrefsNames2(fCurrentLanguagePair, styles);
                }
                else
                {
                    m_styles = new string[] { "" };
                    m_uiStyles = new string[] { "一般" };
                }
                SetupStyleMenu(fCurrentLanguagePair);
                if (Array.IndexOf(m_styles, fCurrentStyleName) < 0)
                {
                    // 現在の翻訳スタイルが登録されていない場合、一番上のスタイルを使用する。
                    fCurrentStyleName = (string)m_styles.GetValue(0);
                }
                SetStyle(fCurrentStyleName, true);
            }

            //認識エンジンを再登録する処理。セッティングを部分的にスキップ---------------
            EnginePairToSourceTarget();

            // The recognizer is rebuilt on every call, even when the pair did not change: with
            // pair "English Japanese", the source "English" must be a key of fRecInfo, otherwise
            // recognition is marked unavailable.
            if ((fRecInfo.Count > 0) && (fRecInfo.ContainsKey(fSourceLanguage)))
            {
                // 音声認識エンジンの初期化
                if (InitializeSpeech(fRecInfo[fSourceLanguage]))
                {
                    FavoSpeechEnable = true;

                    //音声認識のレディー状態を通知 
                    SetStateText(lvxMSG4);//"マイクボタンを押してから話してください。"
                }
            }
            else
            {

                //音声認識にレジストリで登録されていない言語を処理します。
                SetStateText(fUISourceLanguage + lvxMSG5);

                Bitmap micIcon;

                micIcon = new Bitmap(Resources.microphone_no);

                FavoSpeechEnable = false;
            }
            return true;
        }

        #endregion
        #region ペア変更時の原文訳文を更新
        private void EnginePairToSourceTarget()
        {
            //fCurrentLanguagePair  変数の値　  :  "Spanish Japanese"

            // ペアから原文と訳文を分ける
            int i = fCurrentLanguagePair.IndexOf(' ');// 空白文字の位置を取得する
            // The source is the text before the first space and the target the text after the last
            // one, so "Spanish Japanese" gives Spanish and Japanese; the pair therefore needs at
            // least one space.
            fSourceLanguage = fCurrentLanguagePair.Substring(0, i);//スペイン
            i = fCurrentLanguagePair.LastIndexOf(' ');
            fTargetLanguage = fCurrentLanguagePair.Substring(i + 1);//日本語

            // 翻訳元言語に応じたUI言語名を設定
            fUISourceLanguage = fXlateHelper.GetUILanguageName(fSourceLanguage, UILANGUAGETYPE.UILANGUAGE_LANGUAGE_ONLY, UILANGUAGESHORTCUT.UILANGUAGE_SHORTCUT_FALSE);
        }
        #endregion

        #endregion

        #region 言語ペアが有効かを調べる
        public bool VisiblePair(String pair)
        {
            // Exact, case-sensitive match against the pairs currently in the menu.
            foreach (String p in fLanguagePairMenu.Pairs)
            {
                if (pair.Equals(p))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #endregion

        #region 翻訳スタイル再設定メソッド（新規作成）
        #region 翻訳スタイルメニューへの登録と翻訳スタイルの設定
        #region 言語が変更された時に呼ばれます。翻訳スタイルメニューを作り直す
        private void SetupStyleMenu(string pair)
        {
            // Counts the style items above the first separator, removes that many from the top and
            // inserts the new styles at positions 0..n-1, so the separator and the style manager
            // item stay at the bottom. With three old styles and two new ones, the menu goes from
            // s1 s2 s3 | manager to n1 n2 | manager.
            int i = 0;
            for (; i < toolButtonStyle.DropDownItems.Count; i++)
            {
                ToolStripItem menuItem = toolButtonStyle.DropDownItems[i];

                if (menuItem is ToolStripSeparator)
                {
                    break;
                }
            }

            // i は先頭から StyleManager までの項目の数
            for (int j = 0; j < i; j++)
            {
                toolButtonStyle.DropDownItems.RemoveAt(0);
            }

            // j は翻訳スタイルの数
            for (int j = 0; j < m_styles.Length; j++)
            {
                ToolStripMenuItem mi = new ToolStripMenuItem();
                mi.Text = (string)m_uiStyles.GetValue(j);
                // Tag keeps the internal name that SetStyle uses; Text holds the display name.
                mi.Tag = m_styles.GetValue(j);
                mi.Click += new EventHandler(this.TranslateStyle_Click);
                toolButtonStyle.DropDownItems.Insert(j, mi);
            }
        }
        #endregion

        #region 翻訳スタイルメニューの項目がクリックされた時に呼ばれる
        private void TranslateStyle_Click(object sender, EventArgs e)
        {
            ToolStripItem mi = (ToolStripItem)sender;
            string style = (string)mi.Tag;
            SetStyle(style, false);
        }
        #endregion

        #region 言語ペアがセットされた時と翻訳スタイルメニューがクリックされた時に呼ばれる
        private bool SetStyle(string style, bool forceUpdate)
        {
            if (fCurrentStyleName != style || forceUpdate)
            {
                fCurrentStyleName = style;
                try
                {
                    // Errors from applying the pair and style to the engine are ignored, so the
                    // menu still updates.
                    fXlateHelper.SetEnginePairAndPrefs(fCurrentLanguagePair, fCurrentStyleName);
                }
                catch (Exception)
                {
                }
                // When no display name is found, the internal name is shown; the label text is
                // fitted to constStyleMenuWidth.
                string UIStyle = GetUIStyle(fCurrentStyleName);
                if (UIStyle == string.Empty)
                {
                    UIStyle = fCurrentStyleName;
                }
                toolButtonStyle.Text = StrUtil.MakeUIString(this, UIStyle, toolButtonStyle.Font, constStyleMenuWidth);

                // Only the style items above the separator are touched; the one whose Tag equals
                // the current style is checked and the rest are unchecked.
                foreach (ToolStripItem mi in toolButtonStyle.DropDownItems)
                {
                    if (mi is ToolStripSeparator)
                    {
                        break;
                    }
                    ToolStripMenuItem tmi = (ToolStripMenuItem)mi;
                    if ((string)tmi.Tag == fCurrentStyleName)
                    {
                        tmi.Checked = true;
                    }
                    else
                    {
                        tmi.Checked = false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region スタイルのUINameを返す
        private string GetUIStyle(string style)
        {
            // Linear search over the parallel arrays: returns the display name at the internal
            // name's index, or an empty string when the name is absent.
            for (int j = 0; j < m_styles.Length; j++)
            {
                string s = (string)m_styles.GetValue(j);
                if (s == style)
                {
                    return (string)m_uiStyles.GetValue(j);
                }
            }
            return string.Empty;
        }
        #endregion
        #endregion
        #region 翻訳スタイルの管理が呼び出された時
        private void toolMenuStyleManager_Click(object sender, EventArgs e)
        {
            if (fXlateHelper != null)
            {
                // The window handle is passed as a 32-bit integer, together with the current pair
                // and style.
                fXlateHelper.ShowTranslationStyleManager(this.Handle.ToInt32(), 0, fCurrentLanguagePair, fCurrentStyleName);
            }
        }

        #endregion
        #endregion

        #region 音声合成
        /// <summary>
        /// 音声合成の為にテキストを送る
        /// </summary>
        private void SpeechTextCommand(string lang, string text)
        {
            try
            {
                // An unsupported language and a failed Speak both show the same help-linked
                // message for the current OS. The export runs this on its worker thread, so the
                // messages are shown on the window's own thread.
                if (fSpeechSynthesizerHelper.ValidSpeechLanguage(lang))
                {
                    //Cancels the speech, if any.
                    fSpeechSynthesizerHelper.CancelSpeech();
                    if (!fSpeechSynthesizerHelper.Speak(lang, text))
                    {
                        // 言語ファイルが無かった場合の処理    
                        this.Invoke((MethodInvoker)delegate { ShowMessage(m_sHelpFileName, lvxMSG6); });
                    }
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate { ShowMessage(m_sHelpFileName, lvxMSG6); });
                }
            }
            catch (Exception ex)
            {
                // Invoke waits until the message box is closed, so the export pauses while an
                // error is on screen.
                this.Invoke((MethodInvoker)delegate { MyMessageBox.Show(this, ("音声合成エラーが発生しました。\r\n--------------------------\r\n" + ex.Message), FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning); });
            }
        }
        #endregion
        #region 音声データの書き出し
        private void OutPutThredProc()
        {
            try
            {
                
                // Only checked entries whose pair splits into exactly two parts on " to " are
                // spoken. Before each one, CheckLoop waits for the previous file to appear; a stop
                // request then returns at once and leaves the dialog to WaitForOutPutThreadProc,
                // which cleared the flag.
                foreach (RegInfo reginfo in m_RegInfos)
                {
                    if (reginfo._bCheckBox)
                    {
                        string[] desc = { " to " };
                        String[] result = reginfo._sPair.Split(desc, System.StringSplitOptions.None);

                        if (result.Length == 2)
                        {
                            CheckLoop();

                            if (!fbThreadLoop)
                            {
                                //スレッド中断
                                return;
                            }

                            string speechtext = reginfo._sTarget;
                            if (FavoSpeechLibInfo.STATE_Output == 1)
                            {
                                //対訳のため2つ書き出す
                                speechtext = reginfo._sSource;
                                // File names are the chosen base name plus the SortID, and in mode
                                // 1 the target gets a further _1: base lesson and SortID 3 give
                                // lesson_3 for the source and lesson_3_1 for the target.
                                // m_FileName is set before each call because CheckLoop looks for
                                // that name.
                                fSpeechSynthesizerHelper.m_FileName = m_sFileName + "_" + reginfo._nSortID;
                                SpeechTextCommand(result[0], speechtext);

                                CheckLoop();
                                speechtext = reginfo._sTarget;
                                fSpeechSynthesizerHelper.m_FileName = m_sFileName + "_" + reginfo._nSortID + "_1";
                                SpeechTextCommand(result[1], speechtext);
                            }
                            else
                            {
                                fSpeechSynthesizerHelper.m_FileName = m_sFileName + "_" + reginfo._nSortID;
                                SpeechTextCommand(result[1], speechtext);
                            }
                        }
                        
                    }
                }

            }
            catch (Exception)
            {
                // Any failure closes the progress dialog; the closing call below runs as well and
                // does nothing once the dialog is gone.
                this.Invoke(new ConvertingDialogDelegate(ConvertingDialog), 1, 0);
            }
            // Cleared before the dialog is closed, so a show that comes later finds the export ended.
            fbThreadLoop = false;
            this.Invoke(new ConvertingDialogDelegate(ConvertingDialog), 1, 0);
            fOutPutThread.Abort();
            fOutPutThread = null;
        }

        /// <summary>
        /// Loops while m_bEndSpeech is false. It leaves early when the expected file exists in
        /// m_OutPutPash or when the stop flag is cleared, and otherwise polls every 1500 ms.
        /// </summary>
        public void CheckLoop()
        {
            //出力終了
            while (!fSpeechSynthesizerHelper.m_bEndSpeech)
            {
                if (File.Exists(fSpeechSynthesizerHelper.m_OutPutPash + "\\" + fSpeechSynthesizerHelper.m_FileName))
                {
                    break;
                }
                if (!fbThreadLoop)
                {
                    return;
                }

                Thread.Sleep(1500);
            }
        }

        /// <summary>
        /// Runs on its own thread but shows the dialog on the window's thread through Invoke;
        /// because the dialog is modal, Invoke returns only when the dialog closes, after which the
        /// thread clears its own reference.
        /// </summary>
        public void ShowConvertingThreadProc()
        {
            //provide progress bar
            this.Invoke(new ConvertingDialogDelegate(ConvertingDialog), 0, m_nMaxCntOutput);
            fProgressThread = null;
        }

        public void CloseConvertingDialog()
        {
            //provide progress bar
            this.Invoke(new ConvertingDialogDelegate(ConvertingDialog), 1, 0);
        }
        /// <summary>
        /// Sends m_CntOutput to the progress dialog on the window's thread.
        /// </summary>
        public void CountUpConvert()
        {
            this.Invoke(new SetCountConvertingDialogDelegate(SetConvertingCountSearchingDialogMthod), m_CntOutput);
        }
        #endregion

        #region show converting dialog...
        private delegate int ConvertingDialogDelegate(int param, int max);
        /// <summary>
        /// param 0 shows the dialog modally with max steps while the export runs; any other value,
        /// or 0 after the worker has ended, closes it if it is still open.
        /// </summary>
        internal int ConvertingDialog(int param, int max)
        {
            //param : 0 -...	: Displays the dialog
            //param : 1 -...		: closes the dialog
            if (param == 0 && fbThreadLoop)
            {
                // ShowDialog runs its own message loop on the window's thread, so the worker's
                // later Invoke calls that update or close the dialog are still processed while it
                // is open.
                m_ConvertingDialog = new Converting_Dialog(this, max);
                m_ConvertingDialog.ShowDialog(this);
            }
            else
            {
                if (VisbleConvertingDialog())
                {
                    m_ConvertingDialog.Close();
                    m_ConvertingDialog = null;
                }
            }
            return 1;
        }
        public bool VisbleConvertingDialog()
        {
            // Open means created and not yet disposed; ConvertingDialog sets the field to null
            // after closing the dialog.
            return (m_ConvertingDialog != null && !m_ConvertingDialog.IsDisposed);
        }
        public bool IsActiveOutPutThread()
        {
            return (fOutPutThread != null && fOutPutThread.IsAlive);
        }
        public void WaitForOutPutThreadProc()
        {
            // Stops an export that is still running: clears the flag, closes the dialog, aborts
            // the worker and drops the reference. It is called on the window's thread, where
            // Invoke runs the close directly.
            if (IsActiveOutPutThread())
            {
                fbThreadLoop = false;
                this.Invoke(new ConvertingDialogDelegate(ConvertingDialog), 1, 0);
                fOutPutThread.Abort();
                fOutPutThread = null;
            }
        }
        #endregion
        #region show converting CntSeachingDialog...
        private delegate int SetCountConvertingDialogDelegate(int param);
        internal int SetConvertingCountSearchingDialogMthod(int param)
        {
            // Counts that arrive while no dialog is open are dropped.
            if (m_ConvertingDialog != null)
            {
                m_ConvertingDialog.SetConvInfo(param);
            }
            return 1;
        }
        #endregion

        #region Koryaのメッセージとブラウザを使い複数行対応
        // pass URL as param to show specific Help content
        public void ShowMessage(string url, string message)
        {
            // The message form is shown modally and disposed by the using block; OK opens the help
            // topic given in url.
            MessageForm form = new MessageForm(message);

            using (form)
            {
                DialogResult res = form.ShowDialog();
                if (res == DialogResult.OK)
                {
                    LaunchHtmlHelp(url);
                }
            }


        }
        #endregion

        #region ヘルプファイルを表示する

        public bool LaunchHtmlHelp(string contents)
        {
            string path;
            try
            {
                // The help file is looked up in the install folder under the local machine key;
                // any exception from the lookup or from showing the help gives false.
                path = FavoSpeechRegHelper.getInstance().GetRegistryNameValue(false, fKoryaProductInfoKey, fKoryaInstallFolderName, "")
                    + "\\" + fKoryaInstallDotnetModules + "\\" + fHelpFileName;

                System.Windows.Forms.Help.ShowHelp(null, path, contents);
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion


        #region イベント処理

        /// <summary>
        /// お気に入りリストの ListBox がクリックされた時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_favo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListBox tempBox = (ListBox)sender;
            // Ignores the -1 index raised when the selection is cleared; otherwise it enables
            // delete and loads the selected category's entries. A programmatic selection, as in
            // AddRegListtoDB, takes the same path.
            if (tempBox.SelectedIndex > -1)
            {
                button_del.Enabled = true;

                ChangeRegList(tempBox.Items[tempBox.SelectedIndex].ToString());
            }
        }

        /// <summary>
        /// お気に入りリストの項目を描画する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_favo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();

            Brush[] brush = { Brushes.White, Brushes.Red, Brushes.Beige };

            if (e.Index > -1)
            {
                Brush itemBrush = null;
                string s = ((ListBox)sender).Items[e.Index].ToString();

                // Owner drawing: unselected items at odd indexes (the second, the fourth, and so
                // on) get a beige background. The text uses the item's fore colour in both states,
                // and the brush is disposed after drawing.
                if ((e.State & DrawItemState.Selected) != DrawItemState.Selected)
                {
                    //文字色指定
                    itemBrush = new SolidBrush(e.ForeColor);

                    //奇数行のみ背景色を付ける
                    if (e.Index % 2 != 0)
                    {
                        e.Graphics.FillRectangle(brush[2], e.Bounds);
                    }
                }
                else
                {
                    itemBrush = new SolidBrush(e.ForeColor);
                }

                e.Graphics.DrawString(s, e.Font, itemBrush, e.Bounds);
                itemBrush.Dispose();
            }
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// お気に入り追加ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_add_Click(object sender, EventArgs e)
        {
            // The limit is tested against the categories loaded in m_FavoInfos before the add
            // dialog opens.
            if (m_FavoInfos.Count < MAX_CNT_FAVOLIST)
            {
                AddFavoForm addfavo = new AddFavoForm(this);
                addfavo.ShowDialog(this);
            }
            else
            {
                MyMessageBox.Show(this, "お気に入り登録件数は" + MAX_CNT_FAVOLIST + "件までです。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        ///  お気に入り削除ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_del_Click(object sender, EventArgs e)
        {
            // Deletes only after OK; with no selection, the button is just disabled.
            if (listBox_favo.SelectedIndex > -1)
            {
                DialogResult dres = MyMessageBox.Show(this, "お気に入りを削除しますがよろしいですか？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dres == DialogResult.OK)
                {
                    DeleteFavoList();
                }
                else if (dres == DialogResult.Cancel)
                {
                    return;
                }

            }
            else
            {
                button_del.Enabled = false;
            }
        }

        /// <summary>
        /// 登録リスト追加ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_addreglist_Click(object sender, EventArgs e)
        {
            if (listBox_favo.SelectedIndex > -1)
            {
                // Checks are cleared before the empty editor opens as a new entry: SortID -1,
                // count 0, update false.
                dataGridView_original.ClearCheck();
                AddRegList(listBox_favo.Items[listBox_favo.SelectedIndex].ToString(), "", "", "", "", "", "", -1, 0, 0/*外部変数から呼ばない時は０*/, false);
            }
        }

        /// <summary>
        /// 登録リスト削除ボタンのクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_delreglist_Click(object sender, EventArgs e)
        {
            DialogResult dres;
            dres = MyMessageBox.Show(this, "お気に入りカテゴリ内の選択リストを削除しますがよろしいですか？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
            if (dres == DialogResult.OK)
            {
                DelRegListDB();
                // After the deletion, the current cell is deselected so that no row stays
                // highlighted.
                if (dataGridView_original.CurrentCell != null)
                {
                    dataGridView_original.CurrentCell.Selected = false;
                }
            }
        }

        /// <summary>
        /// データグリッドビューの登録リストのチェックボックスをクリックイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_original_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 1 is the check box column. The grid is read-only and virtual, so a click
            // changes the flag stored in m_RegInfos; header clicks (row -1) are ignored.
            if (e.ColumnIndex == 1 && e.RowIndex != -1)
            {
                if (m_RegInfos[e.RowIndex]._bCheckBox)
                {
                    m_RegInfos[e.RowIndex]._bCheckBox = false;
                }
                else
                {
                    m_RegInfos[e.RowIndex]._bCheckBox = true;
                }
                SetEnableButtonRPain();
            }
        }
        /// <summary>
        /// データグリッドビューのチェクッボックスヘッダをクリック
        /// 全てのチェックボックスの状態を切り替える
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_original_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Each header click on column 1 flips the select-all state and writes it to every
            // entry, so two clicks select all and then clear all, whatever rows were checked one
            // by one in between.
            if (e.ColumnIndex == 1 && m_RegInfos.Count > 0)
            {
                //変更前に反転させて取得
                m_bSelectAllCheck = !m_bSelectAllCheck;
                foreach (RegInfo reginfo in m_RegInfos)
                {
                    reginfo._bCheckBox = m_bSelectAllCheck;
                }

                dataGridView_original.Refresh();
                SetEnableButtonRPain();
            }
        }

        /// <summary>
        /// 登録リストの訳文を変更ダブルクリック時のイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView_original_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                //選択中の行を取得
                int index = -1;
                // With FullRowSelect, the first selected row is the clicked entry. The editor
                // opens in update mode with that entry's SortID, texts and pair, and with empty
                // dates.
                foreach (DataGridViewRow row in dataGridView_original.SelectedRows)
                {
                    index = row.Index;
                    break;
                }
                if (index != -1)
                {
                    AddRegList(listBox_favo.Items[listBox_favo.SelectedIndex].ToString(), m_RegInfos[index]._sSource, m_RegInfos[index]._sTarget, m_RegInfos[index]._sPair, m_RegInfos[index]._sPairJP, "", "", m_RegInfos[index]._nSortID, 0, 2, true);
                }
            }

        }

        /// <summary>
        /// 登録リスト・音声書き出しの実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_outputdata_Click(object sender, EventArgs e)
        {
            //-Windows8.1で音声書き出しができない言語を調べる--------------------------
            if (m_sHelpFileName.Equals(lvxMSG2_url))
            {
                // On an OS version 6.3 system, a single checked ChineseT entry stops the export:
                // OK unchecks all such entries, and either answer returns without writing
                // anything.
                for (int index = 0; m_RegInfos.Count > index; index++)
                {
                    if (m_RegInfos[index]._bCheckBox && CheckChineseT(index, false))
                    {
                        DialogResult res = MyMessageBox.Show(this, "Windows8.1は、中国語（繁体字、台湾）の音声データへの書き出しに対応していません。\r\n選択されたリストに中国語（繁体字、台湾）が含まれています。\r\n対象のリストのチェックを外しますか？", "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                        if (res == DialogResult.OK)
                        {
                            ClearCheckChineseT();
                        }
                        return;
                    }
                }
            }

            //--ファイル名を設定するフォーム------------------
            OutputFilenameForm outputfilename = new OutputFilenameForm(this);
            DialogResult dialogResult = outputfilename.ShowDialog(this);
            // The chosen name and folder are copied before the Cancel test, so they hold the
            // dialog's values either way.
            m_sFileName = outputfilename.m_SelectFileName;
            fSpeechSynthesizerHelper.m_OutPutPash = outputfilename.m_SelectPath;

            if (dialogResult != DialogResult.Cancel)
            {
                // Any export still running is stopped first. The total counts the checked entries
                // and is doubled in mode 1, so three checked entries give 6.
                WaitForOutPutThreadProc();
                //最大行数を設定
                m_nMaxCntOutput = 0;
                m_CntOutput = 0;//チェックされている項目を数える
                foreach (RegInfo reginfo in m_RegInfos)
                {
                    if (reginfo._bCheckBox)
                    {
                        m_nMaxCntOutput++;
                    }
                }
                if (FavoSpeechLibInfo.STATE_Output == 1)
                {
                    m_nMaxCntOutput *= 2;
                }

                // The flag is set before either thread starts, because the worker and
                // ConvertingDialog both test it; the worker runs as a background thread and the
                // progress thread as a foreground thread.
                fbThreadLoop = true;
                if (fOutPutThread != null)
                {
                    fOutPutThread = null;
                }
                if (fProgressThread != null)
                {
                    fProgressThread = null;
                }
                fOutPutThread = new Thread(new ThreadStart(OutPutThredProc));
                fOutPutThread.IsBackground = true;
                fOutPutThread.Start();

                fProgressThread = new Thread(new ThreadStart(ShowConvertingThreadProc));
                fProgressThread.Start();
            }
        }
        #endregion

        #region ToolStripボタンのイベント
        //----------------------------
        //　設定　
        //-----------------------------
        private void pref_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Setting_Form form = new Setting_Form();
            form.ShowDialog(this);
        }

        //------------------------
        //　ヘルプボタン　
        //-------------------------
        private void help_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            LaunchHtmlHelp(lvxMSG4_url);
        }

        //----------------------------
        //　終了　
        //-----------------------------
        private void close_toolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FavoSpeechForm));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.MyToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonMenu = new System.Windows.Forms.ToolStripDropDownButton();
            this.pref_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.help_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.close_toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHelp = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButtonLanguagePair = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolButtonStyle = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolMenuStyleManager = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_base = new System.Windows.Forms.Panel();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage_original = new System.Windows.Forms.TabPage();
            this.listBox_favo = new System.Windows.Forms.ListBox();
            this.button_del = new System.Windows.Forms.Button();
            this.button_add = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button_outputdata = new System.Windows.Forms.Button();
            this.button_delreglist = new System.Windows.Forms.Button();
            this.button_addreglist = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.dataGridView_original = new FavoSpeechLib.Original.DataGridViewResult();
            this.NumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PairColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TargetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RegDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpeechDateColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SpeechCntColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MyToolStrip.SuspendLayout();
            this.panel_base.SuspendLayout();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_original.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_original)).BeginInit();
            this.SuspendLayout();
            // 
            // MyToolStrip
            // 
            this.MyToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonMenu,
            this.toolStripDropDownButtonHelp,
            this.toolButtonLanguagePair,
            this.toolButtonStyle});
            this.MyToolStrip.Location = new System.Drawing.Point(0, 0);
            this.MyToolStrip.Name = "MyToolStrip";
            this.MyToolStrip.Size = new System.Drawing.Size(734, 25);
            this.MyToolStrip.TabIndex = 4;
            this.MyToolStrip.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonMenu
            // 
            this.toolStripDropDownButtonMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pref_ToolStripMenuItem,
            this.toolStripSeparator2,
            this.help_toolStripMenuItem,
            this.toolStripSeparator3,
            this.close_toolStripMenuItem});
            this.toolStripDropDownButtonMenu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonMenu.Image")));
            this.toolStripDropDownButtonMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonMenu.Name = "toolStripDropDownButtonMenu";
            this.toolStripDropDownButtonMenu.Size = new System.Drawing.Size(72, 22);
            this.toolStripDropDownButtonMenu.Text = "メニュー(&M)";
            // 
            // pref_ToolStripMenuItem
            // 
            this.pref_ToolStripMenuItem.Name = "pref_ToolStripMenuItem";
            this.pref_ToolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.pref_ToolStripMenuItem.Text = "設定(&S)";
            this.pref_ToolStripMenuItem.Click += new System.EventHandler(this.pref_ToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(117, 6);
            // 
            // help_toolStripMenuItem
            // 
            this.help_toolStripMenuItem.Name = "help_toolStripMenuItem";
            this.help_toolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.help_toolStripMenuItem.Text = "ヘルプ(&H)";
            this.help_toolStripMenuItem.Click += new System.EventHandler(this.help_toolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(117, 6);
            // 
            // close_toolStripMenuItem
            // 
            this.close_toolStripMenuItem.Name = "close_toolStripMenuItem";
            this.close_toolStripMenuItem.Size = new System.Drawing.Size(120, 22);
            this.close_toolStripMenuItem.Text = "終了(&X)";
            this.close_toolStripMenuItem.Click += new System.EventHandler(this.close_toolStripMenuItem_Click);
            // 
            // toolStripDropDownButtonHelp
            // 
            this.toolStripDropDownButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHelp.Image")));
            this.toolStripDropDownButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHelp.Name = "toolStripDropDownButtonHelp";
            this.toolStripDropDownButtonHelp.Size = new System.Drawing.Size(66, 22);
            this.toolStripDropDownButtonHelp.Text = "ヘルプ(&H)";
            this.toolStripDropDownButtonHelp.Visible = false;
            // 
            // toolButtonLanguagePair
            // 
            this.toolButtonLanguagePair.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolButtonLanguagePair.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonLanguagePair.Image")));
            this.toolButtonLanguagePair.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonLanguagePair.Name = "toolButtonLanguagePair";
            this.toolButtonLanguagePair.Size = new System.Drawing.Size(29, 22);
            this.toolButtonLanguagePair.Text = "toolStripDropDownButton1";
            this.toolButtonLanguagePair.Visible = false;
            // 
            // toolButtonStyle
            // 
            this.toolButtonStyle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolButtonStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator1,
            this.toolMenuStyleManager});
            this.toolButtonStyle.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonStyle.Image")));
            this.toolButtonStyle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonStyle.Name = "toolButtonStyle";
            this.toolButtonStyle.Size = new System.Drawing.Size(45, 22);
            this.toolButtonStyle.Text = "Style";
            this.toolButtonStyle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolButtonStyle.Visible = false;
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(143, 6);
            // 
            // toolMenuStyleManager
            // 
            this.toolMenuStyleManager.Name = "toolMenuStyleManager";
            this.toolMenuStyleManager.Size = new System.Drawing.Size(146, 22);
            this.toolMenuStyleManager.Text = "StyleManager";
            this.toolMenuStyleManager.Click += new System.EventHandler(this.toolMenuStyleManager_Click);
            // 
            // panel_base
            // 
            this.panel_base.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.panel_base.Controls.Add(this.splitContainer);
            this.panel_base.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_base.Location = new System.Drawing.Point(0, 25);
            this.panel_base.Name = "panel_base";
            this.panel_base.Size = new System.Drawing.Size(734, 336);
            this.panel_base.TabIndex = 5;
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer.Panel1MinSize = 0;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.AutoScroll = true;
            this.splitContainer.Panel2.BackColor = System.Drawing.Color.LightBlue;
            this.splitContainer.Panel2.Controls.Add(this.button2);
            this.splitContainer.Panel2.Controls.Add(this.button_outputdata);
            this.splitContainer.Panel2.Controls.Add(this.button_delreglist);
            this.splitContainer.Panel2.Controls.Add(this.button_addreglist);
            this.splitContainer.Panel2.Controls.Add(this.dataGridView_original);
            this.splitContainer.Panel2MinSize = 0;
            this.splitContainer.Size = new System.Drawing.Size(734, 336);
            this.splitContainer.SplitterDistance = 170;
            this.splitContainer.SplitterWidth = 6;
            this.splitContainer.TabIndex = 0;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_original);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(170, 336);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPage_original
            // 
            this.tabPage_original.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tabPage_original.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPage_original.Controls.Add(this.listBox_favo);
            this.tabPage_original.Controls.Add(this.button_del);
            this.tabPage_original.Controls.Add(this.button_add);
            this.tabPage_original.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tabPage_original.Location = new System.Drawing.Point(4, 26);
            this.tabPage_original.Name = "tabPage_original";
            this.tabPage_original.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_original.Size = new System.Drawing.Size(162, 306);
            this.tabPage_original.TabIndex = 0;
            this.tabPage_original.Text = "お気に入り一覧";
            // 
            // listBox_favo
            // 
            this.listBox_favo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox_favo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox_favo.FormattingEnabled = true;
            this.listBox_favo.ItemHeight = 16;
            this.listBox_favo.Location = new System.Drawing.Point(3, 33);
            this.listBox_favo.Name = "listBox_favo";
            this.listBox_favo.Size = new System.Drawing.Size(155, 260);
            this.listBox_favo.TabIndex = 3;
            this.listBox_favo.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox_favo_DrawItem);
            this.listBox_favo.SelectedIndexChanged += new System.EventHandler(this.listBox_favo_SelectedIndexChanged);
            // 
            // button_del
            // 
            this.button_del.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_del.Enabled = false;
            this.button_del.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_del.Location = new System.Drawing.Point(110, 5);
            this.button_del.Name = "button_del";
            this.button_del.Size = new System.Drawing.Size(47, 23);
            this.button_del.TabIndex = 2;
            this.button_del.Text = "削除";
            this.toolTip1.SetToolTip(this.button_del, "お気に入りの削除");
            this.button_del.UseVisualStyleBackColor = true;
            this.button_del.Click += new System.EventHandler(this.button_del_Click);
            // 
            // button_add
            // 
            this.button_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_add.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.button_add.Location = new System.Drawing.Point(57, 5);
            this.button_add.Name = "button_add";
            this.button_add.Size = new System.Drawing.Size(47, 23);
            this.button_add.TabIndex = 1;
            this.button_add.Text = "追加";
            this.toolTip1.SetToolTip(this.button_add, "お気に入りの追加");
            this.button_add.UseVisualStyleBackColor = true;
            this.button_add.Click += new System.EventHandler(this.button_add_Click);
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Location = new System.Drawing.Point(380, 2);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(73, 23);
            this.button2.TabIndex = 4;
            this.button2.Text = "音声再生";
            this.toolTip1.SetToolTip(this.button2, "音声データの書き出し");
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Visible = false;
            // 
            // button_outputdata
            // 
            this.button_outputdata.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_outputdata.Enabled = false;
            this.button_outputdata.Location = new System.Drawing.Point(455, 2);
            this.button_outputdata.Name = "button_outputdata";
            this.button_outputdata.Size = new System.Drawing.Size(100, 23);
            this.button_outputdata.TabIndex = 3;
            this.button_outputdata.Text = "音声データ書出";
            this.toolTip1.SetToolTip(this.button_outputdata, "音声データの書き出し");
            this.button_outputdata.UseVisualStyleBackColor = true;
            this.button_outputdata.Click += new System.EventHandler(this.button_outputdata_Click);
            // 
            // button_delreglist
            // 
            this.button_delreglist.Enabled = false;
            this.button_delreglist.Location = new System.Drawing.Point(58, 2);
            this.button_delreglist.Name = "button_delreglist";
            this.button_delreglist.Size = new System.Drawing.Size(46, 23);
            this.button_delreglist.TabIndex = 2;
            this.button_delreglist.Text = "削除";
            this.toolTip1.SetToolTip(this.button_delreglist, "原文／訳文の削除");
            this.button_delreglist.UseVisualStyleBackColor = true;
            this.button_delreglist.Click += new System.EventHandler(this.button_delreglist_Click);
            // 
            // button_addreglist
            // 
            this.button_addreglist.Location = new System.Drawing.Point(7, 2);
            this.button_addreglist.Name = "button_addreglist";
            this.button_addreglist.Size = new System.Drawing.Size(46, 23);
            this.button_addreglist.TabIndex = 1;
            this.button_addreglist.Text = "追加";
            this.toolTip1.SetToolTip(this.button_addreglist, "原文／訳文の追加");
            this.button_addreglist.UseVisualStyleBackColor = true;
            this.button_addreglist.Click += new System.EventHandler(this.button_addreglist_Click);
            // 
            // toolTip1
            // 
            this.toolTip1.AutoPopDelay = 8000;
            this.toolTip1.InitialDelay = 500;
            this.toolTip1.ReshowDelay = 100;
            // 
            // dataGridView_original
            // 
            this.dataGridView_original.AllowUserToAddRows = false;
            this.dataGridView_original.AllowUserToDeleteRows = false;
            this.dataGridView_original.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Lavender;
            this.dataGridView_original.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView_original.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_original.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView_original.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView_original.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NumColumn,
            this.CheckBoxColumn,
            this.PairColumn,
            this.SourceColumn,
            this.TargetColumn,
            this.RegDateColumn,
            this.SpeechDateColumn,
            this.SpeechCntColumn});
            this.dataGridView_original.Location = new System.Drawing.Point(0, 26);
            this.dataGridView_original.Name = "dataGridView_original";
            this.dataGridView_original.ReadOnly = true;
            this.dataGridView_original.RowHeadersVisible = false;
            this.dataGridView_original.RowTemplate.Height = 21;
            this.dataGridView_original.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_original.Size = new System.Drawing.Size(558, 310);
            this.dataGridView_original.TabIndex = 0;
            this.dataGridView_original.VirtualMode = true;
            this.dataGridView_original.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_original_CellContentClick);
            this.dataGridView_original.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_original_CellMouseDoubleClick);
            this.dataGridView_original.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_original_ColumnHeaderMouseClick);
            // 
            // NumColumn
            // 
            this.NumColumn.FillWeight = 10F;
            this.NumColumn.HeaderText = "";
            this.NumColumn.Name = "NumColumn";
            this.NumColumn.ReadOnly = true;
            this.NumColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // CheckBoxColumn
            // 
            this.CheckBoxColumn.FalseValue = "0";
            this.CheckBoxColumn.FillWeight = 9.766498F;
            this.CheckBoxColumn.HeaderText = " ↓";
            this.CheckBoxColumn.Name = "CheckBoxColumn";
            this.CheckBoxColumn.ReadOnly = true;
            this.CheckBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.CheckBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CheckBoxColumn.ToolTipText = "全てのチェックボックスの操作します";
            this.CheckBoxColumn.TrueValue = "1";
            // 
            // PairColumn
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.PairColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.PairColumn.FillWeight = 20F;
            this.PairColumn.HeaderText = "原・訳";
            this.PairColumn.Name = "PairColumn";
            this.PairColumn.ReadOnly = true;
            this.PairColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.PairColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.PairColumn.ToolTipText = "原文から訳文の方向";
            // 
            // SourceColumn
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SourceColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.SourceColumn.FillWeight = 58.59898F;
            this.SourceColumn.HeaderText = "原文";
            this.SourceColumn.Name = "SourceColumn";
            this.SourceColumn.ReadOnly = true;
            this.SourceColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // TargetColumn
            // 
            dataGridViewCellStyle4.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.TargetColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.TargetColumn.FillWeight = 58.59898F;
            this.TargetColumn.HeaderText = "訳文";
            this.TargetColumn.Name = "TargetColumn";
            this.TargetColumn.ReadOnly = true;
            this.TargetColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // RegDateColumn
            // 
            this.RegDateColumn.FillWeight = 29.29949F;
            this.RegDateColumn.HeaderText = "登録日";
            this.RegDateColumn.Name = "RegDateColumn";
            this.RegDateColumn.ReadOnly = true;
            this.RegDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RegDateColumn.Visible = false;
            // 
            // SpeechDateColumn
            // 
            this.SpeechDateColumn.FillWeight = 29.29949F;
            this.SpeechDateColumn.HeaderText = "再生日";
            this.SpeechDateColumn.Name = "SpeechDateColumn";
            this.SpeechDateColumn.ReadOnly = true;
            this.SpeechDateColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpeechDateColumn.Visible = false;
            // 
            // SpeechCntColumn
            // 
            this.SpeechCntColumn.FillWeight = 29.29949F;
            this.SpeechCntColumn.HeaderText = "再生数";
            this.SpeechCntColumn.Name = "SpeechCntColumn";
            this.SpeechCntColumn.ReadOnly = true;
            this.SpeechCntColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.SpeechCntColumn.Visible = false;
            // 
            // FavoSpeechForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 361);
            this.Controls.Add(this.panel_base);
            this.Controls.Add(this.MyToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(600, 400);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 200);
            this.Name = "FavoSpeechForm";
            this.Text = "お気に入りリスト";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FavoSpeechForm_FormClosing);
            this.Load += new System.EventHandler(this.FavoSpeechForm_Load);
            this.Shown += new System.EventHandler(this.FavoSpeechForm_Shown);
            this.MyToolStrip.ResumeLayout(false);
            this.MyToolStrip.PerformLayout();
            this.panel_base.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage_original.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_original)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


    }
}
