namespace FavoSpeechLib
{
    partial class MessageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.MessageOK = new System.Windows.Forms.Button();
            this.MessageBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // MessageOK
            // 
            this.MessageOK.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MessageOK.Location = new System.Drawing.Point(172, 163);
            this.MessageOK.Name = "MessageOK";
            this.MessageOK.Size = new System.Drawing.Size(150, 36);
            this.MessageOK.TabIndex = 0;
            this.MessageOK.Text = "ヘルプを確認する";
            this.MessageOK.UseVisualStyleBackColor = true;
            this.MessageOK.Click += new System.EventHandler(this.MessageOK_Click);
            // 
            // MessageBox
            // 
            this.MessageBox.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MessageBox.Location = new System.Drawing.Point(13, 13);
            this.MessageBox.Multiline = true;
            this.MessageBox.Name = "MessageBox";
            this.MessageBox.ReadOnly = true;
            this.MessageBox.Size = new System.Drawing.Size(309, 144);
            this.MessageBox.TabIndex = 1;
            // 
            // MessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 211);
            this.Controls.Add(this.MessageBox);
            this.Controls.Add(this.MessageOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.Text = "音声入力";
            this.Load += new System.EventHandler(this.MessageForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button MessageOK;
        private System.Windows.Forms.TextBox MessageBox;
    }
}
