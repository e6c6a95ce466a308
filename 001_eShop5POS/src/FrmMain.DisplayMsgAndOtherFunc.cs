/*
 * Fills the sales screen's info area with either the selected sale line's item details or the
 * current member's details. The same values are joined into one comma-separated string for
 * ShowMessage, and the ITEM/VIP tab buttons and panels are switched to match. DisplayMsg is driven
 * by the sale-flow binding source moving to a new row and by the member-name label changing its
 * text. ResetOtherFunc rebuilds a seven-column button grid from GetOtherFuncList, whose entries
 * come from fixed names, global settings, DIY key setup, shortcut-key tables and per-function show
 * flags. plSaleTitle_Paint draws the sale grid header with six or five columns and lines the total
 * quantity and amount labels up under it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using eShop5POS.BLL;
using EVMETOR.MODEL;
using EVMETOR.UnionPay;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using EVMETOR.ESHOP5.Kezhi;
using EvmetorPayCore;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        #region 显示商品和会员信息等

        /// <summary>
        /// Refreshes one tab of the info area. msgType "ITEM" selects the item labels and any other
        /// value selects the member labels. When isValueChage is false, only the tab styling at the
        /// end runs and the label texts are left as they were. Every label is written as its Tag
        /// text followed by a value, so each Tag must hold a non-null prefix or ToString throws.
        /// Values that are present are also gathered into sb and handed to ShowMessage.
        /// </summary>
        private void DisplayMsg(string msgType, bool isValueChage)
        {
            if (isValueChage)
            {

                StringBuilder sb = new StringBuilder();

                // With no sale lines, _saleFlow stays null and every item label shows only its Tag
                // prefix.
                bool isNotEmpty = true;
                t_rm_saleflow _saleFlow = null;

                if ((_listSaleFlow == null) || (_listSaleFlow.Count == 0))
                {
                    isNotEmpty = false;
                }
                else
                {
                    // The row shown is whichever one the binding source currently points at, not a
                    // fixed index into _listSaleFlow.
                    _saleFlow = bindingSaleFlow.Current as t_rm_saleflow;
                }

                #region 商品信息
                // The comparison is exact and case-sensitive, so "item" in lower case falls
                // through to the member branch.
                if (msgType.Equals("ITEM"))
                {
                    lblItemNo.Text = string.Format("{0}{1}", lblItemNo.Tag.ToString(), isNotEmpty ? _saleFlow.item_no : "");
                    lblItemName.Text = string.Format("{0}{1}", lblItemName.Tag.ToString(), isNotEmpty ? _saleFlow.item_name : "");
                    lblSubNo.Text = string.Format("{0}{1}", lblSubNo.Tag.ToString(), isNotEmpty ? _saleFlow.item_subno : "");
                    lblUnit.Text = string.Format("{0}{1}", lblUnit.Tag.ToString(), isNotEmpty ? _saleFlow.unit_no : "");
                    lblSize.Text = string.Format("{0}{1}", lblSize.Tag.ToString(), isNotEmpty ? _saleFlow.item_size : "");

                    #region 记录语音播报内容
                    // Each present field adds ",<tag with spaces removed><value>". The leading
                    // comma of the first entry is stripped before the message is shown.
                    if (isNotEmpty)
                    {
                        if (isNotEmpty)
                        {
                            if (!string.IsNullOrEmpty(_saleFlow.item_no))
                            {
                                sb.AppendFormat(",{0}{1}", lblItemNo.Tag.ToString().Replace(" ", ""), _saleFlow.item_no);
                            }
                            if (!string.IsNullOrEmpty(_saleFlow.item_name))
                            {
                                sb.AppendFormat(",{0}{1}", lblItemName.Tag.ToString().Replace(" ", ""), _saleFlow.item_name);
                            }
                            if (!string.IsNullOrEmpty(_saleFlow.item_subno))
                            {
                                sb.AppendFormat(",{0}{1}", lblSubNo.Tag.ToString().Replace(" ", ""), _saleFlow.item_subno);
                            }
                            if (!string.IsNullOrEmpty(_saleFlow.unit_no))
                            {
                                sb.AppendFormat(",{0}{1}", lblUnit.Tag.ToString().Replace(" ", ""), _saleFlow.unit_no);
                            }
                            if (!string.IsNullOrEmpty(_saleFlow.item_size))
                            {
                                sb.AppendFormat(",{0}{1}", lblSize.Tag.ToString().Replace(" ", ""), _saleFlow.item_size);
                            }
                        }
                    }
                    #endregion

                    if (isNotEmpty)
                    {
                        // Only stock_type "P" shows the produce date, valid date and barcode
                        // labels. For any other type they are hidden.
                        if (_saleFlow.stock_type == "P")
                        {
                            lbProduceDate.Visible = true;
                            lbValidDate.Visible = true;
                            lbItemBarCode.Visible = true;

                            string validDate = "";
                            if (_saleFlow.valid_date.ToString() != "")
                            {
                                // Builds yyyy-MM-dd by hand: the year is padded to four digits,
                                // and the month and day to two.
                                validDate = string.Concat(_saleFlow.valid_date.Year.ToString("0000"), "-", _saleFlow.valid_date.Month.ToString("00"), "-", _saleFlow.valid_date.Day.ToString("00"));
                            }

                            string produceTime = "";
                            if (_saleFlow.produce_date.ToString() != "")
                            {
                                produceTime = _saleFlow.produce_date.Year.ToString("0000") + "-" + _saleFlow.produce_date.Month.ToString("00") + "-" + _saleFlow.produce_date.Day.ToString("00");
                            }

                            lbProduceDate.Text = string.Format("{0}{1}", lbProduceDate.Tag.ToString(), produceTime);
                            lbValidDate.Text = string.Format("{0}{1}", lbValidDate.Tag.ToString(), validDate);
                            // Reads item_barcode through ToString, so the field can be of any
                            // type.
                            lbItemBarCode.Text = string.Format("{0}{1}", lbItemBarCode.Tag.ToString(), isNotEmpty ? _saleFlow.item_barcode.ToString() : "");

                            #region 记录语音播报内容
                            if (isNotEmpty)
                            {
                                if (!string.IsNullOrEmpty(produceTime))
                                {
                                    sb.AppendFormat(",{0}{1}", lbProduceDate.Tag.ToString().Replace(" ", ""), produceTime);
                                }
                                if (!string.IsNullOrEmpty(validDate))
                                {
                                    sb.AppendFormat(",{0}{1}", lbValidDate.Tag.ToString().Replace(" ", ""), validDate);
                                }
                                if (!string.IsNullOrEmpty(_saleFlow.item_barcode.ToString()))
                                {
                                    sb.AppendFormat(",{0}{1}", lbItemBarCode.Tag.ToString().Replace(" ", ""), _saleFlow.item_barcode.ToString());
                                }
                            }
                            #endregion
                        }
                        else
                        {
                            lbProduceDate.Visible = false;
                            lbValidDate.Visible = false;
                            lbItemBarCode.Visible = false;
                        }
                    }
                    else
                    {
                        // With an empty list the three labels stay visible, showing their prefixes
                        // with no values.
                        lbProduceDate.Visible = true;
                        lbValidDate.Visible = true;
                        lbItemBarCode.Visible = true;

                        lbProduceDate.Text = lbProduceDate.Tag.ToString();
                        lbValidDate.Text = lbValidDate.Tag.ToString();
                        lbItemBarCode.Text = lbItemBarCode.Tag.ToString();


                    }
                    // When DisplayStockqty is off, lblStock's visibility is not touched here.
                    // Stock is shown with two decimals, so 3 becomes "3.00".
                    if (RetailGlobal.DisplayStockqty)
                    {
                        lblStock.Visible = true;
                        lblStock.Text = string.Format("{0}{1}", lblStock.Tag.ToString(), isNotEmpty ? _saleFlow.stock_num.ToString("0.00") : "");

                        #region 记录语音播报内容
                        if (isNotEmpty)
                        {
                            sb.AppendFormat(",{0}{1}", lblStock.Tag.ToString().Replace(" ", ""), _saleFlow.stock_num.ToString("0.00"));
                        }
                        #endregion
                    }

                    lbl_saleMan.Text = string.Format("{0}{1}", lbl_saleMan.Tag.ToString(), isNotEmpty ? _saleFlow.sale_man : "");

                    #region 记录语音播报内容
                    if (isNotEmpty && !string.IsNullOrEmpty(_saleFlow.sale_man))
                    {
                        sb.AppendFormat(",{0}{1}", lbl_saleMan.Tag.ToString().Replace(" ", ""), _saleFlow.sale_man);
                    }
                    #endregion

                    // The weight and money labels follow the balance setting again on each item
                    // refresh.
                    lblWeight.Visible = Commen.BalanceFatory.IsDisplayWgt;
                    lblMoney.Visible = Commen.BalanceFatory.IsDisplayWgt;
                }
                #endregion
                else
                {
                    #region 会员信息

                    // Every member label depends on _vipSaleState. With no active member, each
                    // shows only its prefix. When IsVipNoInvisible is set, the card number is
                    // replaced by seven asterisks.
                    lblCardNo.Text = string.Format("{0}{1}", lblCardNo.Tag.ToString(), _vipSaleState ? (RetailGlobal.IsVipNoInvisible ? "*******" : VipInfo.card_flowno) : "");
                    lblCardName.Text = string.Format("{0}{1}", lblCardName.Tag.ToString(), _vipSaleState ? VipInfo.vip_name : "");
                    // Only the card-type prefix and value are trimmed.
                    lblCardType.Text = string.Format("{0}{1}", lblCardType.Tag.ToString().Trim(), _vipSaleState ? VipInfo.type_name.ToString().Trim() : "");
                    // If mobile is empty, vip_tel is shown and is never masked. Otherwise mobile
                    // is shown, masked through SIString.HideMobileNum when IsVipMobileProtect is
                    // set.
                    lblMobile.Text = string.Format("{0}{1}", lblMobile.Tag.ToString(), _vipSaleState ? string.IsNullOrEmpty(VipInfo.mobile) ? VipInfo.vip_tel : RetailGlobal.IsVipMobileProtect ? SIString.HideMobileNum(VipInfo.mobile) : VipInfo.mobile : "");
                    // A birthday at or before the cutoff the code parses is treated as unset and
                    // shown as blank.
                    lblVipBirthday.Text = string.Format("{0}{1}", lblVipBirthday.Tag.ToString(), _vipSaleState ? VipInfo.birthday > SIString.TryDateTime("1901-01-01") ? VipInfo.birthday.ToString("yyyy-MM-dd") : "" : "");
                    // The three remain-count labels all use lblRemainNum's Tag but differ with no
                    // member: this one goes fully blank, the next shows the prefix plus "0", and
                    // the third shows the prefix alone.
                    lblRemainNum.Text = _vipSaleState ? string.Format("{0}{1}", lblRemainNum.Tag.ToString(), _vipSaleState ? VipInfo.remain_num.ToString("0.00") : "") : "";
                    lblRemainNumNt.Text = string.Format("{0}{1}", lblRemainNum.Tag.ToString(), _vipSaleState ? VipInfo.remain_num.ToString("0.00") : "0");
                    lblRemainNumKb.Text = string.Format("{0}{1}", lblRemainNum.Tag.ToString(), _vipSaleState ? VipInfo.remain_num.ToString("0.00") : "");
                    // vip_end_date, vip_start_date and vip_date are nullable; a missing value
                    // shows as blank after the prefix.
                    lblActDate.Text = string.Format("{0}{1}", lblActDate.Tag.ToString(), _vipSaleState ? VipInfo.vip_end_date.HasValue ? VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd") : "" : "");
                    lblMemo.Text = string.Format("{0}{1}", lblMemo.Tag.ToString(), _vipSaleState ? VipInfo.Memo : "");
                    
                    lbVipCDate.Text = string.Format("{0}{1}", lbVipCDate.Tag.ToString(), _vipSaleState ? VipInfo.vip_start_date.HasValue ? VipInfo.vip_start_date.Value.ToString("yyyy-MM-dd") : "" : "");
                    lbLastPayDate.Text = string.Format("{0}{1}", lbLastPayDate.Tag.ToString(), _vipSaleState ? VipInfo.vip_date.HasValue ? VipInfo.vip_date.Value.ToString("yyyy-MM-dd") : "" : "");

                    #region 记录语音播报内容
                    // Unlike the item branch, the Tags are appended with their spaces kept. The
                    // final Replace at the end removes all spaces from the whole message anyway.
                    if (_vipSaleState)
                    {
                        if (!string.IsNullOrEmpty(VipInfo.card_flowno))
                        {
                            sb.AppendFormat(",{0}{1}", lblCardNo.Tag.ToString(), RetailGlobal.IsVipNoInvisible ? "*******" : VipInfo.card_flowno);
                        }
                        if (!string.IsNullOrEmpty(VipInfo.vip_name))
                        {
                            sb.AppendFormat(",{0}{1}", lblCardName.Tag.ToString(), VipInfo.vip_name);
                        }
                        if (!string.IsNullOrEmpty(VipInfo.type_name.ToString().Trim()))
                        {
                            sb.AppendFormat(",{0}{1}", lblCardType.Tag.ToString(), VipInfo.type_name.ToString().Trim());
                        }
                        // Applies the same mobile choice and masking rules as the label above, so
                        // the spoken text matches what is displayed.
                        string strMobile = string.IsNullOrEmpty(VipInfo.mobile) ? VipInfo.vip_tel : RetailGlobal.IsVipMobileProtect ? SIString.HideMobileNum(VipInfo.mobile) : VipInfo.mobile;
                        if (!string.IsNullOrEmpty(strMobile))
                        {
                            sb.AppendFormat(",{0}{1}", lblMobile.Tag.ToString(), strMobile);
                        }
                        string birthday = VipInfo.birthday > SIString.TryDateTime("1901-01-01") ? VipInfo.birthday.ToString("yyyy-MM-dd") : "";
                        if (!string.IsNullOrEmpty(birthday))
                        {
                            sb.AppendFormat(",{0}{1}", lblVipBirthday.Tag.ToString(), birthday);
                        }
                        // Formatting with "0.00" never yields an empty string, so the remain count
                        // is always appended for an active member.
                        string remain_num = VipInfo.remain_num.ToString("0.00");
                        if (!string.IsNullOrEmpty(remain_num))
                        {
                            sb.AppendFormat(",{0}{1}", lblRemainNum.Tag.ToString(), remain_num);
                        }
                        string actDate = VipInfo.vip_end_date != null ? VipInfo.vip_end_date.Value.ToString("yyyy-MM-dd") : "";
                        if (!string.IsNullOrEmpty(actDate))
                        {
                            sb.AppendFormat(",{0}{1}", lblActDate.Tag.ToString(), actDate);
                        }
                        if (!string.IsNullOrEmpty(VipInfo.Memo))
                        {
                            sb.AppendFormat(",{0}{1}", lblMemo.Tag.ToString(), VipInfo.Memo);
                        }
                    }
                    #endregion

                    //2015-11-19 重点提示母婴或者待产妇
                    if (RetailGlobal.TradeVersions == "2" && _vipSaleState)
                    {
                        // The spec record is fetched by card_id on every member refresh. If it
                        // comes back null, the two baby labels keep whatever visibility and text
                        // they already had.
                        WebServicePosInfo.t_rm_vip_info_spec_mombaby MMBabySpec = RetailGlobal.Bll.GetMombabySpecInfo(VipInfo.card_id);
                        if (MMBabySpec != null)
                        {
                            // BabyIsBirth "0" shows pregnancy weeks and "1" shows the baby's age.
                            // Any other value leaves both labels unchanged.
                            if (MMBabySpec.BabyIsBirth == "0") //待产
                            {
                                 // Weeks are counted from a 280-day term, and 280 / 7 = 40,
                                 // matching the "40" used on the due day. Due in 70 days: (280 -
                                 // 70) / 7 = 30 weeks. Ten days past due: 10 / 7 + 40 = 41 weeks.
                                 // All of these use integer division.
                                 int BabyPreBirth = 280;
                                 string AlreadyIsMultYears = "";
                                 bool IsCan = true;
                                 if (MMBabySpec.PreBirthDate != null)//代表开始填写会员母婴状态
                                     {
                                         // Comparing the short-date strings matches any time on
                                         // the same calendar day. This keeps TimeSpan truncation
                                         // from turning a due date later today into 39 weeks.
                                         if (Convert.ToDateTime(MMBabySpec.PreBirthDate).ToShortDateString() == DateTime.Now.ToShortDateString())//预产期就是今天的话
                                         {
                                             AlreadyIsMultYears = "40";
                                         }
                                         else if ((MMBabySpec.PreBirthDate > DateTime.Now))
                                         {
                                             TimeSpan Wheels = Convert.ToDateTime(MMBabySpec.PreBirthDate) - DateTime.Now;
                                             int daysLastDay = BabyPreBirth - Wheels.Days;
                                             AlreadyIsMultYears = (daysLastDay / 7).ToString();
                                         }
                                         else if ((MMBabySpec.PreBirthDate < DateTime.Now))
                                         {
                                             TimeSpan WhellsOrther = DateTime.Now - Convert.ToDateTime(MMBabySpec.PreBirthDate);
                                             int daysLastOrtDay = WhellsOrther.Days;
                                             AlreadyIsMultYears = ((daysLastOrtDay / 7) + 40).ToString();
                                         }

                                     }
                                     else
                                     {
                                         // With no due date, the label later shows only its bare
                                         // prefix text and nothing is added to the message.
                                         IsCan = false;
                                     }
                                         // In the pregnancy case only lbPreBirthDate is shown; the
                                         // baby birthday label is hidden.
                                         lbPreBirthDate.Visible = true;
                                         lbBabyBirthday.Visible = false;
                                 if (IsCan)
                                     {
                                         // The due date is written with an unpadded year and
                                         // two-digit month and day, followed by the computed week
                                         // count, and this text is added to the message.
                                         lbPreBirthDate.Text = string.Format("预产期:{0}(已怀孕{1}周)", (Convert.ToDateTime(MMBabySpec.PreBirthDate).Year.ToString() + "-" + Convert.ToDateTime(MMBabySpec.PreBirthDate).Month.ToString("00") + "-" + Convert.ToDateTime(MMBabySpec.PreBirthDate).Day.ToString("00")), AlreadyIsMultYears);
                                         sb.AppendFormat(",{0}", lbPreBirthDate.Text);
                                     }
                                 else
                                     {
                                         lbPreBirthDate.Text = "预产期：";
                                     }
                            }
                            else if (MMBabySpec.BabyIsBirth == "1")//已生
                            {
                                string Wheels = "";
                                bool IsCan = true;
                                if (MMBabySpec.BabyBirthday != null)
                                    {
                                        // Age in months is whole days since the birthday divided
                                        // by 30, truncated. For example, 400 days gives 13 months.
                                        TimeSpan WheelsB = DateTime.Now - Convert.ToDateTime(MMBabySpec.BabyBirthday);
                                        int WheelsBad = WheelsB.Days;
                                        Wheels = ((WheelsBad / 30)).ToString();
                                    }
                                    else
                                    {
                                        IsCan = false;
                           }
                                          lbPreBirthDate.Visible = true;
                                          lbBabyBirthday.Visible = true;

                                if (IsCan)
                                     {
                                         #region 修改会员宝贝月龄
                                         // At 36 months or more the age is shown in whole years
                                         // (40 months / 12 = 3). Below that it is shown in months.
                                         if (Convert.ToInt32(Wheels) >= 36)
                                         {
                                             lbBabyBirthday.Text = string.Format("宝宝生日:{0}({1}岁)", Convert.ToDateTime(MMBabySpec.BabyBirthday).Month.ToString("00") + "月" + Convert.ToDateTime(MMBabySpec.BabyBirthday).Day.ToString("00") + "日", (Convert.ToInt32(Wheels) / 12).ToString());
                                         }
                                         else
                                         {
                                             lbBabyBirthday.Text = string.Format("宝宝生日:{0}({1}个月)", Convert.ToDateTime(MMBabySpec.BabyBirthday).Month.ToString("00") + "月" + Convert.ToDateTime(MMBabySpec.BabyBirthday).Day.ToString("00") + "日", Wheels);
                                         }
                                         #endregion

                                         // In this case lbPreBirthDate is reused to show the
                                         // baby's name instead of a due date.
                                         lbPreBirthDate.Text = string.Format("宝宝姓名:{0}", MMBabySpec.BabyName.ToString().Trim());
                                         // The birthday text is appended first, then the name
                                         // text.
                                         sb.AppendFormat(",{0},{1}", lbBabyBirthday.Text, lbPreBirthDate.Text);
                                     }
                                     else
                                     {
                                         // With no birthday on record, the birthday label keeps
                                         // only its prefix and only the name is appended.
                                         lbBabyBirthday.Text = "宝宝生日:";
                                         lbPreBirthDate.Text = string.Format("宝宝姓名:{0}", MMBabySpec.BabyName.ToString().Trim());
                                         sb.AppendFormat(",{0}", lbPreBirthDate.Text);
                                     }
                            }
                        }
                    }
                    else
                    {
                        // When the trade version is not "2" or no member is active, both baby
                        // labels are hidden.
                        lbPreBirthDate.Visible = false;
                        lbBabyBirthday.Visible = false;
                    }

                    #endregion
                }

                // sb always starts with a comma when it has content. Substring(1) drops that
                // comma, so ",A1,B2" becomes "A1,B2", and all spaces are removed before display.
                if (sb.Length > 0 && sb.ToString().Substring(1).Length > 0)
                {
                    ShowMessage(sb.ToString().Substring(1).Replace(" ", ""));
                }

            }

            // Tab styling runs on every call, even when isValueChage is false. The active tab's
            // button gets _btnColor with white text; the other gets a fixed pale colour with
            // _bColor text and a green back colour. The matching panel is shown and the other is
            // hidden.
            if (msgType == "VIP")
            {
                plvip.Visible = true;
                plMsg.Visible = false;
                btnVip.BaseColor = _btnColor;
                btnVip.SelfForeColor = Color.FromArgb(255, 255, 255);
                btnItem.BaseColor = Color.FromArgb(185, 207, 197);
                btnItem.SelfForeColor = _bColor;
                btnItem.BackColor = Color.Green;
            }
            else
            {
                btnItem.BaseColor = _btnColor;
                btnItem.SelfForeColor = Color.FromArgb(255, 255, 255);
                btnVip.BaseColor = Color.FromArgb(185, 207, 197);
                btnVip.SelfForeColor = _bColor;
                btnVip.BackColor = Color.Green;

                plvip.Visible = false;
                plMsg.Visible = true;
            }
            // Remembers which tab was shown last.
            _preMsgType = msgType;
        }

        /// <summary>
        /// Runs when the selected sale line changes. It refreshes the item tab, pushes sale data to
        /// the second screen in double-screen mode, and then calls itemMessage.
        /// </summary>
        private void _bindingSaleFlow_PositionChanged(object sender, EventArgs e)
        {
            // Mono fires it at position -1 on a filled list while a new DataSource is being set; the move to row 0 follows
            if (bindingSaleFlow.Position < 0 && bindingSaleFlow.Count > 0)
                return;
            // This forces the info area onto the item tab, whichever tab was open before.
            DisplayMsg("ITEM", true);
            if (RetailGlobal.IsDoubleModule)
            {
                string curVipId = string.Empty;
                if (_vipSaleState && _vipInfo != null)
                {
                    curVipId = _vipInfo.card_id;
                }
                #region 双屏显示
                if (RetailGlobal.IsDoubleModule)
                {
                    // SendSellDataToViceOrEndSell runs only when double-screen mode is on.
                    SendSellDataToViceOrEndSell();
                }
                #endregion
            }
            // itemMessage is skipped only when the sale way is Sale and IsReturnBySheet is set at
            // the same time.
            if (CurSaleWay != PosSaleWay.Sale || !IsReturnBySheet)
            {
                itemMessage();
            }
        }

        /// <summary> 会员 </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbVipName_TextChanged(object sender, EventArgs e)
        {
            // Any change to the member name switches the info area to the member tab. The plus
            // sign is then placed just after the rendered name: for a label at X 100 with text 60
            // pixels wide, it goes to X 160.
            DisplayMsg("VIP", true);
            SizeF _size = TextRenderer.MeasureText(lbVipName.Text, lbVipName.Font);
            vipPlusSign.Location = new Point(lbVipName.Location.X + (int)_size.Width, lbVipName.Location.Y);
        }

        /// <summary>
        /// Rebuilds both the function list box and the grid of function buttons in plOtherFunc from
        /// a fresh GetOtherFuncList result.
        /// </summary>
        private void ResetOtherFunc()
        {
            List<string> lstFunc = GetOtherFuncList();

            // The count is taken here because the loop below empties lstFunc as it creates
            // buttons.
            othercout = lstFunc.Count;

            // The list box receives the entries in list order, while the button grid below fills
            // in reverse order.
            lbxFunc.Items.Clear();
            lbxFunc.Items.AddRange(lstFunc.ToArray());

            // Rows are the ceiling of count / 7. With 45 functions, 45 / 7 = 6 and 6 * 7 = 42 <
            // 45, giving 7 rows and 49 buttons, of which the last 4 are blank.
            int maxSqlitCol = 7;
            int row = lstFunc.Count / maxSqlitCol;

            if (row * maxSqlitCol < lstFunc.Count)
            {
                row++;
            }

            // Every button takes btnFastOther's height and its width minus 20 pixels.
            int objHeight = btnFastOther.Height;
            int objWith = btnFastOther.Width - 20;//2015/8/18去滚动条

            plOtherFunc.BackColor = tblBottom.BackColor;
            // Existing buttons are removed before the new grid is added.
            plOtherFunc.Controls.Clear();

            for (int j = 0; j < row; j++)
            {
                for (int i = 0; i < maxSqlitCol; i++)
                {
                    ButtonForPos pb = new ButtonForPos(255, 255, 255);
                    pb.BackColor = Color.Transparent;
                    pb.BaseColor = btnFastOther.BackColor;
                    pb.DisplayStyle = DisplayStyle.Func;
                    pb.MyForeColor = Color.FromArgb(8, 156, 144);
                    pb.IsGrass = false;
                    pb.TabStop = false;
                    pb.RoundStyle = RoundStyle.None;
                    // Each button takes the last remaining entry and then removes it. The top-left
                    // button therefore gets the last function in the list, and the grid runs in
                    // reverse list order.
                    if (lstFunc.Count > 0)
                    {
                        //按照分辨率来显示按钮功能
                        string funcName = lstFunc[lstFunc.Count - 1];
                        // On screens narrower than 1024 pixels, names of four or more characters
                        // are split: the first two characters go to the upper text and the next
                        // two to the main text. Any characters after the fourth, including a
                        // shortcut suffix, are not shown.
                        if (Screen.PrimaryScreen.Bounds.Width < 1024 && funcName.Length >= 4)
                        {
                            pb.MyUpText = funcName.Substring(0, 2);
                            pb.MyText = funcName.Substring(2, 2);
                        }
                        else
                        {
                            pb.MyText = lstFunc[lstFunc.Count - 1];
                            pb.MyUpText = string.Empty;
                        }

                        // Tag keeps the full entry text, including any shortcut suffix, while the
                        // visible text may be cut.
                        pb.Tag = lstFunc[lstFunc.Count - 1];

                        pb.Visible = true;
                        pb.Click += new EventHandler(ListFunc_Click);
                        lstFunc.RemoveAt(lstFunc.Count - 1);
                    }
                    else
                    {
                        // Padding buttons are visible but have no text and no click handler.
                        pb.Visible = true;
                    }

                    pb.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                    pb.Size = new Size(objWith, objHeight);
                    // Buttons are placed edge to edge at column * width and row * height, with no
                    // spacing.
                    pb.Location = new Point(i * objWith, j * objHeight);
                    plOtherFunc.Controls.Add(pb);
                }
            }
            // The panel is sized to fit exactly 7 columns by the number of rows.
            plOtherFunc.Height = objHeight * row;
            plOtherFunc.Width = objWith * maxSqlitCol; //2015/8/18去滚动条

            // The panel is aligned with btnFastGdj horizontally, and its bottom edge sits on top
            // of tblBottom, measured from the primary screen's height.
            plOtherFunc.Location = new Point(btnFastGdj.Location.X, Screen.PrimaryScreen.Bounds.Height - tblBottom.Height - plOtherFunc.Height);
           
        }
        /// <summary>
        /// Builds the function names in a fixed order. Fixed and setting-gated names come first,
        /// then names taken by DIY keys are removed, then shortcut-key suffixes are appended on
        /// tall screens, then a few unsuffixed names are added, and finally entries whose show flag
        /// is "0" are dropped.
        /// </summary>
        public List<string> GetOtherFuncList()
        {
            List<string> lstFunc = new List<string>();


            // The entries gated by global flags only appear when the flag is set. The order they
            // are added in is reversed in the button grid.
            if (RetailGlobal.IsGaltevo_vip)
            {
                lstFunc.Add("绿地会员");
            }
            //线上积分订单
            lstFunc.Add("线上积分订单");
            //订金返还
            lstFunc.Add("订金返还");
            //订金查询
            lstFunc.Add("订金查询");
            //订金收取
            lstFunc.Add("订金收取");
            //商品促销信息
            lstFunc.Add("商品促销查询");
            //扫码购物单
            lstFunc.Add("扫码购订单");
            //屏蔽打印支付签单开票
            lstFunc.Add("屏蔽打印");
            if (RetailGlobal.Jstaxs_taxticket)
            {
                lstFunc.Add("发票信息");
            }
            if (RetailGlobal.IsVelrevia_vip)
            {
                lstFunc.Add("好友邦会员");
            }
            //增值服务
            lstFunc.Add("增值服务");

            //租借服务
            lstFunc.Add("租借服务");

            if (RetailGlobal.TradeVersions == "8")
            {
                lstFunc.Add("接待");
                lstFunc.Add("接待记录");
            }

            //核销
            lstFunc.Add("核销");

            //预售单
            lstFunc.Add("预售单");

            //券包销售
            lstFunc.Add("券包销售");
            //外卖单
            lstFunc.Add("外卖单");
            //母婴充次充值
            lstFunc.Add("计次充值");
            //母婴充次消费
            lstFunc.Add("计次消费");
            //母婴会员套项充值
            lstFunc.Add("套餐充值");
            // 2016-09-02 增加助记码显示
            lstFunc.Add("助记码");
            lstFunc.Add("会员查询");
            lstFunc.Add("商品查询");
            // 2016-07-20 增加交易查询功能
            lstFunc.Add("交易查询");
            // 2016-09-09 增加收银对账功能
            lstFunc.Add("收银对账");
            lstFunc.Add("库存查询");
            //项目储值
            lstFunc.Add("项目储值");
            lstFunc.Add("更改仓库");
            lstFunc.Add("更改密码");
            lstFunc.Add("非交易");
            lstFunc.Add("蛋糕取货");
            lstFunc.Add("蛋糕订货");
            //挂帐回款
            lstFunc.Add("挂账回款");
            lstFunc.Add("寄存");
            lstFunc.Add("取货");
            lstFunc.Add("退货");
            lstFunc.Add("换货");

            lstFunc.Add("赠送");

            // 外送配置
            RetailGlobal.IsCustSend = Gfunc.GetDicValue(RetailGlobal.SaleParm, "cust_send", "0") == "1";
            if (RetailGlobal.IsCustSend)
            {
                lstFunc.Add("外送");
            }
            
            // The system parameter is trimmed before comparison, so surrounding spaces around "1"
            // still count.
            if (RetailGlobal.Bll.GetSysParm("cashier_rec_data").Trim() == "1")
            {
                lstFunc.Add("数据恢复");
            }
            lstFunc.Add("日志查询");
            //取重
            lstFunc.Add("取重");
            lstFunc.Add("要货单");
            lstFunc.Add("缴款单");
            lstFunc.Add("微订单");
            lstFunc.Add("一键登录");
            lstFunc.Add("商品领取");
            lstFunc.Add("赠品领取");
            lstFunc.Add("套餐换项");
            lstFunc.Add("重启服务");
            lstFunc.Add("数据下载");
            lstFunc.Add("开钱箱");
            //会员交易
            lstFunc.Add("会员交易");
            lstFunc.Add("批次修改");
            lstFunc.Add("领用券");
            lstFunc.Add("折扣券");
            lstFunc.Add("电子秤");

            #region 科智的功能菜单
            // KzMemberFactory.KezhiInitMenu receives the list itself and may change it in place.
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                KzMemberFactory.KezhiInitMenu(lstFunc);
            }
            #endregion
            #region 清零，去皮功能
            // Any non-zero balance setting adds the zero and tare entries. The Contains checks
            // keep them from appearing twice, whether they came from this path, the scale-API path
            // below or the call above.
            int balFunc=(int)Commen.BalanceFatory.Balance;
            if (balFunc != 0)
            {
                if (!lstFunc.Contains("清零"))
                {
                    lstFunc.Add("清零");
                }
                if (!lstFunc.Contains("去皮"))
                {
                    lstFunc.Add("去皮");
                }
            }

            //解决在称无需注册的情况下，快捷功能键不显示的问题，在客户端直接设定
            if (RetailGlobal.IsUseScaleAPI)
            {
                if (!lstFunc.Contains("清零"))
                {
                    lstFunc.Add("清零");
                }
                if (!lstFunc.Contains("去皮"))
                {
                    lstFunc.Add("去皮");
                }
            }
            #endregion
            //调价单
            if (RetailGlobal.IsChangeSalePrice)
            {
                lstFunc.Add("调价单");
            }
            //总公司调货
            if (RetailGlobal.IsTakeGoods)
            {
                lstFunc.Add("调货单");
            }

            // When the DIY key table has rows, eight core entries are added first, and then each
            // DIY func_name, with spaces removed, is taken out of the list. List.Remove drops only
            // the first matching entry, so a name set up as a DIY key disappears from this list
            // once.
            DataTable dtDIY = RetailGlobal.Bll.GetFuncKeysDiyDt();

            if (dtDIY.Rows.Count > 0)      //如果有DIY，则方法永远都会存在（不存在XML中）
            {
                lstFunc.Add("数量");
                lstFunc.Add("删除");
                lstFunc.Add("单价");
                lstFunc.Add("折扣");
                lstFunc.Add("挂单");
                lstFunc.Add("会员");
                lstFunc.Add("营业员");
                lstFunc.Add("做法");
                for (int i = 0; i < dtDIY.Rows.Count; i++)
                {
                    //去除空格
                    lstFunc.Remove(SIString.TryStr(dtDIY.Rows[i]["func_name"].ToString().Replace(" ", "")));

                }
            }

            //分辨率高度大于600时，按钮上显示按键名称及快捷键
            if (Screen.PrimaryScreen.Bounds.Height > 600)
            {
                // On screens taller than 600 pixels, each entry gets " " plus its pos_key from the
                // key table. For example, an entry with pos_key "F8" becomes "<name> F8". A key
                // containing "&&" is not added, and an entry with no row still gets the trailing
                // space.
                DataTable dt = RetailGlobal.Bll.GetFuncKeysDt();

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < lstFunc.Count; i++)
                    {
                        DataTable dtTemp = new DataView(dt.Copy(), "func_name='" + lstFunc[i] + "'", "", DataViewRowState.CurrentRows).ToTable();

                        //如果已经带有快捷键，则不加；
                        lstFunc[i] = lstFunc[i] + " " + (dtTemp.Rows.Count > 0 ? (dtTemp.Rows[0]["pos_key"].ToString().Trim().Contains("&&") ? "" : dtTemp.Rows[0]["pos_key"].ToString().Trim()) : "");
                    }
                }
            }

            // These entries are added after the suffix step, so they never carry a shortcut key.
            lstFunc.Add("回到桌面");
            lstFunc.Add("恢复商品售价");


            // 判断是否需要显示银联按钮
            if (RetailGlobal.Bll.GetSysParm("union_pay") == "1" && Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
            {
                lstFunc.Add("银联卡");
            }

            lstFunc.Add("屏幕保护");
            //电信商户支付翼支付
            if (RetailGlobal.syz_yzf)
            {
                lstFunc.Add("电信商户翼支付");
            }
            // Matching is done on the full entry text, including any shortcut suffix added above.
            DataTable dtQuickFunc = RetailGlobal.Bll.GetOtherFuncKey();

            for (int i = 0; i < lstFunc.Count; i++)
            {
                DataRow[] dr = dtQuickFunc.Select("fun_name='" + lstFunc[i] + "'");
                if (dr.Length > 0 && dr[0]["is_show"].ToString() == "0")
                {
                    // Stepping i back after RemoveAt keeps the element that shifted into this slot
                    // from being skipped.
                    lstFunc.RemoveAt(i);
                    i--;
                }
            }
            return lstFunc;
        }
        #endregion
        /// <summary>
        /// 标题绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void plSaleTitle_Paint(object sender, PaintEventArgs e)
        {
            //设置表头对齐方式
            StringFormat StringFormatA = new StringFormat();
            // Header text is centred both horizontally and vertically within each column.
            StringFormatA.Alignment = StringAlignment.Center;
            StringFormatA.LineAlignment = StringAlignment.Center;
            Rectangle rect = new Rectangle(0, 0, plSaleTitle.Width, plSaleTitle.Height);

            using (SolidBrush brush = new SolidBrush(_gridHeadColor))
            {
                // The whole header area is filled with _gridHeadColor before the column titles are
                // drawn.
                e.Graphics.FillRectangle(brush, rect);
             }
 
            using (Pen p = new Pen(_lineColor))
            {
            }
            // Column titles are drawn in black.
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 0, 0)))
            {

                #region 绘制标题
                //绘制新的表格
                if (tblNum.Visible)
                {
                    List<PaintModel> PRL = new List<PaintModel>();

                    PRL.Add(new PaintModel() { Text = "序号", Value = 50, Font = _newGridNameFont, FontBrush = brush, IsTop = false,IsPecent=false, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "品名", Value = 0.35f, Font = _newGridNameFont, FontBrush = brush, IsTop = false,IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "数量", Value = 0.15f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "原价", Value = 0.15f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "价格", Value = 0.15f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "小计", Value = 0.20f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    // PaintFunc.RePaint lays out and draws the titles inside rect from the models.
                    PaintFunc.RePaint(e.Graphics, rect, PRL);

                    using (Pen bb = new Pen(_lineColor))
                    {
                    }

                    // 0.50 is the sum of the 品名 and 数量 shares, so the quantity label's right edge
                    // lands near the end of the quantity column. With a width of 850: 50 + 800 *
                    // 0.50 = 450, and the label's right edge sits at 452.
                    lbSaleTotalQty.Location = new Point((int)(50 + (rect.Width - 50) * 0.50) - lbSaleTotalQty.Width + 2, lbSaleTotalQty.Location.Y);
                    // The amount label is right-aligned to the header's right edge, plus 2 pixels.
                    lbSaleTotalAmt.Location = new Point(rect.Width - lbSaleTotalAmt.Width + 2, lbSaleTotalQty.Location.Y);
                }
                else
                {
                    List<PaintModel> PRL = new List<PaintModel>();

                    PRL.Add(new PaintModel() { Text = "序号", Value = 50, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = false, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "品名", Value = 0.38f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "数量", Value = 0.17f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "价格", Value = 0.22f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PRL.Add(new PaintModel() { Text = "小计", Value = 0.23f, Font = _newGridNameFont, FontBrush = brush, IsTop = false, IsPecent = true, SF = StringFormatA });
                    PaintFunc.RePaint(e.Graphics, rect, PRL);

                    using (Pen bb = new Pen(_lineColor))
                    {
                    }

                    // In the five-column layout, 0.55 is 0.38 + 0.17, which places the quantity
                    // label at the end of its column, shifted by a 12-pixel offset instead of 2.
                    lbSaleTotalQty.Location = new Point((int)(50 + (rect.Width - 50) * 0.55) - lbSaleTotalQty.Width + 12, lbSaleTotalQty.Location.Y);
                    lbSaleTotalAmt.Location = new Point(rect.Width - lbSaleTotalAmt.Width + 2, lbSaleTotalQty.Location.Y);
                }
                #endregion 绘制标题
            }

        }
    }
}
