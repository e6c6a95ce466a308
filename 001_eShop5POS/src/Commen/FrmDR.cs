using System;
using System.Windows.Forms;
using EVMETOR.UnionPay;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 银联卡退款时选择撤销(当日原交易)或退货，结果在 Result，默认退货
    /// </summary>
    public partial class FrmDR : FrmBase
    {
        private TransType _result = TransType.IntegT;

        public FrmDR(string msg)
        {
            InitializeComponent();
            if (!string.IsNullOrEmpty(msg))
            {
                lblMsg.Text = msg;
            }
        }

        public TransType Result
        {
            get { return _result; }
        }

        private void btnVoid_Click(object sender, EventArgs e)
        {
            _result = TransType.UnionPayVoidRefund;
            DialogResult = DialogResult.OK;
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            _result = TransType.IntegT;
            DialogResult = DialogResult.OK;
        }

        private void FrmDR_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D1 || e.KeyCode == Keys.NumPad1)
            {
                btnVoid_Click(null, null);
            }
            else if (e.KeyCode == Keys.D2 || e.KeyCode == Keys.NumPad2)
            {
                btnReturn_Click(null, null);
            }
        }
    }
}
