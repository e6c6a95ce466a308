using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    /// <summary>
    /// 计次单退单：按剩余金额退款，剩余次数清零，退单写到后台
    /// </summary>
    public partial class FrmJiCiRetOrder : FrmBase
    {
        private readonly t_rm_vip_stored _stored;
        private readonly t_rm_vip_stored_saleflow _flow;

        public FrmJiCiRetOrder(t_rm_vip_stored stored, t_rm_vip_stored_saleflow flow)
        {
            InitializeComponent();
            _stored = stored;
            _flow = flow;
        }

        private void FrmJiCiRetOrder_Load(object sender, EventArgs e)
        {
            this.lbSheetNo.Text = _stored.sheet_no;
            this.lbCustName.Text = _stored.cust_name;
            this.lbServer.Text = _stored.server_name;
            this.lbRetNum.Text = _flow.stored_flag == "0" ? (_stored.ret_num ?? 0).ToString("0.##") : "不限";
            this.lbRetMoney.Text = (_stored.ret_money ?? 0).ToString("0.00");
            this.txtAmt.Text = this.lbRetMoney.Text;
            string filter = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SAV') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
            List<eShop5POS.MODEL.t_bd_payment_info> payments = RetailGlobal.Bll.GetPaymentInfo(filter) ?? new List<eShop5POS.MODEL.t_bd_payment_info>();
            string defWay = string.IsNullOrEmpty(_stored.pay_way) ? "RMB" : _stored.pay_way.Trim();
            foreach (eShop5POS.MODEL.t_bd_payment_info p in payments)
            {
                if (p.acc_flag == '1')
                    continue;
                this.cbPayWay.Items.Add(new ListItem(p.pay_name, p.pay_way));
                if (p.pay_way == defWay || (this.cbPayWay.SelectedIndex < 0 && p.pay_way == "RMB"))
                    this.cbPayWay.SelectedIndex = this.cbPayWay.Items.Count - 1;
            }
            if (this.cbPayWay.SelectedIndex < 0 && this.cbPayWay.Items.Count > 0)
                this.cbPayWay.SelectedIndex = 0;
            this.txtAmt.SelectAll();
            this.txtAmt.Focus();
        }

        private void FrmJiCiRetOrder_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            decimal amt = SIString.TryDec(this.txtAmt.Text.Trim());
            decimal retMoney = _stored.ret_money ?? 0;
            if (amt < 0 || amt > retMoney)
            {
                MessageBox.Show("退款金额不能小于0，也不能大于剩余金额" + retMoney.ToString("0.00") + "！", RetailGlobal.AppTitle);
                this.txtAmt.Focus();
                return;
            }
            ListItem pay = this.cbPayWay.SelectedItem as ListItem;
            if (pay == null)
            {
                MessageBox.Show("请选择退款方式！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show(string.Format("确定对计次单{0}退单，以{1}退款{2}元？", _stored.sheet_no, pay.Key, amt.ToString("0.00")), RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            _flow.consume_count = (int)(_stored.ret_num ?? 0);
            _flow.consume_amt = amt;
            _flow.memo = this.txtMemo.Text.Trim();
            _flow.oper_id = RetailGlobal.CashierNo;
            _flow.branch_no = RetailGlobal.BranchNo;
            _flow.oper_date = DateTime.Now;
            string flowNo = Gfunc.GetFlowNo();
            bool ok;
            try
            {
                ok = RetailGlobal.ServerBll.JiCiRetOrder(_flow, flowNo, pay.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show("退单失败：" + ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (!ok)
            {
                MessageBox.Show("退单失败！", RetailGlobal.AppTitle);
                return;
            }
            Gfunc.SetFlowNo();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
