/*
 * Draws a plan tile on a PictureBox. A grey left column shows the number of days with the 天 unit
 * below it. The right area shows a large sale price preceded by ￥, with the 原价 label and the
 * struck-out original price below it. Each property setter stores its field and calls Invalidate
 * so OnPaint redraws with the new value. The colour, number and border-width setters skip
 * Invalidate when the value is unchanged, while the font setters and RmbSignMargin always repaint.
 * OnPaint derives the whole layout from the current Width, Height, Padding.Left and fonts, and the
 * selection state only picks which border colour is drawn last.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace eShop5POS
{
    /// <summary>
    /// Button
    /// </summary>
    public class ButtonForPlus : PictureBox
    {
        #region Constructors
        /// <summary>
        /// Button控件构造函数
        /// </summary>
        public ButtonForPlus()
        {
            // Only Padding.Left is read by OnPaint: it widens the days column by twice its value
            // and pulls the ￥ sign, the 原价 label and the original price that far in from the right
            // edge.
            this.Padding = new Padding(5, 0, 0, 0);
            // OnPaint reads Width and Height on every paint, so resizing reflows the layout; the
            // sale price is always right-aligned to Width.
            this.Width = 211;
            this.Height = 69;
            // When BorderStyle is None and the control is not selected, OnPaint draws no border of
            // its own.
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        #endregion

        #region Private variables

        #region FontValue  
        /// <summary>
        /// 文字字体
        /// </summary>
        private Font _defaultFont = new Font("宋体", 9f, FontStyle.Regular);

        /// <summary>
        /// 选中时的边框颜色
        /// </summary>
        private Color _selectedBorderColor = Color.DimGray;

        /// <summary>
        /// 边框颜色
        /// </summary>
        private Color _borderColor = Color.LightGray;

        /// <summary>
        /// 边框线条宽度
        /// </summary>
        private int _borderSolid = 2;
        #endregion

        #region ValidDaysValue
        /// <summary>
        /// 有效天数字体
        /// </summary>
        private Font _validDaysFont = new Font("微软雅黑", 24f, FontStyle.Bold);

        /// <summary>
        /// 有效天数
        /// </summary>
        private int _validDays = 0;

        /// <summary>
        /// 有效天数字体颜色
        /// </summary>
        private Color _validDaysForeColor = Color.DimGray;

        /// <summary>
        /// 有效天数背景颜色
        /// </summary>
        private Color _validDaysBackColor = Color.FromArgb(238, 238, 238);
        #endregion

        #region SalePriceValue
        /// <summary>
        /// 人民币符号边距
        /// </summary>
        private Padding _rmbSignMargin = new Padding(-5, 0, 0, 10);

        /// <summary>
        /// 方案的售价
        /// </summary>
        private decimal _salePrice=0;

        /// <summary>
        /// 方案的售价字体
        /// </summary>
        private Font _salePriceFont = new System.Drawing.Font("宋体", 30f, FontStyle.Bold);

        /// <summary>
        /// 方案的售价字体颜色
        /// </summary>
        private Color _salePriceForeColor = Color.Red;

        /// <summary>
        /// 方案的售价背景颜色
        /// </summary>
        private Color _salePriceBackColor = Color.White;
        #endregion      

        #region SourcePriceValue
        /// <summary>
        /// 方案的原价
        /// </summary>
        private decimal _sourcePrice=0;

        /// <summary>
        /// 方案的原价字体
        /// </summary>
        private Font _sourcePriceFont = new Font("黑体", 9f, FontStyle.Regular);

        /// <summary>
        /// 方案的原价字体颜色
        /// </summary>
        private Color _sourcePriceForeColor = Color.Black;

        #endregion

        #region StatusValue
        /// <summary>
        /// 是否选中
        /// </summary>
        private bool _isSelected = false;
        #endregion         

        #endregion

        #region Public properties
        #region ForControlLook
        /// <summary>
        /// 控件是否选中
        /// </summary>
        [Description("控件是否选中"), DefaultValue(typeof(bool), "False")]
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                // The equality check means assigning the current selection state again causes no
                // repaint.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    // Invalidate queues a repaint, and OnPaint then draws the border in
                    // SelectedBorderColor instead of BorderColor.
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 选中时的边框颜色
        /// </summary>
        [Description("选中时的边框颜色"), DefaultValue(typeof(Color), "Transparent")]
        public Color SelectedBorderColor
        {
            get
            {
                return _selectedBorderColor;
            }
            set
            {
                if (_selectedBorderColor != value)
                {
                    _selectedBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边框颜色
        /// </summary>
        [Description("边框颜色"), DefaultValue(typeof(Color), "Transparent")]
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                if (_borderColor != value)
                {
                    _borderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 边框线条宽度
        /// </summary>
        [Description("边框线条宽度"), DefaultValue(typeof(int), "2")]
        public int BorderSolid
        {
            get
            {
                return _borderSolid;
            }
            set
            {
                // The value is both the pen width and the inset of the border rectangle. With 2 on
                // a 211x69 control, the rectangle is (2, 2, 207, 65).
                if (_borderSolid != value)
                {
                    _borderSolid = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region  ValidDaysInfo     
        /// <summary>
        /// 方案有效天数
        /// </summary>
        [Description("PLUS会员方案有效天数"), DefaultValue(typeof(int), "0")]
        public int ValidDays
        {
            get
            {
                return _validDays;
            }
            // The days column width is measured from "999", not from this value. Up to three
            // digits fit the column, while longer numbers are still centred on the same point and
            // spill past its edges.
            set
            {
                if (_validDays != value)
                {
                    _validDays = value;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// 有效天数字体
        /// </summary>
        [Description("有效天数字体设置"), DefaultValue(typeof(Font), "宋体, 9pt")]
        public Font ValidDaysFont
        {
            get
            {
                return _validDaysFont;
            }
            set
            {
                // There is no equality check, so any assignment repaints. The days column width
                // comes from this font's measure of "999", so changing it moves the boundary
                // between the two areas.
                _validDaysFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 有效天数字体颜色
        /// </summary>
        [Description("有效天数字体前景色"), DefaultValue(typeof(Color), "ControlText")]
        public Color ValidDaysForeColor
        {
            get
            {
                return _validDaysForeColor;
            }
            set
            {
                if (_validDaysForeColor != value)
                {
                    _validDaysForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 有效天数背景颜色
        /// </summary>
        [Description("有效天数背景色"), DefaultValue(typeof(Color), "238, 238, 238")]
        public Color ValidDaysBackColor
        {
            get
            {
                return _validDaysBackColor;
            }
            set
            {
                if (_validDaysBackColor != value)
                {
                    _validDaysBackColor = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region SalePriceInfo

        /// <summary>
        /// 方案的售价
        /// </summary>
        [Description("PLUS会员方案售价"), DefaultValue(typeof(decimal), "0")]
        public decimal SalePrice
        {
            get
            {
                return _salePrice;
            }
            set
            {
                // OnPaint shows two decimals only for values below 10 with a fractional part, such
                // as 9.9 shown as "9.90". Other values are formatted as whole numbers, so 19.9
                // appears as "20".
                if (_salePrice != value)
                {
                    _salePrice = value;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// 售价货币符号的边距
        /// </summary>
        [Description("设置售价人民币符号的间距"), DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public Padding RmbSignMargin
        {
            get
            {
                return _rmbSignMargin;
            }
            set
            {
                // Only Left and Bottom are read by OnPaint. Left is subtracted from the sign's x,
                // so the default -5 shifts it 5 pixels right, and Bottom is subtracted from its y,
                // so 10 raises it 10 pixels.
                _rmbSignMargin = value;
                Invalidate();
            }
        }
              

        /// <summary>
        /// 方案售价的字体
        /// </summary>
        [Description("方案售价字体设置"), DefaultValue(typeof(Font), "宋体, 9pt")]
        public Font SalePriceFont
        {
            get
            {
                return _salePriceFont;
            }
            set
            {
                // The sale price is measured with this font to right-align it and to place the ￥
                // sign just left of it.
                _salePriceFont = value;
                Invalidate();
            }
        }


        /// <summary>
        /// 方案售价字体颜色
        /// </summary>
        [Description("方案售价字体前景色"), DefaultValue(typeof(Color), "ControlText")]
        public Color SalePriceForeColor
        {
            get
            {
                return _salePriceForeColor;
            }
            set
            {
                if (_salePriceForeColor != value)
                {
                    _salePriceForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 方案价格的背景色
        /// </summary>
        [Description("方案价格背景色"), DefaultValue(typeof(Color), "238, 238, 238")]
        public Color SalePriceBackColor
        {
            get
            {
                return _salePriceBackColor;
            }
            set
            {
                if (_salePriceBackColor != value)
                {
                    _salePriceBackColor = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #region SourcePriceInfo
        /// <summary>
        /// 方案的原价
        /// </summary>
        [Description("PLUS会员方案原价"), DefaultValue(typeof(decimal), "0")]
        public decimal SourcePrice
        {
            get
            {
                return _sourcePrice;
            }
            set
            {
                // The value is drawn after a ￥ prefix with the same two-decimal rule as the sale
                // price, then struck out.
                if (_sourcePrice != value)
                {
                    _sourcePrice = value;
                    Invalidate();
                }
            }
        }


        /// <summary>
        /// 方案原价的字体
        /// </summary>
        [Description("方案原价字体设置"), DefaultValue(typeof(Font), "宋体, 9pt")]
        public Font SourcePriceFont
        {
            get
            {
                return _sourcePriceFont;
            }
            set
            {
                // The original price is drawn with a Strikeout copy built from this font's name
                // and size, while its width is measured with this font itself.
                _sourcePriceFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 方案原价字体颜色
        /// </summary>
        [Description("方案原价字体前景色"), DefaultValue(typeof(Color), "ControlText")]
        public Color SourcePriceForeColor
        {
            get
            {
                return _sourcePriceForeColor;
            }
            set
            {
                if (_sourcePriceForeColor != value)
                {
                    _sourcePriceForeColor = value;
                    Invalidate();
                }
            }
        }
        #endregion

        #endregion

        #region Protected methods

        /// <summary>
        /// 重绘
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The two FillRectangle calls below then cover the whole client area: the days column
            // and the rest of the width.
            base.OnPaintBackground(e);
            Graphics g = e.Graphics;

            //控件构成要素及显示值
            float ValidDaysWidth = 0;//有效天数的宽度
            string validDays = this._validDays.ToString();//有效天数
            string validDaysCompanyChar = "天";
            string rmbSignChar = "￥";
            // Two decimals are used only when the price is below 10 and has a fraction: 9.9 gives
            // "9.90" and 0.5 gives "0.50". Otherwise the "0" format rounds to a whole number, so 9
            // gives "9" and 12.6 gives "13".
            string salePriceCount = _salePrice < 10 && _salePrice > System.Math.Floor(_salePrice) ? _salePrice.ToString("0.00") : _salePrice.ToString("0");
            string sourcePriceName = "原价";
            // The original price follows the same formatting rule, but the ￥ sign is part of this
            // string rather than drawn separately, so its measured width includes the sign.
            string sourcePricePriceCount = "￥"+(_sourcePrice < 10 && _sourcePrice > System.Math.Floor(_sourcePrice) ? _sourcePrice.ToString("0.00") : _sourcePrice.ToString("0"));

            // Measuring a fixed "999" keeps the column width and the vertical position of the day
            // number independent of the actual value.
            SizeF sizeOfValidDays = g.MeasureString("999", _validDaysFont);
            SizeF sizeOfValidDays2 = g.MeasureString(validDays, _validDaysFont);
            SizeF sizeOfValidDaysCompanyChar = g.MeasureString(validDaysCompanyChar, _defaultFont);
            SizeF sizeOfRmbSign = g.MeasureString(rmbSignChar, _defaultFont);
            SizeF sizeOfSalePriceCount = g.MeasureString(salePriceCount, _salePriceFont);
            SizeF sizeOfSourcePricePriceCount = g.MeasureString(sourcePricePriceCount, _sourcePriceFont);
            SizeF sizeOfSourcePriceName = g.MeasureString(sourcePriceName, _sourcePriceFont);
            // The column is the "999" width plus the left padding on both sides. With the default
            // padding of 5 that adds 10 pixels.
            ValidDaysWidth = sizeOfValidDays.Width+this.Padding.Left*2;
           

            //有效天数的容器背景色
            using (SolidBrush backColor = new SolidBrush(_validDaysBackColor))
            {
                g.FillRectangle(backColor, 0, 0, ValidDaysWidth, this.Height);
            }
            //绘画有效天数
            using (SolidBrush validDaysForeColor = new SolidBrush(_validDaysForeColor))
            {
                // The x value centres the text in the column minus one padding. The y value puts
                // the bottom of the number at three quarters of the height, which uses integer
                // division: 69*3/4 gives 51.
                g.DrawString(validDays, _validDaysFont, validDaysForeColor, (ValidDaysWidth- this.Padding.Left - sizeOfValidDays2.Width)/2, this.Height * 3/4 - sizeOfValidDays.Height);
            }
            using (SolidBrush validDaysForeColor = new SolidBrush(_validDaysForeColor))
            {
                // The unit character starts at the same three-quarter line, so it sits directly
                // under the day number, centred the same way.
                g.DrawString(validDaysCompanyChar, _defaultFont, validDaysForeColor, (ValidDaysWidth - this.Padding.Left - sizeOfValidDaysCompanyChar.Width) / 2, (float)(this.Height *3/ 4));
            }
            //售价区域容器初始颜色
            using (SolidBrush backColor = new SolidBrush(_salePriceBackColor))
            {
                // The sale area starts exactly where the days column ends and runs to the right
                // edge.
                g.FillRectangle(backColor, ValidDaysWidth, 0, this.Width - ValidDaysWidth, this.Height);
            }
            //绘画价格货币标志
            using (SolidBrush foreColor = new SolidBrush(_salePriceForeColor))
            {
                // The sign's right edge is placed at the price's left edge minus Padding.Left and
                // RmbSignMargin.Left. With the defaults of 5 and -5 these cancel, so the sign
                // touches the price, and its bottom sits 10 pixels above the price's bottom line.
                g.DrawString(rmbSignChar, _defaultFont, foreColor, this.Width - this.Padding.Left - sizeOfSalePriceCount.Width - sizeOfRmbSign.Width - _rmbSignMargin.Left, this.Height * 3 / 4 - sizeOfRmbSign.Height - _rmbSignMargin.Bottom);
            }
            //绘画价格
            using (SolidBrush foreColor = new SolidBrush(_salePriceForeColor))
            {
                // The price is flush with the right edge, with no padding, and its bottom sits on
                // the three-quarter line, so it lies above the original-price row.
                g.DrawString(salePriceCount, _salePriceFont, foreColor, this.Width - sizeOfSalePriceCount.Width, this.Height * 3 / 4 - sizeOfSalePriceCount.Height);
            }
            //绘制方案原价名称
            using (SolidBrush foreColor = new SolidBrush(_sourcePriceForeColor))
            {
                // The label sits directly left of the original price, and both start at the
                // three-quarter line below the sale price. Their block ends Padding.Left pixels
                // from the right edge.
                g.DrawString(sourcePriceName, _sourcePriceFont, foreColor, this.Width-this.Padding.Left-sizeOfSourcePricePriceCount.Width-sizeOfSourcePriceName.Width, this.Height * 3 / 4);
            }
            //绘制方案原价
            using (SolidBrush foreColor = new SolidBrush(_sourcePriceForeColor))
            {
                // The struck-out copy has the same name and size as the font used to measure this
                // string, so the x computed from the earlier measurement applies to it.
                g.DrawString(sourcePricePriceCount, new Font(_sourcePriceFont.Name,_sourcePriceFont.Size,FontStyle.Strikeout), foreColor, this.Width - this.Padding.Left - sizeOfSourcePricePriceCount.Width, this.Height * 3 / 4);
            }
            //按钮选中时的边框效果
            if (_isSelected)
            {
                using (Pen pen = new Pen(_selectedBorderColor, _borderSolid))
                {
                    // The rectangle is inset by the pen width on every side. Because a pen is
                    // centred on the line it draws, thicker values eat further into the content
                    // area.
                    g.DrawRectangle(pen, new Rectangle(_borderSolid, _borderSolid, this.Width - _borderSolid * 2, this.Height - _borderSolid * 2));
                }
            }
            //按正常时的边框效果
            else if (BorderStyle != BorderStyle.None)
            {
                // The normal border is drawn only when BorderStyle is not None, whereas the
                // selected border above is drawn whatever the BorderStyle.
                using (Pen pen = new Pen(_borderColor, _borderSolid))
                {
                    g.DrawRectangle(pen, new Rectangle(_borderSolid, _borderSolid, this.Width - _borderSolid * 2, this.Height - _borderSolid * 2));
                }
            }
        }
        #endregion
    }
}
