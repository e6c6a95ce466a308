/*
 * Shows a dialog in which the cashier builds a cooking-method note for an item by tapping buttons
 * or typing. The constructors pick the colour scheme, fill the memo box with the passed text, and
 * lay the "ZF" codes from RetailGlobal.Bll.GetCodeInfo onto the 3-row, 5-column grid tbFoodList.
 * ListFunc_Click appends a tapped code's name to the memo, and existFuncCode, shared across
 * clicks, blocks repeats. When there are more codes than fit, a ">>" or "<<" button carries a code
 * id in its Tag, and ResetOtherFunc rebuilds the grid from the codes before or after that id. On
 * close the caller reads IsCancel and MemoValue.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

namespace eShop5POS
{
    /// <summary>
    /// Callers construct it with a title and starting text, show it, then read IsCancel first;
    /// MemoValue holds the memo text only after btn_Click has run.
    /// </summary>
    public class FrmMemoByFood : FrmBase
    {
        private IContainer components;
        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private TextBoxEx rtbMemo;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private TableLayoutPanelEx tbFoodList;
        private System.Windows.Forms.Label lblAlertMsg;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private LabelTitle labelTitle1;
        /// <summary>
        /// 功能区域背景颜色[淡色]
        /// </summary>
        private Color _bColor
         = Color.FromArgb(101, 173, 63);

        /// <summary>
        /// 功能【按钮】背景颜色
        /// </summary>
        private Color _btnColor
            = Color.FromArgb(31, 135, 0);
        /// <summary>
        /// 初始化所有颜色方案
        /// </summary>
        public void InitAllParColor()
        {
            //绿色主题 粉色、橘色、棕色交给皮肤处理了（系统启动时初始化皮肤选择），其它颜色方案继续保留（绿、兰）
            _bColor = Color.FromArgb(101, 173, 63);
            _btnColor = Color.FromArgb(31, 135, 0);
            //粉色团队皮肤
            if ((RetailGlobal.TradeVersions == "2" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "2")
            {
                // PosColorChoose "0" defers to the trade version. Pink applies for version "2"
                // with choice "0", or for choice "2" in any version; blue works the same way for
                // "6". Any other combination keeps the green pair set just above.
                _bColor = Color.FromArgb(255, 63, 148);
                _btnColor = Color.FromArgb(255, 0, 100);
            }   //兰色团队
            else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")//团队版
            {
                _bColor = Color.FromArgb(33, 137, 234);
                _btnColor = Color.FromArgb(10, 100, 200);
            }
        }

       

        private Font _funcFont
            = new Font("微软雅黑", 12, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(134)));
        
        /// <summary>
        /// Codes of the methods appended to the memo since it was last empty. ListFunc_Click checks
        /// it to refuse repeats and clears it when it starts a fresh memo. It is not filled from
        /// the memo text passed to the constructor.
        /// </summary>
        private List<string> existFuncCode = new List<string>();

        /// <summary>
        /// Starts true, so any close path other than the OK button reports a cancel to the caller.
        /// </summary>
        private bool _iscancel
            = true;

        /// <summary>
        /// 是否取消本次备注输入
        /// </summary>
        public bool IsCancel
        {
            get
            {
                return _iscancel;
            }
        }

        /// <summary>
        /// Stays empty until btn_Click copies the memo box; the Esc path in FrmMemoByFood_KeyDown
        /// closes without copying it.
        /// </summary>
        private string _memoValue
            = string.Empty;

        /// <summary>
        /// 备注内容
        /// </summary>
        public string MemoValue
        {
            get
            {
                return _memoValue;
            }
        }

        private string _sellWay
            = string.Empty;

        /// <summary>
        /// 商品类型（B，Z，W，D）
        /// </summary>
        public string SellWay
        {
            get
            {
                return _sellWay;
            }
        }            

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="title">窗口标题</param>
        /// <param name="memoValue">备注内容</param>
        public FrmMemoByFood(string title, string memoValue)
        {
            InitializeComponent();
            // Must run before InitData, which paints the grid and its buttons from _bColor and
            // _btnColor.
            InitAllParColor();
            labelTitle1.Text = title;
            rtbMemo.Text = memoValue;

            // Builds the first page of method buttons; if no codes exist, it only sets the alert
            // text.
            InitData();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="title">窗口标题</param>
        /// <param name="memoValue">备注内容</param>
        /// <param name="sellWay">标识：B退,Z正,W套,D服</param>
        public FrmMemoByFood(string title, string memoValue, char sellWay)
        {
            InitializeComponent();
            InitAllParColor();
            labelTitle1.Text = title;
            rtbMemo.Text = memoValue;

            // Returned items get no cooking note. The form closes as soon as it loads, the grid is
            // never built, and IsCancel stays true, so the caller sees a cancel.
            if (sellWay == 'B')
            {
                MessageBox.Show("退货商品没有必要添加做法信息！", RetailGlobal.AppTitle);

                _iscancel
                    = true;

                this.Load += delegate { this.Close(); };

                return;
            }

            // Only non-return items reach here, and the grid is built exactly as in the
            // two-argument constructor.
            InitData();
        }

       

        /// <summary>
        /// 按钮单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_Click(object sender, EventArgs e)
        {
            // The memo text is captured for both buttons, so MemoValue is filled even on cancel;
            // callers must check IsCancel before using it.
            _memoValue
                = rtbMemo.Text;

            // Both buttons share this handler. Only btnOK, also reached through AcceptButton on
            // Enter, clears the cancel flag.
            _iscancel
                = ( sender.Equals(btnOK) ) ? false : true;

            this.Close();
        }

        /// <summary>
        /// 窗口加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMemoByFood_Load(object sender, EventArgs e)
        {
        }

        private void FrmMemoByFood_Activated(object sender, EventArgs e)
        {
        }


        
        /// <summary>
        /// 备注文本框按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rtbMemo_KeyDown(object sender, KeyEventArgs e)
        {
        }
    

        private void cbeatStyle_KeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// 窗口按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmMemoByFood_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so these keys arrive here before the focused control. F2 returns
            // focus to the memo box; F1 is accepted but does nothing.
            switch (e.KeyCode)
            {
                case Keys.F1:
                    break;
                case Keys.F2:
                    rtbMemo.Focus();
                    break;
                default:
                    break;
            }

            // Esc closes without copying the memo, so MemoValue stays empty while IsCancel reports
            // true.
            if (e.KeyData == Keys.Escape)
            {
                _iscancel
                    = true;

                this.Close();
            }
        }


        #region InitData
        /// <summary>
        /// Reads the "ZF" codes and fills the 15 cells of tbFoodList in row-major order, taking
        /// names from the end of the list, so the last code appears in the top-left cell. Names and
        /// ids go into parallel lists. Only the names list shrinks, and both are indexed by its
        /// last position, which keeps them aligned.
        /// </summary>
        private void InitData()
        {
            tbFoodList.BackColor = this._bColor;
            List<MODEL.t_bd_base_code> FixUpC = RetailGlobal.Bll.GetCodeInfo("ZF");
            List<string> defaultValue = new List<string>();
            List<string> listRowId = new List<string>();
            if (FixUpC.Count > 0)
            {
                foreach (MODEL.t_bd_base_code model in FixUpC)
                {
                    defaultValue.Add(model.code_name);
                    listRowId.Add(model.code_id);
                }
            }
            else
            {
                // With no codes, this alert is the only output: the grid loop below is skipped
                // because defaultValue is empty.
                lblAlertMsg.Text = "亲，您还未设置做法，请去后台设置做法！";
            }
            if (defaultValue.Count > 0)
            {
                int totalCount = defaultValue.Count;
                // Holds the id of the last code placed so far. The ">>" button carries it so the
                // next page can start just before that code.
                string end_128RowId = listRowId[defaultValue.Count - 1];
                for (int r = 0; r < tbFoodList.RowCount; r++)
                {
                    for (int c = 0; c < tbFoodList.ColumnCount; c++)
                    {
                        ButtonForPos Func = new ButtonForPos();
                        Func.BackColor = Color.Transparent;
                        Func.BaseColor = this._btnColor;
                        Func.DisplayStyle = DisplayStyle.Func;
                        Func.MyForeColor = Color.FromArgb(8, 156, 144);
                        Func.IsGrass = false;
                        Func.TabStop = false;
                        Func.RoundStyle = RoundStyle.None;
                        if (defaultValue.Count > 0)
                        {
                            // When all codes fit in the 15 cells, every cell takes a code until
                            // they run out. For example, 6 codes fill cells 0-5 with codes 5 down
                            // to 0, and cells 6-14 become blank buttons.
                            if (totalCount <= 15)
                            {
                                Func.MyText = defaultValue[defaultValue.Count - 1];
                                Func.MyUpText = string.Empty;
                                Func.Tag = listRowId[defaultValue.Count - 1];
                                Func.Visible = true;
                                Func.Click += new EventHandler(ListFunc_Click);
                                defaultValue.RemoveAt(defaultValue.Count - 1);
                            }
                            else if (r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 1)
                            {
                                // With more than 15 codes, the bottom-right cell becomes ">>" and
                                // the other 14 cells take codes. For example, 20 codes (indexes
                                // 0-19) put 19 down to 6 in the first 14 cells, and ">>" is tagged
                                // with the id of code 6.
                                Func.MyText = ">>";
                                Func.MyUpText = string.Empty;
                                Func.Tag = end_128RowId;
                                Func.Visible = true;
                                Func.Click += new EventHandler(OtherFuncPage_Click);
                            }
                            else
                            {
                                Func.MyText = defaultValue[defaultValue.Count - 1];
                                Func.MyUpText = string.Empty;
                                Func.Tag = listRowId[defaultValue.Count - 1];
                                end_128RowId = listRowId[defaultValue.Count - 1];
                                Func.Visible = true;
                                Func.Click += new EventHandler(ListFunc_Click);
                                defaultValue.RemoveAt(defaultValue.Count - 1);
                            }
                        }
                        else
                        {
                            // Empty cells still get a visible button, with no text and no click
                            // handler, so the grid looks uniform.
                            Func.Visible = true;
                        }

                        Func.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                        Func.Dock = DockStyle.Fill;
                        Func.Font = this._funcFont;
                        Func.SelfForeColor = Color.White;
                        Func.Margin = new Padding(0);

                        // Adding at (c, r) pins each button to its cell, and Dock Fill makes it
                        // take the whole cell.
                        tbFoodList.Controls.Add(Func, c, r);
                    }
                }
            }
        }

        #endregion

        #region ListFunc_Click  做法选择功能
        /// <summary>
        /// Appends the tapped button's text to the memo box. The button's Tag holds the code id,
        /// and only the part before its first space is used as the key for duplicate checks.
        /// </summary>
        private void ListFunc_Click(object sender, EventArgs e)
        {
            try
            {
                Control Func = sender as ButtonForPos;
                string funcName = (sender as ButtonForPos).MyText;
                string funcCode = (SIString.TryStr(Func.Tag).Split(' '))[0].Replace(" ", string.Empty);
                if (string.IsNullOrEmpty(funcName) == false)
                {                    
                    lblAlertMsg.Text = string.Empty;
                    StringBuilder sb = new StringBuilder();
                    sb.Append(funcName);
                    // A non-blank memo gets ",name" appended unless the code is already in
                    // existFuncCode. A blank memo is restarted as "做法：name" and the duplicate list
                    // is reset. Tapping A then B gives "做法：A,B"; tapping A again leaves the text
                    // unchanged and shows a notice.
                    if (rtbMemo.Text.Trim() != "")
                    {
                        if (existFuncCode.Contains(funcCode))
                            lblAlertMsg.Text = "亲,您已经选择此做法了，没有必要再选择了";
                        else
                        {
                            rtbMemo.Text += "," + sb.ToString();
                            existFuncCode.Add(funcCode);
                        }

                    }
                    else
                    {
                        rtbMemo.Text = "做法：" + sb.ToString();
                        existFuncCode.Clear();
                        existFuncCode.Add(funcCode);
                    }
                    if (rtbMemo.Text.Trim().Length > 0)
                    {
                        // SIString.GetCEString is called with the trimmed memo and 40. Whenever
                        // its result differs in length from the trimmed text, the memo is replaced
                        // with that result and a truncation notice is shown.
                        string str = SIString.GetCEString(rtbMemo.Text.Trim(), 40);
                        if (str.Length != rtbMemo.Text.Trim().Length)
                        {
                            rtbMemo.Text = str;
                            lblAlertMsg.Text = "亲,做法超过规定的长度了,已经自动截取";
                        }
                    }
                }           
          

            }
            catch (Exception ex)
            {
                // Any failure, such as a sender that is not a ButtonForPos, is shown in a message
                // box instead of escaping the event handler.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
        #endregion
        #region OtherFuncPage_Click 分页切换
        /// <summary>
        /// Both paging buttons use this handler. The text decides the direction ("&gt;&gt;"
        /// forward, anything else back), and the Tag supplies the code id that ResetOtherFunc pages
        /// from.
        /// </summary>
        private void OtherFuncPage_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn != null)
            {
                ResetOtherFunc(btn.MyText == ">>", btn.Tag.ToString());
            }

        }
        #endregion

        #region  ResetOtherFunc  做法分页功能
        /// <summary>
        /// Rebuilds the grid for the page beside the code whose id is funcName. It clears all
        /// buttons, reloads the "ZF" codes, and collects the codes before that id when Next is true
        /// or after it when false. It then lays them out in the same last-first order as InitData.
        /// No page state is kept, so each call works only from the id carried by the clicked
        /// button.
        /// </summary>
        private void ResetOtherFunc(bool Next, string funcName)
        {
            tbFoodList.BackColor = this._bColor;
            // Clearing first means the new buttons replace the old ones rather than being added
            // after them.
            tbFoodList.Controls.Clear();

            List<MODEL.t_bd_base_code> FixUpC = RetailGlobal.Bll.GetCodeInfo("ZF");
            List<string> defaultValue = new List<string>();
            List<string> listRowId = new List<string>();
            if (FixUpC.Count > 0)
            {
                foreach (MODEL.t_bd_base_code model in FixUpC)
                {
                    defaultValue.Add(model.code_name);
                    listRowId.Add(model.code_id);
                }
            }

            #region 按下一个按钮的数据
            var list = new List<string>();
            var rowlist = new List<string>();
            string selectFunCode = string.Empty;
            string conFunName = string.Empty;
            string btnNext = string.Empty;
            string btnPrev = string.Empty;
            bool flag = false;
            if (defaultValue.Count > 0)
            {
                // Forward collects the codes positioned before the matched id; with ">>" tagged at
                // code 6, that is codes 0-5. If the id is not found, every code is collected.
                if (Next)
                {
                    for (int i = 0; i < defaultValue.Count; i++)
                    {
                        if (funcName == listRowId[i])
                        {
                            break;
                        }
                        else
                        {
                            list.Add(defaultValue[i]);
                            rowlist.Add(listRowId[i]);
                        }
                    }
                }
                else
                {
                    // Backward collects the codes positioned after the matched id; if the id is
                    // not found, nothing is collected.
                    for (int i = 0; i < defaultValue.Count; i++)
                    {
                        if (funcName == listRowId[i])
                        {
                            flag = true;
                        }
                        else
                        {
                            if (flag)
                            {
                                list.Add(defaultValue[i]);
                                rowlist.Add(listRowId[i]);
                            }
                        }
                    }
                }
            }
            #endregion  //按下一个按钮的数据

            #region  组合本页将要显示的数据
            int totalCount =list.Count;
            defaultValue = new List<string>();
            listRowId = new List<string>();
            // More than 27 collected codes are cut to 26 in defaultValue: the last 26 going
            // forward, the first 26 going back. The list itself keeps all of them, so the per-cell
            // test below stays on its data branch.
            if (totalCount > 27)
            {
                if (Next)
                {
                    for (int i = list.Count - 26; i < list.Count; i++)
                    {
                        defaultValue.Add(list[i]);
                        listRowId.Add(rowlist[i]);
                    }
                }
                else
                {
                    for (int i = 0; i < 26; i++)
                    {
                        defaultValue.Add(list[i]);
                        listRowId.Add(rowlist[i]);
                    }
                }
            }
            #endregion //组合本页将要显示的数据

            for (int r = 0; r < tbFoodList.RowCount; r++)
            {
                for (int c = 0; c < tbFoodList.ColumnCount; c++)
                {
                    ButtonForPos Func = new ButtonForPos();
                    Func.IsGrass = false;
                    Func.TabStop = false;
                    Func.RoundStyle = RoundStyle.None;

                    #region 如果有数据
                    if (list.Count > 0)
                    {
                        // Up to 27 codes are placed straight from list, which shrinks as each cell
                        // takes its last entry. btnPrev starts as the id of the first code shown,
                        // and btnNext tracks the id of the latest code placed.
                        if (totalCount <= 27)
                        {
                           
                            if ((r == 0 && c == 0))
                            {
                                selectFunCode = list[list.Count - 1];
                                btnPrev = rowlist[list.Count - 1];
                            }

                            // Bottom-right cell. Going forward with at most 15 codes, it becomes
                            // "<<"; otherwise it becomes ">>" tagged with the last placed id. For
                            // example, 20 codes going forward fill 13 cells, cell (2,3) becomes
                            // "<<", and this cell becomes ">>".
                            if ((r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 1))
                            {
                                if (Next)//上一页
                                {
                                    if (totalCount <= 15)
                                    {
                                        // Reached only when list still holds a code at this cell,
                                        // which with at most 15 codes means exactly 15 were
                                        // collected. btnPrev is then reset to the id of the code
                                        // still left in list.
                                        selectFunCode = list[list.Count - 1];
                                        btnPrev = rowlist[list.Count - 1];
                                        Func.MyText = "<<";
                                        Func.Tag = btnPrev;
                                        Func.MyUpText = string.Empty;
                                        Func.Visible = true;
                                        Func.Click += new EventHandler(OtherFuncPage_Click);
                                    }
                                    else
                                    {
                                        Func.MyText = ">>";
                                        Func.Tag = btnNext;
                                        Func.MyUpText = string.Empty;
                                        Func.Visible = true;
                                        Func.Click += new EventHandler(OtherFuncPage_Click);
                                    }
                                }
                                else//下一页
                                {
                                    Func.MyText = ">>";
                                    Func.Tag = btnNext;
                                    Func.MyUpText = string.Empty;
                                    Func.Visible = true;
                                    Func.Click += new EventHandler(OtherFuncPage_Click);
                                }
                            }
                            else if (r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 2)
                            {
                                // Cell left of the bottom-right one. With at most 15 codes, it
                                // simply takes the next code.
                                if (totalCount <= 15)
                                {
                                    Func.MyText = list[list.Count - 1];
                                    Func.MyUpText = string.Empty;
                                    Func.Tag = rowlist[list.Count - 1];
                                    Func.Visible = true;
                                    Func.Click += new EventHandler(ListFunc_Click);
                                    selectFunCode = list[list.Count - 1];
                                    btnNext = rowlist[list.Count - 1];
                                    list.RemoveAt(list.Count - 1);
                                }
                                else
                                {
                                    if (Next)//上一页
                                    {
                                        // Going forward with 16-27 codes, this cell becomes "<<",
                                        // tagged with the id now at the end of list, that is, the
                                        // next code not yet placed.
                                        selectFunCode = list[list.Count - 1];
                                        btnPrev = rowlist[list.Count - 1];
                                        Func.MyText = "<<";
                                        Func.Tag = btnPrev;
                                        Func.MyUpText = string.Empty;
                                        Func.Visible = true;
                                        Func.Click += new EventHandler(OtherFuncPage_Click);
                                    }
                                    else//下一页
                                    {
                                        // Going back, this cell takes a code like any other, so
                                        // the page can show up to 14 codes before ">>".
                                        Func.MyText = list[list.Count - 1];
                                        Func.MyUpText = string.Empty;
                                        Func.Tag = rowlist[list.Count - 1];
                                        Func.Visible = true;
                                        Func.Click += new EventHandler(ListFunc_Click);
                                        selectFunCode = list[list.Count - 1];
                                        btnNext = rowlist[list.Count - 1];
                                        list.RemoveAt(list.Count - 1);
                                    }
                                }
                            }
                            else
                            {
                                Func.MyText = list[list.Count - 1];
                                Func.MyUpText = string.Empty;
                                Func.Tag = rowlist[list.Count - 1];
                                Func.Visible = true;
                                Func.Click += new EventHandler(ListFunc_Click);
                                selectFunCode = list[list.Count - 1];
                                btnNext = rowlist[list.Count - 1];
                                list.RemoveAt(list.Count - 1);
                            }
                        }
                        else
                        {

                            // With more than 27 codes, the cells draw from the trimmed
                            // defaultValue instead. Only 13 of its 26 codes are placed, with "<<"
                            // and ">>" fixed in the last two cells.
                            if ((r == 0 && c == 0))
                            {
                                selectFunCode = defaultValue[defaultValue.Count - 1];
                                btnPrev = listRowId[defaultValue.Count - 1];
                            }

                            if (r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 1)
                            {
                                Func.MyText = ">>";
                                Func.Tag = btnNext;
                                Func.MyUpText = string.Empty;
                                Func.Visible = true;
                                Func.Click += new EventHandler(OtherFuncPage_Click);
                            }
                            else if (r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 2)
                            {
                                Func.MyText = "<<";
                                Func.Tag = btnPrev;
                                Func.MyUpText = string.Empty;
                                Func.Visible = true;
                                Func.Click += new EventHandler(OtherFuncPage_Click);
                            }
                            else
                            {
                                Func.MyText = defaultValue[defaultValue.Count - 1];
                                Func.MyUpText = string.Empty;
                                Func.Tag = listRowId[defaultValue.Count - 1];
                                Func.Visible = true;
                                Func.Click += new EventHandler(ListFunc_Click);
                                selectFunCode = defaultValue[defaultValue.Count - 1];
                                btnNext = listRowId[defaultValue.Count - 1];
                                defaultValue.RemoveAt(defaultValue.Count - 1);
                            }
                        }
                    }
                    else//没有数据
                    {
                        // No code is left for this cell. Only the bottom-right cell gets a paging
                        // button: "<<" back to btnPrev when going forward, ">>" to btnNext when
                        // going back. Every other empty cell is a blank button.
                        if (r == tbFoodList.RowCount - 1 && c == tbFoodList.ColumnCount - 1)
                        {
                            if (Next)//上一页
                            {
                                Func.MyText = "<<";
                                Func.Tag = btnPrev;
                                Func.MyUpText = string.Empty;
                                Func.Visible = true;
                                Func.Click += new EventHandler(OtherFuncPage_Click);
                            }
                            else//下一页
                            {
                                Func.MyText = ">>";
                                Func.MyUpText = string.Empty;                    
                                Func.Tag = btnNext;                   
                                Func.Visible = true;
                                Func.Click += new EventHandler(OtherFuncPage_Click);
                            }
                        }
                        Func.Visible = true;
                    }
                    #endregion //如果有数据

                    Func.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    Func.Dock = DockStyle.Fill;
                    // Styling common to every cell, whether it holds a code, a paging button or
                    // nothing.
                    Func.BaseColor = _btnColor;
                    Func.Font = this._funcFont;
                    Func.SelfForeColor = Color.White;
                    Func.Margin = new Padding(0);

                    tbFoodList.Controls.Add(Func, c, r);
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer container that the custom controls receive in InitializeComponent,
        /// then lets the base form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: a title bar, the 3-by-5 tbFoodList grid whose 15 cells the
        /// paging code above relies on, and below it the memo box, alert label and OK/Cancel
        /// buttons. AcceptButton, CancelButton and KeyPreview are set here, which is how Enter, Esc
        /// and F2 reach the handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.rtbMemo = new TextBoxEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblAlertMsg = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tbFoodList = new TableLayoutPanelEx(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(375, 88);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(89, 44);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(264, 88);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 44);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btn_Click);
            // 
            // rtbMemo
            // 
            this.rtbMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.rtbMemo.ByteCount = 40;
            this.rtbMemo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rtbMemo.Location = new System.Drawing.Point(3, 3);
            this.rtbMemo.Multiline = true;
            this.rtbMemo.Name = "rtbMemo";
            this.rtbMemo.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.rtbMemo.Size = new System.Drawing.Size(468, 77);
            this.rtbMemo.TabIndex = 0;
            this.rtbMemo.TextMargin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.rtbMemo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rtbMemo_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblAlertMsg);
            this.panel1.Controls.Add(this.rtbMemo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panel1.Location = new System.Drawing.Point(4, 174);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(474, 140);
            this.panel1.TabIndex = 13;
            // 
            // lblAlertMsg
            // 
            this.lblAlertMsg.AutoSize = true;
            this.lblAlertMsg.ForeColor = System.Drawing.Color.Blue;
            this.lblAlertMsg.Location = new System.Drawing.Point(6, 90);
            this.lblAlertMsg.Name = "lblAlertMsg";
            this.lblAlertMsg.Size = new System.Drawing.Size(0, 12);
            this.lblAlertMsg.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tbFoodList);
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(474, 173);
            this.panel2.TabIndex = 14;
            // 
            // tbFoodList
            // 
            this.tbFoodList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(135)))), ((int)(((byte)(0)))));
            this.tbFoodList.ColumnCount = 5;
            this.tbFoodList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbFoodList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbFoodList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbFoodList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbFoodList.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tbFoodList.Location = new System.Drawing.Point(2, 5);
            this.tbFoodList.Name = "tbFoodList";
            this.tbFoodList.RowCount = 3;
            this.tbFoodList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbFoodList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbFoodList.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tbFoodList.Size = new System.Drawing.Size(471, 163);
            this.tbFoodList.TabIndex = 15;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Location = new System.Drawing.Point(10, 47);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(480, 317);
            this.panel3.TabIndex = 15;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.labelTitle1);
            this.panel4.Controls.Add(this.panel3);
            this.panel4.Location = new System.Drawing.Point(8, 8);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(498, 367);
            this.panel4.TabIndex = 16;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(498, 50);
            this.labelTitle1.TabIndex = 16;
            this.labelTitle1.Text = "备注信息";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmMemoByFood
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(514, 382);
            this.Controls.Add(this.panel4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmMemoByFood";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "备注信息";
            this.Activated += new System.EventHandler(this.FrmMemoByFood_Activated);
            this.Load += new System.EventHandler(this.FrmMemoByFood_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMemoByFood_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
