using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.UI;

namespace eShop5POS
{
    /// <summary>
    /// 储值卡付款(收银以外的单据：充值、订单、计次等)
    /// </summary>
    public partial class FrmPaySavCard : FrmBase
    {
        private SavPayState _savPayState = SavPayState.PayAmt;
        private bool isInit = false;
        private bool _firPayAll;
        private string _savCardId = "";
        private string _savCardNo = "";
        private decimal _maxPayAmt;
        private decimal _savCardAmt;
        private decimal _realMoney2;
        private List<t_rm_tend_vip_info> _lstTendVipInfo;

        public decimal SavCardAmt { get { return _savCardAmt; } }

        public string SavCardId { get { return _savCardId; } }

        public decimal RealMoney2 { get { return _realMoney2; } }

        public string SkCardId { get; private set; }

        public bool OpenSkCard { get; private set; }

        public EVMETOR.MODEL.t_rm_vip_info DbCardInfo { get; private set; }

        /// <param name="payNum">卡内流水号，取消用</param>
        public FrmPaySavCard(SavPayState savState, decimal maxPayAmt, string cardNo, t_rm_payflow rtnPayFlow, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow,
            decimal realMoney, int payNum, FrmMain frmMain, bool isSavePlan)
            : this(savState, maxPayAmt, cardNo, rtnPayFlow, realMoney, payNum)
        {
        }

        public FrmPaySavCard(SavPayState savState, decimal maxPayAmt, string cardNo, t_rm_payflow rtnPayFlow, decimal realMoney, int payNum = 0,
            bool isPayAll = false, bool firPayAll = false, string specFlag = null, string specItemNo = null,
            List<t_rm_tend_vip_info> lstTendVipInfo = null, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow = null, bool isSavePlan = false)
        {
            InitializeComponent();
            if (savState == SavPayState.PayCancel && payNum > 0)
            {
                RetailGlobal.PayCardNum = payNum;
            }
            else
            {
                RetailGlobal.PayCardNum++;
            }
            _savPayState = savState;
            _maxPayAmt = maxPayAmt;
            _realMoney2 = maxPayAmt;
            _firPayAll = firPayAll;
            _lstTendVipInfo = lstTendVipInfo;
            lbMaxAmt.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            tbxAmt.Text = maxPayAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            tbxAmt.Enabled = savState == SavPayState.PayAmt && !firPayAll;
            tbxCardNo.Text = SIString.TryStr(cardNo).Trim();
            tbxCardNo.Enabled = savState != SavPayState.PayCancel;
            lbTitle.Text = savState == SavPayState.PayCancel ? "储值卡取消付款" : (savState == SavPayState.BackAmt ? "储值卡退款" : "储值卡付款");
        }

