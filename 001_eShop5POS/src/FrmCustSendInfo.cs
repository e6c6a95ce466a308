using System;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 外送信息录入：客户、电话、地址、零钞金额和送货员（营业员）；确定后 RetSaleCust 为外送单
    /// </summary>
    public partial class FrmCustSendInfo : FrmBase
    {
        public t_rm_salecust_send RetSaleCust { get; private set; }

        public FrmCustSendInfo()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        /// <summary>
        /// 会员销售时以会员资料预填客户信息
        /// </summary>
        public FrmCustSendInfo(EVMETOR.MODEL.t_rm_vip_info vip) : this()
        {
            txtCustName.Text = vip.vip_name;
            txtCustMan.Text = vip.vip_name;
            txtCustTel.Text = string.IsNullOrEmpty(vip.mobile) ? vip.vip_tel : vip.mobile;
            txtCustAddr.Text = vip.Vip_add;
        }

        private void FrmCustSendInfo_Load(object sender, EventArgs e)
        {
            txtCustName.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtCustTel.Text.Trim()) && string.IsNullOrEmpty(txtCustAddr.Text.Trim()))
            {
                MessageBox.Show("请输入客户电话或地址！", RetailGlobal.AppTitle);
                txtCustTel.Focus();
                return;
            }
            decimal takeChange = 0;
            if (txtTakeChange.Text.Trim() != "" && !decimal.TryParse(txtTakeChange.Text.Trim(), out takeChange))
            {
                MessageBox.Show("零钞金额不正确！", RetailGlobal.AppTitle);
                txtTakeChange.Focus();
                return;
            }
            string sendOper = txtSendOper.Text.Trim();
            if (sendOper != "" && string.IsNullOrEmpty(RetailGlobal.Bll.CheckSaler(sendOper, RetailGlobal.BranchNo)))
            {
                MessageBox.Show("送货员[" + sendOper + "]不存在！", RetailGlobal.AppTitle);
                txtSendOper.Focus();
                return;
            }
            t_rm_salecust_send send = new t_rm_salecust_send();
            send.IsNew = true;
            send.cust_name = txtCustName.Text.Trim();
            send.cust_man = txtCustMan.Text.Trim();
            send.cust_tel = txtCustTel.Text.Trim();
            send.cust_addr = txtCustAddr.Text.Trim();
            send.cust_other1 = txtOther1.Text.Trim();
            send.cust_other2 = "";
            send.cust_other3 = "";
            send.take_change = takeChange;
            send.send_oper = sendOper;
            send.pay_flag = "0";
            RetSaleCust = send;
            this.DialogResult = DialogResult.OK;
        }

        private void txtSendOper_Leave(object sender, EventArgs e)
        {
            lblSendOperName.Text = txtSendOper.Text.Trim() == "" ? "" : RetailGlobal.Bll.CheckSaler(txtSendOper.Text.Trim(), RetailGlobal.BranchNo);
        }

        private void FrmCustSendInfo_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox[] keys = { txtCustName, txtCustMan, txtCustTel, txtCustAddr, txtOther1, txtTakeChange, txtSendOper };
            int i = e.KeyCode - Keys.F1;
            if (i >= 0 && i < keys.Length)
            {
                keys[i].Focus();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                btnOK_Click(null, null);
                e.SuppressKeyPress = true;
            }
        }
    }
}
