/*
 * Fills the touch-screen panels with category and item buttons, and turns clicks on those buttons,
 * the on-screen keypad and the function list into paging calls, item entry or key functions. Each
 * button carries its meaning in its Tag. The Tag is either a paging marker such as
 * "Item&NextPage", a special category marker, or an item or category code taken from a DataTable
 * row by SetTouchScreenForItem. The click handlers read that Tag and either page the panel, or put
 * the code into _inputText and run the "plu" function found by GetKeyFunc through CallKeyFunc. In
 * self-service mode the code goes to AutoPOSManager instead. Handlers share form state:
 * _searchflag picks the item paging mode, _intIdle is reset on user activity, plOtherFunc is
 * hidden, and _needSpecial is cleared before message boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using System.Management;
using AutoPOS;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmMain : Form
    {
        #region SetTouchScreenForItem

        //设置分类商品
        private bool SetTouchScreenForItem(PanelEx myPl, DataTable itemDt, string colForNo, string colForName, int realQty)
        {
            // A null table, a table with no rows, or a panel with no child controls returns false
            // without changing any button, so the caller can tell that nothing was laid out.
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
            //----------以下是客户需要的特殊处理,如果没有特殊处理,正常跳出----------------------
            bool bHasClsRm = false;
            // The two flags record whether the hot-selling or combined category button has taken a
            // leading slot. iLoop is the data row that the current button should show once those
            // slots are skipped.
            bool bHasClsZh = false;
            int iLoop = 0;
            // Walks every child control in panel order, so control order decides which row each
            // button gets. The special-slot and data branches use the cast result as a
            // ButtonForItem directly.
            for (int i = 0; i < myPl.Controls.Count; i++)
            {
                ButtonForItem btnForItem = myPl.Controls[i] as ButtonForItem;
                // Once a special "hot" or "combined" category button has taken a slot, each later
                // button maps to the data row one place earlier per special button. For example,
                // with the hot button at slot 0, slot 3 shows row 2.
                if (bHasClsRm || bHasClsZh)
                {
                    // Each special category that took a slot shifts the rows by one, so both
                    // together offset them by two.
                    iLoop = i - (bHasClsRm ? 1 : 0) - (bHasClsZh ? 1 : 0);
                }
                else
                {
                    // No special slot has been used yet, so button index and row index are the
                    // same.
                    iLoop = i;
                }

                // The hot-selling button is only placed in slot 0 of the small-category panel, and
                // only when RetailGlobal.IsDisplayCXItem is set. Its Tag "Hot" is what a click
                // will report. continue skips the data fill, so no row is used up: the next slot
                // gets iLoop 1 - 1 = 0.
                if (i == 0 && RetailGlobal.IsDisplayCXItem && myPl.Name.Equals("plClsSmall"))
                {
                    bHasClsRm = true;
                    btnForItem.DisplayStyle = DisplayStyle.None;
                    btnForItem.MyUpText = "  ";
                    btnForItem.MyText = "畅销商品";
                    btnForItem.Tag = "Hot";
                    btnForItem.Visible = true;
                    btnForItem.IsCls = true;
                    btnForItem.MyForeColor = Color.FromArgb(255, 153, 000);
                    continue;
                }
                else if (i == 0 || i == 1)
                {
                    // The combined-goods button goes into slot 0 when there is no hot button, or
                    // into slot 1 right after it. It only appears on the small-category panel with
                    // RetailGlobal.IsDisplayZHItem on. With both special buttons, slot 2 gets
                    // iLoop 2 - 1 - 1 = 0, the first row.
                    if (!bHasClsZh)
                    {
                        if (RetailGlobal.IsDisplayZHItem)
                        {
                            if (myPl.Name.Equals("plClsSmall"))
                            {
                                bHasClsZh = true;
                                btnForItem.DisplayStyle = DisplayStyle.None;
                                btnForItem.MyUpText = "  ";
                                btnForItem.MyText = "组合商品";
                                btnForItem.Tag = "ZH";
                                btnForItem.Visible = true;
                                btnForItem.IsCls = true;
                                btnForItem.MyForeColor = Color.FromArgb(000, 153, 255);
                                continue;
                            }
                        }
                    }
                }
                //----------如果不是畅销或套装显示,或者不是前两个商品,正常处理-------------------
                if (SIString.TryStr(btnForItem == null ? "" : btnForItem.Tag).Trim() == "Item&NextPage" || SIString.TryStr(btnForItem == null ? "" : btnForItem.Tag).Trim() == "Item&PriorPage")
                {
                    // Paging buttons are recognised by their Tag, not their position, and keep
                    // that Tag. Two slots are held back for prior/next, so the buttons only show
                    // when there are more items than free slots. With 20 controls, realQty 19
                    // gives 19 > 18 and shows them; realQty 18 hides them.
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (btnForItem != null)
                        {
                            btnForItem.Visible = true;
                        }
                    }
                    else
                    {
                        if (btnForItem != null)
                        {
                            btnForItem.Visible = false;
                        }
                    }
                }
                else if (SIString.TryStr(btnForItem == null ? "" : btnForItem.Tag).Trim() == "ItemCx&NextPage" || SIString.TryStr(btnForItem == null ? "" : btnForItem.Tag).Trim() == "ItemCx&PriorPage")
                {
                    // Same visibility rule for the paging buttons of the combined-goods panel,
                    // which carry the "ItemCx&" tags set up in InitTouchScreenForItemPredict.
                    if (realQty > myPl.Controls.Count - 2)
                    {
                        if (btnForItem != null)
                        {
                            btnForItem.Visible = true;
                        }
                    }
                    else
                    {
                        if (btnForItem != null)
                        {
                            btnForItem.Visible = false;
                        }
                    }
                }
                else
                {
                    // A slot that still has a row behind it gets that row's data. Slots past the
                    // last row are blanked in the else branch.
                    if (iLoop < itemDt.Rows.Count)
                    {
                        ButtonForItem tempButtonForItem = myPl.Controls[i] as ButtonForItem;
                        // IsCls is set on every data button, whether filled or blanked.
                        tempButtonForItem.IsCls = true;
                        // When RetailGlobal.IsNoShowItemNo is on, the code line is filled with
                        // blanks instead of colForNo.
                        if (RetailGlobal.IsNoShowItemNo)
                        {
                            tempButtonForItem.MyUpText = "   ";
                        }
                        else
                        {
                            tempButtonForItem.MyUpText = SIString.TryStr(itemDt.Rows[iLoop][colForNo]).Trim();
                        }
                        tempButtonForItem.MyText = SIString.TryStr(itemDt.Rows[iLoop][colForName]).Trim();
                        // The price line is only written when price display is on and the table
                        // has a "sale_price" column. Without it the price texts are not touched
                        // here.
                        if (RetailGlobal.DisplaySaleprice && itemDt.Columns.Contains("sale_price"))
                        {
                            tempButtonForItem.MyDownText = "¥" + SIString.TryStr(itemDt.Rows[iLoop]["sale_price"]).Trim();
                            // A non-null "plus_price" shows a second price with the vip_plus
                            // image. Otherwise both are cleared, so a plus price from the item
                            // that last used this button does not stay on screen.
                            if (itemDt.Columns.Contains("plus_price") && itemDt.Rows[iLoop]["plus_price"] != DBNull.Value)
                            {
                                tempButtonForItem.MyBottomText = "¥" + SIString.TryStr(itemDt.Rows[iLoop]["plus_price"]).Trim();
                                tempButtonForItem.MyBottomImage = Properties.Resources.vip_plus;
                            }
                            else
                            {
                                tempButtonForItem.MyBottomText = string.Empty;
                                tempButtonForItem.MyBottomImage = null;
                            }
                        }
                        // The Tag becomes the item code from colForNo. The click handlers copy
                        // this value into _inputText as the item to enter.
                        tempButtonForItem.Tag = SIString.TryStr(itemDt.Rows[iLoop][colForNo]).Trim();
                        tempButtonForItem.Visible = true;
                    }
                    else
                    {
                        // A surplus button is hidden and its Tag set to null. The item click
                        // handlers return at once on a null Tag, so a stray click does nothing.
                        ButtonForItem tempButtonForItem = myPl.Controls[i] as ButtonForItem;
                        tempButtonForItem.IsCls = true;
                        tempButtonForItem.MyText = string.Empty;
                        tempButtonForItem.Tag = null;
                        tempButtonForItem.Visible = false;
                    }
                }
            }
            // true means the panel was processed, even if every data slot ended up hidden.
            return true;
        }

        #endregion
        #region GetPanelButton

        //GetPanelButton
        private Label GetPanelButton(PanelEx myPl, bool isNextPage)
        {

            // An empty panel gives null for either direction.
            if (myPl.Controls.Count <= 0)
            {
                return null;
            }
            // For the prior direction only the first control is checked. It is returned only while
            // visible, so a hidden leading button reads as no button. Control 0 is used as a Label
            // straight away.
            if (!isNextPage)
            {
                Label tmpLabel = myPl.Controls[0] as Label;
                if (tmpLabel.Visible)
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
                // For the next direction, returns the first hidden Label in panel order, which is
                // the first slot with no content. Controls of other types are passed over by the
                // null check.
                foreach (Control oCtrl in myPl.Controls)
                {
                    Label tmpLabel = oCtrl as Label;
                    if (tmpLabel !=null && !tmpLabel.Visible)
                    {
                        return oCtrl as Label;
                    }
                }
            }
            // Reached when the next direction finds no hidden Label, meaning every slot is
            // showing.
            return null;
        }
        #endregion

        #region GetPanelButtonForItem

        //GetPanelButtonForItem
        private ButtonForItem GetPanelButtonForItem(PanelEx myPl, bool isNextPage)
        {
            // Mirrors GetPanelButton for ButtonForItem panels: null on an empty panel, the first
            // control if it is visible for the prior direction, and the first hidden button for
            // the next direction.
            if (myPl.Controls.Count <= 0)
            {
                return null;
            }
            if (!isNextPage)
            {
                // Only control 0 is checked for the prior direction, and its visibility decides
                // between it and null.
                ButtonForItem tmpLabel = myPl.Controls[0] as ButtonForItem;
                if (tmpLabel.Visible)
                {
                    return myPl.Controls[0] as ButtonForItem;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // The first hidden ButtonForItem is the first empty slot. Other control types are
                // skipped.
                foreach (Control oCtrl in myPl.Controls)
                {
                    ButtonForItem tmpLabel = oCtrl as ButtonForItem;
                    if (tmpLabel != null && !tmpLabel.Visible)
                    {
                        return oCtrl as ButtonForItem;
                    }
                }
            }
            // No hidden button was found, so every slot is in use.
            return null;
        }
        #endregion


        /// <summary>
        /// 按钮触发事件-大类
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTouchScreenForBigCls_Click(object sender, EventArgs e)
        {
            // Choosing a big category leaves search mode. Clearing _searchflag makes later item
            // paging use mode 2 (category) instead of mode 1 (search).
            _searchflag = false;            
            Label tmpLabel = sender as Label;
            this.plOtherFunc.Visible = false;
            if (tmpLabel == null)
            {
                return;
            }
            if (tmpLabel.Tag == null)
            {
                return;
            }
            string tmpString = SIString.TryStr(tmpLabel.Tag).Trim();
            // The paging markers page the big-category list and return before any selection
            // changes. The first argument of ClsBigPage is true for next and false for prior.
            if (tmpString == "BigCls&PriorPage")
            {
                ClsBigPage(false, false);
                return;
            }
            if (tmpString == "BigCls&NextPage")
            {
                ClsBigPage(true, false);
                return;
            }
            // An empty Tag, for example on an unfilled slot, is ignored.
            if (tmpString == string.Empty)
            {
                return;
            }
            // The panel's Tag holds the selected big-category code, replacing the previous one. It
            // is set before ClsSmallPage runs at the end.
            plClsBig.Tag = tmpString;
            // Every label, paging labels included, goes back to the default colours first, so only
            // the clicked label ends up highlighted.
            foreach (Control oCtrl in plClsBig.Controls)
            {
                if (oCtrl is Label)
                {
                    ((Label)oCtrl).ForeColor = Color.FromArgb(20, 20, 20);
                    ((Label)oCtrl).BackColor = _gridHeadColor;
                }
            }
            tmpLabel.ForeColor = Color.Black;
            tmpLabel.BackColor = Color.FromArgb(174, 180, 120);
            // The clicked label's bounds are wrapped in PaintEventArgs, and the paint handler is
            // called directly so the highlight is drawn straight away instead of waiting for a
            // normal repaint.
            Rectangle rect = new Rectangle(tmpLabel.Location.X, tmpLabel.Location.Y, tmpLabel.Width, tmpLabel.Height);
            PaintEventArgs pe = new PaintEventArgs(this.CreateGraphics(), rect);
            btnClsSmallLeft_Paint(sender, pe);

            // After a new big category is chosen, the small-category list is reloaded from its
            // first page.
            ClsSmallPage(true, true);
        }

        private void btnTouchScreenForSmallCls_Click(object sender, EventArgs e)
        {
            // Same flow as the big-category click, one level down. It leaves search mode, handles
            // "SmallCls&" paging, ignores an empty Tag, then records and highlights the selection.
            _searchflag = false;
            Label tmpLabel = sender as Label;
            this.plOtherFunc.Visible = false;
            if (tmpLabel == null)
            {
                return;
            }
            if (tmpLabel.Tag == null)
            {
                return;
            }
            string tmpString = SIString.TryStr(tmpLabel.Tag).Trim();
            if (tmpString == "SmallCls&PriorPage")
            {
                ClsSmallPage(false, false);
                return;
            }
            if (tmpString == "SmallCls&NextPage")
            {
                ClsSmallPage(true, false);
                return;
            }
            if (tmpString == string.Empty)
            {
                return;
            }
            // The selected small-category code is stored on plClsSmall.Tag before ItemPage reloads
            // the items.
            plClsSmall.Tag = tmpString;
            foreach (Control oCtrl in plClsSmall.Controls)
            {
                if (oCtrl is Label)
                {
                    ((Label)oCtrl).ForeColor = Color.FromArgb(20, 20, 20);
                    ((Label)oCtrl).BackColor = _gridHeadColor;
                    ((Label)oCtrl).Top = 0;
                }
            }
            tmpLabel.ForeColor = Color.White;
            tmpLabel.BackColor = Color.FromArgb(174, 159, 120);
            tmpLabel.Top = 1;
            Rectangle rect = new Rectangle(tmpLabel.Location.X, tmpLabel.Location.Y, tmpLabel.Width, tmpLabel.Height);
            PaintEventArgs pe = new PaintEventArgs(this.CreateGraphics(), rect);
            btnClsSmallLeft_Paint(sender, pe);

            // Loads the first item page in mode 2, the category mode that
            // btnTouchScreenForItem_Click also uses when _searchflag is false.
            ItemPage(true, true, 2);
        }

        private void btnTouchScreenForItemCx_Click(object sender, EventArgs e)
        {
            // Clicks on combined-goods buttons also leave search mode, unlike ordinary item
            // clicks.
            _searchflag = false;
            ButtonForItem btnItem = sender as ButtonForItem;
            this.plOtherFunc.Visible = false;
            if (btnItem == null)
            {
                return;
            }
            if (btnItem.Tag == null)
            {
                return;
            }
            string tmpString = SIString.TryStr(btnItem.Tag).Trim();
            // The paging markers move the combined-goods panel through ItemCxPage and return
            // without entering anything.
            if (tmpString == "ItemCx&PriorPage")
            {
                ItemCxPage(false, false);
                return;
            }
            if (tmpString == "ItemCx&NextPage")
            {
                ItemCxPage(true, false);
                return;
            }
            // Any other Tag is an item code. It is placed in _inputText so the following entry
            // path works on it.
            _inputText = tmpString;
            // In self-service mode the code goes to AutoPOSManager and _inputText is emptied.
            // While a self-checkout check is running, a message is shown instead and _inputText
            // keeps the code. Either way the PLU function is not called.
            if (_autoPos)
            {
                if (!_autoPosChecking)
                {
                    AutoPOSManager.SendSaleData(_inputText);
                    _inputText = "";
                }
                else
                {
                    this.ShowMessage("自助结算中,不录入商品");
                }
                return;
            }
            // Outside self-service mode the code is entered by running whatever function is bound
            // to "plu", with the code already in _inputText. If nothing is bound, nothing happens.
            t_rm_function tmpFun = this.GetKeyFunc("plu");
            if (tmpFun != null)
            {
                CallKeyFunc(tmpFun);
            }
        }

        private void btnTouchScreenForItem_Click(object sender, EventArgs e)
        {
            // _searchflag is not touched here, so paging keeps the mode set by the last search or
            // category click: 1 for search results, 2 for category items.
            ButtonForItem btnItem = sender as ButtonForItem;
            this.plOtherFunc.Visible = false;
            if (btnItem == null)
            {
                return;
            }
            if (btnItem.Tag == null)
            {
                return;
            }
            string tmpString = SIString.TryStr(btnItem.Tag).Trim();
            if (tmpString == "Item&PriorPage")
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
            if (tmpString == "Item&NextPage")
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
            // Same entry path as combined goods: the code goes into _inputText, then to
            // AutoPOSManager in self-service mode, or otherwise to the "plu" function.
            _inputText = tmpString;
            if (_autoPos)
            {
                if (!_autoPosChecking)
                {
                    AutoPOSManager.SendSaleData(_inputText);
                    _inputText = "";
                }
                else
                {
                    this.ShowMessage("自助结算中,不录入商品");
                }
                return;
            }
            t_rm_function tmpFun = this.GetKeyFunc("plu");
            if (tmpFun != null)
            {
                CallKeyFunc(tmpFun);
            }
        }

        public t_rm_function GetKeyFunc(string funcName)
        {
            // A linear scan of RetailGlobal.FunKeys that returns the first entry whose trimmed
            // func_id equals funcName, ignoring case. funcName must be non-null because ToLower is
            // called on it.
            foreach (var key in RetailGlobal.FunKeys)
            {
                if (SIString.TryStr(key.Value.func_id).Trim().ToLower() == funcName.ToLower())
                {
                    // A key containing "&&" marks a conditional binding. A new t_rm_function is
                    // built with pos_key set to a single space, so the stored entry is left
                    // unchanged.
                    if (key.Key.Contains("&&"))
                    {
                        //有条件限制的PLU操作不进入输入框
                        return new t_rm_function() { func_id = funcName, func_name = key.Value.func_name, func_udname = key.Value.func_udname, pos_key = " " };
                    }
                    return key.Value;
                }
            }
            // null when no binding matches. Every caller in this file checks for null before
            // CallKeyFunc.
            return null;
        }

        /// <summary>
        /// 初始化键面按钮-组合商品
        /// </summary>
        /// <returns></returns>
        private bool InitTouchScreenForItemPredict()
        {
            // Fixes the button width at 112 by overwriting the shared _myButtonSize, so any later
            // code that reads that field sees 112.
            _myButtonSize.Width = 112;
            // Columns and rows are the whole number of button-plus-gap cells that fit. With a
            // width of 600 and a gap of 8, 600 / 120 gives 5 columns.
            _xItemCxNum = plItemPredict.Width / (_myButtonSize.Width + _spaceItemLen);
            _yItemCxNum = plItemPredict.Height / (_myButtonSize.Height + _spaceItemLen);

            // Half the space left over after the whole cells, on each axis. In the example above,
            // (600 - 5 * 120) / 2 = 0.
            int xs_Item = (plItemPredict.Width - (_myButtonSize.Width + _spaceItemLen) * _xItemCxNum) / 2;
            int ys_Item = (plItemPredict.Height - (_myButtonSize.Height + _spaceItemLen) * _yItemCxNum) / 2;

            // Both margins are set to the smaller of the two values.
            if (xs_Item > ys_Item)
            {
                xs_Item = ys_Item;
            }
            else
            {
                ys_Item = xs_Item;
            }

            // Returns false below only when both counts are zero. If just one is zero, the panel
            // is still cleared but the nested loops add no buttons.
            if (_xItemCxNum > 0 || _yItemCxNum > 0)
            {
                plItemPredict.Controls.Clear();

                for (int y = 0; y < _yItemCxNum; y++)
                {
                    for (int x = 0; x < _xItemCxNum; x++)
                    {
                        ButtonForItem obtn = new ButtonForItem();
                        // Each cell starts at half a gap plus 4 pixels, then steps by button size
                        // plus gap. With a gap of 8, column 2 sits at 4 + 4 + 2 * 120 = 248.
                        obtn.Location = new Point(_spaceItemLen / 2 + 4 + _myButtonSize.Width * x + _spaceItemLen * x, _spaceItemLen / 2 + _myButtonSize.Height * y + 4 + _spaceItemLen * y);
                        obtn.Width = _myButtonSize.Width;
                        obtn.Height = _myButtonSize.Height;
                        obtn.Font = _myButtonFont;
                        obtn.Text = "商品" + y + "_" + x;
                        obtn.Click += btnTouchScreenForItemCx_Click;
                        // Rows alternate colours: rows 0, 2 and so on get _itemColor, and the
                        // others get _itemColorOS. OldBackColor gets the same value so the normal
                        // colour can be restored.
                        obtn.BackColor = (y + 1) % 2 > 0 ? _itemColor : _itemColorOS;
                        obtn.OldBackColor = (y + 1) % 2 > 0 ? _itemColor : _itemColorOS;
                        obtn.IsItem = true;
                        // Data buttons start hidden and become visible only when the first page
                        // loads content into them.
                        obtn.Visible = false;
                        obtn.IsGrass = false;

                        // The last two cells of the bottom row are the permanent "<" and ">"
                        // paging buttons, tagged so both click handling and SetTouchScreenForItem
                        // treat them as paging. With a single column only ">" is placed, because x
                        // never equals -1.
                        if (y == _yItemCxNum - 1)
                        {
                            if (x == _xItemCxNum - 1)
                            {
                                obtn.Visible = true;
                                obtn.MyText = ">";
                                obtn.Tag = "ItemCx&NextPage";
                            }
                            else if (x == _xItemCxNum - 2)
                            {
                                obtn.Visible = true;
                                obtn.MyText = "<";
                                obtn.Tag = "ItemCx&PriorPage";
                            }
                        }
                        plItemPredict.Controls.Add(obtn);
                    }
                }

                // Loads the first page of combined goods into the new buttons. Both results of
                // this check still lead to returning true.
                if (ItemCxPage(true, true))
                {
                    if (plItemPredict.Controls.Count <= 0)
                    {
                        return true;
                    }
                }
            }
            else
            {
                // No cell fits on either axis, so nothing was built.
                return false;
            }
            return true;
        }

        #region 常用测试方法

        private void picSaleFunc_Click(object sender, EventArgs e)
        {
            // 用户刷新闲置信息
            _intIdle = 0;
            
            // In browse state the sale is reset before the key is handled. In item entry,
            // focus goes back to whichever sale grid is showing.
            if (this._posState==PosOpState.LOOK)
            {
                // In browse state the sale is reset first, which happens for every key, including
                // ones that are ignored later.
                ResetSaleState(false, false);
            }
            else if (this._posState == PosOpState.PLU)
            {
                if (this.plNotouch.Visible)
                {
                    GvSaleFlowNt.Focus();
                }
                else
                {
                    GvSaleFlow.Focus();
                }
            }

            // The key id comes from the Tag of the clicked PictureBox or Label. A sender of any
            // other type, or an empty id, ends the handler.
            string tmpFunKeyId = string.Empty;
            PictureBox picFun = sender as PictureBox;
            if (picFun == null)
            {
                Label labFun = sender as Label;
                if (labFun == null)
                {
                    return;
                }
                tmpFunKeyId = SIString.TryStr(labFun.Tag).Trim();
            }
            else
            {
                tmpFunKeyId = SIString.TryStr(picFun.Tag).Trim();
            }
            if (tmpFunKeyId == string.Empty)
            {
                return;
            }
            t_rm_function tmpFun = null;

            // Every key except "qt" hides the other-functions panel. "qt" opens its own form
            // instead.
            if (tmpFunKeyId.ToLower() != "qt")
            {
                this.plOtherFunc.Visible = false;
            }

            // Digits, dot, enter, backspace and exit are sent as simulated keystrokes to
            // FrmMain_KeyDown with a null sender, so they follow the same path as the physical
            // keyboard.
            switch (tmpFunKeyId.ToLower())
            {
                case "0":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "1":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad1));
                    break;
                case "2":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad2));
                    break;
                case "3":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad3));
                    break;
                case "4":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad4));
                    break;
                case "5":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad5));
                    break;
                case "6":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad6));
                    break;
                case "7":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad7));
                    break;
                case "8":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad8));
                    break;
                case "9":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad9));
                    break;
                case "dot":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Decimal));
                    break;
                case "div":
                    // "div" sends NumPad0 twice, which types "00".
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.NumPad0));
                    break;
                case "enter":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Enter));
                    break;
                case "backspace":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Back));
                    break;
                case "reset":
                    // "reset" only clears the pending input and its display. No key event is
                    // raised.
                    _inputText = string.Empty;
                    this.SetCursorText();
                    this.ShowMessage("取消输入！");
                    break;
                case "exit":
                    FrmMain_KeyDown(null, new KeyEventArgs(Keys.Escape));
                    break;
                // Named keys map to function ids. Most keep their own name, but "send" maps to
                // "giv".
                case "tot":
                    tmpFun = GetKeyFunc("tot");
                    break;
                case "num":
                    tmpFun = GetKeyFunc("num");
                    break;
                case "dct":
                    tmpFun = GetKeyFunc("dct");
                    break;
                case "prc":
                    tmpFun = GetKeyFunc("prc");
                    break;
                case "send":
                    tmpFun = GetKeyFunc("giv");
                    break;
                case "can":
                    tmpFun = GetKeyFunc("can");
                    break;
                case "gdj":
                    tmpFun = GetKeyFunc("gdj");
                    break;
                case "ret":
                    tmpFun = GetKeyFunc("ret");
                    break;
                case "vip":
                    tmpFun = GetKeyFunc("vip");
                    break;
                case "dou":
                    tmpFun = GetKeyFunc("dou");
                    break;
                case "mmo":
                    tmpFun = GetKeyFunc("mmo");
                    break;
                case "tchc":
                    tmpFun = GetKeyFunc("tchc");
                    break;
                case "qt":
                    // The other-functions form cannot be opened while paying. A message is shown
                    // and the handler returns before any function runs.
                    if (_posState == PosOpState.PAY)
                    {
                        ShowMessage(Language.GetString("#0022"));
                        return;
                    }
                    FrmOtherFunc frmOtherFunc = new FrmOtherFunc(this);
                    frmOtherFunc.Show();
                    break;
                default:
                    break;
            }
            // Any key that set no function, including digit and editing keys, is looked up by its
            // own lowercase id. So a function whose id equals the key text also runs after the
            // simulated keystroke.
            if (tmpFun == null && tmpFunKeyId.ToLower() != "qt")
            {
                tmpFun = GetKeyFunc(tmpFunKeyId.ToLower());
            }
            if (tmpFun != null)
            {
                CallKeyFunc(tmpFun);
            }
        }

        /// <summary>
        /// Runs a function chosen from the function list. Any exception from the chosen operation
        /// is caught below and shown in a message box.
        /// </summary>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            try
            {
                // 用户刷新闲置信息
                _intIdle = 0;

                // The function name is the part of the button's Tag before the first space. A Tag
                // of "name extra" gives "name".
                Control ctlFun = sender as ButtonForPos;
                string strFunChinessName = SIString.TryStr(ctlFun.Tag).Split(' ')[0].Replace(" ", "");

                this.plOtherFunc.Visible = false;
                t_rm_function tmpFun = null;
                // Each name either calls an operation on this form directly, or sets tmpFun to a
                // bound function that runs through CallKeyFunc at the end. A name with no case
                // only hides the panel.
                switch (strFunChinessName)
                {
                    case "好友邦会员": VELREVIAVipQuery(); break;
                    case "增值服务": VASQuery(); break;
                    case "租借服务": RentQuery(); break;
                    case "接待": Reception(); break;
                    case "接待记录": Record(); break;
                    case "会员查询":
                        this.VipQuery(); break;
                    case "商品查询": ItemQuery(); break;
                    case "商品促销查询": PromotionPlanQuery(); break;
                    case "交易查询":
                        tmpFun = GetKeyFunc("lok");
                        break;
                    case "收银对账": CashAccount(); break;
                    case "库存查询": StockQuery(false); break;
                    case "项目储值": ValueTend(); break;
                    case "更改仓库": ChangeStock(); break;
                    case "更改密码": ChangePwd(); break;
                    case "数据下载": FunKeyDWN(); break;
                    case "开钱箱": FunKeyOPD(); break;
                    case "会员交易": VipBillQuery(); break;
                    case "自编码":
                        tmpFun = GetKeyFunc("zbm");
                        break;
                    case "非交易":
                        tmpFun = GetKeyFunc("fjy");
                        break;
                    case "切换键盘":
                        // Toggles the input area: when the numeric pad tblNum is showing it
                        // switches to item selection, otherwise to the keyboard.
                        if (tblNum.Visible)
                        {
                            ChangeItemSelect();
                        }
                        else
                        {
                            ChangeKeyBoard();
                        }
                        break;

                    case "计次充值": JiCiRecharge(); break;
                    case "计次消费": JiCiConsume(); break;
                    case "套餐充值": JiCiPackageRecharge(); break;
                    case "套餐退单": JiCiPackageRetOrder(); break;
                    case "蛋糕订货": ChangeCusOrderStatus(); break;
                    case "蛋糕取货":
                        // RetailGlobal.OpenCustOrder picks the customer-order variant of pickup
                        // and deposit handling. The same choice repeats for the three deposit
                        // cases below.
                        if (RetailGlobal.OpenCustOrder)
                        {
                            CusPickUpCustFunc();
                        }
                        else
                        {
                            CusPickUp();
                        }
                        break;
                    case "订金收取":
                        if (RetailGlobal.OpenCustOrder)
                        {
                            DepositCollectCustFunc();
                        }
                        else
                        {
                            DepositCollect();
                        }
                        break;
                    case "订金查询":
                        if (RetailGlobal.OpenCustOrder)
                        {
                            DepositQueryCustFunc();
                        }
                        else
                        {
                            DepositQuery();
                        }
                        break;
                    case "订金返还":
                        if (RetailGlobal.OpenCustOrder)
                        {
                            DepositReturnCustFunc();
                        }
                        else
                        {
                            DepositReturn();
                        }
                        break;
                    case "线上积分订单":
                        OLScoreOrder();
                        break;
                    case "抽奖异常处理":
                        LotteryLoss();
                        break;
                    case "换货":
                        tmpFun = GetKeyFunc("cha");
                        break;
                    case "退货"://退货
                        tmpFun = GetKeyFunc("ret");
                        break;
                    case "取重":
                        // Both weighing entries clear _isOpenCusOrderFlow before weighing starts.
                        _isOpenCusOrderFlow = false;
                        tmpFun = GetKeyFunc("wgt");
                        break;
                    case "连称":
                        _isOpenCusOrderFlow = false;
                        FunKeyContiueWGT();
                        break;
                    case "赠送":
                        tmpFun = GetKeyFunc("giv");
                        break;
                    case "挂账回款": FunKeyGsh(); break;
                    case "外送": FunKeyCSD(); break;
                    case "数据恢复": RecoverySaleData(); break;
                    case "日志查询": LogDataQuery(); break;
                    case "寄存":
                        FunKeyJCModeSelect();
                        // After storage or pickup, when RetailGlobal.SalesCtrlDB is set, the
                        // salesperson is forced to "9999" and SetSaleMan applies it.
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                        break;
                    case "取货":
                        FunKeyJTH();
                        if (RetailGlobal.SalesCtrlDB)
                        {
                            RetailGlobal.SaleMan = "9999";
                            SetSaleMan();
                        }
                        break;
                    case "要货单": FunKeyDm(); break;
                    case "缴款单": FunKeyJK(); break;
                    case "微订单": FunKeyWRD(); break;
                    case "扫码购订单": FunKeySMG(); break;
                    case "外卖单": FunKeyCH(); break;
                    case "预售单": FunKeyPdjFlow(); break;
                    case "核销": FunKeyCAVFlow(); break;
                    case "发票信息": FunKeyRTTFlow(); break;
                    case "绿地会员": FunKeyGaltevoVip(); break;
                    case "电子秤": FunKeyDZC(); break;
                    case "折扣券": FunKeyZKQ(); break;
                    case "商品领取": GiftVipGoods(false); break;
                    case "批次修改": ItemBarCodeModify(CurSaleWay); break;
                    case "赠品领取": GiftVipCumalativeFullGiftGoods(false); break;
                    case "结算":
                        tmpFun = GetKeyFunc("tot");
                        break;
                    case "数量":
                        tmpFun = GetKeyFunc("num");
                        break;
                    case "折扣":
                        tmpFun = GetKeyFunc("dct");
                        break;
                    case "挂单":
                        tmpFun = GetKeyFunc("gdj");
                        break;
                    case "单价":
                        tmpFun = GetKeyFunc("prc");
                        break;
                    case "会员":
                        tmpFun = GetKeyFunc("vip");
                        break;
                    case "营业员":
                        tmpFun = GetKeyFunc("dou");
                        break;
                    case "删除":
                        tmpFun = GetKeyFunc("can");
                        break;
                    case "一键登录": FunKeyLogin(); break;
                    case "网络切换": ChangeNet(); break;
                    case "重启服务": FunReset(); break;
                    case "清零": BalanceQL(); break;
                    case "去皮": BalanceQp(); break;
                    case "调价单": GoToChangeSalePrice("0"); break;
                    case "调货单": GoToChangeSalePrice("1"); break;
                    case "客至功能":
                        // All KeZhi entries pass their own name to KzMemberFactory.KezhiFunc, and
                        // only when EnableNewPayKeZhi is on. Otherwise they do nothing.
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至功能");
                        }
                        break;
                    case "客至会员":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至会员");
                        }
                        break;
                    case "领用券":
                        LeadingCertifiCate();
                        break;
                    case "回到桌面":
                        // Minimises the window unless the local parameter pos/windowskey is "1". A
                        // missing value defaults to "0", which minimises.
                        string tempStr = Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile);
                        if (tempStr != "1")
                        {
                            this.WindowState = FormWindowState.Minimized;
                        }
                        break;
                    case "恢复商品售价":
                        RecoverGoodsSalePrice();
                        break;
                    case "银联卡":
                        {
                            //点击-增值银联卡前先验证增值
                            string msg = string.Empty;

                            // The UnionPay card function needs RetailGlobal.Vafunc18 to be set.
                            // Then the server check must pass, and it can return a reason through
                            // msg. Each failure shows a message and returns before CallKeyFunc.
                            if (string.IsNullOrEmpty(RetailGlobal.Vafunc18))
                            {
                                MessageBox.Show("银联增值功能未注册", RetailGlobal.AppTitle);
                                return;
                            }

                            var res = RetailGlobal.ServerBll.FunCheck18(ref msg);
                            if (res == false)
                            {
                                var msgResult = string.IsNullOrWhiteSpace(msg) ? "增值服务验证不通过。" : string.Format("增值服务验证不通过，原因：{0}", msg);
                                _needSpecial = false;
                                MessageBox.Show(msgResult, RetailGlobal.AppTitle);
                                return;
                            }

                            eShop5POS.Commen.UnionPay unionPay = new Commen.UnionPay();
                            string unionMsg = string.Empty;
                            // If the UnionPay operation fails, its message is shown and the
                            // pending input is cleared.
                            if (!unionPay.Other(ref unionMsg))
                            {
                                ShowMessage(unionMsg);
                                ClearInput();
                                return;
                            }
                        }
                        break;
                    case "助记码": ShowZjmPanel();
                        break;
                    case "客至寄存":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至寄存");
                        }
                        break;
                    case "客至取货":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至取货");
                        }
                        break;
                    case "客至订单自提":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至订单自提");
                        }
                        break;
                    case "客至自提退货":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至自提退货");
                        }
                        break;
                    case "客至测试":
                        if (KzMemberFactory.EnableNewPayKeZhi)
                        {
                            KzMemberFactory.KezhiFunc(this, "客至测试");
                        }
                        break;
                    case "券包销售":
                        CertBagSale();
                        break;
                    case "预包装":
                        PrePackage();
                        break;
                    case "屏幕保护":
                        {
                            // Locking the screen is refused while the sale has lines (break, with
                            // a message) or while paying (return).
                            if (bindingSaleFlow.Count > 0)
                            {
                                this.ShowMessage(Language.GetString("#0360"));
                                break;
                            }
                            if (_posState == PosOpState.PAY)
                            {
                                this.ShowMessage(Language.GetString("#0022"));
                                return;
                            }
                            // When RetailGlobal.IsExitHangBill is on, the cashier's suspended
                            // bills are counted first. Any count above zero blocks locking, and
                            // the number is shown.
                            if (RetailGlobal.IsExitHangBill)
                            {
                                int resultNum = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                                if (resultNum > 0)
                                {
                                    this._needSpecial = false;
                                    MessageBox.Show(string.Format(Language.GetString("#0515"), resultNum), RetailGlobal.AppTitle);
                                    break;
                                }
                            }
                            FrmLoginLock frmLock = new FrmLoginLock();
                            frmLock.LoginParm = "LOCK";
                            // The idle count is reset and the idle timer stopped while the lock
                            // dialog is open. ShowDialog blocks, so the timer restarts only after
                            // the dialog closes.
                            this._intIdle = 0;
                            this.timerIdle.Enabled = false;
                            this._needSpecial = false;
                            frmLock.ShowDialog();
                            this.timerIdle.Enabled = true;                            
                        }
                        break;
                    case "电信商户翼支付":
                        {
                            FrmSYZChoose f = new FrmSYZChoose();
                            f.ShowDialog();
                        }
                        break;
                    case "屏蔽打印":
                        FunKeyVEL();
                        break;
                    case "打印测试":
                        {
                            this.FuncTestPrint();
                        }
                        break;
                }
                // Only cases that set tmpFun reach here. Cases that called an operation directly
                // have already finished.
                if (tmpFun != null)
                {
                    CallKeyFunc(tmpFun);
                }
            }
            catch (Exception ex)
            {
                // _needSpecial is cleared before the message box, the same way as before the other
                // message boxes in this handler.
                _needSpecial = false;
                System.Windows.Forms.MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        #endregion
    }
}
