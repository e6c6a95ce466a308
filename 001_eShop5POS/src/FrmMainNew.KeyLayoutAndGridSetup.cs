/*
 * Sets up the main sales form's function-key captions, screen-size-dependent layout, sale-line
 * grid columns and several custom paint handlers. SetBtnKey reads the configured key table and
 * falls back to InitDefaultKey when the table is missing or empty, has no row with flow_id "30",
 * or loading throws. Both paths run FastKeyChangeFont on the fast keys, so their font size follows
 * caption length. InitUIDefault sizes panels and stores column proportion fields from the primary
 * screen's working area, rearranges the category area and fills in the lock-number and licence
 * labels. GvSaleFlow_RowEnter keeps _currentrow so match information is refreshed only when the
 * selected row actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Data.SqlClient;
using System.IO;
using System.Drawing.Drawing2D;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.BLL;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Maps each configured row to a button by flow_id: "30"–"34" go to the five divider keys
        /// and "40"–"49" to the ten fast keys. The caption comes from GetKeyFunc(funcid).func_name.
        /// The Tag holds func_id, or a fixed default code when func_id is empty. Rows with any
        /// other flow_id are ignored. Buttons with no matching row keep whatever caption and Tag
        /// they already had.
        /// </summary>
        private void SetBtnKey()
        {
            try
            {
                DataTable dt = RetailGlobal.Bll.GetFuncKeysDiyDt();//获取配置的功能键
                // The configuration is used only if some row has flow_id "30"; a table holding
                // only rows "40" and "41", for example, is ignored entirely and the default
                // keyboard is shown.
                bool haveorder = dt != null && dt.Rows.OfType<DataRow>().ToList().Exists(x => SIString.TryStr(x["flow_id"]) == "30");
                // The null check comes first, so a null table never reaches the Rows access.
                if (dt == null || dt.Rows.Count <= 0 || !haveorder)//如果没有配置 则加载默认键盘
                {
                    InitDefaultKey();
                }
                else
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // These starting values are overwritten at once by the row's own values on
                        // the next two lines.
                        string fkfc_id = "1";
                        string funcid = "num";
                        fkfc_id = SIString.TryStr(dt.Rows[i]["flow_id"]);
                        // Lowercased so the stored Tag uses the same case as the lowercase default
                        // codes, whatever case the table holds.
                        funcid = SIString.TryStr(dt.Rows[i]["func_id"]).ToLower();//都转为小写
                        // Rows are applied in table order, so when two rows share a flow_id the
                        // later row's caption and Tag win.
                        switch (fkfc_id)
                        {
                            // The caption is looked up with the raw funcid even when it is empty,
                            // while only the Tag falls back to the default code.
                            case "30": btnDivKey1.MyText = GetKeyFunc(funcid).func_name; btnDivKey1.Tag = string.IsNullOrEmpty(funcid) ? "lok" : funcid; break;
                            case "31": btnDivKey2.MyText = GetKeyFunc(funcid).func_name; btnDivKey2.Tag = string.IsNullOrEmpty(funcid) ? "vipq" : funcid; break;
                            case "32": btnDivKey3.MyText = GetKeyFunc(funcid).func_name; btnDivKey3.Tag = string.IsNullOrEmpty(funcid) ? "dwn" : funcid; break;
                            case "33": btnDivKey4.MyText = GetKeyFunc(funcid).func_name; btnDivKey4.Tag = string.IsNullOrEmpty(funcid) ? "caa" : funcid; break;
                            case "34": btnDivKey5.MyText = GetKeyFunc(funcid).func_name; btnDivKey5.Tag = string.IsNullOrEmpty(funcid) ? "stq" : funcid; break;
                            // Fast keys also get their font adjusted, and only after MyText is
                            // set, because FastKeyChangeFont sizes from the caption length.
                            case "40": btnFast1.MyText = GetKeyFunc(funcid).func_name; btnFast1.Tag = string.IsNullOrEmpty(funcid) ? "num" : funcid; FastKeyChangeFont(btnFast1) ; break;
                            case "41": btnFast2.MyText = GetKeyFunc(funcid).func_name; btnFast2.Tag = string.IsNullOrEmpty(funcid) ? "can" : funcid; FastKeyChangeFont(btnFast2) ; break;
                            case "42": btnFast3.MyText = GetKeyFunc(funcid).func_name; btnFast3.Tag = string.IsNullOrEmpty(funcid) ? "prc" : funcid; FastKeyChangeFont(btnFast3); break;
                            case "43": btnFast4.MyText = GetKeyFunc(funcid).func_name; btnFast4.Tag = string.IsNullOrEmpty(funcid) ? "dct" : funcid; FastKeyChangeFont(btnFast4); break;
                            case "44": btnFast5.MyText = GetKeyFunc(funcid).func_name; btnFast5.Tag = string.IsNullOrEmpty(funcid) ? "giv" : funcid; FastKeyChangeFont(btnFast5); break;
                            case "45": btnFast6.MyText = GetKeyFunc(funcid).func_name; btnFast6.Tag = string.IsNullOrEmpty(funcid) ? "mmo" : funcid; FastKeyChangeFont(btnFast6); break;
                            case "46": btnFast7.MyText = GetKeyFunc(funcid).func_name; btnFast7.Tag = string.IsNullOrEmpty(funcid) ? "tchc" : funcid; FastKeyChangeFont(btnFast7); break;
                            case "47": btnFast8.MyText = GetKeyFunc(funcid).func_name; btnFast8.Tag = string.IsNullOrEmpty(funcid) ? "gdj" : funcid; FastKeyChangeFont(btnFast8); break;
                            case "48": btnFast9.MyText = GetKeyFunc(funcid).func_name; btnFast9.Tag = string.IsNullOrEmpty(funcid) ? "ord" : funcid; FastKeyChangeFont(btnFast9); break;
                            case "49": btnFast10.MyText = GetKeyFunc(funcid).func_name; btnFast10.Tag = string.IsNullOrEmpty(funcid) ? "qh" : funcid; FastKeyChangeFont(btnFast10); break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one thrown inside GetKeyFunc, is logged in full and the
                // default captions are applied. InitDefaultKey sets only captions, so any Tag
                // values already assigned in the loop stay as they were.
                RetailGlobal.Bll.LogInfo("加载界面快捷键失败:" + ex.ToString());
                InitDefaultKey();//加载失败加载默认键盘
            }
        }
        /// <summary>
        /// 调整功能键字体
        /// </summary>
        /// <param name="c"></param>
        public void FastKeyChangeFont(ButtonForKey c)
        {
            // Captions longer than two characters get 15pt bold, and shorter ones get 18pt
            // regular, keeping the current font family. For example, "套餐换项" (4 characters) becomes
            // 15pt bold and "数量" (2) becomes 18pt. MyText must not be null here.
            if (c.MyText.Length > 2)
            {
                c.MyFont = new Font(c.MyFont.FontFamily.Name, 15f, FontStyle.Bold);
            }
            else
            {
                c.MyFont = new Font(c.MyFont.FontFamily.Name, 18f);
            }
        }
        /// <summary>
        /// 加载默认的按键
        /// </summary>
        public void InitDefaultKey()
        {
            // Only captions are set for the divider keys; their Tag values and fonts are left
            // unchanged. string.Format with no arguments returns the text as given.
            btnDivKey1.MyText = string.Format("交易记录");
            btnDivKey2.MyText = string.Format("会员查询");
            btnDivKey3.MyText = string.Format("数据下载");
            btnDivKey4.MyText = string.Format("收银对账");
            btnDivKey5.MyText = string.Format("库存查询");

            // Each fast caption is assigned before its font call, since the font size depends on
            // the new text length.
            btnFast1.MyText = string.Format("数量");
            FastKeyChangeFont(btnFast1);
            btnFast2.MyText = string.Format("删除");
            FastKeyChangeFont(btnFast2);
            btnFast3.MyText = string.Format("单价");
            FastKeyChangeFont(btnFast3);
            btnFast4.MyText = string.Format("折扣");
            FastKeyChangeFont(btnFast4);
            btnFast5.MyText = string.Format("赠送");
            FastKeyChangeFont(btnFast5);

            btnFast6.MyText = string.Format("做法");
            FastKeyChangeFont(btnFast6);
            btnFast7.MyText = string.Format("套餐换项");
            FastKeyChangeFont(btnFast7);
            btnFast8.MyText = string.Format("挂单");
            FastKeyChangeFont(btnFast8);
            btnFast9.MyText = string.Format("蛋糕订货");
            FastKeyChangeFont(btnFast9);
            btnFast10.MyText = string.Format("蛋糕取货");
            FastKeyChangeFont(btnFast10);
        }
        /// <summary>
        /// Configures layout once from the scale setting, the screen size and the category display
        /// type, then resets the sale labels and fills in the lock-number and licence lines.
        /// </summary>
        private void InitUIDefault()
        {
            // With weight display on, the scale panel stays visible and gets its border painted by
            // panelScaleShow_Paint. Calling this method again would subscribe the handler a second
            // time.
            if (BalanceFatory.IsDisplayWgt)
            {
                panelScaleShow.Paint += panelScaleShow_Paint;
            }
            else
            {
                // Without weight display, row 1 of the sale part shrinks to 10 and the scale panel
                // is hidden.
                tpSalePart.RowStyles[1].Height = 10;
                panelScaleShow.Visible = false;
            }
            #region 调整最左面的长度
            // WorkingArea excludes the taskbar. Widths of 1920 or more get a 400-wide left column,
            // and widths from 1366 to 1919 get 350. Narrower screens keep the designer widths and
            // the existing values of the four proportion fields.
            Size workSize = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Size;
            if (workSize.Width >= 1920)
            {
                this.tpMain.ColumnStyles[0].Width = 400;
                this.tpSaleTitle.ColumnStyles[1].Width = 120;
                // These four fractions are kept in fields for other members to use. In both
                // branches they add up to 0.90: 0.30+0.24+0.16+0.20 here, and 0.24+0.28+0.18+0.20
                // below.
                _itemnoLen = 0.3f;
                _totalmoneyLen = 0.24f;
                _qtyLen = 0.16f;
                _priceLen = 0.20f;
            }
            else if (workSize.Width >= 1366)
            {
                this.tpMain.ColumnStyles[0].Width = 350;
                this.tpSaleTitle.ColumnStyles[1].Width = 100;

                _itemnoLen = 0.24f;
                _totalmoneyLen = 0.28f;
                _qtyLen = 0.18f;
                _priceLen = 0.20f;
            }
            #endregion
            #region 调整显示商品录入区域和hold单区域
            // The last row of the sale part is 300 high at heights of 1080 or more and 200 for
            // heights from 769 to 1079. At 768 or less it keeps the designer height, because the
            // test is strictly greater than 768.
            if (workSize.Height >= 1080)
            {
                tpSalePart.RowStyles[tpSalePart.RowStyles.Count - 1].Height = 300;
            }
            else if (workSize.Height > 768)
            {
                tpSalePart.RowStyles[tpSalePart.RowStyles.Count - 1].Height = 200;
            }
            #endregion

            //加载分类布局
            if (RetailGlobal.ClsShowType == "1")//大分类右侧
            {
                // Type "1" rebuilds the table with the up arrow, big-category strip and down arrow
                // in row 0, columns 0–2. The item panel goes below them, spanning three columns
                // and two rows. Any type other than "1" or "2" leaves the designer layout
                // untouched.
                tpItemAll.Controls.Clear();
                this.tpItemAll.Controls.Add(this.btnClsBigUp);
                this.tpItemAll.Controls.Add(this.plClsBig);
                this.tpItemAll.Controls.Add(this.btnClsBigDown);
                this.tpItemAll.Controls.Add(this.plItem);

                this.tpItemAll.SetColumn(this.btnClsBigUp, 0);
                this.tpItemAll.SetRow(this.btnClsBigUp, 0);
                this.tpItemAll.SetColumn(this.plClsBig, 1);
                this.tpItemAll.SetRow(this.plClsBig, 0);
                this.tpItemAll.SetColumn(this.btnClsBigDown, 2);
                this.tpItemAll.SetRow(this.btnClsBigDown, 0);

                this.tpItemAll.SetColumn(this.plItem, 0);
                this.tpItemAll.SetRow(this.plItem, 1);
                this.tpItemAll.SetRowSpan(this.plItem, 2);
                this.tpItemAll.SetColumnSpan(this.plItem, 3);
            }
            else if (RetailGlobal.ClsShowType == "2")//小分类左对齐
            {
                // Type "2" uses the same grid positions, but with the small-category strip and its
                // left and right arrows in row 0.
                tpItemAll.Controls.Clear();
                this.tpItemAll.Controls.Add(this.btnClsSmallLeft);
                this.tpItemAll.Controls.Add(this.plClsSmall);
                this.tpItemAll.Controls.Add(this.btnClsSmallRight);
                this.tpItemAll.Controls.Add(this.plItem);

                this.tpItemAll.SetColumn(this.btnClsSmallLeft, 0);
                this.tpItemAll.SetRow(this.btnClsSmallLeft, 0);
                this.tpItemAll.SetColumn(this.plClsSmall, 1);
                this.tpItemAll.SetRow(this.plClsSmall, 0);
                this.tpItemAll.SetColumn(this.btnClsSmallRight, 2);
                this.tpItemAll.SetRow(this.btnClsSmallRight, 0);

                this.tpItemAll.SetColumn(this.plItem, 0);
                this.tpItemAll.SetRow(this.plItem, 1);
                this.tpItemAll.SetRowSpan(this.plItem, 2);
                this.tpItemAll.SetColumnSpan(this.plItem, 3);
            }


            // Resets the quantity and discount figures to 0.00 and clears the match, demo and
            // message labels before any sale starts.
            lbBalQnty.Text = "0.00";
            this.lbDiscountText.Text = "0.00";
            this.lblMatchItem.Text = string.Empty;
            this.lblDemo.Text = string.Empty;
            this.lbMessage.Text = string.Empty;

            string AuthUser = null;
            // The licensed customer name is shown only when the server connection test succeeds.
            // Offline, the unlicensed layout is used even if LockCustomer has a value.
            if (RetailGlobal.ServerBll.TestConnection())
            {
                AuthUser = RetailGlobal.LockCustomer;
            }
            else
            {
                AuthUser = string.Empty;
            }
            #region 调整信息布局
            // A blank lock number shows eight zeros instead. For example, a LockNo of "  " gives
            // "DN：00000000[" + version + "]". Trim is called on LockNo directly, so it must not be
            // null.
            lbLockNoAndVer.Text = "DN：" + (string.IsNullOrEmpty(RetailGlobal.LockNo.Trim()) ? "00000000[" + Gfunc.GetVersion() + "]" : RetailGlobal.LockNo.Trim() + "[" + Gfunc.GetVersion() + "]");

            if (string.IsNullOrEmpty(AuthUser))//未授权
            {
                // With no licence user, the audit label is collapsed to zero height, and the
                // lock/version label fills the space and centres its text.
                this.lblAuditUser.Height = 0;
                this.lbLockNoAndVer.Dock = DockStyle.Fill;
                this.lbLockNoAndVer.TextAlign = ContentAlignment.MiddleCenter;
            }
            else//已经授权
            {
                // Only the licensed branch writes the audit label; the unlicensed branch leaves
                // its text unchanged.
                this.lblAuditUser.Text = string.Format("合法授权用户<{0}>", AuthUser);
            }
            #endregion
        }
        /// <summary>
        /// 显示当前商品推广图
        /// </summary>
        public void ShowPormotion()
        {
        }

        /// <summary>
        /// 初始化扫码支付成功提示音文件
        /// </summary>
        /// <param name="soundPlayer"></param>
        private void InitJalviNoPaySuccessVoice(System.Media.SoundPlayer soundPlayer)
        {
            // When the file exists, it is loaded in the background with a 20000 ms load timeout.
            // When it is missing, an error is logged and the player is left unchanged.
            if (File.Exists(RetailGlobal.JalviNoPayVoiceFile))
            {
                soundPlayer.SoundLocation = RetailGlobal.JalviNoPayVoiceFile;
                soundPlayer.LoadTimeout = 20000;
                soundPlayer.LoadAsync();
            }
            else
            {
                Gfunc.WriteErrorLog("自定义扫码付提示音文件未找到！");
            }
        }

        /// <summary>
        /// 售卖区域格式化
        /// </summary>
        private void SetGridViewColumns()
        {
            // A new style object is created for every column, so each column keeps its own
            // alignment and number format rather than sharing one instance.
            DataGridViewCellStyle styleTemp = null;
            // All cells and the header style use this single font instance.
            Font zhuBiaoFont = new Font("Arial", 3, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));

            DataGridViewTextBoxColumn flowIdColumn = new DataGridViewTextBoxColumn();
            {
                flowIdColumn.HeaderText = "行号";
                flowIdColumn.Name = "flow_id";
                flowIdColumn.DataPropertyName = "flow_id";
                flowIdColumn.ReadOnly = true;
                flowIdColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                flowIdColumn.Width = 50;
                flowIdColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleCenter;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                styleTemp.Font = zhuBiaoFont;
                flowIdColumn.DefaultCellStyle = styleTemp;
            }

            DataGridViewTextBoxColumn itemNameColumn = new DataGridViewTextBoxColumn();
            {
                itemNameColumn.HeaderText = "品名";
                itemNameColumn.Name = "item_name";
                itemNameColumn.DataPropertyName = "last_item_name";
                itemNameColumn.ReadOnly = true;
                itemNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                itemNameColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleLeft;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                styleTemp.Font = zhuBiaoFont;
                styleTemp.WrapMode = DataGridViewTriState.True;
                itemNameColumn.DefaultCellStyle = styleTemp;
                itemNameColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            DataGridViewTextBoxColumn saleQntyColumn = new DataGridViewTextBoxColumn();
            {
                saleQntyColumn.HeaderText = "数量";
                saleQntyColumn.Name = "sale_qnty";
                saleQntyColumn.DataPropertyName = "sale_qnty";
                saleQntyColumn.ReadOnly = true;
                saleQntyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                // The starting width is a fraction of the grid width left after the row-number
                // column. With a 600-wide grid, that is (600 − 50) × 0.12 = 66. Because the column
                // is in Fill mode, the grid resizes it later, bounded by the MinimumWidth set
                // below.
                saleQntyColumn.Width = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.12m);
                saleQntyColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleRight;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                // Each numeric column takes its display format from a global setting: quantity,
                // price and amount each have their own.
                styleTemp.Format = RetailGlobal.PosSaleNumPoint;
                styleTemp.Font = zhuBiaoFont;
                saleQntyColumn.DefaultCellStyle = styleTemp;
                saleQntyColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            DataGridViewTextBoxColumn sourcePriceColumn = new DataGridViewTextBoxColumn();
            {
                sourcePriceColumn.HeaderText = "原价";
                sourcePriceColumn.Name = "source_price";
                sourcePriceColumn.DataPropertyName = "source_price";
                sourcePriceColumn.ReadOnly = true;
                sourcePriceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                sourcePriceColumn.Width = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.13m);
                sourcePriceColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleRight;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                styleTemp.Format = RetailGlobal.PosSalePrcPoint;
                styleTemp.Font = zhuBiaoFont;
                sourcePriceColumn.DefaultCellStyle = styleTemp;
                sourcePriceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }

            DataGridViewTextBoxColumn salePriceColumn = new DataGridViewTextBoxColumn();
            {
                salePriceColumn.HeaderText = "售价";
                salePriceColumn.Name = "sale_price";
                salePriceColumn.DataPropertyName = "sale_price";
                salePriceColumn.ReadOnly = true;
                salePriceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                salePriceColumn.Width = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.13m);
                salePriceColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleRight;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                styleTemp.Format = RetailGlobal.PosSalePrcPoint;
                styleTemp.Font = zhuBiaoFont;
                salePriceColumn.DefaultCellStyle = styleTemp;
                salePriceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            }

            DataGridViewTextBoxColumn saleMoneyColumn = new DataGridViewTextBoxColumn();
            {
                saleMoneyColumn.HeaderText = "小计";
                saleMoneyColumn.Name = "sale_money";
                saleMoneyColumn.DataPropertyName = "sale_money";
                saleMoneyColumn.ReadOnly = true;
                saleMoneyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                saleMoneyColumn.Resizable = DataGridViewTriState.False;
                styleTemp = new DataGridViewCellStyle();
                styleTemp.Alignment = DataGridViewContentAlignment.MiddleRight;
                styleTemp.BackColor = _colorGridBackGround;
                styleTemp.ForeColor = this.ForeColor;
                styleTemp.SelectionBackColor = _colorGridRowSelected;
                styleTemp.SelectionForeColor = this.ForeColor;
                styleTemp.Format = RetailGlobal.PosSaleAmtPoint;
                styleTemp.Font = zhuBiaoFont;
                saleMoneyColumn.DefaultCellStyle = styleTemp;
                // The amount column sizes itself to fit all of its cell contents.
                saleMoneyColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            }
            // The row-number column is narrowed to 43 before the minimum widths are computed, so
            // they use the grid width minus 43. With a 600-wide grid that leaves 557, giving
            // minimums of 167, 72, 94 and 122; the int cast truncates, so 72.41 becomes 72.
            flowIdColumn.Width = 43;
            itemNameColumn.MinimumWidth = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.30m);
            saleQntyColumn.MinimumWidth = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.13m);
            salePriceColumn.MinimumWidth = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.17m);
            saleMoneyColumn.MinimumWidth = (int)((GvSaleFlow.Width - flowIdColumn.Width) * 0.22m);
            GvSaleFlow.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            DataGridViewCellStyle ColumnCellStyle = new DataGridViewCellStyle();
            ColumnCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnCellStyle.Font = zhuBiaoFont;
            ColumnCellStyle.Padding = new Padding(0, 4, 0, 4);
            GvSaleFlow.ColumnHeadersDefaultCellStyle = ColumnCellStyle;
            GvSaleFlow.BorderStyle = BorderStyle.None;
            // Both the column headers and the row headers are hidden, so the header style set
            // above has no visible effect.
            GvSaleFlow.ColumnHeadersVisible = false;
            GvSaleFlow.RowHeadersVisible = false;
            // The order of this array is the display order: row number, name, quantity, sale
            // price, amount.
            GvSaleFlow.Columns.AddRange(new DataGridViewColumn[] { flowIdColumn, itemNameColumn, saleQntyColumn, salePriceColumn, saleMoneyColumn });
            // With automatic generation off, binding a data source adds no extra columns. Cells
            // are filled only through each column's DataPropertyName, for example item_name reads
            // last_item_name.
            GvSaleFlow.AutoGenerateColumns = false;
            GvSaleFlow.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            GvSaleFlow.Enabled = true;
            // No cell borders are drawn, and the grid line and background colours match the cell
            // background, so rows appear as one continuous surface.
            GvSaleFlow.CellBorderStyle = DataGridViewCellBorderStyle.None;
            GvSaleFlow.BackgroundColor = _colorGridBackGround;
            GvSaleFlow.GridColor = _colorGridBackGround;
            ColumnCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnCellStyle.Padding = new Padding(0, 4, 0, 4);
            ColumnCellStyle.Font = zhuBiaoFont;
        }
        /// <summary>
        /// 称重结果展示边框
        /// </summary>
        private void panelScaleShow_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle starts at y = 1 and uses width − 1 and height − 3. DrawRectangle
            // covers one pixel past the given size, so these values keep the right and bottom
            // edges inside the panel.
            using (Pen p = new System.Drawing.Pen(_lineColor))
            {
                e.Graphics.DrawRectangle(p, 0, 1, this.panelScaleShow.Width - 1, this.panelScaleShow.Height - 3);
            }
        }

        private void btnSaleUp_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new System.Drawing.Pen(_lineColor))
            {
                // Draws a vertical divider on the button's right edge from 1/6 to 5/6 of its
                // height. For example, a 60-high button gets a line from y 10 to y 50.
                e.Graphics.DrawLine(p, this.btnSaleUp.Width - 1, this.btnSaleUp.Height / 6, this.btnSaleUp.Width - 1, this.btnSaleUp.Height * 5 / 6);
            }
        }


        private void plSaleTitle_Paint(object sender, PaintEventArgs e)
        {

            // Three formats are prepared, all vertically centred: centred, left-aligned and
            // right-aligned text.
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Center;
            format.LineAlignment = StringAlignment.Center;

            StringFormat format2 = new StringFormat();
            format2.Alignment = StringAlignment.Near;
            format2.LineAlignment = StringAlignment.Center;

            StringFormat format3 = new StringFormat();
            format3.Alignment = StringAlignment.Far;
            format3.LineAlignment = StringAlignment.Center;
            Rectangle r = new Rectangle(0, 0, this.plSaleTitle.Width, this.plSaleTitle.Height);
            // The whole title panel is first filled with the grid header colour.
            using (SolidBrush b = new SolidBrush(this._gridHeadColor))
            {
                e.Graphics.FillRectangle(b, r);
            }
            using (Pen linePen = new System.Drawing.Pen(_lineColor))
            {
            }

            using (SolidBrush textB = new SolidBrush(Color.FromArgb(0, 0, 0)))
            {
                List<eShop5POS.BLL.PaintModel> models = new List<eShop5POS.BLL.PaintModel>();
                // The four column fractions (0.1, 0.5, 0.2 and 0.2) add up to 1.0 of the panel
                // width. The blank first cell is centred, the name is left-aligned, and quantity
                // and price are right-aligned.
                models.Add(new eShop5POS.BLL.PaintModel() { Text = "", Value = 0.1F, Font = this._newGridNameFont, FontBrush = textB, IsTop = false, IsPecent = true, SF = format });
                models.Add(new eShop5POS.BLL.PaintModel() { Text = "品名", Value = 0.5F, Font = this._newGridNameFont, FontBrush = textB, IsTop = false, IsPecent = true, SF = format2 });
                models.Add(new eShop5POS.BLL.PaintModel() { Text = "数量", Value = 0.2F, Font = this._newGridNameFont, FontBrush = textB, IsTop = false, IsPecent = true, SF = format3 });
                models.Add(new eShop5POS.BLL.PaintModel() { Text = "价格", Value = 0.2F, Font = this._newGridNameFont, FontBrush = textB, IsTop = false, IsPecent = true, SF = format3 });
                PaintFunc.RePaint(e.Graphics, r, models);
                using (Pen pen = new System.Drawing.Pen(_lineColor)) { }
            }
        }

        private void GvSaleFlow_RowEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Negative indexes and indexes past the end of the binding list are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }
            if (e.RowIndex >= this.bindingSaleFlow.Count)
            {
                return;
            }

            //记录行与上一次不一样才刷新图片和条码
            if (_currentrow != e.RowIndex)
            {
                // If the bound item is not a t_rm_saleflow, the handler returns without updating
                // _currentrow, so the next entry into that row tries again.
                t_rm_saleflow dr = bindingSaleFlow[e.RowIndex] as t_rm_saleflow;
                if (dr == null)
                {
                    return;
                }
                GetMatchItemInfo(dr);
                // _currentrow is updated only after the match info has been refreshed, so
                // re-entering the same row does no repeat work.
                _currentrow = e.RowIndex;
            }
        }
        private void GvSaleFlow_Paint(object sender, PaintEventArgs e)
        {
            // Study mode takes precedence over auto mode. The chosen background image is tiled
            // down the left edge of the grid.
            if (RetailGlobal.IsStudyFlag)
            {
                // One extra tile covers the remainder of the height. For example, a 500-high grid
                // with a 120-high image gives 500 / 120 + 1 = 5 tiles, at y 0, 120, 240, 360 and
                // 480.
                int n = GvSaleFlow.Height / eShop5POS.Properties.Resources.sale_study_bac.Height + 1;

                for (int i = 0; i < n; i++)
                {
                    e.Graphics.DrawImage(eShop5POS.Properties.Resources.sale_study_bac, new System.Drawing.Point(0, i * eShop5POS.Properties.Resources.sale_study_bac.Height));
                }
            }
            else if (_autoPos)
            {
                int n = GvSaleFlow.Height / eShop5POS.Properties.Resources.sale_auto_bac.Height + 1;
                for (int i = 0; i < n; i++)
                {
                    e.Graphics.DrawImage(eShop5POS.Properties.Resources.sale_auto_bac, new System.Drawing.Point(0, i * eShop5POS.Properties.Resources.sale_auto_bac.Height));
                }
            }
        }
    }
}
