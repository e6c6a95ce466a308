using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region 触摸屏商品键盘
        private int _bigClsNum = 0;
        private int _smallClsNum = 0;
        private int _xItemNum = 0;
        private int _yItemNum = 0;
        private int _spaceLen = 3;

        /// <summary>
        /// 建大类、小类、商品按钮，显示第一页大类(按 ClsShowType：0 大小类，1 只大类，2 只小类)
        /// </summary>
        public bool InitTouchScreen()
        {
            if (RetailGlobal.ClsShowType != "2")
                _bigClsNum = InitClsLabels(plClsBig, btnClsSmallDown.Width, btnTouchScreenForBigCls_Click);
            if (RetailGlobal.ClsShowType != "1")
            {
                _smallClsNum = InitClsLabels(plClsSmall, btnClsSmallRight.Width, btnTouchScreenForSmallCls_Click);
                // 畅销商品占一格
                if (RetailGlobal.IsDisplayCXItem && _smallClsNum > 0)
                    _smallClsNum--;
            }
            InitTouchScreenForItem();
            if (RetailGlobal.ClsShowType == "2")
                ClsSmallPage(true, true);
            else
                ClsBigPage(true, true);
            return true;
        }

        /// <summary>
        /// 分类栏按面板宽度放满分类标签，返回个数
        /// </summary>
        private int InitClsLabels(PanelEx pl, int width, EventHandler click)
        {
            int num = pl.Width / (width + _spaceLen);
            pl.Controls.Clear();
            for (int i = 0; i < num; i++)
            {
                Label label = new Label();
                label.BackColor = Color.Transparent;
                label.Font = _myClsFont;
                label.ForeColor = Color.FromArgb(73, 76, 79);
                label.Width = width;
                label.Height = pl.Height - 4;
                label.Location = new Point((width + _spaceLen) * i, 2);
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Visible = false;
                label.Click += click;
                label.Paint += btnClsSmallLeft_Paint;
                pl.Controls.Add(label);
            }
            return num;
        }

        /// <summary>
        /// 商品按钮网格(自定义行列或按面板大小)，末两格为上一页、下一页
        /// </summary>
        private bool InitTouchScreenForItem()
        {
            if (RetailGlobal.ItemDefault)
            {
                _xItemNum = plItem.Width / (_myButtonSize.Width + _spaceItemLen);
                _yItemNum = plItem.Height / (_myButtonSize.Height + _spaceItemLen);
            }
            else
            {
                _xItemNum = RetailGlobal.ItemCol;
                _yItemNum = RetailGlobal.ItemRow;
            }
            if (_xItemNum <= 0 || _yItemNum <= 0)
                return false;
            int width = (plItem.Width - _spaceItemLen) / _xItemNum - _spaceItemLen;
            int height = (plItem.Height - _spaceItemLen) / _yItemNum - _spaceItemLen;
            plItem.Controls.Clear();
            for (int y = 0; y < _yItemNum; y++)
            {
                for (int x = 0; x < _xItemNum; x++)
                {
                    ButtonForItem obtn = new ButtonForItem();
                    obtn.Location = new Point(_spaceItemLen + (width + _spaceItemLen) * x, _spaceItemLen + (height + _spaceItemLen) * y);
                    obtn.Width = width;
                    obtn.Height = height;
                    obtn.Font = _myButtonFont;
                    obtn.Click += btnTouchScreenForItem_Click;
                    // 隔行换色
                    obtn.BackColor = (y + 1) % 2 > 0 ? _itemColor : _itemColorOS;
                    obtn.OldBackColor = obtn.BackColor;
                    obtn.IsItem = true;
                    obtn.IsGrass = false;
                    obtn.Visible = false;
                    if (y == _yItemNum - 1 && x >= _xItemNum - 2)
                    {
                        obtn.Visible = true;
                        obtn.MyText = x == _xItemNum - 1 ? ">" : "<";
                        obtn.Tag = x == _xItemNum - 1 ? "Item&NextPage" : "Item&PriorPage";
                    }
                    plItem.Controls.Add(obtn);
                }
            }
            return true;
        }

        /// <summary>
        /// 分类标签显示一页分类；小类(只大类时为大类)栏先放畅销商品、组合商品
        /// </summary>
        private bool SetTouchScreen(PanelEx myPl, DataTable itemDt, string colForNo, string colForName)
        {
            if (itemDt == null || itemDt.Rows.Count == 0 || myPl.Controls.Count <= 0)
                return false;
            int rowIndex = 0;
            string specialPanel = RetailGlobal.ClsShowType == "1" ? "plClsBig" : "plClsSmall";
            if (myPl.Name.Equals(specialPanel))
            {
                if (RetailGlobal.IsDisplayCXItem)
                    SetClsLabel(myPl.Controls[rowIndex++] as Label, "畅销商品", "Hot", Color.FromArgb(255, 153, 0));
                if (RetailGlobal.IsDisplayZHItem && rowIndex < myPl.Controls.Count)
                    SetClsLabel(myPl.Controls[rowIndex++] as Label, "组合商品", "ZH", Color.FromArgb(0, 153, 255));
            }
            for (int i = rowIndex; i < myPl.Controls.Count; i++)
            {
                Label lb = myPl.Controls[i] as Label;
                if (lb == null)
                    continue;
                if (i - rowIndex < itemDt.Rows.Count)
                    SetClsLabel(lb, SIString.TryStr(itemDt.Rows[i - rowIndex][colForName]).Trim(), SIString.TryStr(itemDt.Rows[i - rowIndex][colForNo]).Trim(), Color.FromArgb(73, 76, 79));
                else
                {
                    lb.Text = string.Empty;
                    lb.Tag = null;
                    lb.Visible = false;
                }
            }
            return true;
        }

        private static void SetClsLabel(Label lb, string text, string tag, Color foreColor)
        {
            lb.Text = text;
            lb.Tag = tag;
            lb.ForeColor = foreColor;
            lb.Visible = true;
        }

        /// <summary>
        /// 大类翻页，选中本页第一个大类
        /// </summary>
        private bool ClsBigPage(bool isNextPage, bool isFirst)
        {
            string lastTag = string.Empty;
            if (!isFirst)
            {
                Label panelButton = GetPanelButton(plClsBig, isNextPage);
                if (panelButton == null && plClsBig.Controls.Count > 0)
                    panelButton = plClsBig.Controls[plClsBig.Controls.Count - 1] as Label;
                if (panelButton == null || panelButton.Tag == null)
                    return false;
                lastTag = SIString.TryStr(panelButton.Tag).Trim();
            }
            if (!SetTouchScreen(plClsBig, RetailGlobal.Bll.GetBigClsPage(lastTag, _bigClsNum, isNextPage), "item_clsno", "item_clsname") || plClsBig.Controls.Count <= 0)
                return false;
            if (SIString.TryStr(plClsBig.Controls[0].Tag).Trim() == string.Empty)
                return false;
            btnTouchScreenForBigCls_Click(plClsBig.Controls[0] as Label, null);
            return false;
        }

        /// <summary>
        /// 当前大类下的小类翻页，选中第一个非畅销/组合的小类
        /// </summary>
        private bool ClsSmallPage(bool isNextPage, bool isFirst)
        {
            string lastTag = string.Empty;
            if (!isFirst)
            {
                Label panelButton = GetPanelButton(plClsSmall, isNextPage);
                if (panelButton == null && plClsSmall.Controls.Count > 0)
                    panelButton = plClsSmall.Controls[plClsSmall.Controls.Count - 1] as Label;
                if (panelButton == null || panelButton.Tag == null)
                    return false;
                lastTag = SIString.TryStr(panelButton.Tag).Trim();
            }
            DataTable clsPage = RetailGlobal.Bll.GetClsPage(SIString.TryStr(plClsBig.Tag).Trim(), lastTag, _smallClsNum, isNextPage);
            if (!SetTouchScreen(plClsSmall, clsPage, "item_clsno", "item_clsname") || plClsSmall.Controls.Count <= 0)
                return false;
            int index = 0;
            string tag = string.Empty;
            for (; index < plClsSmall.Controls.Count; index++)
            {
                tag = SIString.TryStr(plClsSmall.Controls[index].Tag).Trim();
                if (tag != "Hot" && tag != "ZH")
                    break;
            }
            index = Math.Min(index, plClsSmall.Controls.Count - 1);
            if (tag == string.Empty)
                return false;
            btnTouchScreenForSmallCls_Click(plClsSmall.Controls[index] as Label, null);
            return false;
        }

        /// <summary>
        /// 商品翻页：dtFlag 1 为助记码检索结果，2 为所选分类的商品
        /// </summary>
        private bool ItemPage(bool isNextPage, bool isFirst, int dtFlag)
        {
            string clsId = SIString.TryStr(RetailGlobal.ClsShowType == "1" ? plClsBig.Tag : plClsSmall.Tag).Trim();
            string lastTag = string.Empty;
            if (!isFirst)
            {
                ButtonForItem btnTmp = GetPanelButtonForItem(plItem, isNextPage);
                if (btnTmp == null && plItem.Controls.Count > 2)
                    btnTmp = plItem.Controls[plItem.Controls.Count - 3] as ButtonForItem;
                if (btnTmp == null || btnTmp.Tag == null)
                    return false;
                lastTag = SIString.TryStr(btnTmp.Tag).Trim();
            }
            int pageSize = _xItemNum * _yItemNum - 2;
            DataTable dt;
            if (dtFlag == 1)
            {
                dt = RetailGlobal.Bll.GetDataItemByZJM(_strItemRem.Trim(), lastTag, pageSize, isNextPage);
                SetTouchScreenForItem(plItem, dt, "item_no", "item_name", RetailGlobal.Bll.GetDataItemByZJMCount(_strItemRem.Trim()));
            }
            else
            {
                dt = RetailGlobal.Bll.GetItemPage(clsId, lastTag, pageSize, isNextPage);
                SetTouchScreenForItem(plItem, dt, "item_no", RetailGlobal.IsShowItemSub ? "item_subname" : "item_name", RetailGlobal.Bll.GetClsItemCount(clsId));
            }
            // 首页无商品时清空网格(翻页到头时保留当前页)
            if (lastTag == string.Empty && dt.Rows.Count == 0)
            {
                ClearItemButtons(plItem);
            }
            return false;
        }

        /// <summary>
        /// 组合商品(键盘模式右侧)翻页
        /// </summary>
        private bool ItemCxPage(bool isNextPage, bool isFirst)
        {
            string lastTag = string.Empty;
            if (!isFirst)
            {
                ButtonForItem btnTmp = GetPanelButtonForItem(plItemPredict, isNextPage);
                if (btnTmp == null && plItemPredict.Controls.Count > 2)
                    btnTmp = plItemPredict.Controls[plItemPredict.Controls.Count - 3] as ButtonForItem;
                if (btnTmp == null || btnTmp.Tag == null)
                    return false;
                lastTag = SIString.TryStr(btnTmp.Tag).Trim();
            }
            DataTable dt = RetailGlobal.Bll.GetItemPage("ZH", lastTag, _xItemCxNum * _yItemCxNum - 2, isNextPage);
            SetTouchScreenForItem(plItemPredict, dt, "item_no", "item_name", RetailGlobal.Bll.GetClsItemCount("ZH"));
            if (lastTag == string.Empty && dt.Rows.Count == 0)
            {
                ClearItemButtons(plItemPredict);
            }
            return true;
        }

        /// <summary>
        /// 清空商品按钮，并隐藏翻页按钮
        /// </summary>
        private static void ClearItemButtons(PanelEx pl)
        {
            for (int i = 0; i < pl.Controls.Count; i++)
            {
                ButtonForItem l = pl.Controls[i] as ButtonForItem;
                if (l == null)
                    continue;
                l.IsGrass = false;
                if (i < pl.Controls.Count - 2)
                {
                    l.MyText = string.Empty;
                    l.Tag = null;
                }
                l.Visible = false;
            }
        }

        /// <summary>
        /// 盘点状态：显示盘点单信息
        /// </summary>
        private void InitUI(bool isPD)
        {
            lbPdNo.Text = isPD ? _checkNo.sheet_no : string.Empty;
            lbPdStm.Text = isPD ? _checkNo.branch_name : string.Empty;
            lbPdRange.Text = isPD ? _checkNo.oper_range_name : string.Empty;
            lbPdCls.Text = isPD ? _checkNo.check_cls : string.Empty;
            lbPdNoNt.Text = lbPdNo.Text;
            lbPdStmNt.Text = lbPdStm.Text;
            lbPdRangeNt.Text = lbPdRange.Text;
            lbPdClsNt.Text = lbPdCls.Text;
            // 盘点信息放在上一单信息的位置
            Control[,] pairs =
            {
                { lbPdNoTips, lbLastSheet }, { lbPdNo, lbLastSheetText }, { lbPdStmTips, lbVipNameTips }, { lbPdStm, lbVipName },
                { lbPdRangeTips, lbSaleManTips }, { lbPdRange, lbSaleMan }, { lbPdClsTips, lbFoodCardTips }, { lbPdCls, lblRemainNum }
            };
            for (int i = 0; i < pairs.GetLength(0); i++)
            {
                pairs[i, 0].Location = isPD ? pairs[i, 1].Location : new Point(9000, pairs[i, 0].Top);
                pairs[i, 0].Visible = isPD;
                pairs[i, 0].BringToFront();
            }
            ShowMessage(isPD ? "盘点单：" + lbPdNo.Text : string.Empty);
        }
        #endregion
    }
}
