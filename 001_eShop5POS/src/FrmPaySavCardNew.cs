/*
 * Resolves a typed or swiped card into one stored-value member record for the payment form, and
 * hands payment off to PayCard. GetCardId reads the card box and checks the server connection. It
 * then asks the server for matching cards and narrows the rows by saving_flag and card_status. No
 * match, one match, or several (settled through an FrmVipSelect dialog) each take their own
 * branch, and each branch repeats the stored-value, validity-date and branch checks before
 * SetVipInfo fills the form. Most rejections show a message and call CleanDisplay, and exceptions
 * are logged and shown. Pay chooses the card number from SavCardId or the card box, may prefill
 * the password box, then calls PayCard.
 */
namespace eShop5POS
{
    using eShop5POS.Commen;
    using EVMETOR.MODEL;
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class FrmPaySavCardNew : FrmBase
    {
        /// <summary>
        /// Works only from what is already in tbxCardNo and returns nothing. Every outcome is a
        /// side effect on the form: SetVipInfo on success, or a message plus CleanDisplay on
        /// rejection.
        /// </summary>
        private void GetCardId()
        {
            // isInit is cleared before anything else, so it is false even on the early
            // connection-failure exit.
            this.isInit = false;
            string text = string.Empty;
            text = this.tbxCardNo.Text.Trim();
            // The connection test comes first so no card query runs while the server is
            // unreachable. That exit only shows a message and leaves the display and card box
            // untouched.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
            }
            else
            {
                try
                {
                    // The entered text is replaced by CommonMethod.GetCardNo's result, and a blank
                    // result stops here before any server query.
                    text = CommonMethod.GetCardNo(text);
                    if (text.Trim() == "")
                    {
                        MessageBox.Show(Language.GetString("#0362").ToString(), RetailGlobal.AppTitle);
                        this.CleanDisplay();
                        return;
                    }
                    DataTable table = null;
                    // The result is adopted only when it is non-null and has at least one row.
                    // Otherwise table stays null, which leads to the final else branch and its
                    // not-found message.
                    DataTable singleAllVipCardOther = RetailGlobal.ServerBll.GetSingleAllVipCardOther(text, 2, "", true);
                    if ((singleAllVipCardOther != null) && (singleAllVipCardOther.Rows.Count > 0))
                    {
                        table = singleAllVipCardOther;
                        // With several cards, only rows whose saving_flag is '1' are kept. table
                        // and singleAllVipCardOther are the same object, and Select returns a
                        // separate array, so rows can be removed while looping. If every row goes,
                        // table is left empty and ends up at the not-found message.
                        if (singleAllVipCardOther.Rows.Count > 1)
                        {
                            foreach (DataRow row in singleAllVipCardOther.Select("saving_flag <> '1'"))
                            {
                                table.Rows.Remove(row);
                            }
                        }
                    }
                    // More than one stored-value card remains, so only status '0' rows are kept.
                    // The code then branches on how many are left: none, exactly one, or several
                    // that need the operator to choose.
                    if ((table != null) && (table.Rows.Count > 1))
                    {
                        foreach (DataRow row2 in table.Select("card_status <> '0'"))
                        {
                            table.Rows.Remove(row2);
                        }
                        if (table.Rows.Count <= 0)
                        {
                            string str2 = string.Format(Language.GetString("#0115"), "非正常");
                            MessageBox.Show(str2.ToString(), RetailGlobal.AppTitle);
                            this.CleanDisplay();
                        }
                        else if (table.Rows.Count == 1)
                        {
                            DataTable dataTableStructure;
                            t_rm_vip_info vipInfo;
                            // The resolved card number is written back to the box, so the display
                            // shows the matched card rather than what was typed.
                            string cardNo = table.Rows[0]["card_no"].ToString();
                            this.tbxCardNo.Text = cardNo;
                            string text2 = SIString.TryStr(table.Rows[0]["saving_flag"]).Trim();
                            if (text2 == "0")
                            {
                                MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                                this.CleanDisplay();
                            }
                            else
                            {
                                // A one-row clone is built so GetVipInfoByRow sees only the chosen
                                // card.
                                dataTableStructure = table.Clone();
                                DataRow[] rowArray4 = table.Select("card_no='" + cardNo + "'");
                                dataTableStructure.ImportRow(rowArray4[0]);
                                // Validity is tested only when both dates are present; if either
                                // is empty the check is skipped. Days counts whole days from
                                // RetailGlobal.DefDateTime and truncates toward zero. An end date
                                // 10 days earlier gives -10 and rejects, and a start date 3 days
                                // later gives 3 and rejects. An end date only 12 hours earlier
                                // gives 0 and still passes.
                                if (!(string.IsNullOrEmpty(dataTableStructure.Rows[0]["sav_start_date"].ToString()) || string.IsNullOrEmpty(dataTableStructure.Rows[0]["sav_end_date"].ToString())))
                                {
                                    double num2 = (Convert.ToDateTime(dataTableStructure.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days;
                                    double num3 = (Convert.ToDateTime(dataTableStructure.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days;
                                    if ((num2 < 0) || (num3 > 0))
                                    {
                                        MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                vipInfo = CommonMethod.GetVipInfoByRow(cardNo, dataTableStructure, true, true);
                                // The card passes when its branch is the own branch or "0000". For
                                // any other branch, PromptSave "1" warns but continues, "2" blocks
                                // payment and clears the display, and any other value lets the
                                // card through silently.
                                if ((vipInfo.branch_no != RetailGlobal.BranchNo) && (vipInfo.branch_no != "0000"))
                                {
                                    if (RetailGlobal.PromptSave == "1")
                                    {
                                        MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                                    }
                                    else if (RetailGlobal.PromptSave == "2")
                                    {
                                        MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                this.SetVipInfo(vipInfo);
                            }
                        }
                        else
                        {
                            DataTable table2;
                            // Several valid cards remain, so the operator picks one in
                            // FrmVipSelect. The returned number is matched against card_id in the
                            // filtered table, and then the same stored-value, date and branch
                            // checks as the single-card path run.
                            FrmVipSelect select = new FrmVipSelect(table, false);
                            DialogResult result = select.ShowDialog();
                            if (result == DialogResult.OK)
                            {
                                t_rm_vip_info info4;
                                string str6 = select.CardNo;
                                this.tbxCardNo.Text = str6;
                                table2 = table.Clone();
                                DataRow[] rowArray5 = table.Select("card_id='" + str6 + "'");
                                table2.ImportRow(rowArray5[0]);
                                string str7 = SIString.TryStr(table2.Rows[0]["saving_flag"]).Trim();
                                if (str7 == "0")
                                {
                                    MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                                    this.CleanDisplay();
                                    return;
                                }
                                if (!(string.IsNullOrEmpty(table2.Rows[0]["sav_start_date"].ToString()) || string.IsNullOrEmpty(table2.Rows[0]["sav_end_date"].ToString())))
                                {
                                    double num4 = (Convert.ToDateTime(table2.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days;
                                    double num5 = (Convert.ToDateTime(table2.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days;
                                    if ((num4 < 0) || (num5 > 0))
                                    {
                                        MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                info4 = CommonMethod.GetVipInfoByRow(str6, table2, true, true);
                                if ((info4.branch_no != RetailGlobal.BranchNo) && (info4.branch_no != "0000"))
                                {
                                    if (RetailGlobal.PromptSave == "1")
                                    {
                                        MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                                    }
                                    else if (RetailGlobal.PromptSave == "2")
                                    {
                                        MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                this.SetVipInfo(info4);
                            }
                            else
                            {
                                // Cancelling the picker only empties the card box; the rest of the
                                // display is not cleared.
                                this.tbxCardNo.Text = "";
                            }
                        }
                    }
                    else
                    {
                        t_rm_vip_info info2;
                        decimal num6;
                        string str3;
                        // Reached when table is null, when the saving_flag filter removed every
                        // row, or when exactly one row came back. Only the last case has a row to
                        // check.
                        if ((table != null) && (table.Rows.Count > 0))
                        {
                            str3 = SIString.TryStr(table.Rows[0]["saving_flag"]).Trim();
                            if (str3 == "0")
                            {
                                MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                                this.CleanDisplay();
                            }
                            else
                            {
                                if (!(string.IsNullOrEmpty(table.Rows[0]["sav_start_date"].ToString()) || string.IsNullOrEmpty(table.Rows[0]["sav_end_date"].ToString())))
                                {
                                    double num7 = (Convert.ToDateTime(table.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days;
                                    double num8 = (Convert.ToDateTime(table.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days;
                                    if ((num7 < 0) || (num8 > 0))
                                    {
                                        MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                        this.CleanDisplay();
                                        return;
                                    }
                                }
                                // Unlike the multi-card path, status is checked here rather than
                                // filtered out. card_id replaces the entered number for the member
                                // lookup. A blank use_num turns into an empty string that
                                // Convert.ToDecimal cannot parse, so the exception goes to the
                                // catch below.
                                string status = table.Rows[0]["card_status"].ToString();
                                text = table.Rows[0]["card_id"].ToString();
                                num6 = Convert.ToDecimal(table.Rows[0]["use_num"].ToString());
                                // The card passes only with status "0" and a use_num above zero.
                                // On failure the label starts as the generic one, and status "2",
                                // "3" or "4" swaps in a specific label. Status "0" with use_num at
                                // or below zero gets the usage label. For example, status "0" with
                                // use_num 0 gets the usage label, while status "5" keeps the
                                // generic one. The label is then formatted into message #0115.
                                if (!status.Equals("0") || (num6 <= 0M))
                                {
                                    str3 = "无效";
                                    string str4 = status;
                                    if (str4 != null)
                                    {
                                        if (!(str4 == "1"))
                                        {
                                            if (str4 == "2")
                                            {
                                                str3 = "挂失";
                                            }
                                            else if (str4 == "3")
                                            {
                                                str3 = "作废";
                                            }
                                            else if (str4 == "4")
                                            {
                                                str3 = "黑名单";
                                            }
                                        }
                                        else
                                        {
                                            str3 = "无效";
                                        }
                                    }
                                    if (status.Equals("0") && (num6 <= 0M))
                                    {
                                        str3 = "超过使用次数";
                                    }
                                    str3 = string.Format(Language.GetString("#0115"), str3);
                                    MessageBox.Show(str3.ToString(), RetailGlobal.AppTitle);
                                    this.CleanDisplay();
                                }
                                else
                                {
                                    info2 = CommonMethod.GetVipInfoByRow(text, table, true, true);
                                    if ((info2.branch_no != RetailGlobal.BranchNo) && (info2.branch_no != "0000"))
                                    {
                                        if (RetailGlobal.PromptSave == "1")
                                        {
                                            MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                                        }
                                        else if (RetailGlobal.PromptSave == "2")
                                        {
                                            MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                                            this.CleanDisplay();
                                            return;
                                        }
                                    }
                                    this.SetVipInfo(info2);
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(Language.GetString("#0353").ToString(), RetailGlobal.AppTitle);
                            this.CleanDisplay();
                        }
                    }
                }
                catch (Exception exception)
                {
                    RetailGlobal.Bll.WriteErrorLog("结帐刷会员发生异常：" + exception.ToString());
                    MessageBox.Show(exception.Message, RetailGlobal.AppTitle);
                    this.CleanDisplay();
                }
            }
        }

        /// <summary>
        /// The card number comes from the box unless SavCardId holds a non-empty value, which takes
        /// precedence. When a number is known, the member is fetched with GetVipInfo and the
        /// password box may be filled from card_pass. PayCard runs in every case, including an
        /// empty number or a null lookup result.
        /// </summary>
        public void Pay()
        {
            string cardNo = this.tbxCardNo.Text;
            if ((this.SavCardId != null) && (this._savCardId != ""))
            {
                cardNo = this.SavCardId;
            }
            if (!string.IsNullOrEmpty(cardNo))
            {
                t_rm_vip_info info = CommonMethod.GetVipInfo(cardNo, 2, "");
                if (info != null && string.IsNullOrEmpty(info.card_pass))
                {
                    this.tbxPass.Text = info.card_pass;
                }
            }
            this.PayCard();
        }
    }
}
