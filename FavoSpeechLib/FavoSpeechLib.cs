/*
 * Turns saved phrases into MP3 files and tracks the progress, using a shared settings and
 * language-pair table, a borderless progress dialog, and a speech helper.
 * SpeechSynthesizerHelper.Speak maps a language name to a culture and speaks the text into a WAV
 * file under the application-data folder. When speaking ends, synth_SpeakCompleted releases the
 * file and disposes the synthesizer, then WavetoMP3 encodes the WAV to MP3 with NAudio's Media
 * Foundation encoder and deletes the WAV. Every conversion attempt then bumps
 * FavoSpeechForm.m_CntOutput and calls CountUpConvert. m_bEndSpeech acts as a busy gate: Speak
 * closes it and the conversion path reopens it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Management;
using System.Security.Principal;
using System.Drawing;
using System.Resources;
using System.Globalization;
using System.Speech.Synthesis;

namespace FavoSpeechLib
{
    public class FavoSpeechLibInfo
    {
        /// <summary>
        /// アプリ名
        /// </summary>
        public static String APP_NAME = @"お気に入りリスト";
        /// <summary>
        /// Speak sets SpeechSynthesizer.Rate to this value minus 10, so the default of 10 gives
        /// Rate 0 (normal speed). Rate only accepts -10 to 10, which limits this value to 0 through
        /// 20.
        /// </summary>
        public static Int32 STATE_Speed = 10;
        public static Int32 STATE_Output = 0;
        /// <summary>
        /// 起動時の翻訳スタイル（空はエンジンの先頭のスタイル）と原文・訳文の言語
        /// </summary>
        public const String DEFAULTTRANSLATIONSTYLE = "";
        /// <summary>
        /// Default languages, spelled like the language names in LANGUAGE_PAIR column 0 and in
        /// SpeechSynthesizerHelper.m_sLanguages.
        /// </summary>
        public const String ACTUALNAME_DEFAULT_SOURCELANGUAGE = "English";
        public const String ACTUALNAME_DEFAULT_TARGETLANGUAGE = "Japanese";
        /// <summary>
        /// Built once when the type is initialised, as 72 rows by 3 columns: an English "X to Y"
        /// key, a Japanese display label, and a relative image path.
        /// </summary>
        public static String[,] LANGUAGE_PAIR = CreateLanguagePair();

        private static String[,] CreateLanguagePair()
        {
            // The first dimension must equal the number of rows filled below. A row that is
            // allocated but not filled keeps null in all three columns.
            String[,] arrs = new String[72, 3];
            // Rows are grouped by source language: English, Japanese, ChineseS, ChineseT, French,
            // German, Italian, Korean, Portuguese, Russian, Spanish. Not every pair exists; for
            // example, ChineseS only pairs with English, Japanese and Korean.
            arrs[0, 0] = "English to Japanese";           arrs[0, 1] = "英語から日本語";            arrs[0, 2] = "img/E_J.png";
            arrs[1, 0] = "English to ChineseS";        arrs[1, 1] = "英語から中国語（簡体字）";      arrs[1, 2] = "img/E_Cs.png";
            arrs[2, 0] = "English to ChineseT";        arrs[2, 1] = "英語から中国語（繁体字）";      arrs[2, 2] = "img/E_Ct.png";
            arrs[3, 0] = "English to French";          arrs[3, 1] = "英語からフランス語";        arrs[3, 2] = "img/E_F.png";
            arrs[4, 0] = "English to German";          arrs[4, 1] = "英語からドイツ語";          arrs[4, 2] = "img/E_G.png";
            arrs[5, 0] = "English to Italian";         arrs[5, 1] = "英語からイタリア語";        arrs[5, 2] = "img/E_I.png";
            arrs[6, 0] = "English to Korean";          arrs[6, 1] = "英語から韓国語";      arrs[6, 2] = "img/E_K.png";
            arrs[7, 0] = "English to Portuguese";      arrs[7, 1] = "英語からポルトガル語";      arrs[7, 2] = "img/E_P.png";
            arrs[8, 0] = "English to Russian";         arrs[8, 1] = "英語からロシア語";           arrs[8, 2] = "img/E_R.png";
            arrs[9, 0] = "English to Spanish";         arrs[9, 1] = "英語からスペイン語";         arrs[9, 2] = "img/E_S.png";
            arrs[10, 0] = "Japanese to English";        arrs[10, 1] = "日本語から英語";            arrs[10, 2] = "img/J_E.png";
            arrs[11, 0] = "Japanese to ChineseS";        arrs[11, 1] = "日本語から中国語（簡体字）";      arrs[11, 2] = "img/J_Cs.png";
            arrs[12, 0] = "Japanese to ChineseT";         arrs[12, 1] = "日本語から中国語（繁体字）";      arrs[12, 2] = "img/J_Ct.png";
            arrs[13, 0] = "Japanese to French";         arrs[13, 1] = "日本語からフランス語";        arrs[13, 2] = "img/J_F.png";
            arrs[14, 0] = "Japanese to German";         arrs[14, 1] = "日本語からドイツ語";          arrs[14, 2] = "img/J_G.png";
            arrs[15, 0] = "Japanese to Italian";        arrs[15, 1] = "日本語からイタリア語";        arrs[15, 2] = "img/J_I.png";
            arrs[16, 0] = "Japanese to Korean";         arrs[16, 1] = "日本語から韓国語";      arrs[16, 2] = "img/J_K.png";
            arrs[17, 0] = "Japanese to Portuguese";         arrs[17, 1] = "日本語からポルトガル語";        arrs[17, 2] = "img/J_P.png";
            arrs[18, 0] = "Japanese to Russian";        arrs[18, 1] = "日本語からロシア語";          arrs[18, 2] = "img/J_R.png";
            arrs[19, 0] = "Japanese to Spanish";        arrs[19, 1] = "日本語からスペイン語";        arrs[19, 2] = "img/J_S.png";
            arrs[20, 0] = "ChineseS to English";         arrs[20, 1] = "中国語（簡体字）から英語";            arrs[20, 2] = "img/Cs_E.png";
            arrs[21, 0] = "ChineseS to Japanese";        arrs[21, 1] = "中国語（簡体字）から日本語";          arrs[21, 2] = "img/Cs_J.png";
            arrs[22, 0] = "ChineseS to Korean";         arrs[22, 1] = "中国語（簡体字）から韓国語";    arrs[22, 2] = "img/Cs_K.png";
            arrs[23, 0] = "ChineseT to English";         arrs[23, 1] = "中国語（繁体字）から英語";            arrs[23, 2] = "img/Ct_E.png";
            arrs[24, 0] = "ChineseT to Japanese";         arrs[24, 1] = "中国語（繁体字）から日本語";            arrs[24, 2] = "img/Ct_J.png";
            arrs[25, 0] = "ChineseT to Korean";         arrs[25, 1] = "中国語（繁体字）から韓国語";    arrs[25, 2] = "img/Ct_K.png";
            arrs[26, 0] = "French to English";          arrs[26, 1] = "フランス語から英語";             arrs[26, 2] = "img/F_E.png";
            arrs[27, 0] = "French to Japanese";         arrs[27, 1] = "フランス語から日本語";            arrs[27, 2] = "img/F_J.png";
            arrs[28, 0] = "French to German";         arrs[28, 1] = "フランス語からドイツ語";          arrs[28, 2] = "img/F_G.png";
            arrs[29, 0] = "French to Italian";        arrs[29, 1] = "フランス語からイタリア語";        arrs[29, 2] = "img/F_I.png";
            arrs[30, 0] = "French to Portuguese";         arrs[30, 1] = "フランス語からポルトガル語";        arrs[30, 2] = "img/F_P.png";
            arrs[31, 0] = "French to Russian";        arrs[31, 1] = "フランス語からロシア語";          arrs[31, 2] = "img/F_R.png";
            arrs[32, 0] = "French to Spanish";        arrs[32, 1] = "フランス語からスペイン語";        arrs[32, 2] = "img/F_S.png";
            arrs[33, 0] = "German to English";          arrs[33, 1] = "ドイツ語から英語";              arrs[33, 2] = "img/G_E.png";
            arrs[34, 0] = "German to Japanese";         arrs[34, 1] = "ドイツ語から日本語";            arrs[34, 2] = "img/G_J.png";
            arrs[35, 0] = "German to French";         arrs[35, 1] = "ドイツ語からフランス語";          arrs[35, 2] = "img/G_F.png";
            arrs[36, 0] = "German to Italian";        arrs[36, 1] = "ドイツ語からイタリア語";          arrs[36, 2] = "img/G_I.png";
            arrs[37, 0] = "German to Portuguese";         arrs[37, 1] = "ドイツ語からポルトガル語";        arrs[37, 2] = "img/G_P.png";
            arrs[38, 0] = "German to Russian";        arrs[38, 1] = "ドイツ語からロシア語";          arrs[38, 2] = "img/G_R.png";
            arrs[39, 0] = "German to Spanish";        arrs[39, 1] = "ドイツ語からスペイン語";          arrs[39, 2] = "img/G_S.png";
            arrs[40, 0] = "Italian to English";          arrs[40, 1] = "イタリア語から英語";            arrs[40, 2] = "img/I_E.png";
            arrs[41, 0] = "Italian to Japanese";         arrs[41, 1] = "イタリア語から日本語";          arrs[41, 2] = "img/I_J.png";
            arrs[42, 0] = "Italian to French";         arrs[42, 1] = "イタリア語からフランス語";        arrs[42, 2] = "img/I_F.png";
            arrs[43, 0] = "Italian to German";        arrs[43, 1] = "イタリア語からドイツ語";          arrs[43, 2] = "img/I_G.png";
            arrs[44, 0] = "Italian to Portuguese";         arrs[44, 1] = "イタリア語からポルトガル語";        arrs[44, 2] = "img/I_P.png";
            arrs[45, 0] = "Italian to Russian";        arrs[45, 1] = "イタリア語からロシア語";          arrs[45, 2] = "img/I_R.png";
            arrs[46, 0] = "Italian to Spanish";        arrs[46, 1] = "イタリア語からスペイン語";        arrs[46, 2] = "img/I_S.png";
            arrs[47, 0] = "Korean to English";           arrs[47, 1] = "韓国語から英語";                arrs[47, 2] = "img/K_E.png";
            arrs[48, 0] = "Korean to Japanese";          arrs[48, 1] = "韓国語から日本語";              arrs[48, 2] = "img/K_J.png";
            arrs[49, 0] = "Korean to ChineseS";         arrs[49, 1] = "韓国語から中国語（簡体字）";    arrs[49, 2] = "img/K_Cs.png";
            arrs[50, 0] = "Korean to ChineseT";         arrs[50, 1] = "韓国語から中国語（繁体字）";    arrs[50, 2] = "img/K_Ct.png";
            arrs[51, 0] = "Portuguese to English";         arrs[51, 1] = "ポルトガル語から英語";            arrs[51, 2] = "img/P_E.png";
            arrs[52, 0] = "Portuguese to Japanese";         arrs[52, 1] = "ポルトガル語から日本語";            arrs[52, 2] = "img/P_J.png";
            arrs[53, 0] = "Portuguese to French";         arrs[53, 1] = "ポルトガル語からフランス語";        arrs[53, 2] = "img/P_F.png";
            arrs[54, 0] = "Portuguese to German";         arrs[54, 1] = "ポルトガル語からドイツ語";        arrs[54, 2] = "img/P_G.png";
            arrs[55, 0] = "Portuguese to Italian";        arrs[55, 1] = "ポルトガル語からイタリア語";        arrs[55, 2] = "img/P_I.png";
            arrs[56, 0] = "Portuguese to Russian";        arrs[56, 1] = "ポルトガル語からロシア語";          arrs[56, 2] = "img/P_R.png";
            arrs[57, 0] = "Portuguese to Spanish";        arrs[57, 1] = "ポルトガル語からスペイン語";        arrs[57, 2] = "img/P_S.png";
            arrs[58, 0] = "Russian to English";           arrs[58, 1] = "ロシア語から英語";                arrs[58, 2] = "img/R_E.png";
            arrs[59, 0] = "Russian to Japanese";          arrs[59, 1] = "ロシア語から日本語";              arrs[59, 2] = "img/R_J.png";
            arrs[60, 0] = "Russian to French";         arrs[60, 1] = "ロシア語からフランス語";        arrs[60, 2] = "img/R_F.png";
            arrs[61, 0] = "Russian to German";        arrs[61, 1] = "ロシア語からドイツ語";          arrs[61, 2] = "img/R_G.png";
            arrs[62, 0] = "Russian to Italian";        arrs[62, 1] = "ロシア語からイタリア語";        arrs[62, 2] = "img/R_I.png";
            arrs[63, 0] = "Russian to Portuguese";         arrs[63, 1] = "ロシア語からポルトガル語";        arrs[63, 2] = "img/R_P.png";
            arrs[64, 0] = "Russian to Spanish";        arrs[64, 1] = "ロシア語からスペイン語";        arrs[64, 2] = "img/R_S.png";
            arrs[65, 0] = "Spanish to English";           arrs[65, 1] = "スペイン語から英語";            arrs[65, 2] = "img/S_E.png";
            arrs[66, 0] = "Spanish to Japanese";          arrs[66, 1] = "スペイン語から日本語";          arrs[66, 2] = "img/S_J.png";
            arrs[67, 0] = "Spanish to French";         arrs[67, 1] = "スペイン語からフランス語";        arrs[67, 2] = "img/S_F.png";
            arrs[68, 0] = "Spanish to German";        arrs[68, 1] = "スペイン語からドイツ語";          arrs[68, 2] = "img/S_G.png";
            arrs[69, 0] = "Spanish to Italian";        arrs[69, 1] = "スペイン語からイタリア語";        arrs[69, 2] = "img/S_I.png";
            arrs[70, 0] = "Spanish to Portuguese";         arrs[70, 1] = "スペイン語からポルトガル語";        arrs[70, 2] = "img/S_P.png";
            arrs[71, 0] = "Spanish to Russian";        arrs[71, 1] = "スペイン語からロシア語";          arrs[71, 2] = "img/S_R.png";
            return arrs;
        }

        /// <summary>
        /// お気に入り情報クラス
        /// </summary>
        public class FavoInfo
        {
            /// <summary>
            /// 表示順
            /// </summary>
            public Int32 _nSortID = 0;
            /// <summary>
            /// お気に入り名
            /// </summary>
            public String _sFavoName = "";
        }

        /// <summary>
        /// 登録情報
        /// </summary>
        public class RegInfo
        {
            /// <summary>
            /// 表示順
            /// </summary>
            public Int32 _nSortID = 0;
            public String _sPair = "";
            public String _sPairJP = "";
            public String _sFavoName = "";
            /// <summary>
            /// 読上回数
            /// </summary>
            public Int32 _nSpeechCnt = 0;
            public String _sSource = "";
            public String _sSourceJP = "";
            public String _sTarget = "";
            public String _sTargetJP = "";
            /// <summary>
            /// チェックボックス
            /// </summary>
            public Boolean _bCheckBox = false;
            /// <summary>
            /// 登録日
            /// </summary>
            public String _sRegDate = "";
            /// <summary>
            /// 読上日
            /// </summary>
            public String _sSpeechDate = "";
        }
    }

    #region Converting_Dialog 変換ダイアログ
    /// <summary>
    /// Borderless dialog centred on its parent and hidden from the taskbar. The DarkRed form
    /// background shows as a 2-pixel frame around the WhiteSmoke panel, which holds the status
    /// label, progress bar and cancel button.
    /// </summary>
    public class Converting_Dialog : Form
    {
        /// <summary>
        /// Back-reference to the owning form; the cancel button uses it to stop the output work and
        /// close this dialog.
        /// </summary>
        private FavoSpeechForm m_FavoSpeechForm;
        /// <summary>
        /// Denominator for the percentage in SetConvInfo. It must be above zero, and nCount must
        /// not exceed it, for the percentage to stay within the bar's range of 0 to 100.
        /// </summary>
        private Int32 _MAX_CNT;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fsf">FavoSpeechForm</param>
        public Converting_Dialog(FavoSpeechForm fsf, Int32 max)
        {
            InitializeComponent();
            this.m_FavoSpeechForm = fsf;
            this._MAX_CNT = max;
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~Converting_Dialog()
        {
            // Only drops the form reference; the finalizer releases nothing else.
            this.m_FavoSpeechForm = null;
        }

        /// <summary>
        /// ダイアログ表示直後のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Serching_Dialog_Shown(object sender, EventArgs e)
        {
            // Forces an immediate repaint, so the label and bar are drawn as soon as the dialog
            // appears instead of at the next paint message.
            this.Refresh();
        }

        /// <summary>
        /// ダイアログの[キャンセル]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            // The output work is waited on first, so the dialog is closed only after that wait
            // returns.
            this.m_FavoSpeechForm.WaitForOutPutThreadProc();
            this.m_FavoSpeechForm.CloseConvertingDialog();
        }

        /// <summary>
        /// 変換件数の表示と、プログレスバーを進捗させる
        /// </summary>
        /// <param name="nCount">件数</param>
        public void SetConvInfo(Int32 nCount)
        {
            // The arguments are placed out of order: {1} is the status text, {0} the count and {2}
            // the total. For example, nCount 3 with _MAX_CNT 12 shows "書出し中... （3/12件）".
            this.convert_label.Text = String.Format("{1} （{0}/{2}件）"
                , nCount, "書出し中...", this._MAX_CNT);
            this.Refresh();

            //変換件数カウントからパーセントを計算
            Single progressvalue = (Single)nCount / (Single)_MAX_CNT * 100;
            // The cast truncates, so 2 of 3 gives 66.67, which becomes 66. The bar keeps the
            // default Maximum of 100.
            SetProgressValue((Int32)progressvalue);
        }

        /// <summary>
        /// プログレスバーに進捗度をセットする
        /// </summary>
        /// <param name="value">進捗度</param>
        public void SetProgressValue(Int32 value)
        {
            //バーのアニメーションが遅れて
            //滑らかに動かなくなるのを防ぐ対策
            if (value >= 70)
            {
                // A lowered Value is drawn at once, while a raised one animates. Stepping one past
                // the target and back makes the bar jump straight to it. For value 80 the steps
                // are Maximum 101, Value 81, Value 80, Maximum 100. The temporary extra maximum is
                // what lets value 100 reach 101 without ArgumentOutOfRangeException.
                this.progressBar.Maximum += 1;
                this.progressBar.Value = value + 1;
                this.progressBar.Value = value;
                this.progressBar.Maximum -= 1;
            }
            else
            {
                // Below 70 the normal animated update is used; the value must still be between 0
                // and 100.
                this.progressBar.Value = value;
            }
            this.Refresh();
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label convert_label;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.convert_label = new System.Windows.Forms.Label();
            this.button_cancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(10, 108);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(260, 38);
            this.progressBar.TabIndex = 0;
            // 
            // convert_label
            // 
            this.convert_label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.convert_label.Font = new System.Drawing.Font("MS UI Gothic", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.convert_label.Location = new System.Drawing.Point(10, 63);
            this.convert_label.Name = "convert_label";
            this.convert_label.Size = new System.Drawing.Size(260, 23);
            this.convert_label.TabIndex = 1;
            this.convert_label.Text = "変換中...";
            this.convert_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(101, 186);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.convert_label);
            this.panel1.Controls.Add(this.button_cancel);
            this.panel1.Controls.Add(this.progressBar);
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(280, 257);
            this.panel1.TabIndex = 3;
            // 
            // Converting_Dialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.DarkRed;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Converting_Dialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Serching_Dialog";
            this.Shown += new System.EventHandler(this.Serching_Dialog_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
    }
    #endregion
    #region SpeechSynthesizerHelper スピーチシンセサイザヘルパー
    /// <summary>
    /// Wraps System.Speech to render text for one of eleven fixed languages into a WAV file, then
    /// converts that file to MP3. Only one rendering runs at a time, guarded by m_bEndSpeech.
    /// </summary>
    class SpeechSynthesizerHelper
    {
        private SpeechSynthesizer m_Synthesizer;
        private FavoSpeechForm m_FavoSpeechForm;
        /// <summary>
        /// Counts how often a leftover WAV was found; the count is added as a prefix to the file
        /// name. The first clash turns "WAVtoMP3.wav" into "1WAVtoMP3.wav".
        /// </summary>
        public Int32 m_nRenameCnt;
        /// <summary>
        /// This array and m_sLanguages are parallel: the same index pairs a culture with a language
        /// name (for example, Portuguese maps to pt-BR). Both must keep the same length and order,
        /// because the constructor indexes both with one counter.
        /// </summary>
        private String[] m_sCultures = { "ja-JP", "en-US", "zh-CN", "zh-TW", "ko-KR", "fr-FR", "de-DE", "it-IT", "pt-BR", "es-ES", "ru-RU" };
        private String[] m_sLanguages = { "Japanese", "English", "ChineseS", "ChineseT", "Korean", "French", "German", "Italian", "Portuguese", "Spanish", "Russian" };
        /// <summary>
        /// True while idle. Speak sets it to false; the exception path in Speak and every path
        /// through WavetoMP3 set it back to true. While it is false, Speak returns false without
        /// doing anything.
        /// </summary>
        public Boolean m_bEndSpeech = true;
        public String m_WavFile = "";
        /// <summary>
        /// Base name for both the temporary WAV and the MP3. Two requests with the same name aim at
        /// the same MP3 path.
        /// </summary>
        public String m_FileName = "WAVtoMP3";
        /// <summary>
        /// Target directory for the MP3. When it is empty, the path becomes "\name.mp3", which
        /// Windows resolves to the root of the current drive.
        /// </summary>
        public String m_OutPutPash = "";
        /// <summary>
        /// One entry per supported language: its culture code, its name, and whether an installed
        /// voice for that culture was found at construction.
        /// </summary>
        private class SpeechInfo
        {
            public Boolean _valid = false; 
            public String _culture = "";
            public String _language = "";
        }
        private List<SpeechInfo> m_SpeechInfos = new List<SpeechInfo>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SpeechSynthesizerHelper(FavoSpeechForm fsf)
        {
            this.m_FavoSpeechForm = fsf;
                // The synthesizer must exist before the loop, because CheckSpeechLanguage queries
                // its installed voices.
                m_Synthesizer = new SpeechSynthesizer();
                SpeechInfo spechinfo = null;
                for (Int32 nLine = 0, lnLine = this.m_sCultures.Length; nLine < lnLine; nLine++)
                {
                    spechinfo = new SpeechInfo();
                    spechinfo._culture = this.m_sCultures[nLine];
                    spechinfo._language = this.m_sLanguages[nLine];
                    // Voice availability is checked once, here; voices installed later are not
                    // seen by this instance.
                    spechinfo._valid = this.CheckSpeechLanguage(spechinfo._culture);
                    this.m_SpeechInfos.Add(spechinfo);
                }
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        ~SpeechSynthesizerHelper()
        {
            // Drops references only; the synthesizer is not disposed here.
            m_FavoSpeechForm = null;
            if (m_Synthesizer != null)
            {
                m_Synthesizer = null;
            }
        }

        /// <summary>
        /// cultureを返却
        /// </summary>
        private String GetCultureFromLang(String lang)
        {
            // Case-sensitive linear match on the language name. An unknown name such as "Chinese"
            // yields null, and a null lang throws at Equals.
            foreach (SpeechInfo speechinfo in this.m_SpeechInfos)
            {
                if (lang.Equals(speechinfo._language))
                {
                    return speechinfo._culture;
                }
            }
            return null;
        }

        /// <summary>
        /// 指定された言語が、SystemSpeech対応かを確認する
        /// </summary>
        private bool CheckSpeechLanguage(String culture)
        {
            // An invalid culture name, or a failure while listing voices, is reported as
            // unsupported rather than thrown.
            try
            {
                var voices = this.m_Synthesizer.GetInstalledVoices(new CultureInfo(culture));
                if (voices.Count > 0)
                {
                    return true;
                }
            }
            catch (Exception)
            {
                //Nop
            }
            return false;
        }

        /// <summary>
        /// 指定された言語は音声合成対応しているか
        /// </summary>
        public Boolean ValidSpeechLanguage(String languages)
        {
            // Needs both a name match and a voice found at construction. For example, "Korean" on
            // a machine without a ko-KR voice returns false.
            foreach (SpeechInfo speechinfo in this.m_SpeechInfos)
            {
                if (speechinfo._language.Equals(languages) && speechinfo._valid)
                {
                    return true;
                }
            }
            return false;
        }

        public Boolean CheckSpeekingState()
        {
            // Only Speaking counts as busy; Paused and Ready both return false.
            return (this.m_Synthesizer.State == SynthesizerState.Speaking);
        }

        /// <summary>
        /// 指定された言語で指定されたテキストを読み上げる
        /// </summary>
        public Boolean Speak(String lang, String text)
        {
            // Returns false for an unknown language, while busy, or when no voice exists. Returns
            // true once rendering has started, or at once for empty text.
            String culture = this.GetCultureFromLang(lang);
            if (culture != null)
            {
                if (this.m_bEndSpeech == true)
                {
                    this.m_bEndSpeech = false;
                    try
                    {
                        // The WAV goes under the roaming application-data folder, in two
                        // subfolders named by FavoSpeechForm.
                        m_WavFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + FavoSpeechForm.fKoryaUserDataDalleTiaCorp + "\\" + FavoSpeechForm.fKoryaUserDataKorya + "\\" + m_FileName + ".wav";

                        var voices = this.m_Synthesizer.GetInstalledVoices(new CultureInfo(culture));
                        
                        // Attached before speaking starts, so the end of the asynchronous speech
                        // reaches the conversion step. It is attached again on each call.
                        this.m_Synthesizer.SpeakCompleted += new EventHandler<SpeakCompletedEventArgs>(synth_SpeakCompleted);

                        //前回ファイルが残っていたら名称を変える
                        if (File.Exists(m_WavFile))
                        {
                            // Only the unprefixed name is checked; when it exists, the counter
                            // value is added to the front of the name.
                            m_nRenameCnt++;
                            m_WavFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + FavoSpeechForm.fKoryaUserDataDalleTiaCorp + "\\" + FavoSpeechForm.fKoryaUserDataKorya + "\\" + m_nRenameCnt.ToString() + m_FileName + ".wav";
                        }


                        // Output is redirected to the file before speaking, so nothing plays
                        // through the speakers.
                        m_Synthesizer.SetOutputToWaveFile(m_WavFile);
                        if (voices.Count > 0)
                        {
                            // Uses the first installed voice for the culture, at full volume.
                            this.m_Synthesizer.SelectVoice(voices[0].VoiceInfo.Name);
                            this.m_Synthesizer.Volume = 100;
                            // A STATE_Speed of 15 gives Rate 5 (faster), and 5 gives -5 (slower).
                            this.m_Synthesizer.Rate = FavoSpeechLibInfo.STATE_Speed - 10 ;
                            // With empty text nothing is spoken: the run ends at once as a
                            // completed speech would end it, and true is still returned.
                            if (!String.IsNullOrEmpty(text))
                            {
                                this.m_Synthesizer.SpeakAsync(text);
                            }
                            else
                            {
                                // The handler ignores its event arguments, so passing null is
                                // enough to run the release-and-convert step directly.
                                synth_SpeakCompleted(this.m_Synthesizer, null);
                            }
                            return true;
                        }
                        return false;
                    }
                    catch (Exception e)
                    {
                        // The gate is reopened before rethrowing, so a failed start does not leave
                        // Speak refusing all later calls.
                        m_bEndSpeech = true;
                        throw e;
                    }
                }
                else
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// The order matters: SetOutputToNull closes the WAV file so the Media Foundation reader
        /// can open it and File.Delete can remove it. The synthesizer is then disposed. Apart from
        /// the constructor, CancelSpeech is the only member shown that creates a new one.
        /// </summary>
        void synth_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
        {
            m_Synthesizer.SetOutputToNull();
            m_Synthesizer.SpeakAsyncCancelAll();
            m_Synthesizer.Dispose();
            WavetoMP3();
        }

        /// <summary>
        /// 合成してた音声をキャンセルする
        /// </summary>
        public void CancelSpeech()
        {
            // Pause, cancel and dispose run only while a rendering is in progress and the
            // synthesizer reports Speaking. In every case the field is then replaced with a new
            // synthesizer.
            if (this.m_bEndSpeech == false)
            {
                if (CheckSpeekingState() == true)
                {
                    this.m_Synthesizer.Pause();
                    this.m_Synthesizer.SpeakAsyncCancelAll();
                    this.m_Synthesizer.Dispose();
                }
            }
            m_Synthesizer = null;
            m_Synthesizer = new SpeechSynthesizer();
            return;
        }

        /// <summary>
        /// Encodes the WAV as MP3 into m_OutPutPash, choosing an MP3 media type that matches the
        /// WAV's format, then removes the WAV. Any failure while reading, encoding or deleting is
        /// swallowed by the catch, which only reopens the gate.
        /// </summary>
        private void WavetoMP3()
        {
            try
            {
                // A missing WAV raises an IOException that the catch below handles at once, so the
                // message never leaves this method.
                if (File.Exists(m_WavFile))
                {
                    using (var mediaReader = new NAudio.Wave.MediaFoundationReader(m_WavFile))
                    {
                        var mediaType = NAudio.Wave.MediaFoundationEncoder.SelectMediaType(NAudio.MediaFoundation.AudioSubtypes.MFAudioFormat_MP3, mediaReader.WaveFormat, mediaReader.WaveFormat.BitsPerSample);

                        using (var encoder = new NAudio.Wave.MediaFoundationEncoder(mediaType))
                        {
                            encoder.Encode(m_OutPutPash + "\\" + m_FileName + ".mp3", mediaReader);
                        }
                    }

                    // The delete runs after both using blocks have closed the reader and encoder,
                    // which releases the WAV file.
                    if (File.Exists(m_WavFile))
                    {
                        File.Delete(m_WavFile);
                    }
                    m_bEndSpeech = true;
                }
                else
                {
                    m_bEndSpeech = true;
                    throw new IOException("音声書き出しに失敗しました。");
                }
            }
            catch (Exception)
            {
                m_bEndSpeech = true;
            }
            // Runs after success and after failure alike, so the form's counter counts attempts
            // that finished, not MP3 files written.
            if (this.m_FavoSpeechForm != null)
            {
                this.m_FavoSpeechForm.m_CntOutput++;
                this.m_FavoSpeechForm.CountUpConvert();
            }
        }
    }
    #endregion
}
