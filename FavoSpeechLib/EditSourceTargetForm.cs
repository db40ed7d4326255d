/*
 * Dialog for entering or editing one source and target pair in a favourites category, then saving
 * it through the owning FavoSpeechForm. The constructor fills the category combo from favoinfos.
 * It fills the pair combo from the LANGUAGE_PAIR rows that the form reports visible, recording
 * each item's row in m_PairRows. The OK handler checks the text and selections and maps the chosen
 * item back to its row. It then calls UpdateRegListtoDB or AddRegListtoDB, passing the stored
 * dates, sort id and speech count unchanged. On success it has the form show that category's list
 * and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DalleTia.TSLanguagePairMenu;
using FavoSpeechLib.Original;
using static FavoSpeechLib.FavoSpeechLibInfo;

namespace FavoSpeechLib
{
    #region EditSourceTargetForm 原文・訳文の入力ダイアログ
    /// <summary>
    /// お気に入りカテゴリに原文と訳文の組を追加、または変更する。update が true の時は sortid の組を
    /// 変更し、カテゴリは変えられない。言語ペアは LANGUAGE_PAIR のうち翻訳エンジンにあるもの。
    /// </summary>
    public class EditSourceTargetForm : Form
    {
        private FavoSpeechForm m_FavoSpeechForm;
        /// <summary>
        /// The dates, sort id and speech count come from the caller and go back unchanged to the
        /// save call; an empty m_sRegDate is replaced by today's date only when saving.
        /// </summary>
        private string m_sRegDate;
        private string m_sSpeechDate;
        private int m_nSortID;
        private int m_nSpeechCnt;
        private int m_nCallTA;
        /// <summary>
        /// Chooses between the update and the add call in the OK handler.
        /// </summary>
        private bool m_bUpdate;
        /// <summary>
        /// 言語ペアのコンボボックスの項目に対応する LANGUAGE_PAIR の行
        /// </summary>
        private List<int> m_PairRows = new List<int>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fsf">FavoSpeechForm</param>
        /// <param name="favoname">カテゴリ名（空は一覧で選択中、なければ先頭）</param>
        /// <param name="callTA">0 追加ボタン、1 翻訳アシスタント、2 ダブルクリックでの変更</param>
        public EditSourceTargetForm(FavoSpeechForm fsf, string favoname, string source, string target, string pair, string pairJP,
            string regdate, string speechdate, int sortid, int speechcnt, int callTA, bool update, List<FavoInfo> favoinfos)
        {
            InitializeComponent();
            this.m_FavoSpeechForm = fsf;
            this.m_sRegDate = regdate;
            this.m_sSpeechDate = speechdate;
            this.m_nSortID = sortid;
            this.m_nSpeechCnt = speechcnt;
            this.m_nCallTA = callTA;
            this.m_bUpdate = update;

            // 翻訳アシスタントから呼ばれた時、一覧が開いていなければ開いてカテゴリを読み込む
            if (callTA == 1 && !fsf.Visible)
            {
                // DoEvents lets the newly shown form handle its pending messages before this
                // dialog goes on filling its controls.
                fsf.Show();
                Application.DoEvents();
            }

            //カテゴリ
            foreach (FavoInfo favo in favoinfos)
            {
                this.comboBox_favo.Items.Add(favo._sFavoName);
            }
            // IndexOf matches the name exactly. An unknown or empty name falls back to the first
            // category. With no categories the index stays -1, so nothing is selected and OK later
            // refuses.
            int favoindex = this.comboBox_favo.Items.IndexOf(favoname);
            if (favoindex < 0 && this.comboBox_favo.Items.Count > 0)
            {
                favoindex = 0;
            }
            this.comboBox_favo.SelectedIndex = favoindex;
            // 変更時はカテゴリと表示順で組を探すため、カテゴリは変えられない
            this.comboBox_favo.Enabled = !update;

            //言語ペア
            int pairindex = -1;
            // Only visible pairs get an item, so combo positions and LANGUAGE_PAIR rows differ,
            // and m_PairRows keeps the mapping. Column 0 is compared with pair and later saved;
            // column 1 is the shown text. The requested pair wins wherever it sits, while the
            // default counts only if nothing matched before it. Example: visible rows A, B
            // (default), C (pair) give items 0, 1, 2. B sets pairindex to 1, then C changes it to
            // 2.
            for (int nRow = 0; nRow < LANGUAGE_PAIR.GetLength(0); nRow++)
            {
                if (fsf.VisiblePair(LANGUAGE_PAIR[nRow, 0]))
                {
                    if (LANGUAGE_PAIR[nRow, 0] == pair || (pairindex < 0 && LANGUAGE_PAIR[nRow, 0] == TSLanguagePairMenu.DEFAULTLANGUAGEPAIR))
                    {
                        pairindex = this.m_PairRows.Count;
                    }
                    this.m_PairRows.Add(nRow);
                    this.comboBox_pair.Items.Add(LANGUAGE_PAIR[nRow, 1]);
                }
            }
            // If neither the requested nor the default pair is visible, the first visible one is
            // used; with none visible the index stays -1.
            if (pairindex < 0 && this.comboBox_pair.Items.Count > 0)
            {
                pairindex = 0;
            }
            this.comboBox_pair.SelectedIndex = pairindex;

            this.textBox_source.Text = source;
            this.textBox_target.Text = target;
        }

        /// <summary>
        /// [OK]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            string source = this.textBox_source.Text.Trim();
            string target = this.textBox_target.Text.Trim();
            // The checks run on the trimmed text, so whitespace-only input is refused, and the
            // trimmed text is what gets saved.
            if (source.Length == 0 || target.Length == 0)
            {
                MyMessageBox.Show(this, "原文と訳文を入力してください。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (this.comboBox_favo.SelectedIndex < 0 || this.comboBox_pair.SelectedIndex < 0)
            {
                MyMessageBox.Show(this, "お気に入りと言語ペアを選択してください。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            string favoname = this.comboBox_favo.SelectedItem.ToString();
            // Maps the combo position back to its LANGUAGE_PAIR row, since hidden pairs have no
            // item.
            int nRow = this.m_PairRows[this.comboBox_pair.SelectedIndex];
            bool bReturn;
            //登録日
            string regdate = string.IsNullOrEmpty(this.m_sRegDate) ? DateTime.Now.ToString("yyyy/MM/dd") : this.m_sRegDate;
            // Both calls take the same arguments; only the method differs, chosen by the update
            // flag given to the constructor.
            if (this.m_bUpdate)
            {
                bReturn = this.m_FavoSpeechForm.UpdateRegListtoDB(favoname, source, target, LANGUAGE_PAIR[nRow, 0], LANGUAGE_PAIR[nRow, 1], regdate, this.m_sSpeechDate, this.m_nSortID, this.m_nSpeechCnt);
            }
            else
            {
                bReturn = this.m_FavoSpeechForm.AddRegListtoDB(favoname, source, target, LANGUAGE_PAIR[nRow, 0], LANGUAGE_PAIR[nRow, 1], regdate, this.m_sSpeechDate, this.m_nSortID, this.m_nSpeechCnt);
            }

            // On failure the dialog stays open with the user's input, so they can retry or cancel.
            if (!bReturn)
            {
                MyMessageBox.Show(this, "お気に入りに登録できませんでした。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            //登録リストを表示しなおす
            this.m_FavoSpeechForm.ChangeRegList(favoname);
            // Set after the list refresh, so ShowDialog returns OK only when saving succeeded.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.Label label_favo;
        private System.Windows.Forms.ComboBox comboBox_favo;
        private System.Windows.Forms.Label label_pair;
        private System.Windows.Forms.ComboBox comboBox_pair;
        private System.Windows.Forms.Label label_source;
        private System.Windows.Forms.TextBox textBox_source;
        private System.Windows.Forms.Label label_target;
        private System.Windows.Forms.TextBox textBox_target;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_favo = new System.Windows.Forms.Label();
            this.comboBox_favo = new System.Windows.Forms.ComboBox();
            this.label_pair = new System.Windows.Forms.Label();
            this.comboBox_pair = new System.Windows.Forms.ComboBox();
            this.label_source = new System.Windows.Forms.Label();
            this.textBox_source = new System.Windows.Forms.TextBox();
            this.label_target = new System.Windows.Forms.Label();
            this.textBox_target = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_favo
            // 
            this.label_favo.Location = new System.Drawing.Point(12, 15);
            this.label_favo.Name = "label_favo";
            this.label_favo.Size = new System.Drawing.Size(80, 18);
            this.label_favo.Text = "お気に入り";
            // 
            // comboBox_favo
            // 
            this.comboBox_favo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_favo.Location = new System.Drawing.Point(98, 12);
            this.comboBox_favo.Name = "comboBox_favo";
            this.comboBox_favo.Size = new System.Drawing.Size(274, 20);
            this.comboBox_favo.TabIndex = 0;
            // 
            // label_pair
            // 
            this.label_pair.Location = new System.Drawing.Point(12, 41);
            this.label_pair.Name = "label_pair";
            this.label_pair.Size = new System.Drawing.Size(80, 18);
            this.label_pair.Text = "言語ペア";
            // 
            // comboBox_pair
            // 
            this.comboBox_pair.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_pair.Location = new System.Drawing.Point(98, 38);
            this.comboBox_pair.Name = "comboBox_pair";
            this.comboBox_pair.Size = new System.Drawing.Size(274, 20);
            this.comboBox_pair.TabIndex = 1;
            // 
            // label_source
            // 
            this.label_source.Location = new System.Drawing.Point(12, 67);
            this.label_source.Name = "label_source";
            this.label_source.Size = new System.Drawing.Size(80, 18);
            this.label_source.Text = "原文";
            // 
            // textBox_source
            // 
            this.textBox_source.Location = new System.Drawing.Point(12, 86);
            this.textBox_source.Multiline = true;
            this.textBox_source.Name = "textBox_source";
            this.textBox_source.Size = new System.Drawing.Size(360, 60);
            this.textBox_source.TabIndex = 2;
            // 
            // label_target
            // 
            this.label_target.Location = new System.Drawing.Point(12, 152);
            this.label_target.Name = "label_target";
            this.label_target.Size = new System.Drawing.Size(80, 18);
            this.label_target.Text = "訳文";
            // 
            // textBox_target
            // 
            this.textBox_target.Location = new System.Drawing.Point(12, 171);
            this.textBox_target.Multiline = true;
            this.textBox_target.Name = "textBox_target";
            this.textBox_target.Size = new System.Drawing.Size(360, 60);
            this.textBox_target.TabIndex = 3;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(216, 242);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 4;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(297, 242);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 5;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // EditSourceTargetForm
            // 
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(384, 277);
            this.Controls.Add(this.label_favo);
            this.Controls.Add(this.comboBox_favo);
            this.Controls.Add(this.label_pair);
            this.Controls.Add(this.comboBox_pair);
            this.Controls.Add(this.label_source);
            this.Controls.Add(this.textBox_source);
            this.Controls.Add(this.label_target);
            this.Controls.Add(this.textBox_target);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditSourceTargetForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "原文・訳文の編集";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
