// Example for AddinCommonLibrary: plays an Office add-in. It loads the engine status, initialises
// engines and styles, picks a pair, translates a text, launches the translation viewer, then opens
// the touch translation panel and reads the sentence under the mouse in a small document window.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AddinCommonLibrary;

namespace AddinExample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            CommonLibrary addin = new CommonLibrary();
            addin.LoadEngineStatus("Example");
            addin.InitializeEngines(false);
            addin.InitializeStyles();
            Console.WriteLine("pairs: {0}, current: {1} ({2} to {3}), style {4}", addin.EnginePairCount,
                addin.GetEnginePairName(addin.SelectedEnginePair), addin.CurrentEngineSource, addin.CurrentEngineTarget, addin.CurrentEngineStyle);

            for (int i = 0; i < addin.EnginePairCount; i++)
            {
                if (addin.GetEnginePairName(i) == "英語からフランス語")
                    addin.SetEnginePairIndex(i);
            }
            addin.InitializeStyles();
            Console.WriteLine("picked: {0}, style {1}", addin.CurrentEnginePair, addin.CurrentEngineStyle);
            Console.WriteLine("translation: {0}", addin.SyncTranslate("Good morning."));
            addin.LaunchTranslationViewer("Good morning.");

            Form document = new Form();
            document.Text = "Document";
            TextBox text = new TextBox();
            text.Multiline = true;
            text.Dock = DockStyle.Fill;
            text.Text = "The touch panel reads this sentence. It shows the translation.";
            document.Controls.Add(text);
            document.Show();
            Application.DoEvents();

            addin.ShowWatchForm(1, "Example");
            addin.SetTouch(true);
            Cursor.Position = text.PointToScreen(new Point(20, 8));
            Application.DoEvents();
            addin.WatchByTouch();
            Form panel = Application.OpenForms.Cast<Form>().First(f => f.Text == "タッチ翻訳");
            Console.WriteLine("touch panel: {0}", panel.Controls["textBox_result"].Text.Replace(Environment.NewLine, " / "));
            addin.HideWatchForm();
        }
    }
}
