// Stands in for what a person does at a device: places a card on the reader, and the like. A small
// window asks; a test answers through Answer instead.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Stubs.Devices
{
    public static class DevicePrompt
    {
        /// <summary>When set (by a test), it answers instead of the window; null means nothing was done.</summary>
        public static Func<string, string> Answer;

        public static string Ask(string title, string environmentVariable)
        {
            if (Answer != null) return Answer(title);
            var env = environmentVariable == null ? null : Environment.GetEnvironmentVariable(environmentVariable);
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
                return f.ShowDialog() == DialogResult.OK && box.Text.Trim() != "" ? box.Text.Trim() : null;
            }
        }
    }
}
