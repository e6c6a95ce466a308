/*
 * Lays out the main sales form's controls to fit the primary screen, picks screen-dependent font
 * sizes, applies a colour theme and sets up the two sale grids. InitKeyBoardControls and
 * InitControlsFont read the screen size and branch into fixed layouts; many positions are built as
 * chains, each control placed from another's Left or Right, so statement order decides the result.
 * Horizontal design offsets go through ConvertToLeft, which scales them by the _selfWidth field.
 * InitAllParColor resolves the theme settings in RetailGlobal into the colour fields, then calls
 * InitPosColor to paint the controls. InitSaleDataGirdView gives GvSaleFlow and GvSaleFlowNt the
 * same settings and one shared column definition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVMETOR.ESHOP5.Kezhi;
using System.Management;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// Positions the keyboard-mode VIP labels, the sale summary row, the numeric keypad and the
        /// four shortcut buttons. It reads _selfWidth through ConvertToLeft, reads
        /// _blChangeLocation, and may set _blinit.
        /// </summary>
        private void InitKeyBoardControls()
        {
            // The VIP details form a grid inside plItemPredict. It has three columns, at 15 px and
            // at the scaled offsets 108 and 280, and two rows, at Top + 54 and 36 px below that.
            this.lbVipTipsKb.Left = plItemPredict.Left + 8;
            this.lbVipTipsKb.Width = plItemPredict.Width;

            lbVipNameKb.Left = plItemPredict.Left + 15;
            lbVipNameKb.Top = plItemPredict.Top + 54;

            // With _selfWidth at 1.5, for example, ConvertToLeft(108) gives 162 px. The label then
            // sits 162 px from the panel's left edge.
            this.lblRemainNumKb.Left = this.plItemPredict.Left + this.ConvertToLeft(108);
            this.lblRemainNumKb.Top = this.plItemPredict.Top + 54;

            this.lbVipRetAmtKb.Left = this.plItemPredict.Left + this.ConvertToLeft(280);
            this.lbVipRetAmtKb.Top = this.plItemPredict.Top + 54;

            lblCardType.Left = plItemPredict.Left + 15;
            lblCardType.Top = lbVipNameKb.Top + 36;

            lbVipCDate.Left = plItemPredict.Left + this.ConvertToLeft(108);
            lbVipCDate.Top = lbVipNameKb.Top + 36;
            
            lbLastPayDate.Left = plItemPredict.Left + this.ConvertToLeft(280);
            lbLastPayDate.Top = lbVipNameKb.Top + 36;
            
            lblcxmgess.Width = this.ConvertToLeft(290) + 2;
            this.btnFastTot.Width = this.ConvertToLeft(204);

            // The summary row maps plSaleDown.Width + 8 onto a 500-unit scale, with slots at 227,
            // 302 and 387. Amount and quantity swap slots, and the amount goes first only when
            // both flags are true. _blinit is set only in the else branch, so a call made while it
            // is false puts quantity first and then sets it. Example: width 492 gives 500 / 500 ×
            // 227 = 227 px.
            if (this._blChangeLocation && this._blinit)
            {
                lbAmtTip.Left = (int)((plSaleDown.Width + 8) / 500f * (227));                //金额
                pl_lbTotalAmt.Left = (int)((plSaleDown.Width + 8) / 500f * (227));

                lbQtyTip.Left = (int)((plSaleDown.Width + 8) / 500f * (387));                //数量
                lbBalQnty.Left = (int)((plSaleDown.Width + 8) / 500f * (387));
            }
            else
            {
                lbQtyTip.Left = (int)((plSaleDown.Width + 8) / 500f * (227));                //数量
                lbBalQnty.Left = (int)((plSaleDown.Width + 8) / 500f * (227));

                lbAmtTip.Left = (int)((plSaleDown.Width + 8) / 500f * (387));                //金额
                pl_lbTotalAmt.Left = (int)((plSaleDown.Width + 8) / 500f * (387));
                this._blinit = true;
            }

            // Discount always sits in the middle slot, between amount and quantity, whichever
            // order they take.
            lbDiscount.Left = (int)((plSaleDown.Width + 8) / 500f * (302));          //折扣
            lbDiscountText.Left = (int)((plSaleDown.Width + 8) / 500f * (302));
          
            this.lbInput.Left = 6;
            this.lbInput.Top = 6;
            // The input label fills the panel less a 6 px margin on each side.
            this.lbInput.Width = this.plNumInput.Width - 6 - 6;

            this.tblKeyBoard.Left = 0;
            this.tblKeyBoard.Top = 66;
            // This height is recomputed later in the method from lbInput.Height, so only that
            // later value lasts.
            this.tblKeyBoard.Height = this.plNumInput.Height - 68;
            this.tblKeyBoard.Width = this.plNumInput.Width - 6;

            //控制光标在输入框的中间
            lbCursor.Top = ((int)((lbInput.Height - lbCursor.Height) / 2f)) + 6;

            //-----------------计重text居中-------------------
            panelEx2.Width = this.tblSale.Width;
            // lblMoney is centred in the width left after lblWeight. Example: panel 400, lblWeight
            // width 100 at left 5 gives realWidth 305, so a 105 px lblMoney lands at left 100.
            this.lblWeight.Left = 5;
            int realWidth = panelEx2.Width - this.lblWeight.Width + this.lblWeight.Left;
            this.lblMoney.Left = (realWidth - this.lblMoney.Width) / 2;
            //-----------------计重text居中-------------------
            #region 7英寸自适应布局
            float offset = 0.0f;
            // For screens at least 960×768, tblNum's first row gets a percentage that grows with
            // screen height, and the keypad row gets the rest. Smaller screens give the first row
            // 0% and the keypad all the space.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width >= 960
                && System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height >= 768)
            {
                // The row share is 38 plus (height − 768) / 11, truncated, then capped at 50.
                // Examples: height 768 gives 38, height 800 gives 38 + 2 = 40, and height 1080
                // gives 38 + 28 = 66, capped to 50.
                offset = (38 + (int)((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - 768) * (1f / 11f))); //控制收银界面的图形显示和键盘显示的占比，行高从38到50
                if (offset > 50f)
                {
                    offset = 50.0f;
                }

                tblNum.RowStyles.Clear();
                tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, offset));
                tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, 100f - offset));
            }
            else
            {
                tblNum.RowStyles.Clear();
                tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, 0));
                tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            }
            #endregion

            #region //800*600适应布局
            // The compact layout runs for screens 1024 px wide or less when the no-touch panel is
            // hidden. Each label below is placed relative to one set just before it, so reordering
            // these statements shifts the row.
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 1024 && !plNotouch.Visible)
            {
                lblcxmgess.Visible = true;
                this.lblcxmgess.Width = tblMiddleRight.Width / 2 - 10;
                this.btnFastTot.Width = tblMiddleRight.Width / 2 - 10;

                // lbTime is placed from lblStatus's current Left before lblStatus itself moves to
                // 6 px right of lbTime.
                lbTime.Left = (lblStatus.Left - lbTime.Width - 10);
                lblStatus.Left = lbTime.Right + 6;

                lbSaleManTips.Left = lbVipName.Right - 36;
                lbSaleMan.Left = lbSaleManTips.Right + 4;

                lbLastAmtText.Left = lbSaleManTips.Left;
                lbLastAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
                lbLastAmtText.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
                lbLastAmtText.Width = 62;

                lbLastAmtFlag.Left = lbLastAmtText.Left + lbLastAmtText.Width - 4;
                lbLastChgText.Left = lbLastAmtFlag.Right - 2;
                lbLastChgText.Font = new System.Drawing.Font("Arial", 20f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
                lbLastChgText.Width = 60;
                lbLastChgFlag.Left = lbLastChgText.Left + lbLastChgText.Width - 4;

                // The small 60×52 paging buttons with short captions apply only at 800 px wide or
                // less. Wider screens overwrite them in the nested block below.
                this.btnSaleUp.Size = new System.Drawing.Size(60, 52);
                this.btnSaleUp.MyUpText = "<<　　1";
                this.btnSaleDown.Size = new System.Drawing.Size(60, 52);
                this.btnSaleDown.MyUpText = ">> 　1";

                this.btnSaleDown.Left = this.btnSaleUp.Right + 4;

                this.lbLastSheetText.Font = new System.Drawing.Font("Arial", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);


                // Quantity follows the paging button. The amount is placed from lbDiscount.Right
                // as it stands before lbDiscount is moved two statements later.
                this.lbQtyTip.Left = this.btnSaleDown.Right + 6;
                this.lbBalQnty.Left = this.lbQtyTip.Left;

                this.lbAmtTip.Left = this.lbDiscount.Right + 26;
                this.pl_lbTotalAmt.Left = this.lbAmtTip.Left;
                this.lbBalQnty.Font = new System.Drawing.Font("", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);

                this.lbDiscount.Left = this.lbQtyTip.Right + 40;
                this.lbDiscountText.Left = this.lbDiscount.Left;
                this.lbDiscountText.Font = new System.Drawing.Font("", 14f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);

                this.pl_lbTotalAmt.Font = new System.Drawing.Font("", 18f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);


                //1024*768大按钮适应优化
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width > 800)
                {
                    // Screens wider than 800 px (and at most 1024) get 85 px paging buttons with
                    // full captions. The three summary columns are then spread over the space
                    // after the first column, up to plSaleDown.Right.
                    btnSaleUp.Size = new System.Drawing.Size(85, 52);
                    btnSaleUp.MyUpText = "<<上一页";
                    btnSaleDown.Size = new System.Drawing.Size(85, 52);
                    btnSaleDown.MyUpText = "下一页>>";
                    btnSaleDown.Left = btnSaleUp.Right + 4;
                    // _blChangeLocation again decides whether amount or quantity comes first, as
                    // in the proportional layout above.
                    if (this._blChangeLocation)
                    {
                        lbAmtTip.Left = btnSaleDown.Right + 10;
                        pl_lbTotalAmt.Left = lbAmtTip.Left;

                        // The second column starts one third into the remaining gap and the third
                        // starts two thirds in, each pulled left by a scaled 20 or 14 px. Example:
                        // lbAmtTip.Right 300 and plSaleDown.Right 900 leave a gap of 600, so
                        // discount starts at 300 + 200 − ConvertToLeft(20).
                        lbDiscount.Left = (this.lbAmtTip.Right + (this.plSaleDown.Right - this.lbAmtTip.Right) / 3 - ConvertToLeft(20));
                        this.lbDiscountText.Left = this.lbDiscount.Left;

                        lbQtyTip.Left = (this.lbAmtTip.Right + (this.plSaleDown.Right - this.lbAmtTip.Right) / 3 * 2 - ConvertToLeft(14));
                        this.lbBalQnty.Left = this.lbQtyTip.Left;
                    }
                    else
                    {
                        this.lbQtyTip.Left = this.btnSaleDown.Right + 10;
                        this.lbBalQnty.Left = this.lbQtyTip.Left;

                        this.lbDiscount.Left = (this.lbQtyTip.Right + (this.plSaleDown.Right - this.lbQtyTip.Right) / 3 - ConvertToLeft(20));
                        this.lbDiscountText.Left = this.lbDiscount.Left;

                        this.lbAmtTip.Left = (this.lbQtyTip.Right + (this.plSaleDown.Right - this.lbQtyTip.Right) / 3 * 2 - ConvertToLeft(14));
                        pl_lbTotalAmt.Left = lbAmtTip.Left;
                    }
                }
            }

            //适应其他分辨率事留有空隙
            this.tblKeyBoard.Height = this.plNumInput.Height - this.lbInput.Height - 16;

            //VIP累计购物
            this.lbVipRetAmt.Left = this.lblRemainNum.Right + 10;

            // Four equal buttons sit across the bottom of plItemPredict, with their bottoms at 90%
            // of its height. Each width is (panel width − 46 − three scaled 25 px gaps) / 4.
            // Example: width 600 with _selfWidth 1 gives (600 − 46 − 75) / 4 = 119.75, truncated
            // to 119.
            this.btnRecentBuy.Left = plItemPredict.Left + 20;
            btnRecentBuy.Top = (int)(plItemPredict.Height * 0.9) - btnRecentBuy.Height;
            btnRecentBuy.Width = (int)((plItemPredict.Width - 46f - 3 * this.ConvertToLeft(25)) / 4f);

            btnOftenBrand.Left = btnRecentBuy.Right + this.ConvertToLeft(25);
            btnOftenBrand.Top = btnRecentBuy.Top;
            btnOftenBrand.Width = btnRecentBuy.Width;

            btnOftenItem.Left = btnOftenBrand.Right + this.ConvertToLeft(25);
            btnOftenItem.Top = btnRecentBuy.Top;
            btnOftenItem.Width = btnRecentBuy.Width;

            btnJcInfo.Left = btnOftenItem.Right + this.ConvertToLeft(25);
            btnJcInfo.Top = btnRecentBuy.Top;
            btnJcInfo.Width = btnRecentBuy.Width;

            // Calls the three VIP-name TextChanged handlers directly, with null sender and
            // arguments, so their handling runs now against the new layout instead of waiting for
            // the text to change.
            this.lbVipNameNt_TextChanged(null, null);
            this.lbVipName_TextChanged(null, null);
            this.lbVipNameKb_TextChanged(null, null);
            #endregion
        }

        /// <summary>
        /// Returns a font size that grows linearly with primary screen width above 800 px and is
        /// clamped to a range for each type. Any type not listed returns 0. Example: at 1024 px
        /// wide, "TO" gives 224 / 40 + 38 = 43.6.
        /// </summary>
        private float GetFontSize(string type)
        {
            float fontResult = 0f;
            // "TO" rises one point per 40 px and is clamped to 38–54, so it reaches the cap at
            // 1440 px wide. Per the comment below, only width is used, so a short 640 px screen
            // does not get oversized button text.
            if (type == "TO")
            {
                fontResult = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 800) / 40f + 38f;

                if (fontResult <= 38f)
                {
                    fontResult = 38f;
                }

                //按钮字体自适应只以宽度进行变化，防止小屏高度640在隐藏优惠总计信息后字体过大导致按钮界面显示相应问题
                if (fontResult >= 54f)
                {
                    fontResult = 54f;
                }
            }
            else if (type == "INPUT")
            {
                // "INPUT" has the same slope as "TO" with a range of 30–46. It also caps at 1440
                // px wide.
                fontResult = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 800) / 40f + 30f;

                if (fontResult <= 30f)
                {
                    fontResult = 30f;
                }

                if (fontResult >= 46f)
                {
                    fontResult = 46f;
                }

            }
            else if (type == "Prev")
            {
                // "Prev" grows at half the slope, within 16–24, and reaches 24 at 1440 px wide.
                fontResult = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 800) / 40f * 0.5f + 16f;

                if (fontResult <= 16f)
                {
                    fontResult = 16f;
                }

                if (fontResult >= 24f)
                {
                    fontResult = 24f;
                }
            }
            else if (type == "PrevChg")
            {
                // "PrevChg" grows at a quarter of the slope, within 24–32, so it reaches its cap
                // only at 2080 px wide.
                fontResult = (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 800) / 40f * 0.25f + 24f;

                if (fontResult <= 24f)
                {
                    fontResult = 24f;
                }
                if (fontResult >= 32f)
                {
                    fontResult = 32f;
                }
            }

            return fontResult;
        }

        /// <summary>
        /// Scales a design-time horizontal pixel value by _selfWidth and truncates the result
        /// toward zero.
        /// </summary>
        private int ConvertToLeft(int i)
        {
            return (int)(i * _selfWidth);
        }

        /// <summary>
        /// Same as ConvertToLeft, but uses the _selfNoTouchWidth factor.
        /// </summary>
        private int ConvertToNoTouch(int i)
        {
            return (int)(i * _selfNoTouchWidth);
        }

        private void InitSize()
        {

            // The form height relative to a 600 px design height scales the two logo widths.
            // Example: height 768 gives 1.28, so a 100 px logo becomes 128 px.
            double selfheight = (this.Height * 1d) / 600d;

            this.picLogo.Width = Convert.ToInt32(Convert.ToSingle(selfheight) * (this.picLogo.Width));
            this.picProductName.Width = Convert.ToInt32(Convert.ToSingle(selfheight) * (this.picProductName.Width));

            // Forms 600 px tall or less use slightly different vertical offsets when centring the
            // logo and product picture in their panels.
            if (this.Height <= 600)
            {
                this.picLogo.Location = new Point(this.plMessage.Location.X + this.plMessage.Width + 3, (this.plMessage.Height - this.picLogo.Height - 10) / 2);
                this.picProduct.Location = new Point(this.plTop.Location.X + 3, (this.plTop.Height - this.picProduct.Height - 6) / 2);
            }
            else
            {
                this.picLogo.Location = new Point(this.plMessage.Location.X + this.plMessage.Width + 3, (this.plMessage.Height - this.picLogo.Height - 3) / 2);

                this.picProduct.Location = new Point(this.plTop.Location.X + 3, (this.plTop.Height - this.picProduct.Height + 2) / 2);
            }
        }
        /// <summary>
        /// Recursively rescales a control and all its descendants. Font size and height use initH,
        /// and width uses initW. A new Font is created from the same family and style. Example:
        /// initH 1.2 turns a 10 pt font into 12 pt and a 30 px height into 36 px.
        /// </summary>
        private void initControlSize(Control col, double initH, double initW)
        {
            col.Font = new Font(col.Font.FontFamily, (Convert.ToSingle(initH) * col.Font.Size), col.Font.Style);
            col.Height = Convert.ToInt32(Convert.ToSingle(initH) * col.Height);
            col.Width = Convert.ToInt32(Convert.ToSingle(initW) * col.Width);

            foreach (Control control in col.Controls)
            {
                initControlSize(control, initH, initW);
            }
        }
        public void InitAllParColor()
        {
            #region 背景编辑都是RGB的颜色相关代码
            // These are the default theme colours. They stay in place unless a branch below
            // replaces them.
            _bColor = Color.FromArgb(233, 143, 54);
            _btnColor = Color.FromArgb(31, 135, 00);
            _chkInColor = Color.FromArgb(00, 95, 00);
            _btnPayColor = Color.FromArgb(83, 177, 103);
            _btnPayPicColor = Color.FromArgb(137, 201, 151);

            // When no POS theme is set ("0" or empty), the theme comes from SysColorChoose, read
            // as "flag/name". Only flag "1" is used, and names not in the switch leave
            // PosColorChoose unchanged.
            if (RetailGlobal.PosColorChoose == "0" || string.IsNullOrEmpty(RetailGlobal.PosColorChoose))
            {
                string sysColor = RetailGlobal.SysColorChoose;
                if (!sysColor.Equals("0"))
                {
                    string[] arrColorChoos = sysColor.Split('/');
                    if (arrColorChoos[0].Trim().Equals("1"))
                    {
                        string colorName = arrColorChoos[1].Trim();
                        switch (colorName)
                        {
                            case "default":
                                RetailGlobal.PosColorChoose = "0";
                                break;
                            case "blue":
                                RetailGlobal.PosColorChoose = "6";
                                break;
                            case "pink":
                                RetailGlobal.PosColorChoose = "2";
                                break;
                            case "yellow":
                                RetailGlobal.PosColorChoose = "7";
                                break;
                            case "black":
                                RetailGlobal.PosColorChoose = "8";
                                break;
                        }
                    }
                }
            }

            // && binds tighter than ||. So the pink theme applies when the code is "2" in any
            // trade version, or when TradeVersions is "2" and the code is "0". The blue branch
            // below follows the same pattern with "6". The item colours set here are replaced at
            // the end of the method by RetailGlobal.ItemColor.
            if (RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0" || RetailGlobal.PosColorChoose == "2")
            {
                _bColor = Color.FromArgb(255, 63, 148);
                _btnColor = Color.FromArgb(255, 0, 100);
                _chkInColor = Color.FromArgb(222, 0, 68);
                _btnPayColor = Color.FromArgb(248, 53, 138);
                _btnPayPicColor = Color.FromArgb(250, 116, 175);
                _itemColor = Color.FromArgb(0xEE, 0xEE, 0xEE);
                _itemColorOS = Color.FromArgb(0xE6, 0xE6, 0xE6);
            }
            else if (RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0" || RetailGlobal.PosColorChoose == "6")    //主题色-淘气蓝
            {
                _bColor = Color.FromArgb(33, 137, 234);
                _btnColor = Color.FromArgb(10, 100, 200);
                _chkInColor = Color.FromArgb(0, 60, 234);
                _btnPayColor = Color.FromArgb(32, 179, 255);
                _btnPayPicColor = Color.FromArgb(102, 203, 255);
            }
            else if (RetailGlobal.PosColorChoose == "99")
            {
                // Code "99" reads a custom "r,g,b" string. Exactly three parts make all five
                // colours the same RGB value. Color.FromArgb throws ArgumentException for any
                // component outside 0–255. Any other part count falls back to a fixed green set.
                string posnPssColor = RetailGlobal.PosColorDiy;
                string[] posColor = posnPssColor.Split(',');

                //判断本地自定义颜色是否正常
                if (posColor.Length == 3)
                {
                    int r = SIString.TryInt(posColor[0]);
                    int g = SIString.TryInt(posColor[1]);
                    int b = SIString.TryInt(posColor[2]);

                    _bColor = Color.FromArgb(r, g, b);
                    _btnColor = Color.FromArgb(r, g, b);
                    _chkInColor = Color.FromArgb(r, g, b);
                    _btnPayColor = Color.FromArgb(r, g, b);
                    _btnPayPicColor = Color.FromArgb(r, g, b);
                }
                else
                {
                    _bColor = Color.FromArgb(101, 173, 63);
                    _btnColor = Color.FromArgb(31, 135, 00);
                    _chkInColor = Color.FromArgb(00, 95, 00);
                    _btnPayColor = Color.FromArgb(83, 177, 103);
                    _btnPayPicColor = Color.FromArgb(137, 201, 151);
                }
            }

            // The amber ("7") and dark ("8") themes replace only the background colour. The button
            // and pay colours keep the defaults set at the top.
            if (RetailGlobal.PosColorChoose == "7")  //收银界面琥珀
            {
                _bColor = Color.FromArgb(230, 148, 26);
            }
            if (RetailGlobal.PosColorChoose == "8")
            {
                _bColor = Color.FromArgb(54, 54, 52);
            }

            //表格标题行
            _gridHeadColor = Color.FromArgb(255, 255, 255);

            // The clear-button colour follows the button colour chosen above.
            _clsColor = this._btnColor;
            #endregion

            _itemColor = RetailGlobal.ItemColor;
            _itemColorOS = RetailGlobal.ItemColor;
            // Painting must come after every colour field is resolved, because InitPosColor only
            // reads them.
            InitPosColor();
        }
        /// <summary>
        /// Applies the resolved colours. Header, bottom bar, fast buttons and tip labels get
        /// _bColor. The small clear arrows get _gridHeadColor, the numeric keypad is white, and the
        /// item and VIP buttons use _btnColor.
        /// </summary>
        public void InitPosColor()
        {
            //将设置好的颜色应用到控件
            plTop.BackColor = this._bColor;
            this.plVersion.BackColor = this._bColor;
            this.btnClsSmallLeft.BackColor = this._gridHeadColor;//清除商品按钮左箭头
            this.btnClsSmallRight.BackColor = this._gridHeadColor;
            this.btnClsSmallUp.BackColor = this._gridHeadColor;
            this.btnClsSmallDown.BackColor = this._gridHeadColor;
            this.tblBottom.BackColor = this._bColor;
            this.tblMidderFastBtn.BackColor = this._bColor;
            this.btnFastNum.BackColor = this._bColor;
            this.btnFastCan.BackColor = this._bColor;
            this.btnFastPrc.BackColor = this._bColor;
            this.btnFastDct.BackColor = this._bColor;
            this.btnFastGdj.BackColor = this._bColor;
            this.btnFastVip.BackColor = this._bColor;
            this.btnFastDou.BackColor = this._bColor;
            this.btnFuncItemPredict.BackColor = this._bColor;

            btnFastOther.BackColor = this._bColor;

            this.btnFastExit.BackColor = this._bColor;

            Color button = Color.FromArgb(255, 255, 255);
            btnSaleNumDiv.BaseColor = button;
            btnSaleNumDot.BaseColor = button;
            btnSaleNumEnter.BaseColor = button;
            btnSaleNumReset.BaseColor = button;
            btnSaleNumBack.BaseColor = button;
            btnSaleNum0.BaseColor = button;
            btnSaleNum1.BaseColor = button;
            btnSaleNum2.BaseColor = button;
            btnSaleNum3.BaseColor = button;
            btnSaleNum4.BaseColor = button;
            btnSaleNum5.BaseColor = button;
            btnSaleNum6.BaseColor = button;
            btnSaleNum7.BaseColor = button;
            btnSaleNum8.BaseColor = button;
            btnSaleNum9.BaseColor = button;

            btnItem.BaseColor = _btnColor;
            btnVip.BaseColor = _btnColor;
            lblStatus.ForeColor = _bColor;

            plOtherFunc.BackColor = _bColor;

            lbVipNameTips.BaseColor = _bColor;
            lbVipNameTips.BorderColor = _bColor;
            lbLastSheet.BaseColor = _bColor;
            lbLastSheet.BorderColor = _bColor;
            lbSaleManTips.BaseColor = _bColor;
            lbSaleManTips.BorderColor = _bColor;
            plTopShow.BackColor = _bColor;
            this.lbVipNameTipsNt.BaseColor = _bColor;
            this.lbSaleManTipsNt.BaseColor = _bColor;
            this.lbVipNameTipsNt.BorderColor = _bColor;
            this.lbSaleManTipsNt.BorderColor = _bColor;

        }
        /// <summary>
        /// Returns at once if the server connection test fails. If both advertising flags are set,
        /// it compares the player-list and advert-list identifiers stored locally (section "pos" of
        /// the init file) with what the download service returns for "1" and "2". Any mismatch
        /// clears _needSpecial and tells the user to update from the dual-screen settings page.
        /// </summary>
        public void JugleBFGGTip()
        {
            if (!((RetailGlobal.ServerBll.TestConnection())))
            {
                return;
            }
            if (RetailGlobal.IsUnifySetAdvertise && RetailGlobal.IsDoubleModule)
            {
                WebServiceDownload.DownloadService DownSer = new eShop5POS.WebServiceDownload.DownloadService();
                DownSer.Url = RetailGlobal.ServerBll.GetWebUrl(RetailGlobal.WebDownloadServicePath);
                string local_player = Gfunc.GetLocalSysParam("pos", "player_list_comno", "", RetailGlobal.InitFile);
                string local_adp = Gfunc.GetLocalSysParam("pos", "adp_list_comno", "", RetailGlobal.InitFile);
                string current_player = DownSer.GetComnoInfo("1");
                string current_adp = DownSer.GetComnoInfo("2");
                if (local_player != current_player || local_adp != current_adp)
                {
                    _needSpecial = false;
                    MessageBox.Show("总部统一管理的双屏播放及广告列表存在更新，请前往【前台设置】--【双屏】功能页进行更新！", RetailGlobal.AppTitle);
                }
            }
        }
        /// <summary>
        /// 大分辨率自适应字体
        /// </summary>
        public void InitControlsFont()
        {
            // Uses the primary screen height, not the form height, to choose between the layouts
            // below.
            int intH = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;

            plTop.Height = 45; 
            this.picLogo.Height = 45;
            this.plMessage.Height = 45;
            this.lbMsgInfo.Height = 45;

            lbMainVersionName.Location = new Point(110, (picProductName.Height - this.lbMainVersionName.Height) / 2);

            // On screens 600 px tall or less, the version name is cut to its first four characters
            // after trimming.
            if (intH <= 600)
            {
                if (lbMainVersionName.Text.Trim().Length > 4)
                {
                    lbMainVersionName.Text = lbMainVersionName.Text.Trim().Substring(0, 4);
                }
                else
                {
                    lbMainVersionName.Text = lbMainVersionName.Text.Trim();
                }
            }

            int intBetween = 20;
            int intLeft = lblBranchName.Location.X + intBetween;
            int intLeftAudit = lbMainVersionName.Location.X + lbMainVersionName.Width + intBetween;

            string strLockCustomer = null;

            // The licensed customer name is read only when the server is reachable. Otherwise it
            // stays empty, which selects the single-line layout and the early return.
            if ((RetailGlobal.ServerBll.TestConnection()))
            {
                strLockCustomer = RetailGlobal.LockCustomer;
            }
            else
            {
                strLockCustomer = string.Empty;
            }

            // Shows the lock number, or eight zeros when it is blank, followed by the program
            // version in brackets. The same text goes to both the touch and no-touch labels.
            this.lbLockNoAndVer.Text = "DN：" + (String.IsNullOrEmpty(RetailGlobal.LockNo.Trim()) ? "00000000" + "[" + Gfunc.GetVersion() + "]" : RetailGlobal.LockNo.Trim() + "[" + Gfunc.GetVersion() + "]");
            this.lbLockNoAndVerNt.Text = "DN：" + (String.IsNullOrEmpty(RetailGlobal.LockNo.Trim()) ? "00000000" + "[" + Gfunc.GetVersion() + "]" : RetailGlobal.LockNo.Trim() + "[" + Gfunc.GetVersion() + "]");

            // Without a customer name, the branch name is centred alone and the audit label is
            // hidden. Example: plMessage 45 and label height 20 give (45 − 20) / 2 = 12.5.
            // Convert.ToInt32 rounds half to even, giving 12, minus 1 is 11. The ≤600 variant
            // gives (35 / 2 = 17.5 → 18) − 1 = 17.
            if (string.IsNullOrEmpty(strLockCustomer))
            {
                if (intH <= 600)
                {
                    int intLocationY = System.Convert.ToInt32((plMessage.Height - this.lblBranchName.Height + 10) * 1f / 2f) - 1;

                    this.lblBranchName.Location = new Point(intLeft, intLocationY);

                    this.lblAuditUser.Text = string.Empty;
                    this.lblAuditUser.Visible = false;
                    this.lblUsershow.Text = string.Empty;
                }
                else
                {
                    int intLocationY = System.Convert.ToInt32((plMessage.Height - this.lblBranchName.Height) * 1f / 2f) - 1;

                    this.lblBranchName.Location = new Point(intLeft, intLocationY);

                    this.lblAuditUser.Text = string.Empty;
                    this.lblAuditUser.Visible = false;
                    this.lblUsershow.Text = string.Empty;

                    // On screens taller than 768 px, the no-touch total amount panel is widened by
                    // 50 px.
                    if (intH > 768)
                    {
                        pl_lbTotalAmtNt.Width += 50;
                    }
                }

                this.lbLockNoAndVer.Location = new Point(intLeftAudit, lbMainVersionName.Location.Y);
                this.lbLockNoAndVerNt.Location = new Point(lblUsershow.Location.X, lblUsershow.Location.Y);
                return;
            }

            // With a customer name, the branch name and audit line are stacked and centred as a
            // pair. Example: both labels 18 px tall give (45 − 18 − 18 − 3) / 2 = 3. Short screens
            // also shrink plMessage to 284×45 and move it 50 px left.
            if (intH <= 600)
            {
                plMessage.Size = new System.Drawing.Size(284, 45); ;
                plMessage.Location = new Point(plMessage.Location.X - 50, plMessage.Location.Y);

                int intLocationY = (plMessage.Height - this.lblAuditUser.Height - this.lblBranchName.Height - 3) / 2;

                this.lblBranchName.Location = new Point(intLeft, intLocationY + 3);
                this.lblAuditUser.Location = new Point(intLeftAudit, intLocationY + this.lblBranchName.Height + 5);
                this.lblAuditUser.Text = string.Format("合法授权用户<{0}>", strLockCustomer);
                this.lblAuditUser.Visible = true;
                this.lblUsershow.Text = string.Format("合法授权用户<{0}>", strLockCustomer);
            }
            else
            {
                int intLocationY = (plMessage.Height - this.lblAuditUser.Height - this.lblBranchName.Height - 3) / 2;

                this.lblBranchName.Location = new Point(intLeft, intLocationY + 5);
                this.lblAuditUser.Location = new Point(intLeftAudit, intLocationY + this.lblBranchName.Height + 8);
                this.lblAuditUser.Text = string.Format("合法授权用户<{0}>", strLockCustomer);
                this.lblAuditUser.Visible = true;
                this.lblUsershow.Text = string.Format("合法授权用户<{0}>", strLockCustomer);

                if (intH > 768)
                {
                    pl_lbTotalAmtNt.Width += 50;
                }
            }

            // These moves are relative to the current positions. lblUsershow drops 15 px, and
            // lbLockNoAndVerNt is then put 20 px above that, which is 5 px below lblUsershow's
            // original Y.
            this.lblUsershow.Location = new Point(lblUsershow.Location.X, lblUsershow.Location.Y + 15);
            this.lbLockNoAndVer.Location = new Point(intLeftAudit, lbMainVersionName.Location.Y - 5);
            this.lbLockNoAndVerNt.Location = new Point(lblUsershow.Location.X, lblUsershow.Location.Y - 20);

        }

        /// <summary>
        /// Recursively subscribes all_MouseClick to every descendant that is neither a Button nor a
        /// ButtonForPos. Children of those buttons are not visited. Each call adds another
        /// subscription to the controls it reaches.
        /// </summary>
        private void MouseClickReset(Control father)
        {
            if (father.Controls.Count > 0)
            {
                foreach (Control son in father.Controls)
                {
                    if (!(son is Button) && !(son is ButtonForPos))
                    {
                        son.MouseClick += new MouseEventHandler(this.all_MouseClick);

                        if (son.Controls.Count > 0)
                        {
                            this.MouseClickReset(son);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Gives the touch and no-touch sale grids identical settings (fixed columns, full-row
        /// selection, no borders or scroll bars). It then adds the item number column when
        /// GvSaleFlow lacks it. The method always returns true.
        /// </summary>
        public bool InitSaleDataGirdView()
        {
            this.GvSaleFlow.AutoGenerateColumns = false;
            this.GvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GvSaleFlow.Enabled = true;
            this.GvSaleFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.GvSaleFlow.BackgroundColor = _gridBackColor;
            this.GvSaleFlow.GridColor = _gridLineColor;//网格线条

            this.GvSaleFlow.ReadOnly = false;
            this.GvSaleFlow.Font = _gridFont;
            this.GvSaleFlow.ScrollBars = ScrollBars.None;

            this.GvSaleFlowNt.AutoGenerateColumns = false;
            this.GvSaleFlowNt.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.GvSaleFlowNt.Enabled = true;
            this.GvSaleFlowNt.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.GvSaleFlowNt.BackgroundColor = _gridBackColor;
            this.GvSaleFlowNt.GridColor = _gridLineColor;
            this.GvSaleFlowNt.ReadOnly = false;
            this.GvSaleFlowNt.Font = _gridFont;
            this.GvSaleFlowNt.ScrollBars = ScrollBars.None;

            // The guard checks only GvSaleFlow, so repeated calls add the column to neither grid
            // once the first call has run.
            if (!GvSaleFlow.Columns.Contains("item_no"))
            {
                DataGridViewTextBoxColumn temp = new DataGridViewTextBoxColumn();
                temp.HeaderText = "货号";
                temp.Name = "item_no";
                temp.DataPropertyName = "item_no";
                temp.ReadOnly = true;
                temp.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The column spans the full working-area width of the primary screen.
                temp.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                temp.Resizable = DataGridViewTriState.False;
                DataGridViewCellStyle tempStyle = new DataGridViewCellStyle();
                tempStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                tempStyle.BackColor = _gridBackColor;
                tempStyle.ForeColor = this.ForeColor;
                tempStyle.SelectionBackColor = _gridSelectRowColor;
                temp.DefaultCellStyle = tempStyle;

                GvSaleFlow.Columns.Add(temp);
                // GvSaleFlowNt gets a clone because a DataGridViewColumn can belong to only one
                // grid, and adding the same instance to a second grid throws.
                GvSaleFlowNt.Columns.Add((DataGridViewTextBoxColumn)temp.Clone());
            }
            return true;
        }
    }
}
