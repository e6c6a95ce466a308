/*
 * Shows return reasons from the "RT" base codes as pages of up to 14 selectable labels and hands
 * back the chosen reason and a payment-way code. FrmReturnMemo_Load fills the list, and BindData
 * writes the current page onto btn1 to btn14 and selects btn1. Mouse clicks, arrow keys, Tab and
 * letter keys all end in btn_Click, which either changes page or calls SelectBtn to update
 * SelectedItem. Buttons are matched back to list items only by their Tag text, which equals the
 * item's value. OK or Return copies the selection into ReturnMemo and PayWay and sets DialogResult
 * to OK.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using eShop5POS.MODEL;
using EVMETOR.Common;
namespace eShop5POS
{
    public partial class FrmReturnMemo : FrmBase
    {

        #region 变量
        private System.Data.DataTable dtSource;
        /// <summary>
        /// Zero-based page number; CurPageData and both paging properties derive from it.
        /// </summary>
        private int _pageIndex = 0;
        /// <summary>
        /// Item count captured once in FrmReturnMemo_Load; paging uses it rather than
        /// DataSource.Count.
        /// </summary>
        private int _total = 0;
        private List<KeyValuePair<String>> _dataSource = null;
        private String _returnMemo = "";
        private String _payway = "";
        private FrmMask _frmMask = null;
        /// <summary>
        /// Equals the number of btnN labels in panel1, so a full page fills btn1 to btn14.
        /// </summary>
        private int _pageSize = 14; //每页显示14条数据
        #endregion

        #region 属性
        public String ReturnMemo
        {
            get
            {
                return _returnMemo;
            }
        }

        public String PayWay
        {
            get
            {
                return _payway;
            }
        }

        public KeyValuePair<String> SelectedItem
        {
            get;
            set;

        }
        private bool HasNextPage
        {
            get
            {
                // Compares the next page number with the page count rounded up. Example: 20 items
                // give ceil(20/14) = 2 pages, so page 0 has a next page (1 < 2) and page 1 does
                // not.
                return _pageIndex + 1 < Math.Ceiling(Convert.ToDecimal(_total) / Convert.ToDecimal(_pageSize));
            }
        }
        private bool HasPreviousPage
        {
            get
            {
                return _pageIndex > 0;
            }
        }
        public List<KeyValuePair<String>> DataSource
        {
            set
            {
                _dataSource = value;
            }
            get
            {
                return _dataSource;
            }
        }

        /// <summary>
        /// Builds a new list on every read. Example: with 20 items on page 1 it skips 14 and
        /// returns the last 6.
        /// </summary>
        private List<KeyValuePair<String>> CurPageData
        {
            get
            {
                return this.DataSource.Skip(_pageIndex * _pageSize).Take(_pageSize).ToList();
            }
        }
        #endregion

        #region 初始化
        public FrmReturnMemo()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Clears only the first selected label found, which is enough because SelectBtn clears
        /// before setting and keeps at most one selected.
        /// </summary>
        private void clearSelectBtn()
        {
            foreach (Control ctrl in this.panel1.Controls)
            {
                if (ctrl is SmartLabel && ((SmartLabel)ctrl).Selected)
                {
                    ((SmartLabel)ctrl).Selected = false;
                    break;
                }
            }

        }

        /// <summary>
        /// Looks the button up by name in panel1 and reads its Tag, so it must run after BindData
        /// has set that Tag. The key is the Tag text before the first '|' and the value is the
        /// whole Tag.
        /// </summary>
        private void SelectBtn(String btnName)
        {
            var collection = this.panel1.Controls;

            clearSelectBtn();
            SmartLabel selectBtn = collection[btnName] as SmartLabel;
            selectBtn.Selected = true;
            String[] dataStr = selectBtn.Tag.ToString().Split('|');
            if (dataStr.Length >= 1)
            {
                this.SelectedItem = new KeyValuePair<String>()
                {
                    key = dataStr[0],
                    value = selectBtn.Tag.ToString()
                };
            }
            else
            {
                this.SelectedItem = null;
            }

        }

        /// <summary>
        /// Fills buttons in order, starting at btn1. Buttons past the page's items are hidden, and
        /// the paging buttons show only when there is a page in that direction.
        /// </summary>
        public void BindData()
        {
            var collection = panel1.Controls;
            int index = 1;
            // index counts only filled buttons, so the item in position n lands on "btn" + n.
            foreach (var item in CurPageData)
            {
                var btnObj = collection["btn" + index] as SmartLabel;
                if (btnObj == null)
                    continue;
                switch (btnObj.Name)
                {
                    case "btnPageUp":
                    case "btnPageDown":
                    case "btn_Enter":
                    case "btn_Cancel":
                        continue;
                }
                btnObj.Text = item.value;
                btnObj.Tag = String.Format("{0}", item.value);

                // The first item of every page becomes the selection, so after paging something is
                // always selected when the page has items.
                if (index == 1)
                {
                    SelectBtn("btn1");
                }
                btnObj.Visible = true;
                index++;
            }
            // panel1 holds 17 controls, so the loop runs up to 15 and covers btn14; names with no
            // button return null and are skipped. Example: a page with 5 items hides btn6 to
            // btn14.
            for (int i = index; i <= collection.Count - 2; i++)
            {
                if (collection["btn" + i] != null)
                    collection["btn" + i].Visible = false;
            }
            collection["btnPageUp"].Visible = false;
            collection["btnPageDown"].Visible = false;
            if (HasPreviousPage)
            {
                collection["btnPageUp"].Visible = true;
            }
            if (HasNextPage)
            {
                collection["btnPageDown"].Visible = true;
            }
        }
        #endregion

        #region 事件处理
        private void FrmReturnMemo_Load(object sender, EventArgs e)
        {
            // Reloads the list on each Load, then sets _total before BindData so the paging
            // properties see the right count.
            _dataSource = new List<KeyValuePair<string>>();
            List<MODEL.t_bd_base_code> rmInfoList = RetailGlobal.Bll.GetCodeInfo("RT");
            foreach (var item in rmInfoList)
            {
                _dataSource.Add(new KeyValuePair<string>()
                {
                    key = item.code_id,
                    value = item.code_name
                });
            }
            _total = this.DataSource.Count;
            BindData();

            lbPayway.Visible = false;
            combPayway.Visible = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // If an item is selected but its value is empty, the dialog stays open. With no
            // selection it goes on, and _returnMemo keeps its previous value.
            if (SelectedItem != null)
            {
                _returnMemo = SelectedItem.value;
                if (String.IsNullOrEmpty(_returnMemo))
                    return;

            }
            if (combPayway != null && combPayway.Text.Length > 0)
            {
                // Takes the code from text shaped like "[code]name": splitting on ']' leaves
                // "[code" and Substring(1) drops the bracket. Example: "[CRD]Card" gives "CRD".
                // Empty text gives "RMB".
                String[] str = combPayway.Text.Split(']');
                _payway = "RMB";
                if (str.Length > 0)
                {

                    _payway = str[0].Substring(1);
                }
            }
            else
            {
                _payway = "RMB";
            }

            // Setting DialogResult closes the form when it is shown as a dialog.
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            var obj = sender as SmartLabel;
            // Key handlers call this directly, so hidden buttons are ignored here as well.
            if (!obj.Visible)
                return;

            switch (obj.Name)
            {
                case "btnPageUp":
                case "btnPageDown":
                    // This checks only that some other page exists, not which direction. The move
                    // stays in range because each paging button is visible only when its direction
                    // is valid, and F2 and F3 check their own direction first.
                    if (this.HasPreviousPage || this.HasNextPage)
                    {
                        _pageIndex = (obj.Name == "btnPageUp") ? (_pageIndex - 1) : (_pageIndex + 1);
                        this.SelectedItem = null;
                        clearSelectBtn();
                        BindData();
                    }
                    break;

                default:
                    SelectBtn(obj.Name);
                    break;
            }
        }

        /// <summary>
        /// Reaches the form before the focused control because KeyPreview is set in the designer.
        /// Every path ends in btn_Click or in the OK or Cancel handler.
        /// </summary>
        private void FrmReturnMemo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    btnOk_Click(null, null);
                    break;
                case Keys.Escape:
                    btnCancel_Click(null, null);
                    break;
                case Keys.F2:
                    if (HasPreviousPage)
                        this.btn_Click(this.panel1.Controls["btnPageUp"], null);
                    break;
                case Keys.F3:
                    if (HasNextPage)
                        this.btn_Click(this.panel1.Controls["btnPageDown"], null);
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
                    // Matches the letter against each visible label's TopRightText (a to n). O to
                    // R match no label here and change nothing.
                    AlphaKey(e.KeyCode.ToString());
                    break;
                default:
                    return;
            }
        }

        private void AlphaKey(String alpha)
        {
            String lowerChar = alpha.ToLower();
            var collection = this.panel1.Controls;
            foreach (var ctrl in collection)
            {
                var btn = ctrl as SmartLabel;
                if (btn != null && btn.Visible && lowerChar.Equals(btn.TopRightText.ToLower()))
                {
                    this.btn_Click(btn, null);
                    break;
                }
            }
        }

        /// <summary>
        /// Tab is taken over to move the selection. The base handling, which would move focus, is
        /// not called.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Tab)
            {
                TabKey();
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Treats the buttons as a grid four wide (btn1 to btn4 form the top row) and moves the
        /// selection with wrap-around. If nothing is selected, it starts from btn1.
        /// </summary>
        private void DirectKey(String direct)
        {
            int curIndex = 1;


            //判断当前popup的值所属于哪行        
            if (SelectedItem != null)
            {
                String str = String.Format("{0}", this.SelectedItem.value);
                if (str != null)
                {
                    var collection = this.panel1.Controls;
                    String key = "";
                    foreach (var c in collection)
                    {
                        SmartLabel b = c as SmartLabel;

                        // Finds the current button by comparing Tag text with the selected value.
                        // If two reasons share a name, the first match in panel1's control order
                        // wins.
                        if (b.Tag != null && b.Tag.ToString() == str)
                        {
                            key = b.Name;
                            break;
                        }
                    }
                    // Reads the number after "btn" to get the current grid position.
                    if (!String.IsNullOrEmpty(key)) curIndex = Int16.Parse(key.Substring(3));

                }
            }


            var dataCount = this.CurPageData.Count;
            int newIndex = 1;
            SmartLabel obj;


            switch (direct)
            {
                case "up":
                    // Moving up from the top row wraps to the bottom of the same column. Example
                    // with 14 items: btn2 lies inside the short last row (2 <= 14 % 4 = 2), so it
                    // goes to 2 + 12 = btn14. btn3 does not, so it goes to the last full row, 12 -
                    // 4 + 3 = btn11.
                    if (curIndex - 4 > 0)
                    {
                        newIndex = curIndex - 4;
                    }
                    else if (curIndex != 4 && curIndex <= dataCount % 4)
                    {
                        newIndex = curIndex + 4 * (int)Math.Floor(dataCount / 4.0);
                    }
                    else
                    {
                        newIndex = (int)Math.Floor(dataCount / 4.0) * 4 - 4 + curIndex;
                    }

                    break;
                case "down":
                    // Moving down past the last item wraps to the top row of the same column.
                    // Example with 14 items: btn11 gives 15 > 14, then 11 % 4 = 3, so btn3. A
                    // remainder of 0 means column 4.
                    if (curIndex + 4 > dataCount)
                    {
                        if (curIndex % 4 == 0) newIndex = 4;
                        else newIndex = curIndex % 4;
                    }
                    else
                    {
                        newIndex = curIndex + 4;
                    }
                    break;
                case "left":
                    // Left and right step through the page in linear order, wrapping between btn1
                    // and the last filled button.
                    newIndex = (curIndex - 1 >= 1) ? (curIndex - 1) : dataCount;
                    break;
                case "right":
                    newIndex = (curIndex + 1 <= dataCount) ? (curIndex + 1) : 1;
                    break;
            }

            // Moves only onto an existing visible button; anything else leaves the selection
            // unchanged.
            if (newIndex >= 1 && newIndex <= 18)
            {
                obj = this.panel1.Controls["btn" + newIndex] as SmartLabel;
                if (obj != null && obj.Visible)
                {
                    btn_Click(obj, null);
                }
            }

        }



        private void TabKey()
        {
            var curIndex = 1;


            //判断当前popup的值所属于哪行        
            if (SelectedItem != null)
            {
                String str = String.Format("{0}", this.SelectedItem.value);
                if (str != null)
                {
                    var collection = this.panel1.Controls;
                    String key = "";
                    foreach (var c in collection)
                    {
                        SmartLabel b = c as SmartLabel;

                        if (b.Tag != null && b.Tag.ToString() == str)
                        {
                            key = b.Name;
                            break;
                        }
                    }
                    if (!String.IsNullOrEmpty(key))
                    {
                        int dataCount = this.CurPageData.Count;
                        int lastKey = Int16.Parse(key.Substring(3));
                        int newKey = lastKey + 1;
                        // Steps to the next filled button, wrapping past the last one to btn1.
                        // Example: btn14 on a full page goes to btn1.
                        if (newKey > dataCount) newKey = 1;
                        curIndex = newKey;
                    }

                }
            }


            if (curIndex >= 1 && curIndex <= 18)
            {
                Control obj = this.panel1.Controls["btn" + curIndex];
                if (obj != null && obj.Visible)
                {
                    btn_Click(obj, null);
                }
            }

        }



        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion



        /// <summary>
        /// Closes the mask form if one is held when this form closes.
        /// </summary>
        private void FrmReturnMemo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

    }
}
