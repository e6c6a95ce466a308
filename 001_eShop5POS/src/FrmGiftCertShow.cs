/*
 * Shows gift vouchers from a DataTable in a grid with a tick column and hands the ticked ones back
 * as comma-joined strings, in one of two modes picked by the constructor. The three-argument
 * constructor opens use mode. On confirm, each ticked voucher is checked against its type's
 * weekday mask, daily limit per member and allowed branches through RetailGlobal.ServerBll, and is
 * appended to _strLYQ (gift_type "1") or _strZKQ (other types, with their amount). The
 * one-argument constructor sets _btype for termination mode, which adds a status column and puts
 * every ticked number into _strLYQ without checks. Load builds the columns and then binds the
 * grid, and the tick-all box and cell painting both leave non-pickable rows alone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmGiftCertShow : FrmBase
    {
        /// <summary>
        /// 礼券集合
        /// </summary>
        public DataTable _dt = new DataTable();

        /// <summary>
        /// 小票显示礼券使用类型
        /// </summary>
        private bool _btype;

        /// <summary>
        /// 会员信息
        /// </summary>
        public t_rm_vip_info _vipInfo = new t_rm_vip_info();
        /// <summary>
        /// 折扣券号
        /// </summary>
        public string _strZKQ = "";
        /// <summary>
        /// 领用券号
        /// </summary>
        public string _strLYQ = "";

        /// <summary>
        /// 已使用券集合
        /// </summary>
        List<t_rm_saleflow> _listSaleFlow = new List<t_rm_saleflow>();

        /// <summary>
        /// Use mode: the member and the sale lines already on the ticket feed the daily-limit count
        /// in btnOk_Click.
        /// </summary>
        public FrmGiftCertShow(DataTable dt, t_rm_vip_info vipInfo, List<t_rm_saleflow> listSaleFlow)
        {
            InitializeComponent();
            _dt = dt;
            _vipInfo = vipInfo;

            _listSaleFlow = listSaleFlow;

            // The table goes into the binding source now, but the grid is only attached to it at
            // the end of Load, once its columns exist.
            this.bindingSource1.DataSource = dt;
        }

        /// <summary>
        /// 用于显示小票使用
        /// </summary>
        /// <param name="dt"></param>
        public FrmGiftCertShow(DataTable dt)
        {
            // Termination mode: _btype switches Load, btnOk_Click, chkAll_CheckedChanged and the
            // cell painting to the status-based rules, and the title and hint are replaced.
            InitializeComponent();
            _dt = dt;
            this.bindingSource1.DataSource = dt;
            _btype = true;
            this.lbTitle.Text = "礼券终止";
            this.label1.Text = "温馨提示：可以勾选后点击“确定”终止礼券的使用，已终止或者已用的礼券不可勾选。";
        }

        /// <summary>
        /// Builds every column by hand; col0 (status) is added only in termination mode, and each
        /// column is fixed width and cannot be sorted or resized.
        /// </summary>
        private void FrmGiftCertShow_Load(object sender, EventArgs e)
        {
            DataGridViewCellStyle style = null;
            DataGridViewCheckBoxColumn col1 = new DataGridViewCheckBoxColumn();
            col1.HeaderText = "选择";
            col1.Name = "cert_flag";
            col1.DataPropertyName = "cert_flag";
            // The string values "1"/"0" are what btnOk_Click compares and what
            // chkAll_CheckedChanged writes, so the three must stay the same.
            col1.TrueValue = "1";
            col1.FalseValue = "0";
            col1.ReadOnly = false;
            col1.Width = 35;
            col1.SortMode = DataGridViewColumnSortMode.NotSortable;
            col1.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col1.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col0 = new DataGridViewTextBoxColumn();
            col0.HeaderText = "状态";
            col0.Name = "giftcert_status";
            col0.DataPropertyName = "giftcert_status";
            col0.ReadOnly = true;
            col0.SortMode = DataGridViewColumnSortMode.NotSortable;
            col0.Width = 60;
            col0.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col0.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col2 = new DataGridViewTextBoxColumn();
            col2.HeaderText = "礼券编号";
            col2.Name = "giftcert_no";
            col2.DataPropertyName = "giftcert_no";
            col2.ReadOnly = true;
            col2.SortMode = DataGridViewColumnSortMode.NotSortable;
            col2.Width = 140;
            col2.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col2.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col3 = new DataGridViewTextBoxColumn();
            col3.HeaderText = "礼券类型";
            col3.Name = "giftTypeName";
            col3.DataPropertyName = "giftTypeName";
            col3.ReadOnly = true;
            col3.SortMode = DataGridViewColumnSortMode.NotSortable;
            col3.Width = 80;
            col3.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            col3.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col4 = new DataGridViewTextBoxColumn();
            col4.HeaderText = "金额/折扣";
            col4.Name = "gift_money";
            col4.DataPropertyName = "gift_money";
            col4.ReadOnly = true;
            col4.SortMode = DataGridViewColumnSortMode.NotSortable;
            col4.Width = 70;
            col4.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            col4.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col5 = new DataGridViewTextBoxColumn();
            col5.HeaderText = "描述";
            col5.Name = "memo";
            col5.DataPropertyName = "memo";
            col5.Width = 180;
            col5.ReadOnly = true;
            col5.SortMode = DataGridViewColumnSortMode.NotSortable;
            col5.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.Format = RetailGlobal.PosSalePrcPoint;
            col5.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col6 = new DataGridViewTextBoxColumn();
            col6.HeaderText = "有效期始";
            col6.Name = "startDate";
            col6.DataPropertyName = "startDate";
            col6.ReadOnly = true;
            col6.SortMode = DataGridViewColumnSortMode.NotSortable;
            col6.Width = 75;
            col6.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col6.DefaultCellStyle = style;

            DataGridViewTextBoxColumn col7 = new DataGridViewTextBoxColumn();
            col7.HeaderText = "有效期止";
            col7.Name = "endDate";
            col7.DataPropertyName = "endDate";
            col7.ReadOnly = true;
            col7.SortMode = DataGridViewColumnSortMode.NotSortable;
            col7.Width = 75;
            col7.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            col7.DefaultCellStyle = style;

            this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeaderStyle.Padding = new Padding(0, 4, 0, 0);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.RowHeadersVisible = false;

            // Clears any columns left over, so only the set added below is shown.
            this.dataGridView1.Columns.Clear();

            if (_btype)
                this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { col1, col0, col2, col3, col4, col5, col6, col7 });
            else
                this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] { col1, col2, col3, col4, col5, col6, col7 });

            // Turned off before DataSource is assigned at the end, so the table's other fields
            // (gift_type, cert_code and the like) get no columns of their own.
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // EditOnEnter puts the tick cell into edit mode as soon as it becomes current, so a
            // single click toggles it.
            this.dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.dataGridView1.ScrollBars = ScrollBars.Both;
            this.dataGridView1.CellPainting +=new DataGridViewCellPaintingEventHandler(dataGridView1_CellPainting);

            this.dataGridView1.DataSource = this.bindingSource1;
        }

        /// <summary>
        /// Rebuilds both result strings from scratch on each press, so a rejected attempt leaves no
        /// stale numbers for the next one.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            _strZKQ = "";
            _strLYQ = "";
            DataTable dt = this.bindingSource1.DataSource as DataTable;
            bool isChk = false;
            if (_btype)
            {
                // Termination mode takes every ticked row into _strLYQ, whatever its type, e.g.
                // "A1,A2", with no server checks.
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["cert_flag"].ToString().Trim() == "1")
                    {
                        isChk = true;
                        string strCertNo = dr["giftcert_no"].ToString().Trim();
                        _strLYQ += (_strLYQ == "" ? "" : ",") + strCertNo;
                    }
                }
            }
            else
            {
                // Use mode works on the ticked rows only, in table order, and that order also
                // drives the per-type count below.
                DataRow[] drArr = dt.Select(" cert_flag='1' ");
                if (drArr.Length > 0)
                {
                    foreach (DataRow dr in drArr)
                    {
                        if (dr["cert_flag"].ToString().Trim() == "1")
                        {
                            isChk = true;
                            string strCertNo = dr["giftcert_no"].ToString().Trim();//券号
                            string gift_type = dr["gift_type"].ToString().Trim();//券类型
                            string gift_code = dr["cert_code"].ToString().Trim();//券类型号
                            string gift_money = dr["gift_money"].ToString().Trim();//券金额

                            #region 礼券其它条件限控
                            // iUseUsenum starts as the number of picks counted so far. That count
                            // includes the voucher just appended, so the first pick counts as 1.
                            int iUseUsenum = 0;
                            // Type "1" adds only the number; other types add "number|amount", so
                            // two picks give for example "A1|5,A2|10".
                            if (gift_type == "1")
                            {
                                _strLYQ += (_strLYQ == "" ? "" : ",") + strCertNo;
                            }
                            else
                            {
                                _strZKQ += (_strZKQ == "" ? "" : ",") + strCertNo + "|" + gift_money;
                            }
                            // The count covers the vouchers ticked so far in this pass that share
                            // this cert_code.
                            foreach (DataRow drPick in drArr)
                            {
                                if (drPick["cert_code"].ToString().Trim() == gift_code) iUseUsenum++;
                                if (drPick == dr) break;
                            }
                            // A cert_code with no base-info row skips every restriction, and the
                            // voucher is accepted as it stands.
                            DataTable dtBaseInfo = RetailGlobal.ServerBll.GetCertBaseInfo(gift_code);
                            if (dtBaseInfo.Rows.Count > 0)
                            {
                                //限定可使用日期
                                string strWeek = dtBaseInfo.Rows[0]["week"].ToString();
                                // The day name comes from the current culture, and the switch
                                // matches only these day names; a name that matches no case leaves
                                // isChkCert true.
                                string strDateTest = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);
                                bool isChkCert = true;
                                switch (strDateTest)
                                {
                                    // week is read as one character per day from Monday at index 0
                                    // to Sunday at index 6; with "1111100", Saturday reads index
                                    // 5, gets "0", and the voucher is refused.
                                    case "星期一": isChkCert = strWeek.Substring(0, 1) == "1" ? true : false; break;
                                    case "星期二": isChkCert = strWeek.Substring(1, 1) == "1" ? true : false; break;
                                    case "星期三": isChkCert = strWeek.Substring(2, 1) == "1" ? true : false; break;
                                    case "星期四": isChkCert = strWeek.Substring(3, 1) == "1" ? true : false; break;
                                    case "星期五": isChkCert = strWeek.Substring(4, 1) == "1" ? true : false; break;
                                    case "星期六": isChkCert = strWeek.Substring(5, 1) == "1" ? true : false; break;
                                    case "星期日": isChkCert = strWeek.Substring(6, 1) == "1" ? true : false; break;
                                }

                                if (!isChkCert)
                                {
                                    // Each failed rule shows a message and returns without setting
                                    // DialogResult, so the dialog stays open; the strings keep
                                    // what was appended so far until the next press resets them.
                                    MessageBox.Show(string.Format("券号[{0}]存在使用日期限制，{1}不可用！", strCertNo, strDateTest), RetailGlobal.AppTitle); return;
                                }

                                //每日最多使用张数
                                string strDayMaxNum = dtBaseInfo.Rows[0]["limituse_day"].ToString();
                                // A limit of "0" means no daily cap, and that skips the whole
                                // count.
                                if (strDayMaxNum != "0")
                                {
                                    if (gift_type == "1")
                                    {
                                        // For type "1", the server counts how many of this code's
                                        // vouchers are among the type "1" numbers already on the
                                        // sale and adds that to the pick count.
                                        if (_listSaleFlow.Count > 0)
                                        {
                                            string strCertNos = "";
                                            foreach (t_rm_saleflow model in _listSaleFlow)
                                            {
                                                if (model.Gift_type == "1")
                                                {
                                                    strCertNos += (strCertNos == "" ? "" : ",") + model.giftcert_no;
                                                }
                                            }
                                            iUseUsenum += RetailGlobal.ServerBll.GetMemberUsedNumFromGift(gift_code, strCertNos);
                                        }
                                    }
                                    else
                                    {
                                        string strCertNos = "";
                                        // For other types, the numbers come from
                                        // RetailGlobal.GiftCertNos, whose entries carry
                                        // "number|amount"; only the part before '|' is sent, so
                                        // "A1|5" gives "A1".
                                        if (RetailGlobal.GiftCertNos != "")
                                        {
                                            foreach (string strCert in RetailGlobal.GiftCertNos.Split(','))
                                            {
                                                strCertNos += (strCertNos == "" ? "" : ",") + strCert.Split('|')[0];
                                            }
                                            iUseUsenum += RetailGlobal.ServerBll.GetMemberUsedNumFromGift(gift_code, strCertNos);
                                        }
                                    }
                                    //获取当前使用这张券号会员当日使用数量
                                    int iUsenum = RetailGlobal.ServerBll.GetMemberUsedCertNums(_vipInfo.card_id, gift_code) + iUseUsenum;
                                    // Worked case: picks A(code X), B(Y), C(X) give C a pick count
                                    // of 2; with 1 already used today and a limit of 2, the total
                                    // of 3 exceeds it and C is refused.
                                    if (iUsenum > Convert.ToInt32(strDayMaxNum))
                                    {
                                        MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员当日限用张数，不可再用，请重新选择！", strCertNo, strDateTest), RetailGlobal.AppTitle); return;
                                    }
                                }

                                //限定可使用门店
                                string strLimitBranch = dtBaseInfo.Rows[0]["limit_usebranch"].ToString();
                                // Only a flag of "1" limits branches, and then this branch must be
                                // among the rows returned for the code.
                                if (strLimitBranch == "1")
                                {
                                    DataTable dtBranchInfo = RetailGlobal.ServerBll.GetCertUseBranch(gift_code);

                                    if (dtBranchInfo.Select("branch_no='" + RetailGlobal.BranchNo + "'").Length <= 0)
                                    {
                                        MessageBox.Show(string.Format("券号[{0}]不能在当前门店使用！", strCertNo, strDateTest), RetailGlobal.AppTitle); return;
                                    }
                                }
                            }

                            #endregion

                        }
                    }
                }
            }
            // Reached in both modes when nothing is ticked; the dialog stays open.
            if (!isChk)
            {
                MessageBox.Show("请先选择对应的礼券！", RetailGlobal.AppTitle);
                return;
            }

            // The caller reads _strZKQ and _strLYQ after seeing DialogResult.OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmGiftCertShow_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so the form gets Enter and F1 before the grid or the buttons do.
            if (e.KeyCode == Keys.Return)
            {
                // Focus moves to the OK button before the click handler reads the rows.
                this.btnOk.Focus();
                this.btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                // Flipping the box raises CheckedChanged, and that handler updates the rows.
                chkAll.Checked = !chkAll.Checked;
            }
        }

        /// <summary>
        /// Writes the box's state into cert_flag for each pickable row and leaves the others
        /// unchanged.
        /// </summary>
        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dt = this.bindingSource1.DataSource as DataTable;
            string value = chkAll.Checked ? "1" : "0";

            foreach (DataRow dr in dt.Rows)
            {
                if (_btype)
                {
                    // Termination mode touches only rows whose status is "可用"; the cell painting
                    // locks the same rows.
                    if (SIString.TryStr(dr["giftcert_status"]).Trim() != "可用") { continue; }
                }
                else
                {
                    // Use mode skips gift_type "0", the vouchers the hint says must be used at
                    // checkout, so ticking all never selects them.
                    if (SIString.TryStr(dr["gift_type"]).Trim() == "0") { continue; }
                }
                dr["cert_flag"] = value;
            }
            this.bindingSource1.DataSource = dt;
        }

        /// <summary>
        /// Locks and greys the tick cell of non-pickable rows while it paints, so the lock is set
        /// again on every repaint, using the same rules as chkAll_CheckedChanged.
        /// </summary>
        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            DataTable dt = this.bindingSource1.DataSource as DataTable;
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }


            // The grid row index is used directly as the table row index, which relies on the grid
            // showing the rows in table order; any other index is ignored.
            if (e.RowIndex < 0 || e.RowIndex >= dt.Rows.Count)
            {
                return;
            }

            // Only the tick column is changed; every other cell paints as normal.
            if (dataGridView1.Columns[e.ColumnIndex].Name != "cert_flag")
            {
                return;
            }

            if (_btype)
            {
                if (SIString.TryStr(dt.Rows[e.RowIndex]["giftcert_status"]).Trim() != "可用")
                {
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                }
            }
            else
            {
                if (SIString.TryStr(dt.Rows[e.RowIndex]["gift_type"]).Trim() == "0")
                {
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].ReadOnly = true;
                    this.dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Style.BackColor = Color.LightGray;
                }
            }
        }
    }
}
