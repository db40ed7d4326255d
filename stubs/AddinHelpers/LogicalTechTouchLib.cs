// Stand-in for the touch text reader (LOGICALTECHTOUCHLIBLib.LogicalTechTouchLib), which reads
// the text under the mouse from any window. This one reads the controls of this process: for the
// control under the screen point it gives the control's screen rectangle, the word at the point
// (with a period that ends the sentence), and the sentence around it.
using System.Drawing;
using System.Windows.Forms;

namespace LOGICALTECHTOUCHLIBLib
{
    public class LogicalTechTouchLib
    {
        public void Initialize()
        {
        }

        private static Control ControlAt(Point screen)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Visible || !form.Bounds.Contains(screen))
                    continue;
                Control control = form;
                Control child;
                while ((child = control.GetChildAtPoint(control.PointToClient(screen))) != null)
                    control = child;
                return control;
            }
            return null;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '-' || c == '\'';
        }

        private static bool IsSentenceEnd(char c)
        {
            return c == '.' || c == '!' || c == '?' || c == '。' || c == '\n';
        }

        public void GetText(string pair, string style, int x, int y, out int left, out int top, out int right, out int bottom,
            out string word, out string hyphenated, out string sentence)
        {
            left = top = right = bottom = 0;
            word = hyphenated = sentence = string.Empty;
            Control control = ControlAt(new Point(x, y));
            if (control == null || string.IsNullOrEmpty(control.Text))
                return;
            Rectangle bounds = control.RectangleToScreen(control.ClientRectangle);
            left = bounds.Left;
            top = bounds.Top;
            right = bounds.Right;
            bottom = bounds.Bottom;

            string text = control.Text;
            TextBoxBase box = control as TextBoxBase;
            int index = (box == null) ? 0 : box.GetCharIndexFromPosition(control.PointToClient(new Point(x, y)));
            index = System.Math.Max(0, System.Math.Min(index, text.Length - 1));

            int start = index;
            while (start > 0 && !IsSentenceEnd(text[start - 1]))
                start--;
            int end = index;
            while (end < text.Length && !IsSentenceEnd(text[end]))
                end++;
            if (end < text.Length && text[end] != '\n')
                end++;
            sentence = text.Substring(start, end - start).Trim();

            int wordStart = index;
            while (wordStart < text.Length && !IsWordChar(text[wordStart]))
                wordStart++;
            while (wordStart > 0 && IsWordChar(text[wordStart - 1]))
                wordStart--;
            int wordEnd = wordStart;
            while (wordEnd < text.Length && IsWordChar(text[wordEnd]))
                wordEnd++;
            if (wordEnd < text.Length && text[wordEnd] == '.')
                wordEnd++;
            word = hyphenated = text.Substring(wordStart, wordEnd - wordStart);
        }
    }
}
