using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The cashier at the screen, in a POS test process: a timer on the UI thread looks at the
    /// windows the code opens (also inside their modal loops) and answers them. A message box is
    /// noted (Messages) and answered with the next of Answers, else OK/Yes; a form of a type given to
    /// When is handed to its handler once it shows. What a handler throws fails the test (Check).
    /// </summary>
    public static class Ui
    {
        public static readonly List<string> Messages = new List<string>();
        public static readonly Queue<DialogResult> Answers = new Queue<DialogResult>();
        static readonly List<KeyValuePair<Type, Action<Form>>> Handlers = new List<KeyValuePair<Type, Action<Form>>>();
        static readonly HashSet<Form> Seen = new HashSet<Form>();
        static Exception _failure;
        static Timer _timer;

        public static void When<T>(Action<T> handler) where T : Form
        {
            Start();
            Handlers.Add(new KeyValuePair<Type, Action<Form>>(typeof(T), f => handler((T)f)));
        }

        public static void Start()
        {
            if (_timer != null) return;
            _timer = new Timer { Interval = 100 };
            _timer.Tick += (s, e) => Look();
            _timer.Start();
        }

        /// <summary>Calls a non-public method as the form's own code does.</summary>
        public static object Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);

        public static T Field<T>(object target, string name) =>
            (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

        public static void Check()
        {
            if (_failure != null) throw new Exception("a window's handler failed", _failure);
        }

        static void Look()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Visible || Seen.Contains(f)) continue;
                if (f.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm")
                {
                    Seen.Add(f);
                    string text = (string)f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(f) ?? f.Text;
                    Messages.Add(text);
                    Console.WriteLine("message: " + text);
                    var buttons = f.Controls.OfType<Button>().ToList();
                    DialogResult want = Answers.Count > 0 ? Answers.Dequeue() : DialogResult.OK;
                    f.DialogResult = buttons.Any(b => b.DialogResult == want) || buttons.Count == 0 ? want
                        : buttons.Any(b => b.DialogResult == DialogResult.Yes) ? DialogResult.Yes : buttons[0].DialogResult;
                    continue;
                }
                var h = Handlers.FirstOrDefault(p => p.Key.IsInstanceOfType(f));
                if (h.Value == null) continue;
                Seen.Add(f);
                try { h.Value(f); }
                catch (Exception e)
                {
                    _failure = _failure ?? e;
                    Console.WriteLine("handler of " + f.GetType().Name + " failed: " + e);
                    f.Close();
                }
            }
        }
    }
}
