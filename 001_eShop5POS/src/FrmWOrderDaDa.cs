using System;
using System.Data;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    /// <summary>
    /// 微订单达达配送：显示订单收货信息，录入商品重量后经后台（DadaOrderSend）向达达发单
    /// </summary>
    public partial class FrmWOrderDaDa : FrmBase
    {
        private string _orderNo;
        private DataTable _dt;
        private bool _isSent;

        /// <param name="isSent">订单已由达达配送过</param>
        public FrmWOrderDaDa(string orderNo, DataTable dt, bool isSent)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _orderNo = orderNo;
            _dt = dt;
            _isSent = isSent;
        }

        private void FrmWOrderDaDa_Load(object sender, EventArgs e)
        {
            lblOrderNo.Text = _orderNo;
            if (_dt != null && _dt.Rows.Count > 0)
            {
                DataRow row = _dt.Rows[0];
                lblOrderMan.Text = SIString.TryStr(row["orderman"]);
                lblOrderTel.Text = SIString.TryStr(row["ordertel"]);
                lblAddress.Text = SIString.TryStr(row["send_address"]);
            }
            if (_isSent)
            {
                lblNotice.Text = "该订单已发达达配送，确定将重新发单！";
            }
            txtWeight.Focus();
            txtWeight.SelectAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            decimal weight = SIString.TryDec(txtWeight.Text.Trim());
            if (weight <= 0)
            {
                MessageBox.Show("请输入商品重量！", RetailGlobal.AppTitle);
                txtWeight.Focus();
                return;
            }
            string msg;
            DadaOrderSendDTO dto = new DadaOrderSendDTO { orderno = _orderNo, weight = weight };
            if (!RetailGlobal.ServerBll.DadaOrderSend(dto, out msg))
            {
                MessageBox.Show("达达发单失败！" + msg, RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show("达达发单成功！", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void FrmWOrderDaDa_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtWeight.Focus();
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
