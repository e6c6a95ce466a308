using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 税控发票打印设置

        /// <summary>
        /// 属性、字段、对齐三列用下拉框，数据源为 TaxDdlInit 填的三张表
        /// </summary>
        private void DgvTaxComboBoxColumnAdd()
        {
            dgvTax.AutoGenerateColumns = false;
            dgvTax.Columns.Insert(3, TaxComboColumn("line_property", "属性", dtTaxProperty));
            dgvTax.Columns.Insert(4, TaxComboColumn("line_name", "字段", dtTaxName));
            dgvTax.Columns.Add(TaxComboColumn("line_center", "对齐", dtTaxCenter));
        }

        internal static DataGridViewComboBoxColumn TaxComboColumn(string name, string header, DataTable source)
        {
            DataGridViewComboBoxColumn col = new DataGridViewComboBoxColumn();
            col.Name = name;
            col.DataPropertyName = name;
            col.HeaderText = header;
            col.DataSource = source;
            col.ValueMember = "Value";
            col.DisplayMember = "Name";
            col.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            return col;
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

        /// <summary>
        /// 默认打印格式：区域1票头、2明细、3票尾；属性1文字(line_describe)、2数据(line_name)；对齐1左2中3右
        /// </summary>
        private void DgvTaxReset()
        {
            dgvTax.DataSource = DefaultTaxLayout();
        }

        internal static DataTable DefaultTaxLayout()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("area_no", typeof(int));
            dt.Columns.Add("line", typeof(int));
            dt.Columns.Add("line_num", typeof(int));
            dt.Columns.Add("line_id", typeof(int));
            dt.Columns.Add("line_property", typeof(long));
            dt.Columns.Add("line_name", typeof(string));
            dt.Columns.Add("line_describe", typeof(string));
            dt.Columns.Add("line_center", typeof(long));
            dt.Columns.Add("line_length", typeof(int));
            object[][] rows =
            {
                new object[] { 1, 1, 1, 1L, "", "销售小票", 2L, 0 },
                new object[] { 1, 2, 1, 1L, "", "店号:", 1L, 0 }, new object[] { 1, 2, 2, 2L, "branch", "", 1L, 10 },
                new object[] { 1, 3, 1, 1L, "", "收银员:", 1L, 0 }, new object[] { 1, 3, 2, 2L, "cashier", "", 1L, 10 },
                new object[] { 1, 4, 1, 1L, "", "流水号:", 1L, 0 }, new object[] { 1, 4, 2, 2L, "flow_no", "", 1L, 20 },
                new object[] { 1, 5, 1, 1L, "", "时间:", 1L, 0 }, new object[] { 1, 5, 2, 2L, "stime", "", 1L, 20 },
                new object[] { 2, 6, 1, 2L, "item_name", "", 1L, 16 },
                new object[] { 2, 7, 1, 2L, "item_qty", "", 1L, 8 }, new object[] { 2, 7, 2, 2L, "item_prc", "", 3L, 10 }, new object[] { 2, 7, 3, 2L, "item_cnt", "", 3L, 10 },
                new object[] { 3, 8, 1, 1L, "", "总数量:", 1L, 0 }, new object[] { 3, 8, 2, 2L, "total_qty", "", 1L, 10 },
                new object[] { 3, 9, 1, 1L, "", "总计:", 1L, 0 }, new object[] { 3, 9, 2, 2L, "total_amt", "", 1L, 10 },
                new object[] { 3, 10, 1, 1L, "", "找零:", 1L, 0 }, new object[] { 3, 10, 2, 2L, "change", "", 1L, 10 }
            };
            foreach (object[] r in rows)
            {
                dt.Rows.Add(r[0], r[1], 1, r[2], r[3], r[4], r[5], r[6], r[7]);
            }
            return dt;
        }

        private void btnTaxAdd_Click(object sender, EventArgs e)
        {
            int rowindex = dgvTax.SelectedCells[0].OwningRow.Index;
            if (rowindex < 0)
                return;

            int lineno = (int)dgvTax.Rows[rowindex].Cells["line"].Value;
            int area_no = (int)dgvTax.Rows[rowindex].Cells["area_no"].Value;
            int maxLineId = 0;
            int pos = 0;
            for (int i = 0; i < dgvTax.Rows.Count; i++)
            {
                if ((int)dgvTax.Rows[i].Cells["line"].Value == lineno)
                {
                    int tmpInt = (int)dgvTax.Rows[i].Cells["line_id"].Value;
                    if (tmpInt > maxLineId)
                    {
                        maxLineId = tmpInt;
                        pos = i;
                    }
                }
            }

            DataTable dt = dgvTax.DataSource as DataTable;
            DataRow newRow = dt.NewRow();
            newRow["area_no"] = area_no;
            newRow["line"] = lineno;
            newRow["line_id"] = maxLineId + 1;
            newRow["line_property"] = 1;
            newRow["line_name"] = "";
            newRow["line_describe"] = "";
            newRow["line_center"] = 1;
            newRow["line_length"] = 0;
            dt.Rows.Add(newRow);

            DataView dv = dt.DefaultView;
            dv.Sort = "line,line_id Asc";
            dgvTax.DataSource = dv.ToTable();
            dgvTax.CurrentCell = dgvTax.Rows[pos + 1].Cells[3];
        }

        private void btnTaxDelete_Click(object sender, EventArgs e)
        {
            if (dgvTax.CurrentRow == null)
                return;
            DataTable dt = dgvTax.DataSource as DataTable;
            dt.Rows.RemoveAt(dgvTax.CurrentRow.Index);
        }

        private void btnTaxReset_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.Bll.DelTableSetupTax() == false)
            {
                MessageBox.Show("获取默认值错误", RetailGlobal.AppTitle);
                return;
            }
            DgvTaxReset();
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

        private void btnTaxPreview_Click(object sender, EventArgs e)
        {
            if (dgvTax.Rows.Count > 0 && !RetailGlobal.Bll.HasValueTaxSetup())
            {
                MessageBox.Show("请先保存打印格式设置！", RetailGlobal.AppTitle);
                return;
            }

            var saleflows = new List<EVMETOR.MODEL.t_rm_saleflow>();
            for (int i = 0; i < 6; i++)
            {
                var saleflow = new EVMETOR.MODEL.t_rm_saleflow();
                saleflow.flow_id = i + 1;
                saleflow.item_no = "01010001";
                saleflow.item_name = "测试商品" + (i + 1);
                saleflow.source_price = i + 0.80m;
                saleflow.sale_qnty = 1.00m;
                saleflow.sale_price = i + 1.00m;
                saleflow.sale_money = saleflow.sale_price * saleflow.sale_qnty;
                saleflows.Add(saleflow);
            }

            var payflows = new List<t_rm_payflow>();
            payflows.Add(new t_rm_payflow { sell_way = 'A', pay_way = "RMB", pay_amount = 49.30m, flow_no = "100000001" });
            payflows.Add(new t_rm_payflow { sell_way = 'D', pay_way = "RMB", pay_amount = 0.70m, flow_no = "100000001" });

            var errMsg = new List<string>();
            Gfunc.TaxPrint(false, saleflows, payflows, "100000001", ref errMsg);
        }

        // 税控发票与即时打印互斥
        private void chkTax_CheckedChanged(object sender, EventArgs e)
        {
            if (chkTax.Checked)
            {
                Gfunc.SetLocalSysParam("pos", "pos_prn_atonce", "0", RetailGlobal.InitFile);
                this.chkIsPrintAtOnce.Checked = false;
                this.chkIsPrintAtOnce.Enabled = false;
            }
            else
            {
                this.chkIsPrintAtOnce.Enabled = true;
            }
        }

        #endregion

        private void chkPrtGiftmemo_CheckedChanged(object sender, EventArgs e)
        {
            txtPrtGiftmemo.ReadOnly = !chkPrtGiftmemo.Checked;
        }

        private void btnTipVoiceFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            string soundDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sound");
            openFileDialog.InitialDirectory = Directory.Exists(soundDir) ? soundDir : AppDomain.CurrentDomain.BaseDirectory;
            openFileDialog.Filter = "WAV文件(*.wav)|*.wav";
            if (openFileDialog.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(openFileDialog.FileName))
            {
                this.txtTipVoiceFile.Text = openFileDialog.FileName;
            }
        }
    }
}
