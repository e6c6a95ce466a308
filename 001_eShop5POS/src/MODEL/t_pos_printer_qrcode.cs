/*
 * Holds the settings for printing a QR code: size bounds in pixels for width and height, plus the
 * address and key strings that go with the code.
 */
using System;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// 打印机二维码输出对象类
    /// </summary>
    public class t_pos_printer_qrcode
    {
        /// <summary>
        /// Defaults are 185 for the maxima and 72 for the minima. The setters do not check that a
        /// minimum stays at or below its maximum, or that values are positive.
        /// </summary>
        private int _maxWidth = 185;
        private int _maxHeight = 185;
        private int _minWidth = 72;
        private int _minHeight = 72;
        /// <summary>
        /// 最大宽度
        /// </summary>
        public int MaxWidth
        {
            get { return _maxWidth; }
            set { _maxWidth = value; }
        }
        /// <summary>
        /// 最大高度
        /// </summary>
        public int MaxHeight
        {
            get { return _maxHeight; }
            set { _maxHeight = value; }
        }
        /// <summary>
        /// 最小宽度
        /// </summary>
        public int MinWidth
        {
            get { return _minWidth; }
            set { _minWidth = value; }
        }
        /// <summary>
        /// 最小高度
        /// </summary>
        public int MinHeight
        {
            get { return _minHeight; }
            set { _minHeight = value; }
        }
        /// <summary>
        /// 跳转地址
        /// </summary>
        public String Addr { get; set; }
        /// <summary>
        /// 加密KEY
        /// </summary>
        public String Key { get; set; }
    }
}
