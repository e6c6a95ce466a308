/*
 * Lets the user pick one or more cert bags from the rows returned by
 * RetailGlobal.ServerBll.GetCertbagsInfoList and hands them back as a DataTable. LoadData fetches
 * rows into DataSource, and BindData writes the current page onto tiles btn1–btn10 in panMain.
 * Tile clicks and letter keys go through btn_Click, which either pages or calls SelectBtn. Picks
 * are kept in CertBags, keyed by bag name, so they survive paging and new searches. OK or Enter
 * turns CertBags into RetCertBagTab and returns DialogResult.OK; Escape or Cancel returns
 * DialogResult.Cancel.
 */
namespace eShop5POS
{
    using eShop5POS.MODEL;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;
    using EVMETOR.MODEL.SirenReq;

    public class FrmCertBagSelect : FrmBase
    {
        /// <summary>
        /// Zero-based page being shown; btnSerch_Click resets it to 0 before each load so a shorter
        /// result list does not start past its end.
        /// </summary>
        private int _pageIndex;
        /// <summary>
        /// Row count of the last load; only HasNextPage reads it.
        /// </summary>
        private int _total;
        private FrmMask _frmMask;
        private bool isInit;

        /// <summary>
        /// Set by SelectBtn on every toggle, selecting or deselecting, so it describes the last
        /// tile clicked rather than the full selection.
        /// </summary>
        public KeyValuePair<string> SelectedItem { get; set; }
        public FrmCertBagSelect()
        {
            InitializeComponent();
            KeyPreview = true;
            // Must exist before LoadData runs, because BindData checks each tile's name against
            // CertBags.
            CertBags = new Dictionary<string, CertBagDto>();
            LoadData("");
        }
        private bool HasNextPage
        {
            // Decimal division so a partial page counts: 25 rows at 9 per page gives ceil(2.78) =
            // 3 pages, so index 1 has a next page and index 2 does not; 0 rows gives no next page.
            get { return _pageIndex + 1 < Math.Ceiling((decimal)_total / _pageSize); }
        }

        private bool HasPreviousPage
        {
            get { return _pageIndex > 0; }
        }

        private DataTable _dataSource;

        public DataTable DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private DataRow[] CurPageData
        {
            get
            {
                IEnumerable<DataRow> pageList = DataSource.Rows.Cast<DataRow>();
                // Above 10 rows the page size becomes 9, which leaves the tenth slot free for the
                // paging buttons (btn10 sits at the same location as btnPageUp); exactly 10 rows
                // fit on one page using btn10. BindData reads this before HasNextPage, so paging
                // uses the updated size.
                if (pageList != null && pageList.Count() > 10)
                {
                    _pageSize = 9;
                }
                // With 25 rows at size 9, page 2 skips 18 rows and takes the last 7.
                return pageList.Skip(_pageIndex * _pageSize).Take(_pageSize).ToArray();
                }
        }

        private int _pageSize = 10;
        /// <summary>
        /// Shared Click handler for every tile and both paging buttons; AlphaKey also calls it
        /// directly with a null event argument.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            SmartLabel btnClickName = (sender as SmartLabel);

            // Hidden tiles are ignored. Since BindData hides a paging button when there is no page
            // in that direction, this also keeps _pageIndex in range.
            if (btnClickName.Visible == false) return;
            string btn = btnClickName.Name;
            switch (btn)
            {
                
                case "btnPageUp":
                case "btnPageDown":
                    {
                        if (HasPreviousPage == false && HasNextPage == false) break;
                        _pageIndex = btn == "btnPageUp" ? _pageIndex - 1 : _pageIndex + 1;
                        BindData();
                    }
                    break;
                default:
                    SelectBtn(btn);
                    break;
               
            }
        }

