using System;
using System.Windows.Forms;

namespace Panel
{
    /// <summary>
    /// A small always-on-top panel that shows what the engine makes of the text the add-in sends it
    /// by touch. TouchMouseEnter and TouchMouseLeave tell the add-in when the mouse is over the
    /// panel, so that it stops reading text while the user reads the panel.
    /// </summary>
    public abstract class TouchPanelForm : Form
    {
        /// <summary>
        /// The engine the panel asks, set to the pair and style of each command.
        /// </summary>
        protected readonly SolviDex.XlateHelper fXlateHelper = new SolviDex.XlateHelper();
        private TextBox textBox_result;

        public event EventHandler TouchMouseEnter;
        public event EventHandler TouchMouseLeave;

        protected TouchPanelForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the text and its result for the pair and style given. An engine error is shown in
        /// place of the result.
        /// </summary>
        public void SetCommandParam(int lCommand, string strCommand, string strLanguagePair, string strStyleName)
        {
            fXlateHelper.SetEnginePairAndPrefs(strLanguagePair, strStyleName);
            string result = Process(strCommand);
            textBox_result.Text = strCommand + Environment.NewLine + Environment.NewLine + result;
        }

        /// <summary>
        /// What the panel makes of the text: its translation, or the word looked up.
        /// </summary>
        protected abstract string Process(string text);

        private void Touch_MouseEnter(object sender, EventArgs e)
        {
            EventHandler handler = TouchMouseEnter;
            if (handler != null)
                handler(this, e);
        }

        private void Touch_MouseLeave(object sender, EventArgs e)
        {
            EventHandler handler = TouchMouseLeave;
            if (handler != null)
                handler(this, e);
        }

        private void InitializeComponent()
        {
            this.textBox_result = new TextBox();
            this.SuspendLayout();
            this.textBox_result.Dock = DockStyle.Fill;
            this.textBox_result.Multiline = true;
            this.textBox_result.ReadOnly = true;
            this.textBox_result.ScrollBars = ScrollBars.Vertical;
            this.textBox_result.Name = "textBox_result";
            this.textBox_result.MouseEnter += new EventHandler(this.Touch_MouseEnter);
            this.textBox_result.MouseLeave += new EventHandler(this.Touch_MouseLeave);
            this.ClientSize = new System.Drawing.Size(360, 200);
            this.Controls.Add(this.textBox_result);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.MouseEnter += new EventHandler(this.Touch_MouseEnter);
            this.MouseLeave += new EventHandler(this.Touch_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
