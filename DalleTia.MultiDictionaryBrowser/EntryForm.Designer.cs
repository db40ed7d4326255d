namespace DalleTia.MultiDictionaryBrowser
{
    partial class EntryForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox gbSrcLang;
        private System.Windows.Forms.ComboBox cbSrcInflectionPattern;
        private System.Windows.Forms.Label lbSrcPlural;
        private System.Windows.Forms.Label lbSrcSingular;
        private System.Windows.Forms.GroupBox gbTrgLang;
        private System.Windows.Forms.Label lbTrgPlural;
        private System.Windows.Forms.Label lbTrgSingular;
        private System.Windows.Forms.TextBox tbSrcPlural;
        private System.Windows.Forms.TextBox tbSrcSingular;
        private System.Windows.Forms.ComboBox cbSrcGender;
        private System.Windows.Forms.Label lbSrcGender;
        private System.Windows.Forms.Label lbSrcInflectionPattern;
        private System.Windows.Forms.ComboBox cbTrgGender;
        private System.Windows.Forms.Label lbTrgGender;
        private System.Windows.Forms.TextBox tbTrgPlural;
        private System.Windows.Forms.TextBox tbTrgSingular;
        private System.Windows.Forms.TextBox tbSrcInflection;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;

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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.gbSrcLang = new System.Windows.Forms.GroupBox();
            this.tbSrcInflection = new System.Windows.Forms.TextBox();
            this.tbSrcPlural = new System.Windows.Forms.TextBox();
            this.tbSrcSingular = new System.Windows.Forms.TextBox();
            this.cbSrcGender = new System.Windows.Forms.ComboBox();
            this.lbSrcGender = new System.Windows.Forms.Label();
            this.lbSrcInflectionPattern = new System.Windows.Forms.Label();
            this.cbSrcInflectionPattern = new System.Windows.Forms.ComboBox();
            this.lbSrcPlural = new System.Windows.Forms.Label();
            this.lbSrcSingular = new System.Windows.Forms.Label();
            this.gbTrgLang = new System.Windows.Forms.GroupBox();
            this.cbTrgGender = new System.Windows.Forms.ComboBox();
            this.lbTrgGender = new System.Windows.Forms.Label();
            this.tbTrgPlural = new System.Windows.Forms.TextBox();
            this.tbTrgSingular = new System.Windows.Forms.TextBox();
            this.lbTrgPlural = new System.Windows.Forms.Label();
            this.lbTrgSingular = new System.Windows.Forms.Label();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbSrcLang.SuspendLayout();
            this.gbTrgLang.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSrcLang
            // 
            this.gbSrcLang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbSrcLang.Controls.Add(this.tbSrcInflection);
            this.gbSrcLang.Controls.Add(this.tbSrcPlural);
            this.gbSrcLang.Controls.Add(this.tbSrcSingular);
            this.gbSrcLang.Controls.Add(this.cbSrcGender);
            this.gbSrcLang.Controls.Add(this.lbSrcGender);
            this.gbSrcLang.Controls.Add(this.lbSrcInflectionPattern);
            this.gbSrcLang.Controls.Add(this.cbSrcInflectionPattern);
            this.gbSrcLang.Controls.Add(this.lbSrcPlural);
            this.gbSrcLang.Controls.Add(this.lbSrcSingular);
            this.gbSrcLang.Location = new System.Drawing.Point(12, 12);
            this.gbSrcLang.Name = "gbSrcLang";
            this.gbSrcLang.Size = new System.Drawing.Size(540, 130);
            this.gbSrcLang.TabIndex = 0;
            this.gbSrcLang.TabStop = false;
            this.gbSrcLang.Text = "原語";
            // 
            // tbSrcInflection
            // 
            this.tbSrcInflection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSrcInflection.BackColor = System.Drawing.SystemColors.Control;
            this.tbSrcInflection.Location = new System.Drawing.Point(288, 20);
            this.tbSrcInflection.Multiline = true;
            this.tbSrcInflection.Name = "tbSrcInflection";
            this.tbSrcInflection.ReadOnly = true;
            this.tbSrcInflection.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbSrcInflection.Size = new System.Drawing.Size(233, 95);
            this.tbSrcInflection.TabIndex = 6;
            this.tbSrcInflection.Visible = false;
            this.tbSrcInflection.WordWrap = false;
            // 
            // tbSrcPlural
            // 
            this.tbSrcPlural.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSrcPlural.Location = new System.Drawing.Point(106, 45);
            this.tbSrcPlural.Name = "tbSrcPlural";
            this.tbSrcPlural.Size = new System.Drawing.Size(167, 19);
            this.tbSrcPlural.TabIndex = 3;
            this.tbSrcPlural.Visible = false;
            this.tbSrcPlural.TextChanged += new System.EventHandler(this.tbSrcPlural_TextChanged);
            // 
            // tbSrcSingular
            // 
            this.tbSrcSingular.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSrcSingular.Location = new System.Drawing.Point(106, 20);
            this.tbSrcSingular.Name = "tbSrcSingular";
            this.tbSrcSingular.Size = new System.Drawing.Size(167, 19);
            this.tbSrcSingular.TabIndex = 1;
            this.tbSrcSingular.Visible = false;
            this.tbSrcSingular.TextChanged += new System.EventHandler(this.tbSrcSingular_TextChanged);
            // 
            // cbSrcGender
            // 
            this.cbSrcGender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSrcGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcGender.FormattingEnabled = true;
            this.cbSrcGender.Location = new System.Drawing.Point(106, 70);
            this.cbSrcGender.Name = "cbSrcGender";
            this.cbSrcGender.Size = new System.Drawing.Size(167, 20);
            this.cbSrcGender.TabIndex = 5;
            this.cbSrcGender.Visible = false;
            this.cbSrcGender.SelectedIndexChanged += new System.EventHandler(this.cbSrcGender_SelectedIndexChanged);
            // 
            // lbSrcGender
            // 
            this.lbSrcGender.AutoSize = true;
            this.lbSrcGender.Location = new System.Drawing.Point(14, 73);
            this.lbSrcGender.Name = "lbSrcGender";
            this.lbSrcGender.Size = new System.Drawing.Size(29, 12);
            this.lbSrcGender.TabIndex = 4;
            this.lbSrcGender.Text = "性別";
            this.lbSrcGender.Visible = false;
            // 
            // lbSrcInflectionPattern
            // 
            this.lbSrcInflectionPattern.AutoSize = true;
            this.lbSrcInflectionPattern.Location = new System.Drawing.Point(14, 98);
            this.lbSrcInflectionPattern.Name = "lbSrcInflectionPattern";
            this.lbSrcInflectionPattern.Size = new System.Drawing.Size(66, 12);
            this.lbSrcInflectionPattern.TabIndex = 7;
            this.lbSrcInflectionPattern.Text = "活用パターン";
            this.lbSrcInflectionPattern.Visible = false;
            // 
            // cbSrcInflectionPattern
            // 
            this.cbSrcInflectionPattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSrcInflectionPattern.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSrcInflectionPattern.FormattingEnabled = true;
            this.cbSrcInflectionPattern.Location = new System.Drawing.Point(106, 95);
            this.cbSrcInflectionPattern.Name = "cbSrcInflectionPattern";
            this.cbSrcInflectionPattern.Size = new System.Drawing.Size(167, 20);
            this.cbSrcInflectionPattern.TabIndex = 8;
            this.cbSrcInflectionPattern.Visible = false;
            this.cbSrcInflectionPattern.SelectedIndexChanged += new System.EventHandler(this.cbSrcInflectionPattern_SelectedIndexChanged);
            // 
            // lbSrcPlural
            // 
            this.lbSrcPlural.AutoSize = true;
            this.lbSrcPlural.Location = new System.Drawing.Point(14, 48);
            this.lbSrcPlural.Name = "lbSrcPlural";
            this.lbSrcPlural.Size = new System.Drawing.Size(41, 12);
            this.lbSrcPlural.TabIndex = 2;
            this.lbSrcPlural.Text = "複数形";
            this.lbSrcPlural.Visible = false;
            // 
            // lbSrcSingular
            // 
            this.lbSrcSingular.AutoSize = true;
            this.lbSrcSingular.Location = new System.Drawing.Point(14, 23);
            this.lbSrcSingular.Name = "lbSrcSingular";
            this.lbSrcSingular.Size = new System.Drawing.Size(29, 12);
            this.lbSrcSingular.TabIndex = 0;
            this.lbSrcSingular.Text = "原語";
            this.lbSrcSingular.Visible = false;
            // 
            // gbTrgLang
            // 
            this.gbTrgLang.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbTrgLang.Controls.Add(this.cbTrgGender);
            this.gbTrgLang.Controls.Add(this.lbTrgGender);
            this.gbTrgLang.Controls.Add(this.tbTrgPlural);
            this.gbTrgLang.Controls.Add(this.tbTrgSingular);
            this.gbTrgLang.Controls.Add(this.lbTrgPlural);
            this.gbTrgLang.Controls.Add(this.lbTrgSingular);
            this.gbTrgLang.Location = new System.Drawing.Point(12, 157);
            this.gbTrgLang.Name = "gbTrgLang";
            this.gbTrgLang.Size = new System.Drawing.Size(540, 106);
            this.gbTrgLang.TabIndex = 1;
            this.gbTrgLang.TabStop = false;
            this.gbTrgLang.Text = "訳語";
            // 
            // cbTrgGender
            // 
            this.cbTrgGender.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTrgGender.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTrgGender.FormattingEnabled = true;
            this.cbTrgGender.Location = new System.Drawing.Point(106, 70);
            this.cbTrgGender.Name = "cbTrgGender";
            this.cbTrgGender.Size = new System.Drawing.Size(167, 20);
            this.cbTrgGender.TabIndex = 5;
            this.cbTrgGender.Visible = false;
            this.cbTrgGender.SelectedIndexChanged += new System.EventHandler(this.cbTrgGender_SelectedIndexChanged);
            // 
            // lbTrgGender
            // 
            this.lbTrgGender.AutoSize = true;
            this.lbTrgGender.Location = new System.Drawing.Point(14, 73);
            this.lbTrgGender.Name = "lbTrgGender";
            this.lbTrgGender.Size = new System.Drawing.Size(29, 12);
            this.lbTrgGender.TabIndex = 4;
            this.lbTrgGender.Text = "性別";
            this.lbTrgGender.Visible = false;
            // 
            // tbTrgPlural
            // 
            this.tbTrgPlural.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTrgPlural.Location = new System.Drawing.Point(106, 45);
            this.tbTrgPlural.Name = "tbTrgPlural";
            this.tbTrgPlural.Size = new System.Drawing.Size(167, 19);
            this.tbTrgPlural.TabIndex = 3;
            this.tbTrgPlural.Visible = false;
            this.tbTrgPlural.TextChanged += new System.EventHandler(this.tbTrgPlural_TextChanged);
            // 
            // tbTrgSingular
            // 
            this.tbTrgSingular.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTrgSingular.Location = new System.Drawing.Point(106, 20);
            this.tbTrgSingular.Name = "tbTrgSingular";
            this.tbTrgSingular.Size = new System.Drawing.Size(167, 19);
            this.tbTrgSingular.TabIndex = 1;
            this.tbTrgSingular.Visible = false;
            this.tbTrgSingular.TextChanged += new System.EventHandler(this.tbTrgSingular_TextChanged);
            // 
            // lbTrgPlural
            // 
            this.lbTrgPlural.AutoSize = true;
            this.lbTrgPlural.Location = new System.Drawing.Point(14, 48);
            this.lbTrgPlural.Name = "lbTrgPlural";
            this.lbTrgPlural.Size = new System.Drawing.Size(41, 12);
            this.lbTrgPlural.TabIndex = 2;
            this.lbTrgPlural.Text = "複数形";
            this.lbTrgPlural.Visible = false;
            // 
            // lbTrgSingular
            // 
            this.lbTrgSingular.AutoSize = true;
            this.lbTrgSingular.Location = new System.Drawing.Point(14, 23);
            this.lbTrgSingular.Name = "lbTrgSingular";
            this.lbTrgSingular.Size = new System.Drawing.Size(29, 12);
            this.lbTrgSingular.TabIndex = 0;
            this.lbTrgSingular.Text = "訳語";
            this.lbTrgSingular.Visible = false;
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btOK.Location = new System.Drawing.Point(396, 278);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 2;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(477, 278);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 3;
            this.btCancel.Text = "キャンセル";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // EntryForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(566, 312);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.gbTrgLang);
            this.Controls.Add(this.gbSrcLang);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 346);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(574, 346);
            this.Name = "EntryForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ユーザ辞書編集";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EntryForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EntryForm_FormClosing);
            this.Load += new System.EventHandler(this.EntryForm_Load);
            this.gbSrcLang.ResumeLayout(false);
            this.gbSrcLang.PerformLayout();
            this.gbTrgLang.ResumeLayout(false);
            this.gbTrgLang.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
