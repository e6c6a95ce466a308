/*
 * Handles the tender function keys of the POS main form. Each handler checks its preconditions,
 * such as the PAY state, study mode, the server connection or member data. It then passes a
 * pay-way code and an amount to PosPayAmt, or hands the code to FunKeyTOT. The amount comes from
 * the typed input, from the remaining due (BalancePayAmt minus GetTotalPayedAmt), or from the
 * displayed total. The YZF path checks settings and, for returns, the original sale's payments.
 * FunKeyyzf1 then talks to an external executable through an ini file: it deletes the file, writes
 * the request, runs the program and waits, then reads PayFlag and ReturnMemo back. Handlers share
 * form state such as _posState, _inputText, _needSpecial and _listPayFlow, and set _needSpecial to
 * false before the modal dialogs they open.
 */
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using EVMETOR.ESHOP5.Kezhi;
using eShop5POS.MODEL;
using EVMETOR.Common;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Management;
using System.Diagnostics;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 域函数

        #region 功能键处理

        /// <summary>
        /// Pays from the member's change wallet. It only acts when parameter pos_isvipsmallpay is
        /// "1", not in study mode, when connected, not on a return, in PAY state, and with both
        /// card_id and card_flowno set. Each failed condition returns without a message.
        /// </summary>
        private void FunKeyLEP()
        {
            if (RetailGlobal.Bll.GetSysParm("pos_isvipsmallpay") == "1")
            {
                //演示或连不上服务器都不能进行消费
                if (RetailGlobal.IsStudyFlag)
                    return;
                if (!RetailGlobal.IsConnectonServer)
                    return;
                if (CurSaleWay != PosSaleWay.Return
                    && _posState == PosOpState.PAY
                    && (!string.IsNullOrEmpty(VipInfo.card_id))
                    && (!string.IsNullOrEmpty(VipInfo.card_flowno))
                    )
                {
                    // The wallet balance comes from the member record fetched here by card_id, not
                    // from VipInfo. A null record or a balance of zero or less ends the key with
                    // no prompt.
                    t_rm_vip_info vip = CommonMethod.GetVipAllInfo(VipInfo.card_id, 0, "");
                    if (vip != null && vip.change_amt > 0)
                    {
                        // thisPayAmt starts at BalancePayAmt and CheckSmallPay may change it
                        // through ref. A false result aborts, and msg is not shown here.
                        decimal thisPayAmt = BalancePayAmt;
                        string msg = string.Empty;
                        if (!CheckSmallPay(BalancePayAmt, "LEP", ref thisPayAmt, ref msg))
                        {
                            return;
                        }
                        //有零钱时显示
                        string changeFormat = "N2";
                        _needSpecial = false;
                        // Button2 (No) is the default, so Enter takes the partial path. Cancel or
                        // closing the box matches neither branch, so nothing is paid.
                        DialogResult result = MessageBox.Show("当前会员[" + VipInfo.card_id + "]存有零钱["
                            + Math.Round(vip.change_amt, Convert.ToInt32(changeFormat.Substring(1, 1))) + "元]\n"
                            + "[是(Y)]使用零钱包支付该单金额。\n"
                            + "[否(N)]使用零钱包支付该单金额的零钱部分。\n"
                            + "[取消(Esc)]不使用零钱包支付。",
                            RetailGlobal.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                            MessageBoxDefaultButton.Button2);
                        // Yes pays as much of the remaining due as the wallet covers. For example,
                        // wallet 3.50 against remaining 12.00 pays 3.50, and against remaining 2.00
                        // pays 2.00.
                        if (result == DialogResult.Yes)
                        {
                            //支付金额
                            if (vip.change_amt >= BalancePayAmt - GetTotalPayedAmt())
                            {
                                thisPayAmt = BalancePayAmt - GetTotalPayedAmt();
                            }
                            else
                            {
                                thisPayAmt = vip.change_amt;
                            }
                            try
                            {
                                // A false result from PosPayAmt just returns, with the sale left
                                // in PAY state for another tender.
                                if (!this.PosPayAmt("LEP", thisPayAmt))
                                {
                                    return;
                                }
                            }
                            catch (Exception ex)
                            {
                                // Re-thrown as a plain Exception carrying only the message text,
                                // so the caller sees neither the original type nor its stack.
                                throw new Exception(ex.Message);
                            }
                        }
                        else if (result == DialogResult.No)
                        {

                            // The No path pays thisPayAmt as CheckSmallPay left it. If the wallet
                            // holds less, nothing is paid: wallet 1.20 against 1.50 shows the
                            // shortage message and returns.
                            if (vip.change_amt < thisPayAmt)
                            {
                                _needSpecial = false;
                                MessageBox.Show("零钱不足，不能使用零钱包支付！", RetailGlobal.AppTitle);
                                return;
                            }
                            else
                            {
                                //余额支付
                                try
                                {
                                    if (!this.PosPayAmt("LEP", thisPayAmt))
                                    {
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    throw new Exception(ex.Message);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Pays in HKD from typed input, only in PAY state. Empty input and unparsable input show
        /// different messages and both clear the input. Input "100" passes 100 under code "HKD".
        /// PosPayAmt's result is not checked.
        /// </summary>
        private void FunKeyHKD()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            decimal hkdSrcAmt = 0;
            _inputText = _inputText.Trim();
            if (_inputText.Length == 0)
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
            // decimal.TryParse uses the current culture, so the decimal and group separators
            // follow the machine's settings.
            if (!decimal.TryParse(_inputText, out hkdSrcAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }
            this.PosPayAmt("HKD", hkdSrcAmt);
        }

        /// <summary>
        /// Same steps as the HKD key, with the parsed amount passed under code "USD".
        /// </summary>
        private void FunKeyUSD()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }

            decimal usdSrcAmt = 0;
            _inputText = _inputText.Trim();
            if (_inputText.Length == 0)
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
            if (!decimal.TryParse(_inputText, out usdSrcAmt))
            {
                ShowMessage(Language.GetString("#0069"));
                ClearInput();
                return;
            }
            this.PosPayAmt("USD", usdSrcAmt);
        }

        /// <summary>
        /// Ignores the typed input and pays the whole remaining due under code "CHQ": 50.00 due
        /// with 20.00 already paid passes 30.00.
        /// </summary>
        private void FunKeyCEK()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            decimal cekAmt = 0;

            cekAmt = BalancePayAmt - GetTotalPayedAmt();
            this.PosPayAmt("CHQ", cekAmt);
        }

        /// <summary>
        /// The credit-card, Alipay, WeChat, coupon and points keys each hand their own code to
        /// FunKeyTOT. The ones with a study-mode check refuse in study mode first.
        /// </summary>
        private void FunKeyCRD()
        {
            FunKeyTOT("CRD");
        }


        private void FunKeyZFB()
        {
            // In study mode, message #813 is formatted with the tender's display name, and nothing
            // is paid.
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "支付宝"), RetailGlobal.AppTitle);
                return;
            }
            FunKeyTOT("ZFB");
        }

        /// <summary>
        /// Unlike the keys that require PAY state, this one switches to PAY itself. It recomputes
        /// the balance and pays the displayed total under "SPay". Success resets the sale and sets
        /// _frmsale to 0. PLU state is restored whether or not the payment succeeded.
        /// </summary>
        private void FunKeySPY()
        {
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "扫码付"), RetailGlobal.AppTitle);
                return;
            }
            SetPosState(PosOpState.PAY);
            this.CalcBalancePayAmt();
            bool bl = this.PosPayAmt("SPay", pl_lbTotalAmt_val.TryDec());
            if (bl)
            {
                ResetSaleState();
                _frmsale = 0;
            }
            SetPosState(PosOpState.PLU);
        }

        /// <summary>
        /// Needs PAY state and a live TestConnection call, not just the cached connection flag. It
        /// then passes the remaining due under "YZF".
        /// </summary>
        private void FunKeyYZF()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                _needSpecial = false;
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            decimal totalPayedAmt = 0;
            totalPayedAmt = BalancePayAmt - GetTotalPayedAmt();
            this.PosPayAmt("YZF", totalPayedAmt);
        }

        /// <summary>
        /// Validates a YZF payment or refund and returns true only when FunKeyyzf1 reports 1. Every
        /// refusal shows a message box and returns false. Study mode, missing key or appid, and a
        /// failed server check are tested first, in that order.
        /// </summary>
        private bool FunKeyYZFPay(decimal totalPayedAmt)
        {
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "翼支付功能键"), RetailGlobal.AppTitle);
                return false;
            }
            //判断是否已配置
            bool iscfg = string.IsNullOrEmpty(RetailGlobal.yzfpay_key) || string.IsNullOrEmpty(RetailGlobal.yzfpay_appid);
            // iscfg is true when either the key or the appid is empty, meaning the service is not
            // set up.
            if (iscfg)
            {
                _needSpecial = false;
                MessageBox.Show("翼支付服务信息未设置，请先到后台的系统管理[系统设置]-[其他移动支付设置]中进行参数设置！", RetailGlobal.AppTitle);
                return false;
            }
            string msg = string.Empty;
            // The server check fills msg by ref. A non-blank msg is appended to the refusal text
            // as the reason.
            bool hasShenqi = RetailGlobal.ServerBll.FunCheck23(ref msg);
            if (!hasShenqi)
            {
                string errinfo = string.IsNullOrWhiteSpace(msg) ? "增值服务验证不通过。" : string.Format("增值服务验证不通过，原因：{0}", msg);
                _needSpecial = false;
                MessageBox.Show(errinfo, RetailGlobal.AppTitle);
                return false;
            }
            // Any positive totalPayedAmt requires EnOtherPay to be on, so mixed tenders are
            // refused unless that flag is set.
            if (totalPayedAmt > 0)
            {
                if (!RetailGlobal.EnOtherPay)
                {
                    _needSpecial = false;
                    MessageBox.Show("若使用翼支付退付款，必须全额退付款，不能与其它付款方式共同使用！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            //翼支付的付款金额--赊销本单，需要减去已付款部分，因为赊销的时候已经付款了
            decimal payAmt = BalancePayAmt - totalPayedAmt;
            // On a sale, the amount left after totalPayedAmt must be positive: BalancePayAmt 80
            // with totalPayedAmt 80 gives 0 and is refused.
            if (CurSaleWay == PosSaleWay.Sale)
            {
                if (payAmt <= 0)
                {
                    _needSpecial = false;
                    MessageBox.Show("翼支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                    return false;
                }
            }
            string AliFlowNo = string.Empty;
            // A refund is only allowed for a return by sheet. The original sale's payments are
            // loaded and must all be YZF, apart from CHG and GIF rows.
            if (CurSaleWay == PosSaleWay.Return)
            {
                //退货时，原付款为翼支付时可以退，如果不翼支付则不能退
                if (!IsReturnBySheet)
                {
                    _needSpecial = false;
                    MessageBox.Show("非按单退货，不能退翼支付！", RetailGlobal.AppTitle);
                    return false;
                }
                string upd_returnFlowNo = string.Empty;
                
               List<t_rm_payflow> listpay = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, this.ReturnSrcFlowNo,ref upd_returnFlowNo);
                // GetReturnPay may return a replacement flow number by ref. It is stored in
                // _returnSrcFlowNo before the lookups below that compare against ReturnSrcFlowNo.
                if (!string.IsNullOrEmpty(upd_returnFlowNo))
                {
                    _returnSrcFlowNo = upd_returnFlowNo;
                }
                // Any payment row on the source flow whose way is not YZF, CHG or GIF blocks the
                // refund. CHG and GIF rows may sit alongside YZF.
                var listotherpay = listpay.Find(a => a.flow_no.Trim() == this.ReturnSrcFlowNo.Trim() && a.pay_way.Trim() != "YZF" && a.pay_way.Trim() != "CHG"&&a.pay_way.Trim() != "GIF");
                if (listotherpay != null)
                {
                    _needSpecial = false;
                    MessageBox.Show("销售单号[" + this.ReturnSrcFlowNo + "]存在其他付款方式付款！\n" + "按单退货退翼支付,付款方式必须全部为翼支付付款！", RetailGlobal.AppTitle);
                    return false; 
                }
                
                // The YZF row's memo holds the original trade number, which becomes origTradeNo
                // for the refund. A blank memo is refused.
                t_rm_payflow aliPayFlow = listpay.Find(a => a.flow_no.Trim() == this.ReturnSrcFlowNo.Trim() &&a.pay_way.Trim()=="YZF");
                if (aliPayFlow != null)
                {
                    if (string.IsNullOrEmpty(aliPayFlow.memo.Trim()))
                    {
                        _needSpecial = false;
                        MessageBox.Show("获取“翼支付退货关联单号”失败，不允许翼支付退款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }

                // With no YZF row on the source flow there is nothing to refund against, so the
                // refund is refused.
                if (aliPayFlow != null)
                {
                    AliFlowNo = aliPayFlow.memo;
                }
                else
                {
                    _needSpecial = false;
                    MessageBox.Show("不按单退货，不允许翼支付退款！", RetailGlobal.AppTitle);
                    return false;
                }

                //退款请求单号  唯一
                string FlowNo = Gfunc.GetFlowNo();
                //退货 PosOpState=0
                string PosOpState = "0";
                //原订单号。
                string origTradeNo = AliFlowNo;
                //退货金额 
                decimal payAmount = BalancePayAmt - GetTotalPayedAmt();
                // The refund amount is the remaining due recomputed with GetTotalPayedAmt, not
                // payAmt. Any result other than 1 recomputes the balance and totals before
                // returning false.
                short result = FunKeyyzf1(PosOpState, FlowNo, payAmount, origTradeNo);
                if (result != 1)
                {
                    CalcBalancePayAmt();
                    SetTotalAmt();
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                //需要验证翼支付付款[翼支付只能退/付全款]，不能与现金等其他方式交叉付款
                if (_listPayFlow != null && _listPayFlow.Count > 0)
                {
                    // A sale may carry only one YZF payment. A second one is refused before any
                    // request is made.
                    if (_listPayFlow.Exists(a => a.pay_way == "YZF"))
                    {
                        _needSpecial = false;
                        MessageBox.Show("本单已存在翼支付付款，不能再使用翼支付付款！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                //请求支付
                //获取唯一支付单号
                string FlowNo = Gfunc.GetFlowNo();
                //支付操作
                string PosOpState = "1";
                string origTradeNo = string.Empty;
                //获取支付金额
                decimal payAmount = BalancePayAmt - GetTotalPayedAmt();

                // A pay request uses PosOpState "1" with an empty original trade number. A failure
                // refreshes the totals the same way as a refund failure.
                short result = FunKeyyzf1(PosOpState, FlowNo, payAmount, origTradeNo);
                if (result != 1)
                {
                    CalcBalancePayAmt();
                    SetTotalAmt();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Runs one YZF exchange with the external program. It returns 0 when the amount is exactly
        /// zero (no exchange), -1 when the executable is missing or PayFlag reads "0", and 1
        /// otherwise. A negative amount is not stopped here.
        /// </summary>
        private short FunKeyyzf1(string PosOpState, string FlowNo, decimal PayAmt, string AliFlowNo)
        {
            string zfbIniFileName = Application.StartupPath + "\\Sissyzfpay.ini";
            string PayFlag = string.Empty;
            //参数
            if (PayAmt == 0)
            {
                ShowMessage("支付金额为0，无须交易！");
                ClearInput();
                return 0;
            }
            #region 删除临时文件
            // Deleting the old ini means a PayFlag left by an earlier run cannot be read back as
            // this run's result. A failed delete is only logged.
            try
            {
                if (File.Exists(zfbIniFileName))
                    File.Delete(zfbIniFileName);
            }
            catch (Exception)
            {
                Gfunc.WriteYZFStartEndLog("翼支付删除配置文件失败！");
            }
            #endregion
            #region 写入ini文件
            // Writes the request fields to section Sissyzfpay. PayAmt uses decimal.ToString, so
            // its format follows the current culture.
            SIIniFile.SetLocalSysParam("Sissyzfpay", "AppName", "eShop5", zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "DemoFlag", RetailGlobal.IsDemo ? "1" : "0", zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "CusName", RetailGlobal.BranchName, zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "BranchNo", RetailGlobal.BranchNo, zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "PosOpState", PosOpState, zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "FlowNo", FlowNo, zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "PayAmt", PayAmt.ToString(), zfbIniFileName);
            SIIniFile.SetLocalSysParam("Sissyzfpay", "yzfFlowNo", AliFlowNo, zfbIniFileName);  //原付款单号
            #endregion
            #region 提取翼支付服务程序
            //验证翼支付服务程序是否存在
            var fileFullName = Application.StartupPath + "\\Sissyzfpay.exe";
            // The executable is checked only after the ini is written, so a missing program
            // returns -1 and leaves the request file in place.
            if (!File.Exists(fileFullName))
            {
                ShowMessage("没有翼支付服务程序Sissyzfpay.exe！");
                Gfunc.WriteYZFStartEndLog("没有翼支付服务程序Sissyzfpay.exe！");
                ClearInput();
                return -1;
            }
            #endregion

            #region 【3】执行翼支付服务程序

            ShowMessage("正在等待翼支付交易，请稍等.....");

            string cmdLine = string.Empty;

            // The arguments are the serial, appid, key, cs, vafunc and jykey, joined with single
            // spaces in this fixed order and not quoted.
            cmdLine += RetailGlobal.KeySerial;
            cmdLine += " " + RetailGlobal.yzfpay_appid;
            cmdLine += " " + RetailGlobal.yzfpay_key;
            cmdLine += " " + RetailGlobal.yzfpay_cs;
            cmdLine += " " + RetailGlobal.vafunc;
            cmdLine += " " + RetailGlobal.jykey;
            Gfunc.WriteYZFStartEndLog("翼支付服务程序开始处理");
            //PosOpState == "0"退货，处理问题：退货时，退款金额进度条停止不动
            if (PosOpState == "0")
            {
                // For refunds, the process is started inside a delegate run with this.Invoke,
                // which puts it on the form's UI thread. Both paths block in WaitForExit until the
                // external program exits.
                EventHandler Handler = delegate
                {
                    ProcessStartInfo info = new ProcessStartInfo();
                    info.FileName = fileFullName;
                    info.Arguments = cmdLine;
                    Process process = new Process();
                    process.StartInfo = info;
                    _needSpecial = false;
                    process.Start();
                    process.WaitForExit();
                };
                this.Invoke(Handler);
            }
            else
            {
                ProcessStartInfo info = new ProcessStartInfo();
                info.FileName = fileFullName;
                info.Arguments = cmdLine;
                Process process = new Process();
                process.StartInfo = info;
                _needSpecial = false;
                process.Start();
                process.WaitForExit();
            }
            #endregion
            Gfunc.WriteYZFStartEndLog("翼支付服务程序结束处理");

            // PayFlag defaults to "0" when the program wrote none. Any other value counts as
            // success.
            PayFlag = SIIniFile.GetLocalSysParam("Sissyzfpay", "PayFlag", "0", zfbIniFileName);

            if (PayFlag == "0")
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                Gfunc.WriteYZFStartEndLog("翼支付付款时出现错误,支付失败!");
                return -1;
            }
            else
            {
                Gfunc.WriteYZFStartEndLog("翼支付付款,支付成功!");
                // Only on a sale is ReturnMemo copied into _otherPayMemo, and it defaults to "0"
                // when absent.
                if (CurSaleWay == PosSaleWay.Sale)
                {
                    _otherPayMemo = SIIniFile.GetLocalSysParam("Sissyzfpay", "ReturnMemo", "0", zfbIniFileName);
                }
                return 1;
            }
        }

        private void FunKeyWXF()
        {
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "微信付"), RetailGlobal.AppTitle);
                return;
            }
            FunKeyTOT("WXF");

        }

        /// <summary>
        /// 领购券余额查询
        /// </summary>
        public void FunKeyLGQ()
        {
            // Shows the member's coupon balance. It needs a server connection and a member already
            // entered, and opens the query dialog with VipInfo and the current sale lines.
            if (!RetailGlobal.IsConnectonServer)
            {
                MessageBox.Show("断网情况下无法查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            if (VipInfo.card_id.Trim() == "")
            {
                MessageBox.Show("必须先录入会员才能查看领购券信息", RetailGlobal.AppTitle);
                return;
            }
            FrmGWQAmtQuery frm = new FrmGWQAmtQuery(VipInfo,_listSaleFlow);
            frm.ShowDialog();
        }

        private void FunKeyGWQ()
        {
            FunKeyTOT("SHP");
        }
        /// <summary>
        /// 积分
        /// </summary>
        private void FunKeyScore()
        {
            FunKeyTOT("VIP");
        }
        /// <summary>
        /// Same steps as the scan-pay key, but pays the displayed total under stored-value code
        /// "SAV".
        /// </summary>
        private void FunKeyCSC()
        {
            if (RetailGlobal.IsStudyFlag)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#813"), "储值卡"), RetailGlobal.AppTitle);
                return;
            }
            SetPosState(PosOpState.PAY);
            this.CalcBalancePayAmt();
            bool bl = this.PosPayAmt("SAV", pl_lbTotalAmt_val.TryDec());
            if (bl)
            {
                ResetSaleState();
                _frmsale = 0;
            }
            SetPosState(PosOpState.PLU);
        }

        /// <summary>
        /// Always returns false.
        /// </summary>
        public bool PayWayForGua()
        {
            return false;
        }
        /// <summary>
        /// Lets the cashier pick another pay way in two dialogs. FrmPayWayMore chooses the way.
        /// FrmPayWay then gets the remaining due and the remaining part of _balanceAllPayAmt, for
        /// example 100 due with 40 paid passes 60. On OK its ReturnMoney is paid under the chosen
        /// key. Cancelling either dialog shows #0068 and clears the input.
        /// </summary>
        private void FunKeyFKF()
        {
            if (_posState != PosOpState.PAY)
            {
                ShowMessage(Language.GetString("#0022"));
                return;
            }
            FrmPayWayMore frmPayWayMore = new FrmPayWayMore("RMB", "A", false, "");

            _needSpecial = false;
            DialogResult result = frmPayWayMore.ShowDialog();
            if (result == DialogResult.OK && frmPayWayMore.SelectedItem != null)
            {
                FrmPayWay frmPayWay = new FrmPayWay(frmPayWayMore.SelectedItem.key, frmPayWayMore.SelectedItem.value, BalancePayAmt - GetTotalPayedAmt(), _balanceAllPayAmt - GetTotalPayedAmt(), "A", frmPayWayMore.SelectedItem.hiddenObj, false);
                _needSpecial = false;
                result = frmPayWay.ShowDialog();
                if (result == DialogResult.OK)
                {
                    if (!this.PosPayAmt(frmPayWayMore.SelectedItem.key, frmPayWay.ReturnMoney))
                    {
                        return;
                    }
                }
                else
                {
                    ShowMessage(Language.GetString("#0068"));
                    ClearInput();
                    return;
                }
            }
            else
            {
                ShowMessage(Language.GetString("#0068"));
                ClearInput();
                return;
            }
        }
        #endregion

        #endregion

    }
}
