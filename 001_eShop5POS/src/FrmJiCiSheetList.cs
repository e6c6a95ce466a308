/*
 * Shows a table of stored-service sheets in a read-only grid and turns the row the user picks into
 * a t_rm_vip_stored object, which callers read through Stored after the dialog returns OK. The
 * Load handler copies a fixed list of columns from the supplied DataTable into the grid.
 * Double-click, the OK button and Enter all lead to selectJiCiSheet, which fills _stored from the
 * current row and closes the dialog with OK. Escape and the cancel button close it without a
 * selection.
 */
using System;
using System.Data;
using System.Windows.Forms;


namespace eShop5POS
{
    public partial class FrmJiCiSheetList : FrmBase
    {
        /// <summary>
        /// 数据
        /// </summary>
        private DataTable dtSource;
        /// <summary>
        /// Holds the last selected sheet; it stays null until a row has been copied.
        /// </summary>
        private eShop5POS.WebServicePosInfo.t_rm_vip_stored _stored;
        private FrmMask _frmMask;

        public FrmJiCiSheetList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dt"></param>
        public FrmJiCiSheetList(DataTable dt)
        {
            InitializeComponent();
            // Load reads this table, so use this constructor when the form is going to be shown.
            dtSource = dt;
        }

        private void FrmJiCiSheetList_Load(object sender, EventArgs e)
        {
            string[] columNames = new string[] { "sheet_no","cust_no", "cust_name", "tel_no", "server_name", "code_name", "tot_num", "ret_num", "ret_amt", "tot_num_zh", 
                "ret_num_abs", "oneprice",  "tot_money", "real_money", "valid_date",
                 "sale_man", "stored_flag", "server_type_code", "memo", "pay_way", "approve_flag", "server_no", "sale_name", "send_num", 
                 "sold_num", "card_id", "other", "approve_date", "oper_date" };
            // ToTable(false, ...) builds a new table with just these columns and keeps duplicate
            // rows. It throws if dtSource lacks any listed name. Grid columns bind by
            // DataPropertyName, so hidden columns such as server_no still carry values for
            // selectJiCiSheet.
            gvJiCiList.DataSource = dtSource.DefaultView.ToTable(false, columNames);
            gvJiCiList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            gvJiCiList.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            gvJiCiList.ReadOnly = true;
            //禁止排序
            foreach (DataGridViewColumn item in gvJiCiList.Columns)
            {
                // Sorting is turned off so the grid keeps the row order of dtSource.
                item.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// 选择单据
        /// </summary>
        private void selectJiCiSheet()
        {
            // If no row is current, _stored keeps its earlier value (null on first use), yet the
            // dialog still returns OK, so callers should check Stored for null.
            if (gvJiCiList.CurrentRow != null && gvJiCiList.CurrentRow.Index >= 0)
            {
                DataGridViewRow row = gvJiCiList.Rows[gvJiCiList.CurrentRow.Index];
                if (row != null)
                {
                    _stored = new eShop5POS.WebServicePosInfo.t_rm_vip_stored();
                    // Text fields use Value.ToString(), so a DBNull cell becomes an empty string.
                    _stored.sheet_no = row.Cells["sheet_no"].Value.ToString();
                    _stored.cust_no = row.Cells["cust_no"].Value.ToString();
                    _stored.cust_name =  row.Cells["cust_name"].Value.ToString();
                    _stored.tel_no = row.Cells["tel_no"].Value.ToString();
                    _stored.server_name = row.Cells["server_name"].Value.ToString();
                    _stored.server_no = row.Cells["server_no"].Value.ToString();
                    _stored.code_name =  row.Cells["code_name"].Value.ToString();
                    _stored.server_type_code = row.Cells["server_type_code"].Value.ToString();
                    // Numeric fields pass 0 and date fields pass DateTime.Now as the second
                    // argument to the SIString helpers.
                    _stored.tot_num = SIString.TryInt(row.Cells["tot_num"].Value,0);
                    _stored.tot_money = SIString.TryDec(row.Cells["tot_money"].Value, 0);
                    _stored.memo = row.Cells["memo"].Value.ToString();
                    _stored.real_money = SIString.TryDec(row.Cells["real_money"].Value, 0);
                    _stored.sale_man = row.Cells["sale_man"].Value.ToString();
                    _stored.valid_date = SIString.TryDateTime(row.Cells["valid_date"].Value.ToString(), DateTime.Now);
                    _stored.stored_flag =  row.Cells["stored_flag"].Value.ToString();
                    _stored.pay_way =  row.Cells["pay_way"].Value.ToString();
                    _stored.approve_flag = row.Cells["approve_flag"].Value.ToString();
                    _stored.sale_name = row.Cells["sale_name"].Value.ToString();
                    _stored.ret_num = SIString.TryDec(row.Cells["ret_num"].Value.ToString(), 0);
                    // The grid column ret_amt feeds the ret_money property.
                    _stored.ret_money = SIString.TryDec(row.Cells["ret_amt"].Value.ToString(), 0);
                    _stored.send_num = SIString.TryDec(row.Cells["send_num"].Value.ToString(), 0);
                    _stored.card_id = row.Cells["card_id"].Value.ToString();
                    _stored.other = row.Cells["other"].Value.ToString();
                    _stored.oper_date = SIString.TryDateTime(row.Cells["oper_date"].Value.ToString(), DateTime.Now);
                    _stored.approve_date = SIString.TryDateTime(row.Cells["approve_date"].Value.ToString(), DateTime.Now);
                }
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }

        private void gvJiCiList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            selectJiCiSheet();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            selectJiCiSheet();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        //返回选中的计次单据
        public eShop5POS.WebServicePosInfo.t_rm_vip_stored Stored
        {
            // Read this after ShowDialog returns OK.
            get { return _stored; }
        }

        private void FrmJiCiSheetList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this handler gets keys before the grid's own KeyDown handler.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    selectJiCiSheet();
                    break;
                case Keys.Escape:
                    // Calling Close on a modal dialog leaves DialogResult as Cancel.
                    this.Close();
                    break;
            }
        }

        private void gvJiCiList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    // Passes null for sender and args, which btnOk_Click does not read.
                    btnOk_Click(null, null);
                    break;
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void FrmJiCiSheetList_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                // Closes the mask form when this form closes, if one has been set.
                _frmMask.Close();
            }
        }

    }
}
