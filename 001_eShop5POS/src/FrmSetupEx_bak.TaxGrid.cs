using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        #region 税控发票打印设置

        private void DgvTaxComboBoxColumnAdd()
        {
            dgvTax.AutoGenerateColumns = false;
            dgvTax.Columns.Insert(3, FrmSetupEx.TaxComboColumn("line_property", "属性", dtTaxProperty));
            dgvTax.Columns.Insert(4, FrmSetupEx.TaxComboColumn("line_name", "字段", dtTaxName));
            dgvTax.Columns.Add(FrmSetupEx.TaxComboColumn("line_center", "对齐", dtTaxCenter));
        }

        private void GetTaxSettings()
        {
            chkTax.Checked = Gfunc.GetLocalSysParam("pos", "setup_tax", "0", RetailGlobal.InitFile) == "1";
            nudTaxNumber.Value = Convert.ToDecimal(Gfunc.GetLocalSysParam("pos", "tax_number", "0", RetailGlobal.InitFile));
            if (!RetailGlobal.Bll.HasValueTaxSetup())
            {
                DgvTaxReset();
                return;
            }
            DataView dv = RetailGlobal.Bll.GetTaxSetupTable().DefaultView;
            dv.Sort = "line,line_id Asc";
            dgvTax.DataSource = dv.ToTable();
        }

        private void DgvTaxReset()
        {
            dgvTax.DataSource = FrmSetupEx.DefaultTaxLayout();
        }

        private void btnTaxDelete_Click(object sender, EventArgs e)
        {
            if (dgvTax.CurrentRow == null)
                return;
            DataTable dt = dgvTax.DataSource as DataTable;
            dt.Rows.RemoveAt(dgvTax.CurrentRow.Index);
        }

        private void btnTaxSave_Click(object sender, EventArgs e)
        {
            dgvTax.EndEdit();
            Gfunc.SetLocalSysParam("pos", "setup_tax", chkTax.Checked ? "1" : "0", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "tax_number", nudTaxNumber.Value.ToString("0"), RetailGlobal.InitFile);
            if (!RetailGlobal.Bll.UpdateSetupTax(dgvTax.DataSource as DataTable))
            {
                MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
        }

        private void TaxDdlInit()
        {
            dtTaxProperty.Columns.Add("Value", typeof(Int64));
            dtTaxProperty.Columns.Add("Name", typeof(string));
            dtTaxProperty.Rows.Add(1, "文字");
            dtTaxProperty.Rows.Add(2, "数据");

            dtTaxName.Columns.Add("Value", typeof(string));
            dtTaxName.Columns.Add("Name", typeof(string));
            string[] names = { "", "", "branch", "店号", "clerno", "营业员号", "locano", "柜台号", "cashier", "收银员", "flow_no", "流水号", "stime", "时间",
                "item_no", "货号", "item_name", "品名", "item_qty", "明细数量", "item_prc", "单价", "item_cnt", "小计", "total_qty", "总数量",
                "total_cnt", "页计", "total_amt", "总计", "source_amt", "原价", "last_amt", "现价", "change", "找零", "disamt", "折让" };
            for (int i = 0; i < names.Length; i += 2)
            {
                dtTaxName.Rows.Add(names[i], names[i + 1]);
            }

            dtTaxCenter.Columns.Add("Value", typeof(Int64));
            dtTaxCenter.Columns.Add("Name", typeof(string));
            dtTaxCenter.Rows.Add(1, "左对齐");
            dtTaxCenter.Rows.Add(2, "居中");
            dtTaxCenter.Rows.Add(3, "右对齐");
        }

        #endregion
    }
}
