// Stand-in for the add-ins' cancel dialog (VBAHelper of MessageFilter.MessageFilterLib): a small
// window naming the language pair whose Cancel button sets bCancel to 0.
using System.Windows.Forms;

namespace MessageFilter.MessageFilterLib
{
    public class VBAHelper
    {
        private Form m_dialog;

        /// <summary>1 while the translation may go on; 0 once Cancel was pressed.</summary>
        public int bCancel = 1;

        public void ShowCancelDialog(string pairName)
        {
            HideCancelDialog();
            bCancel = 1;
            m_dialog = new Form();
            m_dialog.Name = "CancelDialog";
            m_dialog.Text = pairName;
            m_dialog.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            m_dialog.ClientSize = new System.Drawing.Size(240, 60);
            m_dialog.TopMost = true;
            Button cancel = new Button();
            cancel.Name = "button_cancel";
            cancel.Text = "キャンセル";
            cancel.SetBounds(80, 18, 80, 24);
            cancel.Click += delegate { bCancel = 0; };
            m_dialog.Controls.Add(cancel);
            m_dialog.Show();
        }

        public void HideCancelDialog()
        {
            if (m_dialog != null)
            {
                m_dialog.Dispose();
                m_dialog = null;
            }
        }
    }
}
