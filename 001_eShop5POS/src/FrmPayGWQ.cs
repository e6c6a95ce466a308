/*
 * Lets the cashier pay part of a sale with a voucher, in one of two modes. In number mode the
 * typed number is looked up on the server and checked by GiftNoCheck (or SpecialCust), which
 * applies type, member, weekday, daily-use, branch, goods, minimum-spend and per-type count rules.
 * In scan mode an online voucher is fetched through FrmScanCode and checked locally by CheckSHPBy
 * and CheckOnlineCert. The Enter handler, the OK button and UseGift send a passed voucher to
 * ReturnMoneyM (server vouchers and LGQ amounts) or ReturnMoneyE (online vouchers); both set
 * DialogResult.OK, and the caller then reads the Return*, UpCertFlag, ReturnedGift and CertUseNum
 * members. Shared state ties the steps together: _gift and isInit are left by the checks and read
 * by ReturnMoneyM, so a check must run before a commit, and CertUseNum counts vouchers per voucher
 * type across the sale.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using eShop5POS.WebServicePosInfo;
using eShop5POS.Commen;
using eShop5POS.Common;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Globalization;
using System.Reflection;
using System.Linq;
using System.Text;

namespace eShop5POS
{
    #region 类申明

    public partial class FrmPayGWQ : FrmBase
    {
        #region 全局变量

        /// <summary>
        /// While true, deactivating the form (or calling GiftNoCheck) sends a PAY clear command to
        /// RetailGlobal.PosDisplay. Activated sets it; FormClosing and the online-voucher paths
        /// clear it just before they show message boxes, so those boxes do not trigger the clear.
        /// </summary>
        private bool _needSpecial = false;
        /// <summary>
        /// Reset to false at the start of btnOk_Click and the key handler. Set true when
        /// GiftNoCheck passes, when an amount is capped to the eligible goods total, and when a
        /// count-limit rejection zeroes the amount. ReturnMoneyM commits only while it is true.
        /// </summary>
        private bool isInit = false;            //用于判断是否满足代金券使用条件的标记
        /// <summary>
        /// When true, SpecialCust and GiftNoCheck skip checkLimitUseCertNum, so the voucher type is
        /// not counted again. ReturnMoneyM sets it false before its own re-check, so that check is
        /// the one that counts.
        /// </summary>
        private bool ischeckCertNum = false;            //用于校验代金券张数超过限制数量的标记
        /// <summary>
        /// Time stamp of the previous keystroke in the number box, used by the key handlers when
        /// RetailGlobal.IsShpPayInput is on.
        /// </summary>
        private DateTime _dt = RetailGlobal.DefDateTime;

        /// <summary>
        /// 输入的代金券
        /// </summary>
        string _returnText = "";

        /// <summary>
        /// 输入金额
        /// </summary>
        decimal _returnMoney = 0;

        /// <summary>
        /// 返回的备注
        /// </summary>
        string _returnMemo = "";

        /// <summary>
        /// "1" by default and at the start of every ReturnMoneyM; set to "0" only when vouchers are
        /// not in use (RetailGlobal.IsCertUse off) and the LGQ box is unchecked.
        /// </summary>
        string _upCertFlag = "1";
        bool _isCancel = true;
        /// <summary>
        /// Set true when the picker dialog returns OK and reset by btnOk_Click. While true,
        /// checkLimitUseCertNum and CheckOnlineCert do not count, because the picker returns its
        /// own CertUseNum.
        /// </summary>
        bool isSelectGift = false;
        /// <summary>
        /// Amount still due on the sale. GiftNoCheck refuses exactly zero, and CheckSHPBy refuses
        /// zero or less.
        /// </summary>
        decimal _needPay = 0;
        /// <summary>
        /// Copy of the server voucher from the last GiftNoCheck. It is null after a failed lookup
        /// or a legacy branch mismatch. ReturnMoneyM reads its number and face value, and the count
        /// checks can zero its gift_money.
        /// </summary>
        eShop5POS.MODEL.t_rm_gift_certificate _gift;
        /// <summary>
        /// Sale lines used to total eligible goods for the class, brand, item and minimum-spend
        /// rules.
        /// </summary>
        List<t_rm_saleflow> _listSaleFlow;
        /// <summary>
        /// Load, btnOk_Click, Shown and btnSelect_Click read card_id from it without a null test,
        /// so a non-null object is expected; an empty card_id means no member.
        /// </summary>
        EVMETOR.MODEL.t_rm_vip_info _vipInfo;
        /// <summary>
        /// Vouchers chosen in the picker dialog; null until ShowGiftCert gets an OK result.
        /// </summary>
        GiftCertViewDic _ReturnedGifts;

        /// <summary>
        /// Number of vouchers used in this sale, keyed by voucher type code (cert_code for server
        /// vouchers, voucherid for online ones). The third constructor replaces it with the
        /// caller's dictionary, so the counts grow across repeated uses of this form within one
        /// sale.
        /// </summary>
        Dictionary<string, int> _certUseNum = new Dictionary<string, int>();
        /// <summary>
        /// Online vouchers loaded by ShowGiftCert for the current member. It stays null when that
        /// merge does not run; btnOk_Click and ShowGiftCert search it by Id.
        /// </summary>
        List<MODEL.WOrder.DVResult> onlinecert = null;
        decimal _totalAmt = 0;                  //前面已经输入代金券的金额
        /// <summary>
        /// Sum of sale lines whose class starts with one of an online voucher's class prefixes.
        /// CheckOnlineCert resets it before it is accumulated, and CheckSHPBy caps the amount to
        /// it.
        /// </summary>
        public decimal fullTypeAmt = 0; //符合代金券整体满金额限制使用的金额
        /// <summary>
        /// Passed by reference to GiftNoCheck, which sets it false only when the server has no such
        /// number. UseGift then treats the text as a possible online code.
        /// </summary>
        private bool isUseful = true;
        private FrmMask _frmMask = null;

        #endregion

        #region 属性

        /// <summary>
        /// 输入的代金券
        /// </summary>
        public string ReturnId
        {
            // Filled only by a successful ReturnMoneyM or ReturnMoneyE; empty until then.
            get { return SIString.ToDBC(_returnText); }
        }

        /// <summary>
        /// 返回的备注
        /// </summary>
        public string ReturnMemo
        {
            get { return _returnMemo; }
        }

        /// <summary>
        /// Tells the caller whether the voucher use was recorded as a server voucher ("1") or was a
        /// plain amount with vouchers turned off ("0").
        /// </summary>
        public string UpCertFlag
        {
            get { return _upCertFlag; }
        }

        /// <summary>
        /// 输入金额
        /// </summary>
        public decimal ReturnMoney
        {
            // Read it only after DialogResult is OK. A rejected attempt may leave a parsed but
            // refused amount here, because later checks return after the value is stored.
            get { return _returnMoney; }
        }

        public bool IsCancel
        {
            get
            {
                return _isCancel;
            }
        }

        /// <summary>
        /// Filled by ShowGiftCert. Load and btnSelect_Click replay Enter when it holds entries,
        /// which commits each one.
        /// </summary>
        public GiftCertViewDic ReturnedGift
        {
            get { return _ReturnedGifts; }
            set { _ReturnedGifts = value; }
        }

        /// <summary>
        /// Returns the same dictionary object the form updates, including one passed in through the
        /// third constructor.
        /// </summary>
        public Dictionary<string, int> CertUseNum
        {
            get { return _certUseNum; }
        }

        /// <summary>
        /// 扫瞄来源
        /// </summary>
        bool isShpPayInput { get; set; }
        #endregion

        #region 构造函数

        /// <summary>
        /// Leaves the earlier-sheet amount at zero and starts an empty per-type count, so count
        /// limits see only this form's vouchers.
        /// </summary>
        public FrmPayGWQ(decimal needPay, List<t_rm_saleflow> listSaleFlow, EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            InitializeComponent();

            _needPay = needPay;
            _listSaleFlow = listSaleFlow;
            _vipInfo = vipInfo;
            _returnText = "";
        }

        /// <summary>
        /// 构造 新增
        /// </summary>
        /// <param name="sheetAmt"></param>
        /// <param name="needPay"></param>
        /// <param name="listSaleFlow"></param>
        /// <param name="vipInfo"></param>
        public FrmPayGWQ(decimal sheetAmt, decimal needPay, List<t_rm_saleflow> listSaleFlow, EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            InitializeComponent();

            _needPay = needPay;
            _listSaleFlow = listSaleFlow;
            _vipInfo = vipInfo;
            _returnText = "";

            _totalAmt = sheetAmt;
        }
        /// <summary>
        /// Shares the caller's certUseNum dictionary, so per-type limits and the one-type rule also
        /// cover vouchers accepted earlier in the sale.
        /// </summary>
        public FrmPayGWQ(decimal sheetAmt, decimal needPay, List<t_rm_saleflow> listSaleFlow, EVMETOR.MODEL.t_rm_vip_info vipInfo,Dictionary<string,int> certUseNum)
        {
            InitializeComponent();

            _needPay = needPay;
            _listSaleFlow = listSaleFlow;
            _vipInfo = vipInfo;
            _returnText = "";

            _totalAmt = sheetAmt;
            _certUseNum = certUseNum;
        }

        #endregion

        #region 事件

        /// <summary>
        /// Places the form, checks the server when vouchers are in use, sets the starting amount,
        /// sets up the LGQ box, and may open the picker at once and finish without further input.
        /// </summary>
        private void FrmPayGWQ_Load(object sender, EventArgs e)
        {
            //启动屏大小
            if (!RetailGlobal.RightOtherPay)
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }
            else
            {
                // Places the form against the right edge of the working area, one fifth of the
                // spare height down. Example: a 1920×1040 area and a 600×450 form give x = 1320
                // and y = (1040 − 450) / 5 = 118.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = new System.Drawing.Point(SystemInformation.WorkingArea.Width - this.Width,
                    (SystemInformation.WorkingArea.Height - this.Height) / 5);
            }

            // Voucher checks need the server, so with RetailGlobal.IsCertUse on and no connection
            // a message is shown and Close is called.
            if (!RetailGlobal.ServerBll.TestConnection() && RetailGlobal.IsCertUse)
            {
                MessageBox.Show(Language.GetString("#0570"), RetailGlobal.AppTitle);
                this.Close();
            }

            // The amount box starts at 0.00, or at the full amount due when
            // RetailGlobal.ControlShowPayAmt is on, formatted with RetailGlobal.PosSaleAmtPoint.
            if (!RetailGlobal.ControlShowPayAmt)
            {
                tbxMoney.Text = "0.00";
            }
            else
            {
                tbxMoney.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
            }

            this.tbxMoney.Enabled = true;
            tBxNeedPay.Enabled = false;

            //启用代金券时，金额不允许手工修改
            if (RetailGlobal.ProductCode == "hbposev9")
            {
                // For product code hbposev9 with vouchers in use, the amount comes only from the
                // voucher check, so the box is zeroed and locked; otherwise it holds the amount
                // due and can be edited.
                if (RetailGlobal.IsCertUse)
                {
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = false;
                }
                else
                {
                    tbxMoney.Text = _needPay.ToString(RetailGlobal.PosSaleAmtPoint);
                    this.tbxMoney.Enabled = true;
                }
            }
            this.tbxInput.Focus();

            this.timer1.Enabled = true;

            // The LGQ box is shown and pre-checked only when RetailGlobal.OpenGWQAmt is on. F9
            // toggles it only while it is visible.
            if (RetailGlobal.OpenGWQAmt)
            {
                cbLGQpay.Visible = true;
                cbLGQpay.Checked = true;
            }
            else
            {
                cbLGQpay.Visible = false;
                cbLGQpay.Checked = false;
            }
            // The && order means the picker opens only for a member with RetailGlobal.GWQSelect
            // on. When ShowGiftCert returns true, the simulated Enter commits the chosen entries,
            // and Close keeps the OK result ShowGiftCert already set.
            if (!string.IsNullOrEmpty(_vipInfo.card_id) && RetailGlobal.GWQSelect && ShowGiftCert())
            {
                if (ReturnedGift.Count > 0)
                {
                    FrmPayGWQ_KeyDown(null, new KeyEventArgs(Keys.Return));
                }
                this.Close();
            }
        }
        /// <summary>
        /// Builds the member's voucher table, opens FrmGiftCertShowNew, and on an OK result with at
        /// least one choice fills ReturnedGift, CertUseNum and the memo, then returns true. It
        /// returns false when the table is null, no row passes the expiry filter, the dialog is
        /// cancelled or nothing is chosen.
        /// </summary>
        bool ShowGiftCert()
        {
            DataTable dt = RetailGlobal.ServerBll.GetVipGiftCertInfoNew(_vipInfo.card_id);
            onlinecert = null;
            // Online vouchers are merged only when a shop id is set, the shop passes IsWxShopV3
            // and the member has an openid.
            if (!string.IsNullOrEmpty(RetailGlobal.WxShopId) && eShop5POS.Commen.WeChatStoreHelper.IsWxShopV3(RetailGlobal.WxShopId) && !string.IsNullOrEmpty(_vipInfo.openid))
            {
                WeChatStoreHelper.GetDiscountVoucherInfoByCardId(_vipInfo.card_id, ref onlinecert);
                if (onlinecert != null && dt != null)
                {
                    // The extra "from" column exists only when online rows are merged. Each online
                    // row is added as type "0" with flag "0", and its dates are written as
                    // yyyy-MM-dd like the rest of the table.
                    dt.Columns.Add("from", typeof(String));
                    foreach (var item in onlinecert)
                    {
                        DataRow dr = dt.NewRow();
                        dr["cert_flag"] = "0";
                        dr["giftcert_no"] = item.Id;
                        dr["giftTypeName"] = item.type;
                        dr["gift_money"] = item.discountmoney;
                        dr["memo"] = item.vouchername;
                        dr["startDate"] = item.starttime.ToString("yyyy-MM-dd");
                        dr["endDate"] = item.endtime.ToString("yyyy-MM-dd");
                        dr["from"] = "线上";
                        dr["gift_type"] = "0";
                        dr["cert_code"] = item.voucherid;
                        dt.Rows.Add(dr);
                    }
                }
            }
            if (dt != null)
            {
                //设置筛选条件 20160909
                if (!RetailGlobal.VipNoGWQSelect || dt.Select("endDate >= '" + DateTime.Now.Date.ToString("yyyy-MM-dd") + "'").Length > 0)
                {
                    FrmGiftCertShowNew frmGiftCert = new FrmGiftCertShowNew(dt, _vipInfo, _listSaleFlow, _certUseNum, _needPay, onlinecert);
                    DialogResult result = frmGiftCert.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        isSelectGift = true;
                        this.ReturnedGift = frmGiftCert.GiftReturnList;
                        if (ReturnedGift != null && ReturnedGift.Count > 0)
                        {
                            foreach (var i in ReturnedGift.Dict.Values)
                            {
                                // Online choices come back with only their number. This copies the
                                // value, type code and the DVResult itself from onlinecert, and
                                // sets the count to 1, so the Enter replay can check them without
                                // scanning again.
                                if (i.isOnline)
                                {
                                    MODEL.WOrder.DVResult item = onlinecert.FirstOrDefault(o => o.Id == i.gift_no);
                                    if (item != null)
                                    {
                                        i.dvr = item;
                                        i.gift_type = "0";
                                        i.gift_money = item.discountmoney;
                                        i.gift_type_no = item.voucherid;
                                        i.gift_num = 1;
                                    }
                                }
                            }
                        }
                        if (ReturnedGift != null && ReturnedGift.Count > 0)
                        {
                            // Takes over the picker's per-type counts; isSelectGift, set above,
                            // keeps the later checks from counting these vouchers a second time.
                            _certUseNum = frmGiftCert.CertUseNum;
                            _returnMemo = tbxMemo.Text.Trim();
                            foreach (var item in ReturnedGift.Dict)
                            {
                                // Each entry gets the typed memo. Online entries also get the
                                // online label and "||" plus the number. Example: memo "note",
                                // number "A1" gives "note,线上优惠券||A1", which matches the
                                // ReturnMoneyE layout with an empty middle part.
                                item.Value.memo = tbxMemo.Text.Trim();
                                if (item.Value.isOnline)
                                {
                                    item.Value.memo += item.Value.memo == "" ? "" : ",";
                                    item.Value.memo += "线上优惠券";
                                    item.Value.memo += "||" + item.Value.gift_no;

                                }
                            }
                            // The form-level memo gets the online label only when the first entry
                            // returned by Peek is online.
                            _returnMemo += _returnMemo == "" ? "" : ",";
                            _returnMemo += ReturnedGift.Peek().isOnline ? "线上优惠券" : "";
                            // Setting DialogResult on a modal form closes it once the current
                            // handler returns.
                            DialogResult = DialogResult.OK;
                            return true;
                        }

                    }
                    else
                    {
                        // A cancelled picker returns false and leaves ReturnedGift as it was, so
                        // the caller stays on this form.
                        return false; //不选择礼券                      
                    }
                }
            }
            return false;
        }
        private void timer1_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fires each time the form gets focus, so the display clear is armed again after any
        /// dialog closes.
        /// </summary>
        private void FrmPayGWQ_Activated(object sender, EventArgs e)
        {
            _needSpecial = true;

            if (this.tbxInput.ImeMode == ImeMode.NoControl)
            {
                // Turns off the input method for both boxes only when the number box has fallen
                // back to NoControl; the designer starts both at Close.
                this.tbxInput.ImeMode = this.tbxMoney.ImeMode = ImeMode.Off;
            }
        }

        /// <summary>
        /// 确定按钮点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Each OK press starts unchecked and not from the picker, so the voucher is checked
            // and counted again before any commit.
            isInit = false;
            isSelectGift = false;

            // Paying from the LGQ balance needs a member.
            if (_vipInfo.card_id.Trim() == "" && cbLGQpay.Checked)
            {
                MessageBox.Show("未输入会员，无法使用领购券金额付款", RetailGlobal.AppTitle); return;
            }
            if (_vipInfo.card_id.Trim() != "" && cbLGQpay.Checked)
            {
                // Both server connections must be up before the balance is read.
                if (!RetailGlobal.IsConnectonServer || !RetailGlobal.IsTOTConnectonServer)
                {
                    MessageBox.Show("断网情况下不允许使用领购券金额付款", RetailGlobal.AppTitle); return;
                }
                // Fetches the member's balance fresh from the server rather than using the
                // _vipInfo passed to the constructor.
                var vipinfo = CommonMethod.GetVipInfo(_vipInfo.card_id, 0, RetailGlobal.VipdctType);
                // GWQAmt may be null. A null balance skips both limit checks. The second check
                // refuses an amount above the balance.
                if (vipinfo != null && vipinfo.GWQAmt <= 0 && vipinfo.GWQAmt != null)
                {
                    MessageBox.Show("会员领购券总额不足，无法进行付款", RetailGlobal.AppTitle); return;
                }
                if (vipinfo != null && vipinfo.GWQAmt < SIString.TryDec(tbxMoney.Text.Trim()) && vipinfo.GWQAmt != null)
                {
                    MessageBox.Show("输入的领购券金额超过该会员所拥有的领购券总额，无法进行付款", RetailGlobal.AppTitle); return;
                }
            }

            // In scan mode, typed text is looked up as a code. With an empty box, the first
            // voucher from the picker is used instead.
            string cert = tbxInput.Text.Trim();
            if (rbnBarcodeNo.Checked)
            {
                MODEL.WOrder.DVResult onlinecert;
                if (!string.IsNullOrEmpty(cert))
                {
                    onlinecert = GetOnlineCertByQrCode(cert);//方式1：手工输入
                }
                else//方式2：选择券 20161111
                {
                    if (ReturnedGift == null)
                    {
                        MessageBox.Show("请先选择或输入对应的礼券号再操作！", RetailGlobal.AppTitle); return;
                    }
                    // Setting cert from the picked entry makes CheckSHPBy run its full checks and
                    // store the Id in the box's Tag, which lets ReturnMoneyE accept an empty
                    // number box.
                    cert = ReturnedGift.Peek().gift_no;
                    // The local onlinecert declared above hides the field, so this. is needed to
                    // search the list loaded by ShowGiftCert.
                    onlinecert = this.onlinecert.FirstOrDefault(o => o.Id == ReturnedGift.Peek().gift_no);
                }
                // CheckSHPBy validates the voucher and writes its amount, and ReturnMoneyE commits
                // only after it passes.
                if (!CheckSHPBy(cert, onlinecert))
                    return;
                ReturnMoneyE();

            }
            else
            {
                // Number mode: a passing check goes to UseGift, which commits through
                // ReturnMoneyM.
                if (GiftNoCheck(cert, ref isUseful))
                {
                    UseGift(cert, isUseful);
                }
            }
        }

        /// <summary>
        /// KeyPreview is on, so this sees keys before the focused box. It is also called directly
        /// with Keys.Return to replay picker choices.
        /// </summary>
        private void FrmPayGWQ_KeyDown(object sender, KeyEventArgs e)
        {
            isInit = false;
            if (e.KeyCode == Keys.Enter)
            {
                // Picker choices are committed one by one. Each commit overwrites the single-value
                // results, so with several choices ReturnId, ReturnMoney and ReturnMemo describe
                // the last one, and the full set is in ReturnedGift.
                if (this.ReturnedGift != null && this.ReturnedGift.Count > 0)
                {
                    // Stops and closes when the server is unreachable, since every chosen voucher
                    // needs it.
                    if (!RetailGlobal.ServerBll.TestConnection())
                    {
                        MessageBox.Show(Language.GetString("#0570"), RetailGlobal.AppTitle);
                        this.Close();
                        return;
                    }

                    bool isOnline = false;
                    foreach (var i in ReturnedGift.Dict.Values)
                    {
                        // The Tag and amount are written before the branch, so both commit paths
                        // see this entry's number and value.
                        tbxInput.Tag = i.gift_no;
                        tbxMoney.Text = i.gift_money.ToString(RetailGlobal.PosSaleAmtPoint);
                        if (i.isOnline)
                        {
                            isOnline = true;
                            if (string.IsNullOrEmpty(i.gift_no))
                            {
                                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                                return;
                            }
                            // Uses the DVResult stored by ShowGiftCert, so the code is not looked
                            // up again.
                            if (!CheckSHPBy(i.gift_no,i.dvr))
                                return;
                            isInit = true;
                            ReturnMoneyE();
                        }
                        else
                        {
                            tbxInput.Text = i.gift_no;
                            if (!RetailGlobal.IsCertUse)
                            {
                                tbxMoney.Focus();
                            }
                            else
                            {
                                // Count checking is turned off before GiftNoCheck because the
                                // picker already supplied the counts.
                                this.ischeckCertNum = true;
                                GiftNoCheck(i.gift_no, ref isUseful);
                            }
                            // GiftNoCheck has normally set isInit, so ReturnMoneyM commits without
                            // checking again; with vouchers off it commits the amount already
                            // written above.
                            this.ReturnMoneyM();
                        }
                    }

                    // After online entries the menu hit count is updated once and the handler
                    // stops.
                    if (isOnline)
                    {
                        PubWShopFunc.WShopMain.UpdateMenuHitCount(RetailGlobal.HttpAddress, PubWShopFunc.Config.V004);
                        return;
                    }
                }
                else
                {
                    string giftNo = tbxInput.Text.Trim();
                    // In scan mode Enter only validates and fills the amount; the OK button path
                    // commits through ReturnMoneyE.
                    if (rbnBarcodeNo.Checked)
                    {
                        if (!RetailGlobal.ServerBll.TestConnection())
                        {
                            MessageBox.Show(Language.GetString("#0570"), RetailGlobal.AppTitle);
                            this.Close();
                            return;
                        }
                        PubWShopFunc.WShopMain.UpdateMenuHitCount(RetailGlobal.HttpAddress, PubWShopFunc.Config.V004);
                        var dvrResult = GetOnlineCertByQrCode(giftNo);
                        if (!CheckSHPBy(giftNo, dvrResult))
                            return;
                        var cert = tbxInput.Text.Trim();
                        if (string.IsNullOrEmpty(cert))
                        {
                            MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                            return;
                        }
                        decimal price = SIString.TryDec(tbxMoney.Text);
                        // Both sides are compared as absolute values. Example: amount 30.00
                        // against a 20.00 voucher is refused, and 15.00 passes.
                        if (Math.Abs(price) > Math.Abs(dvrResult.discountmoney))
                        {
                            MessageBox.Show("付款金额不能大于优惠券金额!", RetailGlobal.AppTitle);
                            return;
                        }
                        isInit = true;
                    }
                    else
                    {
                        // GiftNoCheck runs on every Enter. What follows depends on the focused
                        // box: from the number box, focus moves to the amount (or counting is
                        // switched off when vouchers are in use); from the amount box, focus moves
                        // to the memo; from the memo box, the voucher is committed.
                        if (GiftNoCheck(giftNo, ref isUseful))
                        {
                            if (isUseful)
                            {
                                if (tbxInput.Focused)
                                {
                                    if (!RetailGlobal.IsCertUse)
                                    {
                                        tbxMoney.Focus();
                                    }
                                    else
                                    {
                                        this.ischeckCertNum = true;
                                    }
                                }
                                else if (tbxMoney.Focused)
                                {
                                    tbxMemo.Focus();
                                }
                                else if (tbxMemo.Focused)
                                {
                                    UseGift(giftNo, isUseful);
                                }
                            }
                            else
                            {
                                // When the last lookup found no server voucher, UseGift may still
                                // take the text as a 12-character online code.
                                UseGift(giftNo, isUseful);
                            }
                        }
                    }                                          
                }
                return;
            }
            else if (e.KeyCode == Keys.F2)
            {
                // Switching the mode raises AllRadio_CheckedChanged, which clears the number box.
                this.rbnBarcodeNo.Checked = true;
                return;
            }
            else if (e.KeyCode == Keys.F3)
            {
                // Clears explicitly because CheckedChanged does not fire when number mode is
                // already selected.
                this.tbxInput.Text = "";
                this.rbnGiftNo.Checked = true;
                return;//手工输
            }
            else if (e.KeyCode == Keys.F4)
            {                
                //选择优惠券
                btnSelect_Click(null, null);
            }
            else if (e.KeyCode == Keys.F6)
            {
                this.tbxInput.Focus();
                return;
            }
            else if (e.KeyCode == Keys.F7)
            {
                this.tbxMoney.Focus();
                return;
            }
            else if (e.KeyCode == Keys.F8)
            {
                this.tbxMemo.Focus();
                return;
            }
            else if (e.KeyCode == Keys.F9)
            {
                // F9 does nothing while the LGQ box is hidden, that is, when
                // RetailGlobal.OpenGWQAmt is off.
                if (cbLGQpay.Visible)
                {
                    cbLGQpay.Checked = !cbLGQpay.Checked;
                    return;
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape cancels through the same handler as the Cancel button.
                btnCancel_Click(null, null);//退出
            }
            return;
        }

        private void tbxMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// 返回
        /// </summary>
        private void ReturnMoneyM()
        {
            // Validates the amount and commits one server voucher or LGQ payment. It relies on
            // _gift and isInit left by GiftNoCheck, and re-runs that check itself when it has not
            // passed yet.
            _returnMoney = 0;
            _upCertFlag = "1";  //上传代金券记录标志
            if (String.IsNullOrEmpty(tbxInput.Text.Trim()))
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return;
            }

            if (String.IsNullOrEmpty(tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不能为空！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }

            // The text is converted with Convert.ToDecimal only after this check passes.
            if (!CommonMethod.IsDigit(tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不是有效的数值！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }

            // Range rules: zero is refused, above 999999 is refused, and 500 or more asks for
            // confirmation. Example: 499.99 goes through silently, 500.00 asks, 1000000 is
            // refused.
            _returnMoney = Convert.ToDecimal(tbxMoney.Text.Trim());
            if (_returnMoney == 0)
            {
                MessageBox.Show("金额不能为0！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }
            if (_returnMoney > 999999)
            {
                MessageBox.Show("金额数值过大，不允许超过999999！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }
            if (_returnMoney >= 500 &&
                MessageBox.Show("输入金额已超过 500 ,是否继续操作？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.No)
            {
                return;
            }
            // The LGQ path takes a new flow number and charges the member's balance with LGQPay;
            // no voucher rules run and the flag stays "1".
            if (cbLGQpay.Checked)
            {
                string sheetNo = Gfunc.GetFlowNo();
                RetailGlobal.ServerBll.LGQPay(_vipInfo.card_id, _vipInfo.card_flowno, _returnMoney, RetailGlobal.BranchNo, sheetNo, RetailGlobal.CashierNo);
            }
            else
            {
                if (RetailGlobal.IsCertUse)
                {
                    // If no check has passed yet, GiftNoCheck runs with counting on. If isInit is
                    // still false, GiftNoCheck has already shown why, so this returns quietly.
                    if (!isInit)
                    {
                        this.ischeckCertNum = false;
                        GiftNoCheck(tbxInput.Text.Trim(), ref isUseful);   //增加
                    }

                    if (!isInit)
                    {
                        return;
                    }

                    if (isInit)
                    {
                        // The amount is read again because the check may have rewritten the box.
                        // Example: a count-limit rejection writes 0.00 and sets isInit, so this
                        // path stops at the zero test with no further message.
                        if (!decimal.TryParse(tbxMoney.Text.Trim(), out _returnMoney))
                        {
                            tbxMoney.SelectAll();
                            tbxMoney.Focus();
                            return;
                        }

                        if (_returnMoney == 0)
                        {
                            tbxMoney.SelectAll();
                            tbxMoney.Focus();
                            return;
                        }

                        string flowNo = Gfunc.GetFlowNo();
                        string card_id_temp = "";

                        // A missing member is passed to UpdateGiftInfo as an empty card id.
                        if (_vipInfo != null)
                        {
                            card_id_temp = _vipInfo.card_id;
                        }

                        //礼券支付
                        if (RetailGlobal.GiftTempStr.Contains(tbxInput.Text.Trim()))
                        {
                            if (RetailGlobal.GiftTempStr.Contains(tbxInput.Text.Trim() + ","))
                            {
                                RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(tbxInput.Text.Trim() + ",", "");
                            }
                            else
                            {
                                RetailGlobal.GiftTempStr = RetailGlobal.GiftTempStr.Replace(tbxInput.Text.Trim(), "");
                            }
                        }
                        // With RetailGlobal.IsStudyFlag set, the server update is skipped but the
                        // log entry is still written.
                        if (!RetailGlobal.IsStudyFlag)
                        {
                            // This needs _gift from a passing GiftNoCheck for the same number.
                            RetailGlobal.ServerBll.UpdateGiftInfo(RetailGlobal.BranchNo, flowNo, RetailGlobal.CashierNo, _gift.giftcert_no, RetailGlobal.IsCertUse, card_id_temp);
                        }
                        string sheet_No = Gfunc.GetFlowNo(false);
                        // Logs the voucher's face value from _gift, negated, under type MOV
                        // without making a new flow number; it can differ from _returnMoney when
                        // the amount was capped.
                        RetailGlobal.OperLogger.WriteLog(new LoggerModel
                        {
                            sheetNo = sheet_No,
                            operType = "MOV",
                            money = -_gift.gift_money,    //代金券金额 
                            strMemo = "",
                            operId = RetailGlobal.CashierNo,
                            itemNo = "",
                            salePrice = 0,
                            isGenFlowNo = false
                        });
                    }
                }
                else
                {
                    // With vouchers off, the typed amount is accepted without server checks, and
                    // "0" tells the caller no voucher record goes up.
                    _upCertFlag = "0";
                }
            }
            // The results are stored only once every check has passed, then the OK result closes
            // the form.
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 返回线上支付
        /// </summary>
        private void ReturnMoneyE()
        {
            // Commits an online voucher that CheckSHPBy has already checked; only the amount box
            // is validated here.
            _returnMoney = 0;
            // An empty number box is allowed when the Tag holds an Id, which is the case for
            // picker choices.
            if (String.IsNullOrEmpty(tbxInput.Text.Trim()) && tbxInput.Tag == null)
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return;
            }

            if (String.IsNullOrEmpty(tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不能为空！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }

            if (!CommonMethod.IsDigit(tbxMoney.Text.Trim()))
            {
                MessageBox.Show("金额不是有效的数值！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }

            _returnMoney = Convert.ToDecimal(tbxMoney.Text.Trim());
            if (_returnMoney == 0)
            {
                MessageBox.Show("金额不能为0！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }
            if (_returnMoney > 999999)
            {
                MessageBox.Show("金额数值过大，不允许超过999999！", RetailGlobal.AppTitle);
                tbxMoney.SelectAll();
                tbxMoney.Focus();
                return;
            }
            // The memo is built as memo, comma, the online label, then "|text|Tag". Example: empty
            // memo, text "abc", Tag "123" gives "线上优惠券|abc|123".
            _returnText = tbxInput.Text.Trim();
            _returnMemo = tbxMemo.Text.Trim();
            _returnMemo += _returnMemo == "" ? "" : ",";
            _returnMemo += "线上优惠券";
            _returnMemo += "|" + tbxInput.Text + "|" + tbxInput.Tag.ToString();

            // Publishes this form's scan-source flag to RetailGlobal.IsShpPayInput, which the
            // number box's key handlers read.
            RetailGlobal.IsShpPayInput = isShpPayInput;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 特殊客户券检查
        /// </summary>
        /// <param name="giftInfo"></param>
        /// <param name="giftNo"></param>
        /// <returns></returns>
        private bool SpecialCust(eShop5POS.WebServicePosInfo.t_rm_gift_certificate giftInfo, DataTable dtBaseInfo, string giftNo, ref bool isLyqPay)
        {
            // Used when system parameter open_custlyq is "1". It accepts types "0" and "1" and
            // otherwise applies the same rules as the regular branch of GiftNoCheck. A false
            // return stops GiftNoCheck.
            if (giftInfo.gift_type != "0" && giftInfo.gift_type != "1")
            {
                MessageBox.Show(string.Format("券号[{0}]所属券类型不是代金券/领用券，不可在此使用！", giftNo), RetailGlobal.AppTitle);
                tbxInput.Text = "";
                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = true;
                tbxInput.Focus();
                return false;
            }

            // A voucher bound to a card: type "0" must match the current member, and type "1" is
            // accepted and marks isLyqPay, so GiftNoCheck keeps the typed amount.
            if (_gift.card_id != "")
            {
                if (giftInfo.gift_type == "0")
                {
                    if (_vipInfo == null)
                    {
                        MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                        tbxInput.Text = "";
                        tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = true;
                        tbxInput.Focus();
                        return false;
                    }
                    if (_gift.card_id != _vipInfo.card_id)
                    {
                        MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                        tbxInput.Text = "";
                        tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = true;
                        tbxInput.Focus();
                        return false;
                    }
                }
                else if (giftInfo.gift_type == "1")
                {
                    //Vip用领用券消费
                    isLyqPay = true;
                }
            }
            else if (giftInfo.gift_type == "1")
            {
                //其他非VIP用领用券消费
                isLyqPay = true;
                // A type "1" voucher with no bound card is refused even though isLyqPay has been
                // set.
                MessageBox.Show(string.Format("券号[{0}]为指定客户消费券，请在指定客户消费时使用！", giftNo), RetailGlobal.AppTitle);
                tbxInput.Text = "";
                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = true;
                tbxInput.Focus();
                return false;
            }

            //针对券类型限制条件，目前按周控制
            string tagDay = dtBaseInfo.Rows[0]["week"].ToString();    //券类型周几限制

            // The day name comes from the current culture, and only the Chinese names below match.
            // Under any other culture no case matches and every day is allowed.
            string weekDay = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);  //当前周的当天名称

            bool isUseDay = true;
            switch (weekDay)
            {
                case "星期一":
                    // The week field holds one character per day, Monday to Sunday, and "1" allows
                    // that day. Example: "1111100" refuses the voucher on Saturday and Sunday.
                    isUseDay = tagDay.Substring(0, 1) == "1" ? true : false;
                    break;
                case "星期二":
                    isUseDay = tagDay.Substring(1, 1) == "1" ? true : false;
                    break;
                case "星期三":
                    isUseDay = tagDay.Substring(2, 1) == "1" ? true : false;
                    break;
                case "星期四":
                    isUseDay = tagDay.Substring(3, 1) == "1" ? true : false;
                    break;
                case "星期五":
                    isUseDay = tagDay.Substring(4, 1) == "1" ? true : false;
                    break;
                case "星期六":
                    isUseDay = tagDay.Substring(5, 1) == "1" ? true : false;
                    break;
                case "星期日":
                    isUseDay = tagDay.Substring(6, 1) == "1" ? true : false;
                    break;
                default:
                    break;
            }
            if (!isUseDay)
            {
                MessageBox.Show(string.Format("券号[{0}]存在使用日期限制，{1}不可用！", giftNo, weekDay), RetailGlobal.AppTitle);
                tbxInput.Text = "";
                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = true;
                tbxInput.Focus();
                return false;
            }
            // "0" means no daily limit, and the limit applies only with a member. Example: limit
            // "2" with two already used by this member is refused.
            string limitUseDay = dtBaseInfo.Rows[0]["limituse_day"].ToString();//当日使用次数限制
            if (limitUseDay != "0" && _vipInfo != null && _vipInfo.card_id != "")
            {
                int count = RetailGlobal.ServerBll.GetMemberUsedCertNums(_vipInfo.card_id, _gift.cert_code);
                if (count >= Convert.ToInt32(limitUseDay))
                {
                    MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员当日限用张数，不可再用！", giftNo, weekDay), RetailGlobal.AppTitle);
                    tbxInput.Text = "";
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = true;
                    tbxInput.Focus();
                    return false;
                }
            }

            //检查门店使用权限
            string limitBranch = dtBaseInfo.Rows[0]["limit_usebranch"].ToString(); //门店限制
            // With branch limits on, the current branch must appear in GetCertUseBranch's table
            // for the voucher type.
            if (limitBranch == "1")
            {
                DataTable dtBrach = RetailGlobal.ServerBll.GetCertUseBranch(_gift.cert_code);
                if (dtBrach.Select("branch_no='" + RetailGlobal.BranchNo + "'").Length <= 0)
                {
                    MessageBox.Show(string.Format("券号[{0}]不能在当前门店使用！", giftNo, weekDay), RetailGlobal.AppTitle);
                    tbxInput.Text = "";
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = true;
                    tbxInput.Focus();
                    return false;
                }
            }

            //检查商品使用权限
            string limitGoodsType = dtBaseInfo.Rows[0]["limit_goods"].ToString(); //商品种类限制
            // limit_goods "1" restricts the voucher to the goods list from GetCertLimitGoods;
            // limit_goodstype picks class (C), brand (B) or item (I) matching. itemAmt totals all
            // sale lines and limitGoodsAmt totals eligible ones.
            string limitGoodsName = dtBaseInfo.Rows[0]["limit_goodstype"].ToString();  //商品种类限制
            decimal consumeAmt = SIString.TryDec(dtBaseInfo.Rows[0]["consume_amt"].ToString());   //指定消费金额
            decimal itemAmt = 0.00m;      //销售单中可使用产品金额总数

            if (limitGoodsType == "1")
            {
                #region 检查是否满足消费条件
                DataTable dtGoods = RetailGlobal.ServerBll.GetCertLimitGoods(_gift.cert_code);

                decimal limitGoodsAmt = 0;  //指定商品类型金额总数
                string msg = "";
                if (limitGoodsName == "C")  //指定商品类别-检查销售单中指定类别商品金额总数
                {
                    msg = "类别";
                    // Class codes are matched two characters per level, and the first level that
                    // matches adds the line once. Example: class "010203" tries "01", "0102", then
                    // "010203"; an odd last character is never tried on its own.
                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        //销售单中金额总数
                        itemAmt += saleFlow.sale_money;
                        //类别检查
                        int classLen = saleFlow.item_clsno.Length / 2;
                        for (int i = 1; i <= classLen; i++)
                        {
                            string classItem = saleFlow.item_clsno.Substring(0, 2 * i);
                            if (dtGoods.Select("code_id='" + classItem + "'").Length > 0)
                            {
                                limitGoodsAmt += saleFlow.sale_money;
                                break;
                            }
                        }
                    }
                }
                else if (limitGoodsName == "B")//指定商品品牌-检查销售单中指定品牌商品金额总数
                {
                    msg = "品牌";
                    // A brand must equal a code_id exactly to count.
                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        //销售单中金额总数
                        itemAmt += saleFlow.sale_money;
                        //品牌检查
                        if (dtGoods.Select("code_id='" + saleFlow.item_brand + "'").Length > 0)
                        {
                            limitGoodsAmt += saleFlow.sale_money;
                        }
                    }
                }
                else if (limitGoodsName == "I")//指定商品-检查销售单中指定商品金额总数
                {
                    msg = "商品";
                    if (giftInfo.gift_type == "0" || giftInfo.gift_type == "1")
                    {
                        foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                        {
                            //销售单中金额总数
                            itemAmt += saleFlow.sale_money;
                            //商品检查
                            if (dtGoods.Select("code_id='" + saleFlow.item_no + "'").Length > 0)
                            {
                                limitGoodsAmt += saleFlow.sale_money;
                            }
                        }
                    }
                    // Type "1" with item limits allows a single sale line, and every line must be
                    // eligible.
                    if (giftInfo.gift_type == "1")
                    {
                        if (_listSaleFlow.Count > 1)
                        {
                            MessageBox.Show(string.Format("券号[{0}]仅支持购买的商品数量为1，请删除部分商品再使用！", giftNo), RetailGlobal.AppTitle);
                            tbxInput.Text = "";
                            tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                            tbxMoney.Enabled = true;
                            tbxInput.Focus();
                            return false;
                        }
                        if (limitGoodsAmt != itemAmt)
                        {
                            MessageBox.Show(string.Format("券号[{0}]为限" + msg + "购物券，销售商品中存在不允许使用的商品，不能使用！", giftNo), RetailGlobal.AppTitle);
                            tbxInput.Text = "";
                            tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                            tbxMoney.Enabled = true;
                            tbxInput.Focus();
                            return false;
                        }
                    }
                }
                // Also reached with any other limit_goodstype, since nothing is totalled then.
                if (limitGoodsAmt == 0)
                {
                    MessageBox.Show(string.Format("券号[{0}]为限" + msg + "购物券，销售商品中没有可以使用的商品，不能使用！", giftNo), RetailGlobal.AppTitle);

                    tbxInput.Text = "";
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = true;
                    tbxInput.Focus();
                    return false;
                }

                //是否指定消费金额指定消费
                if (consumeAmt > 0 && consumeAmt > limitGoodsAmt)
                {
                    // The eligible goods must reach the minimum spend. Example: a 100.00 minimum
                    // against 80.00 eligible is refused.
                    MessageBox.Show(string.Format("券号[{0}]未能达到消费指定" + msg + "范围内的金额{1}元，不能使用！", giftNo,
                                                  consumeAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
                    tbxInput.Text = "";
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = true;
                    tbxInput.Focus();
                    return false;
                }

                //仅部分商品可以使用
                if (itemAmt > limitGoodsAmt && limitGoodsAmt < _gift.gift_money)
                {
                    // Partial match: when eligible goods are less than the sale and less than the
                    // face value, the amount is capped and locked. Example: sale 120.00, eligible
                    // 30.00, voucher 50.00 gives 30.00. It returns false, but ReturnMoneyM tests
                    // only isInit, so the capped amount can still be committed from there.
                    MessageBox.Show(String.Format("券号[{0}]为限" + msg + "购物券，销售商品中仅部分商品可以使用！", giftNo), RetailGlobal.AppTitle);
                    tbxMoney.Text = limitGoodsAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = false;
                    tbxMemo.Focus();
                    isInit = true;
                    return false;
                }
                #endregion
            } 
            // limit_goods "0" applies the minimum spend to the whole sale.
            if (limitGoodsType == "0")
            {
                #region 检查是否满足消费条件
                if (consumeAmt > 0)
                {
                    decimal totalAmt = 0;  //可使用全部商品金额总数
                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        totalAmt += saleFlow.sale_money;
                    }
                    if (consumeAmt > totalAmt)    //是否指定消费金额指定消费
                    {
                        MessageBox.Show(String.Format("券号[{0}]未能达到消费指定" + "全场" + "范围内的金额{1}元，不能使用！", giftNo,
                                                      consumeAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
                        tbxInput.Text = "";
                        tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = true;
                        tbxInput.Focus();
                        return false;
                    }
                }
                #endregion
            }

            //检查代金券张数
            if (!ischeckCertNum)
            {
                // Counting is left to checkLimitUseCertNum unless a caller has turned it off.
                checkLimitUseCertNum(giftInfo, dtBaseInfo);
            }
            return true;
        }

        /// <summary>
        /// 礼券号检查
        /// </summary>
        /// <param name="giftNo">礼券号</param>
        private bool GiftNoCheck(string giftNo, ref bool isUseful)
        {
            // Only exactly zero is refused here.
            if (_needPay == 0)
            {
                MessageBox.Show("待付款金额必须大于零！", RetailGlobal.AppTitle);
                return false;
            }

            // Calls the Deactivate handler directly to clear the display before any server call or
            // message.
            FrmPayGWQ_Deactivate(null, null);

            //优惠券只有网上使用
            if (!RetailGlobal.ServerBll.TestConnection() && RetailGlobal.IsCertUse)
            {
                MessageBox.Show(Language.GetString("#0570"), RetailGlobal.AppTitle);
                this.Close();
                return false;
            }

            if (String.IsNullOrEmpty(giftNo))
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                return false;
            }
            // A number unknown to the server clears _gift, empties the boxes and sets isUseful
            // false for UseGift.
            eShop5POS.WebServicePosInfo.t_rm_gift_certificate giftInfo = RetailGlobal.ServerBll.GetGiftInfo(giftNo);
            if (giftInfo == null)
            {
                _gift = null;
                MessageBox.Show(String.Format("券号[{0}] 非有效购物券!", giftNo), RetailGlobal.AppTitle);
                tbxInput.Text = "";
                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                tbxMoney.Enabled = true;
                tbxInput.Focus();
                isUseful = false;
                return false;
            }

            // Copies the server record into the model type that ReturnMoneyM and the count checks
            // use.
            _gift = new eShop5POS.MODEL.t_rm_gift_certificate();
            _gift.giftcert_no = giftInfo.giftcert_no;
            _gift.status = giftInfo.status;
            _gift.gift_money = giftInfo.gift_money;
            _gift.branchlist = giftInfo.branchlist;
            _gift.datatype = giftInfo.datatype;
            _gift.datalist = giftInfo.datalist;
            _gift.cert_code = giftInfo.cert_code;
            _gift.card_id = giftInfo.card_id;
            // Keeps the typed amount before the box is overwritten; it is restored at the end only
            // for isLyqPay vouchers. Example: typed 20.00 on a 50.00 type "1" voucher leaves
            // 20.00.
            decimal money = SIString.TryDec(tbxMoney.Text);

            bool isLyqPay = false;
            // A voucher with a type code is checked against that type's settings from
            // GetCertBaseInfo; one without is checked against its own branch and goods lists. A
            // type with no settings row passes straight to the success step.
            if (_gift.cert_code != "")
            {
                DataTable dtBaseInfo = RetailGlobal.ServerBll.GetCertBaseInfo(_gift.cert_code);
                if (dtBaseInfo.Rows.Count > 0)
                {
                    if (RetailGlobal.Bll.GetSysParm("open_custlyq") == "1")
                    {
                        var checkRet = SpecialCust(giftInfo, dtBaseInfo, giftNo, ref isLyqPay);
                        if (!checkRet)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        #region 常规代金券
                        // Without open_custlyq only type "0" is accepted here.
                        if (giftInfo.gift_type != "0")
                        {
                            MessageBox.Show(string.Format("券号[{0}]所属券类型不是代金券，不可在此使用！", giftNo), RetailGlobal.AppTitle);
                            tbxInput.Text = "";
                            tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                            tbxMoney.Enabled = true;
                            tbxInput.Focus();
                            return false;
                        }
                        // A card-bound voucher needs the same member that is on this sale.
                        if (_gift.card_id != "")
                        {
                            if (_vipInfo == null)
                            {
                                MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }
                            if (_gift.card_id != _vipInfo.card_id)
                            {
                                MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }
                        }
                        //针对券类型限制条件，目前按周控制
                        string tagDay = dtBaseInfo.Rows[0]["week"].ToString();    //券类型周几限制

                        // Same weekday rule as in SpecialCust; cultures whose day names are not
                        // the Chinese names below allow every day.
                        string weekDay = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(DateTime.Now.DayOfWeek);  //当前周的当天名称

                        bool isUseDay = true;
                        switch (weekDay)
                        {
                            case "星期一":
                                isUseDay = tagDay.Substring(0, 1) == "1" ? true : false;
                                break;
                            case "星期二":
                                isUseDay = tagDay.Substring(1, 1) == "1" ? true : false;
                                break;
                            case "星期三":
                                isUseDay = tagDay.Substring(2, 1) == "1" ? true : false;
                                break;
                            case "星期四":
                                isUseDay = tagDay.Substring(3, 1) == "1" ? true : false;
                                break;
                            case "星期五":
                                isUseDay = tagDay.Substring(4, 1) == "1" ? true : false;
                                break;
                            case "星期六":
                                isUseDay = tagDay.Substring(5, 1) == "1" ? true : false;
                                break;
                            case "星期日":
                                isUseDay = tagDay.Substring(6, 1) == "1" ? true : false;
                                break;
                            default:
                                break;
                        }
                        if (!isUseDay)
                        {
                            MessageBox.Show(string.Format("券号[{0}]存在使用日期限制，{1}不可用！", giftNo, weekDay), RetailGlobal.AppTitle);
                            tbxInput.Text = "";
                            tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                            tbxMoney.Enabled = true;
                            tbxInput.Focus();
                            return false;
                        }
                        // Daily per-member limit; "0" or no member skips it.
                        string limitUseDay = dtBaseInfo.Rows[0]["limituse_day"].ToString();    //当日使用次数限制
                        if (limitUseDay != "0" && _vipInfo != null && _vipInfo.card_id != "")
                        {
                            int count = RetailGlobal.ServerBll.GetMemberUsedCertNums(_vipInfo.card_id, _gift.cert_code);
                            if (count >= Convert.ToInt32(limitUseDay))
                            {
                                MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员当日限用张数，不可再用！", giftNo, weekDay), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }
                        }

                        //检查门店使用权限
                        string limitBranch = dtBaseInfo.Rows[0]["limit_usebranch"].ToString(); //门店限制
                        // Branch limit, as in SpecialCust.
                        if (limitBranch == "1")
                        {
                            DataTable dtBrach = RetailGlobal.ServerBll.GetCertUseBranch(_gift.cert_code);
                            if (dtBrach.Select("branch_no='" + RetailGlobal.BranchNo + "'").Length <= 0)
                            {
                                MessageBox.Show(string.Format("券号[{0}]不能在当前门店使用！", giftNo, weekDay), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }
                        }

                        //检查商品使用权限
                        string limitGoodsType = dtBaseInfo.Rows[0]["limit_goods"].ToString(); //商品种类限制
                        string limitGoodsName = dtBaseInfo.Rows[0]["limit_goodstype"].ToString();  //商品种类限制
                        decimal consumeAmt = SIString.TryDec(dtBaseInfo.Rows[0]["consume_amt"].ToString());   //指定消费金额
                        decimal itemAmt = 0.00m;      //销售单中可使用产品金额总数

                        if (limitGoodsType == "1")
                        {
                            #region 检查是否满足消费条件
                            DataTable dtGoods = RetailGlobal.ServerBll.GetCertLimitGoods(_gift.cert_code);

                            decimal limitGoodsAmt = 0;  //指定商品类型金额总数
                            string msg = "";
                            if (limitGoodsName == "C")  //指定商品类别
                            {
                                msg = "类别";
                                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                                {
                                    //销售单中金额总数
                                    itemAmt += saleFlow.sale_money;
                                    //类别检查
                                    int classLen = saleFlow.item_clsno.Length / 2;
                                    for (int i = 1; i <= classLen; i++)
                                    {
                                        string classItem = saleFlow.item_clsno.Substring(0, 2 * i);
                                        if (dtGoods.Select("code_id='" + classItem + "'").Length > 0)
                                        {
                                            limitGoodsAmt += saleFlow.sale_money;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (limitGoodsName == "B")//指定商品品牌
                            {
                                msg = "品牌";
                                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                                {
                                    //销售单中金额总数
                                    itemAmt += saleFlow.sale_money;
                                    //品牌检查
                                    if (!dtGoods.Columns.Contains("code_id"))
                                    {
                                        break;
                                    }
                                    for (int i = 0; i < dtGoods.Rows.Count; i++)
                                    {
                                        DataRow dr = dtGoods.Rows[i];
                                        string idStr = SIString.TryStr(dr["code_id"]).Trim().ToUpper();
                                        string brandStr = saleFlow.item_brand.Trim().ToUpper();
                                        // Matching ignores case and surrounding spaces. A code as
                                        // long as or longer than the brand must equal it; a
                                        // shorter code must be a prefix of the brand. Example:
                                        // code "AB" matches brand "abc", and code "ABCD" does not.
                                        if (idStr.Length == brandStr.Length || idStr.Length > brandStr.Length)
                                        {
                                            if (idStr != brandStr)
                                            {
                                                continue;
                                            }
                                            limitGoodsAmt += saleFlow.sale_money;
                                            break;
                                        }
                                        else if (idStr == brandStr.Substring(0, idStr.Length))
                                        {
                                            limitGoodsAmt += saleFlow.sale_money;
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (limitGoodsName == "I")//指定商品
                            {
                                msg = "商品";
                                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                                {
                                    //销售单中金额总数
                                    itemAmt += saleFlow.sale_money;
                                    //商品检查
                                    if (dtGoods.Select("code_id='" + saleFlow.item_no + "'").Length > 0)
                                    {
                                        limitGoodsAmt += saleFlow.sale_money;
                                    }
                                }
                            }
                            // No sale line qualifies for this limited voucher.
                            if (limitGoodsAmt == 0)
                            {
                                MessageBox.Show(String.Format("券号[{0}]为限" + msg + "购物券，销售商品中没有可以使用的商品，不能使用！", giftNo), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }
                            
                            //是否指定消费金额指定消费
                            if (consumeAmt > 0 && consumeAmt > limitGoodsAmt)
                            {
                                // Minimum spend over the eligible goods, as in SpecialCust.
                                MessageBox.Show(String.Format("券号[{0}]未能达到消费指定" + msg + "范围内的金额{1}元，不能使用！", giftNo,
                                                              consumeAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
                                tbxInput.Text = "";
                                tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = true;
                                tbxInput.Focus();
                                return false;
                            }

                            //仅部分商品可以使用
                            if (itemAmt > limitGoodsAmt && limitGoodsAmt < _gift.gift_money)
                            {
                                // Same partial-match cap as in SpecialCust, returning false with
                                // isInit set.
                                MessageBox.Show(String.Format("券号[{0}]为限" + msg + "购物券，销售商品中仅部分商品可以使用！", giftNo), RetailGlobal.AppTitle);
                                tbxMoney.Text = limitGoodsAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                                tbxMoney.Enabled = false;
                                tbxMemo.Focus();
                                isInit = true;
                                return false;
                            }
                            #endregion
                        }
                        // Whole-sale minimum spend when goods are not limited.
                        if (limitGoodsType == "0")
                        {
                            #region 检查是否满足消费条件
                            if (consumeAmt > 0)
                            {
                                decimal totalAmt = 0;  //可使用全部商品金额总数
                                foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                                {
                                    totalAmt += saleFlow.sale_money;
                                }
                                // Example: a 100.00 minimum on a 90.00 sale is refused.
                                if (consumeAmt > totalAmt)    //是否指定消费金额指定消费
                                {
                                    MessageBox.Show(String.Format("券号[{0}]未能达到消费指定" + "全场" + "范围内的金额{1}元，不能使用！", giftNo,
                                                                  consumeAmt.ToString(RetailGlobal.PosSaleAmtPoint)), RetailGlobal.AppTitle);
                                    tbxInput.Text = "";
                                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                    tbxMoney.Enabled = true;
                                    tbxInput.Focus();
                                    return false;
                                }
                            }
                            #endregion
                        }

                        //检查代金券张数
                        if (!ischeckCertNum)
                        {
                            // Counts this voucher's type unless counting was turned off.
                            checkLimitUseCertNum(giftInfo, dtBaseInfo);
                        }
                        #endregion
                    }
                }
            }
            else
            {
                // Voucher without a type code: branchlist is "|"-separated, and appending "|" to
                // both sides keeps matching on whole entries. Example: "01|02" with branch "02"
                // matches through "01|02|".
                if (_gift.branchlist.Trim() != "" && !(_gift.branchlist + "|").Contains(RetailGlobal.BranchNo.Trim() + "|"))
                {
                    _gift = null;
                    MessageBox.Show(String.Format("券号[{0}] 非本门店购物券!不能使用！", giftNo), RetailGlobal.AppTitle);
                    tbxInput.Text = "";
                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                    tbxMoney.Enabled = true;
                    tbxInput.Focus();
                    return false;
                }
                // Legacy goods limits: datatype "0" compares the first two characters of the class
                // code, and "1" compares the trimmed brand, against the "|"-separated datalist.
                if (_gift.datatype.Trim() != "" && _gift.datalist.Trim() != "") //按类别 品牌指定
                {
                    decimal goodsAmt = 0;
                    foreach (t_rm_saleflow saleFlow in _listSaleFlow)
                    {
                        if (_gift.datatype.Trim() == "0")
                        {
                            string classStr = saleFlow.item_clsno.Trim();
                            if (classStr.Length > 2)
                            {
                                classStr = classStr.Substring(0, 2);
                            }
                            if ((_gift.datalist + "|").Contains(classStr + "|"))
                            {
                                goodsAmt += saleFlow.sale_money;
                            }
                        }
                        if (_gift.datatype.Trim() == "1")
                        {
                            if ((_gift.datalist + "|").Contains(saleFlow.item_brand.Trim() + "|"))
                            {
                                goodsAmt += saleFlow.sale_money;
                            }
                        }
                    }
                    if (goodsAmt == 0)
                    {
                        _gift = null;
                        MessageBox.Show(String.Format("券号[{0}]为限类别或品牌购物券，销售商品中没有可以使用的商品!不能使用！", giftNo), RetailGlobal.AppTitle);
                        tbxInput.Text = "";
                        tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = true;
                        tbxInput.Focus();
                        return false;
                    }
                    // This is a partial match. The amount becomes the eligible goods total, the
                    // box is locked, isInit is set and true is returned so the capped amount can
                    // be committed.
                    if (goodsAmt < _gift.gift_money)
                    {
                        // Unlike the type-code paths, this cap returns true.
                        MessageBox.Show(String.Format("券号[{0}]为限类别或品牌购物券，销售商品中仅部分商品可以使用！", giftNo), RetailGlobal.AppTitle);
                        tbxMoney.Text = goodsAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = false;
                        tbxMemo.Focus();
                        isInit = true;
                        return true;
                    }
                }
            }

            // On success the amount becomes the face value, except that type "1" vouchers under
            // open_custlyq keep the typed amount. The box is locked, focus goes to the memo, and
            // isInit lets ReturnMoneyM commit.
            tbxMoney.Text = _gift.gift_money.ToString(RetailGlobal.PosSaleAmtPoint);
            if (isLyqPay && RetailGlobal.Bll.GetSysParm("open_custlyq") == "1")
            {
                tbxMoney.Text = money.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            tbxMoney.Enabled = false;
            tbxMemo.Focus();
            isInit = true;


            return true;
        }

        private void tbxInput_KeyPress(object sender, KeyPressEventArgs e)
        {
            //判断是否使用微创读卡器
            if (RetailGlobal.IsShpPayInput)
            {
                DateTime curDate = RetailGlobal.DefDateTime;
                // With RetailGlobal.IsShpPayInput on, the box is cleared when the millisecond part
                // of the gap between RetailGlobal.DefDateTime and the previous stamp exceeds 20,
                // and the stamp is then updated.
                if (curDate.Subtract(_dt).Milliseconds > 20)
                {
                    tbxInput.Text = "";
                }
                _dt = curDate;
            }
        }

        private void tbxInput_keyUp(object sender, KeyEventArgs e)
        {
            //判断是否使用微创读卡器
            if (RetailGlobal.IsShpPayInput)
            {
                // Same gap rule applied on key release, so both key events update _dt.
                DateTime curDate = RetailGlobal.DefDateTime;
                if (curDate.Subtract(_dt).Milliseconds > 20)
                {
                    tbxInput.Text = "";
                }
                _dt = curDate;
            }
        }
        /// <summary>
        /// Splits a comma list, drops empty parts, and trims and upper-cases the rest. Example:
        /// "a01, b02," gives A01 and B02.
        /// </summary>
        List<string> FormatOnlineGiftProp(string prop)
        {
            var list = new List<string>();
            string[] arr = prop.Split(',');
            foreach (string item in arr)
            {
                if (!string.IsNullOrEmpty(item))
                    list.Add(item.Trim().ToUpper());
            }
            return list;
        }
        //检查品类设置
        /// <summary>
        /// 检查券设置的不能属于的品类
        /// </summary>
        /// <param name="cert"></param>
        /// <returns></returns>
        private bool CheckOnlineGiftType(MODEL.WOrder.DVResult cert)
        {
            // A voucher with neither item nor class limits passes.
            if (string.IsNullOrEmpty(cert.itemtypes) && string.IsNullOrEmpty(cert.itemsingletypes))
            {
                return true;
            }
            bool exists = false;
            // At least one sale line's item_no must be in the voucher's item list.
            if (!string.IsNullOrEmpty(cert.itemsingletypes))
            {
                var list = FormatOnlineGiftProp(cert.itemsingletypes);
                foreach (var item in _listSaleFlow)
                {
                    if (list.Exists(item_no => item.item_no == item_no))
                    {
                        exists = true;
                    }
                }
                if (!exists)
                {
                    if (!string.IsNullOrEmpty(cert.itemsingletypes))
                    {
                        cert.itemsingletypes = cert.itemsingletypes.TrimEnd(',');
                    }
                    // The message template comes from language key #903 and is filled with the
                    // item list, trailing comma removed.
                    MessageBox.Show(string.Format(Language.GetString("#903"), cert.itemsingletypes), RetailGlobal.AppTitle);
                    return false;
                }
            }
            if (!string.IsNullOrEmpty(cert.itemtypes))
            {
                // Adds to fullTypeAmt without resetting it, so CheckOnlineCert sets it to zero
                // before calling; CheckSHPBy later caps the amount to this total.
                var list = FormatOnlineGiftProp(cert.itemtypes);               
                foreach (var item in _listSaleFlow)
                {
                    if (list.FindIndex(t => item.item_clsno.StartsWith(t))>-1)
                    {
                        fullTypeAmt += item.sale_money;
                    }
                }
                if (fullTypeAmt<=0)
                {
                    MessageBox.Show("未能满足该限品类优惠券的使用条件！", RetailGlobal.AppTitle);
                    return false;
                }
            }

            return true;
        }
        private bool CheckOnlineGiftBranch(MODEL.WOrder.DVResult cert)
        {
            // No branch list, or no branch number set on this till, means no branch limit.
            if (string.IsNullOrEmpty(cert.branchtypes))//不限指定门店
            {
                return true;
            }
            if (string.IsNullOrEmpty(RetailGlobal.BranchNo))
            {
                return true;
            }
            var arr = FormatOnlineGiftProp(cert.branchtypes);
            var branch = arr.Find(c => c == RetailGlobal.BranchNo);
            // The branch must equal one entry of the upper-cased list; the message template comes
            // from language key #901.
            if (branch == null || branch.Length == 0)
            {
                MessageBox.Show(string.Format(Language.GetString("#901"), cert.branchtypes), RetailGlobal.AppTitle); return false;
            }
            return true;
        }
        /// <summary>
        /// Counts a type "0" voucher against its type in CertUseNum. With
        /// RetailGlobal.LimitUseCertNum off, the sale may hold only one voucher type. With
        /// limit_use_num above zero, that type may be used only that many times. A rejection zeroes
        /// the amount and _gift's value and sets isInit, so ReturnMoneyM stops at its zero test.
        /// </summary>
        private void checkLimitUseCertNum(eShop5POS.WebServicePosInfo.t_rm_gift_certificate giftInfo, DataTable dtBaseInfo)
        {
            //选择优惠券数量限制
            if (isSelectGift)
            {
                return;
            }

            if (!RetailGlobal.LimitUseCertNum)
            {

                if (!String.IsNullOrEmpty(giftInfo.gift_type) && giftInfo.gift_type == "0" && !String.IsNullOrEmpty(giftInfo.cert_code))
                {
                    // One-type rule: once any type has been counted, a different type is refused.
                    if (CertUseNum.Count > 0 && !CertUseNum.ContainsKey(giftInfo.cert_code))
                    {
                        MessageBox.Show("对于同一单销售不允许使用多个类型的代金券", RetailGlobal.AppTitle);
                        tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                        tbxMoney.Enabled = false;
                        tbxMemo.Focus();
                        isInit = true;
                        _gift.gift_money = 0;
                        return;
                    }

                    // No settings row, or a limit of 0, means no per-type limit; the type is then
                    // just counted below.
                    decimal hasLimit = dtBaseInfo.Rows.Count > 0 ? SIString.TryDec(dtBaseInfo.Rows[0]["limit_use_num"].ToString()) : 0;
                    if (hasLimit > 0)
                    {
                        if (CertUseNum.Count > 0)
                        {
                            if (CertUseNum.ContainsKey(giftInfo.cert_code))
                            {
                                // Example: with a limit of 2, a count of 2 is refused and a count
                                // of 1 becomes 2.
                                if (CertUseNum[giftInfo.cert_code] >= hasLimit)
                                {

                                    MessageBox.Show("代金券数量超过了券类型设置的每单限制数量", RetailGlobal.AppTitle);
                                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                    tbxMoney.Enabled = false;
                                    tbxMemo.Focus();
                                    isInit = true;
                                    _gift.gift_money = 0;
                                    return;
                                }
                                else
                                {
                                    CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                                    return;
                                }
                            }
                            else
                            {
                                CertUseNum.Add(giftInfo.cert_code, 1);
                                return;
                            }

                        }
                        else
                        {
                            CertUseNum.Add(giftInfo.cert_code, 1);
                            return;
                        }

                    }

                    if (!CertUseNum.ContainsKey(giftInfo.cert_code))
                    {
                        CertUseNum.Add(giftInfo.cert_code, 1);
                    }
                    else
                    {
                        CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                    }
                }
            }
            else
            {
                // With mixing allowed, a type is counted only when it has a per-type limit; types
                // without one are not recorded.
                if (!String.IsNullOrEmpty(giftInfo.gift_type) && giftInfo.gift_type == "0" && !String.IsNullOrEmpty(giftInfo.cert_code))
                {
                    decimal hasLimit = dtBaseInfo.Rows.Count > 0 ? SIString.TryDec(dtBaseInfo.Rows[0]["limit_use_num"].ToString()) : 0;
                    if (hasLimit > 0)
                    {
                        if (CertUseNum.Count > 0)
                        {
                            if (CertUseNum.ContainsKey(giftInfo.cert_code))
                            {
                                if (CertUseNum[giftInfo.cert_code] >= hasLimit)
                                {

                                    MessageBox.Show("代金券数量超过了券类型设置的每单限制数量", RetailGlobal.AppTitle);
                                    tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                                    tbxMoney.Enabled = false;
                                    tbxMemo.Focus();
                                    isInit = true;
                                    _gift.gift_money = 0;
                                    return;
                                }
                                else
                                {
                                    CertUseNum[giftInfo.cert_code] = CertUseNum[giftInfo.cert_code] + 1;
                                    return;
                                }
                            }
                            else
                            {
                                CertUseNum.Add(giftInfo.cert_code, 1);
                                return;
                            }

                        }
                        else
                        {
                            CertUseNum.Add(giftInfo.cert_code, 1);
                        }

                    }

                }
            }
        }

        private void FrmPayGWQ_Deactivate(object sender, EventArgs e)
        {
            // Sends the clear command only while _needSpecial is set.
            if (_needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);
            }
        }

        private void FrmPayGWQ_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }


        /// <summary>
        /// Any click on the on-screen keypad returns focus to the number box.
        /// </summary>
        private void keyBoard1_Click(object sender, EventArgs e)
        {
            this.tbxInput.Focus();
        }

        /// <summary>
        /// Reads, by reflection, the first private instance field of SIEnvironment.Instance that
        /// carries an EvnInfoHelperAttribute-derived attribute and returns it when it is a bool. If
        /// no such field exists, the exception that follows is caught and the default true is
        /// returned.
        /// </summary>
        private bool ShowWGForm()
        {
            bool showForm = true;
            try
            {
                var arr = SIEnvironment.Instance.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                var q = from t in arr
                        where t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType))
                        select t;
                var field = q.FirstOrDefault();
                if (field.FieldType.Name.Equals("Boolean"))
                {
                    showForm = (bool)field.GetValue(SIEnvironment.Instance);
                }
            }
            catch (Exception ex)
            {
            }
            return showForm;
        }

        private void FrmPayGWQ_Shown(object sender, EventArgs e)
        {
            // A member with picker selection on and a number already in the box is processed at
            // once, as if Enter were pressed.
            if (!string.IsNullOrEmpty(_vipInfo.card_id) && RetailGlobal.GWQSelect && tbxInput.Text.Trim() != "")
            {
                tbxInput.Focus();
                FrmPayGWQ_KeyDown(null, new KeyEventArgs(Keys.Return));
            }
            // When ShowWGForm, RetailGlobal.Va25 and RetailGlobal.IsCertUse are all false, the
            // number box is hidden when no shop id is set, and disabled otherwise.
            if (!ShowWGForm() && !RetailGlobal.Va25 && !RetailGlobal.IsCertUse)//不启用代金券不用显示菜单
            {
                if (RetailGlobal.WxShopId == "")
                {
                    tbxInput.Visible = false;
                }
                else
                {
                    tbxInput.Enabled = false;
                }
            }
        }
        /// <summary>
        /// Close runs first, and the Cancel result is set after it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Uses FrmScanCode only for its lookup, with OptState "SHP"; the form is never shown. It
        /// returns null when that lookup fails. _needSpecial is cleared first so any message shown
        /// during the lookup does not clear the display.
        /// </summary>
        MODEL.WOrder.DVResult GetOnlineCertByQrCode(string qrcode)
        {
            FrmScanCode frmScanCode = new FrmScanCode();
            frmScanCode.OptState = "SHP";
            _needSpecial = false;
            if (!frmScanCode.CheckSHPBy(qrcode, "SHP"))
            {
                return null;
            }
            return frmScanCode.dvr;
        }

        bool CheckSHPBy(string cert, MODEL.WOrder.DVResult dvrResult)
        {
            #region 领购券
            // Scanned vouchers cannot be combined with LGQ payment.
            if (RetailGlobal.OpenGWQAmt && cbLGQpay.Checked)
            {
                MessageBox.Show("使用领购券付款时，无法使用扫二维码功能", RetailGlobal.AppTitle); return false;
            }
            #endregion
            // The amount due must be positive for an online voucher.
            decimal price = SIString.TryDec(_needPay);
            if (price <= 0)
            {
                MessageBox.Show("应付金额必须大于零!", RetailGlobal.AppTitle);
                this.tbxMoney.Focus();
                this.tbxMoney.SelectAll();
                return false;
            }
            // A failed lookup returns false here without a message of its own.
            if (dvrResult == null)
                return false;

            // With an empty code the voucher passes without date, goods or branch checks and the
            // amount is not filled.
            if (!string.IsNullOrEmpty(cert))
            {
                string msg = string.Empty;
                if (!CheckOnlineCert(dvrResult, ref msg))
                {
                    _needSpecial = false;
                    if (!string.IsNullOrEmpty(msg))
                        MessageBox.Show(msg, RetailGlobal.AppTitle);
                    tbxInput.Focus();
                    return false;
                }
                // The Id goes into the box's Tag for ReturnMoneyE. The amount is the discount,
                // capped by the class-matched total. Example: discount 50.00 with fullTypeAmt
                // 30.00 gives 30.00.
                tbxInput.Tag = dvrResult.Id;
                tbxMoney.Text = dvrResult.discountmoney.ToString(RetailGlobal.PosSaleAmtPoint);
                if (fullTypeAmt > 0 && fullTypeAmt < dvrResult.discountmoney)
                {
                    this.tbxMoney.Text = fullTypeAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                }
                this.tbxMemo.Focus();
                RetailGlobal.IsShpPayInput = false;
            }
            return true;
        }
        /// <summary>
        /// Checks the date window, minimum spend over eligible goods, class and branch limits, then
        /// counts the voucher type. Errors go back through errMsg, except those the helpers show
        /// themselves.
        /// </summary>
        bool CheckOnlineCert(MODEL.WOrder.DVResult cert, ref string errMsg)
        {
            // yyyy-MM-dd strings sort like dates, so the voucher is valid from its start day
            // through its end day, both included.
            if (string.Compare(DateTime.Now.ToString("yyyy-MM-dd"), cert.starttime.ToString("yyyy-MM-dd")) >= 0 //大于开始时间
                && string.Compare(DateTime.Now.ToString("yyyy-MM-dd"), cert.endtime.ToString("yyyy-MM-dd")) <= 0)
            {

            }
            else
            {
                errMsg = string.Format("礼券[{0}]不在有效日期范围内!", cert.Id); return false;
            }

            decimal validAmt = 0;
            if (!CheckOnlineGiftType(cert, ref validAmt))
            {
                return false;
            }
            // fullmoney is the spend needed over eligible lines, compared as absolute values.
            // Example: 100.00 needed with 80.00 eligible is refused, and the message names any
            // item or class limit.
            if (Math.Abs(cert.fullmoney) > Math.Abs(validAmt))
            {
                _needSpecial = false;
                StringBuilder sb = new StringBuilder();
                sb.AppendFormat("消费满{0:N2}才可使用该券！", cert.fullmoney);
                if (!string.IsNullOrEmpty(cert.itemsingletypes))
                {
                    sb.AppendFormat("\n购物券限制购买单品[{0}]", cert.itemsingletypes);
                }
                else
                {
                    if (!string.IsNullOrEmpty(cert.itemtypes))
                    {
                        sb.AppendFormat("\n购物券限制购买类别[{0}]", cert.itemtypes);
                    }
                }
                errMsg = sb.ToString();
                return false;
            }
            // Reset before CheckOnlineGiftType(cert) adds to it again.
            fullTypeAmt = 0;
            if (!CheckOnlineGiftType(cert))
            {
                return false;
            }
            if (!CheckOnlineGiftBranch(cert))
            {
                return false;
            }
            // Counts by voucherid unless the voucher came from the picker. Entries with a count of
            // 0 are removed first so they do not count as a type already used.
            if (!isSelectGift)
            {
                if (!RetailGlobal.LimitUseCertNum)
                {
                    List<string> tmpRemoveKeys = new List<string>();
                    foreach (KeyValuePair<string, int> pair in CertUseNum)
                    {
                        if (pair.Value == 0)
                        {
                            tmpRemoveKeys.Add(pair.Key);
                        }
                    }
                    foreach (string tmp in tmpRemoveKeys)
                    {
                        CertUseNum.Remove(tmp);
                    }

                    if (CertUseNum.Count > 0)
                    {
                        // One-type rule for online vouchers: the amount is zeroed and locked and
                        // the error text is returned.
                        if (!CertUseNum.ContainsKey(cert.voucherid))
                        {
                            errMsg = "对于同一单销售不允许使用多个类型的代金券";
                            tbxMoney.Text = (0).ToString(RetailGlobal.PosSaleAmtPoint);
                            tbxMoney.Enabled = false;
                            tbxMemo.Focus();
                            isInit = true;
                            return false;
                        }
                        else
                        {
                            CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                        }
                    }
                    else
                    {
                        if (!CertUseNum.ContainsKey(cert.voucherid))
                        {
                            CertUseNum.Add(cert.voucherid, 1);
                        }
                        else
                        {
                            CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                        }
                    }
                }
                else
                {
                    // With mixing allowed the type is always counted, with no per-type limit.
                    if (!CertUseNum.ContainsKey(cert.voucherid))
                        CertUseNum.Add(cert.voucherid, 1);
                    else
                    {
                        CertUseNum[cert.voucherid] = CertUseNum[cert.voucherid] + 1;
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Totals the positive sale lines the voucher may apply to. An item list takes precedence
        /// over a class list, and with neither every positive line counts. Entries are split on
        /// commas without trimming. Example: class list "01,02" accepts a line of class "0105".
        /// </summary>
        bool CheckOnlineGiftType(MODEL.WOrder.DVResult cert, ref decimal validAmt)
        {
            if (!string.IsNullOrEmpty(cert.itemsingletypes))
            {
                var itemsingletypes = new List<string>(cert.itemsingletypes.Split(','));
                foreach (var item in _listSaleFlow)
                {
                    if (item.sale_money > 0 && itemsingletypes.FindIndex(t => item.item_no == t) >= 0)
                    {
                        validAmt = validAmt + item.sale_money;
                    }
                }
                if (validAmt == 0)
                {
                    _needSpecial = false;
                    MessageBox.Show(string.Format("当前销售商品不在购物券限定单品内，无法使用该券！\n限定单品：{0}", cert.itemsingletypes));
                    return false;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(cert.itemtypes))
                {
                    var list = new List<string>(cert.itemtypes.Split(','));
                    foreach (var item in _listSaleFlow)
                    {
                        if (item.sale_money > 0 && list.FindIndex(t => item.item_clsno.StartsWith(t)) >= 0)
                        {
                            validAmt = validAmt + item.sale_money;
                        }
                    }
                    if (validAmt == 0)
                    {
                        _needSpecial = false;
                        MessageBox.Show(string.Format("当前销售商品不在购物券限定类别内，无法使用该券！\n限定类别：{0}", cert.itemtypes));
                        return false;
                    }
                }
                else
                {
                    foreach (var item in _listSaleFlow)
                    {
                        if (item.sale_money > 0)
                        {
                            validAmt = validAmt + item.sale_money;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 单选按钮
        /// </summary>
        public void AllRadio_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons share this handler. The unchecked button's event returns at once, so
            // each mode switch focuses and clears the number box once.
            System.Windows.Forms.RadioButton rb = (System.Windows.Forms.RadioButton)sender;
            if (!rb.Checked)
                return;

            tbxInput.Focus();

            switch (rb.Name)
            {
                case "rbnGiftNo":
                    tbxInput.Text = string.Empty;
                    break;
                case "rbnBarcodeNo":
                    tbxInput.Text = string.Empty;
                    break;
            }
        }
        /// <summary>
        /// Runs from F4. A member is required; a passing picker result is committed through the
        /// Enter handler and then the form closes.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_vipInfo.card_id))
            {
                if (ShowGiftCert())
                {
                    if (ReturnedGift.Count > 0)
                    {
                        FrmPayGWQ_KeyDown(null, new KeyEventArgs(Keys.Return));
                    }
                    this.Close();
                }
            }
            else
            {
                MessageBox.Show("未输入会员，不可选择礼券。", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// A found voucher commits through ReturnMoneyM. Otherwise text of exactly 12 characters is
        /// tried as an online code and committed through ReturnMoneyE; any other length is refused.
        /// </summary>
        void UseGift(string cert, bool isUse)
        {
            if (isUse)
            {
                ReturnMoneyM();
            }
            else
            {
                if (cert.Length == 12)
                {
                    PubWShopFunc.WShopMain.UpdateMenuHitCount(RetailGlobal.HttpAddress, PubWShopFunc.Config.V004);
                    var dvrResult = GetOnlineCertByQrCode(cert);
                    if (!CheckSHPBy(cert, dvrResult))
                        return;
                    this.ReturnMoneyE();
                }
                else
                {
                    MessageBox.Show("券号无效，请重新输入！", RetailGlobal.AppTitle);
                }
            }
        }
    }
    #endregion
}
