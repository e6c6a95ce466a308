using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 付款界面：提示、金额刷新、按键
    /// </summary>
    public partial class FrmPay : FrmBase, EVMETOR.ESHOP5.Kezhi.IFrmPay
    {
        public void ShowMessage(string message)
        {
            lbMsg.Text = "提示信息:" + SIString.TryStr(message);
            lbMsg.Refresh();
        }

        public decimal GetTotalAmt()
        {
            return _frmMain.GetTotalAmt();
        }

        public decimal GetTotalPayedAmt()
        {
            return _frmMain.GetTotalPayedAmt();
        }

        /// <summary>
        /// 刷新余额、已收、优惠、找零及副屏付款信息
        /// </summary>
        public void RefreshPayScreen()
        {
            decimal balanceAmt = _frmMain.BalancePayAmt;
            decimal payedAmt = _frmMain.GetTotalPayedAmt();
            decimal remainAmt = balanceAmt - payedAmt;
            decimal chgAmt = 0;
            if (balanceAmt >= 0 && remainAmt < 0)
            {
                chgAmt = -remainAmt;
                remainAmt = 0;
                // 零钱包存卡的部分不找零
                decimal levAmt = _frmMain._listPayFlow.Where(p => p.pay_way == "LEV").Sum(p => p.pay_amount);
                if (levAmt > 0 && chgAmt >= levAmt)
                {
                    chgAmt -= levAmt;
                }
            }
            string sign = _frmMain.CurSaleWay == PosSaleWay.Return ? "-" : "";
            pl_lbRemainAmt_val = (remainAmt == 0 ? "" : sign) + remainAmt.ToString("0.00");
            pl_lbBTotalAmt_val = (_frmMain.CurSaleWay == PosSaleWay.Return ? -balanceAmt : balanceAmt).ToString("0.00");
            lbPaedAmt.Text = payedAmt.ToString("0.00");
            lbDctAmt.Text = _frmMain.GetDisAmt().ToString("0.00");
            lbChgAmt.Text = chgAmt.ToString("0.00");
            pl_lbRemainAmt.Refresh();
            GvPayFlow.Refresh();
            if (RetailGlobal.IsDoubleModule)
            {
                ViceController.ViceManager.GetViceManager().SendPayData(new ViceController.PayData()
                {
                    TotalAmt = _frmMain.SaleTotalAmt.ToString("0.00"),
                    RecAmt = balanceAmt.ToString("0.00"),
                    PreAmt = lbDctAmt.Text,
                    RealAmt = lbPaedAmt.Text,
                    OddAmt = lbChgAmt.Text
                });
            }
        }

        /// <summary>
        /// 数字键盘、付款图标与功能按钮
        /// </summary>
        private void picPayNum_Click(object sender, EventArgs e)
        {
            Control btn = sender as Control;
            if (btn == null)
            {
                return;
            }
            string tag = SIString.TryStr(btn.Tag).Trim();
            if (tag == string.Empty)
            {
                return;
            }
            // 已结算(找零)状态：点确认或退出即关闭付款界面
            if (_frmMain._posState == PosOpState.CHG && (tag == "enter" || tag == "pes"))
            {
                if ((!_frmMain._isPrintEnd && RetailGlobal.Open_PrintKitchen) || !isPayEnd)
                {
                    return;
                }
                _frmMain._frmsale = 0;
                timersale.Enabled = false;
                _frmMain.ResetSaleState();
                Close();
                return;
            }
            switch (tag)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                case "00":
                case ".":
                    if (tag == "." && txtPayInput.Text.Contains("."))
                    {
                        break;
                    }
                    txtPayInput.Focus();
                    txtPayInput.SelectedText = tag;
                    break;
                case "{backspace}":
                    txtPayInput.Focus();
                    if (txtPayInput.SelectionLength == 0 && txtPayInput.SelectionStart > 0)
                    {
                        txtPayInput.Select(txtPayInput.SelectionStart - 1, 1);
                    }
                    txtPayInput.SelectedText = "";
                    break;
                case "reset":
                    txtPayInput.Text = "";
                    txtPayInput.Focus();
                    break;
                case "enter":
                    if (blPicCdtSel)
                    {
                        PayWayForCRD("");
                    }
                    else
                    {
                        PayWayForRMB();
                    }
                    break;
                case "csc":
                case "kzp":
                    CallKeyFunc(tag, "");
                    break;
                case "gwq":
                    PayWayForGWQ();
                    break;
                case "fkf":
                    PayWayForOther();
                    break;
                case "dct":
                    PayWayForAllDis();
                    break;
                case "prc":
                    PayWayForAllPrc();
                    break;
                case "can":
                    // 整单取消后销售已重置，关闭付款界面
                    if (PayWayForAllCan() && _frmMain._posState == PosOpState.PLU)
                    {
                        Close();
                    }
                    break;
                case "pes":
                    if (_frmMain.IsGZHK)
                    {
                        CancelGZHKPayment();
                        if (!_frmMain.IsGZHK)
                        {
                            Close();
                        }
                        break;
                    }
                    if (_frmMain.IsCustSend)
                    {
                        ShowMessage("外送回款时不允许取消！");
                        break;
                    }
                    if (_frmMain._listPayFlow.Count == 1 && _frmMain._listPayFlow[0].memo == "领用券")
                    {
                        _frmMain.bindingPayFlow.RemoveCurrent();
                        RetailGlobal.Bll.DeleteTempData();
                    }
                    else if (_frmMain._listPayFlow.Count > 0)
                    {
                        _frmMain._needSpecial = false;
                        MessageBox.Show("已有付款信息，请先按【整单取消】键取消付款信息再按【取消】返回销售！", RetailGlobal.AppTitle);
                        ShowMessage("已存在付款记录，不能退出！");
                        break;
                    }
                    _frmMain.SetPosState(PosOpState.PLU);
                    _frmMain.ShowMessage(Language.GetString("#0344"));
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;
            }
        }

        /// <summary>
        /// 零钱包付款：开启会员零钱包时，有零钱的会员可付全单或只付零头
        /// </summary>
        private void FunKeyLEP()
        {
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") != "1" || RetailGlobal.IsStudyFlag || !RetailGlobal.IsConnectonServer)
            {
                return;
            }
            EVMETOR.MODEL.t_rm_vip_info vipInfo = _frmMain.VipInfo;
            if (_frmMain.CurSaleWay == PosSaleWay.Return || _frmMain._posState != PosOpState.PAY
                || vipInfo == null || string.IsNullOrEmpty(vipInfo.card_id) || string.IsNullOrEmpty(vipInfo.card_flowno))
            {
                return;
            }
            EVMETOR.MODEL.t_rm_vip_info vip = Commen.CommonMethod.GetVipAllInfo(vipInfo.card_id, 0, "");
            if (vip == null || vip.change_amt <= 0)
            {
                return;
            }
            decimal balanceAmt = _frmMain.BalancePayAmt;
            decimal thisPayAmt = balanceAmt;
            string msg = string.Empty;
            if (!CheckSmallPay(balanceAmt, "LEP", ref thisPayAmt, ref msg))
            {
                return;
            }
            _frmMain._needSpecial = false;
            DialogResult result = MessageBox.Show("当前会员[" + vipInfo.card_id + "]存有零钱[" + Math.Round(vip.change_amt, 2) + "元]\n"
                + "[是(Y)]使用零钱包支付该单金额。\n"
                + "[否(N)]使用零钱包支付该单金额的零钱部分。\n"
                + "[取消(Esc)]不使用零钱包支付。",
                RetailGlobal.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
            if (result == DialogResult.Yes)
            {
                PosPayAmt("LEP", Math.Min(vip.change_amt, balanceAmt - _frmMain.GetTotalPayedAmt()));
            }
            else if (result == DialogResult.No)
            {
                if (vip.change_amt < thisPayAmt)
                {
                    _frmMain._needSpecial = false;
                    MessageBox.Show("零钱不足，不能使用零钱包支付！", RetailGlobal.AppTitle);
                    return;
                }
                PosPayAmt("LEP", thisPayAmt);
            }
        }
    }
}
