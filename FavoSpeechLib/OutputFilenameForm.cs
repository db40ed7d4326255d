/*
 * Dialog that asks for an output folder and base file name for speech data, and exposes the
 * checked choice in two public fields. The path box starts at the user's Documents folder and the
 * name box at the owning form's m_sFileName. Browse opens a folder picker seeded with the current
 * path. OK trims both values, requires an existing folder and a legal file name, and only then
 * fills the fields and closes with DialogResult.OK. A caller should read them only after OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using FavoSpeechLib.Original;

namespace FavoSpeechLib
{
    #region OutputFilenameForm 書き出し先の指定ダイアログ
    /// <summary>
    /// 音声データを書き出すフォルダとファイル名を指定する。ファイルは「ファイル名_表示順.mp3」になる。
    /// </summary>
    public class OutputFilenameForm : Form
    {
        /// <summary>
        /// 書き出し先のフォルダ（末尾の区切り文字なし）
        /// </summary>
        public string m_SelectPath = "";
        /// <summary>
        /// 書き出すファイルの名前（拡張子なし）
        /// </summary>
        public string m_SelectFileName = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fsf">FavoSpeechForm</param>
        public OutputFilenameForm(FavoSpeechForm fsf)
        {
            InitializeComponent();
            this.textBox_path.Text = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            this.textBox_filename.Text = fsf.m_sFileName;
        }

        /// <summary>
        /// [参照]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_browse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                // Seeding SelectedPath opens the picker at the typed folder; a cancelled picker
                // leaves the text box as it was.
                dialog.SelectedPath = this.textBox_path.Text;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    this.textBox_path.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// [OK]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Trailing separators are stripped so the stored path never ends in one; for example
            // "C:\Out\" becomes "C:\Out".
            string path = this.textBox_path.Text.Trim().TrimEnd('\\', '/');
            string filename = this.textBox_filename.Text.Trim();
            if (!Directory.Exists(path))
            {
                MyMessageBox.Show(this, "書き出し先のフォルダが見つかりません。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // GetInvalidFileNameChars includes path separators and characters such as ':', so a
            // name like "a/b" or "x:y" is refused.
            if (filename.Length == 0 || filename.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || filename.IndexOf('\\') >= 0)
            {
                MyMessageBox.Show(this, "ファイル名を正しく入力してください。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The fields are set only after both checks pass, so a refused OK leaves them
            // unchanged, which is empty for a new dialog.
            this.m_SelectPath = path;
            this.m_SelectFileName = filename;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.Label label_path;
        private System.Windows.Forms.TextBox textBox_path;
        private System.Windows.Forms.Button button_browse;
        private System.Windows.Forms.Label label_filename;
        private System.Windows.Forms.TextBox textBox_filename;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_path = new System.Windows.Forms.Label();
            this.textBox_path = new System.Windows.Forms.TextBox();
            this.button_browse = new System.Windows.Forms.Button();
            this.label_filename = new System.Windows.Forms.Label();
            this.textBox_filename = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_path
            // 
            this.label_path.Location = new System.Drawing.Point(12, 15);
            this.label_path.Name = "label_path";
            this.label_path.Size = new System.Drawing.Size(80, 18);
            this.label_path.Text = "書き出し先";
            // 
            // textBox_path
            // 
            this.textBox_path.Location = new System.Drawing.Point(98, 12);
            this.textBox_path.Name = "textBox_path";
            this.textBox_path.Size = new System.Drawing.Size(220, 19);
            this.textBox_path.TabIndex = 0;
            // 
            // button_browse
            // 
            this.button_browse.Location = new System.Drawing.Point(324, 10);
            this.button_browse.Name = "button_browse";
            this.button_browse.Size = new System.Drawing.Size(48, 23);
            this.button_browse.TabIndex = 1;
            this.button_browse.Text = "参照";
            this.button_browse.UseVisualStyleBackColor = true;
            this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
            // 
            // label_filename
            // 
            this.label_filename.Location = new System.Drawing.Point(12, 44);
            this.label_filename.Name = "label_filename";
            this.label_filename.Size = new System.Drawing.Size(80, 18);
            this.label_filename.Text = "ファイル名";
            // 
            // textBox_filename
            // 
            this.textBox_filename.Location = new System.Drawing.Point(98, 41);
            this.textBox_filename.Name = "textBox_filename";
            this.textBox_filename.Size = new System.Drawing.Size(220, 19);
            this.textBox_filename.TabIndex = 2;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(216, 74);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 3;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(297, 74);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 4;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // OutputFilenameForm
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(384, 109);
            this.Controls.Add(this.label_path);
            this.Controls.Add(this.textBox_path);
            this.Controls.Add(this.button_browse);
            this.Controls.Add(this.label_filename);
            this.Controls.Add(this.textBox_filename);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OutputFilenameForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "音声データの書き出し";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
