using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Drives windows as a user would: finds controls by name, and answers the modal dialogs and
    /// message boxes that the code under test opens (a timer acts on them inside their modal loop).
    /// </summary>
    internal static class Ui
    {
        /// <summary>Texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>Runs act, inside the message loop, once ready() holds.</summary>
        public static void When(Func<bool> ready, Action act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                if (ready())
                {
                    timer.Stop();
                    timer.Dispose();
                    act();
                }
            };
            timer.Start();
        }

        /// <summary>Runs act on the next visible form that match accepts.</summary>
        public static void OnModal(Func<Form, bool> match, Action<Form> act)
        {
            Form found = null;
            When(() => (found = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f))) != null, () => act(found));
        }

        /// <summary>Runs act on the next dialog of type T.</summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            OnModal(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box with the button given; its text goes to Messages.</summary>
        public static void AnswerMessage(DialogResult answer)
        {
            OnModal(f => f.GetType().Name == "MessageBoxForm", delegate(Form f)
            {
                Messages.Add((string)Field(f, "msgbox_text"));
                f.DialogResult = answer;
            });
        }

        /// <summary>Lets the message loop run until done() or ten seconds.</summary>
        public static bool Pump(Func<bool> done, int milliseconds = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>Raises a control's event through its protected On... method.</summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { args });
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }
    }
}
