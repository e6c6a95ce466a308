// Stands in for the face-recognition SDK's camera window and its settings windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Stubs.FaceRecognition
{
    public static class FacePrompt
    {
        /// <summary>When set (by a test), it answers instead of the camera window: the face in front of
        /// the camera, named by a key; null means nobody.</summary>
        public static Func<string, string> Answer;

        public static string AskFace(string title, Point location, Size size)
        {
            if (Answer != null) return Answer(title);
            using (var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, ClientSize = new Size(300, 70),
                MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, TopMost = true })
            {
                f.StartPosition = size.IsEmpty ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                f.Location = new Point(location.X + (size.Width - f.Width) / 2, location.Y + (size.Height - f.Height) / 2);
                var box = new TextBox { Left = 10, Top = 10, Width = 280 };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 130, Top = 38 };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 210, Top = 38 };
                f.Controls.AddRange(new Control[] { box, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                return f.ShowDialog() == DialogResult.OK && box.Text.Trim() != "" ? box.Text.Trim() : null;
            }
        }

        /// <summary>Shows the settings as "key=value" lines; null when cancelled.</summary>
        public static Dictionary<string, string> EditSettings(string title, Dictionary<string, string> settings)
        {
            using (var f = new Form { Text = title, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new Size(360, 200), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var box = new TextBox { Left = 10, Top = 10, Width = 340, Height = 150, Multiline = true,
                    Text = string.Join(Environment.NewLine, (settings ?? new Dictionary<string, string>()).Select(kv => kv.Key + "=" + kv.Value)) };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 190, Top = 168 };
                var cancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel, Left = 270, Top = 168 };
                f.Controls.AddRange(new Control[] { box, ok, cancel });
                f.CancelButton = cancel;
                if (f.ShowDialog() != DialogResult.OK) return null;
                var result = new Dictionary<string, string>();
                foreach (var line in box.Lines)
                {
                    int i = line.IndexOf('=');
                    if (i > 0) result[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
                }
                return result;
            }
        }
    }
}
