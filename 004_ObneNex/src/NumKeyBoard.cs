using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObneNex
{
    /// <summary>
    /// 屏幕数字键盘：按键输入到窗体当前的输入框；"确定"等同回车。
    /// 第二行最右一格空着，由窗体上的取消图片盖住。
    /// </summary>
    public class NumKeyBoard : UserControl
    {
        static readonly string[] KeyTexts = { "1", "2", "3", "4", "←", "5", "6", "7", "8", "", "9", "0", ".", "清空", "确定" };

        public NumKeyBoard()
        {
            for (int i = 0; i < KeyTexts.Length; i++)
            {
                if (KeyTexts[i] == "")
                {
                    continue;
                }
                KeyButton btn = new KeyButton();
                btn.Text = KeyTexts[i];
                btn.Font = new Font("宋体", 16F, FontStyle.Bold);
                btn.Tag = KeyTexts[i];
                btn.Click += Key_Click;
                Controls.Add(btn);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            int w = Width / 5, h = Height / 3, n = 0;
            for (int i = 0; i < KeyTexts.Length; i++)
            {
                if (KeyTexts[i] == "")
                {
                    continue;
                }
                Controls[n++].SetBounds(i % 5 * w + 2, i / 5 * h + 2, w - 4, h - 4);
            }
        }

        void Key_Click(object sender, EventArgs e)
        {
            string key = (string)((Control)sender).Tag;
            Form frm = FindForm();
            if (key == "确定")
            {
                SendKeys.Send("{ENTER}");
                return;
            }
            TextBox txt = frm == null ? null : frm.ActiveControl as TextBox;
            if (txt == null || txt.ReadOnly || !txt.Enabled)
            {
                return;
            }
            if (key == "←")
            {
                if (txt.SelectionLength == 0 && txt.SelectionStart > 0)
                {
                    txt.Select(txt.SelectionStart - 1, 1);
                }
                txt.SelectedText = "";
            }
            else if (key == "清空")
            {
                txt.Clear();
            }
            else
            {
                txt.SelectedText = key;
            }
        }

        /// <summary>
        /// 不抢焦点的按键，焦点留在输入框
        /// </summary>
        class KeyButton : Button
        {
            public KeyButton()
            {
                SetStyle(ControlStyles.Selectable, false);
                TabStop = false;
            }
        }
    }
}
