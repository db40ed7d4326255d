/*
 * Dialog that takes a new favourites category name and passes it to the owning FavoSpeechForm to
 * store. The OK handler trims the input and rejects an empty name. It then calls FavoListtoDB. On
 * success it has the form rebuild its category list and closes with DialogResult.OK. Otherwise it
 * shows the warning that the isVisble flag selects. Cancel closes through the button's
 * DialogResult and never calls the form.
 */
using System;
using System.Windows.Forms;

using FavoSpeechLib.Original;

namespace FavoSpeechLib
{
    #region AddFavoForm お気に入りカテゴリ追加ダイアログ
    /// <summary>
    /// 新しいお気に入りカテゴリの名前を入力する。空の名前と既にある名前はメッセージを出して受け付けない。
    /// </summary>
    public class AddFavoForm : Form
    {
        /// <summary>
        /// The form whose FavoListtoDB and CreateFavoList the OK handler calls; set once by the
        /// constructor.
        /// </summary>
        private FavoSpeechForm m_FavoSpeechForm;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="fsf">FavoSpeechForm</param>
        public AddFavoForm(FavoSpeechForm fsf)
        {
            InitializeComponent();
            this.m_FavoSpeechForm = fsf;
        }

        /// <summary>
        /// [追加]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Because of the trim, a name of only spaces counts as empty, and leading or trailing
            // spaces are never passed on.
            string favoname = this.textBox_favoname.Text.Trim();
            if (favoname.Length == 0)
            {
                MyMessageBox.Show(this, "お気に入り名を入力してください。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // isVisble は接続があったかどうか。false が返った時に、同名と未接続を区別する
            bool isVisble = false;
            if (this.m_FavoSpeechForm.FavoListtoDB(favoname, ref isVisble))
            {
                //一覧を読み直す
                this.m_FavoSpeechForm.CreateFavoList();
                // The list is rebuilt before DialogResult and Close, so the reload has already run
                // when the caller's ShowDialog returns OK.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (isVisble)
            {
                MyMessageBox.Show(this, "「" + favoname + "」は既に登録されています。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                MyMessageBox.Show(this, "お気に入りのデータに接続できません。", FavoSpeechLibInfo.APP_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.Label label_favoname;
        private System.Windows.Forms.TextBox textBox_favoname;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_favoname = new System.Windows.Forms.Label();
            this.textBox_favoname = new System.Windows.Forms.TextBox();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_favoname
            // 
            this.label_favoname.Location = new System.Drawing.Point(12, 15);
            this.label_favoname.Name = "label_favoname";
            this.label_favoname.Size = new System.Drawing.Size(260, 18);
            this.label_favoname.Text = "お気に入り名";
            // 
            // textBox_favoname
            // 
            this.textBox_favoname.Location = new System.Drawing.Point(12, 36);
            this.textBox_favoname.MaxLength = 50;
            this.textBox_favoname.Name = "textBox_favoname";
            this.textBox_favoname.Size = new System.Drawing.Size(260, 19);
            this.textBox_favoname.TabIndex = 0;
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(116, 70);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 1;
            this.button_ok.Text = "追加";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(197, 70);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // AddFavoForm
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(284, 105);
            this.Controls.Add(this.label_favoname);
            this.Controls.Add(this.textBox_favoname);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFavoForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "お気に入りの追加";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
