/*
 * Rewrites cigarette sale lines, picks a membership score rule for each sold item, attaches a
 * member to the current sale or detaches it, and prints kitchen tickets. These members of
 * FrmMainNew share the form's state: the sale lines in _listSaleFlow, bindingSaleFlow and the grid
 * GvSaleFlow, _posState, CurSaleWay, MemberKeZhi and global settings in RetailGlobal. A member
 * change re-prices the lines through ResetSaleDataByKeZhiVip, then resets the binding, moves to
 * the last line, refreshes the grid and recomputes totals, in that order. Kitchen printing first
 * finds which of four kitchen printers have items in the sale. It then swaps the global font for
 * the kitchen font and builds one or more tickets for each of those printers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        /// <summary>
        /// Builds cigaListSaleFlow from clones of _listSaleFlow. A "包" line priced above 100, or a
        /// "条" line above 1000, is replaced by a line at the cap with the original quantity, plus
        /// one gift line per whole unit that carries the excess price. Example: 2 packs at 130
        /// become one line of 2 × 100 = 200 and two gift lines of qty 1 at 30. The loop counts j up
        /// to the quantity, so 2.5 packs also get only two gift lines.
        /// </summary>
        public void CalculateItemsForCigarate()
        {
            this.cigaListSaleFlow = null;
            // The result is a new list, so removing and adding entries below leaves _listSaleFlow
            // itself as it was.
            this.cigaListSaleFlow = LoadListSaleFlowForCigarate(this._listSaleFlow);
            List<t_rm_saleflow> giftItems = new List<t_rm_saleflow>();
            List<t_rm_saleflow> splitItems = new List<t_rm_saleflow>();
            List<int> removedIndexes = new List<int>();
            List<t_rm_saleflow> removedItems = new List<t_rm_saleflow>();
            t_rm_saleflow current = new t_rm_saleflow();
            for (int i = 0; i < this.cigaListSaleFlow.Count; i++)
            {
                decimal sale_price = this.cigaListSaleFlow[i].sale_price;
                // The caps are per unit type: a single pack may keep up to 100 as its price, and a
                // carton up to 1000.
                decimal packLimit = new decimal(100);
                decimal cartonLimit = new decimal(1000);
                // The unit is trimmed so a padded unit code still matches. Lines of any other
                // unit, and lines at or under the cap, stay as they are.
                if (this.cigaListSaleFlow[i].unit_no.Trim() == "包")
                {
                    if (sale_price > packLimit)
                    {
                        current = this.cigaListSaleFlow[i];
                        decimal packQnty = current.sale_qnty;
                        removedIndexes.Add(i);
                        removedItems.Add(current);
                        // Flag 0 keeps the original quantity and name and sets the price to the
                        // cap.
                        t_rm_saleflow priceItem = this.LoadTSaleFlowForCigarate2(0, current, packLimit);
                        splitItems.Add(priceItem);
                        // Flag 1 makes a single-unit line named as a gift that carries the amount
                        // above the cap. The same object is then added once per unit, so every one
                        // of these entries refers to one instance.
                        t_rm_saleflow giftItem = this.LoadTSaleFlowForCigarate2(1, current, sale_price - packLimit);
                        for (int j = 1; j <= packQnty; j++)
                        {
                            giftItems.Add(giftItem);
                        }
                        current = null;
                    }
                }
                else if (this.cigaListSaleFlow[i].unit_no.Trim() == "条" && sale_price > cartonLimit)
                {
                    current = this.cigaListSaleFlow[i];
                    decimal cartonQnty = current.sale_qnty;
                    removedIndexes.Add(i);
                    removedItems.Add(current);
                    t_rm_saleflow priceItem = this.LoadTSaleFlowForCigarate2(0, current, cartonLimit);
                    splitItems.Add(priceItem);
                    t_rm_saleflow giftItem = this.LoadTSaleFlowForCigarate2(1, current, sale_price - cartonLimit);
                    for (int k = 1; k <= cartonQnty; k++)
                    {
                        giftItems.Add(giftItem);
                    }
                    current = null;
                }
            }
            // Removal waits until the indexed loop has finished, because removing inside it would
            // shift the later indexes and skip lines.
            foreach (t_rm_saleflow item in removedItems)
            {
                this.cigaListSaleFlow.Remove(item);
            }
            // The capped lines are appended after the untouched lines, and all gift lines come
            // last.
            this.cigaListSaleFlow.AddRange(splitItems);
            this.cigaListSaleFlow.AddRange(giftItems);
        }

        /// <summary>
        /// Clones each line in order into a new list. An empty input gives an empty list.
        /// </summary>
        public List<t_rm_saleflow> LoadListSaleFlowForCigarate(List<t_rm_saleflow> listSaleFrom)
		{
			List<t_rm_saleflow> list = new List<t_rm_saleflow>();
			foreach (t_rm_saleflow item in listSaleFrom)
			{
				t_rm_saleflow copy = this.LoadSaleFlowForCigarate(item);
				list.Add(copy);
			}
			return list;
		}

        /// <summary>
        /// For flag 0 it keeps the source quantity and names and uses the given price. For flag 1
        /// it sets quantity 1, sets both names to "礼品" and uses the given price. Any other flag
        /// ignores the price argument and takes the source line's price, but like flag 1 it still
        /// gets quantity 1 and the gift names.
        /// </summary>
        public t_rm_saleflow LoadTSaleFlowForCigarate2(int flag, t_rm_saleflow saleflowFrom, decimal sale_price)
		{
			t_rm_saleflow result = (saleflowFrom.Clone() as t_rm_saleflow);
			if (flag != 0 && flag != 1)
				sale_price = saleflowFrom.sale_price;
			result.sale_qnty = ((flag != 0) ? new decimal(1) : saleflowFrom.sale_qnty);
			// Source price and sale price are set alike, so later re-pricing from source_price
			// keeps the split amount.
			result.source_price = sale_price;
			result.sale_price = sale_price;
			// sale_money is set to the price times quantity, so a flag-0 line with
			// quantity 3 at 100 carries a money of 300.
			result.sale_money = sale_price * result.sale_qnty;
			result.item_name = ((flag != 0) ? "礼品" : saleflowFrom.item_name);
			result.item_subname = ((flag != 0) ? "礼品" : saleflowFrom.item_subname);
			return result;
		}

		/// <summary>
		/// Uses an "as" cast, so the result is null if Clone returns an object of another type.
		/// </summary>
		public t_rm_saleflow LoadSaleFlowForCigarate(t_rm_saleflow saleflowFrom)
		{
			return (saleflowFrom.Clone() as t_rm_saleflow);
		}

        /// <summary>
        /// For each sale row with sell_way 'A', it looks up the item's brand and class, finds
        /// matching brand (B), item (I) and class (C) score rules for the branch and member type,
        /// and stores the winning rule's sheet and value for the flow. Any exception is shown in a
        /// message box, and rows inserted before the failure stay.
        /// </summary>
        private void SpVipscoreruleItembz(string flowNo, string branchNo, string vipType, DataTable dtSaleFlow, DataTable dtItem)
		{
			try
			{
				DataRow[] saleRows = dtSaleFlow.Select("sell_way = 'A'");
				DataTable brandRules = RetailGlobal.Bll.GetScoreRule("B", branchNo, vipType);
				DataTable itemRules = RetailGlobal.Bll.GetScoreRule("I", branchNo, vipType);
				DataTable clsRules = RetailGlobal.Bll.GetScoreRule("C", branchNo, vipType);
				// Deletes the rule rows stored earlier for this flow, so running it again does not
				// add duplicates.
				RetailGlobal.Bll.DeleteScoreRuleSaleFlow(flowNo);
				foreach (DataRow saleRow in saleRows)
				{
					string varCode = saleRow["item_no"].ToString();
					// Single quotes are doubled to escape them in the DataTable filter. Indexing
					// [0] throws when the item is missing, and the catch below handles that.
					DataRow itemRow = dtItem.Select("item_no = '" + varCode.Replace("'", "''") + "'")[0];
					string brandNo = itemRow["item_brand"].ToString();
					string clsNo = itemRow["item_clsno"].ToString();
					DataRow brandRule = (brandRules.Select("var_code = '" + brandNo.Replace("'", "''") + "'").Length <= 0) ? null : brandRules.Select("var_code = '" + brandNo.Replace("'", "''") + "'")[0];
					DataRow itemRule = (itemRules.Select("var_code = '" + varCode.Replace("'", "''") + "'").Length <= 0) ? null : itemRules.Select("var_code = '" + varCode.Replace("'", "''") + "'")[0];
					// A class rule matches when its var_code is a prefix of the item's class
					// number. For example, class "0102" matches rule "01" because
					// substring('0102',1,2) is "01".
					DataRow clsRule = (clsRules.Select("var_code = substring('" + clsNo.Replace("'", "''") + "',1,len(var_code))").Length <= 0) ? null : clsRules.Select("var_code = substring('" + clsNo.Replace("'", "''") + "',1,len(var_code))")[0];
					decimal brandValue = (brandRule == null) ? 0 : Convert.ToDecimal(brandRule["var_value"]);
					decimal itemValue = (itemRule == null) ? 0 : Convert.ToDecimal(itemRule["var_value"]);
					decimal clsValue = (clsRule == null) ? 0 : Convert.ToDecimal(clsRule["var_value"]);
					string brandSheet = (brandRule == null) ? "" : brandRule["sheet_no"].ToString();
					string itemSheet = (itemRule == null) ? "" : itemRule["sheet_no"].ToString();
					string clsSheet = (clsRule == null) ? "" : clsRule["sheet_no"].ToString();
					// Precedence starts from the brand rule. A class rule with a sheet replaces it
					// when its value is greater or equal, and an item rule then does the same, so
					// ties go to item over class over brand. Example: brand 2, class 2, item 1
					// gives the class rule at 2. A missing brand rule counts as 0, so any class or
					// item rule with a value of 0 or more wins.
					decimal scoreValue = brandValue;
					string sheetNo = brandSheet;
					if (scoreValue <= clsValue && !string.IsNullOrEmpty(clsSheet))
					{
						scoreValue = clsValue;
						sheetNo = clsSheet;
					}
					if (scoreValue <= itemValue && !string.IsNullOrEmpty(itemSheet))
					{
						scoreValue = itemValue;
						sheetNo = itemSheet;
					}
					// When no rule matched, nothing is stored for that item.
					if (!string.IsNullOrEmpty(sheetNo))
						RetailGlobal.Bll.InsertScoreRuleSaleFlow(flowNo, varCode, sheetNo, scoreValue);
				}
			}
			catch (Exception ex)
			{
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
			}
		}

		#region 客至会员
		public PosOpState PosState
        {
            get
            {
                return this._posState;
            }
        }

		/// <summary>
		/// Null means no member is attached. SetKeZhiMemberSaleState sets this value and can clear
		/// it.
		/// </summary>
		public MemberKeZhiDTO MemberKeZhi { get; set; }

		public t_rm_ret_info RetInfo
        {
            get
            {
                return this._retInfo;
            }
        }

        /// <summary>
        /// If a regular VIP sale is active, this hands off to FunKeyVipSale and returns false. If a
        /// member is already attached, declining the cancel prompt returns false. Accepting it
        /// clears that member, re-prices the lines without it and then goes on to ask for a new
        /// member. A handler that returns null yields false, after any clearing already done.
        /// </summary>
        private bool InputKeZhiMember(LoginMemberHandler memberHandler)
        {
            if (this._vipSaleState)
            {
                this.FunKeyVipSale(false, memberHandler);
                return false;
            }
            if (this.MemberKeZhi != null)
            {
                this._needSpecial = false;
                if (MessageBox.Show("是否取消当前客至会员的交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    KzMemberFactory.KezhiClearMemberInfo(this);
                    this.SetScreenForKeZhiMember();
                    // Lines are re-priced only in PLU state with at least one line. An empty sale
                    // is reset instead.
                    if (this._posState == PosOpState.PLU && this.bindingSaleFlow.Count >= 1)
                    {
                        this.ResetSaleDataByKeZhiVip(false);
                        this.bindingSaleFlow.ResetBindings(false);
                        // Moves the grid position to the last line after the binding reset.
                        this.bindingSaleFlow.Position = this._listSaleFlow.Count - 1;
                        this.GvSaleFlow.Refresh();
                        this.SetTotalAmt();
                    }
                    else if (this.bindingSaleFlow.Count == 0)
                    {
                        this.ResetSaleState(false, false);
                    }
                }
                else
                {
                    return false;
                }
            }
            MemberKeZhiDTO memberKeZhiDTO = new MemberKeZhiDTO();
            if (memberHandler != null)
            {
                memberKeZhiDTO = memberHandler(this);
                if (memberKeZhiDTO == null)
                {
                    return false;
                }
                // MemberKeZhi is assigned before KezhiMemberComplement is called with this form.
                this.MemberKeZhi = memberKeZhiDTO;
                KzMemberFactory.KezhiMemberComplement(this);
                this.SetScreenForPosId();
                this.SetKeZhiMemberSaleState(memberKeZhiDTO);
                this.SetScreenForKeZhiMember();
            }
            // Re-prices the existing lines as member lines, with the same refresh order as the
            // cancel path.
            if (this._posState == PosOpState.PLU && this.bindingSaleFlow.Count >= 1)
            {
                this.ResetSaleDataByKeZhiVip(true);
                this.bindingSaleFlow.ResetBindings(false);
                this.bindingSaleFlow.Position = this._listSaleFlow.Count - 1;
                this.GvSaleFlow.Refresh();
                this.SetTotalAmt();
            }
            return true;
        }

        /// <summary>
        /// Offline version of member entry. Here, accepting the cancel prompt clears the member and
        /// returns false without asking for a new one. Declining it falls through to the input
        /// dialog. Once the dialog is shown, the method returns true whatever KezhiMemberOffline
        /// returns.
        /// </summary>
        private bool InputKeZhiMember_Offline()
		{
			if (this._vipSaleState)
			{
				this.FunKeyVipSale(false, null);
				return false;
			}
			if (this.MemberKeZhi != null)
			{
				this._needSpecial = false;
				if (MessageBox.Show("是否取消当前客至会员的交易？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					this.ClearMemberKezhi();
					this.SetScreenForKeZhiMember();
					this.ClearInput();
					if (this._posState == PosOpState.PLU && this.bindingSaleFlow.Count >= 1)
					{
						this.ResetSaleDataByKeZhiVip(false);
						this.bindingSaleFlow.ResetBindings(false);
						this.bindingSaleFlow.Position = this._listSaleFlow.Count - 1;
						this.GvSaleFlow.Refresh();
						this.SetTotalAmt();
					}
					else if (this.bindingSaleFlow.Count == 0)
					{
						this.ResetSaleState(false, false);
					}
					return false;
				}
			}
			using (FrmInputKZVip frmInputKZVip = new FrmInputKZVip())
			{
				this._needSpecial = false;
				DialogResult dialogResult = frmInputKZVip.ShowDialog();
				if (dialogResult == DialogResult.OK)
				{
					this.KezhiMemberOffline(frmInputKZVip.InVip);
				}
				else
				{
					// If a member must be entered first and the dialog was cancelled, it shows a
					// message and resets _vipIsFirst.
					if (RetailGlobal.IsVipMustFirst)
					{
						this.ShowMessage(Language.GetString("#01993_2"));
						this._vipIsFirst = false;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// Maps an offline VIP record to a member DTO only when isKZ is "1". Otherwise it shows a
        /// message and returns false. Price type, sale way and PriceDiscount are then taken from
        /// the member's level row, which replaces the price type and sale way copied from the
        /// record.
        /// </summary>
        public bool KezhiMemberOffline(t_rm_vip_info inVip)
		{
            if (SIString.TryStr(inVip.isKZ) == "1")
			{
				MemberKeZhiDTO memberKeZhiDTO = new MemberKeZhiDTO();
                memberKeZhiDTO.birthday = inVip.birthday.ToString("yyyy-MM-dd hh:mm:ss");
				memberKeZhiDTO.memberId = inVip.card_id;
				memberKeZhiDTO.integral = Convert.ToInt32(inVip.now_acc_num);
				memberKeZhiDTO.name = inVip.vip_name;
				memberKeZhiDTO.mobileNo = inVip.mobile;
				memberKeZhiDTO.levelCode = inVip.card_type;
				memberKeZhiDTO.level = inVip.type_name;
                memberKeZhiDTO.price_type = Convert.ToInt32(inVip.price_type);
                memberKeZhiDTO.sale_way = inVip.sale_way;
                memberKeZhiDTO.discount = inVip.discount;
                memberKeZhiDTO.discountflag = "0";
				// The level row is read before the class discounts are loaded. The discounts
				// replace _lstVipTypeClsDis whenever a non-null list comes back, so they are
				// already replaced if the level check below fails.
				DataRow vipType = RetailGlobal.Bll.GetVipType(memberKeZhiDTO.levelCode);
				if (!string.IsNullOrEmpty(memberKeZhiDTO.levelCode))
				{
					List<t_rm_vip_cls_discount> vipTypeClsDiscount = CommonMethod.GetVipTypeClsDiscount(memberKeZhiDTO.levelCode);
					if (vipTypeClsDiscount != null)
					{
						this._lstVipTypeClsDis.Clear();
						this._lstVipTypeClsDis.AddRange(vipTypeClsDiscount);
					}
				}
				// A level code with no matching level row stops here, and no member is attached.
				if (vipType == null)
				{
					this._needSpecial = false;
					MessageBox.Show("思迅会员等级未能匹配客至会员等级[" + memberKeZhiDTO.levelCode + "]，请检查！", RetailGlobal.AppTitle);
					return false;
				}
				// TryInt falls back to 0 when the level row's price_type cannot be read as a
				// number.
				memberKeZhiDTO.price_type = SIString.TryInt(vipType["price_type"], 0);
				memberKeZhiDTO.sale_way = vipType["sale_way"].ToString();
				memberKeZhiDTO.PriceDiscount = SIString.TryDec(vipType["discount"]);
				this.SetScreenForPosId();
				this.SetKeZhiMemberSaleState(memberKeZhiDTO);
				this.SetScreenForKeZhiMember();
				if (this._posState == PosOpState.PLU && this.bindingSaleFlow.Count >= 1)
				{
					this.ResetSaleDataByKeZhiVip(true);
					this.bindingSaleFlow.ResetBindings(false);
					this.bindingSaleFlow.Position = this._listSaleFlow.Count - 1;
					this.GvSaleFlow.Refresh();
					this.SetTotalAmt();
				}
			}
			else
			{
				this._needSpecial = false;
				MessageBox.Show("非客至会员", RetailGlobal.AppTitle);
				return false;
			}
			return true;
		}

        public void SetScreenForKeZhiMember()
        {
        }

        /// <summary>
        /// Works only in Sale or Return mode. It rebuilds _listSaleFlow from clones of the bound
        /// lines. When isVip is false it blanks card_id and card_no and drops the "pv" spec flag.
        /// Lines with a price of zero are kept unchanged.
        /// </summary>
        private void ResetSaleDataByKeZhiVip(bool isVip)
		{
			List<t_rm_saleflow> newList = new List<t_rm_saleflow>();
			if (this.CurSaleWay == PosSaleWay.Sale || this.CurSaleWay == PosSaleWay.Return)
			{
				foreach (t_rm_saleflow item in this.bindingSaleFlow)
				{
					t_rm_saleflow saleFlow = item.Clone() as t_rm_saleflow;
					if (!isVip)
					{
						saleFlow.card_id = "";
						saleFlow.card_no = "";
						if (saleFlow.spec_flag == "pv")
						{
							saleFlow.spec_flag = "";
						}
					}
					if (saleFlow.sale_price == new decimal(0))
					{
						newList.Add(saleFlow);
					}
					else
					{
						// Lines flagged "pd" or "pc" keep their current price. All other lines get
						// their price back from source_price, and their money is recomputed from
						// that price.
						if (!(saleFlow.spec_flag.ToLower() == "pd") && !(saleFlow.spec_flag.ToLower() == "pc"))
						{
							// The rounding digits come from the second character of the format
							// setting. A value such as "F2" gives 2 decimal places, and only one
							// digit is read.
							saleFlow.sale_price = Math.Round(saleFlow.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
							saleFlow.sale_money = Math.Round(saleFlow.sale_price * saleFlow.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
						}
						// When member-card salesmen are enabled and the VIP has one, the global
						// SaleMan is overwritten and stamped on each priced line.
						if (RetailGlobal.PVipCardSaleMan && !string.IsNullOrEmpty(this._vipInfo.saleman_id.Trim()))
						{
							RetailGlobal.SaleMan = this._vipInfo.saleman_id.Trim();
							this.SetSaleMan();
							saleFlow.sale_man = RetailGlobal.SaleMan;
						}
						newList.Add(saleFlow);
						// Called with the list being built, right after this line has been added
						// to it.
						this.SaleQtyAddInPLU(newList, saleFlow, saleFlow.sale_qnty, null);
					}
				}
				// The list is cleared and refilled in place rather than replaced, so other
				// references to the same list object see the new lines.
				this._listSaleFlow.Clear();
				foreach (t_rm_saleflow newItem in newList)
				{
					this._listSaleFlow.Add(newItem);
				}
			}
		}

        /// <summary>
        /// Shows the server connection state on the status label, green when online and red when
        /// offline.
        /// </summary>
        public void SetScreenForPosId()
        {
            if (RetailGlobal.IsConnectonServer)
            {
                this.lblStatus.Text = "联网";
                this.lblStatus.ForeColor = Color.Green;
            }
            else
            {
                this.lblStatus.Text = "断网";
                this.lblStatus.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Clears the regular VIP sale flag and attaches the given member. Calling it with no
        /// argument detaches the member.
        /// </summary>
        public void SetKeZhiMemberSaleState(MemberKeZhiDTO vipInfo = null)
        {
            this._vipSaleState = false;
            this.MemberKeZhi = vipInfo;
            bool isDoubleModule = RetailGlobal.IsDoubleModule;
        }
        #endregion

        /// <summary>
        /// 厨房单打印
        /// </summary>
        public void KitchenPrint()
        {
            // Collects each item number once, so the print setup is queried once per distinct
            // item.
            List<string> itemNos = new List<string>();
            foreach (t_rm_saleflow saleFlow in this._listSaleFlow)
            {
                if (!itemNos.Contains(saleFlow.item_no))
                {
                    itemNos.Add(saleFlow.item_no);
                }
            }
            DataTable printSetup = RetailGlobal.Bll.GetItemPrintSetupInfoByItemNoLst(itemNos);
            // Items with no print setup rows print nothing.
            if (printSetup.Rows.Count == 0)
            {
                return;
            }
            // Slot n-1 holds n when any item is flagged for kitchen printer n, and 0 otherwise.
            // For example, if only Kitchen_print2 is "1" the array is {0,2,0,0} and only printer 2
            // is used.
            int[] printFlags = new int[4];
            foreach (DataRow row in printSetup.Rows)
            {
                if (row["Kitchen_print1"].ToString().Trim() == "1")
                {
                    printFlags[0] = 1;
                }
                if (row["Kitchen_print2"].ToString().Trim() == "1")
                {
                    printFlags[1] = 2;
                }
                if (row["Kitchen_print3"].ToString().Trim() == "1")
                {
                    printFlags[2] = 3;
                }
                if (row["Kitchen_print4"].ToString().Trim() == "1")
                {
                    printFlags[3] = 4;
                }
            }
            for (int i = 1; i <= 4; i++)
            {
                if (printFlags[i - 1] == i)
                {
                    string printerName = "";
                    string styleValue = "";
                    string printerKey = "";
                    string styleKey = "";
                    // Finds the printer name under "kitchen_printN" and the paper style under
                    // "kitchen_printN_style" by exact key match.
                    foreach (KeyValuePair<string, string> keyValuePair in RetailGlobal.KitchenPrint)
                    {
                        if (keyValuePair.Key.Equals("kitchen_print" + i.ToString()))
                        {
                            printerName = keyValuePair.Value;
                            printerKey = keyValuePair.Key;
                        }
                        if (keyValuePair.Key.Equals("kitchen_print" + i.ToString() + "_style"))
                        {
                            styleValue = keyValuePair.Value;
                            styleKey = keyValuePair.Key;
                        }
                    }
                    // A printer that is not configured, or is set to "NONE", is skipped.
                    if (!string.IsNullOrEmpty(printerName) && !(printerName == "NONE"))
                    {
                        // The print routines measure and print with the global font, so the
                        // kitchen font is put in place for this printer and the previous font is
                        // restored after it.
                        int fontSize = RetailGlobal.FontSize;
                        string fontName = RetailGlobal.FontName;
                        RetailGlobal.FontSize = RetailGlobal.KitchenFontSize;
                        RetailGlobal.FontName = RetailGlobal.KitchenFontName;
                        // With food sale enabled and a food card number entered, the other ticket
                        // layout is used.
                        if (RetailGlobal.OpenFoodSale && this.FoodCardNo.Trim() != string.Empty)
                        {
                            this.KitchenPrintOther(printerName, styleValue, printerKey, styleKey, printSetup);
                        }
                        else
                        {
                            this.KitchenPrint(printerName, styleValue, printerKey, styleKey, printSetup);
                        }
                        RetailGlobal.FontSize = fontSize;
                        RetailGlobal.FontName = fontName;
                        // Waits one second on the calling thread after each printer before moving
                        // to the next.
                        Thread.Sleep(1000);
                    }
                }
            }
        }

        /// <summary>
        /// 厨房单打印
        /// </summary>
        public void KitchenPrint(string printerName, string styleValue, string printerKey, string styleKey, DataTable dbitemsPrintSetup)
        {
            // Measures the width of "a" in millimetres with the current global font and divides
            // the paper width by it to get characters per line. Example: if "a" is 2 mm wide on 58
            // mm paper, lineWidth is 29. A style other than 58, 76 or 80 keeps 32. If the measured
            // width is 0, the default for that paper size is used.
            float charWidth = 0f;
            string sample = "a";
            Font font = new Font(RetailGlobal.FontName, (float)RetailGlobal.FontSize, FontStyle.Regular);
            Graphics graphics = base.CreateGraphics();
            graphics.PageUnit = GraphicsUnit.Millimeter;
            SizeF sizeF = graphics.MeasureString(sample, font, 1000, StringFormat.GenericTypographic);
            charWidth = sizeF.Width;
            graphics.Dispose();
            int lineWidth = 32;
            string line = string.Empty;
            decimal totalMoney = 0;
            switch (styleValue.Replace("mm", ""))
            {
                case "58":
                    lineWidth = 32;
                    if (charWidth != 0f)
                    {
                        lineWidth = (int)(58f / charWidth);
                    }
                    break;
                case "76":
                    lineWidth = 40;
                    if (charWidth != 0f)
                    {
                        lineWidth = (int)(76f / charWidth);
                    }
                    break;
                case "80":
                    lineWidth = 42;
                    if (charWidth != 0f)
                    {
                        lineWidth = (int)(80f / charWidth);
                    }
                    break;
            }
            // Despite its name, this list collects the whole combined ticket. Each MergeLst result
            // is assigned back to it.
            List<string> headerLines = new List<string>();
            if (this.CurSaleWay == PosSaleWay.Return)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("[厨房打印][退单]", string.Empty, lineWidth, true));
            }
            else
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("[厨房打印]", string.Empty, lineWidth, true));
            }
            if (RetailGlobal.Kitchen_BranchName)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("门店名称: ", RetailGlobal.BranchName, lineWidth, true));
            }
            string flowNo = Gfunc.GetFlowNo();
            // Optionally prints only the last N characters of the flow number (default 5). For
            // example, "0012345678" with N = 5 prints "45678". A number no longer than N is
            // printed whole.
            if (Gfunc.GetLocalSysParam("pos", "food_printlast", "0", RetailGlobal.InitFile) == "1")
            {
                int lastNum = SIString.TryInt(Gfunc.GetLocalSysParam("pos", "food_printlast_num", "5", RetailGlobal.InitFile));
                if (flowNo.Length - lastNum > 0)
                {
                    flowNo = flowNo.Substring(flowNo.Length - lastNum);
                }
            }
            if (RetailGlobal.Kitchen_FlowNo)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("单号:", flowNo, lineWidth, true));
            }
            if (RetailGlobal.Kitchen_BranchNo)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("门店号:", RetailGlobal.BranchNo, lineWidth, true));
            }
            if (RetailGlobal.Kitchen_Time)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("打印时间: ", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), lineWidth, true));
            }
            if (RetailGlobal.Kitchen_SaleMan)
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("营业员:", RetailGlobal.Bll.GetSalerName(RetailGlobal.SaleMan), lineWidth, true));
            }
            // A dash rule exactly one line wide separates the header from the item lines.
            headerLines = this.MergeLst(headerLines, new string[]
            {
                "".PadLeft(lineWidth, '-')
            });
            if (RetailGlobal.PrcAmt_PrintKitchen)
            {
                line = (Gfunc.PrintStrAlign("商品名", lineWidth - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left) + Gfunc.PrintStrAlign("数量", RetailGlobal.QtyLen, TextAlign.Right)) + Gfunc.PrintStrAlign("单价", RetailGlobal.PrcLen, TextAlign.Right);
                headerLines = this.MergeLst(headerLines, new string[]
                {
                    line
                });
            }
            else
            {
                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("商品名", "数量", lineWidth, true));
            }
            string qtyText = string.Empty;
            string priceText = string.Empty;
            string nameText = string.Empty;
            // Holds the flow_id of each line already printed, so a line matched by more than one
            // setup row appears only once.
            IList<decimal> printedIds = new List<decimal>();
            // With the default "0", every item for this printer goes on one combined ticket.
            string printSingle = Gfunc.GetLocalSysParam("pos", "kitchen_single_print", "0", RetailGlobal.InitFile);
            if (printSingle.Equals("0"))
            {
                // The column is named by the printer key, so the filter is for example
                // kitchen_print2='1'.
                DataRow[] rows = dbitemsPrintSetup.Select(printerKey + "='1'");
                foreach (DataRow row in rows)
                {
                    string item_no = row["item_no"].ToString();
                    foreach (t_rm_saleflow saleFlow in this._listSaleFlow)
                    {
                        if (!printedIds.Contains(saleFlow.flow_id) && saleFlow.item_no.Equals(item_no.Trim()))
                        {
                            printedIds.Add(saleFlow.flow_id);
                            if (this.CurSaleWay == PosSaleWay.Return)
                            {
                                // Return tickets show the negated quantity, so a stored 2 prints
                                // as -2.00.
                                qtyText = (0 - saleFlow.sale_qnty).ToString("0.00");
                            }
                            else
                            {
                                qtyText = saleFlow.sale_qnty.ToString("0.00");
                            }
                            priceText = saleFlow.sale_price.ToString("0.00");
                            if (RetailGlobal.PrcAmt_PrintKitchen)
                            {
                                line = (Gfunc.PrintStrAlign(saleFlow.item_subname, lineWidth - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left) + Gfunc.PrintStrAlign(qtyText, RetailGlobal.QtyLen, TextAlign.Right)) + Gfunc.PrintStrAlign(priceText, RetailGlobal.PrcLen, TextAlign.Right);
                                headerLines = this.MergeLst(headerLines, new string[]
                                {
                                    line
                                });
                            }
                            else
                            {
                                // If the name and quantity together reach the line width in bytes
                                // (Encoding.Default), the full name is passed on to be split.
                                // Otherwise the name is cut to at most (lineWidth − quantity
                                // length) / 2 characters. Example: width 32 and "2.00" allow 14
                                // characters, so a 6-character name stays whole.
                                nameText = ((lineWidth <= Encoding.Default.GetByteCount(saleFlow.item_subname + qtyText)) ? saleFlow.item_subname : saleFlow.item_subname.Substring(0, Math.Min(saleFlow.item_subname.Length, (lineWidth - qtyText.Length) / 2)));
                                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount(nameText, qtyText, lineWidth, true));
                            }
                            // Totals the money of every printed line. It appears only when prices
                            // are printed.
                            totalMoney += saleFlow.sale_money;
                            // In combined mode a memo line is printed only when Kitchen_Memo is
                            // enabled.
                            if (!string.IsNullOrEmpty(saleFlow.memo) && RetailGlobal.Kitchen_Memo)
                            {
                                headerLines = this.MergeLst(headerLines, this.CombineStringAndSplitWithMaxByteCount("备注: ", saleFlow.memo.Trim(), lineWidth, true));
                            }
                        }
                    }
                }
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    // The total is appended as an unformatted decimal.
                    headerLines.Add("总金额:" + totalMoney);
                }
                List<PrintString> printStrings = new List<PrintString>();
                foreach (string str in headerLines)
                {
                    printStrings.Add(new PrintString(str));
                }
                List<t_pos_printer_out> outLines = new List<t_pos_printer_out>();
                foreach (PrintString printString in printStrings)
                {
                    outLines.Add(new t_pos_printer_out
                    {
                        BigFont = printString.IsBigSize,
                        Text = printString.PrtSrt,
                        FontSize = RetailGlobal.FontSize
                    });
                }
                // Forces Windows printing for this job. Afterwards the flag is set from the
                // select_win_print setting, not from its earlier value.
                RetailGlobal.PosPrinter.IsWindowPrinter = true;
                RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                RetailGlobal.PosPrinter.PrintOut(outLines);
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
                return;
            }
            // Single mode prints one ticket per setup row, each repeating the full header.
            // totalMoney is reset for each ticket; printedIds is not, so a line prints once.
            DataRow[] singleRows = dbitemsPrintSetup.Select(printerKey + "='1'");
            // Each setup row gets its own ticket. If its lines were already printed for an earlier
            // row, the ticket has only the header, with a total of 0 when prices are printed.
            foreach (DataRow singleRow in singleRows)
            {
                List<string> lines = new List<string>();
                // headerLines holds only the header here, because the combined branch returns
                // before this point.
                lines.AddRange(headerLines);
                totalMoney = 0;
                string singleItemNo = singleRow["item_no"].ToString();
                foreach (t_rm_saleflow singleFlow in this._listSaleFlow)
                {
                    if (!printedIds.Contains(singleFlow.flow_id) && singleFlow.item_no.Equals(singleItemNo.Trim()))
                    {
                        printedIds.Add(singleFlow.flow_id);
                        if (this.CurSaleWay == PosSaleWay.Return)
                        {
                            qtyText = (0 - singleFlow.sale_qnty).ToString("0.00");
                        }
                        else
                        {
                            qtyText = singleFlow.sale_qnty.ToString("0.00");
                        }
                        priceText = singleFlow.sale_price.ToString("0.00");
                        if (RetailGlobal.PrcAmt_PrintKitchen)
                        {
                            line = (Gfunc.PrintStrAlign(singleFlow.item_subname, lineWidth - RetailGlobal.QtyLen - RetailGlobal.PrcLen, TextAlign.Left) + Gfunc.PrintStrAlign(qtyText, RetailGlobal.QtyLen, TextAlign.Right)) + Gfunc.PrintStrAlign(priceText, RetailGlobal.PrcLen, TextAlign.Right);
                            lines = this.MergeLst(lines, new string[]
                            {
                                line
                            });
                        }
                        else
                        {
                            nameText = ((lineWidth <= Encoding.Default.GetByteCount(singleFlow.item_subname + qtyText)) ? singleFlow.item_subname : singleFlow.item_subname.Substring(0, Math.Min(singleFlow.item_subname.Length, (lineWidth - qtyText.Length) / 2)));
                            lines = this.MergeLst(lines, this.CombineStringAndSplitWithMaxByteCount(nameText, qtyText, lineWidth, true));
                        }
                        totalMoney += singleFlow.sale_money;
                        if (!string.IsNullOrEmpty(singleFlow.memo))
                        {
                            lines = this.MergeLst(lines, this.CombineStringAndSplitWithMaxByteCount("备注: ", singleFlow.memo.Trim(), lineWidth, true));
                        }
                    }
                }
                if (RetailGlobal.PrcAmt_PrintKitchen)
                {
                    lines.Add("总金额:" + totalMoney);
                }
                List<PrintString> singleStrings = new List<PrintString>();
                foreach (string singleStr in lines)
                {
                    singleStrings.Add(new PrintString(singleStr));
                }
                List<t_pos_printer_out> singleOut = new List<t_pos_printer_out>();
                foreach (PrintString printString2 in singleStrings)
                {
                    singleOut.Add(new t_pos_printer_out
                    {
                        BigFont = printString2.IsBigSize,
                        Text = printString2.PrtSrt
                    });
                }
                // Each single ticket opens, prints to and closes the printer on its own, with the
                // same Windows-printer toggle as combined mode.
                RetailGlobal.PosPrinter.IsWindowPrinter = true;
                RetailGlobal.PosPrinter.OpenPrinter(printerName, "");
                RetailGlobal.PosPrinter.PrintOut(singleOut);
                RetailGlobal.PosPrinter.ClosePrinter();
                RetailGlobal.PosPrinter.IsWindowPrinter = Gfunc.GetLocalSysParam("pos", "select_win_print", "0", RetailGlobal.InitFile).Equals("1");
            }
        }
    }
}
