/*
 * Looks up a stored-value card from the text typed or swiped into tbxCardNo and, if the card
 * passes every check, hands its member record to SetVipInfo. GetCardId normalizes the number,
 * queries the server, narrows the returned rows, and then checks the saving flag, the saving date
 * window, the status and use count, and the branch. Each rejection shows a message box, and most
 * of them also call CleanDisplay. When several cards match, GetCardId writes the chosen card
 * number back into tbxCardNo, and Pay later reads that box. Pay picks the card id, may fill the
 * password box, and then hands off to PayCard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.Commen;
using Evmetor.Payments;
using EVMETOR.Balance;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    public partial class FrmPaySavCard : FrmBase
    {
        private void GetCardId()
        {
            this.isInit = false;
            string cardNo = string.Empty;
            cardNo = this.tbxCardNo.Text.Trim();

            // The connection check comes before any lookup. On failure the method returns without
            // calling CleanDisplay, so whatever is on screen stays there.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            try
            {
                // CommonMethod.GetCardNo turns the raw input into a lookup number. An empty result
                // is treated as an unreadable card.
                cardNo = CommonMethod.GetCardNo(cardNo);
                if (cardNo.Trim() == "")
                {
                    MessageBox.Show(Language.GetString("#0362").ToString(), RetailGlobal.AppTitle); ;
                    CleanDisplay();
                    return;
                }

                DataTable dtvipinfo = null;
                // dtvipinfo and dtTempVipInfo point to the same table, so the row removals below
                // change the table the server call returned.
                DataTable dtTempVipInfo = RetailGlobal.ServerBll.GetSingleAllVipCardOther(cardNo, 2, "", true);

                if (dtTempVipInfo != null && dtTempVipInfo.Rows.Count > 0)
                {
                    dtvipinfo = dtTempVipInfo;
                    // The saving_flag filter runs only when there are several matches. A single
                    // match is kept here even if it lacks the flag, and the savFlag check further
                    // down rejects it instead.
                    if (dtTempVipInfo.Rows.Count > 1)
                    {
                        DataRow[] drs = dtTempVipInfo.Select("saving_flag <> '1'");
                        foreach (DataRow dr in drs)
                        {
                            dtvipinfo.Rows.Remove(dr);
                        }
                    }
                }
                // Several rows can still remain after the saving filter. If exactly one remains,
                // control skips this block and goes to the single-row branch below, which also
                // checks use_num. This block filters on card_status only.
                if (dtvipinfo != null && dtvipinfo.Rows.Count > 1)
                {
                    string cardId = "";
                    DataRow[] drarr = dtvipinfo.Select("card_status <> '0'");
                    foreach (DataRow dr in drarr)
                    {
                        dtvipinfo.Rows.Remove(dr);
                    }
                    // If no row has status '0', the message is built from resource #0115 with a
                    // status word filled in.
                    if (dtvipinfo.Rows.Count <= 0)
                    {
                        string strMessage = string.Format(Language.GetString("#0115"), "非正常");
                        MessageBox.Show(strMessage.ToString(), RetailGlobal.AppTitle);
                        CleanDisplay();
                        return;
                    }
                    else if (dtvipinfo.Rows.Count == 1)
                    {
                        // In this branch the number is taken from the card_no column and the row
                        // is looked up by card_no. The dialog branch below looks it up by card_id
                        // instead.
                        cardId = dtvipinfo.Rows[0]["card_no"].ToString();
                        tbxCardNo.Text = cardId;

                        // Clone copies only the schema. ImportRow then copies the one matching row
                        // into it, so GetVipInfoByRow receives a table with a single row.
                        DataTable dt = dtvipinfo.Clone();
                        DataRow[] foundRows1 = dtvipinfo.Select("card_no='" + cardId + "'");//作用：例如传卡号，获取卡的详细行

                        dt.ImportRow(foundRows1[0]);

                        string savFlag = SIString.TryStr(dt.Rows[0]["saving_flag"]).Trim();
                        if (savFlag == "0")
                        {
                            MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }

                        // The window is checked only when both dates are present; if either is
                        // empty, the card is accepted. TimeSpan.Days truncates toward zero. For
                        // example, an end date 23 hours before RetailGlobal.DefDateTime gives Days
                        // = 0, which is not below 0, so the card still passes.
                        if (!string.IsNullOrEmpty(dt.Rows[0]["sav_start_date"].ToString()) && !string.IsNullOrEmpty(dt.Rows[0]["sav_end_date"].ToString()))
                        {
                            if ((Convert.ToDateTime(dt.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days < 0 || (Convert.ToDateTime(dt.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days > 0)
                            {
                                MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                CleanDisplay();
                                return;
                            }
                        }

                        t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardId, dt, true, true);
                        // Branch "0000" is accepted from any store. For other branches, PromptSave
                        // "1" only warns and continues, "2" blocks the payment, and any other
                        // value lets the card through silently.
                        if (vipInfo.branch_no != RetailGlobal.BranchNo && vipInfo.branch_no != "0000")
                        {
                            if (RetailGlobal.PromptSave == "1")
                            {
                                MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                            }
                            else if (RetailGlobal.PromptSave == "2")
                            {
                                MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                                CleanDisplay();
                                return;
                            }
                        }
                        SetVipInfo(vipInfo);

                    }
                    else
                    {
                        // The selection dialog is created with the filtered table. On OK,
                        // frp.CardNo is matched against the card_id column.
                        FrmVipSelect frp = new FrmVipSelect(dtvipinfo, false);
                        DialogResult dr = frp.ShowDialog();
                        if (dr == DialogResult.OK)
                        {
                            cardId = frp.CardNo;
                            tbxCardNo.Text = cardId;

                            DataTable dt = dtvipinfo.Clone();
                            DataRow[] foundRows1 = dtvipinfo.Select("card_id='" + cardId + "'");//作用：例如传卡号，获取卡的详细行

                            dt.ImportRow(foundRows1[0]);
                            string savFlag = SIString.TryStr(dt.Rows[0]["saving_flag"]).Trim();
                            if (savFlag == "0")
                            {
                                MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                                CleanDisplay();
                                return;
                            }

                            if (!string.IsNullOrEmpty(dt.Rows[0]["sav_start_date"].ToString()) && !string.IsNullOrEmpty(dt.Rows[0]["sav_end_date"].ToString()))
                            {
                                if ((Convert.ToDateTime(dt.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days < 0 || (Convert.ToDateTime(dt.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days > 0)
                                {
                                    MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                                    CleanDisplay();
                                    return;
                                }
                            }

                            t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardId, dt, true, true);
                            if (vipInfo.branch_no != RetailGlobal.BranchNo && vipInfo.branch_no != "0000")
                            {
                                if (RetailGlobal.PromptSave == "1")
                                {
                                    MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                                }
                                else if (RetailGlobal.PromptSave == "2")
                                {
                                    MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                                    CleanDisplay();
                                    return;
                                }
                            }
                            SetVipInfo(vipInfo);
                        }
                        else
                        {
                            // If the dialog is cancelled, only the number box is cleared.
                            // CleanDisplay is not called and no member is set.
                            this.tbxCardNo.Text = "";
                        }
                    }
                }
                else if (dtvipinfo != null && dtvipinfo.Rows.Count > 0)
                {
                    // Single-row branch. It is reached when exactly one row is left, either from
                    // the server directly or after the saving_flag filter.
                    string savFlag = SIString.TryStr(dtvipinfo.Rows[0]["saving_flag"]).Trim();
                    if (savFlag == "0")
                    {
                        MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                        CleanDisplay();
                        return;
                    }

                    if (!string.IsNullOrEmpty(dtvipinfo.Rows[0]["sav_start_date"].ToString()) && !string.IsNullOrEmpty(dtvipinfo.Rows[0]["sav_end_date"].ToString()))
                    {
                        if ((Convert.ToDateTime(dtvipinfo.Rows[0]["sav_end_date"]) - RetailGlobal.DefDateTime).Days < 0 || (Convert.ToDateTime(dtvipinfo.Rows[0]["sav_start_date"]) - RetailGlobal.DefDateTime).Days > 0)
                        {
                            MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }
                    }

                    string cardStatus = dtvipinfo.Rows[0]["card_status"].ToString();
                    // From here on, cardNo holds the card_id column rather than the typed number,
                    // and that value is passed to GetVipInfoByRow.
                    cardNo = dtvipinfo.Rows[0]["card_id"].ToString();
                    // If use_num is empty or not numeric, Convert.ToDecimal throws. The catch
                    // block then logs the error and clears the display.
                    decimal useNum = Convert.ToDecimal(dtvipinfo.Rows[0]["use_num"].ToString());
                    // A card is refused if its status is not "0" or its remaining use count is
                    // zero or less. Unknown status codes fall back to the default message word set
                    // just below.
                    if (!cardStatus.Equals("0") || useNum <= 0)
                    {
                        string strMessage = "无效";
                        switch (cardStatus)
                        {
                            case "1":
                                strMessage = "无效";
                                break;
                            case "2":
                                strMessage = "挂失";
                                break;
                            case "3":
                                strMessage = "作废";
                                break;
                            case "4":
                                strMessage = "黑名单";
                                break;
                        }
                        // An active card ("0") whose use count has run out gets its own message
                        // word, which replaces the status word.
                        if (cardStatus.Equals("0") && useNum <= 0)
                        {
                            strMessage = "超过使用次数";
                        }
                        strMessage = string.Format(Language.GetString("#0115"), strMessage);
                        MessageBox.Show(strMessage.ToString(), RetailGlobal.AppTitle);
                        CleanDisplay();
                        return;
                    }
                    //判断是否为本门店会员，不是则提示不能用此卡付款
                    t_rm_vip_info vipInfo = CommonMethod.GetVipInfoByRow(cardNo, dtvipinfo, true, true);
                    if (vipInfo.branch_no != RetailGlobal.BranchNo && vipInfo.branch_no != "0000")
                    {
                        if (RetailGlobal.PromptSave == "1")
                        {
                            MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                        }
                        else if (RetailGlobal.PromptSave == "2")
                        {
                            MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                            CleanDisplay();
                            return;
                        }
                    }
                    SetVipInfo(vipInfo);

                }
                else
                {
                    // This is reached when the table is null or empty, meaning no card matched.
                    MessageBox.Show(Language.GetString("#0353").ToString(), RetailGlobal.AppTitle);
                    CleanDisplay();
                }
            }
            catch (Exception ex)
            {
                // Every exception in the lookup, including conversion and indexing errors, ends
                // here. The full exception text is logged, and only ex.Message is shown to the
                // user.
                RetailGlobal.Bll.WriteErrorLog("结帐刷会员发生异常：" + ex.ToString());
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }
        }

        public void Pay()
        {
            string strCardNo = tbxCardNo.Text;
            // A non-empty stored card id overrides the number box as the card to pay with.
            if (SavCardId != null && _savCardId != "")
            {
                strCardNo = SavCardId;  //储值卡ID
            }
            if (!string.IsNullOrEmpty(strCardNo))
            {
                // The card is looked up again with type 2 and an empty third argument, the same
                // pair used in the GetCardId query.
                t_rm_vip_info vipInfo = CommonMethod.GetVipInfo(strCardNo, 2, "");
                if (vipInfo != null && string.IsNullOrEmpty(vipInfo.card_pass))
                {
                    tbxPass.Text = vipInfo.card_pass;
                }
            }
            // PayCard runs on every call, even when no card number was found.
            PayCard();
        }

    }
}