        /// <summary>
        /// Placeholder text for txtSearchKey, equal to the designer's initial Text; a search made
        /// while it is showing is sent as an empty keyword.
        /// </summary>
        private string TxtTitle = "可输入券包编号、名称进行查询";
        #region 数据加载
        /// <summary>
        /// Replaces the whole data source and total, then redraws; CertBags is not touched, so
        /// earlier picks stay selected.
        /// </summary>
        private void LoadData(string keyWord)
        {
            _dataSource = RetailGlobal.ServerBll.GetCertbagsInfoList(keyWord);
            _total = DataSource.Rows.Count;
            BindData();
        }

        /// <summary>
        /// Hides all tiles found by name, shows each paging button only if there is a page that
        /// way, then fills tiles from btn1 upward with this page's rows. Tiles past the last row
        /// stay hidden.
        /// </summary>
        public void BindData()
        {
            var panw = panMain.Controls;
            var pageRows = CurPageData;
            // Names that the string indexer does not find yield null and are skipped.
            for (int i = 1; i <= panw.Count; i++)
            {
                var x = panw["btn" + i] as SmartLabel;
                if (x != null)
                {
                    if (x.Name != "btnPageUp" || x.Name != "btnPageDown")
                    {
                        panw["btn" + i].Visible = false;
                    }
                }
           }
            panw["btnPageUp"].Visible = false;
            panw["btnPageDown"].Visible = false;
            if (HasPreviousPage)
            {
                panw["btnPageUp"].Visible = true;
            }
            if (HasNextPage)
            {
                panw["btnPageDown"].Visible = true;
            }
            var k = 1;
           foreach (DataRow q in pageRows)
            {
                var w = panw["btn" + k] as SmartLabel;
                if (w != null)
                {
                    var n = w.Name;

                    switch (n)
                    {
                        
                        case "btn10": 
                            {
                                if (pageRows.Length==10)
                                {
                                   w.Visible= true;
                                }
                                else
                                {
                                    w.Visible= false;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                        // Text holds the name, which is also the CertBags key; BottomRightText
                        // holds the price with a ￥ prefix and two decimals; BottomLeftText and Tag
                        // hold the id. SelectBtn reads these fields back.
                        w.Text = q["certbags_name"].ToString();
                        w.BottomRightText = "￥" + Convert.ToDecimal(q["certbags_price"]).ToString("0.00");

                        w.BottomLeftText = q["certbags_id"].ToString();
                        w.Tag = string.Format("{0}", q["certbags_id"].ToString());
                        // Restores the highlight for bags picked on other pages or in earlier
                        // searches.
                        if (CertBags.ContainsKey(w.Text))
                        {
                            w.Selected = true;
                        }
                        else
                        {
                            w.Selected = false;
                        }
                        w.Visible = true;
                        k++;
                   }
            }
        }
        #endregion

        #region 选择
        private void clearSelectBtn()
        {
            var panw = panMain.Controls;
            foreach (var p in panw)
            {
                var q = (p as SmartLabel);
                if (q != null && q.Selected)
                {
                    q.Selected = false;
                    break;
                }
            }
        }

        /// <summary>
        /// Toggles the tile's highlight and its CertBags entry together. Two bags with the same
        /// name share one entry.
        /// </summary>
        private void SelectBtn(string btnName)
        {
            var panw = panMain.Controls;
            var q = (panw[btnName] as SmartLabel);

            if (q.Selected == true)
            {
                q.Selected = false;
                if (CertBags.ContainsKey(q.Text))
                {
                    CertBags.Remove(q.Text);
                }
            }
            else
            {
                q.Selected = true;
                if (!CertBags.ContainsKey(q.Text))
                {
                    // Price drops the first character of the tile text, the ￥, so "￥198.00"
                    // becomes "198.00".
                    var certBag = new CertBagDto()
                    {
                        Tag = q.Tag.ToString(),
                        Text = q.Text,
                        Price = q.BottomRightText.Substring(1, q.BottomRightText.Length - 1),
                 };
                    CertBags.Add(q.Text, certBag);
                }
            }

            // Key is the Tag text before the first '|' (the whole id when there is none); value is
            // NextLineTxt, which BindData never sets, so it keeps the designer value.
            var values = q.Tag.ToString().Split('|');
            if (values.Length >= 1)
            {
                SelectedItem = new KeyValuePair<string>
                {
                    key = values[0],
                    value = q.NextLineTxt
                };
            }
            else
            {
                SelectedItem = null;
            }
        }
        private DataTable _retCertBagTab;
        public DataTable RetCertBagTab { get { return _retCertBagTab; } }
        /// <summary>
        /// Selections keyed by bag name; it outlives searches and feeds btnOk_Click.
        /// </summary>
        public Dictionary<string, CertBagDto> CertBags { get; set; }
        #endregion

        #region 按钮点击事件
        /// <summary>
        /// Builds the result table with one row per CertBags entry, each marked ckb = true.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            var retTab = new DataTable("");
            retTab.Columns.Add("ckb", typeof(bool));
            retTab.Columns.Add("certbags_id", typeof(string));
            retTab.Columns.Add("certbags_name", typeof(string));
            retTab.Columns.Add("certbags_price", typeof(decimal));

            foreach (var c in CertBags)
            {
                DataRow newCertBagRow = retTab.NewRow();
                var a = c.Value;
                newCertBagRow["ckb"] = true;
                newCertBagRow["certbags_id"] = a.Tag;
                newCertBagRow["certbags_name"] = a.Text;
                // Price text is converted back through SIString.TryDec with 0 as its second
                // argument.
                newCertBagRow["certbags_price"] = SIString.TryDec(a.Price, 0);
                retTab.Rows.Add(newCertBagRow);
            }
            // With no picks, RetCertBagTab keeps its earlier value (null on a new form), yet the
            // dialog still returns OK, so callers must allow for null.
            if (retTab.Rows.Count > 0)
            {
                _retCertBagTab = retTab;
            }
           DialogResult = DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region 按键操作

        /// <summary>
        /// Clicks the first visible tile whose TopRightText matches the letter, ignoring case. The
        /// designer gives btn1–btn9 the letters a–i and btn10 "K", which is why the key handler
        /// covers A–K.
        /// </summary>
        private void AlphaKey(string alpha)
        {
            string alphaLower = alpha.ToLower();
            var targetPanel = panMain;
            var panw = targetPanel.Controls;
            foreach (var p in panw)
            {
                SmartLabel q = p as SmartLabel;
                if (q != null && q.Visible && alphaLower.Equals(q.TopRightText.ToLower()))
                {
                    btn_Click(q, null); 
                    break;
                }
            }
        }
        /// <summary>
        /// Wired to the form and to the KeyDown events of btnOk and btnCancel. KeyPreview sends
        /// each key to the form first, and the sender check drops the repeated call from the
        /// focused button.
        /// </summary>
        private void FrmCertBagSelect_KeyDown(object sender, KeyEventArgs e)
        {
            // The form's key preview already handles every key once.
            if (sender != this) return;
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    btnCancel_Click(sender, e);
                    break;
                case Keys.Enter:
                    btnOk_Click(sender, e);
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
                    {
                        // While the search box has focus, letter keys are left to it so names can
                        // be typed.
                        if (!txtSearchKey.Focused)
                        {
                            AlphaKey(e.KeyCode.ToString());
                        }
                        break;
                    }

                case Keys.F4:     //查券包
                    txtSearchKey.Focus();
                    txtSearchKey.SelectAll();
                    break;
                case Keys.F5: //查詢
                    btnSerch_Click(sender, e);
                    break;
                default:
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Runs from the search button or F5.
        /// </summary>
        private void btnSerch_Click(object sender, EventArgs e)
        {
            string cardno = txtSearchKey.Text.Trim();
            // Placeholder text means the box is really empty.
            if (cardno.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                cardno = string.Empty;
            }
            _pageIndex = 0;
            LoadData(cardno);
            // Moves focus off the search box so letter keys select tiles again.
            btnOk.Focus();
        }

        /// <summary>
        /// Clears the placeholder on the first click so the user types into an empty box.
        /// </summary>
        private void txtSearchKey_MouseClick(object sender, MouseEventArgs e)
        {
            if (txtSearchKey.Text.Equals(TxtTitle))
            {
                txtSearchKey.Text = string.Empty;
                txtSearchKey.ForeColor = Color.Black;
            }
        }

        /// <summary>
        /// Restores the grey placeholder when the box is left empty, which btnSerch_Click then
        /// treats as an empty search.
        /// </summary>
        private void txtSearchKey_Leave(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtSearchKey.Text))
            {
                this.txtSearchKey.Text = TxtTitle;
                this.txtSearchKey.ForeColor = Color.Silver;
            }
        }

        private void FrmCertBagSelect_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes _frmMask if one was set.
        /// </summary>
        private void FrmCertBagSelect_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        #region Windows Form Designer generated code

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the ten tiles in two columns, 78 px apart vertically, each with a shortcut
        /// letter in TopRightText and a Click handler pointing to btn_Click. btn10 starts hidden
        /// and shares its location with btnPageUp.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel3 = new Panel();
            this.panMain = new Panel();
            this.btn9 = new SmartLabel();
            this.btn8 = new SmartLabel();
            this.btn7 = new SmartLabel();
            this.btn6 = new SmartLabel();
            this.btn2 = new SmartLabel();
            this.btn5 = new SmartLabel();
            this.btnPageUp = new SmartLabel();
            this.btnPageDown = new SmartLabel();
            this.btn3 = new SmartLabel();
            this.btn4 = new SmartLabel();
            this.btn1 = new SmartLabel();
            this.btn10 = new SmartLabel();
            this.txtSearchKey = new TextBoxEx(this.components);
            this.label7 = new Label();
            this.btnSerch = new SmartLabel();
            this.panel1 = new Panel();
            this.btnCancel = new SmartButton_Cancel();
            this.btnOk = new SmartButton_OK();
            this.lbTitle = new LabelTitle(this.components);
            this.panel3.SuspendLayout();
            this.panMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.panMain);
            this.panel3.Controls.Add(this.txtSearchKey);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.btnSerch);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Controls.Add(this.lbTitle);
            this.panel3.Location = new Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(584, 566);
            this.panel3.TabIndex = 0;
            // 
            // panMain
            // 
            this.panMain.Controls.Add(this.btn9);
            this.panMain.Controls.Add(this.btn8);
            this.panMain.Controls.Add(this.btn7);
            this.panMain.Controls.Add(this.btn6);
            this.panMain.Controls.Add(this.btn2);
            this.panMain.Controls.Add(this.btn5);
            this.panMain.Controls.Add(this.btnPageUp);
            this.panMain.Controls.Add(this.btnPageDown);
            this.panMain.Controls.Add(this.btn3);
            this.panMain.Controls.Add(this.btn4);
            this.panMain.Controls.Add(this.btn1);
            this.panMain.Controls.Add(this.btn10);
            this.panMain.Location = new Point(2, 105);
            this.panMain.Name = "panMain";
            this.panMain.Size = new Size(579, 398);
            this.panMain.TabIndex = 0;
            // 
            // btn9
            // 
            this.btn9.BackColor = Color.Transparent;
            this.btn9.BaseColor = Color.White;
            this.btn9.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn9.BottomRightFont = new Font("宋体", 11F);
            this.btn9.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn9.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn9.DisableBackgroundColor = Color.Transparent;
            this.btn9.Font = new Font("宋体", 11F);
            this.btn9.Hover = false;
            this.btn9.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn9.ImageWidth = 30;
            this.btn9.Location = new Point(21, 323);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new Font("宋体", 9F);
            this.btn9.NextLineTxt = "";
            this.btn9.NextLineTxtColor = SystemColors.ControlText;
            this.btn9.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn9.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn9.ShowSelectedBorderColor = true;
            this.btn9.Size = new Size(259, 66);
            this.btn9.TabIndex = 15;
            this.btn9.Text = "新春五福大礼包";
            this.btn9.TextAlign = ContentAlignment.MiddleLeft;
            this.btn9.TopRightText = "i";
            this.btn9.Click += new EventHandler(this.btn_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = Color.Transparent;
            this.btn8.BaseColor = Color.White;
            this.btn8.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn8.BottomRightFont = new Font("宋体", 11F);
            this.btn8.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn8.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn8.DisableBackgroundColor = Color.Transparent;
            this.btn8.Font = new Font("宋体", 11F);
            this.btn8.Hover = false;
            this.btn8.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn8.ImageWidth = 30;
            this.btn8.Location = new Point(299, 245);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new Font("宋体", 9F);
            this.btn8.NextLineTxt = "";
            this.btn8.NextLineTxtColor = SystemColors.ControlText;
            this.btn8.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn8.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn8.ShowSelectedBorderColor = true;
            this.btn8.Size = new Size(259, 66);
            this.btn8.TabIndex = 14;
            this.btn8.Text = "新春五福大礼包";
            this.btn8.TextAlign = ContentAlignment.MiddleLeft;
            this.btn8.TopRightText = "h";
            this.btn8.Click += new EventHandler(this.btn_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = Color.Transparent;
            this.btn7.BaseColor = Color.White;
            this.btn7.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn7.BottomRightFont = new Font("宋体", 11F);
            this.btn7.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn7.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn7.DisableBackgroundColor = Color.Transparent;
            this.btn7.Font = new Font("宋体", 11F);
            this.btn7.Hover = false;
            this.btn7.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn7.ImageWidth = 30;
            this.btn7.Location = new Point(21, 245);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new Font("宋体", 9F);
            this.btn7.NextLineTxt = "";
            this.btn7.NextLineTxtColor = SystemColors.ControlText;
            this.btn7.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn7.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn7.ShowSelectedBorderColor = true;
            this.btn7.Size = new Size(259, 66);
            this.btn7.TabIndex = 13;
            this.btn7.Text = "新春五福大礼包";
            this.btn7.TextAlign = ContentAlignment.MiddleLeft;
            this.btn7.TopRightText = "g";
            this.btn7.Click += new EventHandler(this.btn_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = Color.Transparent;
            this.btn6.BaseColor = Color.White;
            this.btn6.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn6.BottomRightFont = new Font("宋体", 11F);
            this.btn6.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn6.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn6.DisableBackgroundColor = Color.Transparent;
            this.btn6.Font = new Font("宋体", 11F);
            this.btn6.Hover = false;
            this.btn6.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn6.ImageWidth = 30;
            this.btn6.Location = new Point(299, 167);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new Font("宋体", 9F);
            this.btn6.NextLineTxt = "";
            this.btn6.NextLineTxtColor = SystemColors.ControlText;
            this.btn6.SelectedBorderColor = Color.FromArgb(243, 119, 44);
            this.btn6.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn6.ShowSelectedBorderColor = true;
            this.btn6.Size = new Size(259, 66);
            this.btn6.TabIndex = 12;
            this.btn6.Text = "新春五福大礼包";
            this.btn6.TextAlign = ContentAlignment.MiddleLeft;
            this.btn6.TopRightText = "f";
            this.btn6.Click += new EventHandler(this.btn_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = Color.Transparent;
            this.btn2.BaseColor = Color.White;
            this.btn2.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn2.BottomRightFont = new Font("宋体", 11F);
            this.btn2.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn2.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn2.DisableBackgroundColor = Color.Transparent;
            this.btn2.Font = new Font("宋体", 11F);
            this.btn2.Hover = false;
            this.btn2.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn2.ImageWidth = 30;
            this.btn2.Location = new Point(299, 11);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new Font("宋体", 9F);
            this.btn2.NextLineTxt = "";
            this.btn2.NextLineTxtColor = SystemColors.ControlText;
            this.btn2.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn2.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn2.ShowSelectedBorderColor = true;
            this.btn2.Size = new Size(259, 66);
            this.btn2.TabIndex = 1;
            this.btn2.Text = "新春五福大礼包";
            this.btn2.TextAlign = ContentAlignment.MiddleLeft;
            this.btn2.TopRightText = "b";
            this.btn2.Click += new EventHandler(this.btn_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = Color.Transparent;
            this.btn5.BaseColor = Color.White;
            this.btn5.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn5.BottomRightFont = new Font("宋体", 11F);
            this.btn5.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn5.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn5.DisableBackgroundColor = Color.Transparent;
            this.btn5.Font = new Font("宋体", 11F);
            this.btn5.Hover = false;
            this.btn5.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn5.ImageWidth = 30;
            this.btn5.Location = new Point(21, 167);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new Font("宋体", 9F);
            this.btn5.NextLineTxt = "";
            this.btn5.NextLineTxtColor = SystemColors.ControlText;
            this.btn5.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn5.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn5.ShowSelectedBorderColor = true;
            this.btn5.Size = new Size(259, 66);
            this.btn5.TabIndex = 4;
            this.btn5.Text = "新春五福大礼包";
            this.btn5.TextAlign = ContentAlignment.MiddleLeft;
            this.btn5.TopRightText = "e";
            this.btn5.Click += new EventHandler(this.btn_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = Color.Transparent;
            this.btnPageUp.BaseColor = Color.FromArgb(153, 153, 153);
            this.btnPageUp.BorderColor = Color.FromArgb(153, 153, 153);
            this.btnPageUp.BottomRightFont = new Font("宋体", 11F);
            this.btnPageUp.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnPageUp.DisableBackgroundColor = Color.Transparent;
            this.btnPageUp.Font = new Font("宋体", 11F);
            this.btnPageUp.ForeColor = Color.White;
            this.btnPageUp.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new Point(299, 323);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new Font("Arial", 9F);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.NextLineTxtColor = SystemColors.ControlText;
            this.btnPageUp.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnPageUp.Size = new Size(120, 66);
            this.btnPageUp.TabIndex = 10;
            this.btnPageUp.Text = "上一页(F2)";
            this.btnPageUp.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPageUp.Click += new EventHandler(this.btn_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = Color.Transparent;
            this.btnPageDown.BaseColor = Color.FromArgb(153, 153, 153);
            this.btnPageDown.BorderColor = Color.FromArgb(153, 153, 153);
            this.btnPageDown.BottomRightFont = new Font("宋体", 11F);
            this.btnPageDown.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnPageDown.DisableBackgroundColor = Color.Transparent;
            this.btnPageDown.Font = new Font("宋体", 11F);
            this.btnPageDown.ForeColor = Color.White;
            this.btnPageDown.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new Point(438, 323);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new Font("Arial", 9F);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.NextLineTxtColor = SystemColors.ControlText;
            this.btnPageDown.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnPageDown.Size = new Size(120, 66);
            this.btnPageDown.TabIndex = 11;
            this.btnPageDown.Text = "下一页(F3)";
            this.btnPageDown.TextAlign = ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new EventHandler(this.btn_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = Color.Transparent;
            this.btn3.BaseColor = Color.White;
            this.btn3.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn3.BottomRightFont = new Font("宋体", 11F);
            this.btn3.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn3.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn3.DisableBackgroundColor = Color.Transparent;
            this.btn3.Font = new Font("宋体", 11F);
            this.btn3.Hover = false;
            this.btn3.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn3.ImageWidth = 30;
            this.btn3.Location = new Point(21, 89);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new Font("宋体", 9F);
            this.btn3.NextLineTxt = "";
            this.btn3.NextLineTxtColor = SystemColors.ControlText;
            this.btn3.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn3.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn3.ShowSelectedBorderColor = true;
            this.btn3.Size = new Size(259, 66);
            this.btn3.TabIndex = 2;
            this.btn3.Text = "新春五福大礼包";
            this.btn3.TextAlign = ContentAlignment.MiddleLeft;
            this.btn3.TopRightText = "c";
            this.btn3.Click += new EventHandler(this.btn_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = Color.Transparent;
            this.btn4.BaseColor = Color.White;
            this.btn4.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn4.BottomRightFont = new Font("宋体", 11F);
            this.btn4.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn4.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn4.DisableBackgroundColor = Color.Transparent;
            this.btn4.Font = new Font("宋体", 11F);
            this.btn4.Hover = false;
            this.btn4.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn4.ImageWidth = 30;
            this.btn4.Location = new Point(299, 89);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new Font("宋体", 9F);
            this.btn4.NextLineTxt = "";
            this.btn4.NextLineTxtColor = SystemColors.ControlText;
            this.btn4.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn4.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn4.ShowSelectedBorderColor = true;
            this.btn4.Size = new Size(259, 66);
            this.btn4.TabIndex = 3;
            this.btn4.Text = "新春五福大礼包";
            this.btn4.TextAlign = ContentAlignment.MiddleLeft;
            this.btn4.TopRightText = "d";
            this.btn4.Click += new EventHandler(this.btn_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = Color.Transparent;
            this.btn1.BaseColor = Color.White;
            this.btn1.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn1.BottomRightFont = new Font("宋体", 11F);
            this.btn1.BottomRightText = "￥198.00";
            this.btn1.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn1.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn1.DisableBackgroundColor = Color.Transparent;
            this.btn1.Font = new Font("宋体", 11F);
            this.btn1.Hover = false;
            this.btn1.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn1.ImageWidth = 30;
            this.btn1.Location = new Point(21, 11);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new Font("宋体", 9F);
            this.btn1.NextLineTxt = "";
            this.btn1.NextLineTxtColor = SystemColors.ControlText;
            this.btn1.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn1.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn1.ShowSelectedBorderColor = true;
            this.btn1.Size = new Size(259, 66);
            this.btn1.TabIndex = 0;
            this.btn1.Text = "新春五福大礼包";
            this.btn1.TextAlign = ContentAlignment.MiddleLeft;
            this.btn1.TopRightText = "a";
            this.btn1.Click += new EventHandler(this.btn_Click);
            // 
            // btn10
            // 
            this.btn10.BackColor = Color.Transparent;
            this.btn10.BaseColor = Color.White;
            this.btn10.BorderColor = Color.FromArgb(153, 153, 153);
            this.btn10.BottomRightFont = new Font("宋体", 11F);
            this.btn10.BottomRightTxtColor = Color.FromArgb(255, 102, 47);
            this.btn10.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btn10.DisableBackgroundColor = Color.Transparent;
            this.btn10.Font = new Font("宋体", 11F);
            this.btn10.Hover = false;
            this.btn10.HoverColor = Color.FromArgb(254, 245, 230);
            this.btn10.ImageWidth = 30;
            this.btn10.Location = new Point(299, 323);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new Font("宋体", 9F);
            this.btn10.NextLineTxt = "";
            this.btn10.NextLineTxtColor = SystemColors.ControlText;
            this.btn10.SelectedBorderColor = Color.FromArgb(255, 108, 0);
            this.btn10.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btn10.ShowSelectedBorderColor = true;
            this.btn10.Size = new Size(259, 66);
            this.btn10.TabIndex = 16;
            this.btn10.Text = "新春五福大礼包";
            this.btn10.TextAlign = ContentAlignment.MiddleLeft;
            this.btn10.TopRightText = "K";
            this.btn10.Visible = false;
            this.btn10.Click += new EventHandler(this.btn_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new Font("宋体", 15F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = Color.Silver;
            this.txtSearchKey.Location = new Point(112, 69);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new Size(308, 30);
            this.txtSearchKey.TabIndex = 4;
            this.txtSearchKey.Text = "可输入券包编号、名称进行查询";
            this.txtSearchKey.TextMargin = new Padding(0);
            this.txtSearchKey.MouseClick += new MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.Leave += new EventHandler(this.txtSearchKey_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new Font("宋体", 11F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new Point(22, 76);
            this.label7.Name = "label7";
            this.label7.Size = new Size(84, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "券包[F4]：";
            // 
            // btnSerch
            // 
            this.btnSerch.BackColor = Color.Transparent;
            this.btnSerch.BaseColor = Color.Transparent;
            this.btnSerch.BorderColor = Color.FromArgb(224, 224, 224);
            this.btnSerch.BottomRightFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSerch.CornerFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSerch.DisableBackgroundColor = Color.Transparent;
            this.btnSerch.ForeColor = Color.Black;
            this.btnSerch.Hover = false;
            this.btnSerch.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnSerch.ImageWidth = 30;
            this.btnSerch.Location = new Point(439, 65);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.NextLineFont = new Font("宋体", 13F, FontStyle.Bold);
            this.btnSerch.NextLineTxt = "";
            this.btnSerch.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnSerch.Size = new Size(120, 40);
            this.btnSerch.TabIndex = 5;
            this.btnSerch.Text = "查询(F5)";
            this.btnSerch.TextAlign = ContentAlignment.MiddleCenter;
            this.btnSerch.Click += new EventHandler(this.btnSerch_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 502);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(584, 64);
            this.panel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.FromArgb(166, 166, 168);
            this.btnCancel.Location = new Point(300, 10);
            this.btnCancel.Margin = new Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(120, 44);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new KeyEventHandler(this.FrmCertBagSelect_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.Transparent;
            this.btnOk.DialogResult = DialogResult.None;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(439, 10);
            this.btnOk.Margin = new Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(120, 44);
            this.btnOk.TabIndex = 0;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnOk.KeyDown += new KeyEventHandler(this.FrmCertBagSelect_KeyDown);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = Color.FromArgb(153, 153, 153);
            this.lbTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lbTitle.Dock = DockStyle.Top;
            this.lbTitle.Font = new Font("宋体", 12F, FontStyle.Bold);
            this.lbTitle.ForeColor = Color.White;
            this.lbTitle.Location = new Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new Size(584, 50);
            this.lbTitle.TabIndex = 2;
            this.lbTitle.Text = "添加券包";
            this.lbTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FrmCertBagSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(600, 580);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCertBagSelect";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "r";
            this.FormClosing += new FormClosingEventHandler(this.FrmCertBagSelect_FormClosing);
            this.Load += new EventHandler(this.FrmCertBagSelect_Load);
            this.KeyDown += new KeyEventHandler(this.FrmCertBagSelect_KeyDown);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private LabelTitle lbTitle;
        private Panel panel1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private SmartLabel btnSerch;
        private TextBoxEx txtSearchKey;
        private Label label7;
        private Panel panel3;
        /// <summary>
        /// BindData and SelectBtn find tiles in this panel by control Name, so renaming a tile
        /// breaks that lookup.
        /// </summary>
        private Panel panMain;
        private SmartLabel btn2;
        private SmartLabel btn5;
        private SmartLabel btnPageUp;
        private SmartLabel btnPageDown;
        private SmartLabel btn3;
        private SmartLabel btn4;
        private SmartLabel btn1;
        private SmartLabel btn7;
        private SmartLabel btn6;
        private SmartLabel btn9;
        private SmartLabel btn8;
        private SmartLabel btn10;

        #endregion
    }

}
