/*
 * Shows a table of gift certificates to hand out, lets the cashier tick rows and type or
 * regenerate certificate numbers, and saves the ticked ones to the server. The table passed to the
 * constructor becomes the data source. Load builds seven bound columns over it, and
 * btnRefresh_Click can swap in a fresh table from the server. btnOk_Click checks the ticked rows
 * for duplicate or empty numbers, per-member total and daily claim limits, and numbers that
 * already exist on the server. It then saves them and closes with DialogResult.Yes. Key handling
 * and the select-all box both work on the cert_flag column, which holds the strings "1" and "0".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmGiftCert : FrmBase
    {
        /// <summary>
        /// Certificate type code, passed back to the server with _certNum when numbers are
        /// regenerated.
        /// </summary>
        public string _certCode = "";
        public string _certNum;
        /// <summary>
        /// When false, the regenerate button is disabled, and btnRefresh_Click returns early.
        /// </summary>
        public bool _blHaveAutoCreate;
        private EVMETOR.MODEL.t_rm_vip_info _vipInfo;
        /// <summary>
        /// Per certificate type, how many certificates the member would hold today counting the
        /// rows accepted so far in one OK click; reset at the start of each click.
        /// </summary>
        private Dictionary<string, int> _certCodeGotNumDic;
        /// <summary>
        /// Same running count as _certCodeGotNumDic, but against the member's all-time total
        /// instead of today's.
        /// </summary>
        private Dictionary<string, int> _certCodeGotNumByAllDic;
        /// <summary>
        /// Ticked certificate numbers joined by commas. It is rebuilt on each OK click but only
        /// complete when the form closes with DialogResult.Yes.
        /// </summary>
        public string _strGiftCertNos = "";
        /// <summary>
        /// The table must carry every column read here and in btnOk_Click: cert_flag, giftCertNo,
        /// cert_code, cert_amt, cert_type, memo, startDate, endDate, limitget_all and limitget_day.
        /// vipInfo may be null, which skips the claim-limit checks.
        /// </summary>
        public FrmGiftCert(DataTable dt, string certCode, string certNum, bool blHaveAutoCreate, EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            InitializeComponent();
            this._certCode = certCode;
            this._certNum = certNum;
            this._blHaveAutoCreate = blHaveAutoCreate;
            this._vipInfo = vipInfo;
            this._certCodeGotNumDic = new Dictionary<string, int>();
            this._certCodeGotNumByAllDic = new Dictionary<string, int>();
            if (!_blHaveAutoCreate)
            {
                this.btnRefresh.Enabled = false;
            }
            bindingSource1.DataSource = dt;
        }

        private void FrmGiftCert_Load(object sender, EventArgs e)
        {
            #region 设置 DataGridViewTextBoxColumn 显示格式
            DataGridViewCellStyle style = null;

            // The check box stores "1"/"0" strings rather than bools, matching the string
            // comparisons in btnOk_Click and cbAllSelect_CheckedChanged.
            DataGridViewCheckBoxColumn cert_select = new DataGridViewCheckBoxColumn();
            cert_select.HeaderText = "选择";
            cert_select.Name = "cert_flag";
            cert_select.DataPropertyName = "cert_flag";
            cert_select.TrueValue = "1";
            cert_select.FalseValue = "0";
            cert_select.ReadOnly = false;
            cert_select.Width = 35;
            cert_select.SortMode = DataGridViewColumnSortMode.NotSortable;
            cert_select.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cert_select.DefaultCellStyle = style;

            // Left editable so the cashier can type a number into rows that arrive without one;
            // rows that already have one are locked at the end of Load.
            DataGridViewTextBoxColumn giftCertNo = new DataGridViewTextBoxColumn();
            giftCertNo.HeaderText = "礼券编号";
            giftCertNo.Name = "giftCertNo";
            giftCertNo.DataPropertyName = "giftCertNo";
            giftCertNo.SortMode = DataGridViewColumnSortMode.NotSortable;
            giftCertNo.Width = 140;
            giftCertNo.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            giftCertNo.DefaultCellStyle = style;

            DataGridViewTextBoxColumn cert_code = new DataGridViewTextBoxColumn();
            cert_code.HeaderText = "类型编号";
            cert_code.Name = "cert_code";
            cert_code.DataPropertyName = "cert_code";
            cert_code.ReadOnly = true;
            cert_code.SortMode = DataGridViewColumnSortMode.NotSortable;
            cert_code.Width = 80;
            cert_code.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            cert_code.DefaultCellStyle = style;

            DataGridViewTextBoxColumn cert_amt = new DataGridViewTextBoxColumn();
            cert_amt.HeaderText = "金额";
            cert_amt.Name = "cert_amt";
            cert_amt.DataPropertyName = "cert_amt";
            cert_amt.ReadOnly = true;
            cert_amt.SortMode = DataGridViewColumnSortMode.NotSortable;
            cert_amt.Width = 60;
            cert_amt.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleRight;
            cert_amt.DefaultCellStyle = style;

            DataGridViewTextBoxColumn memo = new DataGridViewTextBoxColumn();
            memo.HeaderText = "描述";
            memo.Name = "memo";
            memo.DataPropertyName = "memo";
            memo.Width = 180;
            memo.ReadOnly = true;
            memo.SortMode = DataGridViewColumnSortMode.NotSortable;
            memo.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            style.Format = RetailGlobal.PosSalePrcPoint;
            memo.DefaultCellStyle = style;

            DataGridViewTextBoxColumn startDate = new DataGridViewTextBoxColumn();
            startDate.HeaderText = "有效期始";
            startDate.Name = "startDate";
            startDate.DataPropertyName = "startDate";
            startDate.ReadOnly = true;
            startDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            startDate.Width = 80;
            startDate.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            startDate.DefaultCellStyle = style;

            DataGridViewTextBoxColumn endDate = new DataGridViewTextBoxColumn();
            endDate.HeaderText = "有效期止";
            endDate.Name = "endDate";
            endDate.DataPropertyName = "endDate";
            endDate.ReadOnly = true;
            endDate.SortMode = DataGridViewColumnSortMode.NotSortable;
            endDate.Width = 80;
            endDate.Resizable = DataGridViewTriState.False;
            style = new DataGridViewCellStyle();
            style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            endDate.DefaultCellStyle = style;

            #endregion

            dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;

            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.Padding = new Padding(0, 4, 0, 0);
            this.dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            dataGridView1.RowHeadersVisible = false;
            // Clearing first and turning off AutoGenerateColumns before binding means only these
            // seven columns show. Columns such as cert_type and the limit fields stay hidden but
            // are still read in btnOk_Click.
            dataGridView1.Columns.Clear();

            dataGridView1.Columns.AddRange(cert_select, giftCertNo, cert_code, cert_amt, memo, startDate, endDate);

            dataGridView1.AutoGenerateColumns = false;
            dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Mono's checkbox cell reads only bool values into its editor, not TrueValue "1", so a row
            // arriving ticked would be committed unticked ("False") when the cell leaves edit mode.
            if (Type.GetType("Mono.Runtime") == null)
                dataGridView1.EditMode = DataGridViewEditMode.EditOnEnter;

            dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dataGridView1.ScrollBars = ScrollBars.Both;
            dataGridView1.DataSource = this.bindingSource1;

            // Cells[1] is the giftCertNo column, the second one added above. Only rows whose
            // number is already filled become read-only, so blank rows stay open for typing.
            int rowCount = this.dataGridView1.Rows.Count;
            for (int i = 0; i < rowCount; i++)
            {
                if (dataGridView1.Rows[i].Cells[1].Value.ToString().Trim() != "")
                {
                    dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string postGiftCertNoSQL = "";
            DataTable dt = bindingSource1.DataSource as DataTable;
            string strGiftCertNo = "";
            this._strGiftCertNos = "";
            string memberNo = "";

            // Cleared on each click so a retried OK asks the server for fresh counts instead of
            // reusing counts from a rejected attempt.
            this._certCodeGotNumDic.Clear();
            this._certCodeGotNumByAllDic.Clear();

            if (this._vipInfo != null)
            {
                memberNo = this._vipInfo.card_id;
            }

            #region 判断礼券编号是否存在重复
            List<string> listCheckDup = new List<string>();
            string giftCertNo;

            // Duplicates are checked across every row, ticked or not, so a repeated number in an
            // unticked row still blocks saving.
            foreach (DataRow dr in dt.Rows)
            {
                if (!string.IsNullOrEmpty(giftCertNo = dr["giftCertNo"].ToString().Trim()))
                {
                    if (!listCheckDup.Contains(giftCertNo))
                    {
                        listCheckDup.Add(giftCertNo);
                    }
                    else
                    {
                        MessageBox.Show("存在重复的礼券编号，请重新输入或生成！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            #endregion

            foreach (DataRow dr in dt.Rows)
            {
                if (dr["cert_flag"].ToString().Trim() == "1")
                {
                    // An empty number is rejected only on ticked rows; unticked rows may stay
                    // blank.
                    if (dr["giftCertNo"].ToString().Trim() == "")
                    {
                        MessageBox.Show("礼券编号不能为空，请重新输入或生成！", RetailGlobal.AppTitle);
                        return;
                    }

                    // Builds a quoted list such as 'A','B' with single quotes doubled, for the
                    // existence check sent to the server.
                    strGiftCertNo += (strGiftCertNo == "" ? "" : ",") + "'" + dr["giftCertNo"].ToString().Trim().Replace("'", "''") + "'";

                    this._strGiftCertNos += (this._strGiftCertNos == "" ? "" : ",") + dr["giftCertNo"].ToString().Trim();

                    // One record per ticked row, records joined by commas and the nine fields by
                    // '|', in the order numbered on each line.
                    postGiftCertNoSQL += (postGiftCertNoSQL == "" ? "" : ",") + dr["giftCertNo"].ToString().Trim() //0.权券编号
                        + "|" + dr["cert_code"].ToString().Trim() //1.权券类型
                        + "|" + memberNo //2.卡号
                        + "|" + dr["cert_amt"].ToString().Trim() //3.金额
                        + "|" + dr["cert_type"].ToString().Trim() //4.券种类型--券类型表
                        + "|" + RetailGlobal.BranchNo //5.门店
                        + "|" + dr["startDate"].ToString().Trim() //6.开始日期
                        + "|" + dr["endDate"].ToString().Trim() //7.结束日期
                        + "|" + RetailGlobal.CashierNo; //8.收银员

                    //判断该券类型是否限领制
                    if (this._vipInfo != null && this._vipInfo.card_id != "")
                    {
                        #region 判断券类型是否设置全部限领

                        // Requires limitget_all to convert to an integer; a value of 0 or less
                        // means no total limit.
                        int limitGetAll = System.Convert.ToInt32(dr["limitget_all"]);

                        if (limitGetAll > 0)
                        {
                            string certCode = System.Convert.ToString(dr["cert_code"]).Trim();
                            string certNo = System.Convert.ToString(dr["giftCertNo"]).Trim();

                            int gotCertNumByAll = 0;

                            // The server is asked once per certificate type. Later rows of the
                            // same type add one to the stored count. Example: limit 3 and 1
                            // already claimed: the first row tests 2, the second 3, and the third
                            // 4 > 3 and is refused.
                            if (!this._certCodeGotNumByAllDic.ContainsKey(certCode))
                            {
                                //获取会员已领取券数
                                gotCertNumByAll = RetailGlobal.ServerBll.GetMemberGotCertNumsForAll(this._vipInfo.card_id, certCode);

                                this._certCodeGotNumByAllDic.Add(certCode, gotCertNumByAll + 1);
                            }
                            else
                            {
                                gotCertNumByAll = this._certCodeGotNumByAllDic[certCode];
                                this._certCodeGotNumByAllDic[certCode] = gotCertNumByAll + 1;
                            }

                            if (gotCertNumByAll + 1 > limitGetAll)
                            {
                                MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员总共限领张数，不可领取！", certNo), RetailGlobal.AppTitle);

                                // Returning here leaves _strGiftCertNos holding only the rows
                                // handled so far, and nothing is saved.
                                return;
                            }
                        }

                        #endregion

                        #region 判断券类型是否设置每日限领

                        // Works like the total limit above, but the first count comes from
                        // GetMemberGotCertNums, and the check is against limitget_day.
                        int limitGetDay = System.Convert.ToInt32(dr["limitget_day"]);

                        if (limitGetDay > 0)
                        {
                            string certCode = System.Convert.ToString(dr["cert_code"]).Trim();
                            string certNo = System.Convert.ToString(dr["giftCertNo"]).Trim();

                            int gotCertNumToday = 0;

                            if (!this._certCodeGotNumDic.ContainsKey(certCode))
                            {
                                //获取会员已领取券数
                                gotCertNumToday = RetailGlobal.ServerBll.GetMemberGotCertNums(this._vipInfo.card_id, certCode);

                                this._certCodeGotNumDic.Add(certCode, gotCertNumToday + 1);
                            }
                            else
                            {
                                gotCertNumToday = this._certCodeGotNumDic[certCode];
                                this._certCodeGotNumDic[certCode] = gotCertNumToday + 1;
                            }

                            if (gotCertNumToday + 1 > limitGetDay)
                            {
                                MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员当日限领张数，不可领取！", certNo), RetailGlobal.AppTitle);

                                return;
                            }
                        }

                        #endregion
                    }
                }
            }

            // Empty only when no row was ticked, since every ticked row either adds a number or
            // has already returned.
            if (strGiftCertNo == "")
            {
                MessageBox.Show("请先选择对应的礼券！", RetailGlobal.AppTitle);
                return;
            }

            #region 判断礼券编号是否已经存在
            // Any rows returned are numbers that already exist; they are listed with '、' between
            // them so the cashier can change or regenerate them.
            DataTable dtGiftNos = RetailGlobal.ServerBll.IsExistGiftCertNo(strGiftCertNo);

            if (dtGiftNos != null && dtGiftNos.Rows.Count > 0)
            {

                string strGiftCertNos = "";
                foreach (DataRow dr in dtGiftNos.Rows)
                {
                    strGiftCertNos += (strGiftCertNos == "" ? "" : "、") + dr["giftcert_no"].ToString().Trim();
                }
                MessageBox.Show("礼券编号" + strGiftCertNos + "已存在，请重新输入或生成！", RetailGlobal.AppTitle);
                return;
            }
            #endregion

            // A result of zero or less is treated as failure, and the form stays open for another
            // attempt.
            int r = RetailGlobal.ServerBll.SaveGiftCertNo(postGiftCertNoSQL);

            if (r <= 0)
            {
                MessageBox.Show("对应礼券编号已存在或产生其它异常，请重新输入或生成！", RetailGlobal.AppTitle);
                return;
            }

            // Yes, not OK, is the success result; Cancel comes from btnCancel through
            // CancelButton.
            this.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.Close();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Needed because the F3 key calls this method directly, which skips the button's own
            // disabled state.
            if (!btnRefresh.Enabled)
            {
                return;
            }

            if (MessageBox.Show("确定要重新生成礼券号？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this._strGiftCertNos = "";

                string strErr = string.Empty;

                // An error message is shown, but the returned table is still bound below, whatever
                // it holds.
                DataTable dtAutoCert = RetailGlobal.ServerBll.GetPosCertficateDataTable(this._certCode, this._certNum, RetailGlobal.BranchNo, out strErr);

                if (!String.IsNullOrWhiteSpace(strErr))
                {
                    MessageBox.Show(strErr, RetailGlobal.AppTitle);
                }

                bindingSource1.DataSource = dtAutoCert;
                // Rebinding replaces the whole grid. Typed numbers and tick states from the old
                // table are lost, and the select-all box is not applied again to the new rows.
                dataGridView1.DataSource = bindingSource1;

                int rowCount = this.dataGridView1.Rows.Count;

                // The success message appears only when the new table has rows; an empty result
                // closes silently after any error message.
                if (rowCount > 0)
                {
                    for (int i = 0; i < rowCount; i++)
                    {
                        if (dataGridView1.Rows[i].Cells[1].Value.ToString().Trim() != "")
                        {
                            dataGridView1.Rows[i].Cells[1].ReadOnly = true;
                        }
                    }

                    MessageBox.Show("重新生成成功！", RetailGlobal.AppTitle);
                }
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form before the focused grid cell
        /// or button.
        /// </summary>
        private void FrmGiftCert_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)
            {
                btnRefresh_Click(null, null);
                return;
            }

            if (e.KeyCode == Keys.F2)
            {
                cbAllSelect.Checked = !cbAllSelect.Checked;
                return;
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Moving focus to the OK button first makes the grid leave edit mode, so a number
                // or tick still being edited is written to the table before btnOk_Click reads it.
                btnOk.Focus();
                btnOk_Click(null, null);
            }
        }

        /// <summary>
        /// Writes straight to the bound table, so the grid follows the change. Only "0" and "1"
        /// values are flipped; any other cert_flag value is left as it is.
        /// </summary>
        private void cbAllSelect_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAllSelect.Checked)
            {
                DataTable dt = bindingSource1.DataSource as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["cert_flag"].ToString() == "0")
                    {
                        dt.Rows[i]["cert_flag"] = "1";
                    }
                }
            }
            else
            {
                DataTable dt = bindingSource1.DataSource as DataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["cert_flag"].ToString() == "1")
                    {
                        dt.Rows[i]["cert_flag"] = "0";
                    }
                }
            }
        }
    }
}
