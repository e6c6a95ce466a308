using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 绿地礼券查询：逐张录入（扫描）券号，列出各券的金额、状态、有效期，以及能否在本店当前使用
    /// （未使用、在有效期内、可用门店含本店，与礼券付款的校验相同）
    /// </summary>
    public partial class FrmGaltevoGiftCertQuery : FrmBase
    {
        private DataTable _dt = new DataTable();

        public FrmGaltevoGiftCertQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            foreach (string col in new[] { "券号", "券名称", "类型", "金额", "状态", "有效期", "本店可用" })
            {
                _dt.Columns.Add(col);
            }
        }

        private void FrmGaltevoGiftCertQuery_Load(object sender, EventArgs e)
        {
            dgvList.DataSource = _dt;
            txtCouponNo.Focus();
        }

        private void btnQuery_Click(object sender, EventArgs e)
        {
            string couponNo = txtCouponNo.Text.Trim();
            if (couponNo == "")
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return;
            }
            GiftCertDetailResponseDTO res;
            try
            {
                res = FrmGaltevoGiftCertDetail.QueryCoupon(couponNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show("券号查询出现异常！" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (res == null || !res.success || res.data == null)
            {
                _dt.Rows.Add(couponNo, "", "", "", "无效券", "", "否");
            }
            else
            {
                GiftCertDetailResponseDTO.Data d = res.data;
                DateTime start, end;
                bool inTime = DateTime.TryParse(d.useTimeStart, out start) && DateTime.TryParse(d.useTimeEnd, out end)
                    && DateTime.Now >= start && DateTime.Now <= end;
                bool usable = d.useStatus == 0 && inTime && d.couponType != 13 && (d.useStore ?? "").Contains(RetailGlobal.BranchNo.Trim());
                _dt.Rows.Add(d.couponNo, d.couponName, FrmGaltevoGiftCertDetail.TypeName(d.couponType), d.couponAmt,
                    d.useStatus == 0 ? (inTime ? "未使用" : "已过期") : "已使用", d.useTimeStart + " 至 " + d.useTimeEnd, usable ? "是" : "否");
            }
            txtCouponNo.Text = "";
            txtCouponNo.Focus();
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            _dt.Rows.Clear();
            txtCouponNo.Focus();
        }

        private void txtCouponNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnQuery_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }

        private void FrmGaltevoGiftCertQuery_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                txtCouponNo.Focus();
            }
            else if (e.KeyCode == Keys.F2)
            {
                btnClear_Click(null, null);
            }
        }
    }
}
