/*
 * Works out how much of the sale a stored-value card may pay and handles the card-payment form's
 * input events. The spec-limit helpers turn selected limit rows into a set of item numbers by
 * item, department or category rules. Earlier stored-value payments also add their items, through
 * a server lookup by flow number, and the matching sale lines are summed into a cap. Key, timer,
 * face-recognition and grid handlers fill in the card and member, keep focus on the active card
 * box, and update the amount as limit rows are ticked.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using FaceRecognition.Model;
using eShop5POS.BLL.ThirdParty.FaceResolve;
using eShop5POS.Common;
using System.Linq.Expressions;
using eShop5POS.Commen;

namespace eShop5POS
{
    public partial class FrmPaySavCardNew : FrmBase
    {
        #region 变量定义

        /// <summary>
        /// Gives the most a stored-value card may pay toward restricted items. When both _specFlag
        /// and _specItemNo are set, the cap is simply _realMoney. Otherwise, item numbers from
        /// ticked rows in both limit grids are merged with items covered by earlier stored-value
        /// payments. The sale money of matching sale lines is summed, and earlier linked
        /// stored-value payments are subtracted, never going below 0. Example: lines A=30 and B=20,
        /// a ticked row covers A, an earlier payment of 10 covers B, so the cap is 50-10=40.
        /// </summary>
        private decimal GetSpecMaxPayableAmt()
        {
            if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo))
            {
                return _realMoney;
            }
            decimal specMaxAmt = 0;
            List<t_rm_saleflow> lstSale = GetSaleList();
            if (lstSale != null && lstSale.Count > 0)
            {
                List<t_rm_payflow> lstPay = GetPayList();
                List<string> lstItemNo = new List<string>();
                List<string> lstSpecFlowIds = new List<string>();
                // Only rows whose chk_item cell holds the string "1" count. Each such row adds its
                // items and its flow_id, and those flow ids keep its earlier payments from being
                // looked up twice.
                Action<DataGridViewRow> actionRow = (row) =>
                {
                    if ("1".Equals(row.Cells["chk_item"].Value))
                    {
                        List<string> arrItem = GetItemNos(lstSale, row);
                        if (arrItem != null && arrItem.Count > 0)
                        {
                            lstItemNo.AddRange(arrItem);
                        }
                        lstSpecFlowIds.Add(row.Cells["flow_id"].Value.ToString());
                    }
                };
                foreach (DataGridViewRow row in dgvSpecList.Rows)
                {
                    actionRow(row);
                }
                foreach (DataGridViewRow row in dgvSpecListSend.Rows)
                {
                    actionRow(row);
                }
               
                // Earlier stored-value payments bring in the items of their own limit rows. This
                // lets the repeated subtraction below match items that were already paid for.
                if (lstPay != null && lstPay.Count > 0)
                {
                    List<string> arrItem = GetItemNos(lstSale, lstPay, lstSpecFlowIds);
                    if (arrItem != null && arrItem.Count > 0)
                    {
                        lstItemNo.AddRange(arrItem);
                    }
                }
                if (lstItemNo.Count > 0)
                {
                    // Duplicate item numbers in lstItemNo do not count a line twice, because each
                    // sale line is tested with Contains. Two sale lines with the same item number
                    // are both summed.
                    specMaxAmt = lstSale.Where(x => lstItemNo.Contains(x.item_no)).Sum(x => x.sale_money);
                    if (lstPay != null && lstPay.Count > 0)
                    {
                        // Only SAV payments that carry a limit flow number in other1 are taken off
                        // the cap.
                        decimal preAmt = lstPay.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                        specMaxAmt = specMaxAmt - preAmt;
                        if (specMaxAmt < 0)
                        {
                            specMaxAmt = 0;
                        }
                    }
                }
            }
            return specMaxAmt;
        }

        /// <summary>
        /// Treats every row of the given table as selected and follows the same item gathering as
        /// the grid overload. It returns the plain sum, with no subtraction of earlier payments. An
        /// empty or null table gives 0.
        /// </summary>
        private decimal GetSpecMaxPayableAmt(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                return 0;
            }
            decimal specMaxAmt = 0;
            List<t_rm_saleflow> lstSale = GetSaleList();
            if (lstSale != null && lstSale.Count > 0)
            {
                List<t_rm_payflow> lstPay = GetPayList();
                List<string> lstItemNo = new List<string>();
                List<string> lstSpecFlowIds = new List<string>();
                Action<DataRow> actionRow = (row) =>
                {
                    List<string> arrItem = GetItemNos(lstSale, row);
                    if (arrItem != null && arrItem.Count > 0)
                    {
                        lstItemNo.AddRange(arrItem);
                    }
                    lstSpecFlowIds.Add(row["flow_id"].ToString());
                };
                foreach (DataRow row in dt.Rows)
                {
                    actionRow(row);
                }

                if (lstPay != null && lstPay.Count > 0)
                {
                    List<string> arrItem = GetItemNos(lstSale, lstPay, lstSpecFlowIds);
                    if (arrItem != null && arrItem.Count > 0)
                    {
                        lstItemNo.AddRange(arrItem);
                    }
                }
                if (lstItemNo.Count > 0)
                {
                    specMaxAmt = lstSale.Where(x => lstItemNo.Contains(x.item_no)).Sum(x => x.sale_money);
                }
            }
            return specMaxAmt;
        }

        /// <summary>
        /// Collects items covered by earlier SAV payments whose other1 flow number is not among
        /// lstSpecFlowIds. It returns null if any input list is null or empty, and an empty list if
        /// no payment qualifies or the server returns no rows.
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> lstSale, List<t_rm_payflow> lstPay, List<string> lstSpecFlowIds)
        {
            if (lstSale == null || lstSale.Count == 0 || lstPay == null || lstPay.Count == 0 || lstSpecFlowIds == null || lstSpecFlowIds.Count == 0)
            {
                return null;
            }
            List<string> lstItemNos = new List<string>();
            Func<t_rm_payflow, bool> funPay = (x) => { return "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1) && !lstSpecFlowIds.Contains(x.other1); };
            if (lstPay.Any(funPay))
            {
                List<string> lstFlowNo = lstPay.Where(funPay).Select(x => x.other1).ToList();
                // Joins the flow numbers with ',' between them, so ["F1","F2"] becomes F1','F2,
                // with no quote at either end.
                string flowWhere = string.Format("{0}", string.Join("','", lstFlowNo));
                DataTable dtSpec = RetailGlobal.ServerBll.GetSpecSavByFlowNo(flowWhere);
                if (dtSpec != null && dtSpec.Rows.Count > 0)
                {
                    foreach (DataRow row in dtSpec.Rows)
                    {
                        // Each returned limit row is read with the same check_items and check_flag
                        // rules as the on-screen rows.
                        List<string> arrItem = GetItemNos(lstSale, row);
                        if (arrItem != null && arrItem.Count > 0)
                        {
                            lstItemNos.AddRange(arrItem);
                        }
                    }
                }
            }
            return lstItemNos;
        }

        /// <summary>
        /// Picks the sale lines a single limit row applies to. check_items is split on commas with
        /// empty parts dropped and upper-cased. check_flag chooses item (C), department (B) or
        /// category (I) matching. Any other flag returns null, and so does a null row or an empty
        /// sale list. The item numbers returned keep their original case.
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> lstSale, DataRow row)
        {
            if (lstSale == null || lstSale.Count == 0 || row == null)
            {
                return null;
            }
            string[] Arr = row["check_items"].ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToUpper()).ToArray();
            string flag = row["check_flag"].ToString();  // 指定商品类型：C指定单个商品 B指定单个部类 I指定单个商品类别
            List<string> lstItemNos = null;
            if ("C".Equals(flag))     // 只有指定单个
            {
                // Both sides are upper-cased, so "ab01" in check_items matches sale item "AB01".
                lstItemNos = lstSale.Where(x => Arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(flag))    // 只有指定部类
            {
                // The department is upper-cased and passed through RtnDeptHalf with the
                // mixed-family setting before it is compared with the listed codes.
                lstItemNos = lstSale.Where(x => Arr.Contains(RtnDeptHalf(RetailGlobal.IsMixFamliyComb,x.dept_no.ToUpper()))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(flag))    // 只有指定商品类别
            {
                // The item number is wrapped in '#' so a code can match at either end; the test
                // passes when any listed code appears in the wrapped string.
                lstItemNos = lstSale.Where(x => ("#" + x.item_no + "#").IndexOfAny(Arr) >= 0).Select(x => x.item_no).ToList();
            }
            return lstItemNos;
        }

        /// <summary>
        /// Same rules as the DataRow overload, but the values are read from the grid row's cells. A
        /// null cell value in check_items or check_flag would throw on ToString.
        /// </summary>
        private List<string> GetItemNos(List<t_rm_saleflow> lstSale, DataGridViewRow row)
        {
            if (lstSale == null || lstSale.Count == 0 || row == null)
            {
                return null;
            }
            string[] Arr = row.Cells["check_items"].Value.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToUpper()).ToArray();
            string flag = row.Cells["check_flag"].Value.ToString();  // 指定商品类型：C指定单个商品 B指定单个部类 I指定单个商品类别
            List<string> lstItemNos = null;
            if ("C".Equals(flag))     // 只有指定单个
            {
                lstItemNos = lstSale.Where(x => Arr.Contains(x.item_no.ToUpper())).Select(x => x.item_no).ToList();
            }
            else if ("B".Equals(flag))    // 只有指定部类
            {
                lstItemNos = lstSale.Where(x => Arr.Contains(RtnDeptHalf(RetailGlobal.IsMixFamliyComb, x.dept_no.ToUpper()))).Select(x => x.item_no).ToList();
            }
            else if ("I".Equals(flag))    // 只有指定商品类别
            {
                // Same category test as the DataRow overload: any listed code found in the
                // '#'-wrapped item number selects the line.
                lstItemNos = lstSale.Where(x => ("#" + x.item_no + "#").IndexOfAny(Arr) >= 0).Select(x => x.item_no).ToList();
            }
            return lstItemNos;
        }
        #endregion

        /// <summary>
        /// Resets card number, name, id, balance, member stored-value info and both limit totals.
        /// Focus then moves to the card box for the current input mode, either tbxCardNo for keyed
        /// entry or tbxCardnoBak otherwise.
        /// </summary>
        private void CleanDisplay()
        {
            lbRemain.Text = string.Empty;
            lbName.Text = string.Empty;
            lbId.Text = string.Empty;
            _savCardId = string.Empty;
            _savCardNo = string.Empty;
            tbxCardNo.Text = string.Empty;
            tbxCardnoBak.Text = string.Empty;
           
             _lstTendVipInfo = null;     // 会员储值信息清空
             lbSpecLstTotalAmt.Text = string.Empty;
             lbSpecLstTotalAmtSend.Text = string.Empty;
            if (RetailGlobal.IsVipKeyInputSave)
            {
                tbxCardNo.Focus();
            }
            else
            {
                tbxCardnoBak.Focus();
            }
        }
        private void keyBoard_Click(object sender, EventArgs e)
        {
             tbxCardNo.Focus();
        }

        private void tbxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// In non-keyed input mode, fires while tbxCardnoBak still has focus after a read. It wipes
        /// both card boxes and the display, then switches itself off, so it clears only once per
        /// start.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                if (tbxCardnoBak.Focused)
                {
                    tbxCardNo.Text = "";
                    tbxCardnoBak.Text = "";
                    CleanDisplay();
                    timer1.Enabled = false;
                }    
            }
           
        }

        /// <summary>
        /// A key pressed on an empty card box arms the timer. Return stops it while the card is
        /// resolved and restarts it afterward.
        /// </summary>
        private void tbxCardNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (tbxCardNo.Text.Trim() == "")
            {
                timer1.Enabled = true;
            }
            if (e.KeyCode == Keys.Return)
            {
                timer1.Stop();
                // With the second card-number mode, the entered text is first converted by the
                // WeChat helper. The code tries at most twice and stops at the first success.
                if (rbnCardNo2.Checked)
                {
                    string cardNo = string.Empty;
                    int toCnt = 0;
                    bool isSuccess = false;
                    while (toCnt < 2)
                    {
                        if (!WeChatStoreHelper.WeiXinGetCardNo(tbxCardNo.Text.Trim(), ref cardNo))
                        {
                            toCnt++;
                            isSuccess = false;
                        }
                        else
                        {
                            isSuccess = true;
                            tbxCardNo.Text = cardNo;
                            break;
                        }
                    }
                    if (!isSuccess)
                    {
                        // On failure, whatever the helper left in cardNo is shown as the message,
                        // and the box is cleared.
                        MessageBox.Show(cardNo, RetailGlobal.AppTitle);
                        tbxCardNo.Text = "";
                        return;
                    }
                }

                GetCardId();
                timer1.Start();
            }
            // In non-keyed mode the key is marked handled here.
            if (!RetailGlobal.IsVipKeyInputSave)
            {
                e.Handled = true;
            }
        }

        private void tbxCardNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void rbnCardNo1_CheckedChanged(object sender, EventArgs e)
        {
            if (RetailGlobal.IsVipKeyInputSave)
            {
                tbxCardNo.Focus();
            }
            else
            {
                tbxCardnoBak.Focus();
            }
            
        }

        /// <summary>
        /// While _needSpecial is set, leaving the form sends a clear command to the customer
        /// display in the PAY state.
        /// </summary>
        private void FrmPaySavCard_Deactivate(object sender, EventArgs e)
        {
            if (_needSpecial)
            {
                RetailGlobal.PosDisplay.SendClearCmd(PosOpState.PAY);	
            }
        }

        /// <summary>
        /// Clears _needSpecial so later deactivation does not clear the customer display again, and
        /// closes the mask form if one was opened.
        /// </summary>
        private void FrmPaySavCard_FormClosing(object sender, FormClosingEventArgs e)
        {
            _needSpecial = false;
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }

        /// <summary>
        /// Form-wide shortcuts. Return acts by focus: from the password box it pays at once when
        /// SavEnjoyVipPrice is set, otherwise it moves to the amount box. F1 starts card entry, F3
        /// selects the amount, F4 looks up the member by face, F5 goes to the password box, F6 sets
        /// a new password, F8 pays, F9 returns to the card box, and F2 switches between the two
        /// card-number modes.
        /// </summary>
        private void FrmPaySavCard_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (tbxCardNo.Focused)
                {

                }
                else if (tbxPass.Focused)
                {
                    if (RetailGlobal.SavEnjoyVipPrice)
                    {
                        PayCard();
                    }
                    else
                    {
                        tbxAmt.Focus();
                    }
                }
                else if (tbxAmt.Focused ||_savPayState == SavPayState.PayCancel )
                {
                    // After a pay attempt from the amount box, or in the PayCancel state, card
                    // entry is locked so the card cannot change mid-payment.
                    PayCard();
                    tbxCardNo.Enabled = false;
                }
                else if (dgvSpecList.Focused || dgvSpecListSend.Focused)
                {
                    tbxAmt.Focus();
                    PayCard();
                }
            }
            else if (e.KeyCode == Keys.F1)
            {
                CardNoInput();
            }
            else if (e.KeyCode == Keys.F3)
            {
                tbxAmt.SelectAll();
                tbxAmt.Focus();
            }
            else if (e.KeyCode == Keys.F4)
            {
                btnGetFaceId_Click(null, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                tbxPass.Focus();
            }
            else if (e.KeyCode == Keys.F6)
            {
                btnNewPass_Click(null, null);
            }
            else if (e.KeyCode == Keys.F8)
            {
                tbxAmt.Focus();
                PayCard();
            }
            else if (e.KeyCode == Keys.F9)
            {
                if (RetailGlobal.IsVipKeyInputSave)
                {
                    if (tbxCardNo.Enabled)
                    {
                        tbxCardNo.Focus();
                    }
                }
                else
                {
                    tbxCardnoBak.Focus();
                }
            }
            else if (e.KeyCode == Keys.F2)
            {
                if (rbnCardNo1.Checked)
                {
                    rbnCardNo1.Checked = false;
                    rbnCardNo2.Checked = true;
                }
                else if (rbnCardNo2.Checked)
                {
                    rbnCardNo2.Checked = false;
                    rbnCardNo1.Checked = true;
                }
            }
        }

        /// <summary>
        /// 人脸识别
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnGetFaceId_Click(object sender, EventArgs e)
        {
            // Chooses one of three member lookups: the store-play face lookup when
            // StorePlayUseFace is set, the JSF dialog when JSF is initialised and open, and
            // otherwise the YXK face provider.
            if (RetailGlobal.StorePlayUseFace)
            {
                GetStorePlayVipByFace();
            }
            else
            {
                if (RetailGlobal.IsJSFInitSuccess && RetailGlobal.IsOpenJsf)
                {
                    try
                    {
                        FrmJsfFace frm = new FrmJsfFace();
                        if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string faceId = frm.InputText;
                            // The second argument is the negation of isDragonfly.
                            string cardId = RetailGlobal.ServerBll.GetCardIdByJsfID(faceId, !JalviNoJSFHelper.isDragonfly);
                            if (string.IsNullOrEmpty(cardId))
                            {
                                MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                                return;
                            }

                            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
                            string msg = string.Empty;
                            // A member who cannot pay by stored value is reported and the display
                            // is cleared before anything is filled in.
                            if (!CheckVipEnabledPay(vip, ref msg))
                            {
                                MessageBox.Show(msg, RetailGlobal.AppTitle);
                                CleanDisplay();
                                return;
                            }
                            SetVipInfo(vip);
                            // The member summary is sent to the main form on a background task
                            // after the display is filled. The balance is decrypted for it, and
                            // any failure there is ignored, so the payment flow does not wait on
                            // it.
                            Task.Factory.StartNew(() =>
                            {
                                try
                                {
                                    FaceRecognition.Model.WXFrog.VipCommitModel model = new FaceRecognition.Model.WXFrog.VipCommitModel()
                                    {
                                        vip_no = vip.card_id,
                                        vip_name = vip.vip_name,
                                        vip_accnum = vip.now_acc_num,
                                        residual_amt = Convert.ToDecimal(Gfunc.Decrypt(vip.residual_amt)),
                                        mobile = vip.mobile,
                                        saving_flag = vip.saving_flag,
                                        acc_flag = vip.acc_flag
                                    };
                                    RetailGlobal.father.VipCommit(model);
                                }
                                catch (Exception) { }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        Gfunc.WriteErrorLog("人脸识别会员查询异常，异常信息：" + ex.Message);
                    }
                }
                else
                {
                    GetVipByFace();
                }
            }
        }

        /// <summary>
        /// Queries the YXK provider with this form's Size and Location. The face id is mapped to a
        /// card id on the server, and then the same member check and fill happen as in the JSF
        /// path.
        /// </summary>
        private void GetVipByFace()
        {
            FaceBase faceBase = FaceFactory.Register(FaceEnum.YXK);
            ExecuteResult result = faceBase.QueryFaceData(Size, Location);
            if (!result.Success)
            {
                MessageBox.Show(result.Message, RetailGlobal.AppTitle);
                return;
            }
            FaceData face = (FaceData)result.Data;
            string cardId = RetailGlobal.ServerBll.FaceCardId(face.FaceID);
            if (string.IsNullOrEmpty(cardId))
            {
                MessageBox.Show("未查询到门店的会员信息，请先注册", RetailGlobal.AppTitle);
                return;
            }
            t_rm_vip_info vip = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
            string msg = string.Empty;
            if (!CheckVipEnabledPay(vip, ref msg))
            {
                MessageBox.Show(msg, RetailGlobal.AppTitle);
                CleanDisplay();
                return;
            }
            SetVipInfo(vip);
        }

        /// <summary>
        /// Reports whether the member may pay by stored value, with the reason in msg when not. A
        /// null member returns true. A saving_flag of "0" fails. When both dates are set, the card
        /// fails if it ended before RetailGlobal.DefDateTime or starts after it, counted in whole
        /// days.
        /// </summary>
        private bool CheckVipEnabledPay(t_rm_vip_info vip, ref string msg)
        {
            if (vip != null)
            {
                if (vip.saving_flag == "0")
                {
                    msg = "该卡没有储值功能";
                    return false;
                }
                if (vip.sav_end_date != null && vip.sav_start_date != null)
                {
                    // TimeSpan.Days truncates toward zero. An end date 12 hours before DefDateTime
                    // gives Days 0 and still passes, and so does a start date 23 hours after it.
                    if ((vip.sav_end_date.Value - RetailGlobal.DefDateTime).Days < 0 || (vip.sav_start_date.Value - RetailGlobal.DefDateTime).Days > 0)
                    {
                        msg = "该卡不在储值有效期内";
                        return false;
                    }
                }
            }
            return true;

        }

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {
            // Arguments run left, top, right, bottom. Only the top edge is drawn visibly, as a
            // 1-pixel grey line, and the right edge is transparent.
            ControlPaint.DrawBorder(e.Graphics, plFooter.ClientRectangle,
                             Color.Transparent, 0, ButtonBorderStyle.Solid,
                             Color.FromArgb(153,153,153), 1, ButtonBorderStyle.Solid,
                             Color.Transparent, 1, ButtonBorderStyle.Solid,
                             Color.Transparent, 0, ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Refuses to open the new-password dialog until a card number is entered. The current
        /// name, id and typed password are passed to the dialog.
        /// </summary>
        private void btnNewPass_Click(object sender, EventArgs e)
        {
            string cardNo = tbxCardNo.Text.Trim();
            if (string.IsNullOrEmpty(cardNo))
            {
                MessageBox.Show("无法获得卡号，请确认是否输入会员卡!",RetailGlobal.AppTitle);
                return;
            }
            FrmVipNewPass frm = new FrmVipNewPass(tbxCardNo.Text.Trim(), lbName.Text, lbId.Text, tbxPass.Text.Trim());
            frm.ShowDialog();
        }

        private void FrmPaySavCard_FormClosed(object sender, FormClosedEventArgs e)
        {
            timer1.Enabled = false;
        }

        /// <summary>
        /// Shared by both limit grids. It re-totals the available amount of ticked rows in the
        /// clicked grid and shows it in that grid's total label. The amount to pay then becomes the
        /// max amount minus both grids' totals, floored at 0. Example: max 100, other grid 30, this
        /// grid 50, so the amount is 20.
        /// </summary>
        private void dgvSpecList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if ((dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell) == null)
            {
                return;
            }
            decimal selectMaxAmt = 0;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if ((row.Cells["chk_item"] as DataGridViewCheckBoxCell) != null)
                {
                    // EditedFormattedValue is read because the checkbox click is not yet committed
                    // to Value when this event fires.
                    if (true.Equals((row.Cells["chk_item"] as DataGridViewCheckBoxCell).EditedFormattedValue))
                    {
                        selectMaxAmt += SIString.TryDec(row.Cells["available_amt"].Value);
                    }
                }
            }
            decimal limit = 0;
            if (dgv.Equals(dgvSpecList))
            {
                limit = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmtSend.Text) - selectMaxAmt;
                lbSpecLstTotalAmt.Text = selectMaxAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            else
            {
                limit = SIString.TryDec(_lbMaxAmt_val) - SIString.TryDec(lbSpecLstTotalAmt.Text) - selectMaxAmt;
                lbSpecLstTotalAmtSend.Text = selectMaxAmt.ToString(RetailGlobal.PosSaleAmtPoint);
            }
            if (limit < 0)
            {
                limit = 0;
            }
            _tbxAmt_val = limit.ToString(RetailGlobal.PosSaleAmtPoint);
        }

        /// <summary>
        /// Ticking a row whose available amount is zero or negative is cancelled. Such a row
        /// therefore never adds to the totals.
        /// </summary>
        private void dgvSpecList_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
            {
                return;
            }
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            if ((dgv.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell) == null)
            {
                return;
            }
            decimal available_amt = SIString.TryDec(dgv.Rows[e.RowIndex].Cells["available_amt"].Value);
            if (available_amt <= 0)
            {
                e.Cancel = true;
            }
        }
    }
}
