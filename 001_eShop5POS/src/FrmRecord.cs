/*
 * Lets the cashier pick a reception record, with its guide, agency and retail-price discount, and
 * stores the choice in the shared RetailGlobal fields. GetRecordList fetches records from the
 * server by keyword, branch, cashier and an optional reception date and binds them to a grid.
 * Selecting a grid row copies its columns into the detail fields below the grid. btnOK_Click
 * checks the record number and discount and writes them to RetailGlobal, while
 * btnClearRecord_Click resets those globals. Changing the record number box wipes the other detail
 * fields through its TextChanged handler, so each path that fills them sets the number first and
 * the details after.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

#endregion

using System.Text;

namespace eShop5POS
{
    public partial class FrmRecord : FrmBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmRecord(bool isConnection = true)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _isConnection = isConnection;
        }

        private FrmMask _frmMask = null;
        #region 成员变量
        /// <summary>
        /// False means offline mode: GetRecordList does nothing, the record number is not checked
        /// on the server, and the confirm and clear actions are unavailable.
        /// </summary>
        private bool _isConnection = true;
        /// <summary>
        /// Holds the last record number taken from a grid row; the selection handlers also push it
        /// into lblRecordNo.
        /// </summary>
        private string _record_no = string.Empty;
        #endregion
        #region FrmRecord_Load
        /// <summary>
        /// FrmRecord_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRecord_Load(object sender, EventArgs e)
        {
            // Disabling the buttons only blocks clicks. The F6 and F8 shortcuts are guarded
            // separately in FrmRecord_KeyDown, and GetRecordList checks the flag itself because F3
            // reaches it directly.
            if (!_isConnection)
            {
                btnQuery.Enabled = false;
                btnOK.Enabled = false;
                btnClearRecord.Enabled = false;
            }
            // Columns must exist before any DataSource is bound, because the selection handlers
            // read cells by index.
            SetGridViewColumns();

            if (!string.IsNullOrEmpty(RetailGlobal.Record_Sheet_No))
            {
                // The record number goes first because changing it raises lblRecordNo_TextChanged.
                // That handler blanks the guide, agency, reception and guide numbers and sets the
                // discount to 1.0000, so the following lines restore the saved values afterwards.
                lblRecordNo.Text = RetailGlobal.Record_Sheet_No;
                txtSaleDiscount.Text = RetailGlobal.Guide_Sale_Discount.ToString();
                lblGuideInfo.Text = RetailGlobal.GuideInfo;
                lblAgencyName.Text = RetailGlobal.AgencyName;
                lbRecepNo.Text = RetailGlobal.RecepNo;
                lblGuideNo.Text = RetailGlobal.GuideNo;
            }
        }
        #endregion

        private void btnQuery_Click(object sender, EventArgs e)
        {
            GetRecordList();
        }

        #region 设置datagridview
        /// <summary>
        /// 设置datagridview
        /// </summary>
        private void SetGridViewColumns()
        {
            #region 设置datagridview | columns

            // One variable is reused, but each column is given a newly created style object, so no
            // two columns share a style instance.
            DataGridViewCellStyle dataGridViewCellStyle1 = null;

            DataGridViewTextBoxColumn columnrecord_no = new DataGridViewTextBoxColumn();
            columnrecord_no.HeaderText = "接待记录号";
            columnrecord_no.Name = "record_no";
            columnrecord_no.DataPropertyName = "record_no";
            columnrecord_no.ReadOnly = true;
            columnrecord_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnrecord_no.Width = 160;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnrecord_no.DefaultCellStyle = dataGridViewCellStyle1;

            DataGridViewTextBoxColumn columnreception_no = new DataGridViewTextBoxColumn();
            columnreception_no.HeaderText = "接待单号";
            columnreception_no.Name = "reception_no";
            columnreception_no.DataPropertyName = "reception_no";
            columnreception_no.ReadOnly = true;
            columnreception_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnreception_no.Width = 110;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnreception_no.DefaultCellStyle = dataGridViewCellStyle1;

            DataGridViewTextBoxColumn columnguide_name = new DataGridViewTextBoxColumn();
            columnguide_name.HeaderText = "导游";
            columnguide_name.Name = "guide_name";
            columnguide_name.DataPropertyName = "guide_name";
            columnguide_name.ReadOnly = true;
            columnguide_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnguide_name.Width = 240;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnguide_name.DefaultCellStyle = dataGridViewCellStyle1;

            DataGridViewTextBoxColumn columnagency_name = new DataGridViewTextBoxColumn();
            columnagency_name.HeaderText = "旅行社";
            columnagency_name.Name = "agency_name";
            columnagency_name.DataPropertyName = "agency_name";
            columnagency_name.ReadOnly = false;
            columnagency_name.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnagency_name.Width = 200;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnagency_name.DefaultCellStyle = dataGridViewCellStyle1;

            DataGridViewTextBoxColumn columnsale_discount = new DataGridViewTextBoxColumn();
            columnsale_discount.HeaderText = "零售价折扣";
            columnsale_discount.Name = "sale_discount";
            columnsale_discount.DataPropertyName = "sale_discount";
            // Hidden but still bound, so the selection handlers can read the discount from cell 4.
            columnsale_discount.Visible = false;
            columnsale_discount.ReadOnly = false;
            columnsale_discount.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnsale_discount.Width = 200;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnsale_discount.DefaultCellStyle = dataGridViewCellStyle1;

            DataGridViewTextBoxColumn columnguide_no = new DataGridViewTextBoxColumn();
            columnguide_no.HeaderText = "导游编号";
            columnguide_no.Name = "guide_no";
            columnguide_no.DataPropertyName = "guide_no";
            columnguide_no.ReadOnly = true;
            columnguide_no.SortMode = DataGridViewColumnSortMode.NotSortable;
            columnguide_no.Width = 240;
            // Hidden but still bound, so the selection handlers can read the guide number from
            // cell 5.
            columnguide_no.Visible = false;
            dataGridViewCellStyle1 = new DataGridViewCellStyle();
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = this.BackColor;
            dataGridViewCellStyle1.ForeColor = this.ForeColor;
            columnguide_no.DefaultCellStyle = dataGridViewCellStyle1;

            dgvRecordList.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.Padding = new Padding(0, 4, 0, 0);
            dgvRecordList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            dgvRecordList.BorderStyle = BorderStyle.Fixed3D;
            dgvRecordList.RowHeadersVisible = false;
            // This order fixes the cell indexes used by the selection handlers: 0 record_no, 1
            // reception_no, 2 guide_name, 3 agency_name, 4 sale_discount, 5 guide_no. Reordering
            // this array changes what those handlers copy.
            dgvRecordList.Columns.AddRange(new DataGridViewColumn[] { 
                columnrecord_no,columnreception_no,columnguide_name,columnagency_name,
                columnsale_discount,columnguide_no
            });
            // With this off, binding a DataTable adds no generated columns for the table's other
            // fields, so the grid keeps only the six columns defined here.
            dgvRecordList.AutoGenerateColumns = false;
            dgvRecordList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvRecordList.CellBorderStyle = DataGridViewCellBorderStyle.None;
            dgvRecordList.BackgroundColor = BackColor;
            #endregion
        }
        #endregion

        #region 获取记录号清单
        /// <summary>
        /// 获取记录号清单
        /// </summary>
        private void GetRecordList()
        {
            try
            {
                // This guard matters because F3, Enter in the keyword box and a card read all call
                // here without going through the disabled button.
                if (!_isConnection)
                    return;

                DataTable dt;
                string sRecepDate = string.Empty;
                // When the box is unchecked, an empty date string is passed. When it is checked,
                // the picker value is sent in the same yyyy-MM-dd form the picker displays.
                if (ckbRecepDate.Checked)
                {
                    sRecepDate = dtpRecepDate.Value.ToString("yyyy-MM-dd");
                }
                dt = RetailGlobal.ServerBll.GetRecordListWithGuide(txtKeyword.Text.Trim(), RetailGlobal.BranchNo, RetailGlobal.CashierNo, sRecepDate);
                if (dt.Rows.Count > 0)
                {
                    // Binding the table can raise SelectionChanged, which fills the detail fields
                    // from the current row. The lines below then set them explicitly from row 0,
                    // record number first for the TextChanged reason noted in Load.
                    dgvRecordList.DataSource = dt;
                    lblRecordNo.Text = dt.Rows[0]["record_no"].ToString();
                    txtSaleDiscount.Text = dt.Rows[0]["sale_discount"].ToString();
                    lblGuideInfo.Text = dt.Rows[0]["guide_name"].ToString();
                    lblAgencyName.Text = dt.Rows[0]["agency_name"].ToString();
                    lbRecepNo.Text = dt.Rows[0]["reception_no"].ToString();
                    lblGuideNo.Text = dt.Rows[0]["guide_no"].ToString();
                    // Focus moves to the grid, so the arrow keys change the selection and Enter
                    // confirms through dgvRecordList_KeyDown.
                    dgvRecordList.Focus();
                }
                else
                {
                    // The DataSource is detached before Rows.Clear because a data-bound grid does
                    // not allow its rows to be cleared directly. With no match, every detail field
                    // is then blanked.
                    dgvRecordList.DataSource = null;
                    dgvRecordList.Rows.Clear();
                    lblRecordNo.Text = "";
                    txtSaleDiscount.Text = "";
                    lblGuideInfo.Text = "";
                    lblAgencyName.Text = "";
                    lbRecepNo.Text = "";
                    lblGuideNo.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Errors from the server call are shown in a message box instead of leaving the
                // click or key handler.
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }
        #endregion

        /// <summary>
        /// Does the same copy as dgvRecordList_SelectionChanged but runs on any cell click.
        /// Clicking the already selected row therefore restores its values after the user has
        /// edited the boxes.
        /// </summary>
        private void dgvRecordList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dgvRecordList.SelectedRows.Count > 0)
                {
                    // Cells are read by position. A DBNull cell gives an empty string, while a
                    // null Value throws and is reported by the catch below.
                    _record_no = dgvRecordList.CurrentRow.Cells[0].Value.ToString();
                    lblRecordNo.Text = _record_no;
                    txtSaleDiscount.Text = dgvRecordList.CurrentRow.Cells[4].Value.ToString();
                    lblGuideInfo.Text = dgvRecordList.CurrentRow.Cells[2].Value.ToString();
                    lblAgencyName.Text = dgvRecordList.CurrentRow.Cells[3].Value.ToString();
                    lbRecepNo.Text = dgvRecordList.CurrentRow.Cells[1].Value.ToString();
                    lblGuideNo.Text = dgvRecordList.CurrentRow.Cells[5].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        #region FrmRecord_KeyDown
        /// <summary>
        /// FrmRecord_KeyDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmRecord_KeyDown(object sender, KeyEventArgs e)
        {
            // The two connected-only shortcuts are checked apart from the else-if chain below,
            // which handles the other keys in both modes. KeyPreview is on, so these keys reach
            // the form even when a child control has focus.
            if (_isConnection)
                if (e.KeyCode == Keys.F6)
                {
                    btnOK_Click(null, null);
                }
            if (_isConnection)
                if (e.KeyCode == Keys.F8)
                {
                    btnClearRecord_Click(null, null);
                }
            if (e.KeyCode == Keys.F5)
            {
                // F5 still runs offline. btnReadCard_Click tests the server connection first, and
                // the query it triggers returns early when offline.
                btnReadCard_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnReadCardNoCon_Click(null, null);
            }
            else if (e.KeyCode == Keys.F1)
            {
                txtKeyword.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Toggles whether the reception date is sent as a filter on the next query.
                ckbRecepDate.Checked = !ckbRecepDate.Checked;
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnQuery_Click(null, null);
            }
            else if (e.KeyCode == Keys.F7)
            {
                txtSaleDiscount.Focus();
            }
            else if (e.KeyCode == Keys.F9)
            {
                lblRecordNo.Focus();
            }
        }
        #endregion

        private void btnClearRecord_Click(object sender, EventArgs e)
        {
            // The warning appears only while a discount below 1 is in effect. This handler resets
            // the discount to 1 but does nothing to items already in the sale.
            if (RetailGlobal.Guide_Sale_Discount < 1)
                if (MessageBox.Show("本单若存在已选商品，取消本接待记录号，系统无法自动恢复至商品原售价，建议手动取消本单，重新结算，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
                {
                    return;
                }
            // Blanking the number raises lblRecordNo_TextChanged, which clears the detail fields
            // and sets the discount box to 1.0000.
            lblRecordNo.Text = "";
            txtSaleDiscount.Text = "1.0000";
            RetailGlobal.Record_Sheet_No = "";
            RetailGlobal.Guide_Sale_Discount = 1;
            RetailGlobal.GuideInfo = "";
            RetailGlobal.RecepNo = "";
            RetailGlobal.GuideNo = "";
            MessageBox.Show("已取消当前选择的接待记录号！", RetailGlobal.AppTitle);
            // Setting DialogResult closes the modal form with OK after the selection has been
            // removed.
            this.DialogResult = DialogResult.OK;
        }

        #region 记录确定事件
        /// <summary>
        /// 记录确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // An empty record number skips every check and update and just closes with OK, leaving
            // the RetailGlobal selection as it was.
            if (!string.IsNullOrEmpty(lblRecordNo.Text))
            {
                // Offline, the existence check is skipped, so any typed or card-read number is
                // accepted as is.
                if (_isConnection && !RetailGlobal.ServerBll.IsExistNo(lblRecordNo.Text.Trim(), "record", RetailGlobal.BranchNo))
                {
                    MessageBox.Show("当前选择的接待记录号不存在，请重新输入！", RetailGlobal.AppTitle);
                    return;
                }
                else
                {
                    #region
                    // An empty discount box counts as 1, which this code treats as no discount.
                    // Non-numeric text is reported and the dialog stays open.
                    decimal _sale_discount;
                    if (!decimal.TryParse(string.IsNullOrEmpty(txtSaleDiscount.Text.Trim()) ? "1" : txtSaleDiscount.Text, out _sale_discount))
                    {
                        MessageBox.Show("零售价折扣格式不正确，请重新输入！", RetailGlobal.AppTitle);
                        return;
                    }
                    // The discount may only stay the same or fall. With 0.9000 in effect, 0.8500
                    // or 0.9000 is accepted and 0.9500 is rejected. After a clear the global is 1,
                    // so any discount up to 1 passes.
                    if (_sale_discount <= RetailGlobal.Guide_Sale_Discount)
                    {
                        RetailGlobal.Record_Sheet_No = lblRecordNo.Text.Trim();
                        if (!string.IsNullOrEmpty(txtSaleDiscount.Text.Trim()))
                        {
                            // The TryParse above has already accepted this text, which differs
                            // only by trimming.
                            RetailGlobal.Guide_Sale_Discount = Convert.ToDecimal(txtSaleDiscount.Text.Trim());
                        }
                        else
                        {
                            RetailGlobal.Guide_Sale_Discount = 1;
                        }

                        // Details are copied from the labels. They hold whatever the last row
                        // selection or the saved globals put there, or blanks after the number was
                        // changed by hand or by a card read.
                        RetailGlobal.GuideInfo = lblGuideInfo.Text.Trim();
                        RetailGlobal.AgencyName = lblAgencyName.Text.Trim();
                        RetailGlobal.RecepNo = lbRecepNo.Text.Trim();
                        RetailGlobal.GuideNo = lblGuideNo.Text.Trim();
                        MessageBox.Show("选择成功，当前接待记录号为【" + lblRecordNo.Text.Trim() + "】", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        // On rejection the dialog stays open and the current RetailGlobal
                        // selection is left unchanged.
                        MessageBox.Show("新记录号对应零售价折扣大于现已选记录号的折扣，暂不支持直接切换，若实际操作需要，建议重新录单，现已选记录号为【" + RetailGlobal.Record_Sheet_No + "】，对应零售价折扣为【" + RetailGlobal.Guide_Sale_Discount + "】", RetailGlobal.AppTitle);
                        return;
                    }
                    #endregion
                }
            }
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region 记录号录入按钮
        /// <summary>
        /// 记录号录入按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecordByhand_Click(object sender, EventArgs e)
        {
            FrmRecordInput _frm = new FrmRecordInput();
            DialogResult _dr = _frm.ShowDialog();
            if (_dr == DialogResult.OK)
            {
                this.DialogResult = DialogResult.OK;
            }

        }
        #endregion

        private void dgvRecordList_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dgvRecordList.SelectedRows.Count > 0)
                {
                    _record_no = dgvRecordList.CurrentRow.Cells[0].Value.ToString();
                    lblRecordNo.Text = _record_no;
                    txtSaleDiscount.Text = dgvRecordList.CurrentRow.Cells[4].Value.ToString();
                    lblGuideInfo.Text = dgvRecordList.CurrentRow.Cells[2].Value.ToString();
                    lblAgencyName.Text = dgvRecordList.CurrentRow.Cells[3].Value.ToString();
                    lbRecepNo.Text = dgvRecordList.CurrentRow.Cells[1].Value.ToString();
                    lblGuideNo.Text = dgvRecordList.CurrentRow.Cells[5].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        #region btnReadCard_Click 读卡
        /// <summary>
        /// 读卡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadCard_Click(object sender, EventArgs e)
        {
            // The server check comes before the card prompt, so no read is tried while the server
            // cannot be reached.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            ReadCard();
        }
        #endregion

        #region ReadCard() 读会员卡并去查询会员信息
        /// <summary>
        /// 读会员卡并去查询会员信息
        /// </summary>
        private bool ReadCard()
        {
            string strCustomer_id = "";

            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return false;
            }

            // A missing reader and the Device.Null reader are handled alike: a message is shown
            // and no read happens.
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }

            try
            {
                // Pending window messages are processed before the read, so the closed prompt is
                // cleared from the screen before GetCardId runs.
                System.Windows.Forms.Application.DoEvents();
                strCustomer_id = RetailGlobal.CardReadWirter.GetCardId();

                // The card id becomes the search keyword, and the normal query runs with it, so
                // the date checkbox still applies.
                this.txtKeyword.Text =strCustomer_id;
                btnQuery_Click(null, null);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                // Returns false for cancel, no reader or a read error. GetRecordList catches its
                // own errors, so this catch mainly sees failures from GetCardId.
                return false;
            }

            return true;
        }
        #endregion

        #region 读卡号(不联网)
        /// <summary>
        /// 读卡号(不联网)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadCardNoCon_Click(object sender, EventArgs e)
        {
            string strCustomer_id = "";
            
            if (MessageBox.Show(Language.GetString("#0440"), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Cancel)
            {
                return;
            }

            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return;
            }

            try
            {
                System.Windows.Forms.Application.DoEvents();
                strCustomer_id = RetailGlobal.CardReadWirter.GetCardId();
                // The id goes straight into the record number box with no server lookup. The
                // TextChanged handler then blanks the guide and agency details and sets the
                // discount to 1.0000, and btnOK_Click will store those values.
                this.lblRecordNo.Text = strCustomer_id;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        # endregion

        /// <summary>
        /// Runs on every change, typed or set in code, so a changed number never keeps another
        /// row's guide, agency or discount. Code that wants those values must set them after the
        /// number.
        /// </summary>
        private void lblRecordNo_TextChanged(object sender, EventArgs e)
        {
            lblGuideInfo.Text = "";
            lblAgencyName.Text = "";
            txtSaleDiscount.Text = "1.0000";
            lbRecepNo.Text = "";
            lblGuideNo.Text = "";
        }

        private void FrmRecord_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form together with this one when a mask has been set.
            if (this._frmMask != null) this._frmMask.Close();
        }

        private void txtKeyword_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the keyword box runs the same query as F3.
            if (e.KeyCode == Keys.Return)
            {
                btnQuery_Click(null, null);
            }
        }

        private void dgvRecordList_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on the grid confirms the selected row through the same checks as F6. It has no
            // _isConnection guard, since btnOK_Click handles offline mode itself.
            if(e.KeyCode==Keys.Return)
            {
                btnOK_Click(null, null);
            }
        }

    }
}
