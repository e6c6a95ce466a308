using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;
using t_rm_saleflow = EVMETOR.MODEL.t_rm_saleflow;

namespace eShop5POS
{
    /// <summary>
    /// 要货单明细：录入商品编码（货号、条码或自编码）或经商品查询（F5，逐个回调 AddItem）加入要货商品并改数量；
    /// 保存时新单经 InDYSheet、原单经 UpDYSheet 交后台，明细随主表的 sheet_detail 送出；已审核的单据只能查看
    /// </summary>
    public partial class FrmDmSheetDetail : FrmBase
    {
        private t_pm_sheet_master _master;
        private DataTable _detail;
        private bool _readOnly;

        public FrmDmSheetDetail(t_pm_sheet_master master, DataTable detail)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _master = master;
            _detail = detail;
            if (_detail == null || _detail.Columns.Count == 0)
            {
                _detail = new DataTable("t_pm_sheet_detail");
                _detail.Columns.Add("item_no");
                _detail.Columns.Add("item_subno");
                _detail.Columns.Add("item_name");
                _detail.Columns.Add("unit_no");
                _detail.Columns.Add("real_qty", typeof(decimal));
            }
        }

        private void FrmDmSheetDetail_Load(object sender, EventArgs e)
        {
            dgvList.AutoGenerateColumns = false;
            AddColumn("item_no", "货号", 120);
            AddColumn("item_subno", "自编码", 120);
            AddColumn("item_name", "品名", 250);
            AddColumn("unit_no", "单位", 60);
            AddColumn("real_qty", "要货数量", 100);
            dgvList.Columns["real_qty"].ReadOnly = false;
            dgvList.DataSource = _detail;
            if (_master != null)
            {
                lblSheetNo.Text = _master.sheet_no;
                txtMemo.Text = _master.memo;
                _readOnly = _master.approve_flag != "0";
                lblStatus.Text = _readOnly ? "已审核" : "未审核";
            }
            if (_readOnly)
            {
                txtMemo.ReadOnly = true;
                txtItem.Enabled = false;
                dgvList.ReadOnly = true;
                btnStock.Enabled = false;
                btnPlan.Enabled = false;
                btnDel.Enabled = false;
                btnSave.Enabled = false;
            }
            else
            {
                txtItem.Focus();
            }
        }

        private void AddColumn(string name, string header, int width)
        {
            DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.Width = width;
            col.ReadOnly = true;
            col.SortMode = DataGridViewColumnSortMode.NotSortable;
            dgvList.Columns.Add(col);
        }

        /// <summary>
        /// 加入一个商品；已在单中的数量加 1
        /// </summary>
        public void AddItem(string itemNo)
        {
            if (_readOnly || string.IsNullOrEmpty(itemNo))
            {
                return;
            }
            t_rm_saleflow item = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, itemNo, 1, RetailGlobal.PrtItemName == "4", RetailGlobal.VipPriceType);
            if (item == null)
            {
                MessageBox.Show("商品[" + itemNo + "]不存在！", RetailGlobal.AppTitle);
                return;
            }
            foreach (DataRow row in _detail.Rows)
            {
                if (row["item_no"].ToString() == item.item_no)
                {
                    row["real_qty"] = SIString.TryDec(row["real_qty"]) + 1;
                    return;
                }
            }
            _detail.Rows.Add(item.item_no, item.item_subno, item.item_name, item.unit_no, 1m);
            dgvList.CurrentCell = dgvList.Rows[dgvList.Rows.Count - 1].Cells["real_qty"];
        }

        private void txtItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AddItem(txtItem.Text.Trim());
                txtItem.Text = "";
                e.SuppressKeyPress = true;
            }
        }

        private void btnStock_Click(object sender, EventArgs e)
        {
            if (!_readOnly)
            {
                new FrmItemStockQuery(this).ShowDialog();
            }
        }

        private void btnPlan_Click(object sender, EventArgs e)
        {
            new FrmPromotionPlanQuery(this).ShowDialog();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            if (!_readOnly && dgvList.CurrentRow != null)
            {
                dgvList.Rows.Remove(dgvList.CurrentRow);
                _detail.AcceptChanges();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvList.EndEdit();
            if (_detail.Rows.Count == 0)
            {
                MessageBox.Show("请录入要货商品！", RetailGlobal.AppTitle);
                return;
            }
            foreach (DataRow row in _detail.Rows)
            {
                if (SIString.TryDec(row["real_qty"]) <= 0)
                {
                    MessageBox.Show("商品[" + row["item_no"] + "]的要货数量须大于0！", RetailGlobal.AppTitle);
                    return;
                }
            }
            t_pm_sheet_master mst = new t_pm_sheet_master();
            mst.sheet_no = _master == null ? "" : _master.sheet_no;
            mst.trans_no = "DY";
            mst.branch_no = RetailGlobal.BranchNo;
            mst.oper_id = RetailGlobal.CashierNo;
            mst.oper_date = DateTime.Now;
            mst.approve_flag = "0";
            mst.memo = txtMemo.Text.Trim();
            mst.sheet_detail = _detail.Copy();
            mst.sheet_detail.TableName = "t_pm_sheet_detail";
            try
            {
                if (_master == null)
                {
                    string sheetNo = RetailGlobal.ServerBll.InDYSheet(mst);
                    if (string.IsNullOrEmpty(sheetNo))
                    {
                        MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                        return;
                    }
                    MessageBox.Show("保存成功，单号：" + sheetNo, RetailGlobal.AppTitle);
                }
                else if (RetailGlobal.ServerBll.UpDYSheet(mst) <= 0)
                {
                    MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                    return;
                }
                else
                {
                    MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void FrmDmSheetDetail_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtMemo.Focus(); break;
                case Keys.F2: txtItem.Focus(); break;
                case Keys.F5: btnStock_Click(null, null); break;
                case Keys.F6: btnPlan_Click(null, null); break;
                case Keys.F7: btnDel_Click(null, null); break;
                case Keys.F8:
                    if (!_readOnly)
                    {
                        btnSave_Click(null, null);
                    }
                    break;
            }
        }
    }
}
