// Stand-in for UI Automation (System.Windows.Automation, UIAutomationClient), which Mono does not
// have: an element for any window handle that offers no text pattern, so the add-ins' fallback
// path runs and finds no text.
using System;

namespace System.Windows.Automation
{
    public class AutomationPattern
    {
        internal AutomationPattern()
        {
        }
    }

    public class AutomationElement
    {
        private AutomationElement()
        {
        }

        public static AutomationElement FromHandle(IntPtr hwnd)
        {
            if (hwnd == IntPtr.Zero)
                throw new ArgumentException("No window.", "hwnd");
            return new AutomationElement();
        }

        public bool TryGetCurrentPattern(AutomationPattern pattern, out object patternObject)
        {
            patternObject = null;
            return false;
        }
    }

    public class TextPattern
    {
        public static readonly AutomationPattern Pattern = new AutomationPattern();

        private TextPattern()
        {
        }

        public Text.TextPatternRange RangeFromPoint(Point screenLocation)
        {
            return null;
        }
    }
}

namespace System.Windows.Automation.Text
{
    public enum TextUnit
    {
        Character,
        Format,
        Word,
        Line,
        Paragraph,
        Page,
        Document
    }

    public class TextPatternRange
    {
        private TextPatternRange()
        {
        }

        public void ExpandToEnclosingUnit(TextUnit unit)
        {
        }

        public string GetText(int maxLength)
        {
            return string.Empty;
        }
    }
}
