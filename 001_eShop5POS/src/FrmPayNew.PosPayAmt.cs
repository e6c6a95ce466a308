using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 支付界面(FrmPay.PosPayAmt 对应部分)
    /// </summary>
    public partial class FrmPayNew : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        /// <summary>
        /// 储值卡付款：金额传 0，由储值卡付款窗口决定
        /// </summary>
        private void FunKeyCSC()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (RetailGlobal.ControlDicPayMethod != null && RetailGlobal.ControlDicPayMethod.ContainsKey("SAV") && RetailGlobal.ControlDicPayMethod["SAV"] != null && !RetailGlobal.Va25
                            && !RetailGlobal.ControlShowNoLogicPayMethod && RetailGlobal.ControlDicPayMethod["SAV"] == "0")
            {
                MessageBox.Show("请开通思迅pay后再使用！", RetailGlobal.AppTitle);
                return;
            }

            //判断是否支付成功，
            if (!this.PosPayAmt("SAV", 0, ""))
            {
                //余额不足取消交易：未付过款时退出付款界面并重置销售
                if (RetailGlobal.IsSavNoMony)
                {
                    if (_frmMain._listPayFlow == null || _frmMain._listPayFlow.Count == 0)
                    {
                        this.picPayNum_Click(btnFuncEsc, null);
                        _frmMain.ResetSaleState();
                    }
                    RetailGlobal.IsSavNoMony = false;
                }
            }
        }

        public bool PayWayForVELREVIA()
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            decimal totPayAmt = _frmMain.BalancePayAmt - _frmMain.GetTotalPayedAmt();
            return this.PosPayAmt("VELREVIA", totPayAmt, "");
        }

        public bool PayWayForZFB(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            decimal totPayAmt = this.getPayWayBlanAmt("ZFB", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();
            if (!this.PosPayAmt("ZFB", totPayAmt, payCode))
            {
                return false;
            }
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("支付宝付款，金额：{0:F2}", totPayAmt));
            }
            return true;
        }

        public bool PayWayForSPay(string payCode = "")
        {
            if (_frmMain._posState != PosOpState.PAY)
            {
                this.ShowMessage(Language.GetString("#0022"));
                return false;
            }
            if (RetailGlobal.IsStudyFlag)
            {
                _frmMain._needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "思迅支付"), RetailGlobal.AppTitle);
                return false;
            }
            if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno) || string.IsNullOrEmpty(RetailGlobal.SPay_sisspayapi))
            {
                MessageBox.Show("没有开通思迅pay！", RetailGlobal.AppTitle);
                return false;
            }
            decimal totPayAmt = this.getPayWayBlanAmt("SPay", _frmMain.BalancePayAmt) - _frmMain.GetTotalPayedAmt();

            _isQuckPay = true;
            if (!this.PosPayAmt("SPay", totPayAmt, payCode))
            {
                _isQuckPay = false;
                return false;
            }
            _isQuckPay = false;
            if (RetailGlobal.DevOSDWriter != null)
            {
                RetailGlobal.DevOSDWriter.Send(string.Format("扫码付付款，金额：{0:F2}", totPayAmt));
            }
            return true;
        }

        /// <summary>
        /// 扫描到的银联(云闪付)付款码：走扫码付
        /// </summary>
        private bool PayWayForOPD(string payCode)
        {
            return PayWayForSPay(payCode);
        }

        /// <summary>
        /// 支付
        /// </summary>
        private bool PosPayAmt(string payWay, decimal payAmt, string payCode = "")
        {
            try
            {
                if (payrunning)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("结算付款进行中，请稍后！", RetailGlobal.AppTitle);
                    return false;
                }

                string accCode = "";
                if (payWay.ToUpper().Trim() != "SPAY")
                {
                    if (!RetailGlobal.Bll.IsPaymentAccFlag(payWay == "LYQA" ? "SHP" : payWay, ref accCode))
                    {
                        this.ShowMessage(string.Format(Language.GetString("#00701"), accCode));
                        return false;
                    }
                }

                payrunning = true;
                isPayEnd = false;
                _frmMain._isPayEnd = false;

                t_bd_payment_info payInfo = new t_bd_payment_info() { pay_way = payWay };

                bool isGathering = this.PosPayAmt1(payInfo, payAmt, payCode);
                isPayEnd = true;
                payrunning = false;
                _frmMain._isPayEnd = true;
                return isGathering;
            }
            catch (Exception e)
            {
                payrunning = false;
                isPayEnd = true;
                _frmMain._isPayEnd = true;
                string flow_no = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel()
                {
                    sheetNo = flow_no,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "结算过程出现异常错误:" + e.Message,
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false,
                });
                _frmMain._needSpecial = false;
                MessageBox.Show("结算过程出现异常错误:" + e.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        private decimal getPayWayBlanAmt(string payWay, decimal source)
        {
            if (RetailGlobal.AllPayWAY && "/CHQ/CRD/SAV/ZFB/WXF/SPay/SWX/SZF/SUP".Contains(payWay))
            {
                return _frmMain.BalanceAllPayAmt;
            }
            return source;
        }

        private bool checkFlowId(decimal flow_id)
        {
            var lp = _frmMain.bindingPayFlow.DataSource as List<t_rm_payflow>;
            if (lp.Count == 0)
            {
                return false;
            }
            foreach (t_rm_payflow p in lp)
            {
                if (p.flow_id == flow_id)
                {
                    return true;
                }
            }
            return false;
        }

        private decimal getMaxFlowId()
        {
            var lp = _frmMain.bindingPayFlow.DataSource as List<t_rm_payflow>;
            decimal maxId = 0;
            foreach (t_rm_payflow p in lp)
            {
                if (p.flow_id > maxId)
                {
                    maxId = p.flow_id;
                }
            }
            return maxId;
        }
    }
}
