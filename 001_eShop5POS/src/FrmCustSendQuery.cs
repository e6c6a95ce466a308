using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 外送单处理：录入外送单号并选外送回款或外送退单；已回款、已退单的单据不能再处理。
    /// 确定后 RetFlowNo、OperType 及原单的会员卡（RetVipId/RetVipNo）交给调用方
    /// </summary>
    public partial class FrmCustSendQuery : FrmBase
    {
        public bool IsCancel { get; private set; } = true;
        public string RetFlowNo { get; private set; } = "";
        public string OperType { get; private set; } = "";
        public string RetVipId { get; private set; } = "";
        public string RetVipNo { get; private set; } = "";

        public FrmCustSendQuery()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string flowNo = txtFlowNo.Text.Trim();
            if (string.IsNullOrEmpty(flowNo))
            {
                lblStatus.Text = "请输入外送单号！";
                txtFlowNo.Focus();
                return;
            }
            try
            {
                if (rbPay.Checked)
                {
                    // pay_flag 为 1 即已回款；-1 为断网
                    int status = RetailGlobal.ServerBll.GetCusSendStauts(RetailGlobal.BranchNo, flowNo);
                    if (status == -1)
                    {
                        lblStatus.Text = "网络已经断开，请重试！";
                        return;
                    }
                    if (status == 1)
                    {
                        lblStatus.Text = "该外送单已回款！";
                        return;
                    }
                }
                else if (RetailGlobal.ServerBll.GetReturnPayByCustSend(RetailGlobal.BranchNo, flowNo) == 0)
                {
                    lblStatus.Text = "该外送单已退单！";
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            // 原单付款行上的会员卡，退单时随退款流水带出
            List<eShop5POS.MODEL.t_rm_payflow> pays = RetailGlobal.Bll.GetPayFlowInfo(RetailGlobal.BranchNo, flowNo);
            eShop5POS.MODEL.t_rm_payflow vipPay = pays == null ? null : pays.Find(p => !string.IsNullOrEmpty(p.card_id));
            RetVipId = vipPay == null ? "" : vipPay.card_id;
            RetVipNo = vipPay == null ? "" : vipPay.card_no;
            RetFlowNo = flowNo;
            OperType = rbPay.Checked ? "外送回款" : "外送退单";
            IsCancel = false;
            this.DialogResult = DialogResult.OK;
        }

        private void FrmCustSendQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtFlowNo.Focus();
                    break;
                case Keys.F2:
                    rbPay.Checked = true;
                    break;
                case Keys.F3:
                    rbReturn.Checked = true;
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
