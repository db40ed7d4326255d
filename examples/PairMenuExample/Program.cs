// Example for DalleTia.TSLanguagePairMenu: a window with a tool strip whose drop-down button
// carries the language-pair menu. Clicking a pair makes it current; the window title shows the
// pair, the button its tooltip.
using System;
using System.Windows.Forms;
using DalleTia.TSLanguagePairMenu;
using SolviDex;

namespace PairMenuExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            XlateHelper helper = new XlateHelper();
            TSLanguagePairMenuClass menu = new TSLanguagePairMenuClass(helper);
            Form form = new Form();
            ToolStrip strip = new ToolStrip();
            ToolStripDropDownButton button = new ToolStripDropDownButton("Pair");
            strip.Items.Add(button);
            form.Controls.Add(strip);
            menu.SetupPairMenu(button, delegate(object sender, EventArgs e)
            {
                form.Text = menu.ClickedLanguagePair(sender);
                Console.WriteLine("current: {0} (tooltip {1})", form.Text, button.ToolTipText);
            }, false, TSLanguagePairMenu.DEFAULTLANGUAGEPAIR);
            foreach (ToolStripItem item in button.DropDownItems)
            {
                ToolStripMenuItem source = item as ToolStripMenuItem;
                if (source == null)
                    continue;
                Console.WriteLine("{0}{1}", source.Checked ? "* " : "  ", source.Text);
                foreach (ToolStripItem sub in source.DropDownItems)
                    Console.WriteLine("    {0}{1}", ((ToolStripMenuItem)sub).Checked ? "* " : "  ", sub.Text);
            }
            // Click "French" under "English": the menu makes "English to French" current.
            foreach (ToolStripItem item in button.DropDownItems)
            {
                if ("English".Equals(item.Tag))
                    ((ToolStripMenuItem)item).DropDownItems[2].PerformClick();
            }
            Application.Run(form);
        }
    }
}
