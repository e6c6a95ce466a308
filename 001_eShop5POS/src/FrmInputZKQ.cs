/*
 * Collects a discount voucher for the current sale and rewrites the prices of the sale lines it
 * applies to. When RetailGlobal.IsCertUse is set, the voucher number is checked against the server
 * in CheckValid, and the server's base info decides which lines qualify. Otherwise the cashier
 * types both the number and a discount value by hand. Both paths end in the same repricing step,
 * which lowers a line's sale_price to source_price times the discount when that is cheaper. The
 * caller passes the sale lines in, and after an OK result reads _giftCertNo and _giftVal.
 */
using System;
using System.Windows.Forms;
using EVMETOR.Common;
using eShop5POS.MODEL;
using System.Collections.Generic;
using EVMETOR.MODEL;
using System.Data;
using System.Globalization;
using eShop5POS.Common;

namespace eShop5POS
{
    /// <summary>
    /// Modal dialog that edits the caller's t_rm_saleflow objects in place, so repricing stays in
    /// effect on the caller's list once the form closes.
    /// </summary>
    public class FrmInputZKQ : FrmBase
    {
        /// <summary>
        /// Local copy of the server voucher, filled by CheckValid and read by btnOK_Click for the
        /// multiplier, cert_code and giftcert_no.
        /// </summary>
        private t_rm_gift_certificate _gift;
        /// <summary>
        /// Member for the sale, which may be null; it is needed for the member-bound and per-member
        /// daily limit checks.
        /// </summary>
        private t_rm_vip_info _vipInfo;
        /// <summary>
        /// The sale lines to reprice, shared by reference with the caller.
        /// </summary>
        private List<t_rm_saleflow> _listSaleFlow;
        /// <summary>
        /// Result for the caller: the voucher number after SIString.ToDBC, set only when validation
        /// reaches its end.
        /// </summary>
        public string _giftCertNo = "";
        /// <summary>
        /// Result for the caller: the discount multiplier, from the server's gift_money or from the
        /// hand-typed value.
        /// </summary>
        public decimal _giftVal;
        /// <summary>
        /// Base-info row for the voucher's cert_code, loaded in CheckValid and reused in
        /// btnOK_Click for the goods limits and consume_amt; with no rows, every restriction is
        /// skipped.
        /// </summary>
        DataTable _dtBaseInfo = new DataTable();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtGiftNo;
        private ButtonEx btnShowGift;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtGiftVal;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private eShop5POS.UI.SmartNumKeyBoard smartNumKeyBoard1;
        private System.Windows.Forms.Button btnCancel;

