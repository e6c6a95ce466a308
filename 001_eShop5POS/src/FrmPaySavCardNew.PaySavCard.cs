/*
 * Runs a stored-value card payment on the POS payment form, and also holds the form's card-number
 * entry, focus and face-lookup handlers. PaySavCard takes the card number given, or reads one from
 * the global card reader. It loads the member record, rejects cards that are foreign, not enabled
 * for stored value, out of date or not active, and fills the labels. It then hands over to
 * PayCard, which checks the amount against the amount due and the balance. PayCard then calls the
 * server to deduct the money behind a waiting box, logs each stage, and writes the outcome into
 * the ReSavCard passed by ref. CheckSavCardUse is an optional guard that PayCard calls just before
 * deducting.
 */
using eShop5POS.BLL.ThirdParty.FaceResolve;
using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.Device;
using eShop5POS.MODEL;
using eShop5POS.UI;
using FaceRecognition.Model;
using Newtonsoft.Json;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmPaySavCardNew : FrmBase
    {
        /// <summary>
        /// Returns true only when PayCard returns true. Every rejection shows a message box and
        /// returns false, and any exception thrown inside the try is reported the same way.
        /// </summary>
        public bool PaySavCard(SavPayState savState, decimal maxPayAmt, string cardNo, List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlow
            , decimal realMoney, int payNum, ref eShop5POS.MODEL.ReSavCard model, FrmMainNew frmMain = null)
        {
            // timer1 is halted while the payment is prepared; tbxCardnoBak_KeyDown turns it back
            // on when the hidden card box is empty.
            timer1.Enabled = false;
            timer1.Stop();
            // The same maximum amount fills both the label and the amount-box fields, so the
            // amount to pay starts out equal to the amount due.
            _lbMaxAmt_val = maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint);
            _lbMaxAmtMoney = maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint);
            _realMoney2 = maxPayAmt;
            _tbxAmt_val = maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint);
            _tbxAmtMoney = maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint);
            _realMoney = realMoney;
            _savPayState = savState;

            _lstSaleFlow = lstSaleFlow;
            // The caller's model is replaced at once, so a false return still leaves the caller
            // holding a fresh, empty ReSavCard rather than an old result.
            model = new eShop5POS.MODEL.ReSavCard();
            // isInit stays false unless the member record below passes every status check.
            isInit = false;

            string tCard = "";

            try
            {
                // A non-empty cardNo skips the hardware reader entirely.
                if (!string.IsNullOrEmpty(cardNo))
                {
                    tCard = cardNo;
                }
                else
                {

                    // With no reader configured, or with the placeholder Null device, no card can
                    // be read, so the payment stops here.
                    if (eShop5POS.RetailGlobal.CardReadWirter == null || eShop5POS.RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
                    {
                        MessageBox.Show(Language.GetString("#0441"), eShop5POS.RetailGlobal.AppTitle);
                        return false;
                    }
                    // The card id is read on a separate thread, and Join makes this method wait
                    // until that read finishes. If the read throws, the message is shown and tCard
                    // stays empty, which the check below turns into a false return.
                    Thread t = new Thread(
                                                delegate ()
                                                {
                                                    try
                                                    {
                                                        Application.DoEvents();
                                                        tCard = eShop5POS.RetailGlobal.CardReadWirter.GetCardId();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        MessageBox.Show(ex.Message, eShop5POS.RetailGlobal.AppTitle);
                                                    }
                                                }
                                            );

                    t.IsBackground = true;
                    t.Start();
                    t.Join();

                    if (string.IsNullOrEmpty(tCard))
                    {
                        return false;
                    }

                }

                // The member record may come back null, and then every check in the two blocks
                // below is skipped.
                EVMETOR.MODEL.t_rm_vip_info model2 = eShop5POS.Commen.CommonMethod.GetVipAllInfoOther(tCard, 2, "", false);

                if (model2 != null)
                {
                    // Branch "0000" is accepted at any store. For other foreign branches,
                    // PromptSave "1" only warns and goes on, "2" blocks the payment, and any other
                    // value lets the card through silently.
                    if (model2.branch_no != eShop5POS.RetailGlobal.BranchNo && model2.branch_no != "0000")
                    {
                        if (eShop5POS.RetailGlobal.PromptSave == "1")
                        {
                            MessageBox.Show("此卡非本门店会员", eShop5POS.RetailGlobal.AppTitle);
                        }
                        else if (eShop5POS.RetailGlobal.PromptSave == "2")
                        {
                            MessageBox.Show("此卡非本门店会员,不允许付款", eShop5POS.RetailGlobal.AppTitle);
                            CleanDisplay();
                            return false;
                        }
                    }
                    // saving_flag "0" marks a card that holds no stored value.
                    if (model2.saving_flag == "0")
                    {
                        MessageBox.Show("该卡没有储值功能", eShop5POS.RetailGlobal.AppTitle);
                        return false;
                    }

                    // The validity window is enforced only when both dates are set; if either date
                    // is null, the card passes this check.
                    if (model2.sav_end_date != null && model2.sav_start_date != null && (model2.sav_start_date > DateTime.Now || model2.sav_end_date < DateTime.Now))
                    {
                        MessageBox.Show("该卡不在储值有效期内", eShop5POS.RetailGlobal.AppTitle);
                        return false;
                    }

                    _lbRemainMoney = model2.residual_amt;
                }

                if (model2 != null)
                {
                    // Any status other than '0', or a use count of zero or less, rejects the card.
                    if (!model2.card_status.Equals('0') || model2.use_num <= 0)
                    {

                        // Unknown status codes keep the default text. Status '0' with use_num 0 is
                        // the one case that reports the use limit being exceeded instead of a
                        // status name.
                        string sstaffStatus = "无效";
                        switch (model2.card_status)
                        {
                            case '1':
                                sstaffStatus = "无效";
                                break;
                            case '2':
                                sstaffStatus = "挂失";
                                break;
                            case '3':
                                sstaffStatus = "作废";
                                break;
                            case '4':
                                sstaffStatus = "黑名单";
                                break;
                        }
                        if (model2.card_status.Equals('0') && model2.use_num <= 0)
                        {
                            sstaffStatus = "超过使用次数";
                        }
                        MessageBox.Show(string.Format(Language.GetString("#0115"), sstaffStatus), eShop5POS.RetailGlobal.AppTitle);
                        return false;
                    }
                    isInit = true;
                    lbName.Text = model2.vip_name;
                    lbId.Text = model2.social_id;

                    lbRemain.Text = model2.residual_amt;

                    // A balance of zero or less only warns here; PayCard's balance check later
                    // decides whether the payment can go ahead.
                    if (SIString.TryDec(model2.residual_amt) <= 0 && _savPayState == SavPayState.PayAmt)
                    {
                        MessageBox.Show("当前储值卡【余额】小于等于0！", eShop5POS.RetailGlobal.AppTitle);
                    }

                    // When the balance is below the amount due, the box shows the balance itself,
                    // unless SavecdPmpInsuffbal is set. In that case, and whenever the balance
                    // covers the amount, it shows the full-payment text.
                    if (SIString.TryDec(model2.residual_amt) < SIString.TryDec(_lbMaxAmt_val) && _savPayState == SavPayState.PayAmt)
                    {
                        if (RetailGlobal.SavecdPmpInsuffbal)
                        {
                            tbxAmt.Text = "默认付全款";
                        }
                        else
                        {
                            tbxAmt.Text = model2.residual_amt;
                        }

                    }
                    else
                    {
                        tbxAmt.Text = "默认付全款";
                    }



                    // card_id and card_flowno are kept in fields that PayCard and CheckSavCardUse
                    // read back through the SavCardId and SavCardNo properties.
                    _savCardId = model2.card_id;
                    _savCardNo = model2.card_flowno;
                    tbxCardNo.Text = SavCardNo;
                    _PayCardName = model2.vip_name;//获取真实储值卡名称

                    String date = Gfunc.GetFlowNo();
                }
                // maxPayAmt is passed as both the amount to pay and the amount due, so PayCard's
                // payAmt and specAmt match unless rounding to two decimals changes the first.
                Boolean bReturn = PayCard(savState, _savCardNo, tCard, model2.vip_name, model2.card_id, _lbRemainMoney, maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint), maxPayAmt.ToString(eShop5POS.RetailGlobal.PosSaleAmtPoint), ref model, frmMain);

                return bReturn;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, eShop5POS.RetailGlobal.AppTitle);
                return false;
            }

        }

        /// <summary>   会员储值卡消费结账. </summary>
        ///
        /// <param name="_savCardNo">    储值卡会员的卡号. </param>
        /// <param name="cardNo">        储值卡的卡号. </param>
        /// <param name="vip_name">      储值卡的付款的真实卡名称. </param>
        /// <param name="card_id">       储值卡付款的真实储值卡id. </param>
        /// <param name="lbRemainStr">   The lb remain object. </param>
        /// <param name="tbxAmtStr">     The TBX amt object. </param>
        /// <param name="lbMaxAmtStr">   应付金额. </param>
        /// <param name="model">         The model. </param>
        /// <param name="frmMain">       (Optional) The frm main. </param>
        private Boolean PayCard(SavPayState savState, string _savCardNo, string cardNo, string vip_name, string card_id, string lbRemainStr, string tbxAmtStr, string lbMaxAmtStr, ref eShop5POS.MODEL.ReSavCard model, FrmMainNew frmMain = null)
        {
            // Replaces the result object again, so only a successful path below fills it.
            model = new eShop5POS.MODEL.ReSavCard();
            // The deduction needs the server, so a failed connection test stops the payment before
            // anything is logged.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), eShop5POS.RetailGlobal.AppTitle);
                return false;
            }
            string password = "";


            decimal payAmt = 0.00m;


            decimal specAmt = 0.00m;
            decimal svpVipMoney = 0.00m;


            decimal upx = 0.00m;
            // If the balance text cannot be parsed, upx stays 0, and that makes the
            // minimum-balance limit below negative.
            decimal.TryParse(lbRemainStr, out upx);

            String sheetNo = Gfunc.GetFlowNo(); //储值卡结算的流水号.
            // When the main form is in customer-send mode with a flow number, that number replaces
            // the freshly generated one and goes to the server as the settlement sheet.
            if (frmMain != null && frmMain.CustSendFlowNo != "" && frmMain.IsCustSend == true)
            {
                sheetNo = frmMain.CustSendFlowNo;
            }



            // A non-numeric amount string makes double.Parse throw, which the catch at the end
            // turns into a message and a false return.
            String s1 = Math.Round(double.Parse(tbxAmtStr), 2).ToString();
            decimal.TryParse(s1, out payAmt);

            decimal.TryParse(lbMaxAmtStr, out specAmt);



            decimal SpecMoney2 = 0.00M;
            decimal SpecMoney3 = 0.00M;

            System.Data.DataTable dtSpec = new System.Data.DataTable();
            dtSpec.TableName = "t_rm_vip_specsav";
            dtSpec.Columns.Add("flow_id");
            dtSpec.Columns.Add("acc_num");
            dtSpec.Columns.Add("dec_num");
            dtSpec.Columns.Add("available_amt");
            #region 储值付款
            try
            {
                String mess = "";
                System.Data.DataTable dtVip = null;

                // All checks and the server deduction happen only in PayAmt mode. Any other state
                // jumps straight to the success block and fills the result from the form's fields
                // as they stand.
                if (_savPayState == SavPayState.PayAmt)
                {
                    // Paying more than the amount due is never allowed; for example, 30.00 against
                    // 25.00 due is refused.
                    if (payAmt > specAmt)
                    {
                        StringBuilder sbOver = new StringBuilder();
                        sbOver.AppendLine("现付金额不能大于应付金额。");
                        MessageBox.Show(sbOver.ToString(), RetailGlobal.AppTitle);
                        return false;
                    }

                    if (SpecMoney2 + SpecMoney3 > 0 && SpecMoney2 + SpecMoney3 + payAmt > specAmt)
                    {
                        StringBuilder sbTotalOver = new StringBuilder();
                        sbTotalOver.AppendLine("当前合计付款金额不能大于应付金额，其中：");
                        sbTotalOver.AppendFormat("通用储值支付金额{0}", payAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                        MessageBox.Show(sbTotalOver.ToString(), RetailGlobal.AppTitle);
                        return false;
                    }

                    // EnableSavFullMoney demands that the card pay exactly the amount due, with no
                    // partial card payments.
                    if (RetailGlobal.EnableSavFullMoney)
                    {
                        if (SpecMoney2 + SpecMoney3 > 0)
                        {
                            if (payAmt + SpecMoney2 + SpecMoney3 != specAmt)
                            {
                                StringBuilder sbTotalDiff = new StringBuilder();
                                sbTotalDiff.AppendLine("当前合计付款金额不等于应付金额，其中：");
                                sbTotalDiff.AppendFormat("通用储值支付金额{0}", payAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                                MessageBox.Show(sbTotalDiff.ToString(), RetailGlobal.AppTitle);
                                return false;
                            }
                        }
                        else if (payAmt != specAmt)
                        {
                            string grantCashierNo = RetailGlobal.CashierNo;
                            // PosCheckGrant must return 1 for the cashier's CardAdd right before a
                            // top-up is offered. After the top-up dialog, the card is reloaded
                            // through GetCardId and false is returned, so the cashier starts the
                            // payment again with the new balance.
                            if (RetailGlobal.SavecdPmpInsuffbal && Gfunc.PosCheckGrant(grantCashierNo, string.Empty, PosGrant.CardAdd, false) == 1)
                            {
                                if (MessageBox.Show("余额不足，是否跳转储值卡充值？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                                {
                                    FrmSavCardAdd frmCardAdd = new FrmSavCardAdd(SavCardId);
                                    frmCardAdd.ShowDialog();
                                    tbxCardNo.Text = SavCardId;
                                    GetCardId();
                                    return false;
                                }
                            }
                            StringBuilder sbDiff = new StringBuilder();
                            sbDiff.AppendLine("现付金额不等于应付金额。");
                            MessageBox.Show(sbDiff.ToString(), RetailGlobal.AppTitle);
                            return false;
                        }
                    }

                    // A card payment must be strictly positive.
                    if (SpecMoney2 + SpecMoney3 > 0)
                    {
                        if (payAmt < 0)
                        {
                            StringBuilder sbNegative = new StringBuilder();
                            sbNegative.AppendLine("现付金额不能是负数。");
                            MessageBox.Show(sbNegative.ToString(), RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    else if (payAmt <= 0)
                    {
                        StringBuilder sbZero = new StringBuilder();
                        sbZero.AppendLine("现付金额需大于零。");
                        MessageBox.Show(sbZero.ToString(), RetailGlobal.AppTitle);
                        return false;
                    }

                    if (SpecMoney2 + SpecMoney3 > 0)
                    {
                        decimal specMaxAmt = GetSpecMaxPayableAmt();
                        if (SpecMoney2 + SpecMoney3 > specMaxAmt)
                        {
                            StringBuilder sbSpecOver = new StringBuilder();
                            sbSpecOver.Append("当前专项/赠送储值合计付款金额大于可支付金额，其中：");
                            MessageBox.Show(sbSpecOver.ToString(), RetailGlobal.AppTitle);
                            return false;
                        }
                    }

                    // Tendered member info, when present, is turned into a table and its total in
                    // svpVipMoney. If that total equals RealMoney, it is replaced by RealMoney2.
                    if (_lstTendVipInfo != null && _lstTendVipInfo.Count > 0)
                    {
                        dtVip = GetDtTendVipInfo(ref svpVipMoney);
                        if (svpVipMoney == RealMoney)
                        {
                            svpVipMoney = RealMoney2;
                        }
                    }
                    // The server returns a non-empty message when this card has hit a spending
                    // limit at this branch; that message blocks the payment.
                    string sMes = RetailGlobal.ServerBll.IsLimit(_savCardNo, RetailGlobal.BranchNo, payAmt);
                    if (!string.IsNullOrEmpty(sMes))
                    {
                        MessageBox.Show(sMes, eShop5POS.RetailGlobal.AppTitle);
                        return false;
                    }

                    if (dtVip == null)
                    {
                        dtVip = new System.Data.DataTable();
                    }
                    dtVip.TableName = "t_rm_vip_info";
                    // The balance check applies only while the tendered member total is below
                    // RealMoney.
                    if (svpVipMoney < RealMoney)
                    {
                        // minAmt is the most the card can pay while keeping the configured minimum
                        // balance. For example, a balance of 100 with SaveMinAmt 10 gives 90, so
                        // paying 95 triggers the shortage handling below.
                        decimal minAmt = upx - RetailGlobal.SaveMinAmt;
                        // With SavNoMonyDel set, a shortage cancels the transaction once OK is
                        // clicked, and RetailGlobal.IsSavNoMony records that it was cancelled for
                        // lack of funds.
                        if (RetailGlobal.SavNoMonyDel)
                        {
                            if (payAmt > minAmt && MessageBox.Show("余额不足，将取消该笔交易", eShop5POS.RetailGlobal.AppTitle) == DialogResult.OK)
                            {
                                RetailGlobal.IsSavNoMony = true;
                                return false;
                            }
                        }
                        else if (payAmt > minAmt)
                        {
                            string cashierNo = RetailGlobal.CashierNo;
                            if (Gfunc.PosCheckGrant(cashierNo, string.Empty, PosGrant.CardAdd, false) == 1 && RetailGlobal.SavecdPmpInsuffbal
                                && MessageBox.Show("余额不足，是否跳转储值卡充值？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                            {
                                FrmSavCardAdd frmSavCardAdd = new FrmSavCardAdd(SavCardNo);
                                frmSavCardAdd.ShowDialog();
                                GetCardId();
                                return false;
                            }
                            // When neither tendered money nor any usable balance is left, the
                            // payment is refused outright.
                            if (svpVipMoney <= 0 && minAmt <= 0)
                            {
                                MessageBox.Show(string.Format(Language.GetString("#01172"), lbRemain.Text, RetailGlobal.SaveMinAmt), eShop5POS.RetailGlobal.AppTitle);
                                return false;
                            }
                            string text = string.Format(Language.GetString("#0117"), lbRemain.Text, RetailGlobal.SaveMinAmt);
                            DialogResult dialogResult = MessageBox.Show(text, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                            // Accepting the prompt lowers the payment to minAmt, for example from
                            // 95 to 90. If minAmt is zero or below, the payment becomes 0, which
                            // the positive-amount check right after this block then refuses.
                            if (dialogResult == DialogResult.Yes)
                            {
                                if (minAmt <= 0)
                                {
                                    payAmt = 0;
                                }
                                else
                                {
                                    payAmt = minAmt;
                                }
                                _tbxAmt_val = payAmt.ToString("0.00");
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }

                    // The positive-amount check is run again because the shortage handling above
                    // may have changed payAmt.
                    if (SpecMoney2 + SpecMoney3 > 0)
                    {
                        if (payAmt < 0)
                        {
                            StringBuilder sbNegative = new StringBuilder();
                            sbNegative.AppendLine("现付金额不能是负数。");
                            MessageBox.Show(sbNegative.ToString(), RetailGlobal.AppTitle);
                            return false;
                        }
                    }
                    else if (payAmt <= 0)
                    {
                        StringBuilder sbZero = new StringBuilder();
                        sbZero.AppendLine("现付金额需大于零。");
                        MessageBox.Show(sbZero.ToString(), RetailGlobal.AppTitle);
                        return false;
                    }

                    // These fields hold the final amounts; the success block copies them into the
                    // result, and the SvpMoney/SavMoney fields can be read from another instance
                    // of this form.
                    _svpMoney = svpVipMoney;
                    _savMoney = payAmt;
                    _specMoney = SpecMoney2;
                    _specMoneySend = SpecMoney3;

                    // A separate flow number groups the log lines of this one payment attempt. It
                    // is distinct from sheetNo, which goes to the server.
                    string savOperFlowno = Gfunc.GetFlowNo(false);

                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                    {
                        sheetNo = savOperFlowno,
                        operType = "SAV",
                        money = payAmt,
                        strMemo = "开始进行储值付款",
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });

                    // When SavPayUseOtherCard is on, the swiped card must match the card being
                    // charged before any money moves.
                    if (RetailGlobal.SavPayUseOtherCard && !CheckSavCardUse())
                    {
                        return false;
                    }

                    //记录储值卡核销流水.
                    if (RetailGlobal.SavPayBefore && frmMain != null)
                    {
                        eShop5POS.MODEL.t_rm_payflow payflow_bak = new eShop5POS.MODEL.t_rm_payflow();
                        payflow_bak.pay_way = "SAV";
                        payflow_bak.pay_name = "储值卡付款";
                        payflow_bak.coin_no = "RMB";
                        payflow_bak.coin_rate = 1;
                        payflow_bak.sale_amount = frmMain.SaleTotalAmt;
                        payflow_bak.pay_amount = payAmt;
                        payflow_bak.card_no = cardNo;
                        payflow_bak.card_id = card_id;
                        payflow_bak.pay_card = card_id;
                        payflow_bak.convert_amt = payAmt;
                        payflow_bak.sell_way = Convert.ToChar(frmMain.CurSaleWay);
                        payflow_bak.oper_id = RetailGlobal.CashierNo;
                        payflow_bak.oper_date = RetailGlobal.DefDateTime;
                        payflow_bak.voucher_no = "";
                        payflow_bak.memo = string.Format("储值卡付款{0}#{1} ", payAmt.ToString("0.00"), RetailGlobal.PayCardNum.ToString());
                        payflow_bak.vip_no = frmMain.VipInfo.card_flowno;
                        payflow_bak.pay_card_name = "储值卡付款";
                        payflow_bak.remainMoney = 0;
                        payflow_bak.upcert_flag = "1";
                        List<eShop5POS.MODEL.t_rm_payflow> list_payFlow_bak = null;
                        // The new row is appended to the list returned by Gfunc.Clone, not to
                        // frmMain.ListPayFlow itself.
                        list_payFlow_bak = (List<eShop5POS.MODEL.t_rm_payflow>)Gfunc.Clone(frmMain.ListPayFlow);
                        list_payFlow_bak.Add(payflow_bak);
                        RetailGlobal.Bll.SaveCAVData(list_payFlow_bak, frmMain.ListSaleFlow, savOperFlowno);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = savOperFlowno,
                            operType = "SAV",
                            money = payAmt,
                            strMemo = "储值卡核销数据保存成功！",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });
                    }

                    // RealPayCard is set from SavCardId, the id loaded when the card was read.
                    RealPayCard = SavCardId;

                    // The server deduction runs inside FrmWaitingBox, which is shown modally. The
                    // handler stores the remaining balance returned by the server in _RemainMoney
                    // and any error text in mess, both through the captured variables.
                    var fun = new EventHandler<EventArgs>((object obj, EventArgs args) =>
                    {
                        DataSet ds = new DataSet();
                        _RemainMoney = RetailGlobal.ServerBll.SavCardPlusAmt(RetailGlobal.BranchNo, card_id, cardNo, password, payAmt, RetailGlobal.IsVipSavPosNeedPwd, sheetNo, RetailGlobal.CashierNo, RetailGlobal.IsStudyFlag, ds, ref mess, _isSavePlan ? "前台小额储值" : "");
                    });

                    using (var wait = new FrmWaitingBox(fun, "正在付款，请稍后..."))
                    {
                        wait.ShowDialog(this);
                    }

                    // A non-empty mess means the server did not deduct, so the attempt is logged
                    // as failed and the message shown.
                    if (!string.IsNullOrEmpty(mess))
                    {
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = savOperFlowno,
                            operType = "SAV",
                            money = payAmt,
                            strMemo = "储值付款出现异常，未付款成功",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });

                        MessageBox.Show(mess, eShop5POS.RetailGlobal.AppTitle);
                        // An error that mentions the password opens a new payment form for the
                        // same card and amount due. If that form returns OK, its amounts are
                        // copied into the result and true is returned.
                        if (mess.Contains("密码"))
                        {
                            FrmPaySavCardNew card = new FrmPaySavCardNew(SavPayState.PayAmt, specAmt, cardNo, (eShop5POS.MODEL.t_rm_payflow)null, frmMain._listSaleFlow, frmMain.SaleTotalAmt, 0, frmMain, false);
                            DialogResult dr = card.ShowDialog();
                            if (dr == DialogResult.OK)
                            {
                                _savCardAmt = payAmt + svpVipMoney;
                                _isStore = true;
                                model.PayCardName = card.PayCardName;
                                model.RealPayCard = card.SavCardId;
                                model.SvpMoney = card._svpMoney;
                                model.SavMoney = card._savMoney;
                                model.RemainMoney = card.RealMoney;
                                model.SavCardAmt = card.SavCardAmt;
                                model.SavCardId = card.SavCardId;
                                model._lstTendVipInfo = null;
                                model.SpecMoneySend = 0;
                                model.SpecMoney = 0;
                                model._lstSpecSav = null;
                                return true;
                            }
                            return false;
                        }
                        return false;
                    }

                    // After a successful deduction, _realMoney2 holds the amount actually charged,
                    // which may be lower than the amount due after the shortage prompt.
                    _realMoney2 = payAmt;

                    RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                    {
                        sheetNo = savOperFlowno,
                        operType = "SAV",
                        money = payAmt,
                        strMemo = "储值付款成功",
                        operId = RetailGlobal.CashierNo,
                        itemNo = "",
                        salePrice = 0,
                        isGenFlowNo = false
                    });
                    _payStatic = false;
                    try
                    {
                        // The customer display is only told in PayAmt mode. A display error is
                        // logged, but it does not undo or fail the payment that has already gone
                        // through.
                        if (_savPayState == SavPayState.PayAmt && eShop5POS.RetailGlobal.DevOSDWriter != null)
                        {
                            eShop5POS.RetailGlobal.DevOSDWriter.Send(string.Format("会员卡操作付款，金额：{0:F2}", payAmt));
                        }
                    }
                    catch (Exception)
                    {
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = savOperFlowno,
                            operType = "SAV",
                            money = payAmt,
                            strMemo = "储值付款过程中叠加器出现异常",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });
                    }
                }

                // The total card amount adds the cash-value payment and the tendered member money
                // to the two other amounts.
                _savCardAmt = payAmt + svpVipMoney + SpecMoney2 + SpecMoney3;
                _isStore = true;
                // Setting DialogResult closes the form when it is shown modally, and reports OK to
                // whoever opened it.
                DialogResult = DialogResult.OK;
                model.PayCardName = vip_name;
                model.RealPayCard = card_id;
                model.SvpMoney = _svpMoney;
                model.SavMoney = _savMoney;
                model.RemainMoney = _RemainMoney;
                model.SavCardAmt = _savCardAmt;
                model.SavCardId = card_id;
                model._lstTendVipInfo = null;
                model.SpecMoneySend = 0;
                model.SpecMoney = 0;
                model._lstSpecSav = null;
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message.ToString(), RetailGlobal.AppTitle);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = Gfunc.GetFlowNo(false),
                    operType = "SAV",
                    money = payAmt,
                    strMemo = "储值付款出现异常：" + ex.Message.ToString(),
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });
                return false;
            }
            #endregion

        }

        /// <summary>
        /// The hidden box tbxCardnoBak collects swiped or scanned input. Text that is long enough
        /// is moved into tbxCardNo and processed through tbxCardNo_KeyDown with the same key event.
        /// </summary>
        private void tbxCardnoBak_KeyDown(object sender, KeyEventArgs e)
        {
            // An empty box turns timer1 back on, and any key press counts, not only Enter.
            if (tbxCardnoBak.Text.Trim() == "")
            {
                timer1.Enabled = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                // Input shorter than SavCardMinLen clears both boxes and warns the cashier. In
                // both cases timer1 is then turned off.
                if (tbxCardnoBak.Text.Trim().Length >= RetailGlobal.SavCardMinLen)
                {
                    tbxCardNo.Text = tbxCardnoBak.Text;
                    tbxCardnoBak.Text = "";
                    tbxCardNo_KeyDown(sender, e);
                    timer1.Enabled = false;
                }
                else
                {
                    tbxCardnoBak.Text = "";
                    tbxCardNo.Text = "";
                    MessageBox.Show("请输入有效长度的会员查询信息！", RetailGlobal.AppTitle);
                    timer1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// When keyboard entry is allowed and the visible box is enabled, focus goes there. When it
        /// is not allowed, focus goes to the hidden box and the get-card controls are shown. When
        /// keyboard entry is allowed but the box is disabled, nothing is focused.
        /// </summary>
        private void FrmPaySavCard_Shown(object sender, EventArgs e)
        {
            if (RetailGlobal.IsVipKeyInputSave && tbxCardNo.Enabled)
            {
                tbxCardNo.Focus();
            }
            else
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    tbxCardnoBak.Focus();
                    slGetCardNo.Visible = true;
                    lbGetCardNo.Visible = true;
                }
            }
        }

        /// <summary>
        /// Repeats the focus choice made when the form is shown, without changing the visibility of
        /// any control.
        /// </summary>
        private void slGetCardNo_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.IsVipKeyInputSave && tbxCardNo.Enabled)
            {
                tbxCardNo.Focus();
            }
            else
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    tbxCardnoBak.Focus();
                }
            }
        }

        /// <summary>
        /// Looks up a member by face. The capture window is sized and placed from this form, the
        /// face id is mapped to a card id on the server, and the member is shown through SetVipInfo
        /// only if CheckVipEnabledPay accepts it.
        /// </summary>
        private void GetStorePlayVipByFace()
        {
            FaceBase faceBase = FaceFactory.Register(FaceEnum.YXK);
            ExecuteResult result = faceBase.QueryFaceData(this.Size, this.Location);
            if (result.Success == false)
            {
                MessageBox.Show(result.Message, RetailGlobal.AppTitle);
                return;
            }

            // Data is cast to FaceData, which the code relies on whenever Success is true.
            FaceData faceData = (FaceData)result.Data;

            string cardId = RetailGlobal.ServerBll.FaceCardId(faceData.FaceID);
            if (string.IsNullOrEmpty(cardId))
            {
                MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                return;
            }

            // The same member lookup as the card path in PaySavCard, but the checks are done by
            // CheckVipEnabledPay, and the display is cleared on rejection.
            var vipInfo = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
            string vipError = string.Empty;
            if (!CheckVipEnabledPay(vipInfo, ref vipError))
            {
                MessageBox.Show(vipError, RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }
            SetVipInfo(vipInfo);
        }

        /// <summary>
        /// Returns false only when card checking is on and the swiped card id differs from the card
        /// being charged. When OpenSkCard is off, it always returns true.
        /// </summary>
        private Boolean CheckSavCardUse()
        {

            //刷储值卡会员后进行付款.
            if (OpenSkCard == true)
            {
                // Both ids are trimmed, so extra spaces around either value do not cause a
                // mismatch.
                String skCardId = SkCardId.Trim();
                if (skCardId != SavCardId.Trim())
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("【重要提醒】储值卡结算进行刷卡操作，刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，请重新刷卡！", skCardId, SavCardId.Trim()), RetailGlobal.AppTitle);

                    // On a mismatch, the member record loaded at swipe time is written to the
                    // error log so the card's state before settlement can be traced. A null record
                    // is logged as such.
                    EVMETOR.MODEL.t_rm_vip_info model2 = DbCardInfo;

                    Gfunc.WriteErrorLog(String.Format("【重要提醒】储值卡结算进行刷卡操作,刷卡读取的card_id:{0}和结账时的card_id:{1}不符合，停止交易.", skCardId, SavCardId.Trim()));

                    if (model2 == null)
                    {
                        Gfunc.WriteErrorLog(String.Format("【重要提醒】会员刷卡后的会员信息为空."));
                    }
                    else
                    {
                        String sResidlual_amt = model2.residual_amt;
                        String sVip_Name = model2.vip_name;
                        String sSocial_Id = model2.social_id;
                        String sCard_Id = model2.card_id;
                        String Card_FlowNo = model2.card_flowno;
                        Decimal ddNowAccNum = model2.now_acc_num;
                        Gfunc.WriteErrorLog(String.Format("【重要提醒】会员刷卡后的会员信息为.会员卡id为{0},卡号为{1},储值卡名称{2},结算前的储值卡余额{3},当前积分为{4}", sCard_Id, Card_FlowNo, sVip_Name, sResidlual_amt, ddNowAccNum));
                    }

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing, then lets the base form
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
