/*
 * Builds and pages the touch-screen item grid of the sales form. InitTouchScreen creates the
 * category panels and the item grid, and category paging then fills them. InitTouchScreenForItem
 * lays out hidden ButtonForItemNew cells in plItem and reserves the last two cells of the bottom
 * row as previous and next page buttons. ItemPage fetches one page of items, either search results
 * or a category's items, using the Tag of an edge button on the current page as the boundary;
 * SetTouchScreenForItem then copies the rows into the buttons. Clicking an item button stores its
 * item number and runs the configured "plu" key function, and SetTouchScreen and GetPanelButton do
 * the same filling for Label-based category panels.
 */
#define TEST

using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using Evmetor.Payments;

using System.Net.Sockets;



using Newtonsoft.Json;
using eShop5POS.Properties;
using EVMETOR.Common;
using System.Runtime.InteropServices;
using FaceRecognition;
using System.ComponentModel.Design;
using eShop5POS.BLL;
using System.Data.SqlClient;





namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Static, so one lock object is shared by every FrmMainNew instance.
        /// </summary>
        private static object voiceLock = new object();

        /// <summary>
        /// Builds the item button grid in plItem; each button starts hidden with placeholder text
        /// until SetTouchScreenForItem fills it. The grid size comes either from the configured
        /// RetailGlobal.ItemCol and ItemRow (custom layout) or from how many _myNewButtonSize cells
        /// fit the panel (default layout). It returns false when neither count is positive.
        /// </summary>
        private bool InitTouchScreenForItem()
        {
            Rectangle resolution = Screen.PrimaryScreen.Bounds;
            int bmHeight = resolution.Height;

            // With VIP plus prices, the default grid is computed from 120x80 cells; otherwise
            // _myNewButtonSize keeps its current size.
            if (RetailGlobal.HasVipPlusPrice)
            {
                _myNewButtonSize = new Size(120, 80);
            }

            int bmWidth = Screen.PrimaryScreen.Bounds.Width;

            int xx = 0;                       //分类显示左边距
            // The first pass sizes the grid from _myButtonSize. Math.Round on a double rounds
            // halves to even, so a ratio of 4.5 gives 4 columns and 5.5 gives 6.
            _xItemNum = (int)Math.Round(plItem.Width * 1.0f / (_myButtonSize.Width + _spaceItemLen), 0);   //每行列数
            _yItemNum = (int)Math.Round(plItem.Height * 1.0f / (_myButtonSize.Height + _spaceItemLen), 0); //每列行数

            // Leftover width is split over both sides. It goes negative when rounding up makes the
            // columns overflow: width 600, button 100 and gap 4 give 600/104, rounded to 6, and
            // (600 - 624)/2 = -12.
            int spaceX = (plItem.Width - (_myButtonSize.Width + _spaceItemLen) * _xItemNum) / 2; //空白边距
            int spaceY = (plItem.Height - (_myButtonSize.Height + _spaceItemLen) * _yItemNum) / 2; //空白边距

            // When the side margin reaches a third of a button, the width of _myButtonSize shrinks
            // by xdz = (width - spaceX - columns*gap)/columns, using integer division throughout.
            if (spaceX >= _myButtonSize.Width / 3)
            {
                //每个按钮減小值
                int xdz = (_myButtonSize.Width - spaceX - _xItemNum * _spaceItemLen) / _xItemNum;
                _myButtonSize.Width = _myButtonSize.Width - xdz;

            }

            // The second pass recomputes the default-layout counts from _myNewButtonSize. It holds
            // back 10 pixels and adds one gap, because n cells need only n-1 gaps. Example: height
            // 400, cell 80 and gap 4 give (400-10+4)/84 = 4.69, rounded to 5 rows.
            _xItemNum = (int)Math.Round((1.0f * (plItem.Width - 10 + _spaceItemLen) / (_myNewButtonSize.Width + _spaceItemLen)), 0);   //每行列数
            _yItemNum = (int)Math.Round((1.0f * (plItem.Height - 10 + _spaceItemLen) / (_myNewButtonSize.Height + _spaceItemLen)), 0); //每列行数

            // Cell width is the usable width divided by the column count, minus one gap, rounded
            // half away from zero; it is taken from _plItemSize, not plItem.Width. With
            // _plItemSize 600, 5 columns and gap 4: 594/5 - 4 = 114.8, rounded to 115.
            float myNewButtonSizeW  = ((_plItemSize - 10 + _spaceItemLen)) / (_xItemNum * 1.0f) - _spaceItemLen;   //_spaceItemLen间隔 每个按钮大小
            myNewButtonSizeW = (float)Math.Round(myNewButtonSizeW, 0, MidpointRounding.AwayFromZero);
            // Height is left unrounded: in the 400-pixel example, 394/5 - 4 = 74.8, which the
            // (int) casts below truncate to 74.
            float myNewButtonSizeH = ( plItem.Height - 10 + _spaceItemLen) / (_yItemNum * 1.0f) - _spaceItemLen;   //_spaceItemLen间隔 每个按钮大小

            // The margins are recomputed with the new counts but still from _myButtonSize. xx
            // keeps the left margin clamped at zero, and then both margins take the smaller of the
            // two values.
            spaceX = (plItem.Width - (_myButtonSize.Width + _spaceItemLen) * _xItemNum) / 2; //空白边距
            spaceY = (plItem.Height - (_myButtonSize.Height + _spaceItemLen) * _yItemNum) / 2; //空白边距
            

            xx = spaceX - 2;
            if (xx < 0) xx = 0; //分类显示左边距

            if (spaceX > spaceY)  //向下移动
            {
                spaceX = spaceY;
            }
            else
            {
                spaceY = spaceX; //向右移动
            }


            // In the custom layout, the cell size divides the panel evenly into ItemCol by ItemRow
            // after removing one gap per column plus one extra gap. Example: width 600, 5 columns
            // and gap 4 give (600 - 24)/5 = 115.
            if (!RetailGlobal.ItemDefault)  //自定义布局
            {
                _myButtonSize.Width = (plItem.Width - (RetailGlobal.ItemCol * _spaceItemLen + _spaceItemLen)) / RetailGlobal.ItemCol;
                _myButtonSize.Height = (plItem.Height - (RetailGlobal.ItemRow * _spaceItemLen + _spaceItemLen)) / RetailGlobal.ItemRow;

                if (RetailGlobal.ItemCol > 0 || RetailGlobal.ItemRow > 0)
                {
                    // Clearing first makes a repeated call replace the grid instead of adding
                    // buttons to it.
                    plItem.Controls.Clear();
                    for (int i = 0; i < RetailGlobal.ItemRow; i++)
                    {
                        for (int j = 0; j < RetailGlobal.ItemCol; j++)
                        {
                            ButtonForItemNew b = new ButtonForItemNew();
                            if (j == 0)
                            {
                                // Buttons are added row by row, so the control index is i*ItemCol
                                // + j. Each y starts at half a gap plus 4 and steps by one cell
                                // plus one gap; row 2 with height 100 and gap 4 sits at 2 + 200 +
                                // 4 + 8 = 214.
                                b.Location = new Point(_myButtonSize.Width * j + _spaceItemLen * j, _spaceItemLen / 2 + (_myButtonSize.Height * i + 4 + _spaceItemLen * i));
                            }
                            else
                            {
                                b.Location = new Point(_myButtonSize.Width * j + _spaceItemLen * j, _spaceItemLen / 2 + (_myButtonSize.Height * i + 4 + _spaceItemLen * i));
                            }
                            b.Width = _myButtonSize.Width;
                            b.Height = _myButtonSize.Height;
                            b.MyFont = _myButtonFont;
                            b.Radius = 5;
                            b.MyForeColor = Color.FromArgb(73, 76, 79);
                            b.MyDownForeColor = Color.FromArgb(73, 76, 79);
                            b.MyDownFont = _myPriceButtonFont;
                            b.Text = "商品" + i.ToString() + "_" + j.ToString();
                            b.Click += new System.EventHandler(this.btnTouchScreenForItem_Click);
                            // Rows alternate colours: for i = 0, 2 and so on, (i+1)%2 is 1 and the
                            // row uses _itemColor, while odd rows use _itemColorOS.
                            b.BaseColor = ((i + 1) % 2 > 0) ? this._itemColor : this._itemColorOS;
                            b.OldBackColor = ((i + 1) % 2 > 0) ? this._itemColor : this._itemColorOS;
                            b.ClickColor = this._bColor;
                            b.ShowButtomText = RetailGlobal.HasVipPlusPrice;
                            b.IsItem = true;
                            b.Visible = false;
                            b.IsGrass = false;
                            // The last two cells of the bottom row become the '<' and '>' paging
                            // buttons. This is why each page fetch asks for rows*columns - 2
                            // items, and why these buttons end up as the last two controls in the
                            // panel.
                            if (i == RetailGlobal.ItemRow - 1)
                            {
                                if (j == RetailGlobal.ItemCol - 1)
                                {
                                    b.BaseColor = Color.FromArgb(236, 236, 236);
                                    b.MyText = ">";
                                    b.Tag = "Item&NextPage";
                                }
                                else if (j == RetailGlobal.ItemCol - 2)
                                {
                                    b.BaseColor = Color.FromArgb(236, 236, 236);
                                    b.MyText = "<";
                                    b.Tag = "Item&PriorPage";

                                }
                            }
                            plItem.Controls.Add(b);
                        }
                    }
                }
                else
                {
                    return false;
                }

            }
            else                             //系统默认布局
            {

                // Because the test uses ||, a zero count in one direction still clears the panel
                // and returns true with no buttons added; 0 columns and 5 rows run the outer loop
                // five times with an empty inner loop.
                if ( _xItemNum > 0 || _yItemNum > 0)
                {
                    plItem.Controls.Clear();
                    for (int i = 0; i < _yItemNum; i++)
                    {
                        for (int j = 0; j < _xItemNum; j++)
                        {
                            ButtonForItemNew b = new ButtonForItemNew();
                            if (j == 0)
                            {
                                // The (int) cast applies to cell size plus gap before the
                                // multiplication. With width 115, height 74.8 and gap 4, the cell
                                // at row 2, column 1 lands at x = 119 and y = (int)78.8*2 + 6 =
                                // 162.
                                b.Location = new Point((int)(myNewButtonSizeW + _spaceItemLen) * j, (int)(myNewButtonSizeH + _spaceItemLen) * i + 6);
                            }
                            else
                            {
                                b.Location = new Point((int)(myNewButtonSizeW + _spaceItemLen) * j , (int)(myNewButtonSizeH + _spaceItemLen) * i + 6);
                            }
                            b.Width = (int)myNewButtonSizeW;
                            b.Height = (int)myNewButtonSizeH;
                            b.MyFont = _myButtonFont;
                            b.MyForeColor = Color.FromArgb(73, 76, 79);
                            b.MyDownForeColor = Color.FromArgb(73, 76, 79);
                            b.MyDownFont = _myPriceButtonFont;
                            b.Text = "商品" + i.ToString() + "_" + j.ToString();
                            b.Click += new System.EventHandler(this.btnTouchScreenForItem_Click);
                            b.BaseColor = ( i + 1) % 2 > 0 ? this._itemColor : this._itemColorOS;
                            b.OldBackColor = ( i + 1) % 2 > 0 ? this._itemColor : this._itemColorOS;
                            b.ClickColor = this._bColor;
                            b.ShowButtomText = RetailGlobal.HasVipPlusPrice;
                            b.IsItem = true;
                            b.Visible = false;
                            b.Radius = 5;
                            b.IsGrass = false;
                            if (i == _yItemNum - 1)
                            {
                                if (j == _xItemNum - 1)
                                {
                                    b.BaseColor = Color.FromArgb(236, 236, 236);
                                    b.MyText = ">";
                                    b.Tag = "Item&NextPage";
                                }
                                else if (j == _xItemNum - 2)
                                {
                                    b.BaseColor = Color.FromArgb(236, 236, 236);
                                    b.MyText = "<";
                                    b.Tag = "Item&PriorPage";

                                }
                            }
                            plItem.Controls.Add(b);
                        }
                    }
                }else
                {
                    return false;
                }
            }
          

            return true;
        }

        /// <summary>
        /// This click handler is shared by every item button and acts on the button's Tag; cells
        /// without a Tag, such as empty cells, do nothing.
        /// </summary>
        private void btnTouchScreenForItem_Click(object sender, EventArgs e)
        {
            ButtonForItemNew b = sender as ButtonForItemNew;
            if (b == null)
            {
                return;
            }
            if (b.Tag == null)
            {
                return;
            }
            string s = SIString.TryStr(b.Tag).Trim();
            // Paging buttons reuse ItemPage: dtFlag 1 pages through search results while
            // _searchflag is set, and 2 pages through the current category's items.
            if (s == "Item&PriorPage")
            {
                if (_searchflag)
                {
                    ItemPage(false, false, 1);
                }
                else
                {
                    ItemPage(false, false, 2);
                }
                return;
            }
            else if (s == "Item&NextPage")
            {
                if (_searchflag)
                {
                    ItemPage(true, false, 1);
                }
                else
                {
                    ItemPage(true, false, 2);
                }
                return;
            }
            // Any other Tag is the item number written by SetTouchScreenForItem. It is placed in
            // _inputText before the "plu" key function is looked up and run; if no function with
            // that id is configured, nothing further happens.
            this._inputText = s;
            MODEL.t_rm_function f = this.GetKeyFunc("plu");
            if (f != null)
            {
                this.CallKeyFunc(f);
            }

        }

        /// <summary>
        /// Loads one page of items into plItem. With isFirst, the boundary lookup is skipped and
        /// the list loads from its start. Otherwise the Tag of an edge button on the current page
        /// goes to the data layer as tmpP, together with isNextPage. Every path returns false, so
        /// callers see the outcome only in the panel.
        /// </summary>
        private bool ItemPage(bool isNextPage, bool isFirst, int dtFlag)
        {

            // The category id comes from the Tag of the small-category panel, or from the
            // big-category panel when only big categories are shown (ClsShowType "1").
            string clsId = SIString.TryStr(plClsSmall.Tag).Trim();
            if (RetailGlobal.ClsShowType == "1") //大分类显示
            {
                clsId = SIString.TryStr(plClsBig.Tag).Trim();
            }

            string tmpP = string.Empty;

            if (!isFirst)
            {
                // For the previous page, the boundary is the first button if it is visible; for
                // the next page, it is the first hidden button. If neither exists, the fallback
                // takes Controls[Count - 3], the last item cell before the '<' and '>' buttons.
                ButtonForItemNew btnTmp = GetPanelButtonForItem(plItem, isNextPage);
                if (btnTmp == null)
                {
                    if (plItem.Controls.Count > 0)
                    {
                        btnTmp = plItem.Controls[plItem.Controls.Count - 3] as ButtonForItemNew;
                    }
                }

                // A boundary button without a Tag stops paging. On a partly filled page, for
                // example, the first hidden cell was cleared to Tag null, so a next-page click
                // returns here without querying.
                if (btnTmp.Tag == null)
                {
                    return false;
                }
                tmpP = SIString.TryStr(btnTmp.Tag).Trim();
            }

            DataTable dt = null;
            // Page size is the cell count minus the two paging buttons, so a 5 by 5 grid asks for
            // 23 rows. The total passed as realQty decides whether the paging buttons are shown.
            if (dtFlag == 1)   //检索商品
            {
                if (!RetailGlobal.ItemDefault)
                {
                    dt = RetailGlobal.Bll.GetDataItemByZJM(_strItemRem.Trim(), tmpP, RetailGlobal.ItemCol * RetailGlobal.ItemRow - 2, isNextPage);
                }
                else
                {
                    dt = RetailGlobal.Bll.GetDataItemByZJM(_strItemRem.Trim(), tmpP, (_xItemNum * _yItemNum - 2), isNextPage);
                }
                if (dt.Rows.Count > 0)
                {
                    this.SetTouchScreenForItem(this.plItem, dt, "item_no", "item_name", RetailGlobal.Bll.GetDataItemByZJMCount(_strItemRem.Trim()));
                }
            }
            else              //正常商品
            {
                if (!RetailGlobal.ItemDefault)
                {
                    dt = RetailGlobal.Bll.GetItemPage( clsId, tmpP, RetailGlobal.ItemCol*RetailGlobal.ItemRow - 2, isNextPage);
                }
                else
                {
                    dt = RetailGlobal.Bll.GetItemPage( clsId, tmpP, (_xItemNum * _yItemNum -2), isNextPage);
                }
                if (dt.Rows.Count > 0)
                {
                    // Item names show item_subname instead of item_name when IsShowItemSub is set.
                    this.SetTouchScreenForItem(this.plItem, dt, "item_no", RetailGlobal.IsShowItemSub?"item_subname":"item_name", RetailGlobal.Bll.GetClsItemCount(clsId));
                }
            }
           

            // Paging past either end leaves the current page on screen; only a first load that
            // returns no rows clears the grid.
            if (tmpP != string.Empty && dt.Rows.Count == 0)
            {
                return false;
            }
            else if (dt.Rows.Count == 0)
            {
                // Empties every item cell except the last two controls, which are the paging
                // buttons; those are then hidden by their Tag.
                for (int i = 0; i < plItem.Controls.Count; i++)
                {
                    ButtonForItemNew l = plItem.Controls[i] as ButtonForItemNew;
                    l.IsGrass = false;   //无商品信息时 不禁用放草功能
                    if (i < plItem.Controls.Count - 2 )
                    {
                        l.MyText = string.Empty;
                        l.Tag = null;
                        l.Visible = false;
                    }
                    if (SIString.TryStr(l == null ? "" : l.Tag).Trim() == "Item&NextPage" || SIString.TryStr(l == null ? "" : l.Tag).Trim() == "Item&PriorPage")
                    {
                        if (l != null)
                        {
                            l.Visible = false;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Copies rows of itemDt into the panel's buttons in control order. It returns false
        /// without changes when there is no table, no row or no button. realQty is the total number
        /// of matching items and only decides whether the paging buttons are visible.
        /// </summary>
        private bool SetTouchScreenForItem(PanelEx myPl, DataTable itemDt, string colForNo, string colForName, int realQty)
        {
            if (itemDt == null)
            {
                return false;
            }

            if (itemDt.Rows.Count == 0)
            {
                return false;
            }

            if (myPl.Controls.Count <= 0)
            {
                return false;
            }
            bool isShowCX = false, isShowZH = false;
            int rowNo = 0;
            for (int i = 0; i < myPl.Controls.Count; i++)
            {
                ButtonForItemNew l = myPl.Controls[i] as ButtonForItemNew;
                // Once a Hot or combo button takes a cell, rowNo lags i by one, so data rows start
                // in the next cell. These special buttons go only on a panel named plClsSmall, so
                // in plItem rowNo equals i.
                if (isShowCX || isShowZH)
                {
                    rowNo = i - 1;
                }
                else
                {
                    rowNo = i;
                }

                // Cell 0 of plClsSmall becomes the Hot entry when IsDisplayCXItem is set; the
                // combo entry takes cell 0 or 1, depending on whether Hot came first.
                if (i == 0 && RetailGlobal.IsDisplayCXItem && myPl.Name.Equals("plClsSmall"))
                {
                    isShowCX = true;
                    l.DisplayStyle = DisplayStyle.None;
                    l.MyUpText = "  ";
                    l.MyText = "畅销商品";
                    l.Tag = "Hot";
                    l.Visible = true;
                    l.IsCls = true;
                    l.MyForeColor = Color.FromArgb(255, 153, 0);
                }
                else if ((i == 0 || i == 1) && !isShowZH && RetailGlobal.IsDisplayZHItem && myPl.Name.Equals("plClsSmall"))
                {
                    isShowZH = true;
                    l.DisplayStyle = DisplayStyle.None;
                    l.MyUpText = "  ";
                    l.MyText = "组合商品";
                    l.Tag = "ZH";
                    l.Visible = true;
                    l.IsCls = true;
                    l.MyForeColor = Color.FromArgb(0, 153, 255);
                }
                else if (SIString.TryStr(l == null ? "" : l.Tag).Trim() == "Item&NextPage"
                    || SIString.TryStr(l == null ? "" : l.Tag).Trim() == "Item&PriorPage")
                {
                    // Paging buttons show only when the total exceeds the item cells, Count - 2.
                    // For example, 25 buttons leave 23 cells, so 30 items show them and 20 items
                    // hide them.
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (l != null)
                        {
                            l.Visible = true;
                        }
                    }
                    else
                    {
                        if (l != null)
                        {
                            l.Visible = false;
                        }
                    }
                }
                else if (SIString.TryStr(l == null ? "" : l.Tag).Trim() == "ItemCx&NextPage"
                    || SIString.TryStr(l == null ? "" : l.Tag).Trim() == "ItemCx&PriorPage")
                {
                    // ItemCx paging tags follow the same visibility rule.
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (l != null)
                        {
                            l.Visible = true;
                        }
                    }
                    else
                    {
                        if (l != null)
                        {
                            l.Visible = false;
                        }
                    }
                }
                else if (rowNo < itemDt.Rows.Count)
                {
                    // A cell with a matching row gets the item number and name. With
                    // DisplaySaleprice and a sale_price column, it also gets the price in 0.00
                    // format. plus_price and the VIP image appear only when that column exists and
                    // its value is not DBNull.
                    ButtonForItemNew l1 = myPl.Controls[i] as ButtonForItemNew;
                    l1.IsCls = true;
                    if (RetailGlobal.IsNoShowItemNo)
                    {
                        l1.MyUpText = "   ";
                    }
                    else
                    {
                        l1.MyUpText = SIString.TryStr(itemDt.Rows[rowNo][colForNo]).Trim();
                    }
                    l1.MyText = SIString.TryStr(itemDt.Rows[rowNo][colForName]).Trim();
                    if (RetailGlobal.DisplaySaleprice)
                    {
                        if (itemDt.Columns.Contains("sale_price"))
                        {
                            l1.MyDownText = SIString.TryDec(itemDt.Rows[rowNo]["sale_price"]).ToString("0.00").Trim();
                            if (itemDt.Columns.Contains("plus_price")
                                && itemDt.Rows[rowNo]["plus_price"] != System.DBNull.Value)
                            {
                                l1.MyBottomText = SIString.TryDec(itemDt.Rows[rowNo]["plus_price"]).ToString("0.00").Trim();
                                l1.MyBottomImage = Resources.vip_plus;
                            }
                            else
                            {
                                l1.MyBottomText = string.Empty;
                                l1.MyBottomImage = null;
                            }
                        }
                    }
                    // The Tag holds the item number; the click handler passes it on, and ItemPage
                    // uses it as the page boundary.
                    l1.Tag = SIString.TryStr(itemDt.Rows[rowNo][colForNo]).Trim();
                    l1.Visible = true;
                }
                else
                {
                    // Cells beyond the rows are blanked with Tag null. Clicks on them are ignored,
                    // and GetPanelButtonForItem finds them as the first hidden cell.
                    ButtonForItemNew l2 = myPl.Controls[i] as ButtonForItemNew;
                    l2.IsCls = true;
                    l2.MyText = string.Empty;
                    l2.Tag = null;
                    l2.Visible = false;
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the paging boundary button. For the previous page, it returns the first control if
        /// visible; for the next page, the first hidden ButtonForItemNew in control order. It
        /// returns null when the panel is empty or nothing matches.
        /// </summary>
        private ButtonForItemNew GetPanelButtonForItem(PanelEx myPl, bool isNextPage)
        {
            if (myPl.Controls.Count <= 0)
            {
                return null;
            }
            if (!isNextPage)
            {
                if ((myPl.Controls[0] as ButtonForItemNew).Visible)
                {
                    return myPl.Controls[0] as ButtonForItemNew;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                foreach (Control c in myPl.Controls)
                {
                    if (c is ButtonForItemNew)
                    {
                        if (!(c as ButtonForItemNew).Visible)
                        {
                            return c as ButtonForItemNew;
                        }
                    }

                }
                return null;
            }
        }

        /// <summary>
        /// Builds the category panels that ClsShowType calls for: big and small for "0" or any
        /// other value, big only for "1", small only for "2". It always builds the item grid, then
        /// loads the first page of the top category panel shown, so every panel exists before
        /// paging fills it. It returns true regardless of InitTouchScreenForItem's result.
        /// </summary>
        public bool InitTouchScreen()
        {
            if (RetailGlobal.ClsShowType == "0")  //大小分类显示
            {
                InitTouchScreenForClsBig();
                InitTouchScreenForClsSmall();
                InitTouchScreenForItem();
                ClsBigPage(true, true);
            }
            else if (RetailGlobal.ClsShowType == "1") //大分类显示
            {
                InitTouchScreenForClsBig();
                InitTouchScreenForItem();
                ClsBigPage(true, true);
            }
            else if (RetailGlobal.ClsShowType == "2") //小分类显示
            {
                InitTouchScreenForClsSmall();
                InitTouchScreenForItem();
                ClsSmallPage(true, true);
            }
            else //默认 大小分类显示
            {
                InitTouchScreenForClsBig();
                InitTouchScreenForClsSmall();
                InitTouchScreenForItem();
                ClsBigPage(true, true);
            }

            return true;
        }

        /// <summary>
        /// 显示触摸屏
        /// </summary>
        /// <param name="myPl">容器</param>
        /// <param name="itemDt">数据表</param>
        /// <param name="realQty">数据行数</param>
        private bool SetTouchScreen(PanelEx myPl, DataTable itemDt, string colForNo, string colForName, int realQty)
        {
            // Works like SetTouchScreenForItem but on Labels. Hot and combo labels go first on
            // plClsSmall (ClsShowType "0" or "2") or on plClsBig ("1"). rowIndex counts them, so
            // the data row index is i - rowIndex: with both shown, controls 0 and 1 are the
            // special labels and control 2 gets row 0.
            if (itemDt == null)
            {
                return false;
            }

            if (itemDt.Rows.Count == 0)
            {
                return false;
            }

            if (myPl.Controls.Count <= 0)
            {
                return false;
            }

            int rowIndex = 0;
            Label lb = null;
            if (RetailGlobal.ClsShowType == "0" || RetailGlobal.ClsShowType == "2")
            {
                if (RetailGlobal.IsDisplayCXItem && myPl.Name.Equals("plClsSmall"))
                {
                    lb = myPl.Controls[rowIndex] as Label;
                    lb.Text = "畅销商品";
                    lb.Tag = "Hot";
                    lb.Visible = true;
                    lb.ForeColor = Color.FromArgb(255, 153, 0);
                    rowIndex++;
                }
                if (RetailGlobal.IsDisplayZHItem && myPl.Name.Equals("plClsSmall"))
                {
                    lb = myPl.Controls[rowIndex] as Label;
                    lb.Text = "组合商品";
                    lb.Tag = "ZH";
                    lb.Visible = true;
                    lb.ForeColor = Color.FromArgb(0, 153, 255);
                    rowIndex++;
                }
            }
            else if (RetailGlobal.ClsShowType == "1")
            {
                if (RetailGlobal.IsDisplayCXItem && myPl.Name.Equals("plClsBig"))
                {
                    lb = myPl.Controls[rowIndex] as Label;
                    lb.Text = "畅销商品";
                    lb.Tag = "Hot";
                    lb.Visible = true;
                    lb.ForeColor = Color.FromArgb(255, 153, 0);
                    rowIndex++;
                }
                if (RetailGlobal.IsDisplayZHItem && myPl.Name.Equals("plClsBig"))
                {
                    lb = myPl.Controls[rowIndex] as Label;
                    lb.Text = "组合商品";
                    lb.Tag = "ZH";
                    lb.Visible = true;
                    lb.ForeColor = Color.FromArgb(0, 153, 255);
                    rowIndex++;
                }
            }

            int index = 0;
            for (int i = rowIndex; i < myPl.Controls.Count; i++)
            {
                lb = myPl.Controls[i] as Label;
                index = i - rowIndex;

                if (SIString.TryStr(lb == null ? "" : lb.Tag).Trim() == "Item&NextPage"
                    || SIString.TryStr(lb == null ? "" : lb.Tag).Trim() == "Item&PriorPage")
                {
                    // As with item buttons, paging labels show only when realQty exceeds Count -
                    // 2, and that count includes any Hot and combo labels.
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (lb != null)
                        {
                            lb.Visible = true;
                        }
                    }
                    else
                    {
                        if (lb != null)
                        {
                            lb.Visible = false;
                        }
                    }
                }
                else if (SIString.TryStr(lb == null ? "" : lb.Tag).Trim() == "ItemCx&NextPage"
                    || SIString.TryStr(lb == null ? "" : lb.Tag).Trim() == "ItemCx&PriorPage")
                {
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (lb != null)
                        {
                            lb.Visible = true;
                        }
                    }
                    else
                    {
                        if (lb != null)
                        {
                            lb.Visible = false;
                        }
                    }
                }
                else if (index < itemDt.Rows.Count)
                {
                    // Controls that are not Labels are skipped by the null checks.
                    Label l1 = myPl.Controls[i] as Label;
                    if (l1 != null)
                    {
                        l1.Text = SIString.TryStr(itemDt.Rows[index][colForName]).Trim();
                        l1.Tag = SIString.TryStr(itemDt.Rows[index][colForNo]).Trim();
                        l1.Visible = true;
                    }
                }
                else
                {
                    Label l1 = myPl.Controls[i] as Label;
                    if (l1 != null)
                    {
                        l1.Text = string.Empty;
                        l1.Tag = null;
                        l1.Visible = false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Label version of GetPanelButtonForItem: the previous page uses the first control if
        /// visible, and the next page uses the first hidden Label.
        /// </summary>
        private Label GetPanelButton(PanelEx myPl, bool isNextPage)
        {
            if (myPl.Controls.Count <= 0)
            {
                return null;
            }
            if (!isNextPage)
            {
                if ((myPl.Controls[0] as Label).Visible)
                {
                    return myPl.Controls[0] as Label;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                foreach (Control c in myPl.Controls)
                {
                    if (c is Label)
                    {
                        if (!(c as Label).Visible)
                        {
                            return c as Label;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Searches RetailGlobal.FunKeys linearly for the first entry whose trimmed func_id matches
        /// funcName, ignoring case. If that entry's key contains "&amp;&amp;", it returns a new
        /// object with func_id set to funcName as given, the names copied and pos_key a single
        /// space; otherwise it returns the stored value itself. It returns null when nothing
        /// matches.
        /// </summary>
        public MODEL.t_rm_function GetKeyFunc(string funcName)
        {
            foreach (KeyValuePair<string, MODEL.t_rm_function> kvp in RetailGlobal.FunKeys)
            {
                if (SIString.TryStr(kvp.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    if (kvp.Key.Contains("&&"))
                    {
                        return new MODEL.t_rm_function()
                        {
                            func_id = funcName,
                            func_name = kvp.Value.func_name,
                            func_udname = kvp.Value.func_udname,
                            pos_key = " "
                        };
                    }
                    else
                    {
                        return kvp.Value;
                    }
                }
            }
            return null;
        }


        private void btnClsSmallLeft_Paint(object sender, PaintEventArgs e)
        {

        }

        private void plClsSmall_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Orders sale flow records by counter_no, then by sale_man when the counters are equal,
        /// using each field's own CompareTo.
        /// </summary>
        private class SaleFlowComparer : IComparer<EVMETOR.MODEL.t_rm_saleflow>
        {
            public int Compare(EVMETOR.MODEL.t_rm_saleflow itemA, EVMETOR.MODEL.t_rm_saleflow itemB)
            {
                int result = itemA.counter_no.CompareTo(itemB.counter_no);
                if (result == 0)
                {
                    result = itemA.sale_man.CompareTo(itemB.sale_man);
                }
                return result;
            }
        }
    }
}
