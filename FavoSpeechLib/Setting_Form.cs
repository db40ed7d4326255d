/*
 * A modal dialog that reads the speed and output choice from FavoSpeechLibInfo when it is built
 * and writes them back only on OK; Cancel closes it with DialogResult.Cancel and leaves the stored
 * values untouched.
 */
using System;
using System.Windows.Forms;

namespace FavoSpeechLib
{
    #region Setting_Form 設定ダイアログ
    /// <summary>
    /// 読み上げの速さ（STATE_Speed 0～20、10 が標準）と書き出す内容（STATE_Output 0 訳文のみ、
    /// 1 原文と訳文）を設定する。値は閉じる時に SaveState がレジストリに保存する。
    /// </summary>
    public class Setting_Form : Form
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Setting_Form()
        {
            InitializeComponent();
            // The stored speed is clamped to the track bar's 0–20 range, because setting Value
            // outside it throws; a stored 25 shows as 20.
            this.trackBar_speed.Value = Math.Max(this.trackBar_speed.Minimum, Math.Min(this.trackBar_speed.Maximum, FavoSpeechLibInfo.STATE_Speed));
            // Any stored value other than 1 selects translation-only, so an unknown 2 is saved
            // back as 0 on OK.
            this.radioButton_target.Checked = FavoSpeechLibInfo.STATE_Output != 1;
            this.radioButton_both.Checked = FavoSpeechLibInfo.STATE_Output == 1;
        }

        /// <summary>
        /// [OK]ボタン押下時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            FavoSpeechLibInfo.STATE_Speed = this.trackBar_speed.Value;
            FavoSpeechLibInfo.STATE_Output = this.radioButton_both.Checked ? 1 : 0;
            // Setting DialogResult is enough to close a dialog shown with ShowDialog; Close is
            // also needed when the form is shown with Show.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.Label label_speed;
        private System.Windows.Forms.TrackBar trackBar_speed;
        private System.Windows.Forms.Label label_slow;
        private System.Windows.Forms.Label label_fast;
        private System.Windows.Forms.GroupBox groupBox_output;
        private System.Windows.Forms.RadioButton radioButton_target;
        private System.Windows.Forms.RadioButton radioButton_both;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_speed = new System.Windows.Forms.Label();
            this.trackBar_speed = new System.Windows.Forms.TrackBar();
            this.label_slow = new System.Windows.Forms.Label();
            this.label_fast = new System.Windows.Forms.Label();
            this.groupBox_output = new System.Windows.Forms.GroupBox();
            this.radioButton_target = new System.Windows.Forms.RadioButton();
            this.radioButton_both = new System.Windows.Forms.RadioButton();
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_speed)).BeginInit();
            this.groupBox_output.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_speed
            // 
            this.label_speed.Location = new System.Drawing.Point(12, 12);
            this.label_speed.Name = "label_speed";
            this.label_speed.Size = new System.Drawing.Size(260, 18);
            this.label_speed.Text = "読み上げの速さ";
            // 
            // trackBar_speed
            // 
            this.trackBar_speed.Location = new System.Drawing.Point(12, 33);
            this.trackBar_speed.Maximum = 20;
            this.trackBar_speed.Minimum = 0;
            this.trackBar_speed.Name = "trackBar_speed";
            this.trackBar_speed.Size = new System.Drawing.Size(260, 45);
            this.trackBar_speed.TabIndex = 0;
            this.trackBar_speed.TickFrequency = 5;
            this.trackBar_speed.Value = 10;
            // 
            // label_slow
            // 
            this.label_slow.Location = new System.Drawing.Point(12, 78);
            this.label_slow.Name = "label_slow";
            this.label_slow.Size = new System.Drawing.Size(60, 18);
            this.label_slow.Text = "遅い";
            // 
            // label_fast
            // 
            this.label_fast.Location = new System.Drawing.Point(212, 78);
            this.label_fast.Name = "label_fast";
            this.label_fast.Size = new System.Drawing.Size(60, 18);
            this.label_fast.Text = "速い";
            this.label_fast.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // groupBox_output
            // 
            this.groupBox_output.Controls.Add(this.radioButton_target);
            this.groupBox_output.Controls.Add(this.radioButton_both);
            this.groupBox_output.Location = new System.Drawing.Point(12, 102);
            this.groupBox_output.Name = "groupBox_output";
            this.groupBox_output.Size = new System.Drawing.Size(260, 72);
            this.groupBox_output.TabIndex = 1;
            this.groupBox_output.TabStop = false;
            this.groupBox_output.Text = "音声データの書き出し";
            // 
            // radioButton_target
            // 
            this.radioButton_target.Location = new System.Drawing.Point(12, 20);
            this.radioButton_target.Name = "radioButton_target";
            this.radioButton_target.Size = new System.Drawing.Size(230, 20);
            this.radioButton_target.TabIndex = 0;
            this.radioButton_target.Text = "訳文のみ";
            // 
            // radioButton_both
            // 
            this.radioButton_both.Location = new System.Drawing.Point(12, 44);
            this.radioButton_both.Name = "radioButton_both";
            this.radioButton_both.Size = new System.Drawing.Size(230, 20);
            this.radioButton_both.TabIndex = 1;
            this.radioButton_both.Text = "原文と訳文";
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(116, 186);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(75, 23);
            this.button_ok.TabIndex = 2;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(197, 186);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(75, 23);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            // 
            // Setting_Form
            // 
            this.AcceptButton = this.button_ok;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(284, 221);
            this.Controls.Add(this.label_speed);
            this.Controls.Add(this.trackBar_speed);
            this.Controls.Add(this.label_slow);
            this.Controls.Add(this.label_fast);
            this.Controls.Add(this.groupBox_output);
            this.Controls.Add(this.button_ok);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setting_Form";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_speed)).EndInit();
            this.groupBox_output.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
    #endregion
}
