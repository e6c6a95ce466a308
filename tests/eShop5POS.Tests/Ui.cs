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

        /// <summary>Types on the form's keyboard: digits, letters, '+', '-', '.', '*' and '\n' for Enter.</summary>
        public static void Type(Control target, string keys)
        {
            foreach (char c in keys)
                Key(target, c == '\n' ? Keys.Return : c == '+' ? Keys.Add : c == '-' ? Keys.Subtract : c == '.' ? Keys.Decimal : c == '*' ? Keys.Multiply
                    : char.IsDigit(c) ? Keys.D0 + (c - '0') : (Keys)char.ToUpper(c));
        }

        public static void Key(Control target, Keys key) =>
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { new KeyEventArgs(key) });

        /// <summary>Clicks the on-screen key whose Tag is tag (the pay form's keypad, …).</summary>
        public static void Tap(Control root, params string[] tags)
        {
            foreach (string tag in tags)
            {
                Control key = Find(root, c => c.Tag != null && c.Tag.ToString() == tag) ?? throw new Exception("no key " + tag + " on " + root.Name);
                Click(key);
            }
        }

        /// <summary>Clicks a control (or raises another of its On… events, such as OnMouseDown with the given args).</summary>
        public static void Click(Control c, string method = "OnClick", EventArgs e = null) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e ?? EventArgs.Empty });

        public static Control Find(Control root, Func<Control, bool> match)
        {
            foreach (Control c in root.Controls)
            {
                if (match(c)) return c;
                Control inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>Lets the message loop run until the condition holds (the form's timers and threads finish their work).</summary>
        public static void WaitUntil(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("waited " + seconds + " s");
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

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
                    Button button = buttons.FirstOrDefault(b => b.DialogResult == want) ?? buttons.FirstOrDefault(b => b.DialogResult == DialogResult.Yes) ?? buttons.FirstOrDefault();
                    if (want != DialogResult.OK && (button == null || button.DialogResult != want)) f.DialogResult = want;   // Mono's message-box buttons carry no DialogResult
                    else if (button != null) button.PerformClick();
                    else f.Close();
                    continue;
                }
                var h = Handlers.FirstOrDefault(p => p.Key.IsInstanceOfType(f));
                if (h.Value == null) continue;
                Seen.Add(f);
                // Run outside the tick: Mono's timer doesn't tick again while a tick runs, and the
                // handler may open modal windows of its own.
                f.BeginInvoke((Action)(() =>
                {
                    try { h.Value(f); }
                    catch (Exception e)
                    {
                        _failure = _failure ?? e;
                        Console.WriteLine("handler of " + f.GetType().Name + " failed: " + e);
                        f.Close();
                    }
                }));
            }
        }
    }
}
