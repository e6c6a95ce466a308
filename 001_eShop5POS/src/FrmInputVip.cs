/*
 * Shows a modal dialog that takes a member card number by typing, scanning, an IC card reader or
 * face recognition, looks it up through RetailGlobal.ServerBll and, on success, gives the caller
 * the card number, a filled t_rm_vip_info record and IsKZ before closing with DialogResult.OK.
 * Every input path ends up in txtInput and then in CheckInputCardNo, which runs the exact and/or
 * fuzzy lookup, rejects unusable cards and calls SetVip. The key handlers share isNonKeyInput, _dt
 * and timer1 to filter keystrokes when the RetailGlobal settings forbid keyboard entry.
 * IsVipTendNO is fixed by the chosen constructor and selects which of those settings apply and
 * which lookup mode is sent to the server. The chosen input mode is read from the local settings
 * file on construction and written back on closing.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using System.Data;
using System.ComponentModel;
using eShop5POS.Commen;
using System.Windows.Forms.Design;
using System.Data.SqlClient;
using System.Threading;
using EVMETOR.MODEL;
using eShop5POS.Vip;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS
{
    /// <summary>
    /// 会员信息输入窗口
    /// </summary>
    public class FrmInputVip : FrmBase
    {
        /// <summary>
        /// Holds the designer components, including timer1, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox txtInput;
        private ButtonEx btnOK;
        /// <summary>
        /// Started by the first keystroke into an empty box and restarted after a failed Enter
        /// lookup. Each tick clears the clipboard, and when keyboard entry is not allowed it also
        /// clears the box and stops itself. Its interval is set from RetailGlobal.VipEmptyTime in
        /// Load.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label lbtips;
        private System.Windows.Forms.Panel rbnCardNoPanel;
        private System.Windows.Forms.RadioButton rbnCardNo2;
        private System.Windows.Forms.RadioButton rbnCardNo1;
        private SmartLabel btnReadIC;
        /// <summary>
        /// Invisible box at the same position as txtInput. On Enter, any trimmed text in it
        /// replaces txtInput's text and it is emptied. Its KeyPress handler forwards each key to
        /// txtInput_KeyPress.
        /// </summary>
        private System.Windows.Forms.TextBox txtHidInput;
        private SmartLabel btnGetFaceId;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private eShop5POS.UI.SmartNumKeyBoard keyBoardForPos1;
        private ButtonEx btnCancel;
        private System.Windows.Forms.CheckBox cbxAutoDiscern;
        /// <summary>
        /// Copied from the isKZ column of the accepted row, or from FrmVipSelect after a
        /// multi-match choice, so it only has a value worth reading after the dialog returns OK.
        /// </summary>
        private string isKZ;

        /// <summary>
        /// Filled only when RetailGlobal.VipQuerySimple is on. It keeps the whole combined result,
        /// of which only the VipInfo table is read here, and still holds the last query if that
        /// card was then rejected.
        /// </summary>
        public System.Data.DataSet VipSumDs;

        public string IsKZ
        {
            get { return isKZ; }
            set { isKZ = value; }
        }

        /// <summary>
        /// 是否是会员券输入
        /// </summary>
        public bool IsVipTendNO { get; set; }

        /// <summary>
        /// 返回读取的卡号
        /// </summary>
        public string CardNo
        {
            // Returns the card_id of the accepted row after ToDBC; it stays empty until a lookup
            // succeeds.
            get { return SIString.ToDBC(_cardNo); }
        }
        private string _cardNo = "";

        /// <summary>
        /// 返回读到的会员信息
        /// </summary>
        public EVMETOR.MODEL.t_rm_vip_info InVip
        {
            get { return _InVip; }
        }

        /// <summary>
        /// Only SetVip assigns this, building a new record for each accepted row, so it is null
        /// until the first success.
        /// </summary>
        private EVMETOR.MODEL.t_rm_vip_info _InVip=null;

        private FrmMask _frmMask;
        /// <summary>
        /// 标志是否非键盘输入
        /// </summary>
        private bool isNonKeyInput = true;

        /// <summary>
        /// 储存时间
        /// </summary>
        private DateTime _dt = DateTime.Now;

        /// <summary>
        /// 默认构造
        /// </summary>
        public FrmInputVip()
        {
            InitializeComponent();
            // Member lookup mode: the IsVipKeyInput setting controls keyboard entry, and lookups
            // send mode 0.
            this.IsVipTendNO = false;
            // Must run after InitializeComponent because it checks the radio buttons that method
            // creates; the saved choice replaces the designer's default check on rbnCardNo1.
            SetRadioButtonState();
        }

        /// <summary>
        /// 自定义标题的构造
        /// </summary>
        /// <param name="title"></param>
        public FrmInputVip(string title)
        {
            InitializeComponent();
            this.lblTitle.Text = title;
            // A custom title marks tender-number entry: IsVipKeyInputSave controls keyboard entry
            // instead, and lookups send mode 3.
            this.IsVipTendNO = true;
            SetRadioButtonState();
        }

        private void FrmInputVip_Load(object sender, System.EventArgs e)
        {
            if (RetailGlobal.IsVipNoInvisible == true)
            {
                // Masks the typed number with the system password character when member numbers
                // are configured to be hidden.
                this.txtInput.UseSystemPasswordChar = true;
            }
            this.timer1.Enabled = false;
            // Replaces the designer's 2000 ms interval with the configured value, read as
            // milliseconds; the timer stays off until the first keystroke.
            this.timer1.Interval = Convert.ToInt32(RetailGlobal.VipEmptyTime);

            // The read-card button is shown only for the IC card type. F1 still reaches
            // CardNoInput, which reports a wrong card type itself.
            this.btnReadIC.Visible = RetailGlobal.VipSavCardType == "IC卡";
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Tender-number entry and member entry check different keyboard-entry settings. When
            // keyboard entry is not allowed, a partly typed number is wiped and the timer stops.
            // In both modes the clipboard is cleared on every tick.
            if (this.IsVipTendNO)
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    this.txtInput.Text = "";
                    this.timer1.Enabled = false;
                }
                Clipboard.Clear();
            }
            else
            {
                if (!RetailGlobal.IsVipKeyInput)
                {
                    this.txtInput.Text = "";
                    this.timer1.Enabled = false;
                }
                Clipboard.Clear();
            }
        }

        private void FrmInputVip_Activated(object sender, System.EventArgs e)
        {
            txtInput.Focus();
        }

        private void FrmInputVip_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so these shortcuts run before the focused control sees the key. F4
            // calls the face handler with null arguments, which that handler does not read.
            if (e.KeyCode == Keys.F1)
            {
                CardNoInput();
            }
            else if (e.KeyCode == Keys.F2)
            {
                rbnCardNo1.Checked = true;
            }
            else if (e.KeyCode == Keys.F3)
            {
                rbnCardNo2.Checked = true;
            }
            else if(e.KeyCode == Keys.F4)
            {
                btnGetFaceId_Click(null, null);
            }
            else if(e.KeyCode == Keys.F6)
            {
                this.txtInput.Focus();
            }
            else if (e.KeyCode == Keys.F7)
            {
                // F7 toggles auto-detection; its CheckedChanged handler then returns focus to the
                // box.
                this.cbxAutoDiscern.Checked = !this.cbxAutoDiscern.Checked;
            }
        }

        private void txtInput_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //十五期增加判断是否是会员号直接判断是否是微信Code
            if (e.KeyCode == Keys.Return)
            {
                // Stops the clear timer so the box is not wiped while the lookup runs; the timer
                // is restarted only when the lookup fails.
                timer1.Stop();
                // Text that arrived in the hidden box takes priority over whatever is in the
                // visible one.
                if (this.txtHidInput.Text.Trim() != "")
                {
                    this.txtInput.Text = this.txtHidInput.Text.Trim();
                    this.txtHidInput.Text = string.Empty;
                }
                // Normalises through ToDBC before any length or digit test, so the 18-character
                // check below sees the converted text.
                txtInput.Text = txtInput.Text.ToDBC();

               bool IsWeiXin= false; 
                // With auto-detect on and a WeChat shop id set, only input that matches the
                // dynamic-code pattern is converted. In this case the scan-mode branch below is
                // skipped even when rbnCardNo2 is checked.
                if (this.cbxAutoDiscern.Checked && !string.IsNullOrEmpty(RetailGlobal.WxShopId))
                {
                    IsWeiXin = judgeWeiXinCardNo(this.txtInput.Text);
                    // judgeWeiXinCardNo returns true with an empty box when the conversion failed
                    // and its message was already shown, so this stops before a second empty-card
                    // message.
                    if (IsWeiXin && this.txtInput.Text == "")
                    {
                        return;
                    }
                }
                else if (this.rbnCardNo2.Checked)//过滤无效输入
                {
                    // In scan mode every non-empty input is sent for conversion. On success the
                    // helper returns the card number through errMsg; on failure errMsg holds the
                    // message to show.
                    if (!string.IsNullOrEmpty(this.txtInput.Text.Trim()))
                    {
                        string errMsg = string.Empty;
                        if (WeChatStoreHelper.WeiXinGetCardNo(this.txtInput.Text.Trim(),ref errMsg))
                        {
                            this.txtInput.Text = errMsg;
                        }
                        else
                        {
                            this.txtInput.Text = "";
                            MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                }

                // A passing check sets DialogResult, which closes the modal dialog. Otherwise the
                // clear timer starts again for the next attempt.
                if (this.CheckInputCardNo() == true)
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    timer1.Start();
                }
            }
            // Runs for every key, Enter included: when keyboard entry is not allowed for the
            // current mode, the KeyDown is marked handled.
            if (this.IsVipTendNO)
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    e.Handled = true;
                }
            }
            else
            {
                if (!RetailGlobal.IsVipKeyInput)
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// 判断是否时微信二维码
        /// </summary>
        /// <param name="strInput"></param>
        private bool judgeWeiXinCardNo(string strInput)
        {
            // Reads txtInput directly. An 18-character text qualifies when position 0 is 1, the
            // digits at positions 3 and 13 add up to at most 59, and positions 7 to 10 form a
            // number from 1000 to 9999. Example: 134512345678901234 has 1 at 0, 5 and 0 at 3 and
            // 13 (sum 5), and 4567 at 7–10, so it is converted.
            int len = this.txtInput.Text.Length;
            if (len == 18)
            {
                int firstCardNumber = SIString.TryInt(this.txtInput.Text.Substring(0,1));
                int thirdCardNumber = SIString.TryInt(this.txtInput.Text.Substring(3, 1));
                int fouteenCardNumber = SIString.TryInt(this.txtInput.Text.Substring(13, 1));
                int eigthCardNumber = SIString.TryInt(this.txtInput.Text.Substring(7, 4));
                if (firstCardNumber==1&& thirdCardNumber + fouteenCardNumber <=59 && eigthCardNumber>=1000 &&eigthCardNumber<=9999)
                { //普通格式客户动态码第4位+第14位小于等于59 第8位到第14位小于9999
                    string errMsg = string.Empty;
                    if (WeChatStoreHelper.WeiXinGetCardNo(this.txtInput.Text.Trim(),ref errMsg))
                    {
                        this.txtInput.Text =errMsg;
                    }
                    else
                    {
                        this.txtInput.Text = "";
                        MessageBox.Show(errMsg, RetailGlobal.AppTitle);
                    }
                    // True means the text was handled as a WeChat code, whether or not the
                    // conversion worked; after a failure the box is empty.
                    return true;
                }
                return false;
            }
            return false;
        }

        public static bool IsDateTime(string StrSource)
        {
            return true;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            // Closes the dialog without touching CardNo or InVip.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // Shared by the OK button, IC card reading and both face paths. Unlike the Enter path,
            // it neither stops the timer nor takes text from txtHidInput.
            bool IsWeiXin = false;
            if (this.cbxAutoDiscern.Checked && !string.IsNullOrEmpty(RetailGlobal.WxShopId))
            {
                IsWeiXin = judgeWeiXinCardNo(this.txtInput.Text.ToDBC());
            }

            // When auto-detect already recognised a WeChat code, the box holds the converted
            // number, so scan-mode conversion is skipped to avoid sending it again.
            if (this.rbnCardNo2.Checked && !IsWeiXin)
            {
                if (!string.IsNullOrEmpty(this.txtInput.Text.Trim()))
                {
                    string errMsg = string.Empty;
                    this.txtInput.Text = this.txtInput.Text.ToDBC();
                    if (WeChatStoreHelper.WeiXinGetCardNo(this.txtInput.Text.Trim(),ref errMsg))
                    {
                        this.txtInput.Text = errMsg;
                        // After a successful conversion the converted number is looked up below.
                    }
                }
            }

            if (this.CheckInputCardNo() == true)
            {
                this.DialogResult = DialogResult.OK;
            }
        }
        /// <summary>
        /// 检查会员卡合法性
        /// </summary>
        /// <returns></returns>
        private bool CheckInputCardNo()
        {
            try
            {
                // CommonMethod.GetCardNo turns the raw text into the number to look up. An empty
                // result is rejected before any server call.
                string cardNo = this.txtInput.Text.Trim();
                cardNo = CommonMethod.GetCardNo(cardNo);
                if (cardNo.Trim() == "")
                {
                    MessageBox.Show(Language.GetString("#0362"), RetailGlobal.AppTitle);
                    txtInput.Text = "";
                    return false;
                }

                // The exact lookup runs when exact-first is set or fuzzy matching is off. With
                // both exact-first and fuzzy on, a miss here falls through to the fuzzy search
                // below. With exact-first off and fuzzy on, only the fuzzy search runs.
                if (RetailGlobal.IsVipJZFirst || (!RetailGlobal.IsVipJZFirst && !RetailGlobal.IsVipLike))
                {
                    DataTable dtVipInfoOne = null;
                    // The combined query is tried first when enabled. If its result has no VipInfo
                    // table, the plain single-card query runs instead. Mode 3 is sent for
                    // tender-number entry and 0 otherwise.
                    if (RetailGlobal.VipQuerySimple)
                    {
                        //优化会员信息查询速度
                        VipSumDs = RetailGlobal.ServerBll.GetSingleVipAndGiftAndOldSaleFlow(cardNo, (IsVipTendNO ? 3 : 0), RetailGlobal.VipdctType);
                        bool flag = VipSumDs.Tables.Contains("VipInfo");
                        dtVipInfoOne = flag ? VipSumDs.Tables["VipInfo"] : null;
                    }
                    if (dtVipInfoOne == null)
                    {
                        dtVipInfoOne = RetailGlobal.ServerBll.GetSingleAllVipCard(cardNo, (IsVipTendNO ? 3 : 0), RetailGlobal.VipdctType);
                    }

                    if (dtVipInfoOne != null && dtVipInfoOne.Rows.Count > 0)
                    {
                        this.IsKZ = SIString.TryStr(dtVipInfoOne.Rows[0]["isKZ"]).Trim();
                        string card_status = dtVipInfoOne.Rows[0]["card_status"].ToString();//会员卡状态
                        // Convert.ToDecimal throws on a null or non-numeric use_num, which ends in
                        // the catch below with its connection message.
                        decimal use_num = Convert.ToDecimal(dtVipInfoOne.Rows[0]["use_num"].ToString());//使用次数

                        // A card is usable only with status 0 and a positive use count. Example:
                        // status 2 gives the 挂失 message, and status 0 with use_num 0 gives 超过使用次数.
                        // An unlisted non-zero status keeps the default 无效.
                        if (!card_status.Equals("0") || use_num <= 0)
                        {

                            string cardStr = "无效";
                            switch (card_status)
                            {
                                case "1": cardStr = "无效"; break;
                                case "2": cardStr = "挂失"; break;
                                case "3": cardStr = "作废"; break;
                                case "4": cardStr = "黑名单"; break;
                                default: break;
                            }
                            if (card_status.Equals("0") && use_num <= 0)
                            {
                                cardStr = "超过使用次数";
                            }
                            cardStr = string.Format("当前会员卡处于{0}状态，不能使用!", cardStr);

                            MessageBox.Show(cardStr, RetailGlobal.AppTitle);
                            this.txtInput.Text = "";
                            return false;
                        }
                        // The row's card_id, not the typed text, becomes the result and is written
                        // back into the box.
                        this._cardNo = dtVipInfoOne.Rows[0]["card_id"].ToString();
                        this.txtInput.Text = this._cardNo;
                        SetVip(dtVipInfoOne.Rows[0]);
                        // Called after SetVip so it receives the record just built from this row.
                        JalviNoJSFHelper.JSFVipCommit(_InVip);
                        return true;
                    }
                }

                if (RetailGlobal.IsVipLike)
                {
                    // The fuzzy search sends the same mode and discount type as the exact lookup.
                    DataTable dtVipInfoNew = RetailGlobal.ServerBll.GetListVipCard(cardNo, (IsVipTendNO ? 3 : 0), RetailGlobal.VipdctType, false, false);
                    if (dtVipInfoNew != null && dtVipInfoNew.Rows.Count > 0)
                    {
                        // A single match is accepted without asking; several matches open
                        // FrmVipSelect so the cashier can choose.
                        if (dtVipInfoNew.Rows.Count == 1)
                        {
                            this.IsKZ = SIString.TryStr(dtVipInfoNew.Rows[0]["isKZ"]).Trim();
                            this._cardNo = dtVipInfoNew.Rows[0]["card_id"].ToString();
                            this.txtInput.Text = this._cardNo;
                            SetVip(dtVipInfoNew.Rows[0]);
                            JalviNoJSFHelper.JSFVipCommit(_InVip);
                            return true;
                        }
                        FrmVipSelect frm = new FrmVipSelect(dtVipInfoNew, false);
                        DialogResult re = frm.ShowDialog();
                        if (re == DialogResult.OK)
                        {
                            this.IsKZ = frm.IsKZ;
                            this._cardNo = frm.CardNo;
                            this.txtInput.Text = this._cardNo;

                            // Single quotes are doubled so a card number that contains one cannot
                            // break the DataTable.Select filter; for example A'1 becomes
                            // card_id='A''1'.
                            string cardFilter = "card_id='" + (this._cardNo ?? "").Replace("'", "''") + "'";
                            DataRow[] drs = dtVipInfoNew.Select(cardFilter);
                            // The chosen card may come from the selection form's own table rather
                            // than the one passed in, so that table is searched when the first
                            // gives no row.
                            if (drs.Length == 0 && frm.dtVipInfoNew != null && frm.dtVipInfoNew.Rows.Count > 0)
                            {
                                drs = frm.dtVipInfoNew.Select(cardFilter);
                            }
                            SetVip(drs[0]);
                            JalviNoJSFHelper.JSFVipCommit(_InVip);
                            return true;
                        }
                        else
                        {
                            this.txtInput.Text = "";
                            return false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                        this.txtInput.Text = "";
                        return false;
                    }
                }
                // This point is reached only when fuzzy matching is off and the exact lookup
                // returned no row, so the card is rejected.
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                this.txtInput.Text = "";
                return false;
            }
            catch (System.Exception ex)
            {
                // Any exception in lookup or in SetVip, including a missing column or a bad value,
                // ends here with a connection message and a failed check.
                MessageBox.Show("服务器断开连接！原因详见如下信息：" + ex.Message, RetailGlobal.AppTitle);
                return false;
            }
        }


        /// <summary>
        /// 赋值会员信息
        /// </summary>
        /// <param name="dtVipInfoOneS"></param>
        private void SetVip(DataRow dtVipInfoOneS)
        {
            // Builds a new record from one row. Columns read without a Contains check must exist,
            // or indexing throws ArgumentException, which reaches the caller's catch. Columns that
            // are checked first are optional, and their properties are left unset here when
            // absent.
            _InVip = new EVMETOR.MODEL.t_rm_vip_info();
            _InVip.card_id = dtVipInfoOneS["card_id"].ToString();
            _InVip.card_flowno = dtVipInfoOneS["card_no"].ToString();
            _InVip.card_type = dtVipInfoOneS["card_type"].ToString();
            _InVip.type_name = dtVipInfoOneS["type_name"].ToString();
            _InVip.sale_way = dtVipInfoOneS["sale_way"].ToString();
            _InVip.price_type = dtVipInfoOneS["price_type"].ToString();
            _InVip.saving_flag = dtVipInfoOneS["saving_flag"].ToString();
            _InVip.discount = SIString.TryDec(dtVipInfoOneS["discount"].ToString());
            _InVip.acc_num = SIString.TryDec(dtVipInfoOneS["acc_num"].ToString());
            _InVip.now_acc_num = SIString.TryDec(dtVipInfoOneS["now_acc_num"].ToString());
            _InVip.dec_num = SIString.TryDec(dtVipInfoOneS["dec_num"].ToString());
            // Convert.ToInt32 throws on DBNull, so these two counts must be present in every row.
            _InVip.use_num =Convert.ToInt32( dtVipInfoOneS["use_num"]);
            _InVip.consum_count = Convert.ToInt32(dtVipInfoOneS["consum_count"]);
            _InVip.vip_name = dtVipInfoOneS["vip_name"].ToString();
            // Convert.ToChar of a string needs exactly one character, so a status of any other
            // length throws.
            _InVip.card_status =Convert.ToChar(dtVipInfoOneS["card_status"]);
            // Dates are converted only when the column's text is non-empty, so blank dates leave
            // the properties unset.
            if (!string.IsNullOrEmpty(dtVipInfoOneS["birthday"].ToString()))
            {
                _InVip.birthday = IsDateTime(dtVipInfoOneS["birthday"].ToString()) ? Convert.ToDateTime(dtVipInfoOneS["birthday"]) : SIString.TryDateTime("1901-01-01").Value;
            }

            if (!string.IsNullOrEmpty(dtVipInfoOneS["vip_end_date"].ToString()))
                _InVip.vip_end_date = Convert.ToDateTime(dtVipInfoOneS["vip_end_date"]);

            if (!string.IsNullOrEmpty(dtVipInfoOneS["vip_start_date"].ToString()))
                _InVip.vip_start_date = Convert.ToDateTime(dtVipInfoOneS["vip_start_date"]);

            // vip_date is optional because some lookup results do not contain it.
            if (dtVipInfoOneS.Table.Columns.Contains("vip_date") && !string.IsNullOrEmpty(dtVipInfoOneS["vip_date"].ToString()))
                _InVip.vip_date = Convert.ToDateTime(dtVipInfoOneS["vip_date"]);

            _InVip.bth_flag = dtVipInfoOneS["bth_flag"].ToString();
            _InVip.residual_amt = dtVipInfoOneS["residual_amt"].ToString();
            _InVip.GWQAmt = SIString.TryDec((dtVipInfoOneS["GWQAmt"].ToString()));
            _InVip.vip_tel = dtVipInfoOneS["vip_tel"].ToString();
            _InVip.mobile = dtVipInfoOneS["mobile"].ToString();
            _InVip.HomePlace = dtVipInfoOneS["homeplace"].ToString();
            _InVip.Vip_add = dtVipInfoOneS["vip_add"].ToString();
            _InVip.RegPlace = dtVipInfoOneS["reg_place"].ToString();
            _InVip.LivePlace = dtVipInfoOneS["live_place"].ToString();
            _InVip.Company = dtVipInfoOneS["company"].ToString();
            _InVip.card_pass = SIString.TryStr(dtVipInfoOneS["card_pass"]).Trim();
            _InVip.Memo = SIString.TryStr(dtVipInfoOneS["memo"]).Trim();
            _InVip.acc_flag = SIString.TryStr(dtVipInfoOneS["acc_flag"]).Trim();
            _InVip.social_id = SIString.TryStr(dtVipInfoOneS["social_id"]);
            _InVip.sale_id = SIString.TryStr(dtVipInfoOneS["sale_id"]);

            if (dtVipInfoOneS.Table.Columns.Contains("vip_creditamt"))
            {
                _InVip.vip_creditamt = SIString.TryDec(dtVipInfoOneS["vip_creditamt"]);
            }
            if (dtVipInfoOneS.Table.Columns.Contains("openid"))
            {
                _InVip.openid = SIString.TryStr(dtVipInfoOneS["openid"]);
            }
            
            _InVip.isKZ = SIString.TryStr(dtVipInfoOneS["isKZ"]).Trim();

            if (dtVipInfoOneS.Table.Columns.Contains("acc_flag"))
                _InVip.acc_flag = SIString.TryStr(dtVipInfoOneS["acc_flag"]).Trim();

            if (dtVipInfoOneS.Table.Columns.Contains("wx_face_id"))
                _InVip.wx_faceid = SIString.TryStr(dtVipInfoOneS["wx_face_id"]).Trim();
            if (dtVipInfoOneS.Table.Columns.Contains("ali_face_id"))
                _InVip.ali_faceid = SIString.TryStr(dtVipInfoOneS["ali_face_id"]).Trim();


            // Records which card id and flow number were set, for tracing which member a sale was
            // bound to.
            RetailGlobal.Bll.WriteVIPTraceLog(string.Format("inputvip设置会员信息：card_id:{0} card_no:{1}", this._InVip.card_id, this._InVip.card_flowno));
        }

        /// <summary>
        /// 读卡
        /// </summary>
        private bool CardNoInput()
        {
            // Reads the card id from the IC reader and feeds it through btnOK_Click, so a read
            // number gets the same lookup as a typed one. Any other card type is refused with a
            // message. The finally block returns focus to the box on every exit.
            try
            {
                string cardNo = string.Empty;
                if (RetailGlobal.VipSavCardType == "IC卡")
                {
                    // A missing reader and the Null device placeholder are both treated as no
                    // reader configured.
                    if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
                    {
                        MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                        return false;
                    }
                    try
                    {
                        // Processes pending window messages before the reader call.
                        Application.DoEvents();
                        cardNo = RetailGlobal.CardReadWirter.GetCardId();
                    }
                    catch (Exception ex)
                    {
                        // A read error is shown, and because cardNo is still empty the no-card
                        // message follows as well.
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                    }
                    if (string.IsNullOrEmpty(cardNo))
                    {
                        MessageBox.Show(Language.GetString("#0110"), RetailGlobal.AppTitle);
                        return false;
                    }
                    this.txtInput.Text = cardNo;
                    this.btnOK_Click(null, null);
                }
                else
                {
                    MessageBox.Show(Language.GetString("#01252"), RetailGlobal.AppTitle);
                    return false;
                }
                // True only means a number was read; whether the lookup passed is shown by
                // DialogResult.
                return true;
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return false;
            }
            finally
            {
                this.txtInput.Focus();
            }
        }

        private void keyBoardForPos1_Click(object sender, EventArgs e)
        {
            this.txtInput.Focus();
        }

        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            // Fires when rbnCardNo1 is checked or unchecked, so switching either way puts focus
            // back on the box.
            this.txtInput.Focus();
        }

        private void btnReadIC_Click(object sender, EventArgs e)
        {
            CardNoInput();
        }

        /// <summary>
        /// 设置默认操作方式
        /// </summary>
        private void SetRadioButtonState()
        {
            //rbnCardNo1 读取卡号
            //rbnCardNo2 扫描条码
            string value = Gfunc.GetLocalSysParam("pos", "InputVipInfoWindowsInitRadioButtonName", "rbnCardNo1", RetailGlobal.InitFile);
            // Falls back to rbnCardNo1 when the setting is missing. An unknown stored value leaves
            // the designer's check on rbnCardNo1.
            if (value == "rbnCardNo1")
            {
                this.rbnCardNo1.Checked = true;
            }
            else if (value == "rbnCardNo2")
            {
                this.rbnCardNo2.Checked = true;
            }
        }

        /// <summary>
        /// 保存默认操作方式
        /// </summary>
        private void FrmInputVip_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
            // Saves the checked button's name. If neither is checked, rbnCardNo1 is stored, so the
            // next open defaults to card-number mode.
            Gfunc.SetLocalSysParam("pos", "InputVipInfoWindowsInitRadioButtonName", this.rbnCardNo1.Checked ? this.rbnCardNo1.Name : (this.rbnCardNo2.Checked ? this.rbnCardNo2.Name : this.rbnCardNo1.Name), RetailGlobal.InitFile);
        }

        private void txtInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The first character typed into an empty box starts the clear timer.
            if (this.txtInput.Text == "")
            {
                this.timer1.Enabled = true;
            }
            // When keyboard entry is allowed for the current mode, every key passes. When it is
            // not and the card type is not 磁卡或条码卡, letters and digits are swallowed. The exception
            // is IC-card mode with BICInput and scan mode chosen, where the gap since the previous
            // key decides.
            if (this.IsVipTendNO)
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    if (RetailGlobal.VipSavCardType.ToUpper() != "磁卡或条码卡")
                    {
                        if (RetailGlobal.VipSavCardType == "IC卡" && RetailGlobal.BICInput)
                        {
                            if (this.rbnCardNo2.Checked)
                            {
                                // Keys at most 800 ms apart pass; a longer gap marks the key as
                                // typed and it is swallowed. Example: keys at 0 ms and 120 ms
                                // pass, and a key 1500 ms later is dropped. _dt is updated either
                                // way, and the first key is measured from construction.
                                DateTime _temp = DateTime.Now;
                                TimeSpan time = _temp.Subtract(this._dt);
                                if (time.TotalMilliseconds > 800)
                                {
                                    isNonKeyInput = false;
                                }
                                else
                                {
                                    isNonKeyInput = true;
                                }
                                _dt = _temp;
                            }
                            else if (Char.IsLetterOrDigit(e.KeyChar))
                            {
                                isNonKeyInput = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (Char.IsLetterOrDigit(e.KeyChar))
                        {
                            isNonKeyInput = false;
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    isNonKeyInput = true;
                }
            }
            else
            {
                // Same rules as the tender branch, with IsVipKeyInput in place of
                // IsVipKeyInputSave.
                if (!RetailGlobal.IsVipKeyInput)
                {
                    // For 磁卡或条码卡 this branch does nothing, so isNonKeyInput keeps the value left
                    // by the previous key.
                    if (RetailGlobal.VipSavCardType.ToUpper() != "磁卡或条码卡")
                    {
                        if (RetailGlobal.VipSavCardType == "IC卡" && RetailGlobal.BICInput)
                        {
                            if (this.rbnCardNo2.Checked)
                            {
                                DateTime _temp = DateTime.Now;
                                TimeSpan time = _temp.Subtract(this._dt);
                                if (time.TotalMilliseconds > 800)
                                {
                                    isNonKeyInput = false;
                                }
                                else
                                {
                                    isNonKeyInput = true;
                                }
                                _dt = _temp;
                            }
                            else if (Char.IsLetterOrDigit(e.KeyChar))
                            {
                                isNonKeyInput = false;
                                e.Handled = true;
                                return;
                            }
                        }
                        else if (Char.IsLetterOrDigit(e.KeyChar))
                        {
                            isNonKeyInput = false;
                            e.Handled = true;
                            return;
                        }
                    }
                }
                else
                {
                    isNonKeyInput = true;
                }
            }
            // Final gate: any key the rules above marked as keyboard input is dropped here.
            if (!isNonKeyInput)
            {
                e.Handled = true;
            }
        }

        private void txtHidInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keys for the hidden box with the same settings but without the timing rule,
            // then passes the same event to txtInput_KeyPress, which can still mark it handled.
            if (this.IsVipTendNO)
            {
                if (!RetailGlobal.IsVipKeyInputSave)
                {
                    if (RetailGlobal.VipSavCardType.ToUpper() != "磁卡或条码卡")
                    {
                        if (Char.IsLetterOrDigit(e.KeyChar))
                        {
                            isNonKeyInput = false;
                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        isNonKeyInput = false;

                    }
                }
                else
                {
                    isNonKeyInput = true;
                }
            }
            else
            {
                if (!RetailGlobal.IsVipKeyInput)
                {
                    if (RetailGlobal.VipSavCardType.ToUpper() != "磁卡或条码卡")
                    {
                        if (Char.IsLetterOrDigit(e.KeyChar))
                        {
                            isNonKeyInput = false;
                            e.Handled = true;
                            return;
                        }
                    }
                    else
                    {
                        isNonKeyInput = true;

                    }
                }
                else
                {
                    isNonKeyInput = true;
                }
            }
            if (!isNonKeyInput)
            {
                e.Handled = true;
            }

            // The forwarded call also starts the clear timer when txtInput is empty.
            txtInput_KeyPress(sender, e);
        }



        private void FrmInputVip_FormClosed(object sender, FormClosedEventArgs e)
        {
            base.Dispose();
        }

        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // The JSF provider is used when it is enabled and initialised. Otherwise the built-in
            // face module is used if IsUseFace is on, and with neither the cashier is told face
            // recognition is off.
            if (RetailGlobal.IsOpenJsf&&RetailGlobal.IsJSFInitSuccess)
            {                
                try
                {
                    //弹出验证是否成功
                    FrmJsfFace frmNew = new FrmJsfFace();
                    if (frmNew.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        string inputText = frmNew.InputText;
                        if (string.IsNullOrEmpty(inputText))
                        {
                            MessageBox.Show("无法获取到人脸信息，请重试！", RetailGlobal.AppTitle);
                            return;
                        }
                        // The second argument is the negation of isDragonfly, so the lookup
                        // differs between the two JSF setups.
                        string cardId = RetailGlobal.ServerBll.GetCardIdByJsfID(inputText, !JalviNoJSFHelper.isDragonfly);
                        // With no bound card, the cashier may create a member from the face id
                        // instead of aborting.
                        if (string.IsNullOrEmpty(cardId) && !string.IsNullOrWhiteSpace(inputText))
                        {
                            //没有绑定可以自动开卡
                            DialogResult resultnew = MessageBox.Show("人脸识别未能查找到该会员，如果已有会员卡，可先手工输入再进行人脸绑定。是否立即创建会员？",
                                RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                            if (resultnew == DialogResult.No)
                            {
                                return;
                            }
                            eShop5POS.WebServicePosInfo.t_rm_vip_info vip = new eShop5POS.WebServicePosInfo.t_rm_vip_info();
                            string phone = "";
                            //如果大洋，要求输入手机号
                            if (JalviNoJSFHelper.isDragonfly)
                            {
                                // If the cashier cancels the phone prompt, phone stays empty and
                                // the member is still created.
                                using (FrmJSFBindMobile frmBinDmobile = new FrmJSFBindMobile())
                                {
                                    if (frmBinDmobile.ShowDialog() == DialogResult.OK)
                                    {
                                        phone = frmBinDmobile.Mobile;
                                    }
                                }
                            }
                            vip = JalviNoJSFHelper.JSFCreateNewVip(inputText, phone);
                            {
                                // Result 0 takes the new card id and sets IsNewVip. Result 1
                                // reports a duplicate id and stops. Any other value continues with
                                // cardId still empty into the lookup below.
                                int sendVipResult = RetailGlobal.ServerBll.SendVipInfo(vip);
                                if (sendVipResult == 0)
                                {
                                    cardId = vip.card_id;
                                    RetailGlobal.IsNewVip = true;
                                }
                                else if (sendVipResult == 1)
                                {
                                    MessageBox.Show(string.Format("自动生成卡号{0}已存在，请重新识别！", vip.card_id), RetailGlobal.AppTitle);
                                    return;
                                }
                            }
                        }
                        // The found or created card goes through the same lookup path as typed
                        // input.
                        txtInput.Text = cardId;
                        btnOK_Click(null, null);
                    }
                }
                catch (Exception ex)
                {
                    // Errors here are only logged; the cashier sees no message.
                    Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                }
            }
            else if (RetailGlobal.IsUseFace)
            {                
                try
                {
                    // An unregistered module allows face lookups while TryFaceTimes is at most 2.
                    // Example: at 2 the lookup runs and the count becomes 3, after which further
                    // lookups are refused.
                    if (!RetailGlobal.IsFaceRegister && RetailGlobal.TryFaceTimes > 2)
                    {
                        MessageBox.Show("人脸识别功能试用次数已用完！", RetailGlobal.AppTitle);
                        return;
                    }

                    FaceRecognition.Model.FaceData faceData = new FaceRecognition.Model.FaceData();
                    faceData = FaceRecognition.FaceMarager.SelectFaceData(new FaceRecognition.Model.ParentCtrlInfo() { Size = this.Size, Locatoion = this.Location }, false);
                    if (faceData == null || faceData.FaceID == null)
                    {
                        MessageBox.Show("未查询到平台上的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }

                    if (!RetailGlobal.IsFaceRegister)
                    {
                        // The trial counter is incremented only after a face was found, so failed
                        // captures do not use up a try.
                        RetailGlobal.TryFaceTimes = RetailGlobal.TryFaceTimes + 1;
                    }
                    // Maps the platform face id to a store card id; an empty result means the
                    // member is not registered at this store.
                    string cardId = RetailGlobal.ServerBll.FaceCardId(faceData.FaceID);
                    if (string.IsNullOrEmpty(cardId))
                    {
                        MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                        return;
                    }
                    txtInput.Text = cardId;
                    btnOK_Click(null, null);
                    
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

        private void cbxAutoDiscern_CheckedChanged(object sender, EventArgs e)
        {
            this.txtInput.Focus();
        }

 

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, and with it timer1, before the base form's own
            // cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInputVip));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbxAutoDiscern = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.btnGetFaceId = new eShop5POS.SmartLabel();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.txtHidInput = new System.Windows.Forms.TextBox();
            this.btnReadIC = new eShop5POS.SmartLabel();
            this.rbnCardNoPanel = new System.Windows.Forms.Panel();
            this.rbnCardNo2 = new System.Windows.Forms.RadioButton();
            this.rbnCardNo1 = new System.Windows.Forms.RadioButton();
            this.lbtips = new System.Windows.Forms.Label();
            this.keyBoardForPos1 = new eShop5POS.UI.SmartNumKeyBoard();
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            this.rbnCardNoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.cbxAutoDiscern);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.btnGetFaceId);
            this.panel1.Controls.Add(this.txtInput);
            this.panel1.Controls.Add(this.txtHidInput);
            this.panel1.Controls.Add(this.btnReadIC);
            this.panel1.Controls.Add(this.rbnCardNoPanel);
            this.panel1.Controls.Add(this.lbtips);
            this.panel1.Controls.Add(this.keyBoardForPos1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 434);
            this.panel1.TabIndex = 18;
            // 
            // cbxAutoDiscern
            // 
            this.cbxAutoDiscern.AutoSize = true;
            this.cbxAutoDiscern.Checked = true;
            this.cbxAutoDiscern.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbxAutoDiscern.Font = new System.Drawing.Font("宋体", 10F);
            this.cbxAutoDiscern.Location = new System.Drawing.Point(351, 123);
            this.cbxAutoDiscern.Name = "cbxAutoDiscern";
            this.cbxAutoDiscern.Size = new System.Drawing.Size(110, 18);
            this.cbxAutoDiscern.TabIndex = 18;
            this.cbxAutoDiscern.Text = "自动识别(F7)";
            this.cbxAutoDiscern.UseVisualStyleBackColor = true;
            this.cbxAutoDiscern.CheckedChanged += new System.EventHandler(this.cbxAutoDiscern_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(22, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 14);
            this.label1.TabIndex = 1;
            this.label1.Text = "卡号(F6)：";
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(584, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "会员信息输入";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnGetFaceId
            // 
            this.btnGetFaceId.BackColor = System.Drawing.Color.Transparent;
            this.btnGetFaceId.BaseColor = System.Drawing.Color.White;
            this.btnGetFaceId.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnGetFaceId.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnGetFaceId.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnGetFaceId.DisableForeColor = System.Drawing.Color.Gray;
            this.btnGetFaceId.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnGetFaceId.ForeColor = System.Drawing.Color.Black;
            this.btnGetFaceId.Hover = false;
            this.btnGetFaceId.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnGetFaceId.ImageWidth = 30;
            this.btnGetFaceId.Location = new System.Drawing.Point(460, 64);
            this.btnGetFaceId.Name = "btnGetFaceId";
            this.btnGetFaceId.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnGetFaceId.NextLineTxt = "";
            this.btnGetFaceId.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnGetFaceId.Size = new System.Drawing.Size(103, 40);
            this.btnGetFaceId.TabIndex = 3;
            this.btnGetFaceId.Text = "人脸识别(F4)";
            this.btnGetFaceId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnGetFaceId.Click += new System.EventHandler(this.btnGetFaceId_Click);
            // 
            // txtInput
            // 
            this.txtInput.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtInput.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtInput.Location = new System.Drawing.Point(105, 67);
            this.txtInput.Name = "txtInput";
            this.txtInput.ShortcutsEnabled = false;
            this.txtInput.Size = new System.Drawing.Size(349, 31);
            this.txtInput.TabIndex = 2;
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // txtHidInput
            // 
            this.txtHidInput.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtHidInput.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHidInput.Location = new System.Drawing.Point(105, 67);
            this.txtHidInput.Name = "txtHidInput";
            this.txtHidInput.ShortcutsEnabled = false;
            this.txtHidInput.Size = new System.Drawing.Size(321, 31);
            this.txtHidInput.TabIndex = 16;
            this.txtHidInput.Visible = false;
            this.txtHidInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtHidInput_KeyPress);
            // 
            // btnReadIC
            // 
            this.btnReadIC.BackColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BaseColor = System.Drawing.Color.Transparent;
            this.btnReadIC.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnReadIC.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnReadIC.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnReadIC.DisableForeColor = System.Drawing.Color.Gray;
            this.btnReadIC.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReadIC.ForeColor = System.Drawing.Color.Black;
            this.btnReadIC.Hover = false;
            this.btnReadIC.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.ImageWidth = 30;
            this.btnReadIC.Location = new System.Drawing.Point(461, 110);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnReadIC.NextLineTxt = "";
            this.btnReadIC.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnReadIC.Size = new System.Drawing.Size(102, 40);
            this.btnReadIC.TabIndex = 5;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // rbnCardNoPanel
            // 
            this.rbnCardNoPanel.Controls.Add(this.rbnCardNo2);
            this.rbnCardNoPanel.Controls.Add(this.rbnCardNo1);
            this.rbnCardNoPanel.Location = new System.Drawing.Point(102, 110);
            this.rbnCardNoPanel.Name = "rbnCardNoPanel";
            this.rbnCardNoPanel.Size = new System.Drawing.Size(261, 40);
            this.rbnCardNoPanel.TabIndex = 4;
            // 
            // rbnCardNo2
            // 
            this.rbnCardNo2.AutoSize = true;
            this.rbnCardNo2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbnCardNo2.Location = new System.Drawing.Point(126, 12);
            this.rbnCardNo2.Name = "rbnCardNo2";
            this.rbnCardNo2.Size = new System.Drawing.Size(123, 18);
            this.rbnCardNo2.TabIndex = 0;
            this.rbnCardNo2.Text = "扫会员条码(F3)";
            this.rbnCardNo2.UseVisualStyleBackColor = true;
            // 
            // rbnCardNo1
            // 
            this.rbnCardNo1.AutoSize = true;
            this.rbnCardNo1.Checked = true;
            this.rbnCardNo1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rbnCardNo1.Location = new System.Drawing.Point(4, 12);
            this.rbnCardNo1.Name = "rbnCardNo1";
            this.rbnCardNo1.Size = new System.Drawing.Size(123, 18);
            this.rbnCardNo1.TabIndex = 1;
            this.rbnCardNo1.TabStop = true;
            this.rbnCardNo1.Text = "读会员卡号(F2)";
            this.rbnCardNo1.UseVisualStyleBackColor = true;
            this.rbnCardNo1.CheckedChanged += new System.EventHandler(this.rbnCardNo1_CheckedChanged);
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbtips.Location = new System.Drawing.Point(22, 399);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(245, 14);
            this.lbtips.TabIndex = 7;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // keyBoardForPos1
            // 
            this.keyBoardForPos1.BackColor = System.Drawing.Color.White;
            this.keyBoardForPos1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.keyBoardForPos1.Location = new System.Drawing.Point(94, 166);
            this.keyBoardForPos1.Name = "keyBoardForPos1";
            this.keyBoardForPos1.Size = new System.Drawing.Size(394, 219);
            this.keyBoardForPos1.TabIndex = 6;
            this.keyBoardForPos1.Click += new System.EventHandler(this.keyBoardForPos1_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(186, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(90, 30);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(289, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmInputVip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmInputVip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmInputVip_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmInputVip_FormClosing);
            this.Load += new System.EventHandler(this.FrmInputVip_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputVip_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.rbnCardNoPanel.ResumeLayout(false);
            this.rbnCardNoPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
