using System;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 量取文字在给定字体下所占的像素大小；用完 Dispose 释放传入的 Graphics
    /// </summary>
    public class TextGraphics : IDisposable
    {
        private Graphics _graphics;

        public TextGraphics(Graphics graphics)
        {
            _graphics = graphics;
        }

        public Size MeasureText(string text, Font font)
        {
            return TextRenderer.MeasureText(_graphics, text, font, Size.Empty, TextFormatFlags.NoPadding);
        }

        public void Dispose()
        {
            if (_graphics != null)
            {
                _graphics.Dispose();
                _graphics = null;
            }
        }
    }
}
