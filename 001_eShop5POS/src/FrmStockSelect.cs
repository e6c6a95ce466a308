/*
 * Shows a borderless modal picker that lists warehouses as a paged grid of 14 tiles, four per row,
 * and reports the code and name the user picks. Load turns the supplied table into key/value
 * pairs, and BindData fills the tiles for the current page and highlights the one matching
 * RetailGlobal.StoreNo. Mouse clicks, letter keys, arrow keys and Tab all end in btn_Click, which
 * either turns the page or calls SelectPayBtn to set SelectedItem; turning the page clears the
 * selection. Enter and Cancel both copy SelectedItem into StockNO and StockName through
 * selectStockName, and then set DialogResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    partial class FrmStockSelect : FrmBase
    {
        /// <summary>
        /// Rows supplied by the caller; Load reads the branch_no and branch_name columns of every
        /// row.
        /// </summary>
        DataTable dtSource;
        public FrmStockSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This overload supplies the table that the Load handler walks, so it is the one to use
        /// when the form will be shown.
        /// </summary>
        public FrmStockSelect(DataTable dt)
        {
            InitializeComponent();
            dtSource = dt;
        }

        /// <summary>
        /// get/set: 返回选择的值
        /// </summary>
        public KeyValuePair<string> SelectedItem { get; set; }
               
        /// <summary>
        /// The decimal cast avoids integer division. For example, 30 items give Ceiling(30/14) = 3
        /// pages, so page index 1 has a next page (2 &lt; 3) and page index 2 does not.
        /// </summary>
        private bool HasNextPage { get { return (_pageIndex + 1) < Math.Ceiling((decimal)_total / _pageSize); } }
        private bool HasPreviousPage { get { return _pageIndex > 0; } }        
        /// <summary>
        /// Zero-based page number. It only changes in btn_Click, and the page buttons are visible
        /// only when a move in that direction is possible.
        /// </summary>
        private int _pageIndex;
        private int _total;
        /// <summary>
        /// Matches the 14 tiles btn1 to btn14. For example, page 2 of 30 items skips 28 and takes
        /// 2.
        /// </summary>
        private int _pageSize = 14;
        private List<KeyValuePair<string>> _dataSource;
        public List<KeyValuePair<string>> DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }
        /// <summary>
        /// get: 返回当前页数据
        /// ps:
        /// 通过skip、 take 实现分页数据显示功能
        /// </summary>
        private List<KeyValuePair<string>> CurPageData { get { return DataSource.Skip(_pageIndex * _pageSize).Take(_pageSize).ToList(); } }

        /// <summary>
        /// Set only by selectStockName, so it stays null until Enter or Cancel has run.
        /// </summary>
        private string _stockNo;
        /// <summary>
        /// get: 返回选择的仓库编号
        /// </summary>
        public string StockNO { get { return _stockNo; } }
        private string _stockName;
        /// <summary>
        /// get: 返回选择的仓库名称
        /// </summary>
        public string StockName { get { return _stockName; } }

        private void FrmStockSelect_Load(object sender, EventArgs e)
        {            
            _dataSource = new List<KeyValuePair<string>>();
            foreach (System.Data.DataRow item in dtSource.Rows)
            {
                _dataSource.Add(new KeyValuePair<string>()
                {
                    key = item["branch_no"].ToString(),
                    value = item["branch_name"].ToString()
                });
            }
            // Taken once here, so the paging flags reflect the list as it was when the form
            // loaded.
            _total = DataSource.Count;
            BindData();
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        public void BindData()
        {
            // The string indexer finds a child by its Name. Tiles are filled in order btn1, btn2
            // and so on, so on-screen position equals list position within the page.
            var con = plSaleMan.Controls;
            int i = 1;
            foreach (var item in CurPageData)
            {
                var lb = con["btn" + i] as SmartLabel;
                if (lb == null || lb.Name == "btnPageUp" || lb.Name == "btnPageDown" ||lb.Name== "btn_Enter"||lb.Name=="btn_Cancel")
                    continue;
                lb.Text = item.key;
                lb.NextLineTxt = item.value;
                // The Tag holds the key so that DirectKey, TabKey and SelectPayBtn can map a
                // selection back to its tile.
                lb.Tag = string.Format("{0}", item.key);
                // Highlights and reports the tile whose key equals the current store number, so a
                // page that contains it opens with it already selected.
                if (RetailGlobal.StoreNo==item.key)
                {
                    SelectPayBtn(lb.Name);
                    lblStockInfo.Text = "["+item.key + "]" + item.value;
                }                
                lb.Visible = true;
                i++;
            }

            // Hides the tiles left over after the last item. The panel has 18 children (14 tiles,
            // 2 page buttons, the title and the footer), so the bound is 16; btn15 and btn16 do
            // not exist and are skipped.
            for (; i <= con.Count - 2; i++)
            {
                if (con["btn" + i] == null)
                    continue;
                con["btn" + i].Visible = false;
            }
            // Both page buttons are hidden first and then shown only in a direction the paging
            // flags allow.
            con["btnPageUp"].Visible = false;
            con["btnPageDown"].Visible = false;
            if (HasPreviousPage)
                con["btnPageUp"].Visible = true;
            if (HasNextPage)
                con["btnPageDown"].Visible = true;
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control gets them.
        /// </summary>
        private void FrmStockSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    this.btn_Cancel_Click(null, null);
                    break;
                case Keys.Enter:
                    this.btn_Enter_Click(null,null);
                    break;
                // The designer labels btn1 to btn14 with the letters a to n, so O to R match none
                // of the tiles.
                case Keys.A:
                case Keys.B:
                case Keys.C:
                case Keys.D:
                case Keys.E:
                case Keys.F:
                case Keys.G:
                case Keys.H:
                case Keys.I:
                case Keys.J:
                case Keys.K:
                case Keys.L:
                case Keys.M:
                case Keys.N:
                case Keys.O:
                case Keys.P:
                case Keys.Q:
                case Keys.R:
                    AlphaKey(e.KeyCode.ToString());
                    break;
                case Keys.F2:
                    if (HasPreviousPage)
                        btn_Click(plSaleMan.Controls["btnPageUp"], null);
                    break;
                case Keys.F3:
                    if (HasNextPage)
                        btn_Click(plSaleMan.Controls["btnPageDown"], null);
                    break;
                case Keys.Up:
                    DirectKey("up");
                    break;
                case Keys.Down:
                    DirectKey("down");
                    break;
                case Keys.Left:
                    DirectKey("left");
                    break;
                case Keys.Right:
                    DirectKey("right");
                    break;
            }
        }
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Returning false without calling the base method stops Tab from moving focus between
            // controls; TabKey moves the tile selection instead.
            if (keyData == Keys.Tab)
            {
                TabKey();
                return false;
            }

            return base.ProcessDialogKey(keyData);
        }

        private void btn_Click(object sender, EventArgs e)
        {
            SmartLabel lb = sender as SmartLabel;
            // Hidden tiles still receive key-driven calls, so they are ignored here.
            if (!lb.Visible)
                return;
            var btnNAme = lb.Name;
            if (btnNAme == "btnPageUp" || btnNAme == "btnPageDown")
            {
                if (!HasPreviousPage && !HasNextPage)
                    return;
                // After moving, the selection is cleared and the tiles are rebound. BindData then
                // reselects the current store's tile if it is on the new page.
                _pageIndex = btnNAme == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                SelectedItem = null;
                clearSelectBtn();
                BindData();
                return;
            }
            // Any other tile simply becomes the selection; the dialog is not closed.
            SelectPayBtn(btnNAme);
        }

        /// <summary>
        /// 首字母搜索处理
        /// </summary>
        /// <param name="alpha"></param>
        private void AlphaKey(string alpha)
        {
            // The key name, such as "C", is compared with the tile letter without regard to case,
            // and the first visible match is clicked.
            var topText = alpha.ToLower();
            var con = plSaleMan.Controls;
            foreach (var item in con)
            {
                var lb = item as SmartLabel;
                if (lb == null || !lb.Visible)
                    continue;
                if (topText.Equals(lb.TopRightText.ToLower()))
                {
                    btn_Click(lb, null);
                    break;
                }
            }
        }
        /// <summary>
        /// 方向键处理
        /// </summary>
        /// <param name="direct"></param>
        private void DirectKey(string direct)
        {
            // When nothing is selected, or the selected key is not on this page, movement starts
            // from btn1. For example, pressing Right with no selection picks btn2.
            int index = 1, _index = 1;
            if (SelectedItem != null)
            {
                var value = string.Format("{0}", SelectedItem.key);
                if (value == null)
                    return;
                var con = plSaleMan.Controls;
                string btnName = "";
                foreach (var item in con)
                {
                    var lb = item as SmartLabel;
                    if (lb == null)
                        continue;
                    // The page buttons get no Tag in this code, so only bound tiles can match.
                    if (lb.Tag == null)
                        continue;
                    if (lb.Tag.ToString() == value)
                    {
                        btnName = lb.Name;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(btnName))
                {
                    // Takes the tile number from the text after "btn", for example "btn11" gives
                    // 11.
                    index = short.Parse(btnName.Substring(3));
                }
            }
            int length = CurPageData.Count;
            switch (direct)
            {
                // Moving up from the top row wraps to the same column in the bottom row. With 14
                // tiles, length % 4 = 2: btn2 goes to 2 + 12 = btn14, while btn3 has no tile below
                // row three and goes to 12 - 4 + 3 = btn11.
                case "up": _index = index-4 > 0 ? index - 4 : (index != 4 && index <= (length % 4) ? (index + 4 * (int)Math.Floor(length / 4d)) : (int)Math.Floor(length / 4d)*4-4+index); break;
                case "down":
                    // Moving down past the end wraps to the top row in the same column. With 14
                    // tiles, btn11 gives 15 > 14, so it goes to 11 % 4 = btn3.
                    _index = index + 4 <= length ? index + 4 : (index % 4 == 0 ? 4 : index % 4);
                    break;
                case "left":
                    _index = index - 1 >= 1 ? index - 1 : length; break;
                case "right":
                    _index = index + 1 <= length ? index + 1 : 1; break;
            }
            // This bounds check and the visibility check keep a wrapped index that points at an
            // empty or hidden tile from being clicked.
            if (_index >= 1 && _index <= 14)
            {
                var con = plSaleMan.Controls;
                var lb = con["btn" + _index] as SmartLabel;
                if (lb != null && lb.Visible)
                {
                    btn_Click(lb, null);
                }
            }
        }
        /// <summary>
        /// Tab键处理
        /// </summary>
        private void TabKey()
        {
            int index = 1;
            if (SelectedItem != null)
            {
                var value = string.Format("{0}", SelectedItem.key);
                if (value == null)
                    return;
                var con = plSaleMan.Controls;
                string btnName = "";
                foreach (var item in con)
                {
                    var lb = item as SmartLabel;
                    if (lb == null)
                        continue;
                    if (lb.Tag == null)
                        continue;
                    if (lb.Tag.ToString() == value)
                    {
                        btnName = lb.Name;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(btnName))
                {
                    int length = CurPageData.Count;
                    // Moves to the next tile and wraps after the last one on the page. With 14
                    // tiles, btn14 goes to btn1.
                    var i = short.Parse(btnName.Substring(3)) + 1;
                    if (i > length)
                        i = 1;
                    index = i;
                }
            }
            if (index >= 1 && index <= 14)
            {
                var con = plSaleMan.Controls;
                var lb = con["btn" + index];
                if (lb != null && lb.Visible)
                {
                    btn_Click(lb, null);
                }
            }
        }
        /// <summary>
        /// set: 默认返回按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Enter_Click(object sender, EventArgs e)
        {
            selectStockName();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// set: 取消按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            // This also runs on cancel, so StockNO and StockName are filled even when the dialog
            // returns Cancel.
            selectStockName();
            DialogResult = DialogResult.Cancel;
        }     

        /// <summary>
        /// 清空选定的按钮状态，通常在自定分页时需要调用
        /// </summary>
        private void clearSelectBtn()
        {
            var con = plSaleMan.Controls;
            foreach (var item in con)
            {
                var lb = item as SmartLabel;
                // Stops at the first selected tile, because SelectPayBtn clears before it sets and
                // so at most one tile is selected at a time.
                if (lb != null && lb.Selected)
                {
                    lb.Selected = false;
                    break;
                }
            }
        }

        /// <summary>
        /// 设置选中的仓库按钮
        /// </summary>
        /// <param name="btnName"></param>
        private void SelectPayBtn(string btnName)
        {
            var con = plSaleMan.Controls;
            clearSelectBtn();
            // The name must be a bound tile: both the control and its Tag are used without a null
            // check.
            var lb = con[btnName] as SmartLabel;
            lb.Selected = true;
            var str = lb.Tag.ToString().Split('|');
            if (str.Length >= 1)
                SelectedItem = new KeyValuePair<string>() { key = str[0], value = lb.NextLineTxt };
            else
                SelectedItem = null;
        }

        public void selectStockName()
        {
            if (SelectedItem == null)
            {
                // With no selection the result falls back to the same code and name the designer
                // shows as placeholders.
                _stockNo = "000101";
                _stockName = "默认仓库";
            }
            else if (SelectedItem != null)
            {
                _stockNo = SelectedItem.key;
                _stockName = SelectedItem.value;
            }
        }

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {
            // Border widths are left 0, top 1, right 1 and bottom 0. Only the top edge is gray
            // (0x99 matches the designer's 153), so the footer shows a single divider line.
            ControlPaint.DrawBorder(e.Graphics, plFooter.ClientRectangle, Color.Transparent, 0, ButtonBorderStyle.Solid, Color.FromArgb(0x99, 0x99, 0x99), 1, ButtonBorderStyle.Solid, Color.Transparent, 1, ButtonBorderStyle.Solid, Color.Transparent, 0, ButtonBorderStyle.Solid);
        }

        private FrmMask _frmMask = null;
        private void FrmStockSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When a mask form is held, closing this dialog closes it too.
            if (_frmMask != null)
                _frmMask.Close();
        }
    }
}
