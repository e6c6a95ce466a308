/*
 * Runs a point-of-sale dialog where a cashier identifies a member card and buys one of the PLUS
 * plans offered to that member. A card is found by a typed or scanned number, the IC reader, or
 * face lookup. Each path ends in SetVipInfo, which validates the card, sets isInit and the card
 * fields, and calls ShowVipPlusPlan to build plan buttons from the server; the first button
 * becomes drPlusPlan. Buy then reads plusNo and payAmt from drPlusPlan and the payment code from
 * lblPaymentType.Tag, takes payment through the chosen channel, records the purchase on the
 * server, saves the pay flow and PLUS data locally and prints a receipt. Function keys in
 * FrmPlusVipBuy_KeyDown repeat the buttons, and the form-level flags isInit and isVipPlusStop
 * carry lookup results into the purchase.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.WebServicePosInfo;
using FaceRecognition.Model;
using PubPromotionFunc;
using ZXing;
using ZXing.QrCode;
using EVMETOR.MODEL;
using Evmetor.Payments.Core;
using Evmetor.Payments.Model;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using FaceRecognition;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS
{
    /// <summary>
    /// Dialog form that keeps the accepted card and the selected plan in fields shared by the
    /// lookup handlers and Buy; the designer section at the end builds its controls.
    /// </summary>
    public class FrmPlusVipBuy : FrmBase
    {
        /// <summary>
        /// Set from the member record in SetVipInfo and sent with _cardId whenever plans are
        /// fetched, so both always come from the same accepted card.
        /// </summary>
        private string _cardType;
        /// <summary>
        /// card_id of the last card SetVipInfo accepted; it is the key for the purchase,
        /// validation, local save and receipt calls in Buy.
        /// </summary>
        private string _cardId;

        /// <summary>
        /// Reading or setting the field does not refresh the labels or change isInit.
        /// </summary>
        public string CardId
        {
            get { return _cardId; }
            set { _cardId = value; }
        }

        /// <summary>
        /// Set only in the SPY branch of Buy from the sub-channel code returned by SPayBLL.SPay;
        /// codes other than SZF, SWX and SUP leave it empty.
        /// </summary>
        string AddPayName = "";

        private string _cardNo;
        /// <summary>
        /// Returns the card's card_flowno passed through SIString.ToDBC; it stays null until
        /// SetVipInfo accepts a card.
        /// </summary>
        public string CardNo
        {
            get { return SIString.ToDBC(_cardNo); }
        }

        /// <summary>
        /// True only after SetVipInfo accepts a card; every lookup clears it first, and Buy will
        /// not go on while it is false.
        /// </summary>
        private bool isInit = false;

        /// <summary>
        /// DataRow behind the selected plan button; plusNo, payAmt and the receipt read from it,
        /// and CleanDisplay and ShowVipPlusPlan reset it to null.
        /// </summary>
        private DataRow drPlusPlan;
        /// <summary>
        /// True when the member's purchase record has stop_flag "1"; Buy then asks about
        /// reactivation instead of confirming the amount.
        /// </summary>
        private bool isVipPlusStop;
        /// <summary>
        /// Set by the card-id constructor after its lookup has filled the member labels, so Load
        /// does not blank them.
        /// </summary>
        private bool isInitCard = false;

        /// <summary>
        /// Plus方案ID
        /// </summary>
        private string plusNo
        {
            // Empty while no plan is selected, which is the check Buy uses to demand a plan first.
            get
            {
                if (drPlusPlan == null) return string.Empty;
                return SIString.TryStr(drPlusPlan["plus_no"]);
            }
        }

        private decimal payAmt
        {
            // sale_price of the selected plan, or 0 when no plan is selected.
            get
            {
                if (drPlusPlan == null) return 0;
                return SIString.TryDec(drPlusPlan["sale_price"]);
            }
            // The setter writes into the plan row, so the amount returned by the ZFB 1.0 dialog
            // replaces sale_price in this loaded row and is what the rest of Buy records.
            set
            {
                if (drPlusPlan != null) drPlusPlan["sale_price"] = value;
            }
        }

        /// <summary>
        /// Opens with no card; a lookup must succeed before Buy can proceed.
        /// </summary>
        public FrmPlusVipBuy()
        {
            InitializeComponent();
            Text = RetailGlobal.AppTitle;
        }
        
        /// <summary>
        /// Puts the given id in the card box and looks it up at once through GetCardId, before Load
        /// runs; any message boxes from that lookup appear before the form is shown.
        /// </summary>
        public FrmPlusVipBuy(string cardId)
        {
            InitializeComponent();
            Text = RetailGlobal.AppTitle;
            tbxCardNo.Text = cardId;
            GetCardId();
            isInitCard = true;
        }

        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // When RetailGlobal.IsVipKeyInputSave is off, each key pressed in the card box is
            // marked handled.
            if (!RetailGlobal.IsVipKeyInputSave) e.Handled = true;
        }

        #region The event for read and input card no.

        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            // Puts focus back in the card box whenever the read-card option is checked or
            // unchecked.
            tbxCardNo.Focus();
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            // Same action as F1: reads the card through the IC reader.
            CardNoInput();
        }

        /// <summary>
        /// 初始化付款方式
        /// </summary>
        private void InitPayment()
        {
            // Loads the payment methods this form allows and preselects RMB. With syz_yzf the SYZ
            // code is allowed as well. The label's Tag gets the upper-case, trimmed pay_way code
            // that Buy later reads as payCoin.
            try
            {
                int selIndex = -1;
                int selindexn = 0;
                string str_where = "";
                if (RetailGlobal.syz_yzf)
                {
                    str_where = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SYZ') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                }
                else
                {
                    str_where = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                }
                string strDefCoinNo = "RMB";
                var payList = RetailGlobal.Bll.GetPaymentInfo(str_where);
                if (payList == null) payList = new List<MODEL.t_bd_payment_info>();
                foreach (MODEL.t_bd_payment_info pay in payList)
                {
                    //不准读取模式 0是禁止 1是允许      
                    if (pay.acc_flag != '1')
                    {
                        //记录下默认币种
                        if (pay.pay_way.Equals(strDefCoinNo))
                        {
                            // selindexn counts only entries whose acc_flag is not '1', and
                            // selIndex stores that count at the RMB entry.
                            selIndex = selindexn;
                        }
                        selindexn++;
                    }
                }
                // A selIndex of -1 (no RMB found) or 0 both use the first row of payList; an empty
                // list makes payList[0] throw, and the catch passes the exception up to Load.
                if (selIndex > 0)
                {
                    lblPaymentType.Text = "(" + payList[selIndex].pay_name + ")";
                    lblPaymentType.Tag = payList[selIndex].pay_way.ToUpper().Trim();
                }
                else
                {
                    lblPaymentType.Text = "(" + payList[0].pay_name + ")";
                    lblPaymentType.Tag = payList[0].pay_way.ToUpper().Trim();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        // read IC card
        private bool CardNoInput()
        {
            // Cleared before the read, so a failed read leaves Buy blocked until a later lookup
            // accepts a card.
            isInit = false;
            string strCardId = "";
            // With no reader configured the method reports it and returns false without changing
            // the display.
            if (RetailGlobal.CardReadWirter == null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }

            try
            {
                Application.DoEvents();
                strCardId = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }

            // The id read from the card gets the same validation as a typed number; SetVipInfo
            // handles whatever comes back, including null.
            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(strCardId, 2, "", false);
            SetVipInfo(vip);
            // Returns true even when SetVipInfo rejects the card; Buy relies on isInit, not on
            // this result.
            return true;
        }
        #endregion

        #region The function for showing the vip info.

        /// <summary>
        /// 清空显示
        /// </summary>
        private void CleanDisplay()
        {
            // Clears the member labels, the card box and the plan buttons, and resets drPlusPlan
            // and isVipPlusStop, so an earlier plan cannot stay selected for Buy after a rejected
            // card. lbInfo is left as it is, so the rejection message stays visible.
            lbPlusStopDate.Text = string.Empty;
            lbName.Text = string.Empty;
            lbId.Text = string.Empty;
            lbTel.Text = string.Empty;
            lbMemo.Text = string.Empty;
            tbxCardNo.Text = string.Empty;
            tbxCardNo.Focus();

            lplPlusPlan.Controls.Clear();
            drPlusPlan = null;
            isVipPlusStop = false;
        }

        /// <summary>
        /// ShowVipInfo.
        /// </summary>
        /// <param name="vip"></param>
        private void SetVipInfo(t_rm_vip_info vip)
        {
            // A null member shows the not-found message and clears the display; isInit stays
            // false, as the caller set it.
            if (vip == null)
            {
                lbInfo.Text = Language.GetString("#0112");
                CleanDisplay();
                return;
            }

            // Any status other than '0', or no uses left, rejects the card. The switch chooses the
            // wording by status ('1' invalid, '2' lost, '3' cancelled, '4' blacklisted), and
            // unknown codes keep the default invalid text.
            if (vip.card_status != '0' || vip.use_num <= 0)
            {
                string MessInfo = "无效";
                switch (vip.card_status)
                {
                    case '1': MessInfo = "无效"; break;
                    case '2': MessInfo = "挂失"; break;
                    case '3': MessInfo = "作废"; break;
                    case '4': MessInfo = "黑名单"; break;
                }
                // Status '0' can only get here because use_num is zero or less, for example
                // use_num 0, so that case is reported as over the usage limit.
                if (vip.card_status.Equals('0') && vip.use_num <= 0) MessInfo = "超过使用次数";
                lbInfo.Text = string.Format(Language.GetString("#0115"), MessInfo);
                CleanDisplay();
                return;
            }
            else
            {
                // An end date earlier than RetailGlobal.DefDateTime by whole days rejects the
                // card; a null end date skips this check.
                if (vip.vip_end_date != null)
                {
                    if ((vip.vip_end_date.Value.Date - RetailGlobal.DefDateTime).Days < 0)
                    {
                        lbInfo.Text = Language.GetString("#814");
                        CleanDisplay();
                        return;
                    }
                }

                // From here the card is accepted. isInit and the card fields are set before plans
                // load, so a card with no plans can still be looked up again by Buy without being
                // rejected.
                isInit = true;
                lbTel.Text = string.IsNullOrEmpty(vip.vip_tel) ? vip.mobile : vip.vip_tel;
                lbName.Text = vip.vip_name;
                lbId.Text = vip.social_id;
                lbInfo.Text = @"此卡号有效";
                // The box is rewritten with card_flowno, so a scanned code or a card_id the
                // cashier typed is replaced by the member's flow number.
                tbxCardNo.Text = vip.card_flowno;
                _cardId = vip.card_id;
                _cardNo = vip.card_flowno;
                _cardType = vip.card_type;
                // Becomes "1" only when acc_flag is '1' and the current time lies strictly between
                // vip_start_date and vip_end_date; a null date makes the lifted comparison false,
                // giving "0".
                if ((vip.acc_flag.ToString().Trim() == "1")
                    && vip.vip_start_date < DateTime.Now
                    && vip.vip_end_date > DateTime.Now)
                {
                    lblaccflag.Text = "1";
                }
                else
                {
                    lblaccflag.Text = "0";
                }

                // Blank or Other credentials keep the default ID caption. Otherwise the enum alias
                // is spaced out by StringFill, and a name that cannot be resolved leaves label4
                // unchanged.
                if (string.IsNullOrWhiteSpace(vip.vip_credentials)
                    || vip.vip_credentials == CoreEnum.VipCredentials.Other.ToString("d"))
                {
                    label4.Text = @"证 件 号：";
                }
                else
                {
                    string vipCredentialsName = CommonMethod.GetEnumAliasName<CoreEnum.VipCredentials>(Convert.ToInt32(vip.vip_credentials));
                    if (!string.IsNullOrEmpty(vipCredentialsName)) label4.Text = StringFill(vipCredentialsName);
                }

                ShowVipPlusPlan();
            }
        }

        private void ShowVipPlusPlan()
        {
            // If the server is unreachable the method returns before clearing anything, so the
            // labels and buttons from an earlier card stay in place.
            if (!RetailGlobal.ServerBll.TestConnection()) return;
            lplPlusPlan.Controls.Clear();
            drPlusPlan = null;
            // Shows "not yet purchased" until table 1 supplies a purchase row.
            lbPlusStopDate.Text = "(尚未购买)";
            isVipPlusStop = false;

            // Table 0 holds the plans offered for this card type and table 1 the member's purchase
            // record; only the first row of table 1 is read.
            DataSet ds = RetailGlobal.ServerBll.GetVipPlusPlanAndInfo(_cardId, _cardType);

            if (ds.Tables.Count > 1)
            {
                //Plus会员已购列表
                DataTable dtVipPlus = ds.Tables[1];
                if (dtVipPlus != null && dtVipPlus.Rows.Count > 0)
                {
                    object stopDateObj = dtVipPlus.Rows[0]["end_date"];
                    DateTime? stopDate = SIString.TryDateTime(stopDateObj);
                    if (stopDate != null)
                    {
                        lbPlusStopDate.Text = stopDate.Value.ToString("yyyy-MM-dd");
                        // A date before today gets the expired marker, for example yesterday's
                        // end_date shows "yyyy-MM-dd(已过期)". An end_date that cannot be parsed
                        // keeps the not-purchased text, but stop_flag is still checked.
                        if (stopDate.Value < DateTime.Today) lbPlusStopDate.Text = lbPlusStopDate.Text + "(已过期)";
                    }

                    var stopFlag = SIString.TryStr(dtVipPlus.Rows[0]["stop_flag"]);
                    // stop_flag "1" adds the terminated marker after any date and sets
                    // isVipPlusStop for the confirmation in Buy.
                    if ("1".Equals(stopFlag))
                    {
                        isVipPlusStop = true;
                        lbPlusStopDate.Text = lbPlusStopDate.Text + "(已终止)";
                    }
                }
            }
            if (ds.Tables.Count > 0)
            {
                //Plus方案
                DataTable dtVipPlusPlan = ds.Tables[0];
                if (dtVipPlusPlan != null && dtVipPlusPlan.Rows.Count > 0)
                {
                    bool isSelected = false;

                    // Creates one ButtonForPlus per plan row and stores the DataRow in its Tag, so
                    // plus_Click can make that row the selected plan.
                    foreach (DataRow dr in dtVipPlusPlan.Rows)
                    {
                        ButtonForPlus btnPlus = new ButtonForPlus();
                        btnPlus.ValidDays = SIString.TryInt(dr["valid_days"]);
                        btnPlus.SalePrice = SIString.TryDec(dr["sale_price"]);
                        btnPlus.SourcePrice = SIString.TryDec(dr["source_price"]);

                        btnPlus.SelectedBorderColor = Theme.MainColor;
                        btnPlus.ValidDaysForeColor = Color.White;
                        btnPlus.ValidDaysBackColor = Theme.MainColor;
                        btnPlus.BorderStyle = System.Windows.Forms.BorderStyle.None;
                        btnPlus.Tag = dr;

                        btnPlus.Click += new EventHandler(plus_Click);
                        lplPlusPlan.Controls.Add(btnPlus);

                        // The first button is selected by calling the click handler directly, so
                        // when plans exist drPlusPlan and lbMemo are set without any click.
                        if (!isSelected)
                        {
                            plus_Click(btnPlus, null);
                            isSelected = true;
                        }
                    }
                }
            }
        }

        private void plus_Click(object sender, EventArgs e)
        {
            // Handles only ButtonForPlus senders; any other sender is ignored.
            var currentButton = sender as ButtonForPlus;
            if (currentButton == null) return;

            if (lplPlusPlan.Controls != null && lplPlusPlan.Controls.Count > 0)
            {
                // Stops at the first selected button it finds, which relies on plus_Click keeping
                // a single selection.
                foreach (Control btn in lplPlusPlan.Controls)
                {
                    var plusBtn = btn as ButtonForPlus;
                    if (plusBtn != null && plusBtn.IsSelected)
                    {
                        plusBtn.IsSelected = false;
                        break;
                    }
                }
            }
            currentButton.IsSelected = true;
            var dr = currentButton.Tag as DataRow;
            if (dr != null)
            {
                // This row now supplies plusNo and payAmt for Buy.
                drPlusPlan = dr;
                lbMemo.Text = dr["memo"].ToString();
            }
        }

        /// <summary>
        /// Pads short captions so they line up with the other labels. Two characters get four
        /// spaces between them and three characters get one space between each, so "AB" becomes "A
        /// B：" and "ABC" becomes "A B C："; other lengths only get the colon added.
        /// </summary>
        private static string StringFill(string oriText)
        {
            // fix the card no type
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
        #endregion

        #region 输入卡号

        /// <summary>
        /// 显示输入卡号
        /// </summary>
        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            // Opens the on-screen number pad; on OK its Card value is looked up exactly like a
            // typed number.
            FrmNum frm = new FrmNum("请输入卡号", true);
            DialogResult drl = frm.ShowDialog();
            if (drl == DialogResult.OK)
            {
                tbxCardNo.Text = frm.Card;
                GetCardId();
            }
        }

        /// <summary>
        /// 得到查询的卡号信息
        /// </summary>
        private void GetCardId()
        {
            // Clears isInit, normalises the box text through CommonMethod.GetCardNo and queries
            // the server list. Several matches are narrowed by GetSingleVipCard or a picker, one
            // match is used directly, and no match falls back to GetVipInfoOther; every accepted
            // record goes through SetVipInfo.
            isInit = false;
            string code_data = tbxCardNo.Text.Trim();
            code_data = CommonMethod.GetCardNo(code_data);

            // An empty number shows a prompt and clears the display, leaving isInit false.
            if (code_data.Trim() == "")
            {
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }

            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(code_data, 2, "", false, false);

            if (dt != null && dt.Rows.Count > 0)
            {
                // With several cards, a single exact match is used without asking only when
                // RetailGlobal.IsVipJZFirst is on; otherwise the cashier chooses in FrmVipSelect.
                if (dt.Rows.Count > 1)
                {
                    DataTable dt2 = RetailGlobal.ServerBll.GetSingleVipCard(code_data, 2, "");
                    if (dt2 != null && dt2.Rows.Count == 1 && RetailGlobal.IsVipJZFirst)
                    {
                        code_data = dt2.Rows[0]["card_id"].ToString();
                    }
                    else
                    {
                        FrmVipSelect frm = new FrmVipSelect(dt, true);
                        DialogResult drl = frm.ShowDialog();
                        if (drl == DialogResult.OK)
                        {
                            code_data = frm.CardNo;
                        }
                        else
                        {
                            // Cancelling the picker empties the box and returns without touching
                            // the labels, so isInit stays false and Buy will try GetCardId again
                            // on an empty box.
                            tbxCardNo.Text = string.Empty;
                            tbxCardNo.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    code_data = dt.Rows[0]["card_id"].ToString();
                }
                // Builds the member record for the chosen card_id from the table already fetched,
                // then validates it.
                t_rm_vip_info vip = CommonMethod.GetVipInfoByRow(code_data, dt, true, true);
                SetVipInfo(vip);
            }
            else
            {
                // Nothing in the list, so one more lookup is tried before the card is reported as
                // unknown.
                t_rm_vip_info vip = CommonMethod.GetVipInfoOther(code_data, 2, "", true);
                if (vip != null)
                {
                    SetVipInfo(vip);
                }
                else
                {
                    MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                    CleanDisplay();
                }
            }
        }

        #endregion

        #region 人脸识别

        /// <summary>
        /// 人脸识别
        /// </summary>
        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // When face recognition is on, turns a recognised face id into a card id on the server
            // and validates that card like any other.
            if (RetailGlobal.IsUseFace)
            {
                try
                {
                    // Unregistered installations get three recognised attempts: TryFaceTimes
                    // values 0, 1 and 2 pass, and at 3 the feature is refused. The counter goes up
                    // only after a face has been found.
                    if (!RetailGlobal.IsFaceRegister && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }
                    FaceData fd = FaceMarager.SelectFaceData(new ParentCtrlInfo { Size = this.Size, Locatoion = this.Location }, false);
                    if (fd == null || fd.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    if (!RetailGlobal.IsFaceRegister)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }

                    // An empty result means the face is known on the platform but not linked to a
                    // member at this store.
                    string cardId = RetailGlobal.ServerBll.FaceCardId(fd.FaceID);
                    if (string.IsNullOrEmpty(cardId))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
                    SetVipInfo(vip);

                }
                catch (Exception ex)
                {
                    // Exceptions are only logged; no message is shown and the display stays as it
                    // was.
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else
            {
                MessageBox.Show("未开启人脸识别功能！", RetailGlobal.AppTitle);
            }
        }


        #endregion

        #region The event for the buy form

        private void FrmPlusVipBuy_Activated(object sender, EventArgs e)
        {
            // Closes the input method on every activation, so digits typed into the card box are
            // not composed as text.
            tbxCardNo.ImeMode = ImeMode.Close;

            // Only the two card-type settings allow purchases. "NONE" or any other value disables
            // buying and the card box and returns before the rest of the handler runs. The setting
            // is compared in upper case.
            switch (RetailGlobal.VipSavCardType.ToUpper())
            {
                case "IC卡":
                case "磁卡或条码卡":
                    break;
                case "NONE":
                    lbInfo.Text = Language.GetString("#0124");
                    btnOk.Enabled = false;
                    tbxCardNo.Enabled = false;
                    btnKeyBoard.Visible = false;
                    return;
                default:
                    lbInfo.Text = Language.GetString("#0125");
                    btnOk.Enabled = false;
                    tbxCardNo.Enabled = false;
                    return;
            }
            this.Cursor = Cursors.WaitCursor;

            // For a branch whose VipSavAmtType is "2" the info line is emptied.
            if (RetailGlobal.IsBranch && RetailGlobal.VipSavAmtType.Equals("2"))
            {
                lbInfo.Text = "";
            }


            this.Cursor = Cursors.Default;

            // Focuses the box only if the switch above left it enabled.
            if (tbxCardNo.Enabled) tbxCardNo.Focus();
        }

        private void FrmPlusVipBuy_Load(object sender, EventArgs e)
        {
            // Payment defaults load first; an exception from InitPayment leaves Load at this
            // point.
            InitPayment();
            btnReadIC.Visible = false;
            // Skipped when the card-id constructor has already filled the labels.
            if (!isInitCard)
            {
                lbName.Text = string.Empty;
                lbId.Text = string.Empty;
                lbTel.Text = string.Empty;
                lbPlusStopDate.Text = string.Empty;
            }

            if (!RetailGlobal.IsVipKeyInputSave)
            {
                btnKeyBoard.Visible = false;
            }
            //营业员
            btnSaleman.Text = string.Format("{0}(F6)", RetailGlobal.Bll.GetSaleManName(RetailGlobal.SaleMan));
            btnSaleman.Tag = RetailGlobal.SaleMan;

            //是否会员卡号不可见。密码框
            if (RetailGlobal.IsVipNoInvisible)
            {
                tbxCardNo.PasswordChar = '*';
            }
            // The read button is shown only for the IC card setting, which overrides the hide a
            // few lines above.
            btnReadIC.Visible = RetailGlobal.VipSavCardType == "IC卡" ? true : false;
            // The interval comes from RetailGlobal.VipEmptyTime and is taken by the Timer as
            // milliseconds.
            timer1.Enabled = true;
            timer1.Interval = Convert.ToInt32(RetailGlobal.VipEmptyTime);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // When manual entry is off, the card box is emptied on each tick while it has focus,
            // so text left there longer than one interval is discarded.
            if (!RetailGlobal.IsVipKeyInputSave && tbxCardNo.Focused)
            {
                tbxCardNo.Text = string.Empty;
            }
        }

        private void FrmPlusVipBuy_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so these shortcuts reach the form before the focused control
            // handles them.
            if (e.KeyCode == Keys.F1)
            {
                CardNoInput();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter starts a lookup only while the card box has focus.
                if (tbxCardNo.Focused)
                {
                    // In scan mode the scanned code is first converted by
                    // WeChatStoreHelper.WeiXinGetCardNo; on failure its message is shown and the
                    // box is emptied.
                    if (rbnCardNo2.Checked)
                    {
                        string readCardInfo = string.Empty;
                        if (!eShop5POS.Commen.WeChatStoreHelper.WeiXinGetCardNo(tbxCardNo.Text.Trim(), ref readCardInfo))
                        {
                            MessageBox.Show(readCardInfo, RetailGlobal.AppTitle);
                            tbxCardNo.Text = string.Empty;
                            return;
                        }
                        tbxCardNo.Text = readCardInfo;
                    }
                    GetCardId();
                    // Focus moves to the buy button after the lookup.
                    btnOk.Focus();
                }

            }
            else if (e.KeyCode == Keys.F2)
            {
                btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.F9)
            {
                btnRefund_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close();
            }
            else if (e.KeyCode == Keys.F12)
            {
                btnGetFaceId_Click(null, null);
            }
            else if (e.KeyCode == Keys.F10)
            {
                btnKeyBoard_Click(null, null);
            }
            else if (e.KeyCode == Keys.F3)
            {
                btnPaymentType_Click(null, null);
            }
            //F4扫码读码切换
            else if (e.KeyCode == Keys.F4)
            {
                // F4 switches between the read-card and scan modes used by the Enter branch above.
                if (rbnCardNo1.Checked)
                {
                    rbnCardNo2.Checked = true;
                    return;
                }
                if (rbnCardNo2.Checked)
                {
                    rbnCardNo1.Checked = true;
                    return;
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnSaleman_Click(null, null); //选择营业员
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Buy();
        }

        /// <summary>
        /// 前台购买Plus会员逻辑
        /// </summary>
        private void Buy()
        {
            // A new flow number links the payment request, the pay flow row and the server
            // purchase; Gfunc.SetFlowNo runs only at the end, after success.
            var curFlowNo = Gfunc.GetFlowNo();
            var gatherCode = string.Empty;

            // With no plan selected (drPlusPlan null), Buy stops before any lookup.
            if (string.IsNullOrEmpty(plusNo))
            {
                MessageBox.Show("请先选择购买方案！", RetailGlobal.AppTitle);
                return;
            }

            // A card not yet accepted is looked up once more from the box; if that fails too, Buy
            // ends without a further message.
            if (!isInit)
            {
                GetCardId();
            }
            if (!isInit) return;
            if (!RetailGlobal.ServerBll.TestConnection()) return;

            // A terminated member is asked about reactivation; otherwise the amount is confirmed,
            // for example a plan priced 99.00 asks to confirm 99.00.
            if (isVipPlusStop)
            {
                if (MessageBox.Show("该PLUS会员状态为已终止，重新购买后状态将变更为正常。是否继续购买？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show(string.Format("支付金额{0}元，确认购买？", payAmt), RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }

            //判断plus方案记录记录的赠送金额、赠送积分是否超过RM_PLUS_CERT_BAL中设置的余额
            var chk_result = RetailGlobal.ServerBll.PlusCertValidate(plusNo, _cardId);
            // A non-empty result from PlusCertValidate is a warning about the plan's gifts,
            // reworded for PLUS; the cashier can still continue.
            if (!string.IsNullOrEmpty(chk_result))
            {
                chk_result = chk_result.Replace("会员储值赠送", "PLUS方案赠送");
                if (MessageBox.Show(chk_result + " 是否继续购买？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    return;
            }
            // flowList holds the single pay flow row. isBought records that the server accepted
            // the purchase, and the catch uses it to decide whether the sale still counts.
            List<MODEL.t_rm_payflow> flowList = new List<t_rm_payflow>();
            bool isBought = false;
            // payMethod is the label text and payCoin the pay_way code from the label's Tag; the
            // SPY branch later replaces payCoin with the sub-channel code.
            string payMethod = lblPaymentType.Text;
            string payCoin = lblPaymentType.Tag.ToString();
            try
            {
                //处理三种付款方式，并取得相关数据
                var coinNo = string.Empty;
                var rBarCode = string.Empty;
                decimal coinRate = 1;

                var payCard = string.Empty;

                // The connection is checked again just before charging, because the confirmation
                // dialogs above may have taken time.
                if (!RetailGlobal.ServerBll.TestConnection())
                {
                    MessageBox.Show("支付失败，请检查程序是否断网！", RetailGlobal.AppTitle);
                    return;
                }

                //获取币别信息
                if (!RetailGlobal.Bll.GetPaymentInfo(payCoin, ref coinNo, ref coinRate))
                {
                    // GetPaymentInfo fills coinNo and coinRate for payCoin; a false result means
                    // the method is not set up, and nothing has been charged yet.
                    MessageBox.Show("当前付款方式未开通或不存在！", RetailGlobal.AppTitle);
                    return;
                }

                // For ZFB, any version other than "1.0" charges directly through PayAli and needs
                // the app id, plus both keys when alipay_UseAuthoriza is "0"; version "1.0" uses
                // the FrmPayZfb dialog instead.
                if (payCoin.Trim() == "ZFB")
                {
                    if (RetailGlobal.Alipay_version != "1.0")
                    {
                        if (RetailGlobal.Bll.GetSysParm("alipay_UseAuthoriza") == "0")
                        {
                            if (string.IsNullOrEmpty(RetailGlobal.Alipay_appid) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_public_key) ||
                                string.IsNullOrEmpty(RetailGlobal.Alipay_private_key))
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

                        // No points are redeemed here, so the payable part equals the full amount.
                        decimal pointMon = 0;
                        decimal poiPrice = payAmt - pointMon;

                        string sMessageOut = "";
                        try
                        {
                            PayAli payAli = new PayAli();
                            // Amounts are sent in cents: rounded to two places, then multiplied by
                            // 100, so 99.9 becomes 9990; Math.Abs removes any sign.
                            Evmetor.Payments.Core.TradePayResponse result = payAli.Pay(false,
                                curFlowNo,
                                Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                                Convert.ToInt32(Math.Round(Math.Abs(pointMon), 2) * 100),
                                Convert.ToInt32(Math.Round(Math.Abs(poiPrice), 2) * 100),
                                "条码支付-" + RetailGlobal.BranchName,
                                new List<Evmetor.Payments.Model.Good>(),
                                "");

                            if (result.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                            {
                                var sVcNo = result.OutTradeNo;
                                var sVcDiv = result.TradeNo;
                                // A success whose merchant trade number does not contain curFlowNo
                                // is treated as a mismatch: it is shown, logged, and the purchase
                                // is abandoned.
                                if (sVcNo.Contains(curFlowNo) == false)
                                {
                                    //提示真实单据号
                                    string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", sVcNo, curFlowNo);
                                    MessageBox.Show(msg, RetailGlobal.AppTitle);
                                    Gfunc.WriteErrorLog(msg);
                                    return;
                                }
                            }
                            else
                            {
                                MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        catch (Exception ex)
                        {
                            sMessageOut = "支付宝支付异常：" + ex.Message;
                            Gfunc.WriteErrorLog(sMessageOut);
                            MessageBox.Show(sMessageOut, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    else
                    {
                        // In the dialog path the money the dialog returns replaces payAmt through
                        // the property setter.
                        var fpz = new FrmPayZfb(ZfbPayState.PayAmt, payAmt, curFlowNo, "");
                        fpz.ShowDialog();
                        if (!fpz.IsCancel)
                        {
                            payAmt = fpz.ReturnMoney;
                        }
                        else
                        {
                            // On cancel the message names coinNo, or the label text when coinNo is
                            // blank.
                            MessageBox.Show(string.Format(Language.GetString("#0077"), !string.IsNullOrEmpty(coinNo.Trim()) ? coinNo.Trim() : payMethod), RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }
                else if (payCoin.Trim() == "WXF")
                {
                    // WXF needs the sub-merchant id and a positive amount before PayWXF is called;
                    // a false result from PayWXF ends Buy.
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
                    if (!PayWXF(payAmt, curFlowNo, PosSaleWay.Sale)) return;
                }
                else if (payCoin.Trim() == "SPY")
                {
                    // SPY needs the shop number and a positive amount; SPayBLL.SPay returns the
                    // scanned code in rBarCode and the channel actually used in sDiName.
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

                    string sDiName = "";
                    if (!SPayBLL.SPay(null, "", 0, curFlowNo, "", DateTime.Now, payAmt,
                       PosSaleWay.Sale, ref rBarCode, ref sDiName, ""))
                    {
                        return;
                    }

                    payCoin = sDiName;
                    // Maps SZF, SWX and SUP to display names; SUP is checked last and overrides
                    // the first mapping.
                    AddPayName = sDiName == "SZF" ? "扫码付_支付宝" : (sDiName == "SWX" ? "扫码付_微信" : "");
                    AddPayName = sDiName == "SUP" ? "扫码付_云闪付" : AddPayName;
                }
                else if (payCoin.Trim() == "SAV")
                {
                    // SAV pays from stored value through FrmPaySavCard, keyed by the text
                    // currently in the card box.
                    var vipNo = tbxCardNo.Text;
                    var vipSavRun = SavPay(payAmt, vipNo);
                    if (!vipSavRun)
                    {
                        return;
                    }
                }

                //生成付款单
                var saleMan = SIString.TryStr(btnSaleman.Tag, RetailGlobal.SaleMan);
                // Single pay row for this purchase: coin_no is "RMB" when the rate is 1 and the
                // payment code otherwise, sale and pay amounts both equal payAmt, and card_id
                // carries the card flow number.
                var flow = new t_rm_payflow
                {
                    flow_id = 1,
                    flow_no = curFlowNo,
                    pay_way = payCoin,
                    pay_name = coinNo,
                    coin_no = (coinRate == 1 ? "RMB" : payCoin),
                    coin_rate = coinRate,
                    //付款
                    sale_amount = payAmt,
                    pay_amount = payAmt,
                    sell_way = 'A',
                    rdm_no = Gfunc.GetRandNo(),
                    card_id = _cardNo,
                    card_no = "",
                    pay_card = payCard,
                    branch_no = RetailGlobal.BranchNo,
                    oper_id = RetailGlobal.CashierNo,
                    other1 = gatherCode,
                    upcert_flag = "0",
                    memo = "PLUS会员购买",
                    sale_man = saleMan,
                    shift_no = RetailGlobal.ShiftNumber
                };
                flowList.Add(flow);

                // The row is copied into a table named t_rm_payflow for the server call.
                var flowDataTable = new DataTable();
                flowDataTable.TableName = "t_rm_payflow";
                RetailGlobal.Bll.CopyPayFlowToDataTable(flowDataTable, flowList);


                // The server records the purchase; only a true result goes on to local saving and
                // printing.
                var sReturn = RetailGlobal.ServerBll.BuyVipPlus(_cardId, plusNo, curFlowNo, RetailGlobal.BranchNo, RetailGlobal.CashierNo, saleMan, flowDataTable);

                if (sReturn)
                {
                    isBought = true;
                    // Local saves come after the server accepted, so a local failure reaches the
                    // catch with isBought already true.
                    RetailGlobal.Bll.SavePlusPayFlow(flowList);
                    // 保存会员Plus信息
                    int validDays = 0;
                    if (drPlusPlan != null)
                    {
                        validDays = SIString.TryInt(drPlusPlan["valid_days"]);
                        // PLUS data is saved locally only for a plan with positive valid_days,
                        // together with its limit_consume.
                        if (validDays > 0)
                        {
                            decimal LimitConsume = 0;
                            LimitConsume = SIString.TryDec(drPlusPlan["limit_consume"]);

                            RetailGlobal.Bll.SavePlusInfo(_cardId, validDays, false, LimitConsume);
                        }
                    }

                    #region 小票打印

                    // Receipt fields come from a fresh member lookup, and the result is used
                    // directly.
                    t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(_cardId, 2, "", false);
                    string vipTel = string.IsNullOrEmpty(vip.vip_tel) ? vip.mobile : vip.vip_tel;
                    string cardFlowNo = vip.card_flowno;
                    // With mobile protection on, 11-digit numbers are masked: (11-4)/2 = 3 leading
                    // digits, then "****", then the text from index 7, so 12345678901 becomes
                    // 123****8901.
                    if (!string.IsNullOrEmpty(vipTel) && RetailGlobal.IsVipMobileProtect && vipTel.Length == 11)
                    {
                        string tempTel = vipTel;
                        vipTel = vipTel.Substring(0, (tempTel.Length - 4) / 2);
                        vipTel += "****";
                        vipTel += tempTel.Substring(vipTel.Length);
                    }
                    // With hidden card numbers on, a fixed mask is printed.
                    if (RetailGlobal.IsVipNoInvisible)
                    {
                        cardFlowNo = "*********";
                    }

                    // Plans are fetched again so the first row of table 1 can be read; an empty
                    // table throws into the catch, where isBought is already true.
                    DataSet ds = RetailGlobal.ServerBll.GetVipPlusPlanAndInfo(_cardId, _cardType);

                    DataTable dtVipPlus = ds.Tables[0];
                    // Finds this plan's row by plus_no.
                    DataRow[] dtPlus = dtVipPlus.Select(" plus_no='" + plusNo + "' ");

                    //新增Plus截止日期
                    DataTable dtVip = ds.Tables[1];
                    object PlusstopDateObj = dtVip.Rows[0]["end_date"];
                    DateTime? lastPlusDate = SIString.TryDateTime(PlusstopDateObj);
                    if (lastPlusDate == null) lastPlusDate = DateTime.Now;
                    var LastPlusDate = lastPlusDate.Value.AddDays(SIString.TryInt(dtPlus[0]["valid_days"]));


                    var printInfoList = new List<string>();
                    printInfoList.Add("PLUS会员购买");
                    printInfoList.Add("购买单号:   " + curFlowNo);
                    printInfoList.Add("会员卡号:   " + cardFlowNo);
                    printInfoList.Add("会员名称:   " + vip.vip_name);
                    printInfoList.Add("联系电话:   " + vipTel);
                    printInfoList.Add("充值时间:   " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    printInfoList.Add("操 作 员:   " + RetailGlobal.CashierName);
                    printInfoList.Add("营 业 员:   " + RetailGlobal.Bll.GetSalerName(saleMan));

                    string plusName = string.Empty;
                    if (drPlusPlan != null)
                    {
                        plusName = SIString.TryStr(drPlusPlan["plus_name"]);
                    }
                    printInfoList.Add("购买项目:   " + plusName);
                    printInfoList.Add("付款金额:   " + payAmt.ToString(RetailGlobal.PosSaleAmtPoint));
                    if (flowList != null && flowList.Count > 0)
                    {
                        if (flowList.Count == 1)
                        {
                            printInfoList.Add("付款方式:   " + flowList[0].pay_name);
                        }
                        else
                        {
                            for (int i = 0; i < flowList.Count; i++)
                            {
                                if (i == 0)
                                {
                                    printInfoList.Add(string.Format("付款方式:   {0}   {1}", flowList[i].pay_name, flowList[i].pay_amount.ToString(RetailGlobal.PosSaleAmtPoint)));
                                }
                                else
                                {
                                    printInfoList.Add(string.Format("            {0}   {1}", flowList[i].pay_name, flowList[i].pay_amount.ToString(RetailGlobal.PosSaleAmtPoint)));
                                }
                            }
                        }
                    }
                    // The printed end date is read from local data, which SavePlusInfo updated
                    // above; a value that cannot be parsed prints "-".
                    DateTime? plusEndDate = SIString.TryDateTime(RetailGlobal.Bll.GetPlusEndDate(_cardId));
                    printInfoList.Add("PLUS截止日期: " + (plusEndDate.HasValue ? plusEndDate.Value.ToString("yyyy-MM-dd") : "-"));

                    var curBalance = BalanceFatory.GetBll(BalanceFatory.Balance);
                    // With a printer name set and a PC balance device, that device prints the
                    // lines. Otherwise the POS printer is opened, its buffer cleared, the header
                    // and lines added, the job sent and the printer closed, in that order.
                    if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && curBalance != null && curBalance._isPCBalance)
                    {
                        ((IPCPrinterCashDrawerBase)curBalance).VipPrint(printInfoList);
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
                        Gfunc.ListWinPrtStrClear();
                        Gfunc.PrintHeader();
                        Gfunc.PrintAtOnce(printInfoList);
                        Gfunc.SendToPrint(true);
                        RetailGlobal.PosPrinter.ClosePrinter();
                    }

                    #endregion
                }
                else
                {
                    // A false server result shows the failure and ends Buy; the flow number is not
                    // advanced.
                    MessageBox.Show("购买失败，请联系管理员！", RetailGlobal.AppTitle);
                    return;
                }
            }
            catch (Exception)
            {
                // For ZFB and WXF the amount and flow number are shown; other methods show the
                // generic failure only if the server had not accepted. With isBought true the
                // catch falls through to the success message.
                if (payCoin.Trim() == "ZFB" || payCoin.Trim() == "WXF")
                {
                    MessageBox.Show(string.Format("支付失败，支付金额[{1}]元，单据流水号[{0}]，请截图并联系系统管理员！", curFlowNo, payAmt), RetailGlobal.AppTitle);
                }
                else if (!isBought)
                {
                    MessageBox.Show("购买失败，请联系管理员！", RetailGlobal.AppTitle);
                }
                if (!isBought) return;
            }
            // Success closes the dialog with DialogResult OK and advances the flow number for the
            // next sale.
            MessageBox.Show("购买成功！", RetailGlobal.AppTitle);
            DialogResult = DialogResult.OK;
            Gfunc.SetFlowNo();
        }

        #endregion

        #region 购买按钮选择

        /// <summary>
        /// Draws a one-pixel light-gray frame inside the plan panel; Width-1 and Height-1 keep the
        /// right and bottom edges inside the panel.
        /// </summary>
        private void lplPlusPlan_Paint(object sender, PaintEventArgs e)
        {
            using (Pen p = new Pen(Color.LightGray))
            {
                e.Graphics.DrawRectangle(p, 0, 0, lplPlusPlan.Width - 1, lplPlusPlan.Height - 1);
            }
        }

        #endregion

        #region Pay Function

        /// <summary>
        /// 微支付付款
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="curFlowNo"></param>
        /// <param name="CurSaleWay"></param>
        /// <returns></returns>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay)
        {
            // Logs preparation, charges through PayWx using the flow number minus its first 8
            // characters as the trade number, checks that the returned trade number contains that
            // part, and logs completion. Every failure shows a message and returns false, which
            // ends Buy.
            try
            {
                // Log entries use a number from Gfunc.GetFlowNo(false), separate from curFlowNo.
                var TmpFlowflowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = TmpFlowflowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                try
                {
                    var payWx = new PayWx();
                    TradePayResponse result = new TradePayResponse();
                    // The amount is sent in cents as in the ZFB branch, so 12.5 becomes 1250.
                    result = payWx.Pay(false, 0,
                      curFlowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                      "条码支付-" + RetailGlobal.BranchName, new List<Good>(), "");

                    if (result.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        var sVcNo = result.OutTradeNo;
                        //判断微支付提成的单据号。两种情况:带F0位的提供商单据，微信外部单据
                        if (sVcNo.Contains(curFlowNo.Substring(8)) == false)
                        {
                            //提示真实单据号
                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", sVcNo, curFlowNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);
                            return false;
                        }

                        // The amount is made positive before the completion log entry.
                        payAmt = Math.Abs(payAmt);
                        var tmpPayAmt = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel
                        {
                            sheetNo = tmpPayAmt,
                            operType = "TOT",
                            money = payAmt,
                            strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });

                        return true;
                    }
                    else
                    {
                        MessageBox.Show("微支付付款失败或被取消！",
                            RetailGlobal.AppTitle);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    var sError = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(sError);
                    MessageBox.Show(sError, RetailGlobal.AppTitle);
                    return false;
                }
            }
            catch (Exception exc)
            {
                // Reached when the preparation log throws, since payment errors are handled by the
                // inner catch; a failure entry is logged before the message.
                var tmpFlowNo = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new LoggerModel
                {
                    sheetNo = tmpFlowNo,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });

                MessageBox.Show("支付异常：" + exc.Message, RetailGlobal.AppTitle);
                return false;
            }
        }

        /// <summary>
        /// 储值卡主动支付
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="vipNo"></param>
        private bool SavPay(decimal payAmt, string vipNo)
        {

            // Opens the stored-value payment dialog on top for the amount and card number; only an
            // OK result counts as paid.
            var fz = new FrmPaySavCard(SavPayState.PayAmt, payAmt, vipNo, null, payAmt)
            {
                TopMost = true
            };
            if (fz.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Asks whether to retry saving a rent project flow. On Yes it saves on the server and,
        /// only after that succeeds, locally, then sets bl true; a failed server save asks again
        /// through recursion. It repeats until a save succeeds or the cashier answers No, which
        /// shows the flow number and amount and sets bl false.
        /// </summary>
        private void ShowMessage(string cardId, string sheetNo, string payAmt, string saleId, string memo, string payType, List<t_is_lend_flow> list, ref bool bl)
        {
            var result = MessageBox.Show("购买记录到数据库失败，是否重试！", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (result == DialogResult.Yes)
            {
                if (RetailGlobal.ServerBll.SaveRentProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, cardId, sheetNo, payAmt, saleId, memo, payType, list))
                {
                    //远程保存借卡成功后保存本地借卡购买记录单
                    RetailGlobal.Bll.SaveRentProjectFlow(RetailGlobal.BranchNo, RetailGlobal.CashierNo, cardId, sheetNo, payAmt, saleId, memo, payType, list);
                    bl = true;
                    return;
                }
                ShowMessage(cardId, sheetNo, payAmt, saleId, memo, payType, list, ref bl);
            }
            else
            {
                MessageBox.Show(string.Format("支付失败，支付金额[{1}]元，单据流水号[{0}]，请截图并联系系统管理员！", sheetNo, payAmt), RetailGlobal.AppTitle);
                bl = false;
                return;
            }
        }

        private void btnRefund_Click(object sender, EventArgs e)
        {
            // The refund form gets the card box text, or _cardId when the box is empty.
            var vipInfo = tbxCardNo.Text.Trim();
            if (string.IsNullOrEmpty(vipInfo)) vipInfo = _cardId;

            var frm = new FrmPlusVipRefund(vipInfo);
            var result = frm.ShowDialog();
            // The end date is refreshed only on OK when vipInfo equals _cardId, which holds when
            // the box was empty or held the card_id itself.
            if (result == DialogResult.OK && vipInfo == _cardId)
            {
                var plusInfo = RetailGlobal.Bll.GetPlusEndDate(_cardId);

                var endDate = SIString.TryDateTime(plusInfo);
                if (endDate != null)
                {
                    lbPlusStopDate.Text = endDate.Value.ToString("yyyy-MM-dd");
                    // This compares with DateTime.Now, so an end date of today, stored as
                    // midnight, already counts as expired here.
                    if (endDate.Value < DateTime.Now) lbPlusStopDate.Text = lbPlusStopDate.Text + "(已过期)";
                }
            }
        }

        /// <summary>
        /// 付款方式选择
        /// </summary>
        private void btnPaymentType_Click(object sender, EventArgs e)
        {
            // Same filter as InitPayment with SPY added, so the picker also offers that channel;
            // the chosen key becomes the Tag that Buy reads as payCoin.
            string str_where = "";
            //传入的str_where值为where条件，前面不写where，出现情况数别提前,最后一位是01，不传1,否则会出错
            if (RetailGlobal.syz_yzf)
            {
                str_where = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SYZ','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
            }
            else
            {
                str_where = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
            }
            var paymethod = new FrmPayWayMore("", "", false, str_where);
            var result = paymethod.ShowDialog();
            if (result == DialogResult.OK)
            {
                lblPaymentType.Text = "(" + paymethod.SelectedItem.value + ")";
                lblPaymentType.Tag = paymethod.SelectedItem.key;
            }
        }

        /// <summary>
        /// 营业员选择
        /// </summary>
        private void btnSaleman_Click(object sender, EventArgs e)
        {
            // More than one salesperson opens the picker; exactly one is chosen without asking and
            // shown as [code]name(F6). In both cases the Tag stores the code that Buy uses.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo);
            if (dt != null && dt.Rows.Count > 1)
            {
                FrmSalerList frmSalerList = new FrmSalerList(dt);
                DialogResult drl = frmSalerList.ShowDialog();
                if (drl == DialogResult.OK)
                {
                    btnSaleman.Text = string.Format("[{0}]{1}(F6)", frmSalerList.SaleMan, frmSalerList.SaleName);
                    btnSaleman.Tag = frmSalerList.SaleMan;
                }
            }
            else if (dt.Rows.Count == 1)
            {
                btnSaleman.Text = string.Format("[{0}]{1}(F6)", dt.Rows[0][0].ToString(), dt.Rows[0][1].ToString());
                btnSaleman.Tag = dt.Rows[0][0].ToString();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Container that owns the ButtonEx controls and the timer created with it; Dispose
        /// releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label lbName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lbId;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox2;
        private ButtonEx btnKeyBoard;
        private ButtonEx btnGetFaceId;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private ButtonEx btnReadIC;
        private TextBoxEx tbxCardNo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbTel;
        private System.Windows.Forms.Label lbPlusStopDate;
        private System.Windows.Forms.GroupBox groupBox1;
        /// <summary>
        /// Panel that ShowVipPlusPlan fills with ButtonForPlus controls.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel lplPlusPlan;
        private System.Windows.Forms.Label lbMemo;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.Label lbtips;
        /// <summary>
        /// Hidden label that SetVipInfo sets to "1" or "0"; its Text is the only place this flag is
        /// kept.
        /// </summary>
        private System.Windows.Forms.Label lblaccflag;
        /// <summary>
        /// Timer that clears the card box, enabled and given its interval in Load.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private ButtonEx btnRefund;
        /// <summary>
        /// Clickable label that opens the payment method picker, the same action as F3.
        /// </summary>
        private SmartLabel btnPaymentType;
        private System.Windows.Forms.Label lblPaymentType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Salesperson button whose Tag carries the code that Buy records.
        /// </summary>
        private ButtonEx btnSaleman;

        /// <summary>
        /// Releases the component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control. btnCancel returns DialogResult Cancel and is the
        /// form's CancelButton, KeyPreview is on for the function keys, and rbnCardNo1 starts
        /// checked, so read-card mode is the default.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.lbTitle = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.lbTel = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lbId = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbPlusStopDate = new System.Windows.Forms.Label();
            this.btnKeyBoard = new ButtonEx(this.components);
            this.btnGetFaceId = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.btnReadIC = new ButtonEx(this.components);
            this.tbxCardNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblPaymentType = new System.Windows.Forms.Label();
            this.btnPaymentType = new SmartLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lbMemo = new System.Windows.Forms.Label();
            this.lplPlusPlan = new System.Windows.Forms.FlowLayoutPanel();
            this.lbInfo = new System.Windows.Forms.Label();
            this.lbtips = new System.Windows.Forms.Label();
            this.lblaccflag = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btnRefund = new ButtonEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.btnSaleman = new ButtonEx(this.components);
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(661, 448);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 43);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(489, 448);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 43);
            this.btnOk.TabIndex = 27;
            this.btnOk.Text = "购买(F2)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(8, 9);
            this.lbTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(739, 35);
            this.lbTitle.TabIndex = 29;
            this.lbTitle.Text = "购买PLUS会员";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.lbTel);
            this.groupBox4.Controls.Add(this.lbName);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.label5);
            this.groupBox4.Controls.Add(this.lbId);
            this.groupBox4.Controls.Add(this.label4);
            this.groupBox4.Location = new System.Drawing.Point(11, 50);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(263, 113);
            this.groupBox4.TabIndex = 32;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "会员信息";
            // 
            // lbTel
            // 
            this.lbTel.AutoSize = true;
            this.lbTel.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTel.Location = new System.Drawing.Point(94, 52);
            this.lbTel.Name = "lbTel";
            this.lbTel.Size = new System.Drawing.Size(64, 16);
            this.lbTel.TabIndex = 1;
            this.lbTel.Text = "label14";
            this.lbTel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbName.Location = new System.Drawing.Point(94, 20);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(64, 16);
            this.lbName.TabIndex = 0;
            this.lbName.Text = "label14";
            this.lbName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "姓    名：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(23, 54);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "电    话：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbId
            // 
            this.lbId.AutoSize = true;
            this.lbId.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbId.Location = new System.Drawing.Point(94, 84);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(152, 16);
            this.lbId.TabIndex = 0;
            this.lbId.Text = "000000000000000000";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(23, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "证 件 号：";
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.groupBox2.Controls.Add(this.btnSaleman);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.lbPlusStopDate);
            this.groupBox2.Controls.Add(this.btnKeyBoard);
            this.groupBox2.Controls.Add(this.btnGetFaceId);
            this.groupBox2.Controls.Add(this.panel1);
            this.groupBox2.Controls.Add(this.btnReadIC);
            this.groupBox2.Controls.Add(this.tbxCardNo);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.groupBox2.Location = new System.Drawing.Point(280, 50);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(467, 114);
            this.groupBox2.TabIndex = 33;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "识别会员";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Gray;
            this.label2.Location = new System.Drawing.Point(418, 23);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 61;
            this.label2.Text = "F4切换";
            // 
            // lbPlusStopDate
            // 
            this.lbPlusStopDate.AutoSize = true;
            this.lbPlusStopDate.Location = new System.Drawing.Point(97, 54);
            this.lbPlusStopDate.Name = "lbPlusStopDate";
            this.lbPlusStopDate.Size = new System.Drawing.Size(77, 12);
            this.lbPlusStopDate.TabIndex = 59;
            this.lbPlusStopDate.Text = "2019-2-28/无";
            this.lbPlusStopDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.Location = new System.Drawing.Point(381, 46);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.Size = new System.Drawing.Size(74, 29);
            this.btnKeyBoard.TabIndex = 29;
            this.btnKeyBoard.Text = "键盘(F10)";
            this.btnKeyBoard.UseVisualStyleBackColor = true;
            this.btnKeyBoard.Click += new System.EventHandler(this.btnKeyBoard_Click);
            // 
            // btnGetFaceId
            // 
            this.btnGetFaceId.ForeColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.Location = new System.Drawing.Point(271, 78);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.Size = new System.Drawing.Size(185, 29);
            this.btnGetFaceId.TabIndex = 57;
            this.btnGetFaceId.Text = "人脸识别(F12)";
            this.btnGetFaceId.UseVisualStyleBackColor = true;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbnCardNo2);
            this.panel1.Controls.Add(this.rbnCardNo1);
            this.panel1.Location = new System.Drawing.Point(264, 14);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(148, 27);
            this.panel1.TabIndex = 26;
            // 
            // rbnCardNo2
            // 
            this.rbnCardNo2.AutoSize = true;
            this.rbnCardNo2.Location = new System.Drawing.Point(93, 5);
            this.rbnCardNo2.Name = "rbnCardNo2";
            this.rbnCardNo2.Size = new System.Drawing.Size(47, 16);
            this.rbnCardNo2.TabIndex = 1;
            this.rbnCardNo2.Text = "扫码";
            this.rbnCardNo2.UseVisualStyleBackColor = true;
            // 
            // rbnCardNo1
            // 
            this.rbnCardNo1.AutoSize = true;
            this.rbnCardNo1.Checked = true;
            this.rbnCardNo1.Location = new System.Drawing.Point(4, 5);
            this.rbnCardNo1.Name = "rbnCardNo1";
            this.rbnCardNo1.Size = new System.Drawing.Size(83, 16);
            this.rbnCardNo1.TabIndex = 0;
            this.rbnCardNo1.TabStop = true;
            this.rbnCardNo1.Text = "读会员卡号";
            this.rbnCardNo1.UseVisualStyleBackColor = true;
            this.rbnCardNo1.CheckedChanged += new System.EventHandler(this.rbnCardNo1_CheckedChanged);
            // 
            // btnReadIC
            // 
            this.btnReadIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadIC.Location = new System.Drawing.Point(271, 46);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.Size = new System.Drawing.Size(74, 29);
            this.btnReadIC.TabIndex = 2;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.UseVisualStyleBackColor = true;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // tbxCardNo
            // 
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxCardNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxCardNo.Location = new System.Drawing.Point(99, 15);
            this.tbxCardNo.MaxLength = 64;
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(161, 26);
            this.tbxCardNo.TabIndex = 1;
            this.tbxCardNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxCardNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCardNo_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "卡    号：";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "PLUS截止日期：";
            // 
            // lblPaymentType
            // 
            this.lblPaymentType.AutoSize = true;
            this.lblPaymentType.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPaymentType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(134)))), ((int)(((byte)(223)))));
            this.lblPaymentType.Location = new System.Drawing.Point(371, 467);
            this.lblPaymentType.Name = "lblPaymentType";
            this.lblPaymentType.Size = new System.Drawing.Size(98, 14);
            this.lblPaymentType.TabIndex = 60;
            this.lblPaymentType.Text = "(人民币现金)";
            this.lblPaymentType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnPaymentType
            // 
            this.btnPaymentType.BackColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.BaseColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnPaymentType.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPaymentType.ForeColor = System.Drawing.Color.Black;
            this.btnPaymentType.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.ImageWidth = 30;
            this.btnPaymentType.Location = new System.Drawing.Point(289, 459);
            this.btnPaymentType.Name = "btnPaymentType";
            this.btnPaymentType.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPaymentType.NextLineTxt = "";
            this.btnPaymentType.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPaymentType.Size = new System.Drawing.Size(80, 29);
            this.btnPaymentType.TabIndex = 59;
            this.btnPaymentType.Text = "付款方式(F3)";
            this.btnPaymentType.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPaymentType.Click += new System.EventHandler(this.btnPaymentType_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lbMemo);
            this.groupBox1.Location = new System.Drawing.Point(11, 324);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(736, 105);
            this.groupBox1.TabIndex = 35;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "优惠说明";
            // 
            // lbMemo
            // 
            this.lbMemo.Location = new System.Drawing.Point(11, 16);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(719, 81);
            this.lbMemo.TabIndex = 0;
            // 
            // lplPlusPlan
            // 
            this.lplPlusPlan.AutoScroll = true;
            this.lplPlusPlan.Location = new System.Drawing.Point(11, 171);
            this.lplPlusPlan.Name = "lplPlusPlan";
            this.lplPlusPlan.Padding = new System.Windows.Forms.Padding(5);
            this.lplPlusPlan.Size = new System.Drawing.Size(736, 147);
            this.lplPlusPlan.TabIndex = 37;
            this.lplPlusPlan.Paint += new System.Windows.Forms.PaintEventHandler(this.lplPlusPlan_Paint);
            // 
            // lbInfo
            // 
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.ForeColor = System.Drawing.Color.Blue;
            this.lbInfo.Location = new System.Drawing.Point(9, 449);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(374, 19);
            this.lbInfo.TabIndex = 12;
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(11, 433);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(197, 12);
            this.lbtips.TabIndex = 38;
            this.lbtips.Tag = "0";
            this.lbtips.Text = "F1：如果卡类型为IC卡，则读取卡号";
            // 
            // lblaccflag
            // 
            this.lblaccflag.AutoSize = true;
            this.lblaccflag.Location = new System.Drawing.Point(214, 442);
            this.lblaccflag.Name = "lblaccflag";
            this.lblaccflag.Size = new System.Drawing.Size(11, 12);
            this.lblaccflag.TabIndex = 39;
            this.lblaccflag.Text = "0";
            this.lblaccflag.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btnRefund
            // 
            this.btnRefund.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnRefund.ForeColor = System.Drawing.Color.Transparent;
            this.btnRefund.Location = new System.Drawing.Point(575, 448);
            this.btnRefund.Name = "btnRefund";
            this.btnRefund.Size = new System.Drawing.Size(86, 43);
            this.btnRefund.TabIndex = 66;
            this.btnRefund.Text = "退款(F9)";
            this.btnRefund.UseVisualStyleBackColor = true;
            this.btnRefund.Click += new System.EventHandler(this.btnRefund_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(20, 86);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 68;
            this.label7.Text = "选择营业员：";
            // 
            // btnSaleman
            // 
            this.btnSaleman.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleman.Location = new System.Drawing.Point(99, 78);
            this.btnSaleman.Name = "btnSaleman";
            this.btnSaleman.Size = new System.Drawing.Size(161, 29);
            this.btnSaleman.TabIndex = 69;
            this.btnSaleman.Text = "选择营业员(F6)";
            this.btnSaleman.UseVisualStyleBackColor = true;
            this.btnSaleman.Click += new System.EventHandler(this.btnSaleman_Click);
            // 
            // FrmPlusVipBuy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(759, 500);
            this.Controls.Add(this.btnRefund);
            this.Controls.Add(this.lblPaymentType);
            this.Controls.Add(this.lblaccflag);
            this.Controls.Add(this.lbtips);
            this.Controls.Add(this.btnPaymentType);
            this.Controls.Add(this.lbInfo);
            this.Controls.Add(this.lplPlusPlan);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPlusVipBuy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "购买PLUS会员";
            this.Activated += new System.EventHandler(this.FrmPlusVipBuy_Activated);
            this.Load += new System.EventHandler(this.FrmPlusVipBuy_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPlusVipBuy_KeyDown);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
