// Stands in for the pay SDKs' own window in which the customer's pay code is scanned.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Stubs.Payments
{
    public static class PayPrompt
    {
        /// <summary>When set (by a test), it answers instead of the window; null means cancelled.
        /// Without it, the environment variable ESHOP5POS_PAYCODE, when set, is the scanned code.</summary>
        public static Func<string, string> Answer;

        public static string AskPayCode(string title)
        {
            if (Answer != null) return Answer(title);
            var env = Environment.GetEnvironmentVariable("ESHOP5POS_PAYCODE");
            if (!string.IsNullOrEmpty(env)) return env;
            using (var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(300, 70), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, TopMost = true })
            {
                var box = new TextBox { Left = 10, Top = 10, Width = 280 };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 130, Top = 38 };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 210, Top = 38 };
                f.Controls.AddRange(new Control[] { box, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                return f.ShowDialog() == DialogResult.OK ? box.Text.Trim() : null;
            }
        }
    }
}