        public FrmInputZKQ(t_rm_vip_info vipInfo, List<t_rm_saleflow> listSaleFlow)
        {
            // The value box is enabled only for hand entry, because in server mode the discount
            // comes from the voucher record.
            InitializeComponent();
            this._vipInfo = vipInfo;
            this._listSaleFlow = listSaleFlow;
            txtGiftNo.Focus();
            if (RetailGlobal.IsCertUse)
            {
                txtGiftVal.Enabled = false;
            }
            else
            {
                txtGiftVal.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true only if the voucher passes every server-side rule in order: a live
        /// connection, a non-empty number, a voucher of gift_type "2", the member binding, the
        /// weekday mask, the per-member daily count and the branch list. Each failure shows a
        /// message, clears the number box where a number was given, and returns false before any
        /// later check.
        /// </summary>
        public bool CheckValid()
        {
            // Every later step calls the server, so the check stops at once when the connection
            // test fails.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show("断网状态，操作不可用，请稍后重试！", RetailGlobal.AppTitle);
                return false;
            }
            string giftNo = this.txtGiftNo.Text.Trim();
            if (string.IsNullOrEmpty(giftNo))
            {
                MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                this.txtGiftNo.Focus();
                return false;
            }
            WebServicePosInfo.t_rm_gift_certificate gift = RetailGlobal.ServerBll.GetGiftInfo(giftNo);
            // Only records with gift_type "2" are accepted; any other type, or no record at all,
            // also clears _gift.
            if (gift == null || gift.gift_type != "2")
            {
                _gift = null;
                MessageBox.Show(string.Format("券号[{0}] 非有效折扣券!", giftNo), RetailGlobal.AppTitle);
                this.txtGiftNo.Text = "";
                this.txtGiftNo.Focus();
                return false;
            }
            else
            {
                _gift = new t_rm_gift_certificate();
                _gift.giftcert_no = gift.giftcert_no;
                _gift.status = gift.status;
                _gift.gift_money = gift.gift_money;
                _gift.branchlist = gift.branchlist;
                _gift.datatype = gift.datatype;
                _gift.datalist = gift.datalist;
                _gift.cert_code = gift.cert_code;
                _gift.card_id = gift.card_id;
            }

            // gift_money is used as a fraction of source_price, so 0.8 here prices a qualifying
            // line at 80 percent of its source price.
            _giftVal = gift.gift_money;

            _dtBaseInfo = RetailGlobal.ServerBll.GetCertBaseInfo(_gift.cert_code);
            // Member, weekday, daily-count and branch rules apply only when the voucher's
            // cert_code has a base-info row.
            if (_dtBaseInfo.Rows.Count > 0)
            {
                // A non-empty card_id binds the voucher to one member; it is rejected with no
                // member, or with a member whose card_id differs.
                if (_gift.card_id != "")
                {
                    if (_vipInfo == null)
                    {
                        MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                        this.txtGiftNo.Text = "";
                        this.txtGiftNo.Focus();
                        return false;
                    }
                    else
                    {
                        if (_gift.card_id != _vipInfo.card_id)
                        {
                            MessageBox.Show(string.Format("券号[{0}]为指定会员消费券，请在指定会员消费时使用！", giftNo), RetailGlobal.AppTitle);
                            this.txtGiftNo.Text = "";
                            this.txtGiftNo.Focus();
                            return false;
                        }
                    }
                }

                // week is read as a seven-character mask with one character per day, Monday first;
                // a "1" at a day's position allows that day.
                string week = _dtBaseInfo.Rows[0]["week"].ToString();
                DateTimeFormatInfo dtFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
                // The day name comes from the current culture, so the cases below match only
                // Chinese day names; under any other culture the default case keeps legal true and
                // the weekday rule does not restrict.
                string week2 = dtFormat.GetDayName(DateTime.Now.DayOfWeek);
                bool legal = true;
                switch (week2)
                {
                    case "星期一":
                        // For example, a mask of "1111100" allows Monday to Friday and rejects
                        // Saturday and Sunday.
                        legal = week.Substring(0, 1) == "1" ? true : false;
                        break;
                    case "星期二":
                        legal = week.Substring(1, 1) == "1" ? true : false;
                        break;
                    case "星期三":
                        legal = week.Substring(2, 1) == "1" ? true : false;
                        break;
                    case "星期四":
                        legal = week.Substring(3, 1) == "1" ? true : false;
                        break;
                    case "星期五":
                        legal = week.Substring(4, 1) == "1" ? true : false;
                        break;
                    case "星期六":
                        legal = week.Substring(5, 1) == "1" ? true : false;
                        break;
                    case "星期日":
                        legal = week.Substring(6, 1) == "1" ? true : false;
                        break;
                    default:
                        break;
                }
                if (!legal)
                {
                    MessageBox.Show(string.Format("券号[{0}]存在使用日期限制，{1}不可用！", giftNo, week2), RetailGlobal.AppTitle);
                    this.txtGiftNo.Text = "";
                    this.txtGiftNo.Focus();
                    return false;
                }

                string limitUseDay = _dtBaseInfo.Rows[0]["limituse_day"].ToString();
                // "0" means no daily limit; any other value is parsed as the most vouchers of this
                // cert_code one member may use per day.
                if (limitUseDay != "0")
                {
                    // The count is checked only for an identified member with a card_id.
                    if (_vipInfo != null && _vipInfo.card_id != "")
                    {
                        string certNos = "";
                        int thisUsedNum = 0;
                        if (RetailGlobal.GiftCertNos != "")
                        {
                            // RetailGlobal.GiftCertNos holds the vouchers already in use as
                            // comma-separated "number|value" entries; only the numbers are
                            // collected and sent to the server.
                            foreach (string item in RetailGlobal.GiftCertNos.Split(','))
                            {
                                certNos += (certNos == "" ? "" : ",") + item.Split('|')[0];
                            }
                            thisUsedNum = RetailGlobal.ServerBll.GetMemberUsedNumFromGift(_gift.cert_code, certNos);
                        }
                        // The total counts the member's earlier uses, vouchers of this type
                        // already in the current sale, and this one. With a limit of 2, one
                        // earlier use and none in the sale, it gives 2, which passes; a further
                        // voucher gives 3 and is rejected.
                        int hasBeenUsedNum = RetailGlobal.ServerBll.GetMemberUsedCertNums(_vipInfo.card_id, _gift.cert_code) + thisUsedNum + 1;
                        if (hasBeenUsedNum > Convert.ToInt32(limitUseDay))
                        {
                            MessageBox.Show(string.Format("券号[{0}]所属券类型已达当前会员当日限用张数，不可再用！", giftNo, week2), RetailGlobal.AppTitle);
                            this.txtGiftNo.Text = "";
                            this.txtGiftNo.Focus();
                            return false;
                        }
                    }
                }

                string limitUseBranch = _dtBaseInfo.Rows[0]["limit_usebranch"].ToString();
                // "1" restricts the voucher to listed branches, and the current
                // RetailGlobal.BranchNo must appear among their branch_no values.
                if (limitUseBranch == "1")
                {
                    DataTable dtUseBranch = RetailGlobal.ServerBll.GetCertUseBranch(_gift.cert_code);
                    if (dtUseBranch.Select("branch_no='" + RetailGlobal.BranchNo + "'").Length <= 0)
                    {
                        MessageBox.Show(string.Format("券号[{0}]不能在当前门店使用！", giftNo, week2), RetailGlobal.AppTitle);
                        this.txtGiftNo.Text = "";
                        this.txtGiftNo.Focus();
                        return false;
                    }
                }
            }

            // The number is stored only after every check has passed.
            _giftCertNo = SIString.ToDBC(giftNo);
            return true;
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Server mode validates through CheckValid and takes the rules from base info; hand
            // mode checks only the typed fields.
            if (RetailGlobal.IsCertUse)
            {
                if (!this.CheckValid())
                {
                    return;
                }
                // A voucher already listed in RetailGlobal.GiftCertNos cannot be added a second
                // time; the numbers are compared without regard to case.
                if (RetailGlobal.GiftCertNos != "")
                {
                    foreach (string item in RetailGlobal.GiftCertNos.Split(','))
                    {
                        if (item.Split('|')[0].ToUpper() == this.txtGiftNo.Text.Trim().ToUpper())
                        {
                            MessageBox.Show(string.Format("券号[{0}]当前正在使用，请重新输入！", this.txtGiftNo.Text), RetailGlobal.AppTitle);
                            this.txtGiftNo.Text = "";
                            this.txtGiftNo.Focus();
                            return;
                        }
                    }
                }
                // Without base info, limitGoods is empty, so the else branch applies the voucher
                // to every eligible line.
                bool hasBaseInfo = _dtBaseInfo.Rows.Count > 0;
                string limitGoods = hasBaseInfo ? _dtBaseInfo.Rows[0]["limit_goods"].ToString() : "";
                string limitGoodsType = hasBaseInfo ? _dtBaseInfo.Rows[0]["limit_goodstype"].ToString() : "";
                decimal consumeAmt = hasBaseInfo ? SIString.TryDec(_dtBaseInfo.Rows[0]["consume_amt"].ToString()) : 0m;

                // limit_goods "1" limits the discount to the goods listed by GetCertLimitGoods,
                // matched by category ("C"), brand ("B") or item ("I"). Any other type code leaves
                // every line unchanged.
                if (limitGoods == "1")
                {
                    DataTable limitGoodsDt = RetailGlobal.ServerBll.GetCertLimitGoods(_gift.cert_code);
                    //商品类别
                    if (limitGoodsType == "C")
                    {
                        foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                        {
                            // Each even-length prefix of item_clsno is tried, so the category
                            // "010203" matches a listed "01", "0102" or "010203". For an odd
                            // length, integer division drops the last character.
                            for (int i = 1; i <= saleItem.item_clsno.Length / 2; i++)
                            {
                                string clsno = saleItem.item_clsno.Substring(0, 2 * i);
                                if (limitGoodsDt.Select("code_id='" + clsno + "'").Length <= 0)
                                {
                                    continue;
                                }
                                //时价促销商品或者赠品本券无效
                                if (saleItem.sale_price == 0 || saleItem.Gift_type == "1")
                                {
                                    continue;
                                }
                                // When a second prefix also matches, the same zkqAmt is computed
                                // again, so the line ends at the same price and is not discounted
                                // twice.
                                decimal zkqAmt = saleItem.source_price * _gift.gift_money;
                                // A line is repriced only when the voucher makes it cheaper. A
                                // line already sold at or below source_price times the multiplier
                                // keeps its current price.
                                if (saleItem.sale_price > zkqAmt)
                                {
                                    // Dropping the line's plan, spec_flag and CurPlan removes any
                                    // pricing already attached, so the voucher price stands alone.
                                    saleItem.ListPlan.Clear();
                                    saleItem.spec_flag = string.Empty;
                                    // The second character of PosSalePrcPointF is read as the
                                    // number of decimal places; for example, a value such as "F2"
                                    // rounds to two places.
                                    saleItem.sale_price = Math.Round(zkqAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                    // sale_money is rebuilt from the rounded price, so the line
                                    // total matches the unit price shown. source_money is
                                    // recomputed with the amount precision.
                                    saleItem.sale_money = Math.Round(saleItem.sale_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleItem.source_money = Math.Round(saleItem.source_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    saleItem.CurPlan = null;
                                    // Stamps the voucher number on the line so that line can be
                                    // traced back to the voucher that set its price.
                                    saleItem.giftcert_no = _gift.giftcert_no;
                                }
                            }
                        }
                    }
                    //品牌
                    else if (limitGoodsType == "B")
                    {
                        foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                        {
                            // A brand voucher matches on item_brand alone, and the other checks
                            // are the same as for categories.
                            if (limitGoodsDt.Select("code_id='" + saleItem.item_brand + "'").Length <= 0)
                            {
                                continue;
                            }
                            //时价促销商品或者赠品本券无效
                            if (saleItem.sale_price == 0 || saleItem.Gift_type == "1")
                            {
                                continue;
                            }
                            decimal zkqAmt = saleItem.source_price * _gift.gift_money;
                            if (saleItem.sale_price > zkqAmt)
                            {
                                saleItem.ListPlan.Clear();
                                saleItem.spec_flag = string.Empty;
                                saleItem.sale_price = Math.Round(zkqAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                saleItem.sale_money = Math.Round(saleItem.sale_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleItem.source_money = Math.Round(saleItem.source_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleItem.CurPlan = null;
                                saleItem.giftcert_no = _gift.giftcert_no;
                            }
                        }
                    }
                    //单品
                    else if (limitGoodsType == "I")
                    {
                        foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                        {
                            // An item voucher matches the line's item_no exactly.
                            if (limitGoodsDt.Select("code_id='" + saleItem.item_no + "'").Length <= 0)
                            {
                                continue;
                            }
                            //时价促销商品或者赠品本券无效
                            if (saleItem.sale_price == 0 || saleItem.Gift_type == "1")
                            {
                                continue;
                            }
                            decimal zkqAmt = saleItem.source_price * _gift.gift_money;
                            if (saleItem.sale_price > zkqAmt)
                            {
                                saleItem.ListPlan.Clear();
                                saleItem.spec_flag = string.Empty;
                                saleItem.sale_price = Math.Round(zkqAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                                saleItem.sale_money = Math.Round(saleItem.sale_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleItem.source_money = Math.Round(saleItem.source_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                saleItem.CurPlan = null;
                                saleItem.giftcert_no = _gift.giftcert_no;
                            }
                        }
                    }
                }
                else
                {
                    // No goods limit, so every line except zero-price and gift lines is eligible.
                    foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                    {
                        if (saleItem.sale_price == 0 || saleItem.Gift_type == "1")
                        {
                            continue;
                        }
                        decimal zkqAmt = saleItem.source_price * _gift.gift_money;
                        if (saleItem.sale_price > zkqAmt)
                        {
                            saleItem.ListPlan.Clear();
                            saleItem.spec_flag = string.Empty;
                            saleItem.sale_price = Math.Round(zkqAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                            saleItem.sale_money = Math.Round(saleItem.sale_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            saleItem.source_money = Math.Round(saleItem.source_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                            saleItem.CurPlan = null;
                            saleItem.giftcert_no = _gift.giftcert_no;
                        }
                    }
                }
            }
            else
            {
                // In hand mode nothing is checked on the server; the cashier supplies the discount
                // directly.
                string giftNo = this.txtGiftNo.Text.Trim();
                string giftVal = this.txtGiftVal.Text.Trim();
                if (string.IsNullOrEmpty(giftNo))
                {
                    MessageBox.Show("券号不能为空！", RetailGlobal.AppTitle);
                    this.txtGiftNo.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(giftVal))
                {
                    MessageBox.Show("折扣券值不能为空！", RetailGlobal.AppTitle);
                    this.txtGiftVal.Focus();
                    return;
                }
                decimal discount = SIString.TryDec(giftVal);
                // Only a fraction strictly between 0 and 1 is accepted. For example, 0.85 passes;
                // 0, 1, 8.5 and text that SIString.TryDec cannot parse are rejected.
                if (discount <= 0 || discount >= 1)
                {
                    MessageBox.Show("折扣券值应在0与1之间！", RetailGlobal.AppTitle);
                    this.txtGiftVal.Text = "";
                    this.txtGiftVal.Focus();
                    return;
                }
                _giftCertNo = SIString.ToDBC(giftNo);
                _giftVal = discount;
                if (RetailGlobal.GiftCertNos != "")
                {
                    foreach (string item in RetailGlobal.GiftCertNos.Split(','))
                    {
                        if (item.Split('|')[0].ToUpper() == this.txtGiftNo.Text.Trim().ToUpper())
                        {
                            MessageBox.Show(string.Format("券号[{0}]当前正在使用，请重新输入！", this.txtGiftNo.Text), RetailGlobal.AppTitle);
                            this.txtGiftNo.Text = "";
                            this.txtGiftNo.Focus();
                            return;
                        }
                    }
                }

                // Repricing follows the same rule as in server mode, with the typed discount as
                // the multiplier on every eligible line.
                foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                {
                    if (saleItem.sale_price == 0 || saleItem.Gift_type == "1")
                    {
                        continue;
                    }
                    decimal zkqAmt = saleItem.source_price * discount;
                    if (saleItem.sale_price > zkqAmt)
                    {
                        saleItem.ListPlan.Clear();
                        saleItem.spec_flag = string.Empty;
                        saleItem.sale_price = Math.Round(zkqAmt, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        saleItem.sale_money = Math.Round(saleItem.sale_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleItem.source_money = Math.Round(saleItem.source_price * saleItem.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        saleItem.CurPlan = null;
                        // In this path the untrimmed-to-DBC typed number is what gets stamped on
                        // each line.
                        saleItem.giftcert_no = giftNo;
                    } 
                }
            }
            // The OK result tells the caller that the lines were repriced and the result fields
            // are set.
            this.Close();
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Attached to both text boxes, so F3 opens the in-use voucher list from either box.
        /// </summary>
        private void txtGiftNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3)  //F3
            {
                this.btnShowGift_Click(null, null);
            }
        }

        /// <summary>
        /// Each time the form is activated, focus returns to the number box so scanning or typing
        /// goes there.
        /// </summary>
        private void FrmInputZKQ_Activated(object sender, EventArgs e)
        {
            txtGiftNo.Focus();
        }

        /// <summary>
        /// 查看当前在用券
        /// </summary>
        private void btnShowGift_Click(object sender, EventArgs e)
        {
            if (RetailGlobal.GiftCertNos == "")
            {
                MessageBox.Show("当前没有正在使用的折扣券！", RetailGlobal.AppTitle);
                return;
            }
            string str = "";
            foreach (string item in RetailGlobal.GiftCertNos.Split(','))
            {
                // Each "number|value" entry becomes one line of the message, with a line break
                // between entries.
                str += (str == "" ? "" : "\r\n") + "券号【" + item.Split('|')[0] + "】 折扣值【" + item.Split('|')[1] + "折】";
            }
            MessageBox.Show("当前正在使用的折扣券如下：\r\n" + str, RetailGlobal.AppTitle);
        }

        /// <summary>
        /// KeyPreview is on, so these shortcuts fire even while a text box has focus: Enter
        /// confirms, F1 and F2 pick a box, and F3 lists the vouchers in use.
        /// </summary>
        private void FrmInputZKQ_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.btnOK_Click(null, null);
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                this.txtGiftNo.Focus();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                this.txtGiftVal.Focus();
            }
            else if (e.KeyCode == System.Windows.Forms.Keys.F3)
            {
                this.btnShowGift_Click(null, null);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The form is also the dialog's CancelButton target, so Escape closes it here with a
            // Cancel result.
            this.Close();
        }

        private void smartNumKeyBoard1_Click(object sender, EventArgs e)
        {
            // After a press on the on-screen keypad, focus goes back to the number box.
            this.txtGiftNo.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the borderless, centred dialog. The value box starts disabled, and the
        /// constructor then enables it for hand entry. Its MaxLength of 5 limits the length of a
        /// typed discount.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.txtGiftNo = new System.Windows.Forms.TextBox();
            this.btnShowGift = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtGiftVal = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.smartNumKeyBoard1 = new eShop5POS.UI.SmartNumKeyBoard();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label1.Location = new System.Drawing.Point(10, 77);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 12);
            this.label1.TabIndex = 16;
            this.label1.Text = "折扣券号(F1)：";
            // 
            // txtGiftNo
            // 
            this.txtGiftNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGiftNo.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftNo.Location = new System.Drawing.Point(99, 67);
            this.txtGiftNo.Name = "txtGiftNo";
            this.txtGiftNo.Size = new System.Drawing.Size(303, 32);
            this.txtGiftNo.TabIndex = 17;
            this.txtGiftNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGiftNo_KeyDown);
            // 
            // btnShowGift
            // 
            this.btnShowGift.ForeColor = System.Drawing.Color.Transparent;
            this.btnShowGift.Location = new System.Drawing.Point(306, 118);
            this.btnShowGift.Name = "btnShowGift";
            this.btnShowGift.Size = new System.Drawing.Size(96, 34);
            this.btnShowGift.TabIndex = 18;
            this.btnShowGift.Text = "查看在用券(F3)";
            this.btnShowGift.UseVisualStyleBackColor = true;
            this.btnShowGift.Click += new System.EventHandler(this.btnShowGift_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
            this.label2.Location = new System.Drawing.Point(22, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 19;
            this.label2.Text = "折扣值(F2)：";
            // 
            // txtGiftVal
            // 
            this.txtGiftVal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtGiftVal.Enabled = false;
            this.txtGiftVal.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtGiftVal.Location = new System.Drawing.Point(99, 119);
            this.txtGiftVal.MaxLength = 5;
            this.txtGiftVal.Name = "txtGiftVal";
            this.txtGiftVal.Size = new System.Drawing.Size(201, 32);
            this.txtGiftVal.TabIndex = 18;
            this.txtGiftVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGiftNo_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.smartNumKeyBoard1);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.txtGiftNo);
            this.panel1.Controls.Add(this.txtGiftVal);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.btnShowGift);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(417, 384);
            this.panel1.TabIndex = 20;
            // 
            // smartNumKeyBoard1
            // 
            this.smartNumKeyBoard1.Location = new System.Drawing.Point(12, 164);
            this.smartNumKeyBoard1.Name = "smartNumKeyBoard1";
            this.smartNumKeyBoard1.Size = new System.Drawing.Size(400, 216);
            this.smartNumKeyBoard1.TabIndex = 21;
            this.smartNumKeyBoard1.Click += new System.EventHandler(this.smartNumKeyBoard1_Click);
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(417, 50);
            this.labelTitle1.TabIndex = 20;
            this.labelTitle1.Text = "折扣券";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(82, 337);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 22;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmInputZKQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(433, 400);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmInputZKQ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmInputZKQ_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmInputZKQ_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
