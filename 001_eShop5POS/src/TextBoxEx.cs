using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 输入框：TextType 限定可输入的字符，ByteCount 限定按字节计的最大长度
    /// </summary>
    public class TextBoxEx : TextBox
    {
        /// <summary>
        /// TextType 的取值
        /// </summary>
        public enum TextBoxType
        {
            None = 0,
            /// <summary>只能输入数字</summary>
            IntNum = 1,
            /// <summary>金额，最多两位小数</summary>
            MoneyNum = 2,
            /// <summary>小数</summary>
            DecimalNum = 6
        }

        public TextBoxEx()
        {
        }

        public TextBoxEx(IContainer container) : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// 最多可输入的字节数（Encoding.Default），0 为不限
        /// </summary>
        [DefaultValue(0)]
        public int ByteCount { get; set; }

        /// <summary>
        /// 输入类型，取 TextBoxType 的值
        /// </summary>
        [DefaultValue(0)]
        public int TextType { get; set; }

        public Padding TextMargin { get; set; }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || char.IsControl(e.KeyChar))
            {
                return;
            }
            string text = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, e.KeyChar.ToString());
            if (ByteCount > 0 && Encoding.Default.GetByteCount(text) > ByteCount)
            {
                e.Handled = true;
                return;
            }
            switch ((TextBoxType)TextType)
            {
                case TextBoxType.IntNum:
                    e.Handled = !char.IsDigit(e.KeyChar);
                    break;
                case TextBoxType.MoneyNum:
                case TextBoxType.DecimalNum:
                    if (!char.IsDigit(e.KeyChar) && e.KeyChar != '.')
                    {
                        e.Handled = true;
                        break;
                    }
                    int dot = text.IndexOf('.');
                    if (dot != text.LastIndexOf('.'))
                    {
                        e.Handled = true;
                    }
                    else if (TextType == (int)TextBoxType.MoneyNum && dot >= 0 && text.Length - dot - 1 > 2)
                    {
                        e.Handled = true;
                    }
                    break;
            }
        }
    }
}
