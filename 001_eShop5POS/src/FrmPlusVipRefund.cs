/*
 * Lets a cashier identify a member card, check its PLUS membership and refund the PLUS purchase,
 * with the option to terminate the gift certificates that came with it. A member is found by
 * typing or scanning into the card box, through the keyboard dialog, through the card reader, or
 * by face recognition. Every route ends in SetVipInfo, which validates the card, fills the labels,
 * stores _cardId and _cardNo, sets isInit, and then loads the PLUS end date, the refundable PLUS
 * flows (kept in labPlus.Tag) and the certificate grid. Refund reads those fields and the grid and
 * takes payment through the selected pay way. It then builds one t_rm_payflow, sends everything to
 * RetailGlobal.ServerBll.RefundVipPlus, saves locally on success, prints a receipt and ends with
 * DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Device;
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using eShop5POS.Common;

namespace eShop5POS
{
    public partial class FrmPlusVipRefund : FrmBase
    {
        /// <summary>
        /// Holds the member's card_id as set by SetVipInfo. It is the key for every PLUS query, for
        /// the receipt and for RefundVipPlus. CleanDisplay does not reset it.
        /// </summary>
        private string _cardId;

        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }
        /// <summary>
        /// Holds card_flowno of the last accepted card and is assigned only in SetVipInfo. Refund
        /// writes it into the pay flow's card_id field.
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 录入卡号
        /// </summary>
        public string CardNo
        {
            // There is no setter, so the value comes only from SetVipInfo. It is returned through
            // SIString.ToDBC.
            get { return SIString.ToDBC(_cardNo); }
        }

        /// <summary>
        /// True once SetVipInfo has accepted a card. CardNoInput and GetCardId clear it before they
        /// look up. Refund tests it to decide whether to run GetCardId again from the card box and
        /// whether to continue at all.
        /// </summary>
        private bool isInit = false;
        /// <summary>
        /// Set only in the SPAY branch of Refund from the returned code. SZF, SWX and SUP each map
        /// to a display name, and any other code gives an empty name.
        /// </summary>
        private string AddPayName = "";//记录最后一笔文件流水中文名称

        /// <summary>
        /// Set by ShowVipPlusInfo when the PLUS row has stop_flag "1" and cleared by CleanDisplay.
        /// Refund uses it to ask for confirmation before refunding a terminated membership.
        /// </summary>
        bool isVipPlusStop = false;//禁用状态
        /// <summary>
        /// Set by the cardId constructor after it has already run the lookup. This stops Load from
        /// blanking the labels that the lookup filled. It is set whether or not a member was found.
        /// </summary>
        bool isInitCard = false;//加载对象参数时，已填充卡号
        public FrmPlusVipRefund()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }
        /// <summary>
        /// Fills the card box and runs GetCardId inside the constructor, before Load, so any
        /// message boxes from the lookup appear before the form is shown. A null or empty cardId
        /// leaves the form the same as the parameterless constructor.
        /// </summary>
        public FrmPlusVipRefund(string cardId)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            if (!string.IsNullOrEmpty(cardId))
            {
                tbxCardNo.Text = cardId;
                GetCardId();
                isInitCard = true;
            }
        }

        /// <summary>
        /// 加载付款方式
        /// </summary>
        private void InitPayment()
        {
            try
            {
                cmbPayment.Items.Clear();
                // Only local payment entries with pay_flag '0' and pay way RMB are requested. The
                // order clause is part of the filter string passed to GetPaymentInfo.
                string strWhere = " pay_flag = '0' and pay_way in('RMB')  order by pay_way desc ";
                List<t_bd_payment_info> list = RetailGlobal.Bll.GetPaymentInfo(strWhere);
                if (list == null)
                {
                    list = new List<t_bd_payment_info>();
                }
                foreach (t_bd_payment_info item in list)
                {
                    if (item.acc_flag != '1')
                    {
                        // Entries with acc_flag '1' are skipped. Value is upper-cased and trimmed
                        // so that Refund can compare it directly with codes such as "ZFB", "WXF",
                        // "SPAY" and "SAV". Key holds the display name.
                        cmbPayment.Items.Add(new eShop5POS.Commen.ListItem(item.pay_name, item.pay_way.ToUpper().Trim()));
                    }
                }
                cmbPayment.DisplayMember = "Key";
                cmbPayment.ValueMember = "Value";
                // The designer creates the combo disabled, so this first entry is the pay way that
                // Refund reads.
                cmbPayment.SelectedIndex = 0;
                list.Clear();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 卡号输入时禁止粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // When RetailGlobal.IsVipKeyInputSave is false, each KeyDown in the card box is marked
            // handled. KeyPreview is on, so the form's KeyDown has already seen the key, and
            // Enter, F1 and the other shortcuts keep working.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// 读取会员号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            tbxCardNo.Focus();
        }
        /// <summary>
        /// 读卡事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReadIC_Click(object sender, EventArgs e)
        {
            CardNoInput();
        }
        /// <summary>
        /// 读卡操作
        /// </summary>
        bool CardNoInput()
        {
            // Clears isInit before reading, so a failed read leaves the form with no accepted
            // member.
            isInit = false;
            string receiptNo = "";
            // If the reader is missing or is of type Null, the message is shown and the method
            // returns false without changing the display.
            if ((RetailGlobal.CardReadWirter == null) || (RetailGlobal.CardReadWirter is Null))
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // Lets pending UI messages run before the reader call.
                Application.DoEvents();
                // If the reader throws, its message is shown and the method returns false.
                receiptNo = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            // The id that was read is looked up, and the result, which may be null, goes to
            // SetVipInfo. SetVipInfo handles the not-found case, so this method returns true even
            // when no member matched.
            t_rm_vip_info vip = eShop5POS.Commen.CommonMethod.GetVipAllInfoOther(receiptNo, 2, "", false);
            SetVipInfo(vip);
            return true;
        }
        /// <summary>
        /// Blanks the member labels and the card box and clears isVipPlusStop. It leaves _cardId,
        /// _cardNo, isInit, labPlus, the certificate grid and lbInfo unchanged, which is why
        /// callers set lbInfo before calling it.
        /// </summary>
        private void CleanDisplay()
        {
            lbPlusStopDate.Text = string.Empty;
            lbName.Text = string.Empty;
            lbId.Text = string.Empty;
            lbTel.Text = string.Empty;
            tbxCardNo.Text = string.Empty;
            tbxCardNo.Focus();
            isVipPlusStop = false;
        }
        /// <summary>
        /// 设置Vip
        /// </summary>
        /// <param name="vip"></param>
        private void SetVipInfo(EVMETOR.MODEL.t_rm_vip_info vip)
        {
            // A null member shows the not-found text in lbInfo and clears the display.
            if (vip == null)
            {
                this.lbInfo.Text = Language.GetString("#0112");
                CleanDisplay();
                return;
            }
            // A card is accepted only when card_status is '0' and use_num is positive. Statuses
            // '1' to '4' choose the reason text, and any other non-zero status keeps the default
            // 无效. A status '0' card with use_num 0 gets 超过使用次数. For example, status '2' with
            // use_num 5 shows 挂失.
            if (vip.card_status != '0' || vip.use_num <= 0)
            {
                string msg = "无效";
                switch (vip.card_status)
                {
                    case '1': msg = "无效"; break;
                    case '2': msg = "挂失"; break;
                    case '3': msg = "作废"; break;
                    case '4': msg = "黑名单"; break;
                }
                if (vip.card_status == '0' && vip.use_num <= 0) msg = "超过使用次数";
                this.lbInfo.Text = string.Format(Language.GetString("#0115"), msg);
                CleanDisplay();
                return;
            }
            // A null vip_end_date skips this check. Whole days are compared against
            // RetailGlobal.DefDateTime, and TimeSpan.Days truncates toward zero, so a card that
            // ends on the same calendar day gives 0 and passes. A card that ended the day before
            // gives -1 and is rejected.
            if (vip.vip_end_date != null)
            {
                if ((vip.vip_end_date.Value.Date - RetailGlobal.DefDateTime).Days < 0)
                {
                    lbInfo.Text = Language.GetString("#814");
                    CleanDisplay();
                    return;
                }
            }
            // From this point the card is accepted. isInit is set first, then the labels, the card
            // fields and the PLUS data are filled.
            isInit = true;
            // The phone falls back to mobile when vip_tel is null or empty.
            lbTel.Text = string.IsNullOrEmpty(vip.vip_tel) ? vip.mobile : vip.vip_tel;
            this.lbName.Text = vip.vip_name;
            this.lbId.Text = vip.social_id;
            this.lbInfo.Text = "此卡号有效";
            // The card box is overwritten with the card's own card_flowno, which replaces whatever
            // was typed or scanned.
            this.tbxCardNo.Text = vip.card_flowno;
            this._cardId = vip.card_id;
            this._cardNo = vip.card_flowno;
            // The hidden label gets "1" only when acc_flag is '1' and the current time lies
            // strictly between vip_start_date and vip_end_date. A null vip_end_date makes the
            // lifted comparison false, which gives "0".
            if (vip.acc_flag.ToString().Trim() == "1" && vip.vip_start_date < DateTime.Now && vip.vip_end_date > DateTime.Now)
                this.lblaccflag.Text = "1";
            else
                this.lblaccflag.Text = "0";
            // The default ID caption is kept when vip_credentials is blank or equals the numeric
            // string of VipCredentials.Other. Otherwise the enum alias, spaced by StringFill,
            // replaces the caption. Convert.ToInt32 throws if the value is not numeric.
            if (string.IsNullOrWhiteSpace(vip.vip_credentials) ||
                vip.vip_credentials == ((int)CoreEnum.VipCredentials.Other).ToString("d"))
            {
                label4.Text = "证 件 号：";
            }
            else
            {
                string aliasName = CommonMethod.GetEnumAliasName<CoreEnum.VipCredentials>(System.Convert.ToInt32(vip.vip_credentials));
                if (!string.IsNullOrEmpty(aliasName))
                    label4.Text = StringFill(aliasName);
            }
            // These three run in this order and all key on _cardId, which was set just above. The
            // last two return early when RetailGlobal.IsConnectonServer is false, and then leave
            // labPlus and the grid as they were.
            ShowVipPlusInfo();//plus截止日期
            ShowVipPlusFlow();//plus流水
            ShowVipCertificate();//赠送凭证
        }
        /// <summary>
        /// 字串填充
        /// </summary>
        /// <param name="oriText"></param>
        /// <returns></returns>
        private static string StringFill(string oriText)
        {
            // Spreads a short caption so it lines up with the four-space captions on the form. Two
            // characters AB become A, four spaces, B. Three characters ABC become A B C with
            // single spaces. Longer names stay unchanged. A full-width colon is always appended.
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
        /// <summary>
        /// 显示会员的plus信息（截止日期）
        /// </summary>
        private void ShowVipPlusInfo()
        {
            // Starts from the not-purchased text with no stop flag. These values remain when
            // GetPlusInfo returns null or no rows.
            lbPlusStopDate.Text = "(尚未购买)";
            isVipPlusStop = false;
            DataTable tmpDt = RetailGlobal.Bll.GetPlusInfo(_cardId);
            if (tmpDt != null && tmpDt.Rows.Count > 0)
            {
                // Only the first row is read. If end_date cannot be parsed, the not-purchased text
                // stays, but stop_flag is still checked, so the text can end up as (尚未购买)(已终止).
                object obj = tmpDt.Rows[0]["end_date"];
                DateTime? dtEndDate = SIString.TryDateTime(obj);
                if (dtEndDate.HasValue)
                {
                    lbPlusStopDate.Text = dtEndDate.Value.ToString("yyyy-MM-dd");
                    // Compares against today's date, so a membership that ends today is not marked
                    // (已过期).
                    if (dtEndDate.Value < DateTime.Today)
                    {
                        lbPlusStopDate.Text += "(已过期)";
                    }
                }

                string stopFlag = SIString.TryStr(tmpDt.Rows[0]["stop_flag"]);
                if ("1".Equals(stopFlag))
                {
                    isVipPlusStop = true;
                    lbPlusStopDate.Text += "(已终止)";
                }
            }
        }

        /// <summary>
        /// 获取会员plus流水可退款金额(参考)
        /// </summary>
        private void ShowVipPlusFlow()
        {
            //线上方式
            if (!RetailGlobal.IsConnectonServer)
            {
                // When offline, labPlus keeps its previous text and Tag.
                return;
            }
            DataSet ds = RetailGlobal.ServerBll.GetVipPlusFlow(_cardId);
            // Looks for the table named GetVipPlusFlow by name. If the DataSet is null, the table
            // is missing or it has no rows, Tag is set to null, and Refund then leaves the PLUS
            // flow table out of its DataSet.
            DataTable dtFlow = ds != null ? ds.Tables["GetVipPlusFlow"] : null;
            if (ds != null && ds.Tables.Count > 0 && dtFlow != null && dtFlow.Rows.Count > 0)
            {
                // A copy of the rows is kept in labPlus.Tag so Refund can send these same rows as
                // dtPlusFlow without another server call.
                DataTable dtCopy = dtFlow.Copy();
                labPlus.Tag = dtCopy;
                decimal sumAmt = 0;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < dtFlow.Rows.Count; i++)
                {
                    DataRow dr = dtFlow.Rows[i];
                    string flowNo = SIString.TryStr(dr["plus_no"]);
                    string plusName = SIString.TryStr(dr["plus_name"]);
                    // DF is shown as the remaining days through TryInt, and RetRealAmt is the
                    // reference refund amount for each flow. Unparsable values become whatever the
                    // SIString helpers return.
                    string DF = (SIString.TryInt(dr["DF"])).ToString();
                    decimal amt = SIString.TryDec(dr["RetRealAmt"]);
                    sb.AppendFormat("Plus方案[{0}-{1}],剩余天数:{2},可退款金额(参考):{3}; ", flowNo, plusName, DF, amt.ToString("F2"));
                    sb.AppendLine();
                    sumAmt += amt;
                }
                // The total is inserted at the front after the loop. For example, two flows with
                // RetRealAmt 30 and 12.5 give a first line of 参考可退款总额：42.50; followed by one line
                // per flow. The amount box is not filled from this total, so the cashier types the
                // refund amount.
                sb.Insert(0, string.Format("参考可退款总额：{0}; " + Environment.NewLine, sumAmt.ToString("F2")));
                labPlus.Text = sb.ToString();
            }
            else
            {
                labPlus.Tag = null;
                labPlus.Text = "PLUS可退款不存在";
            }
        }

        /// <summary>
        /// 获取plus赠送的礼券（会员赠送的礼券）
        /// </summary>
        private void ShowVipCertificate()
        {
            //线上方式
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            DataTable dt = RetailGlobal.ServerBll.GetVipCertificate(_cardId);
            if (dt != null)
            {
                // Adds a string chk_item column that defaults to "0". This matches the grid
                // checkbox column's TrueValue "1" and FalseValue "0", so Refund and
                // SelectOrUnselectAll read and write it as a string.
                DataColumn colId = new DataColumn("chk_item", typeof(string));
                colId.DefaultValue = "0";
                dt.Columns.Add(colId);
            }
            string[] strOrder = new string[] { "chk_item", "giftcert_no", "gift_type_name", "gift_money", "memo", "oper_date", "status" };
            // ToTable over a copy keeps only these columns, in the grid's order. It throws if the
            // server table lacks any of the names. A null table clears the grid.
            this.dgvList.DataSource = dt == null ? null : new DataView(dt.Copy(), string.Empty, string.Empty, DataViewRowState.CurrentRows).ToTable(false, strOrder);
        }

        /// <summary>
        /// 键盘输入卡号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            // On Cancel the card box and the currently loaded member stay as they are.
            FrmNum frm = new FrmNum("请输入卡号", true);
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                this.tbxCardNo.Text = frm.Card;
                GetCardId();
            }
        }
        /// <summary>
        /// 根据输入的卡号获取会员信息
        /// </summary>
        private void GetCardId()
        {
            isInit = false;
            string receiptNo = this.tbxCardNo.Text.Trim();
            // The trimmed text goes through CommonMethod.GetCardNo. If the result is blank, a
            // message is shown and the display is cleared, and isInit stays false.
            receiptNo = CommonMethod.GetCardNo(receiptNo);
            if (receiptNo.Trim() == "")
            {
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }
            DataTable cardListDT = RetailGlobal.ServerBll.GetListVipCard(receiptNo, 2, "", false, false);
            if (cardListDT != null && cardListDT.Rows.Count > 0)
            {
                // Several cards can match one number. With RetailGlobal.IsVipJZFirst set and
                // exactly one row from GetSingleVipCard, that row's card_id is used. Otherwise
                // FrmVipSelect lets the cashier choose.
                if (cardListDT.Rows.Count > 1)
                {
                    DataTable curSingleVipCardDT = RetailGlobal.ServerBll.GetSingleVipCard(receiptNo, 2, "");
                    if (RetailGlobal.IsVipJZFirst && curSingleVipCardDT != null && curSingleVipCardDT.Rows.Count == 1)
                    {
                        receiptNo = curSingleVipCardDT.Rows[0]["card_id"].ToString();
                    }
                    else
                    {
                        FrmVipSelect frm = new FrmVipSelect(cardListDT, true);
                        DialogResult result = frm.ShowDialog();
                        if (result == DialogResult.OK)
                            receiptNo = frm.CardNo;
                        else
                        {
                            // Cancelling the selection clears the box and returns with isInit
                            // still false and the labels unchanged.
                            tbxCardNo.Text = string.Empty;
                            tbxCardNo.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // With a single match, its card_id is used directly.
                    receiptNo = cardListDT.Rows[0]["card_id"].ToString();
                }
                // The member is built from the chosen card_id and the rows already fetched, so no
                // second lookup is needed.
                EVMETOR.MODEL.t_rm_vip_info tmpVip = eShop5POS.Commen.CommonMethod.GetVipInfoByRow(receiptNo, cardListDT, true, true);
                SetVipInfo(tmpVip);
            }
            else
            {
                // If no card list was returned, GetVipInfoOther is tried on the same number. The
                // not-found message appears only when that also returns null.
                EVMETOR.MODEL.t_rm_vip_info tmpVip = eShop5POS.Commen.CommonMethod.GetVipInfoOther(receiptNo, 2, "", true);
                if (tmpVip != null)
                {
                    SetVipInfo(tmpVip);
                    return;
                }
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                CleanDisplay();
            }
        }

        #region 人脸识别
        /// <summary>
        /// Runs only when RetailGlobal.IsUseFace is set.
        /// </summary>
        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.IsUseFace)
            {
                try
                {
                    // An unregistered install is blocked once TryFaceTimes exceeds 2. The counter
                    // rises only after a face is recognised, so starting from 0 it allows three
                    // recognitions (at counts 0, 1 and 2) and then blocks.
                    if (RetailGlobal.IsFaceRegister == false && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }
                    FaceRecognition.Model.FaceData face = new FaceRecognition.Model.FaceData();

                    //识别人脸
                    face = FaceRecognition.FaceMarager.SelectFaceData(new FaceRecognition.Model.ParentCtrlInfo { Size = this.Size, Locatoion = this.Location }, false);
                    if (face == null || face.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    if (RetailGlobal.IsFaceRegister == false)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }

                    // The recognised face id is mapped to a store card id. An empty result stops
                    // with a message, and the current member is kept.
                    string cardId = RetailGlobal.ServerBll.FaceCardId(face.FaceID);
                    if (string.IsNullOrEmpty(cardId))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    EVMETOR.MODEL.t_rm_vip_info tmpVip = eShop5POS.Commen.CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
                    SetVipInfo(tmpVip);
                }
                catch (Exception ex)
                {
                    // Exceptions on this path are only written to the error log. No message is
                    // shown to the cashier.
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("未开启人脸识别功能！", RetailGlobal.AppTitle);
            }
        }
        #endregion

        /// <summary>
        /// Runs on every activation, including after each dialog closes, not only once. The switch
        /// uses the upper-cased card type, so "none" in any case matches the NONE branch.
        /// </summary>
        private void FrmPlusVipRefund_Activated(object sender, EventArgs e)
        {
            tbxCardNo.ImeMode = ImeMode.Close;
            switch (RetailGlobal.VipSavCardType.ToUpper())
            {
                case "IC卡":
                case "磁卡或条码卡":
                    //加载VIP识别界面
                    this.Cursor = Cursors.WaitCursor;

                    // In a branch store whose VipSavAmtType is "2", the status line is cleared.
                    if (RetailGlobal.IsBranch && RetailGlobal.VipSavAmtType.Equals("2"))
                    {
                        this.lbInfo.Text = "";
                    }
                    this.Cursor = Cursors.Default;

                    // Focus goes to the card box while no member is loaded and the box is enabled.
                    // Otherwise it goes to the amount box.
                    if (this.tbxCardNo.Enabled == true && string.IsNullOrEmpty(_cardId))
                    {
                        tbxCardNo.Focus();
                    }
                    else
                    {
                        tbxAmt.Focus();
                    }
                    break;
                case "NONE":
                    // NONE and any unlisted card type disable the refund button and the card box.
                    // The keyboard button is hidden only for NONE.
                    this.lbInfo.Text = Language.GetString("#0124");
                    this.btnRefund.Enabled = false;
                    this.tbxCardNo.Enabled = false;
                    this.btnKeyBoard.Visible = false;
                    break;
                default:
                    this.lbInfo.Text = Language.GetString("#0125");
                    this.btnRefund.Enabled = false;
                    this.tbxCardNo.Enabled = false;
                    break;
            }
        }
        private void FrmPlusVipRefund_Load(object sender, EventArgs e)
        {
            // The payment list loads first. Labels are blanked only when the constructor did not
            // already load a member.
            InitPayment();
            btnReadIC.Visible = false;
            if (!isInitCard)
            {
                lbName.Text = string.Empty;
                lbId.Text = string.Empty;
                lbTel.Text = string.Empty;
                lbPlusStopDate.Text = string.Empty;//截止日期
            }
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                btnKeyBoard.Visible = false;
            }
            if (RetailGlobal.IsVipNoInvisible)
            {
                // Masks the card number on screen when RetailGlobal.IsVipNoInvisible is set. Print
                // applies the same setting to the receipt.
                tbxCardNo.PasswordChar = '*';
            }
            // The read button, hidden at the start of Load, is shown only when the card type is
            // exactly IC卡.
            btnReadIC.Visible = (RetailGlobal.VipSavCardType == "IC卡");
            timer1.Enabled = true;
            // The interval comes from RetailGlobal.VipEmptyTime in milliseconds. Convert.ToInt32
            // throws on a non-numeric value, and the WinForms Timer rejects an interval below 1.
            timer1.Interval = System.Convert.ToInt32(RetailGlobal.VipEmptyTime);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // When typing is not allowed, each tick wipes the card box while it has focus, so any
            // text left there is cleared after VipEmptyTime.
            if (RetailGlobal.IsVipKeyInputSave == false && this.tbxCardNo.Focused)
            {
                this.tbxCardNo.Text = string.Empty;
            }
        }

        /// <summary>
        /// KeyPreview routes every key here before the focused control sees it. F3 and F12 call the
        /// click handlers with null arguments, and neither handler reads them.
        /// </summary>
        private void FrmPlusVipRefund_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                CardNoInput();
            }
            else if (e.KeyCode == Keys.Enter)
            {
                if (tbxCardNo.Focused)
                {
                    // With 扫码 selected, the scanned text is first turned into a card number by
                    // WeChatStoreHelper. On failure, the ref argument carries the error text,
                    // which is shown before the box is cleared.
                    if (rbnCardNo2.Checked)
                    {
                        string cardId = string.Empty;
                        if (!WeChatStoreHelper.WeiXinGetCardNo(tbxCardNo.Text.Trim(), ref cardId))
                        {
                            MessageBox.Show(cardId, RetailGlobal.AppTitle);
                            tbxCardNo.Text = string.Empty;
                            return;
                        }
                        tbxCardNo.Text = cardId;
                    }
                    // After the lookup, focus moves to the amount box whether or not the card was
                    // accepted.
                    GetCardId();
                    tbxAmt.Focus();
                }
                else if (tbxAmt.Focused)
                {
                    // Enter in the amount box only moves focus to the refund button. A second
                    // Enter is then handled by the button itself.
                    btnRefund.Focus();
                }
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnRefund_Click(null, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                cmbPayment.Focus();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape closes here, and the form's CancelButton is also btnCancel.
                Close();
            }
            else if (e.KeyCode == Keys.F12)
            {
                btnGetFaceId_Click(null, null);
            }
        }
        /// <summary>
        /// 按钮 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// 按钮 退款
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefund_Click(object sender, EventArgs e)
        {
            Refund();
        }
        /// <summary>
        /// 退款业务逻辑
        /// </summary>
        private void Refund()
        {
            // A flow number is taken at the start. Gfunc.SetFlowNo is reached only at the end of a
            // successful refund. payCard stays empty throughout.
            string flowNo = Gfunc.GetFlowNo();
            string payCard = string.Empty;
            // If no member is loaded, the lookup runs again from the card box. If it still fails,
            // the method stops, relying on the messages the lookup showed.
            if (!isInit)
            {
                this.GetCardId();
            }
            if (!isInit)
            {
                return;
            }
            // The method returns silently when RetailGlobal.IsConnectonServer is false.
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            if (string.IsNullOrEmpty(tbxAmt.Text.Trim()))
            {
                MessageBox.Show("请输入退款金额!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }
            decimal payAmt = 0;
            // An unparsable amount becomes 0 and fails the same check as zero or a negative
            // amount. For example, "abc" and "-5" both show the must-be-greater-than-zero message.
            decimal.TryParse(tbxAmt.Text.Trim(), out payAmt);
            if (payAmt <= 0)
            {
                MessageBox.Show("退款金额输入错误，金额必须大于零!", RetailGlobal.AppTitle);
                tbxAmt.SelectAll();
                tbxAmt.Focus();
                return;
            }

            // The end date is read again through GetPlusEndDate instead of being taken from the
            // label. No date means no PLUS purchase. An end date earlier than the current moment
            // is refused as expired.
            object objEnd = RetailGlobal.Bll.GetPlusEndDate(this._cardId);//result = null 为对象未建立
            DateTime? dtEnd = SIString.TryDateTime(objEnd);
            if (!dtEnd.HasValue)
            {
                MessageBox.Show("该会员尚未购买PLUS会员，无法退款!", RetailGlobal.AppTitle);
                tbxCardNo.SelectAll();
                tbxCardNo.Focus();
                return;
            }
            else if (dtEnd < DateTime.Now)
            {
                MessageBox.Show("该PLUS会员已过期，无法退款!", RetailGlobal.AppTitle);
                tbxCardNo.SelectAll();
                tbxCardNo.Focus();
                return;
            }
            // For a terminated membership the cashier must confirm. Answering No stops the refund
            // before any payment is taken.
            if (isVipPlusStop)
            {
                if (MessageBox.Show("该PLUS会员状态为已终止，退款后状态将变更为正常。是否继续退款？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            //创建支付单
            List<t_rm_payflow> payflow = new List<t_rm_payflow>();
            // The pay way code is the Value of the selected ListItem. The SPAY branch can replace
            // it with the code returned from that payment.
            string payWay = (cmbPayment.SelectedItem as eShop5POS.Commen.ListItem).Value;
            string payName = string.Empty;
            string posVipNo = string.Empty;
            // The default rate of 1 is overwritten by GetPaymentInfo, and it decides coin_no in
            // the pay flow.
            decimal coinRate = 1;
            string cardNo = "";

            //判断服务器是否连接
            if (RetailGlobal.ServerBll.TestConnection())
            {
                // The pay way is looked up for its name and rate only after TestConnection
                // succeeds. An unknown pay way stops the refund.
                if (!RetailGlobal.Bll.GetPaymentInfo(payWay, ref payName, ref coinRate))
                {
                    MessageBox.Show("当前付款方式不存在！", RetailGlobal.AppTitle);
                    return;
                }
                #region 如果为支付宝or微信则开启支付
                if ((cmbPayment.SelectedItem as eShop5POS.Commen.ListItem).Value.Trim() == "ZFB")
                {
                    //通过后台设置版本
                    if (RetailGlobal.Alipay_version != "1.0")
                    {
                        #region 支付宝2.0
                        // On the 2.0 path, alipay_UseAuthoriza "0" requires the app id, public key
                        // and private key. Any other value requires only the app id.
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")//直连
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) || string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) || string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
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
                        // realAmt is sent as 0, and returnAmt equals the entered amount.
                        decimal realAmt = 0;

                        decimal returnAmt = payAmt;
                        try
                        {
                            PayAli zfb = new PayAli();
                            // Each amount is rounded to two decimals with Math.Round's default
                            // banker's rounding, made positive and multiplied by 100 to give
                            // cents. For example, 19.99 becomes 1999.
                            Evmetor.Payments.Core.TradePayResponse result = zfb.Pay(false, flowNo, System.Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), System.Convert.ToInt32(Math.Round(Math.Abs(realAmt), 2) * 100), System.Convert.ToInt32(Math.Round(Math.Abs(returnAmt), 2) * 100), "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                            if (result.TradeStatus==Evmetor.Payments.Model.TradeStatus.TRADE_SUCCESS)
                            {
                                string m_out_trade_no = result.OutTradeNo;
                                // The returned merchant order number must contain this flow
                                // number. Otherwise the mismatch is shown and logged, and the
                                // refund stops before any pay flow is built.
                                if (m_out_trade_no.Contains(flowNo)==false)
                                {
                                    string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", m_out_trade_no, flowNo);
                                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                                    Gfunc.WriteErrorLog(msg);
                                    return;
                                }
                                string trade_no = result.TradeNo;
                            }
                            else
                            {
                                MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            string errMsg = "支付宝支付异常：" + ex.Message;
                            Gfunc.WriteErrorLog(errMsg);
                            MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                            return;
                        }
                        #endregion
                    }
                    else
                    {
                        #region 支付宝1.0
                        // On the 1.0 path, the dialog's ReturnMoney replaces payAmt, and that
                        // value then goes into the pay flow. Cancelling shows the cancel message
                        // and stops.
                        FrmPayZfb zfb = new FrmPayZfb(ZfbPayState.PayAmt, payAmt, flowNo, "");
                        zfb.ShowDialog();
                        if (!zfb.IsCancel)
                        {
                            payAmt = zfb.ReturnMoney;
                        }
                        else
                        {
                            MessageBox.Show(string.Format(Language.GetString("#0077"), cmbPayment.Text.Trim()), RetailGlobal.AppTitle);
                            return;
                        }
                        #endregion
                    }
                }
                else if ((cmbPayment.SelectedItem as eShop5POS.Commen.ListItem).Value.Trim() == "WXF")
                {
                    // The WXF path needs RetailGlobal.WSubMchID set. PayWXF shows its own
                    // messages, so a false result just returns.
                    if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                    {
                        MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (payAmt <= 0)
                    {
                        MessageBox.Show("微支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (!PayWXF(payAmt, flowNo, PosSaleWay.Sale))
                    {
                        return;
                    }
                }
                else if ((cmbPayment.SelectedItem as eShop5POS.Commen.ListItem).Value.Trim() == "SPAY")//思迅支付【思迅支付中心付款】
                {
                    // The SPAY path needs RetailGlobal.SPay_shopno set.
                    if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                    {
                        MessageBox.Show("思迅支付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (payAmt <= 0)
                    {
                        MessageBox.Show("思迅支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                        return;
                    }
                    string retCode = "";
                    if (!SPayBLL.SPay(null, "", 0, flowNo, "", DateTime.Now, payAmt, PosSaleWay.Sale, ref cardNo, ref retCode, ""))
                    {
                        return;
                    }
                    else
                    {
                        // On success, payWay becomes the returned retCode, so the pay flow records
                        // that code rather than SPAY.
                        payWay = retCode;
                        AddPayName = retCode == "SZF" ? "扫码付_支付宝" : (retCode == "SWX" ? "扫码付_微信" : "");
                        AddPayName = retCode == "SUP" ? "扫码付_云闪付" : AddPayName;
                    }
                }
                else if ((cmbPayment.SelectedItem as eShop5POS.Commen.ListItem).Value.Trim() == "SAV")//储值卡
                {
                    // The stored-value path charges the card number shown in the card box, which
                    // SetVipInfo set to card_flowno.
                    string vipNo = tbxCardNo.Text;

                    if (!SavPay(payAmt, vipNo)) return;
                }
                #endregion
            }
            else
            {
                // A failed TestConnection stops the refund before any payment call is made.
                MessageBox.Show("支付失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                return;
            }
            // Builds one pay flow row with flow_id 1 and sell_way 'B'. Sale and pay amounts are
            // both payAmt. card_id comes from _cardNo, and coin_no is RMB when the rate is 1 and
            // the pay way otherwise.
            t_rm_payflow PayFlows = new t_rm_payflow();
            PayFlows.flow_id = 1;
            PayFlows.flow_no = flowNo;
            PayFlows.pay_way = payWay;
            PayFlows.pay_name = payName;
            PayFlows.coin_no = coinRate == 1 ? "RMB" : payWay;
            PayFlows.coin_rate = coinRate;
            PayFlows.sale_amount = payAmt;
            PayFlows.pay_amount = payAmt;
            PayFlows.sell_way = 'B';
            PayFlows.rdm_no = Gfunc.GetRandNo();
            PayFlows.card_id = this._cardNo;
            PayFlows.card_no = "";
            PayFlows.pay_card = payCard;
            PayFlows.branch_no = RetailGlobal.BranchNo;
            PayFlows.oper_id = RetailGlobal.CashierNo;
            PayFlows.other1 = posVipNo;
            PayFlows.upcert_flag = "0";
            PayFlows.memo = "PLUS会员退款";
            PayFlows.sale_man = RetailGlobal.SaleMan;
            PayFlows.shift_no = RetailGlobal.ShiftNumber;
            payflow.Add(PayFlows);

            //判断是买单是否有数据，没有则显示没生成支付单
            if (payflow == null || payflow.Count == 0)
            {
                MessageBox.Show("退款失败！未完成退款！", RetailGlobal.AppTitle);
                return;
            }
            foreach (t_rm_payflow pay in payflow)
            {
                // The shift report (GetPayCash2) files PLUS flows by this memo; sell way 'B' marks
                // them as the refund.
                pay.memo = "PLUS会员购买";
                pay.sale_man = RetailGlobal.SaleMan;
                pay.shift_no = RetailGlobal.ShiftNumber;
            }
            DataTable dt = new DataTable();
            dt.TableName = "t_rm_payflow";
            // Copies the pay flows into a table named t_rm_payflow, the first table of the DataSet
            // sent to the server.
            RetailGlobal.Bll.CopyPayFlowToDataTable(dt, payflow);

            #region 创建dataset
            //需处理终止的实物券
            List<string> lstCert = new List<string>();
            foreach (DataGridViewRow row in dgvList.Rows)
            {
                // A row counts as selected when its chk_item value equals the string "1", as set
                // by the checkbox column or by SelectOrUnselectAll.
                if ("1".Equals(row.Cells["chk_item"].Value))
                {
                    // Collects the certificate numbers of the selected rows, in grid order.
                    lstCert.Add(row.Cells["giftcert_no"].Value.ToString());
                }
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            //Plus流水
            if (labPlus.Tag != null && (labPlus.Tag is DataTable))
            {
                DataTable tmpDt = labPlus.Tag as DataTable;
                // The cached table is renamed in place. A copy is added because a DataTable can
                // belong to only one DataSet.
                tmpDt.TableName = "dtPlusFlow";
                ds.Tables.Add(tmpDt.Copy());
            }
            //实物券
            string certNos = string.Format("'{0}'", string.Join("','", lstCert));
            #endregion

            // certNos holds the selected numbers, quoted and comma-joined, so A1 and B2 give
            // 'A1','B2'. Local saving happens only when the server reports success. A failure
            // shows a message and leaves the form open.
            bool isSuccess = RetailGlobal.ServerBll.RefundVipPlus(_cardId, flowNo, certNos, RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.SaleMan, ds);
            if (isSuccess)
            {
                RetailGlobal.Bll.SavePlusPayFlow(payflow);//保存会员plus支付单
                RetailGlobal.Bll.SavePlusInfo(_cardId, 0, true, 0);//终止会员plus状态
            }
            else
            {
                MessageBox.Show("退款失败，请联系管理员！", RetailGlobal.AppTitle);
                return;
            }
            // After success, the receipt is printed, the flow number is advanced, and DialogResult
            // OK closes the modal form.
            MessageBox.Show("退款成功！", RetailGlobal.AppTitle);
            //打印小票
            Print(flowNo, payflow);
            Gfunc.SetFlowNo();
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 打印小票
        /// </summary>
        /// <param name="flowNo"></param>
        private void Print(string flowNo, List<t_rm_payflow> payflow)
        {
            List<string> printData = new List<string>();
            printData.Add("PLUS会员退款");
            printData.Add("退款时间:   " + DateTime.Now);
            printData.Add("退款单号:   " + flowNo);
            // The receipt shows *** instead of the card id when the number is hidden on screen.
            printData.Add("会员卡号:   " + (RetailGlobal.IsVipNoInvisible ? "***" : _cardId));
            // The member name is fetched again from the server by _cardId. If no row comes back,
            // the name line is left out.
            DataTable tmpDt = RetailGlobal.ServerBll.GetListVipCard(_cardId, 2, string.Empty, false, false);
            if (tmpDt != null && tmpDt.Rows.Count > 0)
            {
                printData.Add("会员姓名:   " + tmpDt.Rows[0]["vip_name"].ToString());
            }
            // The amount is parsed again from the amount box and formatted with
            // RetailGlobal.PosSaleAmtPoint.
            printData.Add("退款金额:   " + SIString.TryDec(this.tbxAmt.Text.Trim()).ToString(RetailGlobal.PosSaleAmtPoint));
            //付款方式
            if (payflow != null && payflow.Count > 0)
            {
                // A single pay flow prints only its name. Several print name and amount on each
                // line, and continuation lines are indented to line up under the first.
                if (payflow.Count == 1)
                {
                    printData.Add("付款方式:   " + payflow[0].pay_name);
                }
                else
                {
                    for (int i = 0; i < payflow.Count; i++)
                    {
                        if (i == 0)
                        {
                            printData.Add(string.Format("付款方式:   {0}   {1}", payflow[i].pay_name, payflow[i].pay_amount.ToString(RetailGlobal.PosSaleAmtPoint)));
                        }
                        else
                        {
                            printData.Add(string.Format("            {0}   {1}", payflow[i].pay_name, payflow[i].pay_amount.ToString(RetailGlobal.PosSaleAmtPoint)));
                        }
                    }
                }
            }
            // The end date is read again after the refund, so the receipt shows the stored value
            // as it now stands, or - when there is none.
            DateTime? plusEndDate = SIString.TryDateTime(RetailGlobal.Bll.GetPlusEndDate(_cardId));//plus截止日期
            printData.Add("PLUS截止日期: " + (plusEndDate.HasValue ? plusEndDate.Value.ToString("yyyy-MM-dd") : "-"));

            BalanceBase BalanceBLL = BalanceFatory.GetBll(BalanceFatory.Balance);
            // When a printer name is set and the balance object is a PC-balance type, printing
            // goes through VipPrint and returns. Otherwise the POS printer is opened, the buffer
            // cleared, header and lines queued, sent and closed, in that order.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && BalanceBLL != null && BalanceBLL._isPCBalance)
            {
                //电脑收银 POS打印
                (BalanceBLL as IPCPrinterCashDrawerBase).VipPrint(printData);
                return;
            }
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintAtOnce(printData);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }

        private void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            SelectOrUnselectAll(chkAll.Checked);
        }
        /// <summary>
        /// 全选/取消全选
        /// </summary>
        private void SelectOrUnselectAll(bool isSelect)
        {
            // EndEdit commits a checkbox cell being edited, so a pending edit does not overwrite
            // the values set in the loop.
            dgvList.EndEdit();
            for (int i = 0; i < dgvList.Rows.Count; i++)
            {
                // Writes the strings "1" and "0" to match the column's TrueValue and FalseValue
                // and the check in Refund.
                dgvList.Rows[i].Cells["chk_item"].Value = isSelect ? "1" : "0";
            }
        }
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay)
        {
            try
            {
                // Writes a preparation entry to the operation log before paying. If that logging
                // throws, the outer catch writes a failure entry and returns false.
                string logSerialNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = logSerialNo, operType = "TOT", money = payAmt, strMemo = "微支付准备数据..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                try
                {
                    PayWx zfb = new PayWx();
                    Evmetor.Payments.Core.TradePayResponse result = new Evmetor.Payments.Core.TradePayResponse();
                    // The order number sent is the flow number without its first eight characters.
                    // The amount is in cents, so 8.50 becomes 850. Substring throws for a flow
                    // number shorter than eight characters, and the inner catch reports it.
                    result = zfb.Pay(false, 0, curFlowNo.Substring(8), System.Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100), "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                    if (result.TradeStatus == Evmetor.Payments.Model.TradeStatus.TRADE_SUCCESS)
                    {
                        string m_out_trade_no = result.OutTradeNo;
                        // Success also requires the shortened flow number to appear in the
                        // returned merchant order number. Otherwise the mismatch is shown and
                        // logged, and the method returns false.
                        if (m_out_trade_no.Contains(curFlowNo.Substring(8)) == false)
                        {
                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", m_out_trade_no, curFlowNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);
                            return false;
                        }

                        payAmt = Math.Abs(payAmt);
                        string newLogSerialNo = Gfunc.GetFlowNo(false);
                        // A completion entry is logged under a new serial number before the method
                        // reports success.
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = newLogSerialNo, operType = "TOT", money = payAmt, strMemo = "微支付已完成..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                        return true;
                    }
                    else
                    {
                        MessageBox.Show("微支付付款失败或被取消！", RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    string head = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(head);
                    MessageBox.Show(head, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception ex)
            {
                string newLogSerialNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel { sheetNo = newLogSerialNo, operType = "TOT", money = payAmt, strMemo = "支付异常,微支付失败..", operId = RetailGlobal.CashierNo, itemNo = "", salePrice = 0, isGenFlowNo = false });
                MessageBox.Show("支付异常：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        private bool SavPay(decimal payAmt, string vipNo)
        {
            // Opens the stored-value payment dialog on top, for the amount and the given card
            // number. Only DialogResult.OK counts as paid.
            FrmPaySavCard frm = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt, 0, true, true, null, null, null, null, false)
            {
                TopMost = true
            };
            DialogResult result = frm.ShowDialog();
            if (result == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
    }
}
