/*
 * Reverses a top-up on a stored-value member card: the operator identifies a member, picks one
 * earlier top-up row, enters the reversal amount and the cash-back amount, and confirms. Card
 * lookup (typed or scanned number, IC reader, on-screen keypad or face match) ends in SetVipInfo,
 * which fills the member panel, sets isInit and loads the reversible top-ups into dgvList. Ticking
 * a row fills both amount boxes and the payment method. SaveCardAmt then validates, refunds
 * through the chosen mobile channel if needed, writes the reversal to the server and then locally,
 * and prints a slip. The flow number is taken once from Gfunc.GetFlowNo and is only committed with
 * Gfunc.SetFlowNo after the database write has succeeded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using eShop5POS.Commen;
using eShop5POS.Common;
using eShop5POS.MODEL;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmNewSavCardReverse : Form
    {
        /// <summary>
        /// Card type of the member accepted by SetVipInfo; CleanDisplay empties it along with the
        /// other card fields.
        /// </summary>
        private string _cardType;
        /// <summary>
        /// Server card_id of the loaded member, exposed as CardId and passed to the server and
        /// local reversal writes as the card key.
        /// </summary>
        private string _cardId;
        /// <summary>
        /// Card number as shown to the operator (the member's card_flowno), read back through
        /// CardNo for messages, the slip and the writes.
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// Set to true only by SetVipInfo when it accepts a valid card. Every lookup path clears it
        /// first, so after a failed lookup SaveCardAmt looks the card up again and stops if it is
        /// still false.
        /// </summary>
        private bool isInit;
        /// <summary>
        /// Channel label filled after a SPAY refund from the channel the refund call reports; Print
        /// shows it instead of the list text when SPAY is the selected payment.
        /// </summary>
        private string _addPayName;
        /// <summary>
        /// 会员卡ID
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            get
            {
                // The stored card number is passed through SIString.ToDBC each time it is read, so
                // callers get the converted form and never the raw field.
                return SIString.ToDBC(_cardNo);
            }
        }
        /// <summary>
        /// 附加的充值支付方式名称
        /// </summary>
        public string AddPayName
        {
            get
            {
                return this._addPayName;
            }
            set
            {
                this._addPayName = value;
            }
        }      

        /// <summary>
        /// 储值类型集合（1：反冲，3：强制反冲）
        /// </summary>
        private string _card_typeSet = "";  

        /// <summary>
        /// 销售人
        /// </summary>
        private string _saleMan = "";

        /// <summary>
        /// 销售人名称
        /// </summary>
        private string _saleName = "";      

        /// <summary>
        /// 上次有效的反冲金额
        /// </summary>
        private string tempstr = "";

        /// <summary>
        /// Each construction increments the shared PayCardNum counter, whether or not a reversal is
        /// later saved.
        /// </summary>
        public FrmNewSavCardReverse()
        {
            this.InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            //每日储值卡反冲卡数量
            RetailGlobal.PayCardNum++;
        }

        /// <summary>
        /// 清除显示的数据
        /// </summary>
        private void CleanDisplay()
        {
            // Only the member panel, the card box and the card identity are cleared. The grid
            // rows, both amount boxes and the payment choice keep their values, and isInit is left
            // as the caller set it.
            lbRemain2.Text = string.Empty;
            lbName2.Text = string.Empty;
            lbId2.Text = string.Empty;
            tbxCardNo.Text = string.Empty;
            _cardId = string.Empty;
            _cardNo = string.Empty;
            _cardType = string.Empty;
            tbxCardNo.Focus();
        }
        /// <summary>
        /// 打印反冲单据
        /// </summary>
        /// <param name="branchNo">反冲门店</param>
        /// <param name="cardId">充值卡号</param>
        /// <param name="accAmt">充值金额</param>
        /// <param name="sendAmt">赠送金融</param>
        /// <param name="remAmt">反冲后余额</param>
        /// <param name="flowNo">反冲流水号</param>
        /// <param name="addAcc">指定积分</param>
        private void Print(string branchNo, string cardId, decimal accAmt, decimal sendAmt, decimal remAmt, string flowNo, decimal addAcc, decimal payAmt, bool isSpecSav, decimal specAccNum, string specCheckFlag, string specCheckItems)
        {
            // Builds the slip as a list of text lines. The branch, member, card, amount, time and
            // payment lines come first, and for special-purpose top-ups a wrapped item line and a
            // remaining-balance line follow. The list is then sent to one of two printer paths.
            List<string> printList = new List<string>();
            printList.Add("储值卡反冲");
            string branch = "分店:   " + branchNo;

            // The branch name is appended to the branch number only when the PrtVipSavBranch
            // setting is on.
            if (RetailGlobal.PrtVipSavBranch)
            {
                string branchName = RetailGlobal.BranchName;
                branch += string.Format("  {0} ", branchName);
            }
            string cardID = "会员卡号:   " + cardId.ToString();
            // The member row is read again from the server, and without a row the name and mobile
            // are printed empty.
            DataTable dtVipInfo = RetailGlobal.ServerBll.GetListVipCard(cardId.ToString(), 2, "", false, false);
            // Without a member row the name and phone lines still print, with an empty value.
            bool hasVip = dtVipInfo != null && dtVipInfo.Rows.Count > 0;
            string vipname = "会员姓名：  " + (hasVip ? dtVipInfo.Rows[0]["vip_name"].ToString() : string.Empty);
            string vipmobile1 = "会员电话：  " + (hasVip ? dtVipInfo.Rows[0]["mobile"].ToString() : string.Empty);
            if (hasVip && RetailGlobal.IsVipMobileProtect)
            {
                // Masking keeps the first (length-4)/2 characters, inserts four asterisks and then
                // resumes at the original index equal to the new length. For the 11-digit
                // "12345678901": (11-4)/2 = 3 gives "123", plus "****" gives length 7, plus
                // Substring(7) "8901" gives "123****8901". Numbers shorter than 11 characters
                // print unmasked.
                if (dtVipInfo.Rows[0]["mobile"].ToString().Length >= 11)
                {
                    string s = dtVipInfo.Rows[0]["mobile"].ToString();
                    s = dtVipInfo.Rows[0]["mobile"].ToString().Substring(0, (dtVipInfo.Rows[0]["mobile"].ToString().Length - 4) / 2);
                    s = s + "****";
                    s = s + dtVipInfo.Rows[0]["mobile"].ToString().Substring(s.Length);
                    vipmobile1 = "会员电话：  " + s;
                }
            }
            // Amounts print as absolute values. SaveCardAmt has already made payAmt negative
            // before printing, so a cash-back of -50 prints as 50 in the PosSaleAmtPoint format.
            string s1 = Math.Abs(accAmt).ToString(RetailGlobal.PosSaleAmtPoint);
            string prtAmt =  "反冲金额:   " + s1;
            string prt1Amt = "实退金额:   " + (Math.Abs(payAmt)).ToString(RetailGlobal.PosSaleAmtPoint);
            string residual = "卡内余额:   " + remAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            string optime = "反冲时间:   " + DateTime.Now;
            // The payment line uses the list item's Key (its display text). For SPAY it uses
            // AddPayName, which the SPAY refund branch sets to the actual channel or to an empty
            // string.
            string paymode = "反冲付款方式:   " + ((cbPayName.SelectedItem as ListItem).Key).ToString();
            if ((cbPayName.SelectedItem as ListItem).Value.ToString().Trim() == "SPAY")
            {
                paymode = "反冲付款方式:   " + AddPayName;
            }

            printList.Add(branch);
            printList.Add(vipname);
            printList.Add(vipmobile1);
            printList.Add(cardID);
            printList.Add(prtAmt);
            printList.Add(prt1Amt);
            printList.Add(residual);
            printList.Add(optime);
            printList.Add(paymode);

            if (isSpecSav)
            {
                // The first item line leaves PrtLen-18 bytes for the names, and later lines get
                // the full PrtLen. Byte length is measured with Encoding.Default, so wide
                // characters use more of the budget than ASCII. For example, with PrtLen 32 the
                // first line takes up to 14 bytes of names.
                int len = RetailGlobal.PrtLen - 18;
                string itemsName = GetSpecCheckItemsName(specCheckFlag, specCheckItems);
                int tempLen = Encoding.Default.GetBytes(itemsName).Length;
                if (tempLen <= len)
                {
                    printList.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), itemsName));
                }
                else
                {
                    int lens = 0;
                    // lens receives how many characters went onto the first line, so the rest of
                    // the names continues from that index.
                    printList.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), SubStringByByteLength(itemsName, len, ref lens)));
                    string ss = itemsName.Substring(lens);
                    len = RetailGlobal.PrtLen;
                    // Cuts the remaining names into PrtLen-byte pieces until the tail fits on one
                    // line. Each pass shortens ss by lens characters taken from the same call.
                    while (true)
                    {
                        tempLen = Encoding.Default.GetBytes(ss).Length;
                        if (tempLen <= len)
                        {
                            printList.Add(ss);
                            break;
                        }
                        else
                        {
                            printList.Add(SubStringByByteLength(ss, len, ref lens));
                            ss = ss.Substring(lens);
                        }
                    }
                }

                // The printed special balance is the row's available amount minus the reversal.
                // Here specAccNum is avai_amt, so an avai_amt of 100 with a reversal of 30 prints
                // 70.
                printList.Add("专项余额:   " + (Math.Abs(specAccNum) - Math.Abs(accAmt)).ToString(RetailGlobal.PosSaleAmtPoint));
            }

            // A PC-balance device that implements the printer interface prints the list itself
            // when a printer name is set. Otherwise the POS printer is opened, the buffer is
            // cleared, a header is added, the lines are queued and sent, and the printer is
            // closed, in that order.
            BalanceBase bll = BalanceFatory.GetBll(BalanceFatory.Balance);
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && bll != null && bll._isPCBalance)
            {
                ((IPCPrinterCashDrawerBase)bll).VipPrint(printList);
            }
            else
            {
                RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                Gfunc.ListWinPrtStrClear();
                Gfunc.PrintHeader(string.Empty, false);
                Gfunc.PrintAtOnce(printList);
                Gfunc.SendToPrint(true);
                RetailGlobal.PosPrinter.ClosePrinter();
            }

        }
        /// <summary>
        /// 会员信息的处理并显示
        /// </summary>
        /// <param name="vip"></param>
        private void SetVipInfo(t_rm_vip_info vip)
        {
            // A null member shows message #0112 and clears the panel, leaving isInit false so that
            // SaveCardAmt cannot go on.
            if (vip == null)
            {
                lbInfo.Text = Language.GetString("#0112");
                CleanDisplay();
            }
            else if (vip.card_status != '0' || vip.use_num <= 0)
            {
                string info = "无效";
                // Status '0' is the only accepted status. Codes 1 to 4 choose a reason word, and
                // any other code keeps the default "无效".
                switch (vip.card_status)
                {
                    case '1': info = "无效"; break;
                    case '2': info = "挂失"; break;
                    case '3': info = "作废"; break;
                    case '4': info = "黑名单"; break;
                }
                // A card with a good status but a use_num of zero or less gets the use-count
                // reason, which overrides the status reason.
                if (vip.card_status == '0' && vip.use_num <= 0) info = "超过使用次数";
                lbInfo.Text = string.Format(Language.GetString("#0115"), info);
                CleanDisplay();
            }
            else
            {
                // From here on the card counts as loaded. isInit, _cardId, _cardNo and _cardType
                // are the state that SaveCardAmt and the CardId and CardNo properties depend on.
                isInit = true;
                lbRemain2.Text = vip.residual_amt;
                lbName2.Text = vip.vip_name;
                lbId2.Text = vip.social_id;
                lbInfo.Text = "此卡号有效";
                tbxCardNo.Text = vip.card_flowno;
                _cardId = vip.card_id;
                _cardNo = vip.card_flowno;
                _cardType = vip.card_type;

                // 判断是否使用账户控制金额
                if (vip.acc_flag.ToString().Trim() == "1" && (vip.vip_start_date < DateTime.Now && vip.vip_end_date > DateTime.Now))
                {
                    // lblaccflag holds "1" only when acc_flag is 1 and the current time lies
                    // strictly between the member's start and end dates. SaveCardAmt resets it to
                    // "0" after a successful reversal.
                    lblaccflag.Text = "1";
                }
                else
                {
                    lblaccflag.Text = "0";
                }               
                tbxSavAmt.Focus();
                // When an amount is already typed, the Leave check runs again so that the amount
                // is revalidated and copied into the cash-back box for the newly loaded card.
                if (SIString.TryDec(this.tbxSavAmt.Text) != 0)
                {
                    tbxSavAmt_Leave(null, null);
                }

                // An empty credential type, or the Other value, keeps the generic label. Any other
                // type shows its enum alias spaced by StringFill, and the label is left unchanged
                // if no alias is found.
                if (string.IsNullOrWhiteSpace(vip.vip_credentials) ||
                    vip.vip_credentials == CoreEnum.VipCredentials.Other.ToString("d"))
                {
                    this.label4.Text = "证 件 号：";
                }
                else
                {
                    string str = CommonMethod.GetEnumAliasName<CoreEnum.VipCredentials>(Convert.ToInt32(vip.vip_credentials));
                    if (!string.IsNullOrEmpty(str))
                    {
                        this.label4.Text = StringFill(str);
                    }
                }

                // The grid is reloaded for each accepted card, so a tick from an earlier card
                // cannot carry over. It is not reloaded when the server is offline.
                GetReversibleSavList(vip.card_id);
            }
        }

        /// <summary>
        /// 获取可反冲储值卡充值流水单列表
        /// 获取条件：
        /// 1、单据为正数储值金额
        /// 2、单据中包含储值金额
        /// </summary>
        /// <param name="cardId"></param>
        private void GetReversibleSavList(string cardId)
        {
            // When offline the method returns before touching the grid, so whatever rows it
            // already showed stay in place.
            if (!RetailGlobal.IsConnectonServer)//未连线不显示
            {
                return;
            }
            DataTable dt = RetailGlobal.ServerBll.GetReversibleSavList(cardId);

            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    // One vendor-named label in pay_name is rewritten to the generic scan-pay text
                    // "扫码付", which matches the SPAY entry added to the payment list on load.
                    if (row["pay_name"] != null && row["pay_name"] != DBNull.Value && row["pay_name"].ToString().Contains("思迅Pay"))
                    {
                        row["pay_name"] = row["pay_name"].ToString().Replace("思迅Pay", "扫码付");
                    }
                }
            }

            // A null table empties the grid, while an empty table still goes through the
            // projection and shows no rows.
            if (dt == null)
            {
                dgvList.DataSource = null;
                return;
            }

            // The added tick column defaults to "0", matching the chk_item column's FalseValue, so
            // that rows start unticked and "1" means ticked.
            DataColumn dc = new DataColumn("chk_item", typeof(string));
            dc.DefaultValue = "0";
            dt.Columns.Add(dc);

            string[] identifiers = new[] { "chk_item", "flow_no", "consum_amt", "real_amt", "pay_way", "pay_name", "ope_date",
                "specsav_flag", "specsav_desc", "other", "oper_des", "card_id", "avai_amt", "check_flag", "check_items", };

            // The server table is copied and projected to a fixed column list, so each of these
            // names has to exist in the returned table. The grid's bound columns match these names
            // by DataPropertyName.
            dgvList.DataSource = new DataView(dt.Copy(), string.Empty, string.Empty, DataViewRowState.CurrentRows).ToTable(false, identifiers);
        }

        /// <summary>
        /// 按 Enter ，跳到下一个输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmSavCardReverse_KeyDown(object sender, KeyEventArgs e)
        {
            // Keyboard routing for the form: F1 reads the IC card, Enter moves through card,
            // reversal amount, cash-back amount and payment and then saves, F2 validates and
            // confirms, and F12 starts face lookup. The same body appears in
            // FrmNewSavCardReverse_KeyDown.
            if (e.KeyCode == Keys.F1)//IC读卡
            {
                CardNoInput();
                return;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.tbxCardNo.Focused)
                {
                    if (rbnCardNo2.Checked)
                    {
                        string msg = string.Empty;
                        if (!WeChatStoreHelper.WeiXinGetCardNo(this.tbxCardNo.Text.Trim(), ref msg))
                        {
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            this.tbxCardNo.Text = "";
                            return;
                        }
                        this.tbxCardNo.Text = msg;
                    }
                    GetCardId();
                    return;
                }
                else if (this.tbxSavAmt.Focused)
                {
                    this.tbxAmt.Text = this.tbxSavAmt.Text;
                    this.tbxAmt.Focus();
                    return;
                }
                else if (this.tbxAmt.Focused)
                {
                    cbPayName.Focus();
                    return;
                }
                else if (this.cbPayName.Focused)
                {
                    btnOk.Focus();
                    SaveCardAmt();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                tbxSavAmt_Leave(null, null);
                btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F12)
            {
                btnGetFaceId_Click(null, null);
            }
        }
        /// <summary>
        /// 1.读取会员卡信息 
        /// 2.填充会员资料、卡储值资料
        /// </summary>
        private void GetCardId()
        {
            // Clearing isInit first means that any failed path below leaves the form in the "no
            // card" state.
            isInit = false;
            string cardNo = tbxCardNo.Text.Trim();
            // The typed text is normalised by CommonMethod.GetCardNo before the lookup, and an
            // empty result stops with message #0362.
            cardNo = CommonMethod.GetCardNo(cardNo);
            if (cardNo.Trim() == "")
            {
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                CleanDisplay();
            }
            else
            {
                // The server card list is tried first. Only if it returns no rows does the lookup
                // fall back to GetVipInfoOther.
                DataTable dt = RetailGlobal.ServerBll.GetListVipCard(cardNo, 2, "", false, false);

                if (dt != null && dt.Rows.Count > 0)
                {
                    //此卡存在同名卡，则需要选择打开哪个会员卡                    
                    if (dt.Rows.Count > 1)
                    {
                        // With several matching cards, a single row from GetSingleVipCard is used
                        // directly when IsVipJZFirst is on. Otherwise the operator chooses in
                        // FrmVipSelect, and cancelling clears the card box and stops.
                        DataTable dt2 = RetailGlobal.ServerBll.GetSingleVipCard(cardNo, 2, "");
                        if (dt2 != null && dt2.Rows.Count == 1 && RetailGlobal.IsVipJZFirst == true)
                        {
                            cardNo = dt2.Rows[0]["card_id"].ToString();
                        }
                        else
                        {
                            FrmVipSelect vs = new FrmVipSelect(dt, true);
                            DialogResult dr = vs.ShowDialog();
                            if (dr == DialogResult.OK)
                            {
                                cardNo = vs.CardNo;
                            }
                            else
                            {
                                tbxCardNo.Text = "";
                                tbxCardNo.Focus();
                                return;
                            }
                        }

                    }
                    else
                    {
                        cardNo = dt.Rows[0]["card_id"].ToString();
                    }

                    // cardNo now holds the chosen card_id, which is used to pick the row out of
                    // dt.
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardNo, dt, true, true);
                    SetVipInfo(vipInfo);
                }
                else
                {
                    // The fallback path applies the stored-value checks that the server-list path
                    // does not: saving_flag "0" is refused, and so are dates outside the
                    // stored-value period.
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfoOther(cardNo, 2, "", true);

                    if (vipInfo != null)
                    {
                        if (vipInfo.saving_flag == "0")
                        {
                            MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }

                        // TimeSpan.Days truncates toward zero, so the check only fails once a
                        // whole day has passed. An end date 12 hours before DefDateTime gives Days
                        // 0 and passes, while 30 hours before gives -1 and is refused. A start
                        // date 30 hours after DefDateTime gives 1 and is refused.
                        if (vipInfo.sav_end_date != null && vipInfo.sav_start_date != null
                            && ((vipInfo.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0 || (vipInfo.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0))
                        {
                            MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }
                        SetVipInfo(vipInfo);
                    }
                    else
                    {
                        MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                        this.CleanDisplay();
                    }
                }
            }
        }

        /// <summary>
        /// 会员储值储值金额
        /// </summary>
        private void SaveCardAmt()
        {
            // A card that was typed but never confirmed with Enter is looked up here. If the
            // lookup fails, isInit stays false and the save stops without further messages.
            if (!isInit)
            {
                this.GetCardId();
            }

            if (!isInit) return;

            if (string.IsNullOrEmpty(this.tbxSavAmt.Text.Trim()))
            {
                MessageBox.Show("请输入反冲金额!", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.tbxAmt.Text.Trim()))
            {
                MessageBox.Show("请输入实退金额!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }
            if (!CommonMethod.IsDigit(this.tbxSavAmt.Text.Trim()))
            {
                MessageBox.Show("反冲金额输入错误!", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }
            if (!CommonMethod.IsDigit(this.tbxAmt.Text.Trim()))
            {
                MessageBox.Show("实退金额输入错误!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }
            // When no memo is selected, the first entry is chosen and the save stops, so the
            // operator has to confirm a second time.
            if (string.IsNullOrEmpty(this.cmbMemo.Text.Trim()) || this.cmbMemo.SelectedIndex < 0)
            {
                this.cmbMemo.SelectedIndex = 0;
                return;
            }

            // The salesperson number is parsed from the bracketed text in txtSaleMan and falls
            // back to "9999".
            string saleManNo = GetSaleMan();

            decimal inputZfbVipAmt = 0M;
            decimal inputFactSavAmt = Convert.ToDecimal(this.tbxSavAmt.Text);
            decimal zfbOrWxfPayAmt = Convert.ToDecimal(this.tbxAmt.Text);

            // The question is asked whenever the two amounts differ, even before the negative
            // checks below; answering No stops the save.
            if (inputFactSavAmt != zfbOrWxfPayAmt && MessageBox.Show("反冲金额不等于实退金额，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }            

            if (inputFactSavAmt < 0)
            {
                MessageBox.Show("储值卡反冲：反冲金额不能为负数！", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }
            // A negative cash-back amount is refused here, although the focus goes back to the
            // reversal box.
            if (zfbOrWxfPayAmt < 0)
            {
                MessageBox.Show("储值卡反冲：实退金额不能为负数！", RetailGlobal.AppTitle);
                tbxSavAmt.SelectAll();
                tbxSavAmt.Focus();
                return;
            }
            inputFactSavAmt = Convert.ToDecimal(this.tbxSavAmt.Text.Trim());
            zfbOrWxfPayAmt = Convert.ToDecimal(this.tbxAmt.Text.Trim());
            // The current balance comes from the label text that SetVipInfo filled, not from a
            // fresh server read.
            inputZfbVipAmt = Convert.ToDecimal(this.lbRemain2.Text);
            string payWay = (cbPayName.SelectedItem as ListItem).Value;
            decimal _ySpecSavAmt = 0M;
            bool _isSpecSav = false;
            bool _addSpecAccNum = false;
            string voucherNo = string.Empty;
            decimal xfk_residual_amt = 0M;
            string other = string.Empty;
            string checkFlag = string.Empty;
            string checkItems = string.Empty;
            string consumPayWay = string.Empty;
            decimal realAmt = 0M;
            //验证信息

            foreach (DataGridViewRow dr in dgvList.Rows)
            {
                // Takes the first ticked row. Because CellContentClick keeps at most one tick,
                // this is the row the operator chose. With no tick, every value below keeps its
                // empty or zero default.
                if ("1".Equals(dr.Cells["chk_item"].Value))
                {
                    _addSpecAccNum = true;
                    _isSpecSav = "1".Equals(dr.Cells["specsav_flag"].Value);
                    voucherNo = SIString.TryStr(dr.Cells["flow_no"].Value);
                    xfk_residual_amt = SIString.TryDec(dr.Cells["avai_amt"].Value);
                    other = SIString.TryStr(dr.Cells["other"].Value);
                    checkFlag = SIString.TryStr(dr.Cells["check_flag"].Value);
                    checkItems = SIString.TryStr(dr.Cells["check_items"].Value);
                    consumPayWay = SIString.TryStr(dr.Cells["pay_way"].Value);
                    realAmt = SIString.TryDec(dr.Cells["real_amt"].Value);
                    break;
                }
            }

            //验证移动支付反冲是否是同储值时的支付方式及金额
            if ("ZFB/WXF/SPAY".Contains(payWay))//是否是移动支付类型
            {
                // Mobile refunds with a chosen top-up row must go back through the channel that
                // was used for the top-up. Scan-pay codes (SPY, SWX, SZF, SUP) require SPAY, and
                // WXF or ZFB require the same code. The cash-back amount must also equal the row's
                // real_amt.
                if (_addSpecAccNum)//反冲储值流水
                {
                    if (("SPY/SWX/SZF/SUP".Contains(consumPayWay) && !"SPAY".Equals(payWay))
                        || ("WXF/ZFB".Contains(consumPayWay) && !consumPayWay.Equals(payWay)))
                    {
                        MessageBox.Show("移动支付反冲付款方式必须与充值付款方式一致!", RetailGlobal.AppTitle);
                        return;
                    }
                    if (realAmt != zfbOrWxfPayAmt)
                    {
                        MessageBox.Show("移动支付反冲实退金额必须与充值实付金额一致!", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            // Mobile refunds need the top-up's order number from the row's other column. With no
            // ticked row, other is empty, so a mobile payment is refused and a cash method has to
            // be chosen.
            if (string.IsNullOrEmpty(other) && "ZFB/WXF/SPAY".Contains(payWay))
            {
                MessageBox.Show("移动支付交易订单号缺失，请选择人民币付款方式!", RetailGlobal.AppTitle);
                return;
            }

            decimal specAccNum = 0M;
            // Ordinary and special-purpose top-ups are checked differently. Ordinary ones go into
            // specAccNum as a negative amount, while special-purpose ones go into _ySpecSavAmt and
            // leave specAccNum at 0.
            if (!_isSpecSav)
            {
                // inputZfbVipAmt becomes the balance after the reversal. For example, a balance of
                // 200 with a reversal of 50 gives 150, and a negative result is refused. This
                // value is later encoded into zfbNum and printed as the remaining balance.
                inputZfbVipAmt -= Convert.ToDecimal(this.tbxSavAmt.Text);
                if (inputZfbVipAmt < 0)
                {
                    MessageBox.Show("反冲金额不能大于卡内余额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }
                // The row's available amount only caps ordinary reversals when it is positive.
                // With no ticked row it is 0, so only the card-balance check applies.
                if (xfk_residual_amt > 0 && inputFactSavAmt > xfk_residual_amt)
                {
                    MessageBox.Show("反冲金额不能大于充值金额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }
                specAccNum -= inputFactSavAmt;
            }
            else
            {
                // Special-purpose reversals are capped by the row's available amount and not by
                // the card balance.
                if (inputFactSavAmt > xfk_residual_amt)
                {
                    MessageBox.Show("反冲金额不能大于专项储值可用余额！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }
                _ySpecSavAmt = inputFactSavAmt * -1;
            }

            // The post-reversal balance is scaled by 10000 before Gfunc.Encrypt, and the result is
            // sent to the server write as its residual argument. For special-purpose rows the
            // balance is not reduced first.
            string zfbNum = Gfunc.Encrypt((inputZfbVipAmt * 10000).ToString());
            // The flow number is taken now and used for the refund calls, the writes and the slip.
            // It is only committed by Gfunc.SetFlowNo after the writes succeed.
            string flowNo = Gfunc.GetFlowNo();
            // In study mode the save returns here, after all validation and before any payment or
            // database write.
            if (RetailGlobal.IsStudyFlag)
            {
                return;
            }
            else
            {
                // Under IsVipSavAmtEqual, differing amounts are accepted only if they equal the
                // ticked rows' totals. For example, with a ticked row of consum 100 and real 90,
                // entering 100 and 90 passes, but entering 100 and 80 is refused.
                if (RetailGlobal.IsVipSavAmtEqual)
                {
                    decimal reAmt = 0M, trueAmt = 0M;
                    int i;
                    for (i = 0; i < dgvList.Rows.Count; i++)
                    {
                        if (SIString.TryStr(dgvList.Rows[i].Cells["chk_item"].Value) == "1")
                        {
                            reAmt += SIString.TryDec(dgvList.Rows[i].Cells["consum_amt"].Value);
                            trueAmt += SIString.TryDec(dgvList.Rows[i].Cells["real_amt"].Value);
                        }
                    }

                    if ((SIString.TryDec(this.tbxSavAmt.Text) != SIString.TryDec(this.tbxAmt.Text))
                        && (reAmt != SIString.TryDec(this.tbxSavAmt.Text)
                        || trueAmt != SIString.TryDec(this.tbxAmt.Text)))
                    {
                        MessageBox.Show("反冲金额与实退金额必须相等！", RetailGlobal.AppTitle);
                        return;
                    }
                }

                // A zero reversal is refused only at this point, after the grid totals check.
                if (inputFactSavAmt == 0)
                {
                    MessageBox.Show("反冲金额不能等于0！", RetailGlobal.AppTitle);
                    tbxSavAmt.SelectAll();
                    tbxSavAmt.Focus();
                    return;
                }

                //是否要判断权限
                if (RetailGlobal.Saving_grant_set == "1")
                {
                    //总部或总部自动属连锁模式
                    if (new string[] { "1", "8" }.Contains(RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo))
                        || (RetailGlobal.Bll.GetSystemVarValue("is_selfsup_grant") == "1" &&
                        RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo) == "3"))
                    {
                        // When Saving_grant_set is "1" and the branch trade type is 1 or 8 (or 3
                        // with is_selfsup_grant on), the server must return at least one grant row
                        // for this branch.
                        DataTable dt = RetailGlobal.ServerBll.GetSavingGrant(RetailGlobal.BranchNo);
                        if (dt.Rows.Count <= 0)
                        {
                            MessageBox.Show("没有设置储值卡充值权限，请在总部[会员管理——储值业务——储值授权]进行设置！", RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }

                // This confirmation shows CardId (the internal id), while later messages show
                // CardNo.
                DialogResult dr = MessageBox.Show(string.Format("现为卡号：{0} 反冲金额：{1} \n确定要反冲吗？", this.CardId, inputFactSavAmt), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);

                if (dr == DialogResult.Cancel)
                {
                    return;
                }

                try
                {
                    // The memo stored is the selected index as text, joined with the refund reply
                    // memo1 using '#' in the server write.
                    string memo = cmbMemo.SelectedIndex.ToString().Trim();
                    string memo1 = "";

                    // Refunds and the server write are attempted only when the server connection
                    // test passes. Otherwise the form reports a network failure and nothing is
                    // refunded.
                    if (RetailGlobal.ServerBll.TestConnection())//在线状态查余额
                    {
                        decimal top_num = 0;
                        // If the vip_save_toplimit setting is missing or not numeric, it becomes
                        // 0, which means no per-operation limit.
                        if (!decimal.TryParse(RetailGlobal.Bll.GetSystemVarValue("vip_save_toplimit"), out top_num))
                        {
                            top_num = 0;
                        }
                        decimal vip_zfv_num = 0;
                        vip_zfv_num = Convert.ToDecimal(lbRemain2.Text);
                        decimal inputVipNum = 0;
                        inputVipNum = SIString.TryDec(tbxSavAmt.Text);
                        decimal newaddvip_num = 0;
                        // The balance plus the reversal amount is tested against zero; because the
                        // amount is non-negative by now, only a negative displayed balance can
                        // fail this check.
                        newaddvip_num = vip_zfv_num + inputVipNum;
                        if (top_num > 0 && inputVipNum > top_num)
                        {
                            MessageBox.Show(string.Format("会员{0}反冲金额不能大于储值卡单次充值上限 {1} !", this.CardId, top_num), RetailGlobal.AppTitle);
                            return;
                        }
                        if (newaddvip_num < 0)
                        {
                            MessageBox.Show(string.Format("会员{0}反冲后余额小于0 ，不能进行反冲!", this.CardId), RetailGlobal.AppTitle);
                            return;
                        }
                        // The operator must accept the list of side effects (gifts, vouchers,
                        // points, rebates) before any money moves; answering No stops with nothing
                        // refunded.
                        if (MessageBox.Show("重要提示：\n\n1，通用储值分期赠送金额将不会自动退还；\n2，专项储值赠送金额可自动退还；\n3，赠送礼券（券包）如会员已使用则不会自动退还，反之，终止礼券；\n4，赠送积分将不会自动退还；\n5，如果存在未执行的返利，将会自动终止。\n\n是否继续反冲？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                        {
                            return;
                        }
                        //收款方式判断
                        if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB")
                        {
                            // For ZFB, a version other than "1.0" refunds directly. The required
                            // parameters depend on alipay_UseAuthoriza: "0" needs the app id and
                            // both keys, and any other value needs only the app id.
                            if (RetailGlobal.Alipay_version!="1.0")
                            {
                                if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                                {
                                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid)
                                    || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key)
                                    || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
                                    {
                                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                else
                                {
                                    if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid))
                                    {
                                        MessageBox.Show("支付宝2.0相关参数未设置，请到总部系统—“系统管理”—“系统设置”页面中设置！", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                try
                                {
                                    PayAli payali = new PayAli();
                                    // Amounts go to the refund call in cents, rounded to two
                                    // places first. For example, 12.5 gives 1250, and 12.345
                                    // rounds to 12.34 and gives 1234 (decimal Math.Round rounds
                                    // halves to even).
                                    TradePayResponse payResponse = payali.ReFund(
                                        RetailGlobal.IsHX_WXANDZFB,
                                        flowNo,
                                        Convert.ToInt32(Math.Round(Math.Abs(zfbOrWxfPayAmt), 2) * 100),
                                        Convert.ToInt32(Math.Round(Math.Abs(zfbOrWxfPayAmt), 2) * 100),
                                        "", other, "条码支付-" + RetailGlobal.BranchName, new List<Good>());
                                    // Any status other than Success stops the save before the
                                    // database write, so the card balance is left unchanged.
                                    if (payResponse.TradeStatus != Evmetor.Payments.Model.TradeStatus.Success)
                                    {
                                        MessageBox.Show("支付宝退款失败或被取消!", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string strMsg = "支付宝支付异常：" + ex.Message;
                                    Gfunc.WriteErrorLog(strMsg);
                                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                            else
                            {
                                // Version "1.0" refunds through the FrmPayZfb dialog. The amount
                                // that the dialog returns replaces the cash-back amount used in
                                // the write and on the slip.
                                var fzfbPay = new FrmPayZfb(ZfbPayState.BackAmt, zfbOrWxfPayAmt, flowNo, other);
                                fzfbPay.ShowDialog();
                                if (!fzfbPay.IsCancel)
                                {
                                    zfbOrWxfPayAmt = fzfbPay.ReturnMoney;
                                }
                                else
                                {
                                    MessageBox.Show(string.Format(Language.GetString("#0077"), cbPayName.SelectedItem.ToString().Trim()), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                        }
                        //收款方式判断
                        else if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF")
                        {
                            // WXF needs a sub-merchant id and a positive amount. PayWXF shows its
                            // own message on failure, and the save then stops before the write.
                            if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                            {
                                MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (zfbOrWxfPayAmt <= 0)
                            {
                                MessageBox.Show("微支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (!PayWXF(zfbOrWxfPayAmt, flowNo, other))//不成功
                            {
                                return;
                            }
                        }
                        else if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "SPAY")
                        {
                            // SPAY needs a merchant number and a positive amount. Before the call,
                            // the top-up's scan-pay code is turned into the channel name that SPay
                            // expects: SZF becomes ALI, SWX becomes WX and SUP becomes UNIONPAY.
                            if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                            {                                                                                                        
                                MessageBox.Show("思迅支付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                                return;
                            }
                            if (zfbOrWxfPayAmt <= 0)
                            {
                                MessageBox.Show("思迅支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                                return;
                            }
                           
                            if (consumPayWay.Equals("SZF", StringComparison.CurrentCultureIgnoreCase))
                            {
                                consumPayWay = "ALI";
                            }
                            else if (consumPayWay.Equals("SWX", StringComparison.CurrentCultureIgnoreCase))
                            {
                                consumPayWay = "WX";
                            }
                            else if (consumPayWay.Equals("SUP", StringComparison.CurrentCultureIgnoreCase))
                            {
                                consumPayWay = "UNIONPAY";
                            }

                            string realpaywayof = "";
                            // SPay runs as a return (PosSaleWay.Return) against the top-up's order
                            // number. It fills memo1 with a reply memo and realpaywayof with the
                            // channel actually used, and a false result stops the save.
                            if (!SPayBLL.SPay(null, other, zfbOrWxfPayAmt, flowNo, consumPayWay, DateTime.Now, zfbOrWxfPayAmt, PosSaleWay.Return, ref memo1, ref realpaywayof, ""))
                            {
                                return;
                            }
                            // The actual channel code replaces SPAY as the payment way that is
                            // written, and it also decides the channel label for the slip; an
                            // unknown code leaves the label empty.
                            payWay = realpaywayof;
                            switch (realpaywayof)
                            {
                                case "SZF":
                                    AddPayName = "扫码付_支付宝";
                                    break;
                                case "SWX":
                                    AddPayName = "扫码付_微信";
                                    break;
                                case "SUP":
                                    AddPayName = "扫码付_云闪付";
                                    break;
                                default:
                                    AddPayName = "";
                                    break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(string.Format("卡号[{0}]反冲失败，请检查程序是否断网！", this.CardNo), RetailGlobal.AppTitle);
                        return;
                    }

                    //反冲金额写入数据库
                    if (zfbOrWxfPayAmt > 0)
                    {
                        // The cash-back amount is stored as a negative number. For example, 50
                        // becomes -50 for both writes, and Print shows it again as an absolute
                        // value.
                        zfbOrWxfPayAmt = -1 * zfbOrWxfPayAmt;
                    }

                    // The server write comes first. Only when it succeeds is the same reversal
                    // written to the local database with the same flow number, card and amount.
                    if (RetailGlobal.ServerBll.SavCardInverseAmt(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, flowNo, this.CardId, this.CardNo, specAccNum, 0, zfbNum,
                        zfbOrWxfPayAmt, payWay, memo + "#" + memo1, saleManNo, _isSpecSav, _ySpecSavAmt, voucherNo))//注：实退金额由用 实退金额 = -1 *充值抵扣金额
                    {
                        //储值反冲成功后金额抵扣写入本地数据库  
                        RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, flowNo, this.CardId, this.CardNo,
                            zfbOrWxfPayAmt, payWay, cmbMemo.SelectedIndex, memo1, saleManNo);
                    }
                    else if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB" ||
                        (cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF" ||
                        (cbPayName.SelectedItem as ListItem).Value.Trim() == "SPAY")
                    {
                        // When a mobile refund has already gone out but the server write fails,
                        // ShowMessage offers repeated retries. If the operator declines, it shows
                        // the flow number and amount for manual follow-up and the save stops.
                        bool b2 = false;
                        this.ShowMessage(flowNo, specAccNum, 0, zfbOrWxfPayAmt, zfbNum, payWay, ref b2, memo, memo1, saleManNo, _isSpecSav, _ySpecSavAmt, voucherNo);
                        if (!b2)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // For non-mobile payments, a failed server write stops the save without a
                        // retry; nothing has been refunded at this point.
                        MessageBox.Show(string.Format("卡号[{0}]充值失败，请检查程序是否断网！", this.CardNo), RetailGlobal.AppTitle);
                        return;
                    }

                }

                catch (Exception ex)
                {
                    // For ZFB and WXF, the flow number and amount are shown before rethrowing,
                    // because the refund may already have gone out. The exception is rethrown with
                    // message #0122 in front.
                    if ((cbPayName.SelectedItem as ListItem).Value.Trim() == "ZFB" ||
                        (cbPayName.SelectedItem as ListItem).Value.Trim() == "WXF")
                    {
                        MessageBox.Show(string.Format("卡号[{0}]反冲失败，退款金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！", CardNo, flowNo, zfbOrWxfPayAmt), RetailGlobal.AppTitle);
                    }
                    throw new Exception(Language.GetString("#0122") + "\r\n" + ex.Message);
                }

                // Committing the flow number only here means that an aborted save does not use up
                // a number.
                Gfunc.SetFlowNo();//前面生成一次，金额写入数据库后再保存流水号

                MessageBox.Show(string.Format("卡号[{0}]反冲[{1}]元成功！", this.CardNo, inputFactSavAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);//充值数据写入数据库成功之后弹出             
                // The account-control flag goes back to "0" after each successful reversal.
                this.lblaccflag.Text = "0";  
                // VipSavPrintNum copies are printed. The remaining balance passed is
                // inputZfbVipAmt, and the special balance is derived from the row's avai_amt.
                for (int i = 1; i <= RetailGlobal.VipSavPrintNum; i++)
                {
                    this.Print(RetailGlobal.BranchNo, this.CardNo, inputFactSavAmt, 0, inputZfbVipAmt, flowNo, 0, zfbOrWxfPayAmt, _isSpecSav, xfk_residual_amt, checkFlag, checkItems);
                }
                // Setting DialogResult closes the modal form with OK, and the caller sees a
                // completed reversal.
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="msg"></param>
        private void WriteLog(string msg)
        {
            // Appends msg to a temporary log kept under the "SaveCardAcc" name through
            // Gfunc.WriteTempLog.
            Gfunc.WriteTempLog(msg, "log", "SaveCardAcc");
        }
        /// <summary>
        /// IC卡输入   读卡会员信息
        /// </summary>
        /// <returns></returns>
        private bool CardNoInput()
        {
            // Reads the card from the configured reader. It returns false when no reader is set,
            // when the read throws, or when the stored-value checks fail, and true otherwise, even
            // if no member is found.
            isInit = false;
            string cardNo = "";
            // A missing reader and the Device.Null placeholder type are both treated as not
            // configured.
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);//"读卡设备未正确设置！" 
                return false;
            }
            try
            {
                // Pending window messages are processed before the blocking reader call.
                Application.DoEvents();
                cardNo = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);//"读卡失败！" 
                return false;
            }
            // The reader's id goes straight to GetVipAllInfoOther, without the GetCardNo
            // normalisation and same-name handling that typed input gets.
            t_rm_vip_info vipInfo = CommonMethod.GetVipAllInfoOther(cardNo, 2, "", false);

            if (vipInfo != null)
            {
                if (vipInfo.saving_flag == "0")
                {
                    MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                    this.CleanDisplay();
                    return false;
                }

                if (vipInfo.sav_end_date != null && vipInfo.sav_start_date != null
                    && ((vipInfo.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0 || (vipInfo.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0))
                {
                    MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                    this.CleanDisplay();
                    return false;
                }
            }

            // A null member is also passed on, and SetVipInfo then shows the not-found message and
            // clears the panel.
            SetVipInfo(vipInfo);
            return true;
        }

        private string GetCheckFlagDes(string checkFlag)
        {
            if (string.IsNullOrWhiteSpace(checkFlag))
            {
                return string.Empty;
            }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return "类别";
            }
            if (checkFlag == "B")
            {
                return "品牌";
            }
            if (checkFlag == "I")
            {
                return "商品";
            }
            if (checkFlag == "J")
            {
                return "计次";
            }
            return string.Empty;
        }

        private string GetSpecCheckItemsName(string checkFlag, string specCheckItems)
        {
            // Looks up the names for the item codes in specCheckItems according to the same flags,
            // and the J lookup is scoped to this branch. Any other flag gives an empty string, so
            // the slip line then has only the flag label.
            if (string.IsNullOrWhiteSpace(checkFlag))
            {
                return string.Empty;
            }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                //商品类别
                return RetailGlobal.Bll.GetItemClassNames(specCheckItems);
            }
            if (checkFlag == "B")
            {
                return RetailGlobal.Bll.GetItemBrandNames(specCheckItems);
            }
            if (checkFlag == "I")
            {
                //指定商品
                return RetailGlobal.Bll.GetItemNames(specCheckItems);
            }

            if (checkFlag == "J")
            {
                //计次
                return RetailGlobal.Bll.GetStoredNames(specCheckItems, RetailGlobal.BranchNo);
            }

            return string.Empty;
        }
        /// <summary>    
        /// 按字节数截取字符串    
        /// </summary>    
        /// <param name="source">要截取的字符串</param>    
        /// <param name="lenByte">要截取的字节数</param>    
        /// <param name="lenTarget">输出实际截取的字符串在source中的长度</param>    
        /// <returns>截取后的字符串</returns>    
        private string SubStringByByteLength(string source, int lenByte, ref int lenTarget)
        {
            // Empty input or a non-positive budget returns an empty string and leaves lenTarget as
            // the caller passed it.
            if (source == null || source.Length == 0 || lenByte <= 0)
            {
                return string.Empty;
            }

            lenTarget = 0;
            foreach (char c in source)
            {
                // Characters are counted while the running budget stays at or above zero, and the
                // loop stops once it reaches zero or below. With two-byte wide characters, "AB"
                // followed by one wide character gives 2 characters for a budget of 3 (the wide
                // one would go to -1) and 3 characters for a budget of 4 (exactly 0).
                lenByte -= Encoding.Default.GetBytes(c.ToString()).Length;
                if (lenByte >= 0)
                {
                    lenTarget++;
                }
                if (lenByte <= 0)
                {
                    break;
                }
            }
            // lenTarget is a character count, so the caller can use it with Substring on the same
            // source to carry on from there.
            return source.Substring(0, lenTarget);
        }

        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            // The on-screen keypad result is looked up like typed input. Cancelling leaves the
            // card box and the loaded card unchanged.
            FrmNum num = new FrmNum("请输入卡号", true);
            DialogResult dr = num.ShowDialog();
            if (dr == DialogResult.OK)
            {

                tbxCardNo.Text = num.Card;
                GetCardId();
            }
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            CardNoInput();
        }

        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // Face lookup runs only when IsUseFace is on. Any exception inside it is only logged,
            // with no message to the operator.
            if (RetailGlobal.IsUseFace)
            {
                try
                {
                    // Without registration, lookups are allowed while TryFaceTimes is at most 2.
                    // The counter only goes up after a face has been matched, so failed scans do
                    // not use a try.
                    if (!RetailGlobal.IsFaceRegister && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }

                    FaceRecognition.Model.FaceData _FaceData = new FaceRecognition.Model.FaceData();
                    FaceRecognition.Model.ParentCtrlInfo outInfo = new FaceRecognition.Model.ParentCtrlInfo();
                    outInfo.Size = this.Size;
                    outInfo.Locatoion = this.Location;
                    // The face window is placed using this form's size and location.
                    _FaceData = FaceRecognition.FaceMarager.SelectFaceData(outInfo, false);
                    if (_FaceData == null || _FaceData.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    if (!RetailGlobal.IsFaceRegister)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }
                    t_rm_vip_info vipInfo = null;
                    // The matched face id is turned into a card number by the server; an empty
                    // result means no member at this store.
                    string singleCardNo = RetailGlobal.ServerBll.FaceCardId(_FaceData.FaceID);
                    if (string.IsNullOrEmpty(singleCardNo))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    // isInit is cleared only after a face and a card have been found, so earlier
                    // exits keep any card already loaded.
                    isInit = false;
                    vipInfo = CommonMethod.GetVipAllInfoOther(singleCardNo, 2, "", false);
                    if (vipInfo != null)
                    {
                        if (vipInfo.saving_flag == "0")
                        {
                            MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }

                        if (vipInfo.sav_end_date != null && vipInfo.sav_start_date != null
                            && ((vipInfo.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0 || (vipInfo.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0))
                        {
                            MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }
                    }
                    // The same stored-value checks as the card reader apply before SetVipInfo, and
                    // a null member still reaches SetVipInfo.
                    SetVipInfo(vipInfo);
                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("未开启人脸识别功能！", RetailGlobal.AppTitle);
            }
        }

        private void dgvList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on a tick-box cell in a real row are handled; headers and other cells
            // return at once.
            DataGridView dgvc = sender as DataGridView;
            if (dgvc == null)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }

            if (!(dgvc.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewCheckBoxCell))
            {
                return;
            }
            DataGridViewCheckBoxCell checkBox = dgvc.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;

            // EditedFormattedValue is the state after this click. Ticking makes the clicked row
            // the only one with "1" and turns any other ticked row back to "0", while unticking
            // resets both amounts.
            if (true.Equals(checkBox.EditedFormattedValue))
            {
                foreach (DataGridViewRow dgrItem in dgvc.Rows)
                {
                    if (dgrItem.Cells["chk_item"] is DataGridViewCheckBoxCell)
                    {
                        if (true.Equals((dgrItem.Cells["chk_item"] as DataGridViewCheckBoxCell).EditedFormattedValue))
                        {
                            if (dgrItem.Index == e.RowIndex)
                            {
                                // The tick is kept as the column's TrueValue "1" at once (Mono
                                // commits the click's edit as the text "True").
                                dgvc.EndEdit();
                                dgrItem.Cells["chk_item"].Value = "1";
                                // The clicked row's real_amt and avai_amt set the amount boxes,
                                // and a missing or unparsable value counts as 0.
                                var specFlag = SIString.TryStr(dgrItem.Cells["specsav_flag"].Value);
                                var amtString = SIString.TryStr(dgrItem.Cells["real_amt"].Value);
                                var amtDec = SIString.TryDec(amtString);
                                var avaiAmtString = SIString.TryStr(dgrItem.Cells["avai_amt"].Value);
                                var avaiAmtDec = SIString.TryDec(avaiAmtString);
                                // For special-purpose rows the cash-back amount is the smaller of
                                // real_amt and avai_amt, while ordinary rows use real_amt. For
                                // example, a special row with real 80 and avai 50 gives 50, and an
                                // ordinary row with real 80 and avai 100 gives 80.
                                if ("1".Equals(specFlag))
                                {
                                    if (amtDec < avaiAmtDec)
                                    {
                                        tbxAmt.Text = amtDec.ToString(RetailGlobal.PosSaleAmtPoint);
                                    }
                                    else
                                    {
                                        tbxAmt.Text = avaiAmtDec.ToString(RetailGlobal.PosSaleAmtPoint);
                                    }
                                }
                                else
                                {
                                    tbxAmt.Text = amtDec.ToString(RetailGlobal.PosSaleAmtPoint);
                                }

                                // The reversal amount is always the row's available amount, so an
                                // ordinary row with real 80 and avai 100 fills 100 and 80, and the
                                // save later asks to confirm the difference.
                                tbxSavAmt.Text = avaiAmtDec.ToString(RetailGlobal.PosSaleAmtPoint);

                                var otherNo = SIString.TryStr(dgrItem.Cells["other"].Value);
                                // Rows without a mobile order number select the RMB payment, and
                                // rows with one select their original pay_way, so the channel
                                // checks in SaveCardAmt can pass.
                                var rzStr = RetailGlobal.PayCodeRMB;
                                if (!string.IsNullOrEmpty(otherNo))
                                {
                                    rzStr = SIString.TryStr(dgrItem.Cells["pay_way"].Value);
                                }
                                this.SetSelectedPayment(rzStr);
                            }
                            else
                            {
                                dgrItem.Cells["chk_item"].Value = "0";
                            }
                        }
                    }
                }
            }
            else
            { 
                 
                // Unticking resets both amount boxes but leaves the payment choice as it was.
                tbxSavAmt.Text = tbxAmt.Text = "0.00";  
            }
        }

        private void SetSelectedPayment(string payWay)
        {
            // Selects the payment entry whose Value matches payWay, ignoring case. With an empty
            // list nothing is changed.
            if (cbPayName.Items.Count > 0)
            {
                // All scan-pay channel codes collapse to the single SPAY entry that the load adds
                // to the list.
                if (payWay == "SWX" ||
                    payWay == "SZF" ||
                    payWay == "SUP" ||
                    payWay == "SPY")
                {
                    payWay = "SPAY";//扫码付
                }

                int value = -1;
                int i = 0;
                // The loop does not stop at a match, so if several entries share a value the last
                // one is selected.
                foreach (ListItem item in cbPayName.Items)
                {
                    if (item.Value.Equals(payWay, StringComparison.CurrentCultureIgnoreCase))
                    {
                        value = i;
                    }
                    i++;
                }
                // When nothing matches, the first entry is selected.
                if (value == -1)
                {
                    //这种理论上记录不存在，不可能存在
                    cbPayName.SelectedIndex = 0;
                }
                else
                {
                    cbPayName.SelectedIndex = value;
                }
            }
        }



        private void btnSaleMan_Click(object sender, EventArgs e)
        {
            // The display is refreshed only when a salesperson was chosen and the code is not
            // empty.
            if (GetSaleManList() && !string.IsNullOrEmpty(_saleMan))
            {
                SetSaleMan();
            }
        }

        /// <summary>
        /// Runs the same save as the OK button.
        /// </summary>
        private void btnOk_Load(object sender, EventArgs e)
        {
            SaveCardAmt();
        }

        /// <summary>
        /// Stops the timer before closing, as the cancel button does.
        /// </summary>
        private void btnCancel_Load(object sender, EventArgs e)
        {
            this.timer1.Enabled = false;

            Close();
        }

        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // When keyboard card entry is not allowed, each key in the card box is marked as
            // handled.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                e.Handled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // When member card input is not allowed, each tick clears the card box if it has focus
            // and empties the clipboard.
            if (!RetailGlobal.IsVipKeyInput)//不允许会员卡输入
            {
                if (tbxCardNo.Focused)
                {
                    tbxCardNo.Text = "";
                }
                Clipboard.Clear();//清除剪切板的数据              
            }
        }

        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            // Switching to card-number mode puts the focus back in the card box for the next read.
            tbxCardNo.Focus();
        }

        private bool GetSaleManList()
        {
            string saleMan = txtSaleMan.Text;
            string inputSaleMan = string.Empty;
            // Text that still has brackets is the display form "[code]name", so it is sent as an
            // empty filter to list every salesperson; plain text is sent as a filter.
            if (string.IsNullOrEmpty(saleMan) || saleMan.Contains("[") || saleMan.Contains("]"))
            {
                inputSaleMan = "";
            }
            else
            {
                inputSaleMan = saleMan.Replace("[", "").Replace("]", "");
            }
            DataTable dtSaleMan = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, inputSaleMan);
            // Several matches open FrmSalerList, and cancelling returns false without changing the
            // current salesperson.
            if (dtSaleMan != null && dtSaleMan.Rows.Count > 1)
            {
                var frmSaleMan = new FrmSalerList(dtSaleMan);
                DialogResult dr = frmSaleMan.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    _saleMan = frmSaleMan.SaleMan;
                    _saleName = frmSaleMan.SaleName;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (dtSaleMan.Rows.Count == 1)
            {
                // A single match is taken without a dialog, with column 0 as the code and column 1
                // as the name.
                _saleMan = dtSaleMan.Rows[0][0].ToString();
                _saleName = dtSaleMan.Rows[0][1].ToString();
                return true;
            }
            else
            {
                // With no match, the previous salesperson is shown again through SetSaleMan and
                // false is returned.
                MessageBox.Show("没有找到相关营业员信息或该营业员已被禁用，请重新输入！", RetailGlobal.AppTitle);
                SetSaleMan();
                return false;
            }

        }

        private void SetSaleMan()
        {
            // When both code and name are empty, the default salesperson "9999" is used.
            if (string.IsNullOrEmpty(_saleMan) && string.IsNullOrEmpty(_saleName))
            {
                _saleName = "默认营业员";
                _saleMan = "9999";
            }
            // The display form "[code]name" is what GetSaleMan later parses.
            txtSaleMan.Text = "[" + _saleMan + "]" + _saleName;
        }

        private string GetSaleMan()
        {
            string manNo = "9999";
            if (string.IsNullOrEmpty(txtSaleMan.Text))
            {
                return manNo;
            }
            // Takes the text between a leading "[" and the first "]". For example, "[0012]Name"
            // gives "0012", while text without a leading bracket keeps "9999".
            if (txtSaleMan.Text.StartsWith("["))
            {
                manNo = txtSaleMan.Text.Substring(1, txtSaleMan.Text.IndexOf("]") - 1);
            }
            return manNo;
        }

        private static string StringFill(string oriText)
        {
            // Spaces short labels to line up with the fixed labels. A two-character label gets
            // four spaces in the middle, so "AB" becomes "A    B：". A three-character label gets
            // single spaces, so "ABC" becomes "A B C：". Other lengths only get the colon.
            if (oriText.Length == 2)
            {

                oriText = oriText.Substring(0, 1) + "    " + oriText.Substring(1, 1);
            }
            else if (oriText.Length == 3)
            {
                oriText = oriText.Substring(0, 1) + " " + oriText.Substring(1, 1) + " " + oriText.Substring(2, 1);
            }
            return oriText + "：";
        }
        private bool PayWXF(decimal payAmt, string curFlowNo, string other)//不成功
        {
            string sheetNo;

            PayWx payPackage;
            TradePayResponse payResponse;
            try
            {
                // A separate flow number (with generation off) tags the log entries written before
                // and after the refund.
                sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = sheetNo, operType = "TOT", money = payAmt, strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });//写日志
                try
                {
                    payPackage = new PayWx();//调用微信类
                    // The refund uses the flow number with its first 8 characters dropped, and the
                    // amount in cents twice, as in the ZFB path. A shorter flow number throws
                    // inside this try and is reported as a refund failure.
                    payResponse = payPackage.ReFund(RetailGlobal.IsHX_WXANDZFB,
                        0,
                        curFlowNo.Substring(8),
                        Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                        Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                        other,
                        "条码支付-" + RetailGlobal.BranchName, new List<Good>());

                    // Only Success returns true and is logged as completed. Any other status or
                    // exception shows a message and returns false, so that SaveCardAmt stops
                    // before the write.
                    if (payResponse.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)//退款成功                
                    {
                        string sheetNo2 = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = sheetNo2, operType = "TOT", money = payAmt, strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });//写日志
                        return true;
                    }
                    else//退款失败
                    {
                        MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string strMsg = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(strMsg);
                    MessageBox.Show(strMsg, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The outer catch covers failures in flow-number generation or the first log
                // write, and it logs them with the payment-failure text.
                sheetNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = sheetNo, operType = "TOT", money = payAmt, strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });//写日志
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        private void ShowMessage(string sheetNo, decimal addAmt, decimal addAcc, decimal payAmt, string strResidual, string payType, ref bool bl, string paymemo, string retmemo, string saleId, bool isSpecSav, decimal specAccNum, string voucherNo)
        {
            DialogResult dialogResult;
            // Retries the server and local writes with the original arguments. It calls itself
            // again after each failed attempt, so it ends only when a write succeeds (bl true) or
            // the operator answers No (bl false).
            dialogResult = MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，是否重试！", CardNo),RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (dialogResult == DialogResult.Yes)
            {
                // On a successful retry the local write follows, just as on the first attempt in
                // SaveCardAmt.
                if (RetailGlobal.ServerBll.SavCardInverseAmt(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, sheetNo, this.CardId, this.CardNo,
                    addAmt, addAcc, strResidual, payAmt, payType, paymemo + "#" + retmemo, saleId, isSpecSav, specAccNum, voucherNo))
                {
                    RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, sheetNo, this.CardId, this.CardNo,
                        payAmt, payType, cmbMemo.SelectedIndex, retmemo, saleId);
                    bl = true;
                }
                else
                {
                    bl = false;
                    this.ShowMessage(sheetNo, addAmt, addAcc, payAmt, strResidual, payType, ref bl,paymemo,retmemo,saleId, isSpecSav, specAccNum, voucherNo);
                }
            }
            else
            {
                // Declining shows the card, flow number and amount so that the refunded money can
                // be matched up by hand.
                MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，支付金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！", CardNo, sheetNo, payAmt), RetailGlobal.AppTitle);
                bl = false;
            }
        }

        private void tbxSavAmt_Leave(object sender, EventArgs e)
        {
            // An empty box is left as it is. Each failed check below restores the last accepted
            // value (tempstr) into both amount boxes.
            if (!string.IsNullOrEmpty(this.tbxSavAmt.Text.Trim()))
            {
                if (!eShop5POS.Commen.CommonMethod.IsDigit(tbxSavAmt.Text.Trim()))
                {
                    MessageBox.Show("请输入有效金额", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;                    
                    tbxSavAmt.Focus();                    
                }
                else if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) < 0 && cmbMemo.SelectedIndex == 0)
                {
                    // Negative amounts are refused only while the first memo entry is selected.
                    MessageBox.Show("反冲：请输入大于 0 的金额", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;                    
                }
                else if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("反冲金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;                    
                }
                else if (SIString.TryDec(tbxAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("实退金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;                    
                }
                else
                {
                    // A valid amount becomes the new fallback and is copied into the cash-back
                    // box, overwriting any different cash-back amount typed earlier.
                    tempstr = tbxSavAmt.Text;
                    tbxAmt.Text = this.tbxSavAmt.Text;
                }
            }
        }

        private void FrmNewSavCardReverse_Load(object sender, EventArgs e)
        {
            // The read-card button is shown only for the "IC卡" card type. When it is hidden, the
            // keypad button is widened to the face button's width.
            btnReadIC.Visible = false;
            lbCardType.Text = string.Empty;
            lbName2.Text = string.Empty;
            lbId2.Text = string.Empty;
            lbRemain2.Text = string.Empty;

            lbCardType.Text = RetailGlobal.VipSavCardType;
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                btnKeyBoard.Visible = false;
            }

            // With IsVipNoInvisible on, the card number is masked in the box.
            if (RetailGlobal.IsVipNoInvisible)    //卡号不可见                          
            {
                this.tbxCardNo.PasswordChar = '*';
            }

            btnReadIC.Visible = RetailGlobal.VipSavCardType == "IC卡";  //IC卡
            //是否显示读卡键
            if (btnReadIC.Visible == false)
            {
                btnKeyBoard.Width = btnGetFaceId.Width;
            }

            // Selecting the first memo entry on load lets SaveCardAmt pass its memo check on the
            // first confirm.
            cmbMemo.SelectedIndex = 0;

            // The salesperson starts as the global SaleMan, or "9999" if that is empty.
            InitSaleMan();

            try
            {
                cbPayName.Items.Clear();
                int defaultIndex = -1;
                int i = 0;

                // Lists active payments (pay_flag '0') that are either the cash, card and mobile
                // codes or non-default custom methods other than WZF, sorted by pay_way
                // descending.
                string strWhere =
                        " pay_flag = '0' and (pay_way in('" + RetailGlobal.PayCodeRMB + "','"
                    + RetailGlobal.PayCodeCRD + "','"
                    + RetailGlobal.PayCodeZFB + "','"
                    + RetailGlobal.PayCodeWXF + "','"
                    + RetailGlobal.PayCodeYZF + "') OR (pay_memo<>'系统默认' and pay_way<>'" + RetailGlobal.PayCodeWZF + "'))  order by pay_way desc ";//包括现金和刷卡
                string findStr = RetailGlobal.PayCodeRMB; // "RMB";



                List<t_bd_payment_info> infos = RetailGlobal.Bll.GetPaymentInfo(strWhere);
                if (infos == null)
                {
                    infos = new List<t_bd_payment_info>();
                }

                foreach (t_bd_payment_info info in infos)
                {
                    // Entries with acc_flag '1' are skipped. The index counts only added entries,
                    // so defaultIndex points to the RMB entry's place in the list.
                    if (info.acc_flag != '1')
                    {
                        cbPayName.Items.Add(new ListItem(info.pay_name, (info.pay_way.ToUpper().Trim())));
                        if (info.pay_way.Equals(findStr))
                        {
                            defaultIndex = i;
                        }
                        i += 1;
                    }
                }

                // The SPAY entry is always added last, so scan-pay refunds can be chosen even
                // without a matching payment record.
                cbPayName.Items.Add(new ListItem("扫码付", "SPAY"));

                cbPayName.DisplayMember = "Key";
                cbPayName.ValueMember = "Value";
                infos.Clear();
                // RMB is selected when it is in the list, and the first entry otherwise.
                if (cbPayName.Items.Count > 0)
                {
                    cbPayName.SelectedValue = RetailGlobal.PayCodeRMB; // "RMB";
                    if (defaultIndex == -1)
                    {
                        cbPayName.SelectedIndex = 0;
                    }
                    else
                    {
                        cbPayName.SelectedIndex = defaultIndex;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private void InitSaleMan()
        {
            // Takes the global salesperson, falls back to "9999" and looks up the name locally
            // before showing it.
            string manNo = RetailGlobal.SaleMan;
            string manName = string.Empty;
            if (string.IsNullOrEmpty(manNo))
            {
                manNo = "9999";
            }
            if (!string.IsNullOrEmpty(manNo))
            {
                manName = RetailGlobal.Bll.GetSalerName(manNo);
            }
            _saleMan = manNo;
            _saleName = manName;
            SetSaleMan();
        }

        /// <summary>
        /// Keyboard routing for the form: F1 reads the IC card, Enter moves through card, reversal
        /// amount, cash-back amount and payment and then saves, F2 runs the amount check and then
        /// confirms, and F12 starts face lookup.
        /// </summary>
        private void FrmNewSavCardReverse_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)//IC读卡
            {
                CardNoInput();
                return;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (this.tbxCardNo.Focused)
                {
                    // In scan mode, the scanned code is first turned into a card number by
                    // WeiXinGetCardNo. msg receives the card number on success or the error text
                    // on failure, and on failure the box is cleared.
                    if (rbnCardNo2.Checked)
                    {
                        string msg = string.Empty;
                        if (!WeChatStoreHelper.WeiXinGetCardNo(this.tbxCardNo.Text.Trim(), ref msg))
                        {
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            this.tbxCardNo.Text = "";
                            return;
                        }
                        this.tbxCardNo.Text = msg;
                    }
                    GetCardId();
                    return;
                }
                else if (this.tbxSavAmt.Focused)
                {
                    // Enter in the reversal box copies its text into the cash-back box without
                    // running the Leave checks.
                    this.tbxAmt.Text = this.tbxSavAmt.Text;
                    this.tbxAmt.Focus();
                    return;
                }
                else if (this.tbxAmt.Focused)
                {
                    cbPayName.Focus();
                    return;
                }
                else if (this.cbPayName.Focused)
                {
                    btnOk.Focus();
                    SaveCardAmt();
                    return;
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                // F2 runs the Leave checks before saving, because a shortcut key does not move the
                // focus out of the amount box.
                tbxSavAmt_Leave(null, null);
                btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F12)
            {
                btnGetFaceId_Click(null, null);
            }
        }

        private void FrmNewSavCardReverse_Activated(object sender, EventArgs e)
        {
            // Input method editors are closed on the amount and card boxes each time the form is
            // activated.
            this.tbxSavAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            // The configured card type decides whether the form can be used. The two listed card
            // types keep it usable and put the focus in the card box, or in the amount box when
            // the card box is disabled.
            switch (RetailGlobal.VipSavCardType.ToUpper())
            {
                case "IC卡":
                case "磁卡或条码卡":
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    {
                        if (RetailGlobal.IsBranch && RetailGlobal.VipSavAmtType.Equals("2"))
                        {
                            lbInfo.Text = "";
                        }
                    }
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                    {
                        if (tbxCardNo.Enabled)
                        {
                            tbxCardNo.Focus();
                        }
                        else
                        {
                            tbxSavAmt.Focus();
                        }
                    }
                    break;
                // "NONE" shows message #0124 and disables OK, the cash-back amount and the card
                // box, and also hides the keypad. Any unlisted type is treated the same way with
                // #0125 but keeps the keypad button.
                case "NONE":
                    lbInfo.Text = Language.GetString("#0124");
                    this.btnOk.Enabled = false;
                    this.tbxAmt.Enabled = false;
                    this.tbxCardNo.Enabled = false;
                    this.btnKeyBoard.Visible = false;
                    break;
                default:
                    lbInfo.Text = Language.GetString("#0125");
                    this.btnOk.Enabled = false;
                    this.tbxAmt.Enabled = false;
                    this.tbxCardNo.Enabled = false;
                    break;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The OK button runs the full save; F2 reaches this too, after the Leave checks.
            SaveCardAmt();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The timer is stopped before closing so that it cannot clear the clipboard after the
            // form is gone.
            this.timer1.Enabled = false;

            Close();
        }
        
    }
}
