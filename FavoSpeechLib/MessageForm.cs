/*
 * Read-only message dialog. The text from the constructor or ShowMessage is copied into the text
 * box on Load, and the button closes the form with DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace FavoSpeechLib
{
    public partial class MessageForm : Form
    {

        private String msg = "";

        public MessageForm(String msgSTR)
        {
            InitializeComponent();
            msg = msgSTR;
        }

        public String ShowMessage
        {
            get { return msg; }
            set { msg = value; }
        }

        private void MessageForm_Load(object sender, EventArgs e)
        {
            // The text is copied once here, so setting ShowMessage after the form has loaded does
            // not update the box.
            MessageBox.Text = msg;
        }

        private void MessageOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }
    }
}
