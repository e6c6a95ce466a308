/*
 * Handles a stored-value card at the payment form and works out how much of each restricted
 * sub-account can go toward the current sale. CardNoInput reads the card id from the reader, loads
 * the card record and rejects it on its stored-value flag, validity window or branch. It then
 * hands the record to SetVipInfo, which fills the form and ends by calling the parameterless
 * SetSpecSaveList. That overload matches each sub-account's restriction list against the sale
 * lines from GetSaleList and subtracts what GetPayList shows as already paid. The other two
 * SetSpecSaveList overloads bind fixed amounts instead: one gives a single account a given amount,
 * and the other rebuilds amounts from payments already recorded on a flow number. Every overload
 * splits its table by value_type into dgvSpecList ("0") and dgvSpecListSend ("1"), using the
 * column names that FillColumns defines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.Globalization;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.Device;
using System.Media;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmPaySavCardNew : FrmBase
    {
        /// <summary>
        /// 会员卡查询按钮
        /// </summary>
        private bool CardNoInput()
        {
            // isInit is cleared first, and only SetVipInfo sets it back, for an active card with
            // uses left. A failed read or a rejected card therefore leaves it false.
            isInit = false;
            string cardId = "";
            // The reader must exist and must not be of the Device.Null type. Otherwise the
            // localized message is shown and no read is attempted.
            if (RetailGlobal.CardReadWirter == null || RetailGlobal.CardReadWirter is eShop5POS.Device.Null)
            {
                MessageBox.Show(Language.GetString("#0441"), RetailGlobal.AppTitle);
                return false;
            }
            try
            {
                // DoEvents processes pending window messages so the form is updated before
                // GetCardId runs.
                Application.DoEvents();
                cardId = RetailGlobal.CardReadWirter.GetCardId();
            }
            catch (Exception err)
            {
                // Any reader exception is shown with its own message and ends input with false,
                // before any card field is touched.
                MessageBox.Show(err.Message, RetailGlobal.AppTitle);
                return false;
            }
            // The card id and the open flag are recorded before the lookup, so a card rejected by
            // the checks below still leaves _skCardId set and _openSkCard true.
            _skCardId = cardId;
            _openSkCard = true;
            //取卡信息
            var dt = CommonMethod.GetVipAllInfoOther(cardId, 2, "", false);
            // When the lookup returns null the three checks are skipped, and SetVipInfo below
            // clears the display.
            if (dt != null)
            {
                // A saving_flag of "0" marks a card without the stored-value function, so it is
                // rejected and the display cleared.
                if (dt.saving_flag == "0")
                {
                    MessageBox.Show("该卡没有储值功能", RetailGlobal.AppTitle);
                    CleanDisplay();
                    return false;
                }
                // The window is only checked when both dates are set. It counts whole days via
                // TimeSpan.Days, which truncates toward zero, so an end date 10 hours before
                // DefDateTime gives Days 0 and still passes. A card is rejected only once its end
                // is a full day earlier, or its start a full day later, than DefDateTime.
                if (dt.sav_end_date != null && dt.sav_start_date!=null && ((dt.sav_end_date.Value-RetailGlobal.DefDateTime).Days <0 || 
                    (dt.sav_start_date.Value - RetailGlobal.DefDateTime).Days >0))
                {
                    MessageBox.Show("该卡不在储值有效期内", RetailGlobal.AppTitle);
                    CleanDisplay();
                    return false;
                }
                // Branch "0000" is accepted at any store. For other branches, PromptSave "1" only
                // warns and continues, "2" refuses payment, and any other value accepts silently.
                if (dt.branch_no != RetailGlobal.BranchNo && dt.branch_no != "0000")
                {
                    if (RetailGlobal.PromptSave == "1")
                    {
                        MessageBox.Show("此卡非本门店会员", RetailGlobal.AppTitle);
                    }
                    else if (RetailGlobal.PromptSave == "2")
                    {
                        MessageBox.Show("此卡非本门店会员,不允许付款", RetailGlobal.AppTitle);
                        CleanDisplay();
                        return false;
                    }
                }

            }
            // _dbCardInfo is assigned after SetVipInfo, so it keeps the lookup result even when
            // SetVipInfo cleared the display.
            SetVipInfo(dt);
            this._dbCardInfo = dt;
            return true;
        }

        /// <summary>
        /// 设置会员卡信息
        /// </summary>
        /// <param name="vipInfo"></param>
        private void SetVipInfo(EVMETOR.MODEL.t_rm_vip_info vipInfo)
        {
            // A null record clears the display and skips the sub-account list.
            if (vipInfo == null)
            {
                CleanDisplay();
                return;
            }
            // Only a card with status '0' and use_num above zero fills the form. Any other card
            // clears the display and returns before SetSpecSaveList.
            if (vipInfo.card_status.Equals('0') && vipInfo.use_num > 0)
            {
                isInit = true;
                lbRemain.Text = vipInfo.residual_amt;
                // A zero or negative balance in PayAmt state only warns; the card still loads.
                if (SIString.TryDec(vipInfo.residual_amt) <= 0 && _savPayState == SavPayState.PayAmt)
                {
                    MessageBox.Show("当前储值卡【余额】小于等于0！", RetailGlobal.AppTitle);
                }
                // The amount box is prefilled with the balance when, in PayAmt state with
                // SavecdPmpInsuffbal off, the balance is below _lbMaxAmt_val: a balance of 30 with
                // a maximum of 50 gives "30". An equal or larger balance, another state, or the
                // flag on gives the default pay-in-full text.
                if (SIString.TryDec(vipInfo.residual_amt) < SIString.TryDec(_lbMaxAmt_val) && _savPayState == SavPayState.PayAmt && !RetailGlobal.SavecdPmpInsuffbal)
                {
                    tbxAmt.Text = vipInfo.residual_amt;
                }
                else
                {
                    tbxAmt.Text = "默认付全款";
                }
                
                lbName.Text = vipInfo.vip_name;
                lbId.Text = vipInfo.social_id;
                // SetSpecSaveList queries sub-accounts through SavCardId, so the card id has to be
                // stored here before that call at the end of this method.
                _savCardId = vipInfo.card_id;
                _savCardNo = vipInfo.card_flowno;
                tbxCardNo.Text = SavCardNo;
                _PayCardName = vipInfo.vip_name;
                // The level text is the type_name field of the row GetVipType returns for the card
                // type.
                txtCardLevel.Text = RetailGlobal.Bll.GetVipType(vipInfo.card_type)["type_name"].ToString();
                var cur_no = Gfunc.GetFlowNo();
                // Focus goes to the password box when it is enabled, otherwise straight to the
                // amount box.
                if (tbxPass.Enabled)
                    this.tbxPass.Focus();
                else
                    this.tbxAmt.Focus();
            }
            else
            {
                CleanDisplay();
                return;
            }
            // This runs only on the success path, after the card fields above are set.
            SetSpecSaveList();
        }

        #region 账户使用限制
        //设置DataGridView 数据列
        private void FillColumns(DataGridView dgv)
        {
            // Clearing first lets the method be called again without doubling columns. Each
            // column's Name and DataPropertyName match the names in the colsName arrays used when
            // the overloads bind data.
            dgv.Columns.Clear();
            DataGridViewCheckBoxColumn colchk = new DataGridViewCheckBoxColumn();
            colchk.Name = "chk_item";
            colchk.DataPropertyName = "chk_item";
            colchk.HeaderText = "选择";
            // The string values "1" and "0" match the string chk_item column that the overloads
            // add with default "0", so bound rows show as unchecked until set to "1".
            colchk.TrueValue = "1";
            colchk.FalseValue = "0";
            colchk.Width = 50;
            dgv.Columns.Add(colchk);

            DataGridViewTextBoxColumn colAvailableAmt = new DataGridViewTextBoxColumn();
            colAvailableAmt.DataPropertyName = "available_amt";
            // One method serves both grids. The header is chosen by grid identity: dgvSpecList
            // gets the special-purpose labels and any other grid gets the gift labels.
            colAvailableAmt.HeaderText = (dgv.Equals(dgvSpecList)) ? "专项可用金额" : "赠送可用金额";
            colAvailableAmt.Name = "available_amt";
            colAvailableAmt.ReadOnly = true;
            colAvailableAmt.Width = 110;
            dgv.Columns.Add(colAvailableAmt);

            DataGridViewTextBoxColumn colRemainAmt = new DataGridViewTextBoxColumn();
            colRemainAmt.DataPropertyName = "remain_amt";
            colRemainAmt.HeaderText = (dgv.Equals(dgvSpecList)) ? "专项剩余金额" : "赠送剩余金额";
            colRemainAmt.Name = "remain_amt";
            colRemainAmt.ReadOnly = true;
            colRemainAmt.Width = 110;
            dgv.Columns.Add(colRemainAmt);

            DataGridViewTextBoxColumn colCheckItem = new DataGridViewTextBoxColumn();
            colCheckItem.DataPropertyName = "check_items";
            colCheckItem.HeaderText = "使用限制";
            colCheckItem.Name = "check_items";
            colCheckItem.ReadOnly = true;
            colCheckItem.Width = 290;
            dgv.Columns.Add(colCheckItem);

            DataGridViewTextBoxColumn colCheckDesc = new DataGridViewTextBoxColumn();
            colCheckDesc.DataPropertyName = "check_flag_desc";
            colCheckDesc.HeaderText = "项目类型";
            colCheckDesc.Name = "check_flag_desc";
            dgv.Columns.Add(colCheckDesc);

            // These hidden columns keep the account id, counts, value type and check flag bound to
            // each grid row without showing them.
            DataGridViewTextBoxColumn colFlowId = new DataGridViewTextBoxColumn();
            colFlowId.DataPropertyName = "flow_id";
            colFlowId.Name = "flow_id";
            colFlowId.Visible = false;
            dgv.Columns.Add(colFlowId);

            DataGridViewTextBoxColumn colAccNum = new DataGridViewTextBoxColumn();
            colAccNum.DataPropertyName = "acc_num";
            colAccNum.Name = "acc_num";
            colAccNum.Visible = false;
            dgv.Columns.Add(colAccNum);

            DataGridViewTextBoxColumn colDecNum = new DataGridViewTextBoxColumn();
            colDecNum.DataPropertyName = "dec_num";
            colDecNum.Name = "dec_num";
            colDecNum.Visible = false;
            dgv.Columns.Add(colDecNum);

            DataGridViewTextBoxColumn colValueType = new DataGridViewTextBoxColumn();
            colValueType.DataPropertyName = "value_type";
            colValueType.Name = "value_type";
            colValueType.Visible = false;
            dgv.Columns.Add(colValueType);

            DataGridViewTextBoxColumn colCheckFlag = new DataGridViewTextBoxColumn();
            colCheckFlag.DataPropertyName = "check_flag";
            colCheckFlag.Name = "check_flag";
            colCheckFlag.Visible = false;
            dgv.Columns.Add(colCheckFlag);
        }
        //获取可用储值项目
        private void SetSpecSaveList()
        {
            // No list is built for an open customer order in sale mode, in cancel or refund
            // states, or when offline. In those cases the grids keep whatever source they already
            // had.
            if (_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow)
            {
                return;
            }
            if (_savPayState == SavPayState.PayCancel || _savPayState == SavPayState.BackAmt)
            {
                //退款
                return;
            }
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            DataTable dt = new DataTable();
            // When either _specFlag or _specItemNo is empty, all sub-accounts of the card are
            // fetched with true. Otherwise the list is fetched with false and the special item
            // number.
            if (string.IsNullOrEmpty(_specFlag) || string.IsNullOrEmpty(_specItemNo))
            {
                dt = RetailGlobal.ServerBll.GetSpecSavList(this.SavCardId, true);
            }
            else
            {
                dt = RetailGlobal.ServerBll.GetSpecSavList(this.SavCardId, false, _specItemNo);
            }
            // chk_item starts unchecked as "0", and available_amt is filled per row below. Both
            // columns must exist before the loop writes them and before ToTable projects colsName.
            DataColumn colAvailableAmt = new DataColumn("chk_item", typeof(string));
            colAvailableAmt.DefaultValue = "0";
            dt.Columns.Add(colAvailableAmt);

            DataColumn colAvailableAmt1 = new DataColumn("available_amt", typeof(decimal));
            colAvailableAmt1.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            dt.Columns.Add(colAvailableAmt1);

            if (dt != null && dt.Rows.Count > 0)
            {
                decimal savedAmt = 0;
                var lstSaleFlow = GetSaleList();
                var lstPayFlow = GetPayList();
                decimal saleTotalAmt = 0;
                // The overall maximum is computed once from the whole table, before any row is
                // processed.
                decimal maxSavAmt = GetSpecMaxPayableAmt(dt);
                foreach (DataRow dr in dt.Rows)
                {
                    string checkItemStr = SIString.TryStr(dr["check_items"]);
                    // Restriction entries are split on commas, empty pieces are dropped, and
                    // entries are upper-cased for the comparisons below.
                    List<string> arr = new List<string>(checkItemStr.ToString().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries));
                    arr = arr.Select(x => x.ToUpper()).ToList();
                    // Both amounts restart at zero for every account row, so a row without sale
                    // lines or with an unknown check_flag shows 0.
                    saleTotalAmt = 0;
                    savedAmt = 0;
                    if (lstSaleFlow != null)
                    {
                        if ("C".Equals(dr["check_flag"]))
                        {
                            saleTotalAmt = lstSaleFlow.Where(x => arr.Any(y => x.item_clsno.StartsWith(y, true, CultureInfo.CurrentCulture))).Sum(x => x.sale_money);
                        }
                        else if ("B".Equals(dr["check_flag"]))
                        {
                            saleTotalAmt = lstSaleFlow.Where(x => arr.Any(y => x.item_brand.StartsWith(y, true, CultureInfo.CurrentCulture))).Sum(x => x.sale_money);
                        }
                        else if ("I".Equals(dr["check_flag"]))
                        {
                            saleTotalAmt = lstSaleFlow.Where(x => arr.Contains(x.item_no.ToUpper())).Sum(x => x.sale_money);
                        }
                        if (lstPayFlow != null && lstPayFlow.Count > 0)
                        {
                            // Amounts already paid from this same account are subtracted: these
                            // are SAV payments whose other1 equals the row's flow_id. This keeps a
                            // second payment from reusing them.
                            savedAmt = lstPayFlow.Where(x => "SAV".Equals(x.pay_way) && dr["flow_id"].ToString().Equals(x.other1)).Sum(x => x.pay_amount);
                            if (savedAmt > 0)
                            {
                                saleTotalAmt -= savedAmt;
                            }
                            if (saleTotalAmt > 0)
                            {
                                // savedAmt is then reused as the total of every SAV payment with
                                // other1 set, and this row is trimmed so that total plus the row
                                // stays within maxSavAmt. Example: 100 matching, 20 already paid
                                // here gives 80; if all accounts paid 50 with a maximum of 110,
                                // 130 exceeds it by 20, leaving 60.
                                savedAmt = lstPayFlow.Where(x => "SAV".Equals(x.pay_way) && !string.IsNullOrEmpty(x.other1)).Sum(x => x.pay_amount);
                                if ((savedAmt + saleTotalAmt) > maxSavAmt)
                                {
                                    saleTotalAmt -= savedAmt + saleTotalAmt - maxSavAmt;
                                }
                            }
                        }
                    }
                    // When a special flag and item number are given and this account lists that
                    // item, the computed amount is replaced by _realMoney.
                    if (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo) && arr.Contains(_specItemNo.ToUpper()))
                    {
                        saleTotalAmt = _realMoney;
                    }
                    dr["available_amt"] = saleTotalAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    // A positive amount is capped at the smaller of remain_amt and _realMoney2: 60
                    // with remain 40 and _realMoney2 100 becomes 40. Zero or negative amounts are
                    // written uncapped.
                    if (saleTotalAmt > 0)
                    {
                        var surAmt = SIString.TryDec(dr["remain_amt"]);
                        var minAmt = Math.Min(surAmt, _realMoney2);
                        if (saleTotalAmt > minAmt)
                        {
                            dr["available_amt"] = minAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                    }
                }
            }

            // Each grid gets its own copy of the table, projected to colsName in this order.
            // value_type '0' goes to dgvSpecList and '1' to dgvSpecListSend; rows with any other
            // value_type appear in neither.
            string[] colsName = { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag" };
            dgvSpecList.DataSource = new DataView(dt.Copy(), "value_type='0'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
            dgvSpecListSend.DataSource = new DataView(dt.Copy(), "value_type='1'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
        }
        //取消支付修改未设置专项储值卡可用金额
        private void SetSpecSaveList(decimal flowId, decimal payAmt)
        {
            // The single account loaded by flowId has every returned row checked with payAmt as
            // its available amount. The grids are then disabled so this allocation cannot be
            // changed on screen.
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            DataTable dt = new DataTable();
            dt = RetailGlobal.ServerBll.GetSpecSav(flowId);
            DataColumn colAvailableAmt = new DataColumn("chk_item", typeof(string));
            colAvailableAmt.DefaultValue = "0";
            dt.Columns.Add(colAvailableAmt);

            DataColumn colAvailableAmt1 = new DataColumn("available_amt", typeof(decimal));
            colAvailableAmt1.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
            dt.Columns.Add(colAvailableAmt1);
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    dr["available_amt"] = payAmt.ToString(RetailGlobal.PosSaleAmtPoint);
                    dr["chk_item"] = "1";
                }
            }

            string[] colsName = { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag" };
            dgvSpecList.DataSource = new DataView(dt.Copy(), "value_type='0'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
            dgvSpecListSend.DataSource = new DataView(dt.Copy(), "value_type='1'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
            dgvSpecList.Enabled = false;
            dgvSpecListSend.Enabled = false;
        }
        //获取付款界面已付款专项储值
        private void SetSpecSaveList(string flowNo)
        {
            if (!RetailGlobal.IsConnectonServer)
            {
                return;
            }
            // Source rows are the payments already recorded locally on flowNo. With none found,
            // the method returns without touching the grids.
            DataTable dt = RetailGlobal.Bll.GetSpecSavPayFlow(flowNo);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            //获取小类列表
            List<string> listClsno = new List<string>();
            //获取品牌列表
            List<string> listBrand = new List<string>();
            //获取货品列表
            List<string> listItemNo = new List<string>();
            // Distinct category codes, brands and item numbers of the main form's sale lines are
            // collected for the restriction match below.
            foreach (EVMETOR.MODEL.t_rm_saleflow item in _frmMain._listSaleFlow)
            {
                if (!listClsno.Contains(item.item_clsno))
                {
                    listClsno.Add(item.item_clsno);
                }
                if (!listBrand.Contains(item.item_brand))
                {
                    listBrand.Add(item.item_brand);
                }
                if (!listItemNo.Contains(item.item_no))
                {
                    listItemNo.Add(item.item_no);
                }
            }
            StringBuilder sb = new StringBuilder();
            // Each non-empty other1 value is added quoted with a trailing comma, and the last
            // comma is removed below, giving a list such as 'A','B' for the server query. With no
            // values the method returns.
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["other1"] != null && dr["other1"] != DBNull.Value && !string.Empty.Equals(dr["other1"]))
                {
                    sb.AppendFormat("'{0}',", dr["other1"]);
                }
            }
            if (sb.Length == 0)
            {
                return;
            }
            sb.Remove(sb.Length - 1, 1);
            DataTable dtDetail = RetailGlobal.ServerBll.GetSpecSavByFlowNo(sb.ToString());
            if (dtDetail != null && dtDetail.Rows.Count > 0)
            {
                bool matchFlag = false;
                // The loop stops at the first sub-account whose restriction hits any sale line.
                // Unlike the parameterless overload, these prefix and item comparisons are
                // case-sensitive.
                foreach (DataRow dr in dtDetail.Rows)
                {
                    if (dr["check_flag"].ToString() == "C")
                    {
                        string[] checkItems = dr["check_items"].ToString().Split(',');
                        foreach (string check_item in checkItems)
                        {
                            if (listClsno.Any(e => e.StartsWith(check_item)))
                            {
                                matchFlag = true;
                                break;
                            }
                        }
                        if (!matchFlag)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (dr["check_flag"].ToString() == "B")
                    {
                        string[] checkItems = dr["check_items"].ToString().Split(',');
                        foreach (string check_item in checkItems)
                        {
                            if (listBrand.Any(e => e.StartsWith(check_item)))
                            {
                                matchFlag = true;
                                break;
                            }
                        }
                        if (!matchFlag)
                        {
                            continue;
                        }
                        else
                        {
                            break;
                        }
                    }
                    else if (dr["check_flag"].ToString() == "I")
                    {
                        string[] checkItems = dr["check_items"].ToString().Split(',');
                        foreach (string check_item in checkItems)
                        {
                            if (listItemNo.Contains(check_item))
                            {
                                matchFlag = true;
                                break;
                            }
                        }
                        if (matchFlag)
                        {
                            break;
                        }
                    }
                }
                // When no sub-account matches any sale line, nothing is bound.
                if (!matchFlag)
                {
                    return;
                }
                DataColumn colAvailableAmt = new DataColumn("chk_item", typeof(string));
                colAvailableAmt.DefaultValue = "0";
                dtDetail.Columns.Add(colAvailableAmt);

                DataColumn colAvailableAmt1 = new DataColumn("available_amt", typeof(decimal));
                colAvailableAmt1.DefaultValue = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
                dtDetail.Columns.Add(colAvailableAmt1);

                if (dtDetail != null && dtDetail.Rows.Count > 0)
                {
                    decimal totalAmt1 = 0;
                    decimal totalAmt2 = 0;
                    foreach (DataRow dr in dtDetail.Rows)
                    {
                        // Rows are filled only in refund state when a return source flow number or
                        // a special flag and item are set. Each account then gets the amount paid
                        // on the local payment whose other1 equals its flow_id and is checked. Its
                        // amount is summed into totalAmt1 for value_type "0" and into totalAmt2
                        // otherwise. Rows with no such payment or a non-positive amount stay at 0,
                        // unchecked.
                        if (_savPayState == SavPayState.BackAmt)
                        { 
                            if ((_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo)) || (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo)))
                            {
                                DataRow[] drs = dt.Select(string.Format("other1='{0}'", dr["flow_id"]));
                                if (drs.Length <= 0)
                                {
                                    continue;
                                }
                                decimal amt1 = Convert.ToDecimal(drs[0]["pay_amount"]);//付款金额
                                if (amt1 <= 0)
                                {
                                    continue;
                                }
                                if ("0".Equals(dr["value_type"]))
                                {
                                    totalAmt1 += amt1;
                                }
                                else
                                {
                                    totalAmt2 += amt1;
                                }
                                dr["available_amt"] = amt1.ToString(RetailGlobal.PosSaleAmtPoint);
                                dr["chk_item"] = "1";
                            }
                        }
                    }
                    if ((totalAmt1 + totalAmt2) > 0)
                    {
                        decimal payAmt = 0;
                        // payAmt stays 0 when _tbxAmt_val does not parse.
                        decimal.TryParse(_tbxAmt_val, out payAmt);
                        // When the entered amount is below the sum, the amount box value drops to
                        // 0 and payAmt is handed out to rows in order. A row is kept whole while
                        // the rest covers it, the row that runs out is cut to what remains, and
                        // later rows are zeroed and unchecked, with the totals adjusted each time.
                        // Example: 50 against rows of 30 (type "0") and 40 gives 30 and 20.
                        if ((payAmt - totalAmt1 - totalAmt2) < 0)
                        {
                            _tbxAmt_val = 0.0M.ToString(RetailGlobal.PosSaleAmtPoint);
                            decimal saveDiff = payAmt;
                            foreach (DataRow dr in dtDetail.Rows)
                            {
                                if (saveDiff <= 0)
                                {
                                    if ("0".Equals(dr["value_type"]))
                                    {
                                        totalAmt1 -= SIString.TryDec(dr["available_amt"]);
                                    }
                                    else
                                    {
                                        totalAmt2 -= SIString.TryDec(dr["available_amt"]);
                                    }
                                    dr["available_amt"] = 0.0M;
                                    dr["chk_item"] = "0";
                                    continue;
                                }
                                if (_savPayState == SavPayState.BackAmt)
                                { 
                                    if ((_frmMain != null && !string.IsNullOrEmpty(_frmMain.ReturnSrcFlowNo)) || (!string.IsNullOrEmpty(_specFlag) && !string.IsNullOrEmpty(_specItemNo)))
                                    {
                                        DataRow[] drs = dt.Select(string.Format("other1='{0}'", dr["flow_id"]));
                                        if (drs.Length <= 0)
                                        {
                                            continue;
                                        }
                                        decimal amt1 = Convert.ToDecimal(drs[0]["pay_amount"]);//付款金额
                                        if (saveDiff < amt1)
                                        {
                                            if ("0".Equals(dr["value_type"]))
                                            {
                                                totalAmt1 -= amt1 - saveDiff;
                                            }
                                            else
                                            {
                                                totalAmt2 -= amt1 - saveDiff;
                                            }
                                            amt1 = saveDiff;
                                            dr["available_amt"] = amt1.ToString(RetailGlobal.PosSaleAmtPoint);
                                            dr["chk_item"] = "1";
                                            saveDiff = 0;
                                        }
                                        else
                                        {
                                            saveDiff -= amt1;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Otherwise the box keeps the portion not covered by sub-accounts: 100
                            // entered against 70 of sub-account payments leaves 30.
                            _tbxAmt_val = (payAmt - totalAmt1 - totalAmt2).ToString(RetailGlobal.PosSaleAmtPoint);
                        }
                        // The labels show the adjusted per-type totals only when some sub-account
                        // amount was found.
                        lbSpecLstTotalAmt.Text = totalAmt1.ToString(RetailGlobal.PosSaleAmtPoint);
                        lbSpecLstTotalAmtSend.Text = totalAmt2.ToString(RetailGlobal.PosSaleAmtPoint);
                    }

                    string[] colsName = { "chk_item", "available_amt", "remain_amt", "check_flag_desc", "check_items", "flow_id", "acc_num", "dec_num", "value_type", "check_flag" };
                    // Both grids are bound read-only, because the amounts come from the recorded
                    // payments.
                    dgvSpecList.DataSource = new DataView(dtDetail.Copy(), "value_type='0'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
                    dgvSpecListSend.DataSource = new DataView(dtDetail.Copy(), "value_type='1'", string.Empty, DataViewRowState.CurrentRows).ToTable(false, colsName);
                    dgvSpecList.Enabled = false;
                    dgvSpecListSend.Enabled = false;
                }
            }
        }
        //获取销售单
        private List<EVMETOR.MODEL.t_rm_saleflow> GetSaleList()
        {
            // The sale lines come from the main form for an open customer order in sale mode, from
            // the server for the GZHK case with a flow number, and otherwise from the form's own
            // _lstSaleFlow. The result can be null.
            List<EVMETOR.MODEL.t_rm_saleflow> lstSaleFlows = null;
            if (_frmMain != null && _frmMain.CurSaleWay == PosSaleWay.Sale && _frmMain.IsOpenCusOrderFlow)
            {
                lstSaleFlows = _frmMain.ListSaleFlow;
            }
            else if (_frmMain != null && _frmMain.IsGZHK && !string.IsNullOrEmpty(_frmMain.gz_flow_no))
            {
                // Server rows become sale lines with only flow number, item number, brand,
                // category and amount filled, which are the fields the restriction match reads. No
                // rows leaves the result null.
                DataTable gzflows = RetailGlobal.ServerBll.GetGZSaleFlow(_frmMain.gz_flow_no);
                if (gzflows != null && gzflows.Rows.Count > 0)
                {
                    lstSaleFlows = new List<EVMETOR.MODEL.t_rm_saleflow>();
                    foreach (DataRow dr in gzflows.Rows)
                    {
                        lstSaleFlows.Add(new  EVMETOR.MODEL.t_rm_saleflow() {
                            flow_no=SIString.TryStr(dr["flow_no"]),
                            item_no=SIString.TryStr(dr["item_no"]),
                            item_brand = SIString.TryStr(dr["item_brand"]),
                            item_clsno = SIString.TryStr(dr["item_clsno"]),
                            sale_money = SIString.TryDec(dr["sale_money"])
                        });
                    }
                }
            }
            else
            {
                lstSaleFlows = _lstSaleFlow;
            }
            return lstSaleFlows;
        }
        //获取付款单
        private List<eShop5POS.MODEL.t_rm_payflow> GetPayList()
        {
            // Without a main form there is no payment list, and the parameterless SetSpecSaveList
            // then skips its already-paid deductions.
            if (_frmMain != null)
                return _frmMain.ListPayFlow;
            
            return null;
        }
        #endregion

    }
}
