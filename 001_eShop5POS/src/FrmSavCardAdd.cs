/*
 * Runs a modal top-up (or refund) dialog for a stored-value member card. The cashier finds the
 * card in one of several ways: typed or scanned number, IC reader, on-screen keypad, or face
 * lookup. Every one of these ends in SetVipInfo, which fills the member labels, stores _cardId,
 * _cardNo and _cardType, and sets isInit. Leaving the amount box asks the server for matching
 * promotions. These fill the gift labels plus the _dtSendList and DtGetSaveBag tables, which
 * SaveCardAmt reads later. SaveCardAmt validates the entry, checks branch quota and card limits,
 * collects any electronic payment, and posts the record to the server and then the local store.
 * After that it grants points, issues service periods and gifts, logs the operation and prints the
 * receipt.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using FaceRecognition;
using FaceRecognition.Model;
using FaceRecognition.Model.WXFrog;
using eShop5POS.Device;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.BLL.ThirdParty.FaceResolve;
using System.Drawing;
using System.Linq;
using t_rm_vip_info = EVMETOR.MODEL.t_rm_vip_info;

namespace eShop5POS
{
    /// <summary>
    /// 储值卡充值界面
    /// </summary>
    public partial class FrmSavCardAdd : FrmBase
    {
        /// <summary>
        /// 储值卡卡类型
        /// </summary>
        private string _cardType;

        // 2015-11-04 按用户记录储值限制
        private string _card_typeSet = "";

        //2016-06-27 20:56:05 添加操作：送一期券包
        public DataTable _dtSendList = new DataTable();

        //2016-06-27 20:56:22 添加操作：储值赠送券包
        public DataTable DtGetSaveBag = new DataTable();

        // 星云平台会员信息
        private t_rm_vip_info _jsfVip = new t_rm_vip_info();

        private FrmMask _frmMask;

        /// <summary>
        /// 会员ID
        /// </summary>
        private string _cardId;
        /// <summary>
        /// 会员ID
        /// </summary>
        public string CardId
        {
            // Returns the member ID that SetVipInfo last stored. CleanDisplay sets it to empty, so
            // after a failed lookup callers get an empty string, not the previous card.
            get { return _cardId; }
            set { _cardId = value; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        private string _cardNo;
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string CardNo
        {
            // Passes _cardNo through SIString.ToDBC on every read. The server posting, the local
            // record and the user messages therefore all use the converted form, not the raw
            // field.
            get { return SIString.ToDBC(_cardNo); }
        }

        /// <summary>
        /// Only SetVipInfo sets this to true, after a card passes its status checks. GetCardId and
        /// CardNoInput reset it to false before they start, so SaveCardAmt can tell whether the
        /// card on screen was accepted.
        /// </summary>
        private bool isInit;

        /// <summary>
        /// Holds the last amount text that tbxSavAmt_Leave accepted. When a new entry is rejected,
        /// both amount boxes are restored from it. It starts empty, so if the first entry is
        /// rejected the boxes are blanked.
        /// </summary>
        private string tempstr = "";

        /// <summary>
        /// 储值付款方式
        /// </summary>
        private string _addPayName;
        /// <summary>
        /// 储值付款方式
        /// </summary>
        public string AddPayName
        {
            // SaveCardAmt fills this only for the SPAY payment type, from the scan channel the
            // payment returned. Print shows it in place of the payment label when the tag is SPAY.
            get { return _addPayName; }
            set { _addPayName = value; }
        }
        /// <summary>
        /// 会员储值
        /// </summary>
        public FrmSavCardAdd()
        {
            InitializeComponent();
            // Each of the three constructors adds one to the shared RetailGlobal.PayCardNum. The
            // count therefore rises once per dialog instance, whichever constructor is used.
            RetailGlobal.PayCardNum += 1; //修改支付方式的类型数量
        }
        /// <summary>
        /// 会员储值
        /// </summary>
        /// <param name="card_no">卡号</param>
        public FrmSavCardAdd(string card_no)
        {
            InitializeComponent();
            RetailGlobal.PayCardNum += 1;
            // _cardNo is set before GetCardId runs, so Load finds a non-empty card and keeps the
            // member labels. If the lookup fails, CleanDisplay empties _cardNo again and Load then
            // clears the sample labels as it does for an empty dialog.
            _cardNo = card_no.Trim();
            this.tbxCardNo.Text = card_no.Trim();
            // The lookup runs inside the constructor. Any message box it raises, or any choice
            // among several matching cards, therefore appears before the form itself is shown.
            GetCardId();
        }
        /// <summary>
        /// 会员充值
        /// </summary>
        /// <param name="card_id">会员卡号</param>
        /// <param name="save_amt">充值金额</param>
        /// <param name="send_amt">赠送金额</param>
        public FrmSavCardAdd(string card_id, decimal save_amt, decimal send_amt)
        {
            InitializeComponent();
            RetailGlobal.PayCardNum += 1;
            _cardNo = card_id.Trim();
            this.tbxCardNo.Text = card_id.Trim();
            GetCardId();
            // Both amount boxes get the same figure, so SaveCardAmt does not raise its "amounts
            // differ" prompt. For example, save_amt 50 puts "50.00" in each box.
            tbxSavAmt.Text = save_amt.ToString("0.00");
            tbxAmt.Text = save_amt.ToString("0.00");
            txtMemoNew.Text = "前台小额储值";
            txtSendAmt.Text = send_amt.ToString("0.00");
            // A period count of 1 marks the preset gift as a single-period gift. SaveCardAmt then
            // adds send_amt to the balance in one step instead of spreading it; it only spreads a
            // gift when the count is greater than 1.
            txtSendCnt.Text = "1";
            // The amount, gift and special-item controls are locked so the preset figures reach
            // SaveCardAmt unchanged. Because tbxSavAmt is disabled, its Leave handler cannot run,
            // and the promotion lookup never replaces the preset gift amount.
            groupBox2.Enabled = false;
            tbxCardNo.Enabled = false;
            btnReadIC.Enabled = false;
            tbxSavAmt.Enabled = false;
            tbxAmt.Enabled = false;
            this.txtMemoNew.Enabled = false;
            this.rbnRemark1.Enabled = false;
            this.rbnRemark2.Enabled = false;
            this.groupBox4.Enabled = false;
            this.groupBox5.Enabled = false;
        }

        private void FrmSavCardAdd_Load(object sender, EventArgs e)
        {
            this.tbxCardNo.Focus();

            // Only an empty dialog, or one whose constructor lookup failed, clears the sample
            // texts from the designer and resets the gift amount to zero. The read-card button
            // hidden here is set again a few lines below by the card-type test.
            if (string.IsNullOrEmpty(_cardNo))
            {
                btnReadIC.Visible = false;
                this.lbCardType.Text = string.Empty;
                this.lbName2.Text = string.Empty;
                this.lbId2.Text = string.Empty;
                this.lbRemain2.Text = string.Empty;
                this.txtSendAmt.Text = "0.00";
                this.lbCardType.Text = RetailGlobal.VipSavCardType;
            }

            // When keyboard entry of card numbers is not allowed, the on-screen keypad is hidden
            // and, further down, clipboard shortcuts are turned off in the card box.
            // tbxCardNo_KeyDown and timer1_Tick complete this by discarding typed keys and
            // clearing the box.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                btnKeyBoard.Visible = false;
            }
            // Masks the card number on screen when member numbers are configured as hidden. The
            // Text property still holds the real digits used for the lookup.
            if (RetailGlobal.IsVipNoInvisible)
            {
                tbxCardNo.PasswordChar = '*';
            }
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                tbxCardNo.ShortcutsEnabled = false;
            }
            // The read-card button is shown only when the configured card type is exactly "IC卡".
            // For any other type the card box is widened to 186 pixels to fill the space the
            // button would take.
            this.btnReadIC.Visible = (RetailGlobal.VipSavCardType == "IC卡");
            if (!this.btnReadIC.Visible)
            {
                this.tbxCardNo.Width = 186;
            }

            //2016-06-07 20:57:58 添加操作：默认营业员
            txtSaleman.Text = "[9999]默认营业员";
            // The Tag holds the salesperson code that SaveCardAmt sends as saler. The Text is for
            // display only and has the form "[code]name", which GetSaler treats as "no filter".
            txtSaleman.Tag = "9999";
            try
            {
                //显示默认付款方式
                int flag = -1;
                // This is a filter text passed to GetPaymentInfo. It admits rows with pay_flag '0'
                // whose pay_way is in the fixed code list, plus any non-default method other than
                // 'WZF', sorted by pay_way descending. When syz_yzf is on, 'SYZ' is added to the
                // code list.
                string payWayList = "";
                if (RetailGlobal.syz_yzf)
                {
                    //2014-08-22 20:46:46 添加操作：管理系统应该原支付方式先显示
                    //2019-09-30 20:14:46 添加操作：增加在用原生支付方式
                    payWayList = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SYZ') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                }
                else
                {
                    //2014-08-22 20:46:46 添加操作：管理系统应该原支付方式先显示
                    //2019-09-30 20:14:46 添加操作：增加在用原生支付方式
                    payWayList = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
                }
                string payWayDefault = "RMB";
                List<t_bd_payment_info> list = RetailGlobal.Bll.GetPaymentInfo(payWayList);
                if (list == null)
                {
                    list = new List<t_bd_payment_info>();
                }
                // index counts every row, including the skipped acc_flag '1' rows, so flag is
                // always a real position in list. If several rows are 'RMB', flag ends on the last
                // one that is not skipped.
                int index = 0;
                foreach (t_bd_payment_info pi in list)
                {
                    if (pi.acc_flag == '1')
                    {
                        index++;
                        continue;
                    }
                    if (pi.pay_way.Equals(payWayDefault))
                    {
                        flag = index;
                    }
                    index++;
                }
                // A match at a position after 0 becomes the default. Every other case, including
                // an 'RMB' row at position 0, uses the first row. For example, a list [ZFB, RMB]
                // gives flag 1 and shows the RMB row's pay_name in brackets.
                if (flag > 0)
                {
                    lblPaymentType.Text = "(" + list[flag].pay_name + ")";
                    // The Tag keeps the upper-cased, trimmed code. SaveCardAmt compares it with
                    // "ZFB", "WXF", "SPAY", "CRD" and "SYZ" to choose the payment step.
                    lblPaymentType.Tag = list[flag].pay_way.ToUpper().Trim();
                }
                else
                {
                    lblPaymentType.Text = "(" + list[0].pay_name + ")";
                    lblPaymentType.Tag = list[0].pay_way.ToUpper().Trim();
                }

                // When OpenGWQAmt is on, both special-item groups are hidden and the form shrinks
                // to 460 pixels. SaveCardAmt then posts through SavCardAddAmtByRMBNew, which
                // carries no special-item fields.
                if (RetailGlobal.OpenGWQAmt)
                {
                    groupBox4.Visible = false;
                    groupBox5.Visible = false;
                    this.Height = 460;
                }
                else
                {
                    groupBox4.Visible = true;
                    groupBox5.Visible = true;
                }

                // 2017-12-07 15:03:27 添加修改操作：充值专项增加计次
                cboSaleItems.Items.Clear();
                cboSaleItems.Items.Add(new ListItem("C", "消费类别"));
                cboSaleItems.Items.Add(new ListItem("B", "消费品牌"));
                cboSaleItems.Items.Add(new ListItem("I", "消费商品"));
                cboSaleItems.Items.Add(new ListItem("J", "消费计次"));
                cboSaleItems.ValueMember = "Key";
                cboSaleItems.DisplayMember = "Value";
                cboSaleItems.SelectedIndex = 0;

                // The gift-side combo uses the same four keys. Its picker,
                // btnCheckItemsSend_Click, reads the same key letters.
                cboSaleItemsSend.Items.Clear();
                cboSaleItemsSend.Items.Add(new ListItem("C", "消费类别"));
                cboSaleItemsSend.Items.Add(new ListItem("B", "消费品牌"));
                cboSaleItemsSend.Items.Add(new ListItem("I", "消费商品"));
                cboSaleItemsSend.Items.Add(new ListItem("J", "消费计次"));
                cboSaleItemsSend.ValueMember = "Key";
                cboSaleItemsSend.DisplayMember = "Value";
                cboSaleItemsSend.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The timer starts stopped. tbxCardNo_KeyDown turns it on when a key arrives in an
            // empty card box, and its interval in milliseconds comes from
            // RetailGlobal.VipEmptyTime.
            this.timer1.Enabled = false;
            this.timer1.Interval = Convert.ToInt32(RetailGlobal.VipEmptyTime);
        }

        private void FrmSavCardAdd_Activated(object sender, EventArgs e)
        {
            // This runs on every activation, so the input method is closed again after returning
            // from any child dialog, such as the payment or promotion pickers.
            this.tbxSavAmt.ImeMode = ImeMode.Close;
            this.tbxAmt.ImeMode = ImeMode.Close;
            this.tbxCardNo.ImeMode = ImeMode.Close;
            // The two supported card types fall through to the wait-cursor block. "NONE" and any
            // other value show a message from the language table, disable OK, the paid box and the
            // card box, and return. Only the "NONE" case also hides the keypad button.
            switch (RetailGlobal.VipSavCardType.ToUpper())
            {
                case "IC卡":
                case "磁卡或条码卡":
                    break;
                case "NONE":
                    lbInfo.Text = Language.GetString("#0124");
                    btnOk.Enabled = false;
                    tbxAmt.Enabled = false;
                    tbxCardNo.Enabled = false;
                    btnKeyBoard.Visible = false;
                    return;
                default:
                    lbInfo.Text = Language.GetString("#0125");
                    btnOk.Enabled = false;
                    tbxAmt.Enabled = false;
                    tbxCardNo.Enabled = false;
                    return;
            }
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            // On branch terminals where VipSavAmtType is "2", the status line is cleared between
            // the two cursor changes.
            if (RetailGlobal.IsBranch && RetailGlobal.VipSavAmtType.Equals("2"))
            {
                lbInfo.Text = "";
            }
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void FrmSavCardAdd_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This runs on every close path: Escape, the Cancel button and the OK result. It
            // closes _frmMask if one is set and clears JalviNoJSFHelper's member data.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
            JalviNoJSFHelper.JSFClearVipData();
        }

        private void FrmSavCardAdd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set on the form, so these keys reach this handler first, whichever
            // control has focus. F1 reads the card through the reader, the same as the IC button.
            if (e.KeyCode == Keys.F1)
            {
                this.CardNoInput();
            }
            else if (e.KeyCode == Keys.Return)
            {
                // What Enter does depends on focus. In the card box it looks the card up. In the
                // top-up box it copies the amount to the paid box. In the salesperson box it does
                // nothing here, because txtSaleman_KeyDown handles it. Anywhere else it submits.
                if (this.tbxCardNo.Focused)
                {
                    //会员微商城
                    if (this.rbnCardNo2.Checked)
                    {
                        // In scan mode the box holds a code, not a card number. The ref string
                        // comes back holding either the error text or, on success, the resolved
                        // card number, which replaces the box text before GetCardId runs.
                        string errMsg = string.Empty;
                        if (!WeChatStoreHelper.WeiXinGetCardNo(this.tbxCardNo.Text.Trim(), ref errMsg))
                        {
                            MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                            this.tbxCardNo.Text = "";
                            return;
                        }
                        this.tbxCardNo.Text = errMsg;
                    }
                    this.GetCardId();
                }
                else if (this.tbxSavAmt.Focused)
                {
                    // Moving focus to the paid box makes tbxSavAmt lose focus. Its Leave handler
                    // then validates the amount, copies it again and runs the promotion lookup.
                    this.tbxAmt.Text = this.tbxSavAmt.Text;
                    this.tbxAmt.Focus();
                }
                else if (txtSaleman.Focused)
                {
                }
                else
                {
                    // Focus moves to OK first, so any Leave handler on the current control
                    // finishes before the save reads the boxes.
                    this.btnOk.Focus();
                    this.SaveCardAmt();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Closes without setting a DialogResult. FrmSavCardAdd_FormClosing still runs its
                // cleanup.
                this.Close();
            }
            else if (e.KeyCode == Keys.F3)
            {
                this.btnPaymentType_Click(null, null);
            }
            else if (e.KeyCode == Keys.F4)//人脸识别
            {
                this.btnGetFaceId_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                this.tbxCardNo.Focus();
                this.tbxCardNo.SelectAll();
            }
            else if (e.KeyCode == Keys.F6)
            {
                this.tbxSavAmt.Focus();
                this.tbxSavAmt.SelectAll();
            }
            else if (e.KeyCode == Keys.F7)
            {
                this.tbxAmt.Focus();
                this.tbxAmt.SelectAll();
            }
            else if (e.KeyCode == Keys.F2)//切换扫码/普通
            {
                // Switches between card-number mode and scan mode. Selecting card-number mode
                // refocuses the card box through rbnCardNo1_CheckedChanged.
                if (rbnCardNo1.Checked)
                {
                    rbnCardNo2.Checked = true;
                }
                else
                {
                    rbnCardNo1.Checked = true;
                }
            }
            else if (e.KeyCode == Keys.F9)//退款/充值切换
            {
                // Switches between top-up and refund. rbnRemark_CheckedChanged then unchecks and
                // disables the special-item checkbox for refunds.
                if (rbnRemark1.Checked)
                {
                    rbnRemark2.Checked = true;
                }
                else
                {
                    rbnRemark1.Checked = true;
                }
            }
            else if (e.KeyCode == Keys.F8)
            {
                this.btnSaleman_Click(null, null);
            }
        }

        /// <summary>
        /// 根据物理卡号获取会员ID
        /// </summary>
        private void GetCardId()
        {
            // Cleared first so that any failed branch below leaves no accepted card for
            // SaveCardAmt to post against.
            this.isInit = false;
            string card_no = this.tbxCardNo.Text.Trim();
            // The typed text is normalised by CommonMethod.GetCardNo. A blank result stops here
            // with a message and an emptied display.
            card_no = CommonMethod.GetCardNo(card_no);
            if (card_no.Trim() == "")
            {
                MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                this.CleanDisplay();
                return;
            }
            try
            {
                showMessage("正在获取会员信息......");

                // Search mode 2 by card number. No rows sends the lookup to the fallback branch,
                // one row is used directly, and several rows need a choice.
                DataTable dt = RetailGlobal.ServerBll.GetListVipCard(card_no, 2, "", false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (dt.Rows.Count > 1)
                    {
                        //选择卡
                        t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(card_no, dt, false, true);
                        // When IsVipJZFirst is set and GetVipInfoByRow picks a card, that card's
                        // ID is looked up again with the other flag set, and the result is used
                        // without asking the cashier. Otherwise every row is listed in
                        // FrmVipSelect.
                        if (RetailGlobal.IsVipJZFirst && vipInfo != null)
                        {
                            card_no = vipInfo.card_id;
                            t_rm_vip_info vipInfo2 = CommonMethod.GetVipInfoByRow(card_no, dt, true, true);
                            SetVipInfo(vipInfo2);
                        }
                        else
                        {
                            FrmVipSelect frmVipSelect = new FrmVipSelect(dt, true);
                            DialogResult dr = frmVipSelect.ShowDialog();
                            if (dr == DialogResult.OK)
                            {
                                card_no = frmVipSelect.CardNo;
                                DataTable newDt = dt.Clone();
                                // Single quotes in the chosen ID are doubled so they cannot end
                                // the DataTable.Select filter text early. The matching row goes
                                // into a clone of the table, so GetVipInfoByRow sees only the
                                // chosen card.
                                DataRow[] rows = dt.Select("card_id='" + (card_no ?? string.Empty).Replace("'", "''") + "'");
                                newDt.ImportRow(rows[0]);
                                t_rm_vip_info vipInfo2 = CommonMethod.GetVipInfoByRow(card_no, newDt, true, true);
                                SetVipInfo(vipInfo2);
                            }
                            else
                            {
                                // Cancelling the choice empties the card box and returns with
                                // isInit still false. The member labels are not cleared here.
                                this.tbxCardNo.Text = "";
                                this.tbxCardNo.Focus();
                                return;
                            }
                        }

                    }
                    else
                    {
                        // With one row, its card_id replaces the searched number. GetVipInfoByRow
                        // then reads that row with the second flag set.
                        card_no = dt.Rows[0]["card_id"].ToString();
                        t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(card_no, dt, true, true);
                        SetVipInfo(vipInfo);
                    }
                }
                else
                {
                    //走其他储值处理
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfoOther(card_no, 2, "", true);
                    // The fallback lookup must return a card whose saving_flag is not "0" and
                    // which is inside its stored-value date window. Only then is it handed to
                    // SetVipInfo for the status checks.
                    if (vipInfo != null)
                    {
                        if (vipInfo.saving_flag == "0")
                        {
                            System.Windows.Forms.MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }

                        // The date window is checked only when both dates exist. With a positive
                        // DelayDay, the end date is extended by that many days and compared with
                        // the local clock. For example, with DelayDay 3, a card that ended two
                        // days ago passes and one that ended four days ago fails.
                        if (vipInfo.sav_end_date != null && vipInfo.sav_start_date != null)
                        {
                            if (RetailGlobal.DelayDay > 0)
                            {
                                DateTime delaydate = vipInfo.sav_end_date.Value.AddDays(RetailGlobal.DelayDay);
                                if (vipInfo.sav_start_date > DateTime.Now || delaydate < DateTime.Now)
                                {
                                    System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                    CleanDisplay();
                                    return;
                                }
                            }
                            else
                            {
                                // Without grace days, the dates are compared with
                                // RetailGlobal.DefDateTime using TimeSpan.Days, which counts whole
                                // days and truncates. An end date 12 hours before DefDateTime
                                // gives 0 days and passes; 30 hours before gives -1 and fails.
                                if ((vipInfo.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                                    || (vipInfo.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                                {
                                    System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                    CleanDisplay();
                                    return;
                                }
                            }
                        }

                        this.SetVipInfo(vipInfo);
                    }
                    else
                    {
                        // No card in either lookup shows the not-found text from the language
                        // table and clears the display.
                        System.Windows.Forms.MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                        this.CleanDisplay();
                        return;
                    }
                }
            }
            finally
            {
                // The finally block also runs after every early return above, so the status line
                // always ends with the "finished" text.
                showMessage("获取会员信息结束......");
            }
        }

        /// <summary>
        /// 储值处理
        /// </summary>
        private void SaveCardAmt()
        {
            // This is the credited total. It starts as the top-up amount and is later raised by
            // the gift. It is the figure that is tested for zero, checked against the branch
            // quota, confirmed, logged, printed and stored as LastSavCardAmt.
            decimal accAmt = 0;
            // When no card is accepted yet, the lookup is tried once more with whatever the card
            // box holds. The second test stops the save if that attempt fails too.
            if (this.isInit == false)
            {
                GetCardId();
            }
            if (this.isInit == false)
            {
                return;
            }
            // Four checks run in order: empty top-up, empty paid amount, non-numeric top-up,
            // non-numeric paid amount. Each writes its message to the status line and returns with
            // the cursor in the box at fault.
            if (string.IsNullOrEmpty(this.tbxSavAmt.Text.Trim()))
            {
                this.lbInfo.Text = Language.GetString("#02032");
                this.tbxSavAmt.SelectAll();
                this.tbxSavAmt.Focus();
                return;
            }
            if (string.IsNullOrEmpty(this.tbxAmt.Text.Trim()))
            {
                this.lbInfo.Text = Language.GetString("#0108");
                this.tbxAmt.SelectAll();
                this.tbxAmt.Focus();
                return;
            }
            if (!CommonMethod.IsDigit(this.tbxSavAmt.Text.Trim()))
            {
                this.lbInfo.Text = Language.GetString("#02031");
                this.tbxSavAmt.SelectAll();
                this.tbxSavAmt.Focus();
                return;
            }
            if (!CommonMethod.IsDigit(this.tbxAmt.Text.Trim()))
            {
                this.lbInfo.Text = Language.GetString("#0107");
                this.tbxAmt.SelectAll();
                this.tbxAmt.Focus();
                return;
            }
            // 针对充值卡用
            string saler = txtSaleman.Tag.ToString();
            // The Tag is set by Load, btnSaleman_Click or txtSaleman_KeyDown. An empty code stops
            // the save before any amount is parsed.
            if (string.IsNullOrEmpty(saler))
            {
                MessageBox.Show("请选择营业员！", RetailGlobal.AppTitle);
                return;
            }
            // The local record gets 0 for a top-up and 1 for a refund, based only on the radio
            // button, not on the sign of the amount.
            int intCardType = rbnRemark1.Checked ? 0 : 1;  //0 充值  1 退款
            // Three similar names are in play. tempSavAmt (capital S) is the projected card
            // balance after this operation, tempsavAmt is the entered top-up, and tempAmt is the
            // amount the customer actually pays.
            decimal tempSavAmt = 0;
            decimal tempsavAmt = decimal.Parse(tbxSavAmt.Text);
            decimal tempAmt = decimal.Parse(tbxAmt.Text);
            // Different top-up and paid figures need confirmation here. They are refused outright
            // later only when IsVipSavAmtEqual is on.
            if (tempsavAmt != tempAmt)
            {
                DialogResult Ask = MessageBox.Show("充值金额不等于实付金额，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
                if (Ask == DialogResult.No)
                {
                    return;
                }
            }
            // The paid amount must stay below 9999999. A larger value is rejected, and both boxes
            // are restored to the last accepted text.
            if (Convert.ToDecimal(tbxAmt.Text.Trim()) >= 9999999)
            {
                MessageBox.Show("实付金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                tbxSavAmt.Text = tempstr;
                tbxAmt.Text = tempstr;
                return;
            }


            // These gift figures come from the labels that tbxSavAmt_Leave filled from the
            // promotion lookup. TryDec turns text it cannot parse into a number instead of
            // throwing.
            decimal sendAmt = SIString.TryDec(txtSendAmt.Text);
            decimal sendCnt = SIString.TryDec(txtSendCnt.Text);
            // 2016-05-19 11:26:46 添加修改操作：
            if (chkIsSpecial.Checked)
            {
                // A special top-up needs a category key and a non-blank item list of at most 255
                // characters. The list is the comma-joined codes from the picker, so many selected
                // items can exceed 255 and must be re-chosen.
                if (cboSaleItems.SelectedItem == null
                    || string.Empty.Equals((cboSaleItems.SelectedItem as ListItem).Key))
                {
                    MessageBox.Show("请选择专项储值项目！", RetailGlobal.AppTitle);
                    return;
                }
                if (string.IsNullOrWhiteSpace(txtCheckItems.Text))
                {
                    MessageBox.Show(string.Format("请选择{0}！", (cboSaleItems.SelectedItem as ListItem).Value), RetailGlobal.AppTitle);
                    return;
                }
                if (txtCheckItems.Text.Length > 255)
                {
                    MessageBox.Show(string.Format("{0}超过最大长度，请重新选择！", (cboSaleItems.SelectedItem as ListItem).Value), RetailGlobal.AppTitle);
                    return;
                }

                // The gift-side items are checked only when the gift is also restricted and there
                // is a gift amount. With chkIsSpecialSend checked but sendAmt 0, no gift item list
                // is required.
                if (chkIsSpecialSend.Checked && sendAmt > 0)
                {
                    if (cboSaleItemsSend.SelectedItem == null
                        || string.Empty.Equals((cboSaleItemsSend.SelectedItem as ListItem).Key))
                    {
                        MessageBox.Show("请选择专项赠送储值项目！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(txtCheckItemsSend.Text))
                    {
                        MessageBox.Show(string.Format("请选择专项赠送{0}！", (cboSaleItemsSend.SelectedItem as ListItem).Value), RetailGlobal.AppTitle);
                        return;
                    }
                    if (txtCheckItemsSend.Text.Length > 255)
                    {
                        MessageBox.Show(string.Format("专项赠送{0}超过最大长度，请重新选择！", (cboSaleItemsSend.SelectedItem as ListItem).Value), RetailGlobal.AppTitle);
                        return;
                    }
                }

                // Special top-ups reject negative amounts even when IsSavePlus allows negatives
                // for ordinary ones.
                if (!OnValidateSpecialAmt())
                {
                    return;
                }
            }

            // Without IsSavePlus, negative amounts are refused, and both messages put the cursor
            // in the top-up box. The projected balance is the current balance plus the top-up; for
            // example, 100 plus 50 gives 150.
            if (!RetailGlobal.IsSavePlus)
            {
                if (tempsavAmt < 0)
                {
                    lbInfo.Text = "充值：充值金额不能为负数！";
                    this.tbxSavAmt.SelectAll();
                    this.tbxSavAmt.Focus();
                    return;
                }
                if (tempAmt < 0)
                {
                    lbInfo.Text = "充值：付款金额不能为负数！";
                    this.tbxSavAmt.SelectAll();
                    this.tbxSavAmt.Focus();
                    return;
                }
                accAmt = Convert.ToDecimal(tbxSavAmt.Text.Trim());
                tempsavAmt = Convert.ToDecimal(tbxSavAmt.Text.Trim());
                tempAmt = Convert.ToDecimal(tbxAmt.Text.Trim());
                tempSavAmt = Convert.ToDecimal(lbRemain2.Text) + Convert.ToDecimal(tbxSavAmt.Text);
            }
            else
            {
                accAmt = Convert.ToDecimal(tbxSavAmt.Text.Trim());
                tempsavAmt = Convert.ToDecimal(tbxSavAmt.Text.Trim());
                tempAmt = Convert.ToDecimal(tbxAmt.Text.Trim());
                tempSavAmt = Convert.ToDecimal(lbRemain2.Text) + Convert.ToDecimal(tbxSavAmt.Text);

                // With IsSavePlus, a negative entry is a refund and may not exceed the balance in
                // absolute value. With a balance of 80, an entry of -100 is refused, while -50
                // passes and leaves a projected balance of 30.
                if (tempsavAmt < 0)
                {
                    if (Math.Abs(tempsavAmt) > Math.Abs(Convert.ToDecimal(lbRemain2.Text.Trim())))
                    {
                        lbInfo.Text = "退款：付款金额不能大于余额！";
                        this.tbxSavAmt.SelectAll();
                        this.tbxSavAmt.Focus();
                        return;
                    }
                }
                else
                {
                    // A positive amount while refund is selected is allowed, but only after the
                    // cashier confirms it.
                    if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) > 0 && rbnRemark2.Checked)
                    {
                        if (MessageBox.Show("选择了储值卡退款，但输入金额大于 0 ，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo)
                            == DialogResult.No)
                        {
                            this.tbxSavAmt.SelectAll();
                            this.tbxSavAmt.Focus();
                            return;
                        }
                    }
                }
            }
            // txtsendCode holds "[code]name", as set by tbxSavAmt_Leave. The substring takes the
            // four characters after the opening bracket; for example, "[A001]Gift" gives "A001".
            string sendCode = txtsendCode.Text;
            if (!string.IsNullOrEmpty(sendCode))
            {
                sendCode = sendCode.Substring(1, 4);
            }
            // Gift quantity per issue and number of issues, read from the gift labels. TryInt
            // turns unreadable text into a number instead of throwing.
            int sendGiftQty = SIString.TryInt(txtGiftQty.Text);
            int sendGiftCnt = SIString.TryInt(txtGiftCnt.Text);

            // 2016-05-18 17:52:18 添加修改操作：专项值
            bool isSpecSav = false;
            // These stay at their non-special defaults unless the checkboxes below switch them on.
            // The server posting and the receipt both read them.
            decimal specAccNum = 0;
            string specCheckFlag = string.Empty;
            string specCheckItems = string.Empty;

            bool isSpecSavSend = false;
            decimal specAccNumSend = 0;
            string specCheckFlagSend = string.Empty;
            string specCheckItemsSend = string.Empty;

            // This is what the server adds to the ordinary balance. It is built from the
            // non-special top-up plus any gift that goes to the ordinary balance at once.
            decimal addAmt = 0;
            // A non-special top-up goes into addAmt. A special top-up leaves addAmt at 0 and is
            // recorded as specAccNum against the chosen key and item list.
            if (!chkIsSpecial.Checked)
            {
                tempSavAmt = Convert.ToDecimal(lbRemain2.Text) + Convert.ToDecimal(tbxSavAmt.Text);
                addAmt += accAmt;
            }
            else
            {
                isSpecSav = true;
                specAccNum = accAmt;    //赠送金额加入专项充值的话，accAmt值增加了，需要重置为储值金额
                specCheckFlag = (cboSaleItems.SelectedItem as ListItem).Key;
                specCheckItems = txtCheckItems.Text.Trim();
            }

            // The gift goes to the ordinary balance unless both checkboxes are ticked. A gift
            // spread over several periods (sendCnt > 1) is added and then taken off again, so
            // nothing is credited here. For example, sendAmt 30 with sendCnt 3 nets 0.
            if (sendAmt > 0)
            {
                if (!chkIsSpecial.Checked || !chkIsSpecialSend.Checked)
                {
                    tempSavAmt += sendAmt;
                    addAmt += sendAmt; // 2018-02-22 20:12:15 添加修改操作：专项赠送不加入余额问题
                    if (sendCnt > 1)    // 2018-01-22 16:35:14 添加修改操作：多期赠送，标识出为不加余额
                    {
                        tempSavAmt -= sendAmt;
                        addAmt -= sendAmt;
                    }
                }
                else
                {
                    // 专项余额
                    isSpecSavSend = true;
                    // A restricted gift is recorded as specAccNumSend, which drops to 0 when the
                    // gift is spread over several periods.
                    specAccNumSend = sendAmt;
                    if (sendCnt > 1)    // 2018-01-22 16:35:14 添加修改操作：多期赠送，标识出为不加余额
                    {
                        specAccNumSend -= sendAmt;
                    }
                    specCheckFlagSend = (cboSaleItemsSend.SelectedItem as ListItem).Key;
                    specCheckItemsSend = txtCheckItemsSend.Text.Trim();
                }
            }
            // From here on accAmt includes the gift. A top-up of 100 with a gift of 20 gives 120,
            // which is what is confirmed, checked against the quota and printed.
            accAmt += sendAmt;  // 2017-05-11 10:10:30 添加修改操作：赠送金额生成积分

            decimal giftAddAcc = Convert.ToDecimal(txtSendAcc.Text);
            // A negative projected balance, which is possible with refunds, needs explicit
            // confirmation.
            if (tempSavAmt < 0)
            {
                if (System.Windows.Forms.MessageBox.Show("本次充值后卡余额将小于零，是否继续？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return;
                }
            }
            string str_residual = (tempSavAmt * 10000).ToString();
            // The projected balance is multiplied by 10000 and turned into text before
            // Gfunc.Encrypt. The result is sent to the server as the remaining-amount field.
            string str_encryptM = Gfunc.Encrypt(str_residual);
            //生成最新流水号
            string strFlowNo = Gfunc.GetFlowNo();

            //2016-09-07 15:12:46 添加修改操作：学习机模式
            if (RetailGlobal.IsStudyFlag)
            {
                // Study mode stops here, after every check but before any payment, posting or
                // printing.
                return;
            }
            // When IsVipSavAmtEqual is on, a top-up that differs from the paid amount is refused
            // even though the earlier prompt let it through.
            if (RetailGlobal.IsVipSavAmtEqual && SIString.TryDec(tbxSavAmt.Text) != SIString.TryDec(tbxAmt.Text))
            {
                lbInfo.Text = "充值金额与实付金额必须相等！";
                return;
            }
            // Zero is refused only after the gift is added. A top-up of 0 with a gift of 10 gives
            // accAmt 10 and passes.
            if (accAmt == 0)
            {
                lbInfo.Text = "充值金额不能等于0";
                this.tbxSavAmt.SelectAll();
                this.tbxSavAmt.Focus();
                return;
            }

            // 2016-03-11 11:23:15 添加修改操作：
            if (RetailGlobal.Saving_grant_set == "1")
            {
                // The branch quota applies to trade types "1" and "8". It also applies to type "3"
                // when the system variable is_selfsup_grant is "1".
                string[] typs = new[] { "1", "8" };
                // 2020-06-22 19:52:35 添加修改操作：
                if (typs.Contains(RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo))
                    || (RetailGlobal.Bll.GetSystemVarValue("is_selfsup_grant") == "1" && RetailGlobal.Bll.GetTradeType(RetailGlobal.BranchNo) == "3"))
                {
                    // Reads this branch's quota amount and period type from the server. If no
                    // quota row exists, the save stops with a message.
                    var dt = RetailGlobal.ServerBll.GetSavingGrant(RetailGlobal.BranchNo);  // 2020-06-30 09:28:59 添加修改操作：
                    t_sys_saving_grant gran = new t_sys_saving_grant();
                    if (dt.Rows.Count > 0)
                    {
                        gran.grant_amt = Convert.ToDecimal(dt.Rows[0]["grant_amt"]);
                        gran.grant_type = dt.Rows[0]["Grant_type"].ToString().Trim();
                    }
                    else
                    {
                        MessageBox.Show("没有设置储值卡充值权限，请在总部[会员管理——储值业务——储值授权]进行设置！", RetailGlobal.AppTitle);
                        return;
                    }

                    DateTime fdate, tdate;
                    // Both bounds start at the server's current time and are narrowed to the quota
                    // period. 'y' is the calendar year, 's' the quarter and 'm' the month. Any
                    // other type leaves both bounds at the current moment.
                    fdate = tdate = RetailGlobal.ServerBll.GetServerTime().Value;
                    switch (gran.grant_type)
                    {
                        case "y":   //年
                            fdate = new DateTime(fdate.Year, 1, 1);
                            tdate = new DateTime(fdate.Year, 12, 31).AddHours(23).AddMinutes(59).AddSeconds(59);

                            // For yearly quotas with Saving_grant_type "1", the period is instead
                            // the quota row's begin_date to end_date, with the end extended to
                            // 23:59:59.
                            if (RetailGlobal.Saving_grant_type == "1")      // 2020-12-28 09:15:01 添加修改操作：
                            {
                                fdate = DateTime.Parse(dt.Rows[0]["begin_date"].ToString());
                                tdate = DateTime.Parse(dt.Rows[0]["end_date"].ToString()).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            break;
                        case "s":   //季
                            // The quarter is picked by month. A server time in month 5 gives the
                            // 1st of month 4 to the 30th of month 6 at 23:59:59.
                            if (fdate.Month >= 1 && fdate.Month <= 3)
                            {
                                fdate = new DateTime(fdate.Year, 1, 1);
                                tdate = new DateTime(fdate.Year, 3, 31).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (fdate.Month >= 4 && fdate.Month <= 6)
                            {
                                fdate = new DateTime(fdate.Year, 4, 1);
                                tdate = new DateTime(fdate.Year, 6, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (fdate.Month >= 7 && fdate.Month <= 9)
                            {
                                fdate = new DateTime(fdate.Year, 7, 1);
                                tdate = new DateTime(fdate.Year, 9, 30).AddHours(23).AddMinutes(59).AddSeconds(59);
                            }
                            else if (fdate.Month >= 10 && fdate.Month <= 12)
                            {
                                fdate = new DateTime(fdate.Year, 10, 1);
                                tdate = new DateTime(fdate.Year, 12, 31);
                                tdate = tdate.AddHours(23); tdate = tdate.AddMinutes(59);
                                tdate = tdate.AddSeconds(59);
                            }
                            break;
                        case "m":   //月
                            // Month end is the first day of the next month minus one day, then
                            // 23:59:59. In a leap year, February therefore ends on the 29th.
                            fdate = new DateTime(fdate.Year, fdate.Month, 1);
                            tdate = fdate.AddMonths(1); tdate = tdate.AddDays(-1);
                            tdate = tdate.AddHours(23); tdate = tdate.AddMinutes(59);
                            tdate = tdate.AddSeconds(59);
                            break;
                    }

                    // The amount already topped up at this branch in the period is read from the
                    // server; if it returns no row, it counts as 0.
                    var current = RetailGlobal.ServerBll.GetSavAmt(RetailGlobal.BranchNo, fdate, tdate);
                    var savedAmt = 0.00M;
                    if (current.Rows.Count > 0)
                    {
                        savedAmt = Convert.ToDecimal(current.Rows[0]["sav_amt"]);
                    }

                    // For example, a quota of 10000 with 9500 already used and accAmt 600 leaves
                    // -100, so the save is refused. The gift counts toward the quota because
                    // accAmt includes it.
                    decimal surplus = gran.grant_amt - savedAmt - accAmt;
                    if (surplus < 0)
                    {
                        MessageBox.Show("充值金额已经超过授权金额，请在总部增加余额！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }

            // 2016-05-18 17:52:18 添加修改操作：提示信息描述
            string temp_s = string.Empty;
            // Adds the gift to the confirmation text, plus the number of periods when it is
            // spread.
            if (sendAmt > 0)
            {
                temp_s += string.Format(" 其中包含赠送金额：{0}", sendAmt);
                if (sendCnt > 1)    // 2018-01-22 16:07:25 添加修改操作：多期赠送判断
                {
                    temp_s += string.Format(" 分{0}期进行赠送", sendCnt);
                }
            }
            // This is the last chance to cancel before any money moves. The text shows the member
            // ID and the gift-inclusive amount.
            if (MessageBox.Show(string.Format("现为卡号：{0} 充值金额：{1}{2} \n确定要充值吗？", CardId, accAmt, temp_s), RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) == DialogResult.Cancel)
            {
                return;
            }
            try
            {
                // Everything from payment to posting sits in this try block. Any exception goes to
                // the catch below, which shows the flow number for electronic payments.
                showMessage("正在充值......");

                // payType is normally the label's Tag. For SPAY it is replaced by the scan channel
                // code that the payment returns.
                string payType = lblPaymentType.Tag.ToString();
                // The posting stores "flag#tradeNo" in its memo field. The flag is "0" for a
                // top-up and "1" for a refund.
                string memoFlag = rbnRemark1.Checked ? "0" : "1";  // 2016-02-27 11:49:52 添加修改操作：支付宝、微支付调用退款【记录支付类型】

                string retMemoNew = "";
                string payTradeNo = "";
                //* 支付宝、微信支付处理 ***************************************************************************************************
                if (!string.IsNullOrEmpty(txtMemoNew.Text.Trim()))
                {
                    // A non-empty note is sent with a leading "|". An empty note is sent as an
                    // empty string.
                    retMemoNew = "|" + txtMemoNew.Text.Trim();
                }
                // Nothing is charged and nothing is posted unless the server answers. If it does
                // not, the save stops with the offline message.
                if (RetailGlobal.ServerBll.TestConnection())
                {
                    // 2016-03-30 09:34:44 添加修改操作：储值卡充值上限与储值余额上限判断
                    decimal topLimit = 0;
                    // Limits come from the system variables vip_save_toplimit (per top-up) and
                    // vip_savamt_toplimit (balance after top-up). A value that does not parse, or
                    // is 0, switches that limit off.
                    if (!decimal.TryParse(RetailGlobal.Bll.GetSystemVarValue("vip_save_toplimit"), out topLimit))
                    {
                        topLimit = 0;
                    }
                    decimal topBalance = 0;
                    if (!decimal.TryParse(RetailGlobal.Bll.GetSystemVarValue("vip_savamt_toplimit"), out topBalance))
                    {
                        topBalance = 0;
                    }
                    decimal balance = 0;
                    balance = Convert.ToDecimal(lbRemain2.Text);
                    decimal current = 0;
                    current = SIString.TryDec(tbxSavAmt.Text);
                    decimal totalBalance = 0;
                    totalBalance = balance + current;
                    // Both limits use the typed top-up without the gift. With a per-top-up limit
                    // of 5000, a top-up of 6000 is refused. With a balance cap of 1000, a balance
                    // of 900 plus 200 is refused.
                    if (topLimit > 0 && current > topLimit)
                    {
                        MessageBox.Show(string.Format("会员{0}充值金额不能大于储值卡单次充值上限 {1} !", CardId, topLimit), RetailGlobal.AppTitle);
                        return;
                    }
                    else if (topBalance > 0 && totalBalance > topBalance)
                    {
                        MessageBox.Show(string.Format("会员{0}充值后余额大于储值卡余额上限 {1} ，不能进行充值!", CardId, topBalance), RetailGlobal.AppTitle);
                        return;
                    }

                    //2016-12-02 16:43:58 添加操作：支付宝
                    if (lblPaymentType.Tag.ToString().ToUpper() == "ZFB")
                    {
                        // For ZFB payments other than version "1.0", the required credentials
                        // depend on alipay_UseAuthoriza. When it is "0", the app ID and both keys
                        // are required; otherwise only the app ID is.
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

                            // The whole paid amount is passed as undiscountable and nothing as
                            // discountable.
                            decimal lastDiscountableAmount = 0;
                            decimal lastUndiscountableAmount = tempAmt;
                            try
                            {
                                // When JalviNoJSFHelper's device is open and initialised, the
                                // payment runs through ObneNex with a filled-in AlipayV2PayInfo.
                                // Otherwise PayAli is used.
                                if (RetailGlobal.IsJSFInitSuccess && RetailGlobal.IsOpenJsf)
                                {
                                    ObneNex.AlipayV2PayInfo info = new ObneNex.AlipayV2PayInfo();
                                    info.store_id = RetailGlobal.Alipay_branch_zno;//支付宝门店编号
                                    info.app_name = "eShop5";
                                    info.app_id = RetailGlobal.Alipay_appid;
                                    info.subject = "条码支付-" + RetailGlobal.BranchName;
                                    info.softdog_id = RetailGlobal.LockNo;
                                    // Only the last 8 characters of a longer serial number are
                                    // sent. For example, "ABCDEFGHIJ" becomes "CDEFGHIJ".
                                    info.lock_serial_no = RetailGlobal.SerialNo.Length > 8 ? RetailGlobal.SerialNo.Substring(RetailGlobal.SerialNo.Length - 8) : RetailGlobal.SerialNo;
                                    info.sell_way = "A"; //A-前台零售、B-后台零售
                                    // The flow number is sent from position 8 onward. The merchant
                                    // order number returned later must contain this same tail.
                                    info.flow_no = strFlowNo.Substring(8);
                                    info.branch_no = RetailGlobal.BranchNo;
                                    info.total_amount = tempAmt.ToString();
                                    info.total_amount_enc = tempAmt.ToString();
                                    info.refund_amount = "0";
                                    info.trade_no = "";
                                    info.discountable_amount = lastDiscountableAmount.ToString();
                                    info.undiscountable_amount = lastUndiscountableAmount.ToString();
                                    info.is_isv_auth = 1;
                                    info.privite_key_str = RetailGlobal.Alipay_private_key;
                                    info.alipay_publick_key_str = RetailGlobal.Alipay_public_key;

                                    info.server_ip = RetailGlobal.WCFIP;
                                    info.EnableQueryOrderBtn = 1;
                                    info.branch_name = RetailGlobal.BranchName;
                                    info.evmetor_posid = RetailGlobal.PosId;
                                    info.evmetor_oper_id = RetailGlobal.CashierNo;
                                    info.evmetor_oper_name = RetailGlobal.CashierName;
                                    //**************************
                                    ObneNex.EvmetorAlipay2Main alipay2 = new ObneNex.EvmetorAlipay2Main();
                                    // The identity flag is 1 on the isDragonfly device and 0
                                    // otherwise. The WXF path passes these the other way round.
                                    JalviNoJSFHelper.JSFPayIdentity(JalviNoJSFHelper.isDragonfly ? 1 : 0, "");
                                    var result = alipay2.Main(info);
                                    var tradeflag = result.tradeflag.ToString();
                                    // A trade flag of "0" means the customer did not pay. The face
                                    // state is cleared and the save stops before posting.
                                    if (tradeflag == "0")
                                    {
                                        JalviNoJSFHelper.JSFFaceDisable();
                                        JalviNoJSFHelper.JSFClearFaceCode();
                                        MessageBox.Show("取消付款!");
                                        return;
                                    }

                                    payTradeNo = result.trade_no;      //交易号
                                    string outTradeNo = result.out_trade_no;
                                    // The returned merchant order number must contain the
                                    // flow-number tail. This ties the payment to the record about
                                    // to be posted; a mismatch stops the save after showing both
                                    // numbers.
                                    if (string.IsNullOrEmpty(outTradeNo) || !outTradeNo.Contains(strFlowNo.Substring(8)))
                                    {
                                        string errorTips = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, strFlowNo);
                                        JalviNoJSFHelper.JSFFaceDisable();
                                        JalviNoJSFHelper.JSFClearFaceCode();
                                        MessageBox.Show(errorTips);
                                        MessageBox.Show("付款失败!");
                                        return;
                                    }
                                    JalviNoJSFHelper.JSFFaceDisable();
                                    JalviNoJSFHelper.JSFClearFaceCode();
                                }
                                else
                                {
                                    // PayAli takes amounts in cents, from the absolute value
                                    // rounded to two places; 12.50 becomes 1250. This path checks
                                    // that the returned number contains the whole flow number, not
                                    // just its tail.
                                    PayAli wxApp = new PayAli();
                                    var result = wxApp.Pay(false, strFlowNo, Convert.ToInt32(Math.Round(Math.Abs(tempAmt), 2) * 100),
                                        Convert.ToInt32(Math.Round(Math.Abs(lastDiscountableAmount), 2) * 100), Convert.ToInt32(Math.Round(Math.Abs(lastUndiscountableAmount), 2) * 100),
                                        "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");
                                    if (result.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                                    {
                                        var outTradeNo = result.OutTradeNo;
                                        // A successful payment whose merchant number lacks the
                                        // flow number is reported and logged, and no posting
                                        // follows.
                                        if (!outTradeNo.Contains(strFlowNo))
                                        {
                                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, strFlowNo);
                                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                                            Gfunc.WriteErrorLog(msg);
                                            return;
                                        }

                                        payTradeNo = result.TradeNo;
                                    }
                                    else
                                    {
                                        MessageBox.Show("支付宝付款失败或被取消!", RetailGlobal.AppTitle);
                                        return;
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Any exception during the ZFB step is logged and shown. The save
                                // stops before posting.
                                var errorTips = "支付宝支付异常：" + ex.Message;
                                Gfunc.WriteErrorLog(errorTips);
                                MessageBox.Show(errorTips, RetailGlobal.AppTitle);
                                return;
                            }
                        }
                        else
                        {
                            // Version "1.0" uses the FrmPayZfb dialog. If it is not cancelled, its
                            // returned money becomes the paid amount and its memo becomes the
                            // trade number that is posted.
                            FrmPayZfb zfb = new FrmPayZfb(ZfbPayState.PayAmt, tempAmt, strFlowNo, "");
                            zfb.ShowDialog();
                            if (!zfb.IsCancel)
                            {
                                tempAmt = zfb.ReturnMoney;
                                payTradeNo = zfb.ReturnMemo;
                            }
                            else
                            {
                                MessageBox.Show(string.Format(Language.GetString("#0077"), lblPaymentType.Tag.ToString()), RetailGlobal.AppTitle);
                                return;
                            }
                        }
                    }
                    else if (lblPaymentType.Tag.ToString().ToUpper() == "WXF")    //微支付
                    {
                        // WXF needs a sub-merchant ID and a positive amount, so refunds cannot be
                        // taken through it.
                        if (string.IsNullOrEmpty(RetailGlobal.WSubMchID))
                        {
                            MessageBox.Show("服务器微支付子商户号未设置，暂不能应用微支付付款！", RetailGlobal.AppTitle);
                            return;
                        }

                        if (tempAmt <= 0)
                        {
                            MessageBox.Show("微支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                            return;
                        }
                        // As with ZFB, the WXF payment goes through EvmetorWxpayCore when
                        // JalviNoJSFHelper's device is ready. Otherwise it goes through PayWXF.
                        if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
                        {
                            EvmetorWxpayCore.WxPayInfo pinfo = new EvmetorWxpayCore.WxPayInfo();
                            pinfo.appid = RetailGlobal.WAppID;
                            pinfo.mch_id = RetailGlobal.WMchID;
                            pinfo.sub_mch_id = RetailGlobal.WSubMchID;
                            pinfo.key = RetailGlobal.WAPIKey;
                            pinfo.wxpay_serverip = RetailGlobal.WServerIP;
                            pinfo.app_name = "eShop5";
                            pinfo.body = "条码支付-" + RetailGlobal.BranchName;
                            pinfo.sell_way = "A";
                            pinfo.out_trade_no = "";
                            pinfo.softdog_id = RetailGlobal.LockNo;
                            // The flow-number tail is sent here. The next field is the paid amount
                            // in cents, encrypted with JalviNoPayPubKey; 12.30 becomes 1230 before
                            // encryption.
                            pinfo.flow_no = strFlowNo.Substring(8);

                            //2016-05-12 16:01:49 添加修改操作：数据加密
                            pinfo.total_fee_enc = EvmetorWxpayCore.DllChecker.RsaEncryptStr(Convert.ToInt32(Math.Abs(SIString.TryDec(tempAmt.ToString("0.00"))) * 100).ToString(), RetailGlobal.JalviNoPayPubKey);

                            pinfo.branch_no = RetailGlobal.BranchNo;
                            pinfo.EnableQueryOrderBtn = 1;
                            EvmetorWxpayCore.EvmetorWxpayMain SP = null;
                            try
                            {
                                SP = new EvmetorWxpayCore.EvmetorWxpayMain();
                                // The identity flag here is 0 on the isDragonfly device, the
                                // opposite of the ZFB call.
                                JalviNoJSFHelper.JSFPayIdentity(JalviNoJSFHelper.isDragonfly ? 0 : 1, "");
                                EvmetorWxpayCore.WxReturnToProduct returnToProduct = SP.Main(pinfo);
                                // A flag of 1 means paid. Every other value, and any exception, is
                                // treated as a cancellation: the face state is cleared and the
                                // save stops.
                                int pstate = returnToProduct.wxpay_tradeflag;
                                if (pstate == 1)
                                {
                                    string out_trade_no = returnToProduct.out_trade_no;
                                    if (!out_trade_no.Contains(strFlowNo.Substring(8)))
                                    {
                                        string errorTips = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", out_trade_no, strFlowNo);
                                        System.Windows.Forms.MessageBox.Show(errorTips);
                                        return;
                                    }
                                    JalviNoJSFHelper.JSFFaceDisable();
                                    JalviNoJSFHelper.JSFClearFaceCode();

                                    // For WXF, the merchant order number is posted as the trade
                                    // number. The ZFB path posts the provider's trade_no instead.
                                    payTradeNo = returnToProduct.out_trade_no;
                                }
                                else
                                {
                                    JalviNoJSFHelper.JSFFaceDisable();
                                    JalviNoJSFHelper.JSFClearFaceCode();
                                    System.Windows.Forms.MessageBox.Show("取消付款！");
                                    return;
                                }
                            }
                            catch
                            {
                                JalviNoJSFHelper.JSFFaceDisable();
                                JalviNoJSFHelper.JSFClearFaceCode();
                                System.Windows.Forms.MessageBox.Show("取消付款！");
                                return;
                            }
                        }
                        else
                        {
                            // PayWXF shows its own messages, so a false result only needs to stop
                            // the save.
                            if (!PayWXF(tempAmt, strFlowNo, PosSaleWay.Sale, out payTradeNo))
                            {
                                return;
                            }
                        }
                    }
                    else if (lblPaymentType.Tag.ToString().ToUpper() == "SPAY")    // 扫码支付
                    {
                        // SPAY needs a configured shop number and a positive amount.
                        if (string.IsNullOrEmpty(RetailGlobal.SPay_shopno))
                        {
                            MessageBox.Show("思迅支付商户号未设置,请到后台设置！", RetailGlobal.AppTitle);
                            return;
                        }

                        if (tempAmt <= 0)
                        {
                            MessageBox.Show("思迅支付付款，应收金额需大于零！", RetailGlobal.AppTitle);
                            return;
                        }

                        string scanPayWay = "";
                        // On success, SPayBLL.SPay fills payTradeNo and the scan channel code
                        // through its ref parameters.
                        if (!SPayBLL.SPay(null, "", 0, strFlowNo, "", DateTime.Now, tempAmt, PosSaleWay.Sale, ref payTradeNo, ref scanPayWay, ""))
                        {
                            return;
                        }

                        // The channel code replaces "SPAY" as the posted payment type. The
                        // readable name saved in AddPayName is used on the receipt.
                        payType = scanPayWay;
                        // SZF, SWX and SUP map to fixed names (the next line handles SUP). Any
                        // other code leaves an empty name.
                        AddPayName = scanPayWay == "SZF" ? "扫码付_支付宝" : scanPayWay == "SWX" ? "扫码付_微信" : "";
                        AddPayName = scanPayWay == "SUP" ? "扫码付_云闪付" : AddPayName;
                    }
                    else if (lblPaymentType.Tag.ToString().ToUpper() == "CRD")
                    {
                        // Card payment needs a device step only when the local ini setting
                        // IsUseUnionPay is "1" and the server parameter union_pay is "1".
                        // Otherwise CRD is posted directly.
                        if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1"
                           && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
                        {
                            // 2019-06-25 18:05:06 添加操作：使用新方式
                            if (accAmt < 0)
                            {
                                // Negative amounts are refused on this device path even when
                                // IsSavePlus allows them elsewhere.
                                lbInfo.Text = "充值：充值金额不能为负数！";
                                this.tbxSavAmt.SelectAll();
                                this.tbxSavAmt.Focus();
                                return;
                            }
                            if (tempAmt < 0)
                            {
                                lbInfo.Text = "充值：付款金额不能为负数！";
                                this.tbxSavAmt.SelectAll();
                                this.tbxSavAmt.Focus();
                                return;
                            }
                            // The device call can return a paid amount that differs from the
                            // requested one. That returned zfAmt replaces tempAmt, so the posted
                            // amount matches what the terminal actually charged.
                            decimal zfAmt = 0;  // 2019-09-15 20:45:09 添加修改操作：付款金额经过逻辑，需要反写
                            string param = string.Empty;
                            Commen.UnionPay api = new Commen.UnionPay();
                            if (api.SavCardPayWay(tempAmt, ref zfAmt, ref param))
                            {
                                tempAmt = zfAmt;
                                payTradeNo = param;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }

                    //2017-09-01 【电信翼支付】
                    if (lblPaymentType.Tag.ToString().ToUpper() == "SYZ")
                    {
                        // SYZ is checked with a separate if, but a tag matches only one code, so
                        // at most one payment step runs. Refunds are refused here.
                        if (tempAmt <= 0)
                        {
                            MessageBox.Show("电信商户翼支付付款，应收金额需大于零(暂不支持储值卡退款)！", RetailGlobal.AppTitle);
                            return;
                        }
                        // When PaySYZ fails, the flow number is advanced and re-read before
                        // returning.
                        if (!PaySYZ(tempAmt, strFlowNo))
                        {
                            Gfunc.SetFlowNo();
                            strFlowNo = Gfunc.GetFlowNo();
                            return;
                        }
                    }
                    /*******************************************************************************************************************/
                }
                else
                {
                    // If the server does not answer, the save is reported as failed before any
                    // payment is taken.
                    MessageBox.Show(string.Format("卡号[{0}]充值失败，请检查程序是否断网！", CardNo), RetailGlobal.AppTitle);
                    return;
                }

                // The flow number is advanced once a payment step (or none) has gone through,
                // before the posting.
                Gfunc.SetFlowNo();

                // In OpenGWQAmt mode the posting uses SavCardAddAmtByRMBNew. It passes the gift
                // values as text plus _card_typeSet and has no special-item fields. On success the
                // same operation is written to the local store.
                if (RetailGlobal.OpenGWQAmt)
                {
                    //2015-12-10 17:22:15 添加操作：储值优惠
                    if (RetailGlobal.ServerBll.SavCardAddAmtByRMBNew(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, strFlowNo
                        , CardId, CardNo, addAmt, giftAddAcc, str_encryptM, tempAmt, payType
                        , sendCnt.ToString(), sendAmt.ToString(), memoFlag + "#" + payTradeNo, sendCode
                        , sendGiftQty, sendGiftCnt, saler, txtGiftAmt.Text.Trim(), tempsavAmt.ToString().Trim(), _card_typeSet, retMemoNew))
                    {
                        // The local record is written only after the server accepts the posting,
                        // and it uses the amount actually paid.
                        RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber
                         , strFlowNo, CardId, CardNo, tempAmt, payType, intCardType, payTradeNo, saler);
                    }
                    else if (lblPaymentType.Tag.ToString() == "ZFB" || lblPaymentType.Tag.ToString() == "WXF" || lblPaymentType.Tag.ToString() == "SPAY")
                    {
                        //* 支付宝处理 *******这个概率极少，但还是处理一下***********************************************************************
                        //付款成功就很少连不上，连上就能付上
                        bool bl = false;
                        // Money has already been taken by ZFB, WXF or SPAY, so a failed posting
                        // offers repeated retries instead of failing at once. bl reports whether a
                        // retry finally worked.
                        ShowMessageNew(strFlowNo, addAmt, giftAddAcc, tempAmt, str_encryptM, payType
                            , sendCnt.ToString(), sendAmt.ToString(), sendCode, sendGiftQty, sendGiftCnt
                            , ref bl, memoFlag, payTradeNo, saler, txtGiftAmt.Text.Trim(), tempsavAmt.ToString().Trim(), _card_typeSet, retMemoNew);
                        if (!bl)
                        {
                            return;
                        }
                        /*******************************************************************************************************************/
                    }
                    else
                    {
                        // Every other payment type, CRD and SYZ included, just reports the failure
                        // when the server posting fails.
                        MessageBox.Show(string.Format("卡号[{0}]充值失败，请检查程序是否断网！", CardNo), RetailGlobal.AppTitle);
                        return;
                    }
                }
                else
                {
                    //2016-06-27 20:52:18 添加操作：
                    string sendCertBagId = string.Empty;
                    // Voucher-bag details are sent only when the promotion lookup returned exactly
                    // one bag row. Otherwise the empty defaults go to the server.
                    string sendCertBagName = string.Empty;
                    int sendCertBagPerQty = 0;
                    int sendCertBagCnt = 0;
                    // DtGetSaveBag is replaced by tbxSavAmt_Leave on each amount change. This
                    // therefore reflects the latest lookup.
                    if (DtGetSaveBag != null && DtGetSaveBag.Rows.Count == 1)
                    {
                        sendCertBagId = SIString.TryStr(DtGetSaveBag.Rows[0]["send_certbag_id"]);
                        sendCertBagName = SIString.TryStr(DtGetSaveBag.Rows[0]["send_certbag_name"]);
                        sendCertBagPerQty = SIString.TryInt(DtGetSaveBag.Rows[0]["send_certbag_perqty"]);
                        sendCertBagCnt = SIString.TryInt(DtGetSaveBag.Rows[0]["send_certbag_cnt"]);
                    }
                    // The period count is cast to int for the DTO; a value of 2.5 would be sent as
                    // 2.
                    WebServicePosInfo.SavCardAddAmtDTO sccard = new WebServicePosInfo.SavCardAddAmtDTO()
                    {
                        branchNo = RetailGlobal.BranchNo,
                        cashierNO = RetailGlobal.CashierNo,
                        shiftNumber = RetailGlobal.ShiftNumber,
                        flowNO = strFlowNo,
                        cardId = CardId,
                        cardNo = CardNo,
                        addAmt = addAmt,
                        addAcc = giftAddAcc,
                        remainAmt = str_encryptM,
                        payAmt = tempAmt,
                        payType = payType,
                        sendCnt = (int)sendCnt,
                        sendAmt = sendAmt,
                        memoType = memoFlag + "#" + payTradeNo,
                        senddCode = sendCode,
                        sendGiftQty = sendGiftQty,
                        sendGiftCnt = sendGiftCnt,
                        saleId = saler,
                        isSpecSav = isSpecSav,
                        specAccNum = specAccNum,
                        specCheckFlag = specCheckFlag,
                        specCheckItems = specCheckItems,

                        isSpecSavSend = isSpecSavSend,
                        specAccNumSend = specAccNumSend,
                        specCheckFlagSend = specCheckFlagSend,
                        specCheckItemsSend = specCheckItemsSend,

                        strMemoNew = retMemoNew,
                        sendCertBagId = sendCertBagId,
                        sendCertBagCnt = sendCertBagCnt,
                        sendCertBagPerQty = sendCertBagPerQty
                    };
                    // The server posting comes first. The local record is written only if the
                    // server accepts it.
                    if (RetailGlobal.ServerBll.SavCardAddAmtByRMB(sccard))
                    {
                        RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber
                            , strFlowNo, CardId, CardNo, tempAmt, payType, intCardType, payTradeNo, saler);
                    }
                    else if (lblPaymentType.Tag.ToString() == "ZFB" || lblPaymentType.Tag.ToString() == "WXF" || lblPaymentType.Tag.ToString() == "SPAY")
                    {
                        //* 支付宝处理 *******这个概率极少，但还是处理一下***********************************************************************
                        //付款成功就很少连不上，连上就能付上
                        bool bl = false;
                        // This does the same retry as ShowMessageNew, but with the DTO fields,
                        // including the special-item values.
                        ShowMessage(strFlowNo, addAmt, giftAddAcc, tempAmt, str_encryptM, payType
                            , (int)sendCnt, sendAmt, sendCode, sendGiftQty, sendGiftCnt
                            , ref bl, memoFlag, payTradeNo, saler, isSpecSav, specAccNum, specCheckFlag, specCheckItems,
                            isSpecSavSend, specAccNumSend, specCheckFlagSend, specCheckItemsSend, retMemoNew);
                        if (!bl)
                        {
                            return;
                        }
                        /*******************************************************************************************************************/
                    }
                    else
                    {
                        // Non-electronic payments just report the failure when the server posting
                        // fails.
                        MessageBox.Show(string.Format("卡号[{0}]充值失败，请检查程序是否断网！", CardNo), RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                //2017-03-09 12:50:31 添加操作：支付宝、微支付异常提示
                if (lblPaymentType.Tag.ToString() == "ZFB" || lblPaymentType.Tag.ToString() == "WXF")
                {
                    // For ZFB and WXF the customer may already have paid, so the flow number and
                    // amount are shown for follow-up before the general error.
                    MessageBox.Show(string.Format("卡号[{0}]充值失败，支付金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！"
                        , CardNo, strFlowNo, tempAmt), RetailGlobal.AppTitle);
                }

                var mess = exc.Message;
                // When the exception text holds a part in full-width brackets, only that part is
                // shown. For example, "abc【E12】def" becomes "【E12】".
                if (mess.Contains("【") && mess.Contains("】"))
                {
                    mess = mess.Substring(mess.IndexOf("【"), mess.IndexOf("】") - mess.IndexOf("【") + 1);
                }
                MessageBox.Show(Language.GetString("#0122") + "\r\n" + mess, RetailGlobal.AppTitle);
                return;
            }
            finally
            {
                // The status line is updated whether the posting succeeded, failed or threw.
                showMessage("充值结束......");
            }

            if (RetailGlobal.VipSavCardType == "IC卡")
            {
                try
                {
                    showMessage("正在写入IC卡......");
                    if (sendCnt > 1)
                    {
                        tempSavAmt += (decimal)((int)(sendAmt / sendCnt) * 100 / 100d);
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    showMessage("写入IC卡结束......");
                }
            }
            decimal costAmt = 0;
            // The cast to int comes before the scaling, so each period's share is in whole units.
            // A gift of 100 over 3 periods gives 33, and a period count of 0 gives 0.
            decimal perSendAmt = sendCnt != 0 ? (decimal)((int)(sendAmt / sendCnt) * 100 / 100d) : 0;
            if (RetailGlobal.VipSavCardType == "IC卡")
            {
                // A spread gift that is not restricted adds its first share to the projected
                // balance.
                if (sendCnt > 1 && !isSpecSavSend)   // 2018-02-22 20:14:11 添加修改操作：专项赠送不加入余额
                {
                    tempSavAmt += perSendAmt;
                }
            }
            else
            {
                if (sendCnt > 1 && !isSpecSavSend)   // 2018-02-22 20:14:11 添加修改操作：专项赠送不加入余额
                {
                    tempSavAmt += perSendAmt;
                }
            }

            // costAmt is the restricted gift balance passed to the receipt. It is the per-period
            // share when the gift is spread, the whole restricted gift otherwise, and 0 when the
            // gift is not restricted.
            if (isSpecSavSend)
            {
                if (sendCnt > 1)
                {
                    costAmt = perSendAmt;
                }
                else
                {
                    costAmt = specAccNumSend;
                }
            }

            // Points are granted only when SetVipInfo marked the card as a points card within its
            // member dates, and the promotion gave more than 0 points.
            if (lblaccflag.Text.Trim().Equals("1") && giftAddAcc > 0)
            {
                try
                {
                    showMessage("正在处理会员充值积分优惠......");
                    // SaveAcc logs its own failures and does not throw them, so a points error
                    // does not stop the gift issuing or printing below.
                    SaveAcc(strFlowNo, giftAddAcc);
                }
                finally
                {
                    showMessage("处理会员充值积分优惠结束......");
                }
            }

            #region 2015-11-23 送期券/送期次，收款即送

            // Promotion extras come from the first row of the table the last promotion lookup
            // returned. If that lookup returned no such table, nothing is issued.
            if (_dtSendList.Rows.Count > 0)
            {
                //遍历【储值卡当前期储值期次】最终生成的【队列】**********************************************
                string strSendJiCi = _dtSendList.Rows[0]["sends_list"].ToString();
                // sends_list is a "|"-separated list of service numbers. An empty string gives no
                // entries, so no service periods are issued.
                string[] arrSendJiCi = strSendJiCi.Length <= 0 ? new string[0] : strSendJiCi.Split('|');
                // The member's name and mobile come from the first row of this local query and go
                // on each service record.
                DataTable dtJiCiSer = RetailGlobal.Bll.GetSingleVipCard(CardId);
                //根据当前期储值期次,相应增加storectr(计次服务器)相应期次优惠信息
                //遍历【储值卡当前期储值期次】最终生成的【队列】
                foreach (var item in arrSendJiCi)
                {
                    string no = item;
                    //写入计次数据到服务器
                    //付款方式取值取的是付款方式框中的内容，而不是数据库存储的
                    WebServicePosInfo.t_rm_vip_stored storeMR = new WebServicePosInfo.t_rm_vip_stored();
                    // Each service number becomes one server record. Duplicates in the list
                    // produce duplicate records.
                    storeMR.server_no = no;
                    // Only the first four characters of the branch number are sent.
                    storeMR.branch_no = RetailGlobal.BranchNo.Substring(0, 4);

                    storeMR.oper_id = RetailGlobal.CashierNo;
                    storeMR.confirm_man = RetailGlobal.CashierNo;

                    storeMR.cust_no = CardId;
                    storeMR.cust_name = dtJiCiSer.Rows[0]["vip_name"].ToString();
                    storeMR.tel_no = dtJiCiSer.Rows[0]["mobile"].ToString();

                    storeMR.card_id = CardId;
                    storeMR.pay_way = lblPaymentType.Tag.ToString();
                    // An empty salesperson code falls back to "9999" on these records.
                    storeMR.sale_man = string.IsNullOrEmpty(txtSaleman.Tag.ToString()) ? "9999" : txtSaleman.Tag.ToString();

                    storeMR.send_flowno = strFlowNo;
                    RetailGlobal.ServerBll.AddSendJiCiSheet(storeMR);
                }

                //遍历【储值卡当前期储值期券】最终生成的【队列】***************************
                string strSendGiftQty = _dtSendList.Rows[0]["sendg_list"].ToString();
                // sendg_list holds "gift$quantity" entries separated by "|". An empty string
                // issues nothing.
                string[] arrSendGiftQty = strSendGiftQty.Length <= 0 ? new string[0] : strSendGiftQty.Split('|');

                // Time type "0" uses the fixed start and end dates from the row. Any other value
                // runs from today at 00:00:00 to today plus sendg_daynum days at 23:59:59; with 7
                // days, that covers eight calendar days.
                string sendTimeType = _dtSendList.Rows[0]["sendg_timetype"].ToString();
                string sendgStartDate = string.Empty;
                string sendgEndDate = string.Empty;
                int sendgDayNum = Convert.ToInt32(_dtSendList.Rows[0]["sendg_daynum"].ToString());
                if (sendTimeType == "0")
                {
                    sendgStartDate = _dtSendList.Rows[0]["sendg_startdate"].ToString();
                    sendgEndDate = _dtSendList.Rows[0]["sendg_enddate"].ToString();
                }
                else
                {
                    sendgStartDate = DateTime.Now.ToString("yyyy-MM-dd") + " 00:00:00";
                    sendgEndDate = DateTime.Now.AddDays(sendgDayNum).ToString("yyyy-MM-dd") + " 23:59:59";
                }
                foreach (var item in arrSendGiftQty)
                {
                    // Each entry is split on "$". For example, "G01$2" issues gift "G01" with
                    // quantity "2" to this member under the current flow number.
                    string strSendGift = item.Split('$')[0];
                    string iQty = item.Split('$')[1];
                    RetailGlobal.ServerBll.SendGiftGoodsVip(CardId, strSendGift, sendgStartDate, sendgEndDate, iQty, RetailGlobal.CashierNo, RetailGlobal.BranchNo.Substring(0, 4), strFlowNo);
                }
            }

            #endregion 2015-11-23 送期券/送期次，收款即送

            //操作日志
            RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
            {
                sheetNo = strFlowNo,
                operType = "SAV",
                money = 0,
                strMemo = "储值卡充值.",
                operId = RetailGlobal.CashierNo,
                itemNo = "",
                salePrice = accAmt,
                isGenFlowNo = false
            });

            // The success message shows the gift-inclusive amount, formatted with the POS amount
            // pattern.
            System.Windows.Forms.MessageBox.Show(string.Format("卡号[{0}]充值[{1}]元成功！", CardNo, accAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);

            // The points flag is reset so the next card must be looked up again before points can
            // be granted.
            this.lblaccflag.Text = "0";
            // Other code can read the gift-inclusive amount of the latest successful top-up here.
            RetailGlobal.LastSavCardAmt = accAmt;

            //2017-05-26 09:22:51 添加操作：储值后人脸识别重新查询，避免一直组合之前查出来的数据
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                // 2016-06-08 14:15:09 添加修改操作：查询动态人脸数据
                _jsfVip = CommonMethod.GetVipAllInfoOther(tbxCardNo.Text.Trim(), 2, "", false);
                // The member is read again after the posting so the face device receives the new
                // balance instead of the one shown before the top-up.
                JalviNoJSFHelper.JSFVipCommit(_jsfVip);

                // Sends an empty charge record to the face device after the member refresh.
                var jsfInfo = new FrogChargeInfo();
                JalviNoJSFHelper.JSFVipCharge(jsfInfo);
            }

            // The receipt is printed VipSavPrintNum times; a value of 0 prints nothing.
            for (int i = 1; i <= RetailGlobal.VipSavPrintNum; i++)
            {
                try
                {
                    showMessage("正在打印......");
                    // For a spread gift, the printed balance is the old balance plus the top-up
                    // plus the first share cut to two decimals. A balance of 100, a top-up of 200
                    // and a gift of 90 over 3 periods prints 330.
                    if (sendCnt > 1)    // 2018-01-22 21:39:39 添加修改操作：多次赠送打印所有的
                    {
                        Print(RetailGlobal.BranchNo, CardId, CardNo, accAmt - sendAmt, sendAmt, Convert.ToDecimal(lbRemain2.Text) + accAmt - sendAmt + (int)(sendAmt / sendCnt * 100) / 100.00M, strFlowNo, giftAddAcc, tempAmt,
                            isSpecSav, specAccNum, specCheckFlag, specCheckItems, isSpecSavSend, costAmt, specCheckFlagSend, specCheckItemsSend);
                    }
                    else
                    {
                        // For a single-period gift, the printed balance is the old balance plus
                        // the whole gift-inclusive amount.
                        Print(RetailGlobal.BranchNo, CardId, CardNo, accAmt - sendAmt, sendAmt, Convert.ToDecimal(lbRemain2.Text) + accAmt, strFlowNo, giftAddAcc, tempAmt,
                            isSpecSav, specAccNum, specCheckFlag, specCheckItems, isSpecSavSend, costAmt, specCheckFlagSend, specCheckItemsSend);
                    }
                }
                finally
                {
                    showMessage("打印结束......");
                }
            }
            // Setting DialogResult closes the modal dialog with OK. The caller can then read
            // CardId, CardNo and AddPayName.
            DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        #region 会员储值送积分处理
        /// <summary>
        /// 写会员送积分日志
        /// </summary>
        /// <param name="msg">日志内容</param>
        private void WriteLog(string msg)
        {
            //2015-12-01 15:06:18 添加操作：更换写入方式
            Gfunc.WriteTempLog(msg, "log", "SaveCardAcc");
        }
        /// <summary>
        /// 储值送积分处理
        /// </summary>
        /// <param name="flowNo">流水号</param>
        /// <param name="acc">积分数</param>
        private void SaveAcc(string flowNo, decimal acc)
        {
            // Every log line written by this method starts with this text.
            string msg = "前台充值优惠积分赠送";
            // Zero or negative points are only logged, never posted.
            if (decimal.Zero >= acc)
            {
                WriteLog(string.Format("{0}:{1}", msg, "赠送积分值应该大于零"));
                return;
            }
            // If the re-read throws, vip stays as this empty object. The card_type test below then
            // logs it and stops.
            t_rm_vip_info vip = new t_rm_vip_info();
            try
            {
                // The member is re-read by _cardId with search mode 1, so the point totals are the
                // server's current values, not those of the earlier lookup.
                vip = CommonMethod.GetVipInfo(_cardId, 1, "");
            }
            catch (Exception er)
            {
                WriteLog(string.Format("{0}:{1}", msg, er.Message));
            }
            // A null result ends the method without a log entry.
            if (vip == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(vip.card_type))
            {
                WriteLog(string.Format("{0}:{1}", msg, "此卡卡类别不存在"));
                return;
            }
            // Only cards whose acc_flag is "1" take points; other cards are logged and skipped.
            if (!vip.acc_flag.Equals("1"))
            {
                WriteLog(string.Format("{0}:{1}", msg, "此卡不是积分卡"));
                return;
            }

            // This object carries the new totals to the server's points service.
            WebServicePosInfo.t_rm_vip_info v = new WebServicePosInfo.t_rm_vip_info();

            v.card_id = _cardId;
            v.branch_no = RetailGlobal.BranchNo;
            v.oper_id = RetailGlobal.CashierNo;
            // The new total adds the gift to the stored points. The spendable figure also
            // subtracts dec_num; with 500 stored, 120 used and 50 given, that gives 550 and 430.
            v.acc_num = vip.acc_num + acc;
            // 2017-04-06 10:10:14 添加修改操作：积分需要减掉已经抵费的，否则兑换扣掉两次
            v.now_acc_num = SIString.TryDec(v.acc_num - vip.dec_num);
            // The memo joins the fixed text and the flow number with "#", linking the points to
            // this top-up.
            v.memo = msg + "#" + flowNo;

            bool success = false;
            try
            {
                showMessage("正在记入积分奖励......");
                // A return value greater than 0 counts as success. An exception is logged and
                // treated as failure.
                success = RetailGlobal.ServerBll.AddScore1(v, acc) > 0;
            }
            catch (Exception er)
            {
                WriteLog(string.Format("{0}:{1}", msg, er.Message));
            }
            finally
            {
                showMessage("记入积分奖励结束......");
            }
            // On failure every value that was sent is written to the log, so the points can be
            // entered by hand. Nothing is shown to the cashier.
            if (!success)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("card_id:{0},branch_no:{1},oper_id:{2},acc_num:{3},now_acc_num:{4},save_acc:{5},flow_no:{6}",
                    v.card_id, v.branch_no, v.oper_id, v.acc_num, v.now_acc_num, acc, flowNo);

                WriteLog(string.Format("{0}:{1}", msg, sb.ToString()));
                return;
            }
        }
        #endregion

        private bool CardNoInput()
        {
            // isInit is cleared so a failed read leaves no accepted card.
            this.isInit = false;
            string cardid = "";
            // A reader that is missing, or of the Null type, is reported with a message from the
            // language table.
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                //读取会员卡号有延时
                System.Windows.Forms.Application.DoEvents();
                // Reader errors are shown to the cashier and the method returns false.
                cardid = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception er1)
            {
                MessageBox.Show(er1.Message, RetailGlobal.AppTitle);
                return false;
            }
            // The ID read from the card is looked up with mode 2. A null result goes to SetVipInfo
            // below, which shows the not-found message.
            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardid, 2, "", false);

            if (vip != null)
            {
                // These are the same stored-value and date-window checks as the fallback branch of
                // GetCardId, grace days included.
                if (vip.saving_flag == "0")
                {
                    System.Windows.Forms.MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                    this.CleanDisplay();
                    return false;
                }

                if (vip.sav_end_date != null && vip.sav_start_date != null)
                {
                    if (RetailGlobal.DelayDay > 0)
                    {
                        DateTime delaydate = vip.sav_end_date.Value.AddDays(RetailGlobal.DelayDay);
                        if (vip.sav_start_date > DateTime.Now || delaydate < DateTime.Now)
                        {
                            System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return false;
                        }
                    }
                    else
                    {
                        if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                            || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                        {
                            System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return false;
                        }
                    }
                }
            }

            // Returns true even when vip is null, because SetVipInfo reports that case itself.
            this.SetVipInfo(vip);
            return true;
        }

        private void SetVipInfo(t_rm_vip_info vip)
        {
            // A null member shows the not-found text from the language table and clears the
            // display, leaving isInit unchanged.
            if (vip == null)
            {
                this.lbInfo.Text = Language.GetString("#0112");
                this.CleanDisplay();
                return;
            }

            // A card is usable only with status '0' and a use count above 0. Status codes 1 to 4
            // map to names, and any other code shows the default "无效".
            if (vip.card_status != '0' || vip.use_num <= 0)
            {
                string cardStatus = "无效";
                switch (vip.card_status)
                {
                    case '1':
                        cardStatus = "无效";
                        break;
                    case '2':
                        cardStatus = "挂失";
                        break;
                    case '3':
                        cardStatus = "作废";
                        break;
                    case '4':
                        cardStatus = "黑名单";
                        break;
                }
                // A status of '0' with no uses left gets its own description instead of a status
                // name.
                if (vip.card_status == '0' && vip.use_num <= 0)
                {
                    cardStatus = "超过使用次数";
                }
                this.lbInfo.Text = string.Format(Language.GetString("#0115"), cardStatus);
                this.CleanDisplay();
                return;
            }

            // The card is accepted from here on, and SaveCardAmt may post against it.
            isInit = true;

            // SaveCardAmt and Print read the balance back from this label with Convert.ToDecimal.
            // An empty residual_amt here would make that conversion fail.
            this.lbRemain2.Text = vip.residual_amt;
            this.lbName2.Text = vip.vip_name;
            //2016-03-11 17:43:03 添加修改操作：姓名长度大于8的时候显示省略号
            if (Encoding.Default.GetBytes(vip.vip_name).Length > 8)
            {
                // Names longer than 8 bytes in the default code page are cut to four characters
                // plus "...". On a double-byte system a five-character Chinese name is 10 bytes
                // and is cut; a nine-letter Latin name is cut too.
                this.lbName2.Text = vip.vip_name.Substring(0, 4) + "...";
            }
            this.lbId2.Text = vip.social_id;
            this.lbInfo.Text = "此卡号有效";
            // The box and _cardNo take the card's flow number, which may differ from what was
            // typed or scanned.
            this.tbxCardNo.Text = vip.card_flowno;
            _cardId = vip.card_id;
            _cardNo = vip.card_flowno;
            _cardType = vip.card_type;

            // 2015-12-02 16:06:01 添加操作：根据会员是否积分显示赠送积分
            if (vip.acc_flag.ToString().Trim() == "1" && vip.vip_start_date < DateTime.Now && vip.vip_end_date > DateTime.Now)
            {
                // Points are marked as available only for cards with acc_flag '1' whose member
                // period includes the current moment.
                this.lblaccflag.Text = "1";
            }
            else
            {
                this.lblaccflag.Text = "0";
            }

            // Moving the cursor to the amount box means that leaving it later triggers the
            // promotion lookup for this card's type.
            tbxSavAmt.Focus();
            _jsfVip = vip;
        }

        /// <summary>
        /// 获取专项方式描述
        /// </summary>
        /// <param name="checkFlag"></param>
        /// <returns></returns>
        private string GetCheckFlagDes(string checkFlag)
        {
            // The key is trimmed and upper-cased, so " c" and "C" both return the category
            // wording. Blank or unknown keys return an empty string.
            if (string.IsNullOrWhiteSpace(checkFlag))
            {
                return string.Empty;
            }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return "类别";
            }
            else if (checkFlag == "B")
            {
                return "品牌";
            }
            else if (checkFlag == "I")
            {
                return "商品";
            }
            else if (checkFlag == "J")
            {
                return "计次";
            }
            return string.Empty;
        }

        /// <summary>
        /// 获取专项具体内容
        /// </summary>
        /// <param name="checkFlag"></param>
        /// <param name="specCheckItems"></param>
        /// <returns></returns>
        private string GetSpecCheckItemsName(string checkFlag, string specCheckItems)
        {
            // These are the same four keys as GetCheckFlagDes. Each one asks the local Bll for the
            // names behind the comma-separated codes, and the "J" list is resolved for this
            // branch.
            if (string.IsNullOrWhiteSpace(checkFlag))
            {
                return string.Empty;
            }
            checkFlag = checkFlag.Trim().ToUpper();
            if (checkFlag == "C")
            {
                return RetailGlobal.Bll.GetItemClassNames(specCheckItems);
            }
            else if (checkFlag == "B")
            {
                return RetailGlobal.Bll.GetItemBrandNames(specCheckItems);
            }
            else if (checkFlag == "I")
            {
                return RetailGlobal.Bll.GetItemNames(specCheckItems);
            }
            else if (checkFlag == "J")
            {
                return RetailGlobal.Bll.GetStoredNames(specCheckItems, RetailGlobal.BranchNo);
            }
            return string.Empty;
        }

        /// <summary>
        /// 按字节长度截取字符串
        /// </summary>
        /// <param name="source"></param>
        /// <param name="lenByte"></param>
        /// <param name="lenTarget"></param>
        /// <returns></returns>
        private string SubStringByByteLength(string source, int lenByte, ref int lenTarget)
        {
            // Empty input or a non-positive byte budget returns an empty string without changing
            // lenTarget.
            if (source == null || source.Length == 0 || lenByte <= 0)
            {
                return string.Empty;
            }
            // lenTarget is set to the number of characters kept. Print uses it to find where the
            // rest of the text starts.
            lenTarget = 0;
            char t;
            foreach (char s in source)
            {
                t = s;
                // Each character costs its byte length in the default code page. A double-byte
                // character costs 2, an ASCII one 1.
                lenByte -= Encoding.Default.GetBytes(t.ToString()).Length;
                // A character is kept only if the budget is still zero or positive after paying
                // for it. For example, a budget of 5 on "ab中文" keeps "ab中" and refuses "文", which
                // would take the budget to -1.
                if (lenByte >= 0)
                {
                    lenTarget += 1;
                }
                // The loop stops as soon as the budget is used up or overdrawn, so a character
                // that lands exactly on zero is kept and the next one is not examined.
                if (lenByte <= 0)
                {
                    break;
                }
            }
            // Returns the first lenTarget characters. Characters are never split, so the result
            // never goes over the byte budget.
            return source.Substring(0, lenTarget);
        }

        private void Print(string branchNo, string cardId, string cardNo, decimal accAmt, decimal sendAmt, decimal remAmt, string flowNo, decimal addAcc,
            decimal payAmt, bool isSpecSav, decimal specAccNum, string specCheckFlag, string specCheckItems
            , bool isSpecSavSend, decimal specAccNumSend, string specCheckFlagSend, string specCheckItemsSend)
        {
            // Receipt lines are collected here, then sent to one of three printer outputs at the
            // end.
            List<string> prlist = new List<string>();
            //2015-06-08 添加操作：储值赠送券
            try
            {
                DataTable dgv = new DataTable();
                showMessage("正在获取会员信息......");
                // The member is read again by ID for name and mobile. With no rows, no receipt
                // body is added, but gift certificates and printing still go ahead.
                dgv = RetailGlobal.ServerBll.GetListVipCard(cardId.ToString(), 2, "", false, false);
                if (dgv != null && dgv.Rows.Count > 0)
                {
                    prlist.Add("储值卡充值");
                    string st = "充值单号:  " + flowNo;
                    string branchNoStr = "分    店:   " + branchNo;
                    // With PrtVipSavBranch set, the branch name follows its number.
                    if (RetailGlobal.PrtVipSavBranch)
                    {
                        string branchName = RetailGlobal.BranchName;
                        branchNoStr += string.Format("  {0} ", branchName);
                    }
                    string st1 = "会员卡号:   " + cardNo.ToString();
                    string st2 = "会员姓名：  " + dgv.Rows[0]["vip_name"].ToString();
                    string st3 = "会员电话：  " + dgv.Rows[0]["mobile"].ToString();
                    // Masking applies only to numbers of 11 or more characters.
                    if (RetailGlobal.IsVipMobileProtect && dgv.Rows[0]["mobile"].ToString().Length >= 11)
                    {

                        string juphone = dgv.Rows[0]["mobile"].ToString();

                        // The kept prefix is half of (length − 4). An 11-digit number keeps 3
                        // digits, then "****", then the last 4. A 13-digit number keeps 4, then
                        // "****", then the last 5.
                        juphone = dgv.Rows[0]["mobile"].ToString().Substring(0, (dgv.Rows[0]["mobile"].ToString().Length - 4) / 2);
                        juphone += "****";
                        // The rest starts at the length of the masked prefix, that is, the prefix
                        // plus the four stars. The hidden digits are exactly those the stars
                        // replace.
                        juphone += dgv.Rows[0]["mobile"].ToString().Substring((juphone.Length));

                        st3 = "会员电话：  " + juphone;
                    }
                    // accAmt here is the caller's amount without the gift, so the top-up and gift
                    // lines add up to the credited total.
                    string st4 = "充值金额:   " + accAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string st51 = "实收金额:   " + payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string st5 = "赠送金额:   " + sendAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string st6 = "赠送积分:   " + addAcc.ToString(RetailGlobal.PosSaleAmtPoint);
                    string st7 = "卡内余额:   " + remAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    string st8 = "充值时间:   " + DateTime.Now;
                    string st9 = "充值付款方式:   " + lblPaymentType.Text;
                    // For SPAY, the readable scan channel name replaces the generic payment label.
                    if (lblPaymentType.Tag.ToString() == "SPAY")
                    {
                        st9 = "充值付款方式:   " + AddPayName;
                    }
                    string st10 = "营业员:   " + txtSaleman.Text.Trim();

                    {
                        // Lines are added in this order: number, branch, name, mobile, card,
                        // top-up, paid, gift, points, balance, time, payment, salesperson. The
                        // receipt follows this order, not the order of the variables above.
                        prlist.Add(st);
                        prlist.Add(branchNoStr);
                        prlist.Add(st2);
                        prlist.Add(st3);
                        prlist.Add(st1);
                        prlist.Add(st4);
                        prlist.Add(st51);
                        prlist.Add(st5);
                        prlist.Add(st6);
                        prlist.Add(st7);
                        prlist.Add(st8);

                        prlist.Add(st9);
                        prlist.Add(st10);

                        //2016-04-23 16:54:17 添加修改操作：赠送专项
                        if (isSpecSav)
                        {
                            // The first line loses 18 bytes to its label. Continuation lines get
                            // the full PrtLen; with PrtLen 32, the first line holds 14 bytes of
                            // item names.
                            int lenAllow = RetailGlobal.PrtLen - 18;
                            string specItemsName = GetSpecCheckItemsName(specCheckFlag, specCheckItems);
                            int lenByte = 0;
                            int lenSrc = Encoding.Default.GetBytes(specItemsName).Length;
                            if (lenSrc <= lenAllow)
                            {
                                prlist.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag), specItemsName));
                            }
                            else
                            {
                                int lenChar = 0;
                                prlist.Add(string.Format("充值专项:   {0}-{1}", GetCheckFlagDes(specCheckFlag),
                                    SubStringByByteLength(specItemsName, lenAllow, ref lenChar)));
                                // The rest after the first line is cut into PrtLen-byte chunks
                                // until the remainder fits. Characters are never split across
                                // lines.
                                string specLast = specItemsName.Substring(lenChar);
                                lenAllow = RetailGlobal.PrtLen;
                                while (true)
                                {
                                    lenByte = Encoding.Default.GetBytes(specLast).Length;
                                    if (lenByte <= lenAllow)
                                    {
                                        prlist.Add(specLast);
                                        break;
                                    }
                                    else
                                    {
                                        prlist.Add(SubStringByByteLength(specLast, lenAllow, ref lenChar));
                                        specLast = specLast.Substring(lenChar);
                                    }
                                }
                            }
                            // The restricted balance printed here is the restricted top-up only;
                            // any restricted gift is printed in its own block.
                            prlist.Add("专项余额:   " + specAccNum.ToString(RetailGlobal.PosSaleAmtPoint));
                        }

                        if (isSpecSavSend)
                        {
                            // The gift block has a longer label, so its first line keeps 22 bytes
                            // for it.
                            int lenAllow = RetailGlobal.PrtLen - 22;
                            string specItemsName = GetSpecCheckItemsName(specCheckFlagSend, specCheckItemsSend);
                            int lenByte = 0;
                            int lenSrc = Encoding.Default.GetBytes(specItemsName).Length;
                            if (lenSrc <= lenAllow)
                            {
                                prlist.Add(string.Format("充值赠送专项:   {0}-{1}", GetCheckFlagDes(specCheckFlagSend), specItemsName));
                            }
                            else
                            {
                                int lenChar = 0;
                                prlist.Add(string.Format("充值赠送专项:   {0}-{1}", GetCheckFlagDes(specCheckFlagSend),
                                    SubStringByByteLength(specItemsName, lenAllow, ref lenChar)));
                                string specLast = specItemsName.Substring(lenChar);
                                lenAllow = RetailGlobal.PrtLen;
                                while (true)
                                {
                                    lenByte = Encoding.Default.GetBytes(specLast).Length;
                                    if (lenByte <= lenAllow)
                                    {
                                        prlist.Add(specLast);
                                        break;
                                    }
                                    else
                                    {
                                        prlist.Add(SubStringByByteLength(specLast, lenAllow, ref lenChar));
                                        specLast = specLast.Substring(lenChar);
                                    }
                                }
                            }
                            prlist.Add("专项赠送余额:   " + specAccNumSend.ToString(RetailGlobal.PosSaleAmtPoint));
                        }
                    }
                }

            }
            finally
            {
                showMessage("获取会员信息结束......");
            }
            //打印礼券
            if (RetailGlobal.PrtGiftCert)
            {
                try
                {
                    showMessage("正在获取礼券信息......");

                    // 取出新礼券信息
                    DataTable cert = RetailGlobal.ServerBll.GetGiftCertInfoList(flowNo, cardId);
                    // Text printers get the certificates as receipt lines. A Windows printer
                    // receives the raw table through Coupon instead.
                    if (!RetailGlobal.PosPrinter.IsWindowPrinter)
                    {
                        // The certificate lines are added only when the server returned rows for
                        // this flow number and card.
                        if (cert != null && cert.Rows.Count > 0)
                        {
                            prlist.Add(" ");
                            prlist.Add("购物券");//4
                            prlist.Add("您本次充值获得以下购物券：");

                            foreach (DataRow row in cert.Rows)
                            {
                                string memo = row["memo"].ToString().Trim();
                                string giftMoney = row["gift_money"].ToString().Trim();
                                string giftcertNo = row["giftcert_no"].ToString().Trim();
                                // cert_type "2" is shown as a discount unit; every other type is
                                // shown as a money unit.
                                string giftUnit = (row["cert_type"].ToString().Trim() == "2" ? "折" : "元");
                                prlist.Add("券号【" + giftcertNo + "】");
                                prlist.Add("说明【" + memo + "】");
                                prlist.Add("面额【" + giftMoney + giftUnit + "】");

                                // The validity, usage-day and minimum-spend lines are each
                                // controlled by their own printing setting.
                                if (RetailGlobal.PrtGiftVaildDate)
                                {
                                    string vaildDate = row["giftcert_day"].ToString().Trim();
                                    prlist.Add("有效期【" + vaildDate + "】");
                                }

                                if (RetailGlobal.PrtGiftWeek)
                                {
                                    string week = row["week"].ToString().Trim();
                                    // A week list with a comma after its first character loses its
                                    // last character, so "1,3,5," prints as "星期1,3,5". Anything
                                    // else prints the fixed invalid text.
                                    if (!string.IsNullOrEmpty(week) && week.IndexOf(",") > 0)
                                    {
                                        week = "星期" + week.Substring(0, week.Length - 1);
                                    }
                                    else
                                    {
                                        week = "无效";
                                    }
                                    prlist.Add("使用日【" + week + "】");
                                }

                                if (RetailGlobal.PrtGiftUseAmt)
                                {
                                    // An empty or zero minimum spend prints as unlimited. Other
                                    // values are rounded to two places and followed by the money
                                    // unit.
                                    string useCharge = row["consume_amt"].ToString().Trim();
                                    if (string.IsNullOrEmpty(useCharge))
                                    {
                                        useCharge = "不限制";
                                    }
                                    else
                                    {
                                        if (Decimal.Parse(useCharge) == 0)
                                        {
                                            useCharge = "不限制";
                                        }
                                        else
                                        {
                                            useCharge = (Math.Round(Decimal.Parse(useCharge), 2)).ToString() + "元";
                                        }
                                    }
                                    prlist.Add("最低使用消费额【" + useCharge + "】");
                                }
                                prlist.Add(" ");
                            }

                        }
                    }
                    else
                    {
                        RetailGlobal.PosPrinter.Coupon = cert;
                    }
                }
                finally
                {
                    showMessage("获取礼券信息结束......");
                }
            }

            // Three outputs are tried in order: the scale API with a PC printer, a PC balance
            // printer, and then the POS printer.
            BalanceBase vipBalance = BalanceFatory.GetBll(BalanceFatory.Balance);   // 2020-11-03 11:31:45 添加修改操作：
            // The scale API path sends every line with the configured font and returns, so the
            // later outputs do not run.
            if (RetailGlobal.IsUseScaleAPI && RetailGlobal.EvmetorBalanceFactory.IsPCPrinter)
            {
                List<t_pos_printer_out> printList = new List<t_pos_printer_out>();
                foreach (string item in prlist)
                {
                    printList.Add(new t_pos_printer_out() { FontName = RetailGlobal.FontName, FontSize = RetailGlobal.FontSize, BigFont = false, Text = item });
                }
                // NumPrinterNL feed lines are appended. All but the last are newlines and the last
                // is ".". With 3, that gives two newlines and a dot.
                for (int i = 0; i < RetailGlobal.NumPrinterNL; i++)
                {
                    if (RetailGlobal.NumPrinterNL == i + 1)
                    {
                        printList.Add(new t_pos_printer_out() { BigFont = false, Text = "." });
                    }
                    else
                    {
                        printList.Add(new t_pos_printer_out() { BigFont = false, Text = Environment.NewLine });
                    }
                }

                List<EVMETOR.Balance.EVMETORPrintString> printStr = null;
                printStr = new List<EVMETOR.Balance.EVMETORPrintString>();
                // Each line is copied into the scale API's print type. The lists are cleared after
                // printing.
                foreach (t_pos_printer_out item in printList)
                {
                    EVMETOR.Balance.EVMETORPrintString pos_printer_out = new EVMETOR.Balance.EVMETORPrintString();
                    pos_printer_out.IsBigSize = item.BigFont;
                    pos_printer_out.PrtSrt = item.Text;
                    printStr.Add(pos_printer_out);
                }

                // 2020-11-03 11:31:50 添加修改操作：
                RetailGlobal.EvmetorBalanceFactory.Print(printStr);
                printStr.Clear();
                printList.Clear();
                return;
            }

            // A named printer together with a PC balance device sends the plain lines through its
            // VipPrint and stops there.
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && vipBalance != null && vipBalance._isPCBalance)
            {
                IPCPrinterCashDrawerBase orBase = (IPCPrinterCashDrawerBase)vipBalance;
                orBase.VipPrint(prlist);
                return;
            }
            // The default path opens the POS printer, clears the Windows print buffer, adds the
            // header and the lines, sends them and closes the printer.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty, false);
            Gfunc.PrintAtOnce(prlist);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }
        // 清空显示
        private void CleanDisplay()
        {
            // Clears the member labels, the card box and the three card fields. lbInfo, the amount
            // boxes and the gift labels keep their values.
            this.lbRemain2.Text = string.Empty;
            this.lbName2.Text = string.Empty;
            this.lbId2.Text = string.Empty;
            this.tbxCardNo.Text = string.Empty;

            _cardId = string.Empty;
            _cardNo = string.Empty;
            _cardType = string.Empty;

            // Focus goes back to the card box for the next try.
            this.tbxCardNo.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The click does exactly what Enter does outside the card, amount and salesperson
            // boxes.
            this.SaveCardAmt();
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            // The result is ignored; CardNoInput reports its own failures.
            this.CardNoInput();
        }
        private void tbxSavAmt_Leave(object sender, EventArgs e)
        {
            // This handler is also wired to txtSendAmt's Leave event. In both cases it reads
            // tbxSavAmt. An empty top-up skips validation but still runs the promotion lookup with
            // 0.
            if (!string.IsNullOrEmpty(this.tbxSavAmt.Text.Trim()))
            {
                // Non-numeric text is reported, both boxes go back to the last accepted value, and
                // the cursor returns to the top-up box.
                if (!CommonMethod.IsDigit(this.tbxSavAmt.Text.Trim()))
                {
                    MessageBox.Show("请输入有效金额", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    tbxSavAmt.Focus();
                    return;
                }

                // Without IsSavePlus, the sign must match the mode: positive for a top-up,
                // negative for a refund. A refund with a positive amount asks for IsSavePlus to be
                // turned on first.
                if (!RetailGlobal.IsSavePlus)
                {
                    if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) < 0 && rbnRemark1.Checked)
                    {
                        MessageBox.Show("充值：请输入大于 0 的金额", RetailGlobal.AppTitle);
                        tbxSavAmt.Text = tempstr;
                        tbxAmt.Text = tempstr;

                        return;
                    }
                    if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) > 0 && rbnRemark2.Checked)
                    {
                        MessageBox.Show("退款：请输入小于 0 的金额，请先开启储值卡充值时允许为负", RetailGlobal.AppTitle);
                        tbxSavAmt.Text = tempstr;
                        tbxAmt.Text = tempstr;
                        return;
                    }
                }
                // Amounts of 9999999 or more are rejected, and both boxes go back to the last
                // accepted value.
                if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("充值金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    return;
                }

                if (Convert.ToDecimal(tbxSavAmt.Text.Trim()) >= 9999999)
                {
                    MessageBox.Show("退款金额数值过大，须小于9999999。", RetailGlobal.AppTitle);
                    tbxSavAmt.Text = tempstr;
                    tbxAmt.Text = tempstr;
                    return;
                }

                // An accepted amount becomes the new fallback and is copied into the paid box.
                tempstr = tbxSavAmt.Text;
                tbxAmt.Text = tbxSavAmt.Text;
            }
            // nowTempAcc and nowTempCnt collect the points and period count from the lookup. Both
            // stay at 0 when their tables are missing.
            decimal nowTempAcc = 0; decimal nowTempCnt = 0;
            decimal tempAmt = 0;
            decimal tempSavAmt = 0;
            // Amounts that do not parse become 0 and are passed to the selection dialog as such.
            tempSavAmt = SIString.TryDec(tbxSavAmt.Text, 0);
            DataSet resultDs = new DataSet();
            try
            {
                showMessage("正在获取充值优惠......");

                // FrmRechargeSelect offers the promotion amounts that apply to this amount, branch
                // and card type.
                FrmRechargeSelect frmSelect = new FrmRechargeSelect(tempSavAmt, RetailGlobal.BranchNo, _cardType);//2016-06-07 14:45:05 添加操作：储值类型，储值卡品牌卡号类型限制，为每个储值设置优惠

                DialogResult result = frmSelect.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // OK gives the chosen top-up level and its gift. These are sent to the server
                    // along with the typed amount.
                    tempSavAmt = frmSelect.selectedAmount;
                    tempAmt = frmSelect.selectedSendAmt;
                }
                else
                {
                    // Cancelling sends 0 as the selected level, and the gift stays at 0.
                    tempSavAmt = 0;
                }

                // The server returns a set of named tables. Each one is read below only if it is
                // present.
                resultDs = RetailGlobal.ServerBll.GetRechargeSent(tempSavAmt, tempAmt, _cardType, SIString.TryDec(tbxSavAmt.Text, 0));
            }
            finally
            {
                showMessage("获取充值优惠结束......");
            }

            // A null or empty result returns early and leaves the previous gift fields and tables
            // unchanged.
            if (resultDs != null && resultDs.Tables.Count != 0)
            {

                // The table of extras is replaced only when the result contains one. Otherwise
                // SaveCardAmt and the details button keep the previous one.
                if (resultDs.Tables.Contains("dtGetSaveSet"))
                {
                    _dtSendList = resultDs.Tables["dtGetSaveSet"];
                }
                if (resultDs.Tables.Contains("dtGetSaveBag"))
                {
                    // Only a single bag row counts. Any other row count, or a missing table,
                    // resets DtGetSaveBag to an empty table, so no bag is posted.
                    if (resultDs.Tables["dtGetSaveBag"].Rows.Count == 1)
                    {
                        string send_certbag_id = SIString.TryStr(resultDs.Tables["dtGetSaveBag"].Rows[0]["send_certbag_id"]);
                        string send_certbag_name = SIString.TryStr(resultDs.Tables["dtGetSaveBag"].Rows[0]["send_certbag_name"]);
                        decimal send_certbag_perqty = SIString.TryDec(resultDs.Tables["dtGetSaveBag"].Rows[0]["send_certbag_perqty"]);
                        decimal send_certbag_cnt = SIString.TryDec(resultDs.Tables["dtGetSaveBag"].Rows[0]["send_certbag_cnt"]);

                        DtGetSaveBag = resultDs.Tables["dtGetSaveBag"];

                    }
                    else
                    {
                        DtGetSaveBag = new DataTable();
                    }
                }
                else
                {
                    DtGetSaveBag = new DataTable();

                }

                // The gift amount comes from this single-row table when it is present. Otherwise
                // the gift chosen in the dialog stays.
                if (resultDs.Tables.Contains("GetRechargeSentAmt"))
                {
                    if (resultDs.Tables["GetRechargeSentAmt"].Rows.Count == 1)
                    {
                        tempAmt = SIString.TryDec(resultDs.Tables["GetRechargeSentAmt"].Rows[0][0], 0);
                    }
                }
                // This label is what SaveCardAmt reads as sendAmt.
                this.txtSendAmt.Text = tempAmt.ToString(RetailGlobal.PosSaleAmtPoint);

                if (resultDs.Tables.Contains("GetRechargeSentAcc"))
                {
                    if (resultDs.Tables["GetRechargeSentAcc"].Rows.Count == 1)
                    {
                        nowTempAcc = SIString.TryDec(resultDs.Tables["GetRechargeSentAcc"].Rows[0][0], 0);
                    }
                }

                // Points are shown as "0.00" unless the loaded card was marked as a points card,
                // so SaveCardAmt posts no points for other cards.
                if (lblaccflag.Text.Trim().Equals("0"))
                {
                    this.txtSendAcc.Text = "0.00";
                }
                else
                {
                    this.txtSendAcc.Text = nowTempAcc.ToString(RetailGlobal.PosSaleAmtPoint);
                }

                //sp_query_saveSentCnt
                if (resultDs.Tables.Contains("GetRechargeSentCnt"))
                {
                    if (resultDs.Tables["GetRechargeSentCnt"].Rows.Count == 1)
                    {
                        nowTempCnt = SIString.TryDec(resultDs.Tables["GetRechargeSentCnt"].Rows[0][0], 0);
                    }
                }

                // SaveCardAmt reads this count. A value greater than 1 spreads the gift over
                // several periods.
                this.txtSendCnt.Text = nowTempCnt.ToString();


                string sendCode = string.Empty;
                string sendName = string.Empty;
                string sendCardType = string.Empty;
                string sendMemo = string.Empty;
                decimal sendAmt = 0.00M;
                int sendQty = 0;
                int sendCnt = 0;

                // Gift certificate settings are used only when exactly one row comes back.
                // Otherwise the fields below are cleared.
                if (resultDs.Tables.Contains("GetRechargeSet"))
                {
                    if (resultDs.Tables["GetRechargeSet"].Rows.Count == 1)
                    {
                        DataRow rechargeSet = resultDs.Tables["GetRechargeSet"].Rows[0];
                        sendCode = SIString.TryStr(rechargeSet["SendCertCode"]);
                        sendName = SIString.TryStr(rechargeSet["SendCertName"]);
                        sendAmt = SIString.TryDec(rechargeSet["SendCertAmt"], 0);
                        sendCardType = SIString.TryStr(rechargeSet["SendCertCardType"]);
                        sendMemo = SIString.TryStr(rechargeSet["SendCertMemo"]);
                        sendQty = SIString.TryInt(rechargeSet["SendCertQty"], 0);
                        sendCnt = SIString.TryInt(rechargeSet["SendCertCnt"], 0);
                    }
                }

                // 2015-06-08 初始化考虑
                if (!string.IsNullOrEmpty(sendCode))
                {
                    // Writes "[code]name". SaveCardAmt takes the four characters after the "["
                    // from this text.
                    this.txtsendCode.Text = "[" + sendCode + "]" + sendName;
                    this.txtGiftAmt.Text = sendAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    // In OpenGWQAmt mode the certificate card type is kept for posting, and the
                    // memo text is shown instead of the amount.
                    if (RetailGlobal.OpenGWQAmt)    // 2016-05-10 20:52:36 添加修改操作：适应广州方使用金额显示
                    {
                        _card_typeSet = sendCardType;
                        this.txtGiftAmt.Text = sendMemo;
                    }
                    this.txtGiftQty.Text = sendQty.ToString();
                    this.txtGiftCnt.Text = sendCnt.ToString();
                }
                else
                {
                    // When there is no certificate, every certificate field is blanked and both
                    // counts are set to 0.
                    this.txtsendCode.Text = "";
                    this.txtGiftAmt.Text = "";
                    if (RetailGlobal.OpenGWQAmt)    // 2016-05-10 20:52:36 添加修改操作：适应广州方使用金额显示
                    {
                        _card_typeSet = "";
                        this.txtGiftAmt.Text = "";
                    }
                    this.txtGiftQty.Text = "0";
                    this.txtGiftCnt.Text = "0";
                }

            }
            else
            {
                // This return also skips the face-device update below.
                return;
            }

            // The face device is told the card and the paid amount after every successful lookup.
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                //2015-06-29 23:10:55 添加修改操作：充值获取人脸需要的信息
                var jsfInfo = new FrogChargeInfo();
                jsfInfo.card_no = tbxCardNo.Text.Trim();
                jsfInfo.recharge_amt = SIString.TryDec(tbxAmt.Text);
                JalviNoJSFHelper.JSFVipCharge(jsfInfo);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Face data is cleared and the timer stopped before closing. The Cancel button's
            // DialogResult makes the dialog return Cancel.
            JalviNoJSFHelper.JSFClearData();
            timer1.Enabled = false;
            Close();
        }

        /// <summary>
        /// 微支付储值
        /// </summary>
        /// <param name="payAmt"></param>
        /// <param name="curFlowNo"></param>
        /// <param name="CurSaleWay"></param>
        /// <param name="memo">商户单号</param>
        /// <returns></returns>
        private bool PayWXF(decimal payAmt, string curFlowNo, PosSaleWay CurSaleWay, out string memo)
        {
            // memo is set to empty first, so every failure path returns false with an empty trade
            // number.
            memo = string.Empty;
            try
            {
                // The log entry gets a flow number from GetFlowNo(false). It is separate from the
                // top-up's flow number, which is only passed to the payment.
                string tempString = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = tempString,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "微支付准备数据..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });//添加操作日志
                #region 付款
                try
                {
                    PayWx api = new PayWx();
                    // The payment gets the flow-number tail from position 8 and the absolute
                    // amount in cents; 12.50 becomes 1250.
                    var result = api.Pay(false, 0, curFlowNo.Substring(8), Convert.ToInt32(Math.Round(Math.Abs(payAmt), 2) * 100),
                   "条码支付-" + RetailGlobal.BranchName, new List<Evmetor.Payments.Model.Good>(), "");    // 2020-07-30 09:54:46 添加修改操作：
                    if (result.TradeStatus == Evmetor.Payments.Model.TradeStatus.Success)
                    {
                        var outTradeNo = result.OutTradeNo;
                        // The returned merchant number must contain the flow-number tail. If not,
                        // the payment is reported, logged and treated as failed.
                        if (!outTradeNo.Contains(curFlowNo.Substring(8)))
                        {
                            string msg = string.Format("交易有异常，商户单号[{0}]不包含业务流水号[{1}]", outTradeNo, curFlowNo);
                            MessageBox.Show(msg, RetailGlobal.AppTitle);
                            Gfunc.WriteErrorLog(msg);//记录失败日志
                            return false;
                        }
                        // The completion log records the absolute amount with a new flow number.
                        payAmt = Math.Abs(payAmt);
                        tempString = Gfunc.GetFlowNo(false);
                        RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                        {
                            sheetNo = tempString,
                            operType = "TOT",
                            money = payAmt,
                            strMemo = "微支付已完成..",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });//添加操作日志
                        // The merchant number is handed back and posted as the trade number.
                        memo = outTradeNo;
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
                    // Errors from the payment call are caught here, logged and shown, and the
                    // method returns false.
                    string errorTips = "微支付付款时异常:" + ex.Message;
                    Gfunc.WriteErrorLog(errorTips);//记录失败日志
                    MessageBox.Show(errorTips, RetailGlobal.AppTitle);
                    return false;
                }
                #endregion
            }
            catch (Exception e)
            {
                // The outer catch only handles failures in the logging before the payment call; it
                // writes a failure log and shows the error.
                string tempString = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = tempString,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "支付异常,微支付失败..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });//添加操作日志
                MessageBox.Show("支付异常：" + e.Message, RetailGlobal.AppTitle);
                return false;
            }
        }
        private void ShowMessageNew(string sheetNo, decimal addAmt, decimal addAcc, decimal payAmt
            , string strResidual, string payType
            , string sendCnt, string sendAmt, string sendCode, int sendQty, int sendGiftCnt, ref bool bl
            , string paymemo, string retmemo, string saleId, string txtGiftAmt, string tbxSavAmt, string card_type, string strMemoNew)
        {
            // Each Yes posts the same record again with the same flow number. A further failure
            // calls this method again, so the cashier can retry until the posting succeeds or they
            // answer No.
            DialogResult tips = MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，是否重试！", CardNo), RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            // Exceptions inside a retry are not caught here. They go up to SaveCardAmt's catch,
            // with this method's finally updating the status line on the way.
            if (tips == DialogResult.Yes)
            {
                try
                {
                    showMessage("正在充值......");
                    if (RetailGlobal.ServerBll.SavCardAddAmtByRMBNew(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber, sheetNo
                             , CardId, CardNo, addAmt, addAcc, strResidual, payAmt, payType
                             , sendCnt, sendAmt, paymemo + "#" + retmemo, sendCode, sendQty, sendGiftCnt, saleId, txtGiftAmt, tbxSavAmt, card_type, strMemoNew))
                    {
                        RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber
                     , sheetNo, CardId, CardNo, payAmt, payType, rbnRemark1.Checked ? 0 : 1, retmemo, saleId);
                        bl = true;
                    }
                    else
                    {
                        // Passes bl by reference down the chain, so the final success or refusal
                        // reaches SaveCardAmt.
                        ShowMessageNew(sheetNo, addAmt, addAcc, payAmt, strResidual, payType
                             , sendCnt, sendAmt, sendCode, sendQty, sendGiftCnt, ref bl, paymemo, retmemo, saleId, txtGiftAmt, tbxSavAmt, card_type, strMemoNew);
                    }
                }
                finally
                {
                    showMessage("充值结束......");
                }
            }
            else
            {
                // Answering No shows the flow number and amount for follow-up and reports failure
                // through bl.
                System.Windows.Forms.MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，支付金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！"
                    , CardNo, sheetNo, payAmt), RetailGlobal.AppTitle);
                bl = false;
            }
        }

        private void ShowMessage(string sheetNo, decimal addAmt, decimal addAcc, decimal payAmt, string strResidual, string payType
            , int sendCnt, decimal sendAmt, string sendCode, int sendQty, int sendGiftCnt, ref bool bl
            , string paymemo, string retmemo, string saleId, bool isSpecSav, decimal specAccNum, string specCheckFlag, string specCheckItems,
            bool isSpecSavSend, decimal specAccNumSend, string specCheckFlagSend, string specCheckItemsSend, string strMemoNew)
        {
            // This is the same retry loop as ShowMessageNew, but it posts the DTO with the
            // special-item fields.
            DialogResult tips = MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，是否重试！", CardNo), RetailGlobal.AppTitle, MessageBoxButtons.YesNo);
            if (tips == DialogResult.Yes)
            {
                try
                {
                    //2016-06-28 09:13:11 添加操作：
                    string sendCertBagId = string.Empty;
                    string sendCertBagName = string.Empty;
                    int sendCertBagPerQty = 0;
                    int sendCertBagCnt = 0;
                    // The bag values are read again from DtGetSaveBag on every retry, with the
                    // same single-row rule as SaveCardAmt.
                    if (DtGetSaveBag != null && DtGetSaveBag.Rows.Count == 1)
                    {
                        sendCertBagId = SIString.TryStr(DtGetSaveBag.Rows[0]["send_certbag_id"]);
                        sendCertBagName = SIString.TryStr(DtGetSaveBag.Rows[0]["send_certbag_name"]);
                        sendCertBagPerQty = SIString.TryInt(DtGetSaveBag.Rows[0]["send_certbag_perqty"]);
                        sendCertBagCnt = SIString.TryInt(DtGetSaveBag.Rows[0]["send_certbag_cnt"]);
                    }
                    showMessage("正在充值......");
                    WebServicePosInfo.SavCardAddAmtDTO sccard = new WebServicePosInfo.SavCardAddAmtDTO()
                    {
                        branchNo = RetailGlobal.BranchNo,
                        cashierNO = RetailGlobal.CashierNo,
                        shiftNumber = RetailGlobal.ShiftNumber,
                        flowNO = sheetNo,
                        cardId = CardId,
                        cardNo = CardNo,
                        addAmt = addAmt,
                        addAcc = addAcc,
                        remainAmt = strResidual,
                        payAmt = payAmt,
                        payType = payType,
                        sendCnt = sendCnt,
                        sendAmt = sendAmt,
                        memoType = paymemo + "#" + retmemo,
                        senddCode = sendCode,
                        sendGiftQty = sendQty,
                        sendGiftCnt = sendGiftCnt,
                        saleId = saleId,
                        isSpecSav = isSpecSav,
                        specAccNum = specAccNum,
                        specCheckFlag = specCheckFlag,
                        specCheckItems = specCheckItems,

                        isSpecSavSend = isSpecSavSend,
                        specAccNumSend = specAccNumSend,
                        specCheckFlagSend = specCheckFlagSend,
                        specCheckItemsSend = specCheckItemsSend,

                        strMemoNew = strMemoNew,
                        sendCertBagId = sendCertBagId,
                        sendCertBagCnt = sendCertBagCnt,
                        sendCertBagPerQty = sendCertBagPerQty
                    };

                    // On success the local record is written and bl is set to true.
                    if (RetailGlobal.ServerBll.SavCardAddAmtByRMB(sccard))
                    {
                        RetailGlobal.Bll.SavCardAddAmtByRMB(RetailGlobal.BranchNo, RetailGlobal.CashierNo, RetailGlobal.ShiftNumber
                     , sheetNo, CardId, CardNo, payAmt, payType, rbnRemark1.Checked ? 0 : 1, retmemo, saleId);
                        bl = true;
                    }
                    else
                    {
                        // A further failure asks again, passing every value unchanged.
                        ShowMessage(sheetNo, addAmt, addAcc, payAmt, strResidual, payType
                       , sendCnt, sendAmt, sendCode, sendQty, sendGiftCnt, ref bl, paymemo, retmemo, saleId, isSpecSav, specAccNum, specCheckFlag, specCheckItems,
                       isSpecSavSend, specAccNumSend, specCheckFlagSend, specCheckItemsSend, strMemoNew);
                    }
                }
                finally
                {
                    showMessage("充值结束......");
                }
            }
            else
            {
                // Answering No shows the flow number and amount for follow-up and reports failure
                // through bl.
                System.Windows.Forms.MessageBox.Show(string.Format("卡号[{0}]金额充值到数据库失败，支付金额[{2}]元，单据流水号[{1}]，请截图并联系系统管理员！"
                    , CardNo, sheetNo, payAmt), RetailGlobal.AppTitle);
                bl = false;
            }
        }

        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            // When keyboard entry is not allowed, every KeyDown in the card box is marked handled.
            // The first key in an empty box starts the timer that clears the box.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                if (tbxCardNo.Text == "")
                {
                    timer1.Enabled = true;
                }
                e.Handled = true;
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // While keyboard entry is not allowed, each tick empties the clipboard. If the card
            // box has focus, it is cleared and the timer stopped; if not, the timer keeps running.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                if (tbxCardNo.Focused)
                {
                    tbxCardNo.Text = "";
                    timer1.Enabled = false;
                }
                System.Windows.Forms.Clipboard.Clear();
            }
        }

        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            // Changing the entry mode puts focus back in the card box.
            this.tbxCardNo.Focus();
        }

        private void btnKeyBoard_Click(object sender, EventArgs e)
        {
            // The numeric pad returns a card number. Only OK copies it in and starts the lookup.
            FrmNum frm = new FrmNum("请输入卡号", true);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                this.tbxCardNo.Text = frm.Card;
                GetCardId();
            }
        }

        private bool PaySYZ(decimal payAmt, string sheetNo)
        {
            // Before the SYZ dialog opens, the customer display is sent the top-up as the total,
            // the paid amount as received, and their difference. A top-up of 100 with 95 paid
            // shows 5.00.
            ViceController.PayData pd = new ViceController.PayData();
            decimal saveAmt = Convert.ToDecimal(tbxSavAmt.Text);
            pd.TotalAmt = tbxSavAmt.Text;
            pd.RecAmt = payAmt.ToString();
            pd.PreAmt = (saveAmt - payAmt).ToString("0.00");
            pd.RealAmt = "0.00";
            pd.OddAmt = "0.00";
            ViceController.ViceManager.GetViceManager().SendPayData(pd);
            // FrmSYZPayType takes the flow number and the amount. Only OK counts as paid.
            FrmSYZPayType frm = new FrmSYZPayType(sheetNo, payAmt);
            DialogResult dr = frm.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string tempString = Gfunc.GetFlowNo(false);
                RetailGlobal.OperLogger.WriteLog(new Common.LoggerModel()
                {
                    sheetNo = tempString,
                    operType = "TOT",
                    money = payAmt,
                    strMemo = "电信商户翼支付已完成..",
                    operId = RetailGlobal.CashierNo,
                    itemNo = "",
                    salePrice = 0,
                    isGenFlowNo = false
                });//添加操作日志
                // The customer display's payment screen is closed on both the success path and the
                // failure path.
                ViceController.ViceManager.GetViceManager().EndPay();
                return true;
            }
            else
            {
                MessageBox.Show("付款失败或被取消!", RetailGlobal.AppTitle);
                ViceController.ViceManager.GetViceManager().EndPay();
                return false;
            }
        }

        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // Face providers are tried in this priority: the third-party provider,
            // JalviNoJSFHelper's device, then FaceMarager. If none is on, a message says so.
            if (RetailGlobal.StorePlayUseFace)//储值使用第三方人脸
            {
                DBQFaceRecByInputVip();
            }
            else if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                // Any exception in this path is only logged. The cashier sees no message and the
                // display is unchanged.
                try
                {
                    //2019-04-08 18:04:12 添加操作：新的调用方式
                    FrmJsfFace jsfFace = new FrmJsfFace();
                    DialogResult frmDr = jsfFace.ShowDialog();
                    if (frmDr == DialogResult.OK)
                    {
                        string inputText = jsfFace.InputText;
                        // The face ID is turned into a member ID. The second argument is true
                        // unless the device is isDragonfly.
                        string cardId = RetailGlobal.ServerBll.GetCardIdByJsfID(inputText, !JalviNoJSFHelper.isDragonfly);
                        if (string.IsNullOrEmpty(cardId))
                        {
                            MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                            return;
                        }

                        // Same stored-value and date-window checks as CardNoInput. A null member
                        // goes to SetVipInfo, which shows not-found.
                        t_rm_vip_info vipSelect = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
                        if (vipSelect != null)
                        {
                            if (vipSelect.saving_flag == "0")
                            {
                                System.Windows.Forms.MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                                this.CleanDisplay();
                                return;
                            }

                            if (vipSelect.sav_end_date != null)
                            {
                                if (vipSelect.sav_start_date != null)
                                {
                                    if (RetailGlobal.DelayDay > 0)
                                    {
                                        DateTime delaydate = vipSelect.sav_end_date.Value.AddDays(RetailGlobal.DelayDay);
                                        if (vipSelect.sav_start_date > DateTime.Now || delaydate < DateTime.Now)
                                        {
                                            System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                            this.CleanDisplay();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if ((vipSelect.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                                            || (vipSelect.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                                        {
                                            System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                            this.CleanDisplay();
                                            return;
                                        }
                                    }
                                }
                            }
                        }

                        this.SetVipInfo(vipSelect);

                        // 2016-06-08 14:15:09 添加修改操作：查询动态人脸数据
                        JalviNoJSFHelper.JSFVipCommit(vipSelect);

                        // After the member is committed to the device, an empty charge record is
                        // sent.
                        var jsfInfo = new FrogChargeInfo();
                        JalviNoJSFHelper.JSFVipCharge(jsfInfo);
                    }
                }
                catch (Exception ex)
                {
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else if (RetailGlobal.IsUseFace)
            {
                try
                {
                    // Unregistered installations get a limited trial. The count only rises after a
                    // face match, so starting from 0, three lookups are allowed.
                    if (!RetailGlobal.IsFaceRegister && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }
                    // Shows the face capture placed over this form's size and position.
                    FaceData faceData = FaceMarager.SelectFaceData(new ParentCtrlInfo { Size = this.Size, Locatoion = this.Location }, false);
                    if (faceData == null || faceData.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    if (!RetailGlobal.IsFaceRegister)
                    {
                        RetailGlobal.TryFaceTimes++;
                    }
                    //根据faceid查询cardid
                    string cardId = RetailGlobal.ServerBll.FaceCardId(faceData.FaceID);
                    // The face matched, but no member at this store is linked to it.
                    if (string.IsNullOrEmpty(cardId))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    // Same stored-value and date-window checks as the other face path.
                    t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
                    if (vip != null)
                    {
                        if (vip.saving_flag == "0")
                        {
                            System.Windows.Forms.MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            this.CleanDisplay();
                            return;
                        }

                        if (vip.sav_end_date != null)
                        {
                            if (vip.sav_start_date != null)
                            {
                                if (RetailGlobal.DelayDay > 0)
                                {
                                    DateTime delaydate = vip.sav_end_date.Value.AddDays(RetailGlobal.DelayDay);
                                    if (vip.sav_start_date > DateTime.Now || delaydate < DateTime.Now)
                                    {
                                        System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                else
                                {
                                    if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                                        || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                                    {
                                        System.Windows.Forms.MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    // Runs even for a null member, so the not-found message is shown.
                    this.SetVipInfo(vip);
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

        private void showMessage(string message)
        {
            // The text is padded to 36 characters so a shorter status fully replaces a longer one.
            // A null message becomes an empty padded line.
            lbInfo.Text = SIString.TryStr(message).PadRight(36);
        }

        private void btnSaleman_Click(object sender, EventArgs e)
        {
            // Every active salesperson of the branch is listed, with no filter.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, string.Empty);
            // With several salespeople the picker opens; with exactly one, it is used directly;
            // with none, the field is left as it was.
            if (dt != null && dt.Rows.Count > 1)
            {
                //2016-07-07 15:16:29 添加操作：列表选择
                FrmSalerList frm = new FrmSalerList(dt);
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    txtSaleman.Text = "[" + frm.SaleMan + "]" + frm.SaleName;
                    txtSaleman.Tag = frm.SaleMan;
                }
            }
            else if (dt.Rows.Count == 1)
            {
                txtSaleman.Text = "[" + dt.Rows[0][0].ToString() + "]" + dt.Rows[0][1].ToString();
                txtSaleman.Tag = dt.Rows[0][0].ToString();
            }
        }

        private void btnPaymentType_Click(object sender, EventArgs e)
        {
            // This filter matches Load's, but adds 'SPY'.
            string constr = "";
            if (RetailGlobal.syz_yzf)
            {
                //2014-08-22 20:46:46 添加操作：管理系统应该原支付方式先显示
                //2019-09-30 20:14:46 添加操作：增加在用原生支付方式
                constr = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SYZ','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
            }
            else
            {
                //2014-08-22 20:46:46 添加操作：管理系统应该原支付方式先显示
                //2019-09-30 20:14:46 添加操作：增加在用原生支付方式
                constr = " pay_flag = '0' and (pay_way in('RMB','CRD','ZFB','WXF','YZF','SPY') OR (pay_memo<>'系统默认' and pay_way<>'WZF'))  order by pay_way desc ";
            }
            // FrmPayWayMore shows the payment methods that match the filter.
            FrmPayWayMore payWay = new FrmPayWayMore("", "", false, constr);

            DialogResult dr = payWay.ShowDialog();
            if (dr == DialogResult.OK)
            {
                // The picker code 'SPY' is stored as "SPAY", the code SaveCardAmt and Print check
                // for.
                if (payWay.SelectedItem.key == "SPY")
                {
                    payWay.SelectedItem.key = "SPAY";
                }
                lblPaymentType.Text = "(" + payWay.SelectedItem.value + ")";
                // The label text shows the name and the Tag keeps the code. The Tag drives the
                // payment step and is posted as payType.
                lblPaymentType.Tag = payWay.SelectedItem.key;
            }
        }

        private void FrmSavCardAdd_Shown(object sender, EventArgs e)
        {
            // Focus is set again once the form is shown, because the Load call happens before the
            // form is visible.
            this.tbxCardNo.Focus();
        }

        // 专项付款清除
        private void btnClearItems_Click(object sender, EventArgs e)
        {
            // Clears the chosen items, so a special top-up fails validation until new items are
            // picked.
            txtCheckItems.Text = string.Empty;
        }

        private void chkIsSpecial_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox state is copied to the combo, list, pick and clear controls in one
            // chained assignment.
            cboSaleItems.Enabled = txtCheckItems.Enabled = btnCheckItems.Enabled = btnClearItems.Enabled = chkIsSpecial.Checked;

            // While the checkbox is enabled, the gift-side controls are refreshed from
            // chkIsSpecialSend, which the designer sets checked and disabled.
            if (chkIsSpecial.Enabled)
            {
                chkIsSpecialSend_CheckedChanged(null, null);
            }

            // The result is ignored. The call only puts a message on the status line when the
            // amounts are negative.
            OnValidateSpecialAmt();
        }

        /// <summary>
        /// 验证充值金额
        /// </summary>
        /// <returns></returns>
        private bool OnValidateSpecialAmt()
        {
            // Applies only when a special top-up is ticked. Ordinary top-ups always pass. Both
            // negative cases put the cursor in the top-up box.
            if (chkIsSpecial.Checked)
            {
                decimal saveAmt = SIString.TryDec(tbxSavAmt.Text);
                decimal payAmt = SIString.TryDec(tbxAmt.Text);
                if (saveAmt < 0)
                {
                    lbInfo.Text = "专项储值：充值金额不能为负数！";
                    this.tbxSavAmt.SelectAll();
                    this.tbxSavAmt.Focus();
                    return false;
                }
                if (payAmt < 0)
                {
                    lbInfo.Text = "专项储值：付款金额不能为负数！";
                    this.tbxSavAmt.SelectAll();
                    this.tbxSavAmt.Focus();
                    return false;
                }
            }
            return true;
        }

        private void btnCheckItems_Click(object sender, EventArgs e)
        {
            // Items cannot be picked while either amount is negative.
            if (!OnValidateSpecialAmt())
            {
                return;
            }

            // Without a selected category nothing opens.
            ListItem item = cboSaleItems.SelectedItem as ListItem;
            if (item == null)
            {
                return;
            }

            // For items, the codes are taken from FrmItemSelect however it was closed. The other
            // categories use FrmMultiSelect and change the list only on OK.
            if ("I".Equals(item.Key))
            {
                FrmItemSelect fis = new FrmItemSelect();
                fis.ShowDialog();
                txtCheckItems.Text = string.Join(",", fis.ItemNoList);
            }
            else
            {
                FrmMultiSelect fmul = null;
                if ("C".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Class);
                }
                else if ("B".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Brand);
                }
                else if ("J".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Jici);
                }
                if (fmul != null)
                {
                    fmul.ShowDialog();
                    // The chosen codes are joined with commas. SaveCardAmt limits this text to 255
                    // characters.
                    if (fmul.DialogResult == DialogResult.OK)
                    {
                        txtCheckItems.Text = string.Join(",", fmul.ItemList);
                    }
                }
            }
        }

        private void cboSaleItems_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing the category clears the list so that codes of one kind are not posted under
            // another key.
            txtCheckItems.Text = string.Empty;
        }

        private void chkIsSpecialSend_CheckedChanged(object sender, EventArgs e)
        {
            // Enables the four gift-side controls together, following the checkbox.
            cboSaleItemsSend.Enabled = txtCheckItemsSend.Enabled = btnCheckItemsSend.Enabled = btnClearItemsSend.Enabled = chkIsSpecialSend.Checked;
        }

        private void cboSaleItemsSend_SelectedValueChanged(object sender, EventArgs e)
        {
            // Changing the gift category clears its list, for the same reason as on the top-up
            // side.
            txtCheckItemsSend.Text = string.Empty;
        }

        private void btnCheckItemsSend_Click(object sender, EventArgs e)
        {
            // Same picker rules as btnCheckItems_Click, but without the negative-amount check.
            ListItem item = cboSaleItemsSend.SelectedItem as ListItem;
            if (item == null)
            {
                return;
            }

            if ("I".Equals(item.Key))
            {
                FrmItemSelect fis = new FrmItemSelect();
                fis.ShowDialog();
                txtCheckItemsSend.Text = string.Join(",", fis.ItemNoList);
            }
            else
            {
                FrmMultiSelect fmul = null;
                if ("C".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Class);
                }
                else if ("B".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Brand);
                }
                else if ("J".Equals(item.Key))
                {
                    fmul = new FrmMultiSelect(MultiType.Jici);
                }
                if (fmul != null)
                {
                    fmul.ShowDialog();
                    if (fmul.DialogResult == DialogResult.OK)
                    {
                        txtCheckItemsSend.Text = string.Join(",", fmul.ItemList);
                    }
                }
            }
        }

        private void btnClearItemsSend_Click(object sender, EventArgs e)
        {
            // Clears the gift items, so a restricted gift fails validation until new items are
            // picked.
            txtCheckItemsSend.Text = string.Empty;
        }

        private void rbnRemark_CheckedChanged(object sender, EventArgs e)
        {
            // Only the sender is tested, not its Checked state. Any event from the refund button
            // unchecks, updates and disables the special checkbox; an event from the top-up button
            // enables it again.
            if (sender is RadioButton && rbnRemark2 == (RadioButton)sender)
            {
                chkIsSpecial.Checked = false;
                chkIsSpecial_CheckedChanged(chkIsSpecial, e);
                chkIsSpecial.Enabled = false;
            }
            else
            {
                chkIsSpecial.Enabled = true;
            }
        }

        private void txtSaleman_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers a lookup; other keys pass through as normal typing.
            txtSaleman.Focus();
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                // The result is applied only when GetSaler succeeded and produced a code.
                bool flag = GetSaler();
                if (flag && !string.IsNullOrEmpty(_saleMan))
                {
                    txtSaleman.Text = "[" + _saleMan + "]" + _saleName;
                    txtSaleman.Tag = _saleMan;
                }
            }
        }
        /// <summary>
        /// These hold the last result of GetSaler. They are not cleared between calls, so the flag
        /// returned by GetSaler decides whether they are used.
        /// </summary>
        string _saleMan = "";
        string _saleName = "";
        private bool GetSaler()
        {
            // The displayed "[code]name" text holds brackets, so it is treated as no filter and
            // all salespeople are listed. Text without brackets is sent as the filter.
            string saleId = txtSaleman.Text;
            string param = string.Empty;
            if (string.IsNullOrEmpty(saleId) || saleId.Contains("[") || saleId.Contains("]"))
            {
                param = "";
            }
            else
            {
                param = saleId.Replace("[", "").Replace("]", "");
            }
            // The filtered list for this branch comes from the local Bll.
            DataTable dt = RetailGlobal.Bll.getSaleManList(RetailGlobal.BranchNo, param);
            // Several matches open the picker, and cancelling it returns false.
            if (dt != null && dt.Rows.Count > 1)
            {
                //2016-07-07 15:16:29 添加操作：列表选择
                FrmSalerList frm = new FrmSalerList(dt);
                DialogResult dr = frm.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    _saleMan = frm.SaleMan;
                    _saleName = frm.SaleName;
                    return true;
                }
                return false;
            }
            else if (dt.Rows.Count == 1)
            {
                // A single match is used directly: the code from column 0 and the name from column
                // 1.
                _saleMan = dt.Rows[0][0].ToString();
                _saleName = dt.Rows[0][1].ToString();
                return true;
            }
            else
            {
                // No match clears the box and puts the cursor back in it.
                MessageBox.Show("没有找到相关营业员信息或该营业员已被禁用，请重新输入！", RetailGlobal.AppTitle);
                txtSaleman.Clear();
                txtSaleman.Focus();
                return false;
            }
        }
        /// <summary>
        /// Mouse position inside the title bar at the moment of the press, kept for dragging the
        /// borderless form.
        /// </summary>
        Point mPoint = new Point();
        private void labelTitle1_MouseMove(object sender, MouseEventArgs e)
        {
            // While the left button is held, the form moves by the cursor's offset from the press
            // point. Pressed at (10,5) and now at (30,5), the form moves 20 pixels right.
            if (e.Button == MouseButtons.Left)
            {
                this.Location = new System.Drawing.Point(this.Location.X + e.X - this.mPoint.X,
                    this.Location.Y + e.Y - this.mPoint.Y);
            }
        }

        private void labelTitle1_MouseDown(object sender, MouseEventArgs e)
        {
            // Records where inside the title the drag started.
            this.mPoint = new Point(e.X, e.Y);
        }

        private void btnMoreSendInfo_Click(object sender, EventArgs e)
        {
            try
            {
                // Details need the extras table from the last promotion lookup. Without rows, a
                // message says there is nothing to show.
                if (_dtSendList.Rows.Count == 0)
                {
                    MessageBox.Show("没有相关优惠信息！", RetailGlobal.AppTitle);
                    return;
                }
                FrmMoreSendInfo frm = new FrmMoreSendInfo(this._dtSendList);
                // The bag table is passed along as well, so the details window shows the same bag
                // that SaveCardAmt posts.
                frm.DtGetSaveBag = DtGetSaveBag;
                frm.ShowDialog();
            }
            catch (Exception)
            {
            }
        }


        private void DBQFaceRecByInputVip()
        {
            //判断使用的是什么人脸SDK
            FaceBase fb = FaceFactory.Register(Common.FaceEnum.YXK);
            // The YXK provider captures a face near this form. A failed result shows its message
            // and stops.
            Common.ExecuteResult ret = fb.QueryFaceData(this.Size, this.Location);
            if (!ret.Success)
            {
                MessageBox.Show(ret.Message, RetailGlobal.AppTitle);
                return;
            }
            // A successful result carries FaceData, which is turned into a member ID through the
            // server.
            FaceData faceData = (FaceData)ret.Data;
            //根据faceid查询cardid
            string cardId = RetailGlobal.ServerBll.FaceCardId(faceData.FaceID);
            // The face matched, but no member at this store is linked to it.
            if (string.IsNullOrEmpty(cardId))
            {
                MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                return;
            }
            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
            string strMessage = string.Empty;
            // If the member cannot take top-ups, the reason is shown and the display cleared. A
            // null member passes here and goes on to SetVipInfo's not-found message.
            if (!CheckVipEnabledPay(vip, ref strMessage))
            {
                MessageBox.Show(strMessage, RetailGlobal.AppTitle);
                this.CleanDisplay();
                return;
            }
            this.SetVipInfo(vip);
        }

        private bool CheckVipEnabledPay(t_rm_vip_info vip, ref string msg)
        {
            // A null member returns true, leaving the not-found case to the caller.
            if (vip != null)
            {
                if (vip.saving_flag == "0")
                {
                    msg = "该卡没有储值功能";
                    return false;
                }
                // The date window is checked only when both dates exist.
                if (vip.sav_end_date != null)
                {
                    if (vip.sav_start_date != null)
                    {
                        // This check ignores DelayDay and uses whole days from DefDateTime. An end
                        // date 12 hours earlier passes; 30 hours earlier fails.
                        if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0
                            || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                        {
                            msg = "该卡不在储值有效期内";
                            return false;
                        }
                    }
                }
            }

            // A member that passed every check, or a null member, returns true with msg unchanged.
            return true;
        }
    }

}