        private void FrmPaySavCard_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(tbxCardNo.Text.Trim()))
            {
                GetCardId();
            }
        }

        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                GetCardId();
            }
        }

        private void FrmPaySavCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return && !tbxCardNo.Focused)
            {
                if (tbxPass.Focused && tbxAmt.Enabled)
                    tbxAmt.Focus();
                else
                    PayCard();
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            PayCard();
        }

        private void SetVipInfo(EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            if (vipInfo == null || !vipInfo.card_status.Equals('0') || vipInfo.use_num <= 0)
            {
                CleanDisplay();
                return;
            }
            isInit = true;
            DbCardInfo = vipInfo;
            _savCardId = vipInfo.card_id;
            _savCardNo = vipInfo.card_flowno;
            tbxCardNo.Text = vipInfo.card_flowno;
            lbName.Text = vipInfo.vip_name;
            lbId.Text = vipInfo.social_id;
            lbRemain.Text = vipInfo.residual_amt;
            if (tbxPass.Enabled)
                tbxPass.Focus();
            else
                tbxAmt.Focus();
        }

        private void CleanDisplay()
        {
            isInit = false;
            lbRemain.Text = string.Empty;
            lbName.Text = string.Empty;
            lbId.Text = string.Empty;
            _savCardId = string.Empty;
            _savCardNo = string.Empty;
            tbxCardNo.Text = string.Empty;
            tbxPass.Text = string.Empty;
            tbxCardNo.Focus();
        }

        /// <summary>
        /// 储值卡扣款、取消付款或退款；成功后带回金额并关闭
        /// </summary>
        private void PayCard()
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            if (!isInit)
            {
                GetCardId();
            }
            if (!isInit)
            {
                return;
            }
            decimal amt = Math.Round(SIString.TryDec(tbxAmt.Text), 2);
            if (amt <= 0 || amt > _maxPayAmt)
            {
                MessageBox.Show("现付金额需大于零且不能大于应付金额。", RetailGlobal.AppTitle);
                return;
            }
            if (_firPayAll && amt != _maxPayAmt)
            {
                MessageBox.Show("现付金额不等于应付金额。", RetailGlobal.AppTitle);
                return;
            }
            decimal remainAmt = SIString.TryDec(lbRemain.Text);
            if (_savPayState == SavPayState.PayAmt && amt > remainAmt - RetailGlobal.SaveMinAmt)
            {
                MessageBox.Show(string.Format(Language.GetString("#01172"), lbRemain.Text, RetailGlobal.SaveMinAmt), RetailGlobal.AppTitle);
                return;
            }
            decimal otherAmt = 0;
            DataTable dtTendVipInfo = new DataTable("t_rm_vip_info");
            if (_lstTendVipInfo != null)
            {
                foreach (t_rm_tend_vip_info tend in _lstTendVipInfo)
                {
                    otherAmt += Convert.ToDecimal(tend.limit_amt);
                }
            }
            DataTable dtSpecSav = new DataTable("t_rm_vip_specsav");
            string password = tbxPass.Text.Trim();
            string flowNo = Gfunc.GetFlowNo();
            string mess = "";
            using (FrmWaitingBox frmBox = new FrmWaitingBox(delegate
            {
                RetailGlobal.ServerBll.SetCONNECTION_TIMEOUT(600);
                if (_savPayState == SavPayState.PayAmt)
                    mess = RetailGlobal.ServerBll.SavePayFun(RetailGlobal.CashierNo, RetailGlobal.BranchNo, flowNo, _savCardNo, password, amt, otherAmt, 0, 0, ref remainAmt,
                        "", "", RetailGlobal.PayCardNum, null, dtTendVipInfo, dtSpecSav, 0);
                else if (_savPayState == SavPayState.PayCancel)
                    mess = RetailGlobal.ServerBll.SavPayBackFun4SC(RetailGlobal.CashierNo, RetailGlobal.BranchNo, flowNo, _savCardNo, password, amt, otherAmt, 0, 0, ref remainAmt,
                        "", "", RetailGlobal.PayCardNum, null, dtTendVipInfo, dtSpecSav, 0);
                else
                    mess = RetailGlobal.ServerBll.SavePayBackFun(RetailGlobal.CashierNo, RetailGlobal.BranchNo, flowNo, _savCardNo, password, amt, otherAmt, 0, 0, ref remainAmt,
                        "", "", RetailGlobal.PayCardNum, null, dtTendVipInfo, dtSpecSav, 0);
            }, "正在付款，请稍后..."))
            {
                frmBox.ShowDialog(this);
            }
            if (!string.IsNullOrEmpty(mess))
            {
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amt, strMemo = "储值付款出现异常，未付款成功", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                MessageBox.Show(mess, RetailGlobal.AppTitle);
                if (mess.Contains("密码"))
                {
                    tbxPass.Text = "";
                    tbxPass.Focus();
                }
                return;
            }
            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel() { sheetNo = flowNo, operType = "SAV", money = amt, strMemo = "储值付款成功", operId = RetailGlobal.CashierNo, itemNo = _savCardId, salePrice = 0, isGenFlowNo = false });
            lbRemain.Text = remainAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            _realMoney2 = amt;
            _savCardAmt = amt + otherAmt;
            DialogResult = DialogResult.OK;
        }
    }
}
