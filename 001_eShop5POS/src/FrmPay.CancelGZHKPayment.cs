using System;
using System.Diagnostics;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// 挂账回款时取消付款：付款状态下每次撤一行付款(储值卡先退回卡内)；无付款行且已结束时清空销售
        /// </summary>
        private void CancelGZHKPayment()
        {
            if (_frmMain._posState == PosOpState.PAY)
            {
                if (_frmMain.bindingPayFlow.Count > 0)
                {
                    decimal payedAmt = _frmMain.GetTotalPayedAmt();
                    decimal balanceAmt = _frmMain.BalancePayAmt;
                    decimal rate = 1m;
                    string payName = "";
                    t_rm_payflow payFlow = _frmMain.bindingPayFlow.Current as t_rm_payflow;
                    RetailGlobal.Bll.GetPaymentInfo(payFlow.pay_way.ToUpper(), ref payName, ref rate);
                    if (payFlow.pay_way.ToUpper() == "SAV")
                    {
                        string[] memos = payFlow.memo.Split('#');
                        int cardIndex = -1;
                        if (memos.Length == 2)
                        {
                            int.TryParse(memos[1], out cardIndex);
                        }
                        using (FrmPaySavCard frmSavCard = new FrmPaySavCard(SavPayState.PayCancel, payFlow.pay_amount, payFlow.pay_card, payFlow, _frmMain._listSaleFlow, payFlow.pay_amount, cardIndex, _frmMain, false))
                        {
                            _frmMain._needSpecial = false;
                            frmSavCard.ShowDialog();
                            if (frmSavCard.SavCardAmt == 0m)
                            {
                                ShowMessage(string.Format(Language.GetString("0077"), payName));
                                return;
                            }
                        }
                    }
                    _frmMain.bindingPayFlow.RemoveCurrent();
                    GvPayFlow.Refresh();
                    _frmMain.SetTotalAmt();
                    ShowMessage(string.Format(Language.GetString("#0137"), (balanceAmt - payedAmt + payFlow.pay_amount).ToString(RetailGlobal.PosSaleAmtPoint)));
                    return;
                }
                if (!isPayEnd)
                {
                    return;
                }
                RetailGlobal.Bll.DeleteTempData();
                _frmMain.ResetSaleState();
                ShowMessage(Language.GetString("#0160"));
            }
            _frmMain.IsGZHK = false;
            ShowMessage(Language.GetString("#0193"));
        }

        // 按单退货：原单的支付宝付款行
        private bool RefundCallFlowDef(t_rm_payflow a)
        {
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "ZFB";
        }

        // 按单退货：原单的微信付款行
        private bool RefundWXFCallFlowDef(t_rm_payflow a)
        {
            return a.flow_no.Trim() == _frmMain.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() == "WXF";
        }

        // 扫码后自动回车：同点确认键
        private void btnNumEnter_Click(object sender, EventArgs e)
        {
            picPayNum_Click(sender, e);
        }

        /// <summary>
        /// 翼支付状态"0"：在界面线程上运行翼支付服务程序(参数同 FunKeyyzf1)并等它结束
        /// </summary>
        private void AutoClosePosfun(object sender, EventArgs e)
        {
            string cmdLine = RetailGlobal.KeySerial + " " + RetailGlobal.yzfpay_appid + " " + RetailGlobal.yzfpay_key + " " + RetailGlobal.yzfpay_cs
                + " " + RetailGlobal.vafunc + " " + RetailGlobal.jykey;
            _frmMain._needSpecial = false;
            using (Process process = Process.Start(new ProcessStartInfo(Application.StartupPath + @"\Sissyzfpay.exe", cmdLine)))
            {
                if (process != null)
                {
                    process.WaitForExit();
                }
            }
        }
    }
}
