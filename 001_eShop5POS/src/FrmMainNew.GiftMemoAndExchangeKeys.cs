/*
 * These handlers run function keys on the main POS form. They look up an item by its mnemonic
 * code, mark or unmark a sale line as a gift, edit a line's memo and open the additional-bill
 * window. They also start an exchange, which loads an earlier sale's lines back into the cart as
 * return lines. They share form state: _inputText, _posState, the cart in bindingSaleFlow and
 * _listSaleFlow, _msgString, _needSpecial and the sale way. The gift handler finishes with a fixed
 * sequence: clear the input, refresh the line, update the customer display, recompute totals,
 * renumber flow ids and rebind the grid. The exchange handler sets the sale way to Return while it
 * builds lines, then sets it back to Sale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Text;
using System.Web;
using System.Windows.Forms;
using eShop5POS.BLL;
using eShop5POS.Commen;
using eShop5POS.Device;
using FaceRecognition;
using Newtonsoft.Json;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using eShop5POS.MODEL;
using System.Net.Sockets;
using ZXing;

namespace eShop5POS
{
	/// <summary>
	/// 正在使用的主界面
	/// </summary>
	public partial class FrmMainNew : Form, IFrmMain
	{
		/// <summary>
		/// 按助记码检索商品
		/// </summary>
		private void FunKeyZJM()
		{
			// 1.操作限制
			if (_inputText.Length == 0)
			{
				// 没有输入数据
				return;
			}

			// plu keeps the typed text, because _inputText is overwritten with the chosen item
			// number before FunKeyPLU runs.
			string plu = _inputText;
			// 2. 助记码匹配
			int zjmCount = RetailGlobal.Bll.GetItemByZJMCount(plu);

			// 判断是否是首拼交易
			if (zjmCount >= 0 && zjmCount <= 20)
			{
				// Counts 0 to 20 enter this branch. With 0 matches, pluNo stays empty and control
				// falls to the not-found handling. A count of 21 or more shows the too-many
				// message instead and still falls through. A negative count takes neither branch.
				string pluNo = string.Empty;

				List<t_bd_item_info> lstItems;

				// QueryItem selects fuzzy matching instead of exact mnemonic matching.
				if (RetailGlobal.QueryItem)
				{
					// 模糊查询
					lstItems = RetailGlobal.Bll.GetItemByZJMNoLike(plu);
				}
				else
				{
					lstItems = RetailGlobal.Bll.GetItemByZJM(plu);
				}

				// A single match is used directly with no selection dialog.
				if (lstItems.Count == 1)
				{
					//返回商品编码
					pluNo = lstItems[0].item_no;
				}
				else if (lstItems.Count > 1)
				{
					// A one-character input with several matches is refused before any picker
					// opens, and the input is left uncleared.
					if (_inputText.Length == 1)
					{
						ShowMessage("请输入两位及两位以上编码进行检索");
						return;
					}
					//返回商品选择列表
					FrmZJMSel f = new FrmZJMSel(lstItems);
					_needSpecial = false;

					f.ShowDialog();
					// If the picker closes without a choice, ItemNo is taken to stay empty, so the
					// not-found path below runs.
					pluNo = f.ItemNo;
				}

				if (pluNo != string.Empty)
				{
					// The chosen item number replaces the input and goes through the normal item
					// entry path. Returning here skips the not-found messages and ClearInput.
					_inputText = pluNo;
					FunKeyPLU(false);
					return;
				}
			}
			else if (zjmCount > 20)
			{
				ShowMessage(string.Format(Language.GetString("#02027"), plu));
			}

			// 3.若未匹配到商品
			if (_isCancel)
			{
				// A pending cancel uses its own message, and the flag is reset so the next failed
				// lookup reports normally.
				_msgString = string.Format(Language.GetString("#0196"), _inputText);

				// 重置撤单状态
				_isCancel = false;
			}
			else
			{
				// 输入的商品不存在
				_msgString = string.Format(Language.GetString("#0021"), _inputText);
			}

			//3.1 输出提示

			ShowMessage(_msgString);

			// 商品不存在提示
			if (RetailGlobal.IsItemNotExistTip) 
			{
                // This optional second prompt is shown after the status-bar message.
                _msgString = string.Format(Language.GetString("#00211"), _inputText);
                 
				_needSpecial = false;

				// NoItemtoOK only chooses the default button. Each loop reopens the box whenever
				// OK is chosen, so only Cancel ends it.
				if(RetailGlobal.NoItemtoOK)
				{
                    while (MessageBox.Show(_msgString,
                      RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                      MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK){}
                }
                else
                {
                    while (MessageBox.Show(_msgString,
                      RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                      MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.OK){}
                }

            }

			// 4.清除文本内容
			this.ClearInput();
		}

		/// <summary>
		/// 预留功能
		/// </summary>
		private void FunKeyBUL()
		{
		}

		/// <summary>
		/// 某一选定的商品赠送
		/// </summary>
		private void FunKeyGIV()
		{
			ShowMessage("赠送开始");

			// Gifting is allowed only in the item-entry state.
			if (_posState != PosOpState.PLU)
			{
				// 非初始化状态不能赠送
				ShowMessage(Language.GetString("#0552"));
				return;
			}
			String cashierNo = RetailGlobal.CashierNo;  //操作员
			// On refusal, the grant check leaves its reason in _msgString, which is shown before
			// the input is cleared.
			if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.Present, ref _msgString))
			{
				// 没有操作权限，提示并跳出
				ShowMessage(_msgString);
				ClearInput();
				return;
			}

			// 判断是否还有未结束的买单
			if (_listSaleFlow.Count <= 0)
			{
				// 买单数据为空提示并跳出
				ShowMessage(Language.GetString("#0553"));
				return;
			}

			// The gift applies to the row currently selected in the grid.
			t_rm_saleflow item = bindingSaleFlow.Current as t_rm_saleflow;
			// Rows with suit_flag "N" are set-meal details, linked to their main row through
			// parent_flowid as in the filter below. Only main or ordinary rows can be gifted.
			if (item.suit_flag == "N")
			{
				ShowMessage("套餐明细不允许操作，请选择主套菜进行操作！");
				return;
			}

			// 促销与新零售会员特价赠送
			if (string.IsNullOrEmpty(item.IsGive) || item.IsGive.Equals("0"))
			{
				// #809  该商品属于非赠送商品
				ShowMessage(Language.GetString("#809"));
				return;
			}

			// Rows with spec_flag "vs" are refused.
			if (item.spec_flag == "vs")
			{
				ShowMessage("当前是会员限量特价单特价商品价格，不允许赠送！");
				return;
			}

			// 撤销赠送模式
			if (item.sell_way == 'C')
			{
				// sell_way 'C' marks a line that is already a gift, so confirming here reverts it.
				// Choosing Cancel falls through and gifts the line again.
				DialogResult result = MessageBox.Show("当前商品已经是赠送品，确认是否移除赠送", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

				if (result == DialogResult.OK)
				{
					if (CurSaleWay == PosSaleWay.Return)
					{

						item.sell_way = 'B';
					}
					else
					{
						item.sell_way = 'A';
					}

					// The price is rebuilt from source_price plus both add-on prices. For example,
					// source 10, maf_add 2, add 1 and quantity 3 give price 13, money 39 and
					// pref_amt 0.
					item.sale_price = item.source_price + item.maf_add_price + item.add_price;
					item.sale_money = (item.source_price + item.maf_add_price + item.add_price) * item.sale_qnty;
					// The digit at index 1 of PosSaleAmtPointF sets the decimal places. Rounding
					// 0m just yields zero at that scale.
					item.pref_amt = Math.Round(0m, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

					// 单品赠送时 同时处理其套餐的赠送
					if (item.suit_flag == "Y")
					{
						List<t_rm_saleflow> products = bindingSaleFlow.DataSource as List<t_rm_saleflow>;
						// Detail rows of the same set meal are matched by item number and parent
						// flow id, taken in flow_id order, and restored the same way as the main
						// row.
						var ds = products.FindAll(x => x.suit_flag == "N" && x.suit_item_no == item.item_no && x.parent_flowid == item.flow_id).OrderBy(x => x.flow_id);
						if (ds != null)
						{
							foreach (var e in ds)
							{
								e.sale_price = e.source_price + e.maf_add_price + e.add_price;
								e.sale_money = (e.source_price + e.maf_add_price + e.add_price) * e.sale_qnty;
								e.pref_amt = Math.Round(0m, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

								if (CurSaleWay == PosSaleWay.Return)
								{
									e.sell_way = 'B';
								}
								else
								{
									e.sell_way = 'A';
								}
							}
						}
					}

					// The gift message is reused with a cancel prefix.
					ShowMessage(string.Format("取消" + Language.GetString("#0554"), item.item_no, item.sale_qnty));

					// 2. 清除条码输入框中的数据
					this.ClearInput();

					//刷新买单明细中的数量和金额
					SaleQtyDecInPLU(_listSaleFlow, item, 0);

					if (RetailGlobal.DevOSDWriter != null)
					{
						// The customer display is sent an empty string first, then the updated
						// line.
						RetailGlobal.DevOSDWriter.Send("");
						RetailGlobal.DevOSDWriter.Send(OSDFunction.SetSale2OSD(item, CurSaleWay));
					}

					// Totals are recomputed before flow ids are renumbered and the grid is
					// rebound.
					SetTotalAmt();

					//设置记录号，防止删除出现问题
					ResetSaleFlowId();

					bindingSaleFlow.ResetBindings(false);
					return;
				}
			}


			// In return mode, a gifted line keeps sell_way 'B' but still gets a zero price.
			if (CurSaleWay == PosSaleWay.Return)
			{

				item.sell_way = 'B';
			}
			else
			{
				item.sell_way = 'C';
			}

			item.sale_price = 0;
			item.sale_money = 0;

			// With sale_price now zero, pref_amt is the whole source value. For example, source 10
			// and quantity 3 give 30; add-on prices are not included.
			item.pref_amt = Math.Round((item.source_price - item.sale_price) * item.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

			// 单品赠送时 同时处理其套餐的赠送
			if (item.suit_flag == "Y")
			{
				List<t_rm_saleflow> products = bindingSaleFlow.DataSource as List<t_rm_saleflow>;
				var ds = products.FindAll(x => x.suit_flag == "N" && x.suit_item_no == item.item_no && x.parent_flowid == item.flow_id).OrderBy(x => x.flow_id);
				if (ds != null)
				{
					foreach (var e in ds)
					{
						e.sale_price = 0;
						e.sale_money = 0;
						// Set-meal details are zeroed the same way, so their discount is their
						// full source value.
						e.pref_amt = Math.Round((e.source_price - e.sale_price) * e.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

						if (CurSaleWay == PosSaleWay.Return)
						{
							e.sell_way = 'B';
						}
						else
						{
							e.sell_way = 'C';
						}
					}
				}
			}

			ShowMessage(string.Format(Language.GetString("#0554"), item.item_no, item.sale_qnty));

			// 2. 清除条码输入框中的数据
			this.ClearInput();

			//刷新买单明细中的数量和金额
			SaleQtyDecInPLU(_listSaleFlow, item, 0);

			if (RetailGlobal.DevOSDWriter != null)
			{
				// The display is sent a gift label before the line itself.
				RetailGlobal.DevOSDWriter.Send("赠送");
				RetailGlobal.DevOSDWriter.Send(OSDFunction.SetSale2OSD(item, CurSaleWay));
			}

			SetTotalAmt();

			//设置记录号，防止删除出现问题
			ResetSaleFlowId();

			bindingSaleFlow.ResetBindings(false);
		}

		/// <summary>
		/// 预留功能
		/// </summary>
		private void FunKeyNTI()
		{
        }

		/// <summary>
		/// 打开附加单据窗口
		/// </summary>
		private void FunKeyFJY()
		{
			// 判断是否是交易状态
			if (_posState == PosOpState.PAY)
			{
				// Only the payment state blocks the additional-bill window.
				ShowMessage(Language.GetString("#0022"));
				return;
			}
			String cashierNo = RetailGlobal.CashierNo;
			if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.BillFjy, ref _msgString))
			{
				// 没有操作权限，提示并跳出
				ShowMessage(_msgString);
				ClearInput();
				return;
			}

			// The window is modal, owned by the main form, and disposed once it closes.
			FrmFJYBill oper = new FrmFJYBill();
			oper.ShowDialog(this);
			oper.Dispose();
			oper = null;
			return;

		}

		/// <summary>
		/// 录入当前商品的备注（做法）
		/// </summary>
		private void FunKeyMEM()
		{

			#region  限制条件
			// 判断PosState
			if (_posState != PosOpState.PLU && _posState != PosOpState.PAY)
			{
				// P3137:非初始化状态不能执行功能！
				ShowMessage(Language.GetString("#0022"));
				return;
			}

			// An empty cart is refused before any row is read.
			if (bindingSaleFlow.Count == 0)
			{
				ShowMessage(Language.GetString("#0053"));
				return;
			}
			#endregion

			// The payment state passes the check above, but only the item-entry state does
			// anything, so payment state returns silently.
			if (_posState == PosOpState.PLU)
			{
				t_rm_saleflow item = bindingSaleFlow.Current as t_rm_saleflow;

				// #801  商品做法
				_msgString = string.Format(Language.GetString("#801"), item.item_no);
				// OpenFoodSale chooses between the plain memo dialog and the food-preparation
				// dialog.
				if (RetailGlobal.OpenFoodSale == false)
				{


					FrmMemo oper = new FrmMemo(_msgString, item.memo);
					_needSpecial = false;
					oper.ShowDialog();
					if (oper.IsCancel == false)
					{
						// 确定按钮
						string varTemp = oper.MemoValue;
						// The memo is cut to 18 characters, so a 25-character entry keeps its
						// first 18. The food variant cuts to 20.
						if (string.IsNullOrEmpty(varTemp) == false && varTemp.Length > 18)
						{
							varTemp = varTemp.Substring(0, 18);
						}

						lbMessage.Text = varTemp;

						// 更新买单数据集
						int idx = bindingSaleFlow.Position;
						// The memo is written into _listSaleFlow at the grid's current position,
						// and only that grid row is refreshed.
						_listSaleFlow[idx].memo = varTemp;
						bindingSaleFlow.ResetCurrentItem();
					}
				}
				else
				{
					// In food mode, return lines cannot take a preparation memo.
					if (item.sell_way == 'B')
					{
						_needSpecial = false;
						MessageBox.Show("退货商品没有必要添加做法信息！");
						return;
					}

					FrmMemoByFood oper = new FrmMemoByFood(_msgString, item.memo);
					_needSpecial = false;
					oper.ShowDialog();
					if (oper.IsCancel == false)
					{
						// 确定按钮
						string varTemp = oper.MemoValue;
						if (string.IsNullOrEmpty(varTemp) == false && varTemp.Length > 20)
						{
							varTemp = varTemp.Substring(0, 20);
						}

						lbMessage.Text = varTemp;

						// 更新买单数据集
						int idx = bindingSaleFlow.Position;
						_listSaleFlow[idx].memo = varTemp;
						bindingSaleFlow.ResetCurrentItem();
					}
				}
			}

		}


		/// <summary>
		/// 换货
		/// </summary>
		private void FunKeyCHA()
		{
			#region  限制条件
			String cashierNo = RetailGlobal.CashierNo;  //操作员
			// The permission check runs before any state check.
			if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.ChangeItem, ref _msgString))
			{
				// 没有操作权限，提示并跳出
				ShowMessage(_msgString);
				ClearInput();
				return;
			}
			// Any source number left from an earlier exchange is cleared.
			_returnSrcFlowNo = "";
			// 判断PosState
			if (_posState != PosOpState.PLU && CurSaleWay != PosSaleWay.Sale)
			{
				ShowMessage(Language.GetString("#00126"));
				return;
			}

			// 无网络的销售不能进行换货
			if (!RetailGlobal.IsConnectonServer)
			{
				ShowMessage("联网状态才能换货！");
				return;
			}

			// 买单集里有商品时不能换货
			if (bindingSaleFlow.Count > 0)
			{
				ShowMessage(Language.GetString("#00127"));
				return;
			}

			#endregion
			if (_isOpenCusOrderFlow) // 定单模式直接为false
			{
				// Order-flow mode is switched off, which later allows batch selection for batch
				// items.
				_isOpenCusOrderFlow = false;
			}
			// 输入流水帐号
			FrmRetInputFlowNo oper = new FrmRetInputFlowNo();
			//保存数据集
			_needSpecial = false;
			oper.ShowDialog();

			// 载入数据集
			if (oper.IsCancel == false)
			{
				ShowMessage(Language.GetString("#00141"));
				return;
			}

			_returnSrcFlowNo = oper.FlowNo;
			if (ReturnSrcFlowNo == "")
			{
				ShowMessage(Language.GetString("#00141"));
				return;
			}

			if (RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum)
			{
				// When both random-number flags are set, the typed number is converted through
				// GetFlowNo before use.
				_returnSrcFlowNo = RetailGlobal.Bll.GetFlowNo(_returnSrcFlowNo, true);
			}

			// 单号前4位为机构编号
			if (ReturnSrcFlowNo.Length > 4 && ReturnSrcFlowNo.Substring(0, 4) != RetailGlobal.BranchNo)
			{
				ShowMessage(string.Format("该单[{0}]不是本机构的单，换货不支持跨店！", ReturnSrcFlowNo));
				return;
			}

			String returnBillFlowNo = String.Empty;
			// 通过单号查询支付方式
			List<t_rm_payflow> payflows = RetailGlobal.Bll.GetReturnPay(RetailGlobal.BranchNo, ReturnSrcFlowNo, ref returnBillFlowNo);

			// GetReturnPay can return a related bill number by ref. When it is non-empty, it
			// replaces the source number for every later check.
			if (!String.IsNullOrEmpty(returnBillFlowNo)) _returnSrcFlowNo = returnBillFlowNo;

			if (payflows == null || payflows.Count == 0)
			{
				// 无散客支付记录
				ShowMessage(string.Format(Language.GetString("#0142"), ReturnSrcFlowNo));
				return;
			}

			// The original payment rows are stored for the return before any further refusal.
			RetInfo.PayWayDt = payflows;

            // A bill whose payment memo mentions takeout is refused.
            if (payflows.Exists(a => a.memo.Contains("外卖单")))
            {
                ShowMessage(string.Format("该单[{0}]是外卖单，必须要线上进行退单再下单！", ReturnSrcFlowNo));
                return;
            }

            t_rm_payflow pf;

			// A sale-type source row with a delivery-return memo is refused.
			if (payflows.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'A'))
			{
				if (payflows.Exists(a => a.memo.Contains("外送退单")))
				{
					ShowMessage(string.Format("该单[{0}]是外送单的退单，禁止换货！", ReturnSrcFlowNo));
					return;
				}
			}
			// A return-type source row is allowed only for delivery bills. The server then rejects
			// a negative status (offline), a zero status (payment not collected), a negative
			// return-pay count (offline) and a zero count (already returned).
			if (payflows.Exists(a => a.flow_no == ReturnSrcFlowNo && a.sell_way == 'B'))
			{
				if (!payflows.Exists(a => a.memo.Contains("外送")))
				{
					ShowMessage(string.Format("该单[{0}]是退货单，不能换货！", ReturnSrcFlowNo));
					return;
				}

                int cusSendFlag = 0;
                cusSendFlag = RetailGlobal.ServerBll.GetCusSendStauts(RetailGlobal.BranchNo, ReturnSrcFlowNo);
				if (cusSendFlag < 0) // 不允许换货
				{
					ShowMessage(string.Format("该单[{0}]是外送单，必须联网换货！", ReturnSrcFlowNo));
					return;
				}
				else if (cusSendFlag == 0) // 该单必须进行回款
				{
					ShowMessage(string.Format("该单[{0}]是外送单，必须先回款！", ReturnSrcFlowNo));
					return;
				}
				int cntReturnPay = 0;
				cntReturnPay = RetailGlobal.ServerBll.GetReturnPayByCustSend(RetailGlobal.BranchNo, ReturnSrcFlowNo);
				if (cntReturnPay < 0)
				{
					ShowMessage(string.Format("该单[{0}]是外送单，必须联网换货！", ReturnSrcFlowNo));
					return;
				}

				if (cntReturnPay == 0)
				{
					ShowMessage(string.Format("该单[{0}]是外送单且已退单，禁止换货！", ReturnSrcFlowNo));
					return;
				}

			}

			
			// Unless the system parameter pos_ret_more is "1", any payment row whose voucher_no
			// equals the source number means the bill was already returned.
			if (RetailGlobal.Bll.GetSysParm("pos_ret_more") != "1")
			{
				if (payflows.Exists(a => a.voucher_no == ReturnSrcFlowNo))
				{
					// 该单已被退货
					ShowMessage(string.Format(Language.GetString("#0144"), ReturnSrcFlowNo));
					return;
				}
			}

			// 检查原单记录
            pf = payflows.Find(a => a.flow_no == ReturnSrcFlowNo);
            //record_sheet_no关系到退信用卡问题
            if (pf != null)
            {               
                // The first payment row of the source bill supplies the record number.
                RetailGlobal.Record_Sheet_No = pf.record_no;
                
                if (!RetailGlobal.PosBackitemCrossBranch)
                {
                    // When cross-branch returns are off, the store switches to the original
                    // branch, so the line lookup below reads from that store.
                    RetailGlobal.StoreNo = pf.branch_no;
                    SetStoreInfo();
                }
            }

			if (RetailGlobal.IsConnectonServer)
			{
				// The first payment row carrying a card id makes the exchange a member sale with
				// that card's info.
				pf = payflows.Find(a => a.flow_no == ReturnSrcFlowNo && !string.IsNullOrEmpty(a.card_id));
				string card_id = string.Empty;
				if (pf != null)
				{
					card_id = pf.card_id;

					// 原交易流水 是否有会员卡号, 进行会员卡赋值
					if (!string.IsNullOrEmpty(card_id))
					{
						t_rm_vip_info vipinfo = CommonMethod.GetVipInfo(card_id, 0, RetailGlobal.VipdctType);

						if (vipinfo != null)
						{
							this._vipInfo = vipinfo;
							this._vipSaleState = true;
							SetVip();
						}
					}
				}
			}

			// 获取原单商品集 
			_lstReturnFlow = RetailGlobal.Bll.GetListRetSaleFlow(RetailGlobal.StoreNo, ReturnSrcFlowNo);

			#region 处理寄存商品(允许部分商品退货)
			// 寄存商品退货时，扣除未领取数量，只退已领取部分

			//查找寄存未领取商品明细
			var ds = RetailGlobal.ServerBll.GetYJCGoods(ReturnSrcFlowNo);
			// A non-empty table holds deposit lines not yet collected. Each original line is
			// reduced by its uncollected quantity so that only the collected part is exchanged.
			if (ds != null && ds.Rows.Count > 0)
			{
				int flowId = 1;
				List<t_rm_saleflow> lstNewFlow = new List<t_rm_saleflow>();
				foreach (var item in _lstReturnFlow)
				{
					// The filter matches on item_no, sale_price and, when present, barcode. Single
					// quotes are doubled for the DataView expression.
					var filter = "item_no='" + item.item_no.Trim().Replace("'", "''") + "' and sale_price='" + item.sale_price + "'";
					if (!string.IsNullOrEmpty(item.item_barcode))
					{
						filter += " and item_barcode='" + item.item_barcode.Trim().Replace("'", "''") + "'";
					}

					// A copy of the table backs the view, so ds itself is not filtered or changed.
					DataTable dt = new DataView(ds.Copy(), filter, "", DataViewRowState.CurrentRows).ToTable();

					if (dt.Rows.Count > 0)
					{
						// Uncollected equals limit_qty minus real_qty. For example, sold 5 with
						// limit 3 and real 1 leaves 2 uncollected and 3 exchangeable, kept with
						// money price×3. A result of zero or less drops the line.
						decimal returnQty = Convert.ToDecimal(dt.Rows[0]["limit_qty"].ToString()) - Convert.ToDecimal(dt.Rows[0]["real_qty"].ToString());
						decimal saleQty = Convert.ToDecimal(item.sale_qnty) - Convert.ToDecimal(returnQty);
						if (saleQty > 0)
						{
							item.sale_qnty = saleQty;
							item.sale_money = item.sale_price * saleQty;
							item.flow_id = flowId;

							lstNewFlow.Add(item);
							flowId++;
						}
					}
					else
					{
						// Lines with no deposit record are kept unchanged, but the counter still
						// advances.
						lstNewFlow.Add(item);
						flowId++;
					}
				}

				// This is reached when every line was fully uncollected.
				if (lstNewFlow.Count <= 0)
				{
					ShowMessage("未查找到可退货的未寄存商品！");
					return;
				}

				_lstReturnFlow = lstNewFlow;
			}
			#endregion

			// 提示有异常的信息
			if (_lstReturnFlow == null || _lstReturnFlow.Count == 0)
			{
				// 有买单记录才提示
				ShowMessage(string.Format(Language.GetString("#0149"), ReturnSrcFlowNo));
				return;
			}

			// BlSaleInstead is set before the picker. The batch-cancel paths below set it back to
			// false.
			RetailGlobal.BlSaleInstead = true;
			FrmReturnSelectPLU f3 = new FrmReturnSelectPLU(_lstReturnFlow, 0);
			_needSpecial = false;

			DialogResult result = f3.ShowDialog();
			if (result == DialogResult.OK)
			{
				bool flag = false;
				// The sale way stays Return while lines are built and returns to Sale after the
				// loop or on a batch-dialog cancel.
				_curSaleWay = PosSaleWay.Return;
				StringBuilder sb = new StringBuilder();
				// gTypeFlag is computed once over the whole original list and passed to each
				// immediate print.
				bool gTypeFlag = DiffSaleItem(_lstReturnFlow);
				foreach (var item in _lstReturnFlow)
				{
					// Lines with item_flag "0" or a negative quantity are skipped.
					if (item.item_flag.Equals("0")) continue;
					if (item.sale_qnty < 0) continue;

					// 增加商品档案信息
					t_rm_saleflow itemInfo = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, item.item_no, item.sale_qnty, RetailGlobal.PrtItemName.Equals("4") ? true : false, "0");
					if (itemInfo == null) continue;
					// 补充（退货WMS、非WMS模式互用，2表示淘汰）
					if (!RetailGlobal.IsReturnWash && itemInfo.item_saleflag == "2")//淘汰的商品不能做换货
					{
						sb.AppendFormat("{0}，", itemInfo.item_name);
						flag = true;
						continue;
					}

					#region SN管理
					// A serial-number dialog result of No skips this line; any other result keeps
					// it.
					var sninstead = ItemSnBLL.SnDialogByCHA(this, itemInfo);

					if (sninstead == DialogResult.OK)
					{
						itemInfo.Item_Sn_No = itemInfo.Item_Sn_No;
					}
					else if (sninstead == DialogResult.No)
					{
						continue;
					}
					#endregion

					#region 批次商品选择批次
					if (itemInfo.stock_type == "P" && IsOpenCusOrderFlow == false) // 弹出选择批次
					{
						// An original barcode equal to TMPPC forces a batch choice. Picking TMPPC
						// again ends the exchange.
						if (item.item_barcode.Trim().ToUpper() == TMPPC)
						{
							var batchDialog = new FrmItemBarCodeSelect(itemInfo, CurSaleWay, new List<t_rm_saleflow>(), false);
							_needSpecial = false;
							if (batchDialog.ShowDialog() == DialogResult.OK)
							{
								if (batchDialog._itemBarCode.Trim().ToUpper() == TMPPC)
								{
									ShowMessage("请输入正式批次号！");
									return;
								}
								itemInfo.item_barcode = batchDialog._itemBarCode;
								itemInfo.produce_date = batchDialog._produceDate;
								itemInfo.valid_date = batchDialog._validDate;
							}
							else
							{
								// Cancelling batch selection restores the Sale way, clears
								// BlSaleInstead and empties the cart.
								_curSaleWay = PosSaleWay.Sale;
								RetailGlobal.BlSaleInstead = false;
								bindingSaleFlow.Clear();
								return;
							}
						}
						else
						{
							// 只有一个批次时直接使用，否则弹出选择

							var itemBarCode = new FrmItemBarCodeSelect(itemInfo, CurSaleWay, new List<t_rm_saleflow>(), false);   // 输入flowrecord是违反初衷退货时会影响未保存的数据
							// A single available batch is used without a dialog.
							if (itemBarCode.GetBatchCount() == 1)
							{
								itemInfo.item_barcode = itemBarCode._itemBarCode;
								itemInfo.produce_date = itemBarCode._produceDate;
								itemInfo.valid_date = itemBarCode._validDate;
							}
							else
							{
								_needSpecial = false;
								if (itemBarCode.ShowDialog() == DialogResult.OK)
								{
									itemInfo.item_barcode = itemBarCode._itemBarCode;
									itemInfo.produce_date = itemBarCode._produceDate;
									itemInfo.valid_date = itemBarCode._validDate;
								}
								else
								{
									_curSaleWay = PosSaleWay.Sale;
									RetailGlobal.BlSaleInstead = false;
									bindingSaleFlow.Clear();
									return;
								}
							}
						}
					}
					#endregion
					#region  原单传值
					// Prices from the original line are rounded with the price-decimals digit, and
					// amounts with the amount digit. For example, quantity 2, source 10 and sale 8
					// give money 16 and pref_amt 4.
					itemInfo.source_price = Math.Round(item.source_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
					itemInfo.sale_price = Math.Round(item.sale_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
					itemInfo.sale_money = Math.Round(itemInfo.sale_qnty * itemInfo.sale_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
					//操作标志，原单传入 会员交易时方便做处理
					itemInfo.spec_flag = item.spec_flag;
					itemInfo.pref_amt = Math.Round(itemInfo.sale_qnty * (itemInfo.source_price - itemInfo.sale_price), Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
					itemInfo.counter_no = item.counter_no;
					itemInfo.sale_man = item.sale_man;  //  带入导购员
					itemInfo.sell_way = Convert.ToChar(PosSaleWay.Return);   // 注意退货方式
					itemInfo.last_item_name = RetailGlobal.Bll.ItemNameFormat(itemInfo.item_no, itemInfo.item_name); // 现金返利使用
					itemInfo.card_id = item.card_id; // 现金返利使用
					itemInfo.card_no = item.card_no; // 现金返利使用

					itemInfo.spec_sheet_no = item.spec_sheet_no;  // 特价单号带入

					// This assignment comes after batch selection, so the new line keeps the
					// original line's barcode and, for batch items, its dates.
					itemInfo.item_barcode = item.item_barcode;    // 批次由原销售单提供
					if (itemInfo.stock_type == "P")
					{
						itemInfo.produce_date = item.produce_date;
						itemInfo.valid_date = item.valid_date;
					}

					// After the loop, the global salesperson holds the last processed line's
					// value, which SetSaleMan then applies.
					RetailGlobal.SaleMan = item.sale_man; // 输入的导购员
					#endregion

					// New lines are numbered from the current cart count, so two added lines get 1
					// and 2 in an empty cart.
					itemInfo.flow_id = bindingSaleFlow.Count + 1; // 买单数据集里的条数+1
					bindingSaleFlow.Add(itemInfo);

					// With immediate printing, the printer is opened and closed around each added
					// line.
					if (RetailGlobal.IsPrintAtOnce)
					{
						RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
						PrintAtOnceSaleRow(itemInfo, "", "", true, gTypeFlag);
						RetailGlobal.PosPrinter.ClosePrinter();
					}
				}
				SetSaleMan();

				if (flag)
				{
					_needSpecial = false;
					MessageBox.Show(string.Format("商品[{0}]为淘汰商品,不能换货！", sb.ToString().TrimEnd('，')), RetailGlobal.AppTitle);
				}

				_curSaleWay = PosSaleWay.Sale;  // 恢复为销售方式
			}
			else
			{
				ShowMessage("取消退款操作！");
				return;
			}

			if (bindingSaleFlow.Count > 0)  // 买单数据集等于或大于1时
			{
				// When any line was added, the cart is saved as a temporary sale and the selection
				// moves to the last row.
				RetailGlobal.Bll.SaveTempSaleRow(_listSaleFlow);
				this.bindingSaleFlow.Position = this.bindingSaleFlow.Count - 1;
			}
			SetTotalAmt();

            // 写入操作日志
            RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, "换货:" + cashierNo, "换货:" + cashierNo, 1);

			
		}

	}
}
