/*
 * Handles the takeaway-order key for a date range in the main POS form. It first checks the server
 * connection, then shows an order picker dialog and acts on how that dialog closes. On OK it loads
 * the order's lines into the current sale, switching to return mode when the order points back to
 * an earlier flow, and applies the member card. If that order is already paid, it also saves the
 * bill with a single pay row, books points, may open the cash drawer, prints the receipt and
 * finishes through the "tot" key function. On Yes it only prints a delivery slip from the order's
 * lines and then resets the sale state; both paths share the form's sale and pay lists, bindings
 * and the global printer settings.
 */
namespace eShop5POS
{
	using eShop5POS.Commen;
	using eShop5POS.MODEL;
	using PubWShopForm;
	using EVMETOR.Common;
	using EVMETOR.ESHOP5.Kezhi;
	using EVMETOR.MODEL;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Management;
	using System.Media;
	using System.Text;
	using System.Timers;
	using System.Web.Services.Protocols;
	using System.Windows.Forms;
	using PrintString = eShop5POS.Gfunc.PrintString;

	public partial class FrmMainNew : Form, IFrmMain
	{
		/// <summary>
		/// dtStart and dtEnd are passed unchanged to the FrmCHOrder dialog. When the dialog returns
		/// anything other than OK or Yes, resetting _needSpecial is the only effect.
		/// </summary>
		public void FunKeyCH(DateTime dtStart, DateTime dtEnd)
		{
			// This check runs before the dialog opens, so with no server link the picker is never
			// shown and message #0111 is the only result.
			if (!RetailGlobal.ServerBll.TestConnection())
			{
				this._needSpecial = false;
				MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
			}
			else
			{
				FrmCHOrder order = new FrmCHOrder(dtStart, dtEnd);
				this._needSpecial = false;
				DialogResult result = order.ShowDialog();
				if (result == DialogResult.OK)
				{
					// These four values stay on the form after the dialog closes; _cHSheetNo is
					// later written into the pay memo and passed to UpdateCHOrderNewState.
					this._returnSrcFlowNo = order.ReturnFlowNo;
					this._isCHPayed = order.IsPayed;
					this._cHPayType = order.PayType;
					this._cHSheetNo = order.OldFlowNo;
					// A non-empty ReturnFlowNo switches the form to return-by-sheet mode and loads
					// the return flow list for that store and source flow.
					if (!string.IsNullOrEmpty(this._returnSrcFlowNo))
					{
						this._curSaleWay = PosSaleWay.Return;
						this._IsReturnBySheet = true;
						this._returnPayWay = order.OperType;
						this._lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, this.ReturnSrcFlowNo);
					}
					this._listSaleFlow.Clear();
					// Every order line is stamped with the order's card id and number before it
					// enters the sale list, so the saved bill carries the member card.
					foreach (EVMETOR.MODEL.t_rm_saleflow item in order.lstSaleFlow)
					{
						item.card_id = order.WCardID;
						item.card_no = order.WCardNO;
						this._listSaleFlow.Add(item);
					}
					// After the grid is refreshed, Position is set to the last line so the newest
					// item is selected.
					this.ResetSaleFlowData();
					this.bindingSaleFlow.ResetBindings(false);
					this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
					this.GvSaleFlow.Refresh();
					this.SetTotalAmt();
					this.ShowMessage(this._msgString);
					this.ClearInput();
					// The member lookup uses the order's card id; when it returns null the sale
					// stays non-member and SavePosBill later gets null for the member.
					EVMETOR.MODEL.t_rm_vip_info info = CommonMethod.GetVipInfo(order.WCardID, 0, RetailGlobal.VipdctType);
					if (info != null)
					{
						this._vipSaleState = true;
						this._vipInfo = info;
						this.SetVip();
					}
					this.IsCHRD = true;
					this.bindingSaleFlow.DataSource = this._listSaleFlow;
					// Only a paid order is saved and printed here; an unpaid one just stays loaded
					// in the sale grid.
					if (this._isCHPayed)
					{
						// flowNo is the bill number passed to SavePosBill, UpdateCHOrderNewState
						// and the point calls, so all three refer to the same bill.
						string flowNo = Gfunc.GetFlowNo();
						t_rm_payflow item = new t_rm_payflow
						{
							pay_way = order.OperType
						};
						// Maps the order's pay code to a printable pay name for four known codes;
						// any other code leaves pay_name unset.
						if (order.OperType == "SAV")
						{
							item.pay_name = "储值卡";
						}
						else if (order.OperType == "EL")
						{
							item.pay_name = "饿了么";
						}
						else if (order.OperType == "MT")
						{
							item.pay_name = "美团支付";
						}
						else if (order.OperType == "BD")
						{
							item.pay_name = "百度支付";
						}
						item.coin_no = "RMB";
						item.coin_rate = 1M;
						// sell_way 'B' marks a return and 'A' a sale, using the same ReturnFlowNo
						// test that set return mode earlier; for returns, voucher_no also holds
						// the source flow.
						if (!string.IsNullOrEmpty(this._returnSrcFlowNo))
						{
							item.sell_way = 'B';
						}
						else
						{
							item.sell_way = 'A';
						}
						// sale_amount takes SaleTotalAmt after SetTotalAmt has run above, while
						// pay_amount and convert_amt take the order amount from the dialog.
						item.sale_amount = this.SaleTotalAmt;
						item.pay_amount = order.OrderAmt;
						item.card_no = order.WCardNO;
						item.pay_card = order.WCardID;
						item.convert_amt = order.OrderAmt;
						item.vip_no = order.WCardNO;
						item.card_id = order.WCardID;
						item.oper_id = RetailGlobal.CashierNo;
						item.oper_date = RetailGlobal.DefDateTime;
						if (!string.IsNullOrEmpty(this._returnSrcFlowNo))
						{
							item.voucher_no = this._returnSrcFlowNo;
						}
						item.memo = "外卖单号:" + this._cHSheetNo;
						item.pay_card_name = order.WVipName;
						item.remainMoney = order.WResidualAmt;
						item.flow_id = 1;
						// The whole order is settled by this one pay row with flow_id 1; it is
						// added to the pay binding and passed to SavePosBill and PrintPayInfo.
						List<t_rm_payflow> orderPayFlowData = new List<t_rm_payflow> {
							item
						};
						this.bindingPayFlow.Add(item);
						foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in this._listSaleFlow)
						{
							saleFlow.card_id = order.WCardID;
							saleFlow.card_no = order.WCardNO;
						}
						RetailGlobal.Bll.SavePosBill(flowNo.Trim(), RetailGlobal.StoreNo, RetailGlobal.CounterNo.Trim(), RetailGlobal.SaleMan.Trim(), RetailGlobal.ShiftNumber.Trim(), RetailGlobal.PosId, RetailGlobal.CashierNo, this._vipSaleState ? this._vipInfo : null, this._listSaleFlow, orderPayFlowData);
						// Only a normal sale links the takeaway order to the new bill number; a
						// return leaves the order state call out.
						if (string.IsNullOrEmpty(this._returnSrcFlowNo))
						{
							RetailGlobal.Bll.UpdateCHOrderNewState("", this._cHSheetNo, flowNo.Trim(), RetailGlobal.CashierNo);
						}
						this._posState = PosOpState.CHG;
						if ((this.CurSaleWay == PosSaleWay.Sale) || (this.CurSaleWay == PosSaleWay.Return))
						{
							// Points are booked only for a member sale not paid by member account.
							// The new point total is read from VipInfo after InsertAccList, and a
							// separate flow number is drawn just for the log entry.
							if (this._vipSaleState && (!this.GetIsVipPay()))
							{
								this._vipCurPoint = RetailGlobal.Bll.GetVipCurConsumeAcc(flowNo, true, ref this._isOnlinePoint);
								RetailGlobal.Bll.InsertAccList(flowNo, this._vipCurPoint, this.VipInfo);
								this._vipCurVipPoint = this.VipInfo.accCurKj;
								string sheetNo = Gfunc.GetFlowNo(false);
								RetailGlobal.OperLogger.WriteLog(new eShop5POS.Common.LoggerModel
								{
									sheetNo = sheetNo,
									operType = "TOT",
									money = 0M,
									strMemo = "增加本地积分流水记录.",
									operId = RetailGlobal.CashierNo,
									itemNo = "",
									salePrice = 0M,
									isGenFlowNo = false
								});
							}
						}
						// Both scans read the form's _listPayFlow, not the one-row
						// orderPayFlowData. The drawer opens only when opening after payment is
						// enabled, some row is not SAV, CRD or CHQ, and no row's code is found by
						// a substring test in the comma list.
						bool isExistCash = false;
						string otherPayType = "JD,MT,WZF,WXF,ZFB,DZ,EL,BD,SWX,SZF,SUP";
						bool isOnlyCashPay = true;
						foreach (t_rm_payflow payFlow in this._listPayFlow)
						{
							if ((!(payFlow.pay_way == "SAV") && !(payFlow.pay_way == "CRD")) && !(payFlow.pay_way == "CHQ"))
							{
								isExistCash = true;
								break;
							}
						}
						foreach (t_rm_payflow payFlow in this._listPayFlow)
						{
							if (otherPayType.Contains(payFlow.pay_way))
							{
								isOnlyCashPay = false;
								break;
							}
						}
						if ((isExistCash && RetailGlobal.IsOpenDrawerAfterPay) && isOnlyCashPay)
						{
							this.OpenCashbox(true);
							RetailGlobal.PosPrinter.ClosePrinter();
						}
						if (!this.IsVeilPrint)
						{
							int printTime = 1;
							int fptime = 1;
							// When a printer name is set and the balance object is a PC balance,
							// that object is opened as the printer and later gets FooterPrint;
							// otherwise the global POS printer is opened and closed.
							BalanceBase ubll = BalanceFatory.GetBll(BalanceFatory.Balance);
							if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ((ubll != null) && ubll._isPCBalance))
							{
								((IPCPrinterCashDrawerBase) ubll).OpenPrinter();
							}
							else
							{
								RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
							}
							// The copy count starts at BillPrtNum plus one and can only rise. Each
							// later rule replaces it with its own count when that count is larger
							// and a matching pay row exists. Example: BillPrtNum 1 gives 2; a SAV
							// row with SavePrtNum 3 gives 3; WxfZfbPrtNum 2 is then not larger and
							// is skipped.
							printTime = RetailGlobal.BillPrtNum + fptime;
							if (RetailGlobal.SavePrtNum > printTime)
							{
								using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
								{
									while (payEnumerator.MoveNext())
									{
										if (payEnumerator.Current.pay_way.ToUpper() == "SAV")
										{
											printTime = RetailGlobal.SavePrtNum;
											break;
										}
									}
								}
							}
							if (RetailGlobal.WxfZfbPrtNum > printTime)
							{
								using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
								{
									while (payEnumerator.MoveNext())
									{
										string payWay = payEnumerator.Current.pay_way.ToUpper();
										if ((payWay == "WXF") || (payWay == "ZFB"))
										{
											printTime = RetailGlobal.WxfZfbPrtNum;
											break;
										}
									}
								}
							}
							if (RetailGlobal.SISSPAYPrtNum > printTime)
							{
								using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
								{
									while (payEnumerator.MoveNext())
									{
										string payWay = payEnumerator.Current.pay_way.ToUpper();
										if (((payWay == "SWX") || (payWay == "SZF")) || (payWay == "SUP"))
										{
											printTime = RetailGlobal.SISSPAYPrtNum;
											break;
										}
									}
								}
							}
							// The YZF rule also needs IsYZFPrt on, and it skips rows with an empty
							// pay_way before upper-casing.
							if (RetailGlobal.IsYZFPrt && (RetailGlobal.YZFPrtTime > printTime))
							{
								using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
								{
									while (payEnumerator.MoveNext())
									{
										t_rm_payflow yzfFlow = payEnumerator.Current;
										if (!string.IsNullOrEmpty(yzfFlow.pay_way) && (yzfFlow.pay_way.ToUpper() == "YZF"))
										{
											printTime = Math.Max(printTime, RetailGlobal.YZFPrtTime);
											break;
										}
									}
								}
							}
							// Each pass prints one copy. In tax mode it calls TaxPrint with a
							// freshly drawn flow number between two status messages. Otherwise
							// header and items print only when printing after payment is on and
							// printing at once is off.
							while (printTime > 0)
							{
								string text1;
								List<string> tmpTaxList;
								if (RetailGlobal.gb_print_tax)
								{
									text1 = "";
									text1 = ((" " + Language.GetString("#0289")));
									this.ShowMessage(text1);
									tmpTaxList = new List<string>();
									Gfunc.TaxPrint(false, this._listSaleFlow, this._listPayFlow, Gfunc.GetFlowNo(), ref tmpTaxList);
									text1 = (("  " + Language.GetString("#0290")));
									this.ShowMessage(text1);
								}
								else
								{
									int i;
									if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
									{
										// Leading blank lines are added only while _bIsPrintTitle
										// is false; for a Windows printer they are queued as
										// "\r\n" entries in _listWinPrtStr instead of sent
										// directly.
										if (!this._bIsPrintTitle)
										{
											if (RetailGlobal.PosPrinter.IsWindowPrinter)
											{
												for (i = 0; i < RetailGlobal.NumHeaderNL; i++)
												{
													t_pos_printer_out emptyLine = new t_pos_printer_out {
														BigFont = false,
														Text = "\r\n"
													};
													this._listWinPrtStr.Add(emptyLine);
												}
											}
											else
											{
												RetailGlobal.PosPrinter.HeaderEmptyLine();
											}
										}
										// If DiffSaleItem returns false and the last line's
										// sale_man differs from the global one, the global
										// salesman is switched to it before PrintHeader. It is
										// reset to "9999" after printing.
										this.saleMore = this.DiffSaleItem(this._listSaleFlow);
										if (((this._listSaleFlow != null) && (this._listSaleFlow.Count > 0)) && (this._listSaleFlow[this._listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan))
										{
											if (!this.saleMore)
											{
												RetailGlobal.SaleMan = this._listSaleFlow[this._listSaleFlow.Count - 1].sale_man;
											}
										}
										this.PrintHeader();
										this.PrintSaleItem(this._listSaleFlow);
									}
									// The paid branch prints only the one order pay row, followed
									// by the order number and, for home delivery, the receiver,
									// phone and address.
									this.PrintPayInfo(orderPayFlowData, this._listSaleFlow, false, false);
									List<PrintString> cHBillPrintData = new List<PrintString>();
									cHBillPrintData.Add(new PrintString("订单号:" + order.OldFlowNo));
									if (order.IsSendToHome)
									{
										cHBillPrintData.Add(new PrintString("收货人:" + order.WOrderMan));
										cHBillPrintData.Add(new PrintString("收货人电话:" + order.WOrderTel));
										string text = "收货地址:" + order.WAddress;
										// An address wider than PrtLen bytes in the default
										// encoding is cut into 16-character pieces, prefix
										// included. Example: 40 characters give segCount 2 and
										// pieces of 16, 16 and 8; at exactly 32 characters the
										// third pass has nothing left and is skipped.
										if (Encoding.Default.GetByteCount(text) > RetailGlobal.PrtLen)
										{
											int segCount = text.Length / 0x10;
											for (i = 0; i < (segCount + 1); i++)
											{
												if ((text.Length - (0x10 * i)) > 0)
												{
													cHBillPrintData.Add(new PrintString(text.Substring(i * 0x10, ((text.Length - (0x10 * i)) > 0x10) ? 0x10 : (text.Length - (0x10 * i)))));
												}
											}
										}
										else
										{
											cHBillPrintData.Add(new PrintString("收货地址:" + order.WAddress));
										}
									}
									this.PrintOut(cHBillPrintData);
									this.PrintFooter(true);
								}
								printTime--;
							}
							if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ((ubll != null) && ubll._isPCBalance))
							{
								((IPCPrinterCashDrawerBase) ubll).FooterPrint();
							}
							else
							{
								RetailGlobal.PosPrinter.ClosePrinter();
							}
						}
						// Clears the salesman and point values, then runs the "tot" key function
						// through the normal key handler.
						RetailGlobal.SaleMan = "9999";
						this._vipCurPoint = 0M;
						this._vipCurVipPoint = 0M;
						t_rm_function gnFunc = this.GetKeyFunc("tot");
						this.CallKeyFunc(gnFunc);
					}
				}
				else if (result == DialogResult.Yes)
				{
					// The Yes result only prints a delivery slip: lines are loaded and stamped
					// with the card as above, but no bill is saved and no order state call is
					// made.
					this._listSaleFlow.Clear();
					foreach (EVMETOR.MODEL.t_rm_saleflow saleFlow in order.lstSaleFlow)
					{
						saleFlow.card_id = order.WCardID;
						saleFlow.card_no = order.WCardNO;
						this._listSaleFlow.Add(saleFlow);
					}
					// This zero-amount RMB row takes the member card only when a member sale is
					// active. Its oper_date is the current time cut to whole seconds by formatting
					// and parsing it back; the slip itself prints from _listPayFlow.
					t_rm_payflow item = new t_rm_payflow
					{
						flow_id = 1M,
						sale_amount = 0M,
						branch_no = RetailGlobal.BranchNo,
						pay_way = "RMB",
						sell_way = 'A',
						card_no = string.Empty,
						coin_no = "RMB",
						coin_rate = 1M,
						pay_amount = 0M,
						oper_date = Convert.ToDateTime(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss")),
						oper_id = RetailGlobal.CashierName,
						counter_no = string.Empty,
						sale_man = RetailGlobal.SaleMan,
						shift_no = string.Empty,
						card_id = "",
						vip_no = ""
					};
					if (((this._vipInfo != null) && this._vipSaleState) && !string.IsNullOrEmpty(this._vipInfo.card_id.Trim()))
					{
						item.card_id = this._vipInfo.card_id.Trim();
						item.vip_no = this._vipInfo.card_id.Trim();
					}
					item.memo = "外送零钱";
					List<t_rm_payflow> basePayFlowData = new List<t_rm_payflow> {
						item
					};
					bool isExistCash = false;
					string otherPayType = "JD,MT,WZF,WXF,ZFB,DZ,SWX,SZF,SUP";
					foreach (t_rm_payflow payFlow in this._listPayFlow)
					{
						if ((!(payFlow.pay_way == "SAV") && !(payFlow.pay_way == "CRD")) && !(payFlow.pay_way == "CHQ"))
						{
							isExistCash = true;
							break;
						}
					}
					foreach (t_rm_payflow payFlow in this._listPayFlow)
					{
						if (otherPayType.Contains(payFlow.pay_way))
						{
							break;
						}
					}
					// IsCustSendPrint stays true for the whole print and is cleared only after the
					// sale state is reset.
					RetailGlobal.IsCustSendPrint = true;
					if (!this.IsVeilPrint)
					{
						// The copy count and printer choice follow the same rules as the paid
						// branch above.
						int printTime = 1;
						int fptime = 1;
						BalanceBase ubll = BalanceFatory.GetBll(BalanceFatory.Balance);
						if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ((ubll != null) && ubll._isPCBalance))
						{
							((IPCPrinterCashDrawerBase) ubll).OpenPrinter();
						}
						else
						{
							RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
						}
						printTime = RetailGlobal.BillPrtNum + fptime;
						if (RetailGlobal.SavePrtNum > printTime)
						{
							using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
							{
								while (payEnumerator.MoveNext())
								{
									if (payEnumerator.Current.pay_way.ToUpper() == "SAV")
									{
										printTime = RetailGlobal.SavePrtNum;
										break;
									}
								}
							}
						}
						if (RetailGlobal.WxfZfbPrtNum > printTime)
						{
							using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
							{
								while (payEnumerator.MoveNext())
								{
									string payWay = payEnumerator.Current.pay_way.ToUpper();
									if ((payWay == "WXF") || (payWay == "ZFB"))
									{
										printTime = RetailGlobal.WxfZfbPrtNum;
										break;
									}
								}
							}
						}
						if (RetailGlobal.SISSPAYPrtNum > printTime)
						{
							using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
							{
								while (payEnumerator.MoveNext())
								{
									string payWay = payEnumerator.Current.pay_way.ToUpper();
									if (((payWay == "SWX") || (payWay == "SZF")) || (payWay == "SUP"))
									{
										printTime = RetailGlobal.SISSPAYPrtNum;
										break;
									}
								}
							}
						}
						if (RetailGlobal.IsYZFPrt && (RetailGlobal.YZFPrtTime > printTime))
						{
							using (List<t_rm_payflow>.Enumerator payEnumerator = this._listPayFlow.GetEnumerator())
							{
								while (payEnumerator.MoveNext())
								{
									t_rm_payflow yzfFlow = payEnumerator.Current;
									if (!string.IsNullOrEmpty(yzfFlow.pay_way) && (yzfFlow.pay_way.ToUpper() == "YZF"))
									{
										printTime = Math.Max(printTime, RetailGlobal.YZFPrtTime);
										break;
									}
								}
							}
						}
						while (printTime > 0)
						{
							string text1;
							List<string> tmpTaxList;
							if (RetailGlobal.gb_print_tax)
							{
								text1 = "";
								text1 = ((" " + Language.GetString("#0289")));
								this.ShowMessage(text1);
								tmpTaxList = new List<string>();
								Gfunc.TaxPrint(false, this._listSaleFlow, this._listPayFlow, Gfunc.GetFlowNo(), ref tmpTaxList);
								text1 = (("  " + Language.GetString("#0290")));
								this.ShowMessage(text1);
							}
							else
							{
								int i;
								if (RetailGlobal.IsPrtAfterPay && !RetailGlobal.IsPrintAtOnce)
								{
									if (!this._bIsPrintTitle)
									{
										if (RetailGlobal.PosPrinter.IsWindowPrinter)
										{
											for (i = 0; i < RetailGlobal.NumHeaderNL; i++)
											{
												t_pos_printer_out emptyLine = new t_pos_printer_out {
													BigFont = false,
													Text = "\r\n"
												};
												this._listWinPrtStr.Add(emptyLine);
											}
										}
										else
										{
											RetailGlobal.PosPrinter.HeaderEmptyLine();
										}
									}
									this.saleMore = this.DiffSaleItem(this._listSaleFlow);
									if (((this._listSaleFlow != null) && (this._listSaleFlow.Count > 0)) && (this._listSaleFlow[this._listSaleFlow.Count - 1].sale_man != RetailGlobal.SaleMan))
									{
										if (!this.saleMore)
										{
											RetailGlobal.SaleMan = this._listSaleFlow[this._listSaleFlow.Count - 1].sale_man;
										}
									}
									this.PrintHeader();
									this.PrintSaleItem(this._listSaleFlow);
								}
								this.PrintPayInfo(this._listPayFlow, this._listSaleFlow, false, false);
								List<PrintString> cHBillPrintData = new List<PrintString>();
								cHBillPrintData.Add(new PrintString("交易类型:配送"));
								// The order amount is rounded to two decimals for print. The
								// address uses the same 16-character wrapping as above, and the
								// member card number is printed last.
								cHBillPrintData.Add(new PrintString(string.Concat(new object[] { "订单金额:", Math.Round(order.OrderAmt, 2), "(含其它费)" })));
								cHBillPrintData.Add(new PrintString("客户名称:" + order.WOrderMan));
								cHBillPrintData.Add(new PrintString("客户电话:" + order.WOrderTel));
								string text = "客户地址:" + order.WAddress;
								if (Encoding.Default.GetByteCount(text) > RetailGlobal.PrtLen)
								{
									int segCount = text.Length / 0x10;
									for (i = 0; i < (segCount + 1); i++)
									{
										if ((text.Length - (0x10 * i)) > 0)
										{
											cHBillPrintData.Add(new PrintString(text.Substring(i * 0x10, ((text.Length - (0x10 * i)) > 0x10) ? 0x10 : (text.Length - (0x10 * i)))));
										}
									}
								}
								else
								{
									cHBillPrintData.Add(new PrintString("客户地址:" + order.WAddress));
								}
								cHBillPrintData.Add(new PrintString("微 会 员:" + order.WCardNO));
								this.PrintOut(cHBillPrintData);
								this.PrintFooter(true);
							}
							// This loop runs FooterPrint and clears the input on every pass; the
							// printer, opened once before the loop, is closed after the last pass.
							printTime--;
							this.ClearInput();
							if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && ((ubll != null) && ubll._isPCBalance))
							{
								((IPCPrinterCashDrawerBase) ubll).FooterPrint();
							}
							else if (printTime == 0)
							{
								RetailGlobal.PosPrinter.ClosePrinter();
							}
						}
					}
					// After printing, the salesman and point values are cleared and the input and
					// sale state are reset before IsCustSendPrint is turned off.
					RetailGlobal.SaleMan = "9999";
					this._vipCurPoint = 0M;
					this._vipCurVipPoint = 0M;
					this.ClearInput();
					this.ResetSaleState(false, true);
					RetailGlobal.IsCustSendPrint = false;
				}
			}
		}
	}
}
