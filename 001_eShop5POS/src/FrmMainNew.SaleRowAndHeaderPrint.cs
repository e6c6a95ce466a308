/*
 * Builds receipt text for a point-of-sale form: the header block and the lines for one sold item,
 * each as a list of PrintString lines that are then sent to PrintOut. Column widths and which
 * pieces appear come from RetailGlobal settings. Every fit test counts bytes under
 * Encoding.Default rather than characters, so a character that takes several bytes in that code
 * page uses several columns. PrintHeader gathers branch, store, salesperson, cashier, number and
 * time, either from the first pay and sale rows or from global session values, and pairs them into
 * lines through PrintHeaderDetail. PrintAtOnceSaleRowCust formats one row's quantity, price and
 * amount, lays them out in one of three styles chosen by PrtItemName, and may add component,
 * serial and memo lines.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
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
		/// When true, PrintHeader leaves out the salesperson line. PrintAtOnceSaleRowCust does not
		/// read this field; it uses its own saleMore argument.
		/// </summary>
		public bool saleMore;

		/// <summary>
		/// When true, PrintHeader starts from an empty list instead of calling PrintTitle(false),
		/// so the title lines are not produced again.
		/// </summary>
		public bool _bIsPrintTitle;

		/// <summary>
		/// Returns the lines for one sale row and sends them to PrintOut only when isPrint is true.
		/// A salesperson line is added only when IsPrintAtOnce is off, the saleMore argument is
		/// true, and the row's counter or salesperson differs from the strCounter/strSaleMan passed
		/// in. Reassigning those two parameters stays local to this call. The output order is: the
		/// optional salesperson line, the item lines by layout, component lines, the serial number,
		/// and the memo.
		/// </summary>
		private List<PrintString> PrintAtOnceSaleRowCust(t_rm_saleflow saleItem, string strCounter, string strSaleMan, bool isPrint, bool saleMore)
		{
			string text = string.Empty;
			List<PrintString> list = new List<PrintString>();
			if (!RetailGlobal.IsPrintAtOnce && saleMore && (strCounter != SIString.TryStr(saleItem.counter_no).Trim() || strSaleMan != SIString.TryStr(saleItem.sale_man).Trim()))
			{
				strCounter = SIString.TryStr(saleItem.counter_no).Trim();
				strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();
				string text2 = string.Empty;
				string text3 = string.Empty;
				// An empty salesperson code prints as 9999. A name lookup that returns null or
				// empty prints the literal default label instead.
				if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
				{
					text2 = "营业员:";
					if (RetailGlobal.PrintSaleManNo)
					{
						if (strSaleMan.Trim() == "")
						{
							text2 += "9999 ";
						}
						else
						{
							text2 = text2 + strSaleMan + " ";
						}
					}
					if (RetailGlobal.PrintSaleManName)
					{
						string text4 = string.Empty;
						text4 = RetailGlobal.Bll.GetSalerName(strSaleMan);
						if (string.IsNullOrEmpty(text4))
						{
							text2 += "默认营业员 ";
						}
						else
						{
							text2 += text4;
						}
					}
				}
				if (text2 != string.Empty && text3 != string.Empty)
				{
					if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(text2 + text3))
					{
						list.Add(new PrintString(text2));
					}
					else
					{
						text = text2 + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(text2 + text3), ' ') + text3;
						list.Add(new PrintString(text));
					}
				}
				else if (text2 != string.Empty)
				{
					list.Add(new PrintString(text2));
				}
				else if (text3 != string.Empty)
				{
					list.Add(new PrintString(text3));
				}
			}
			// The quantity is first formatted with this provisional pattern only to choose the
			// final pattern below.
			string format = "######.##";
			string text5 = "[赠]";
			string text6 = "[存]";
			string text7 = "[赠|存]";
			// Unit and size are each right-aligned in a field QtyLen wide and sit between the item
			// column and the price in every numbers row.
			string text8 = Gfunc.PrintStrAlign(saleItem.unit_no.Trim(), RetailGlobal.QtyLen, TextAlign.Right);
			string text9 = Gfunc.PrintStrAlign(saleItem.item_size.Trim(), RetailGlobal.QtyLen, TextAlign.Right);
			decimal sale_qnty = saleItem.sale_qnty;
			text = Gfunc.PrintStrAlign(sale_qnty.ToString(format), RetailGlobal.QtyLen, TextAlign.Right);
			// Final quantity pattern: text ending in a decimal point switches to an integer
			// pattern. Otherwise QytDecDigts 3 and 4 give three and four fixed decimals, and any
			// value other than 0, 1, 3 or 4 gives two.
			if (text.Length > 0)
			{
				if (text.Substring(text.Length - 1) == ".")
				{
					format = "####0";
				}
				else if (RetailGlobal.QytDecDigts == 0)
				{
					format = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
				}
				else if (RetailGlobal.QytDecDigts == 1)
				{
					format = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
				}
				else if (RetailGlobal.QytDecDigts == 3)
				{
					format = "##0.000";
				}
				else if (RetailGlobal.QytDecDigts == 4)
				{
					format = "#0.0000";
				}
				else
				{
					format = "###0.00";
				}
			}
			sale_qnty = saleItem.sale_qnty;
			string text10 = sale_qnty.ToString(format);
			// For sell_way 'B' the quantity always prints negative whatever its stored sign, e.g.
			// 2 and -2 both print as -2.00 with the two-decimal pattern.
			if (saleItem.sell_way == 'B')
			{
				decimal sale_qnty2 = saleItem.sale_qnty;
				text10 = (-Math.Abs(sale_qnty2)).ToString(format);
			}
			// For measure_type "1" with NotPrintPrice set, quantity and price both become "--";
			// the amount still prints.
			if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
			{
				text10 = "--";
			}
			text10 = Gfunc.PrintStrAlign(text10, RetailGlobal.QtyLen, TextAlign.Right);
			// The price pattern comes from PriceDecDigts with the same mapping as the quantity,
			// but without the integer check.
			format = "#######0.00";
			switch (RetailGlobal.PriceDecDigts)
			{
			case 0:
				format = "###0.".PadRight(RetailGlobal.PriceDecDigts, '#');
				break;
			case 1:
				format = "###0.0".PadRight(RetailGlobal.PriceDecDigts, '#');
				break;
			case 3:
				format = "##0.000";
				break;
			case 4:
				format = "#0.0000";
				break;
			default:
				format = "###0.00";
				break;
			}
			string text11;
			// A sold price that differs from source_price gets a leading "*" when PrtPromoteFlag
			// is on. The star counts inside the PrcLen field.
			if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtPromoteFlag)
			{
				string text12 = "*";
				sale_qnty = saleItem.sale_price;
				text11 = text12 + sale_qnty.ToString(format).Trim();
				text11 = Gfunc.PrintStrAlign(text11, RetailGlobal.PrcLen, TextAlign.Right);
			}
			else
			{
				sale_qnty = saleItem.sale_price;
				text11 = Gfunc.PrintStrAlign(sale_qnty.ToString(format), RetailGlobal.PrcLen, TextAlign.Right);
			}
			if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
			{
				text11 = Gfunc.PrintStrAlign("--", RetailGlobal.PrcLen, TextAlign.Right);
			}
			// text13 holds the localized string for key #0288 followed by source_price. It is
			// printed only when the sold price differs from source_price and PrtSource is on.
			string @string = Language.GetString("#0288");
			sale_qnty = saleItem.source_price;
			string text13 = @string + sale_qnty.ToString(format);
			// The rate is sale_price*100/source_price rounded by the "0" pattern, e.g. 8 out of 10
			// gives 80%. A zero source price skips this, so no division by zero occurs.
			if (RetailGlobal.PrtRowDicount && saleItem.sale_price != saleItem.source_price && saleItem.source_price != 0)
			{
				string text14 = text13;
				string text15 = " 折率:";
				sale_qnty = saleItem.sale_price * 100 / saleItem.source_price;
				text13 = text14 + text15 + sale_qnty.ToString("0") + "%";
			}
			// Amount pattern from AmtDecDigts. This value of format is also the one the component
			// quantities use further down.
			format = "#######0.00";
			switch (RetailGlobal.AmtDecDigts)
			{
			case 0:
				format = "###0.".PadRight(RetailGlobal.AmtDecDigts, '#');
				break;
			case 1:
				format = "###0.0".PadRight(RetailGlobal.AmtDecDigts, '#');
				break;
			case 3:
				format = "##0.000";
				break;
			case 4:
				format = "#0.0000";
				break;
			default:
				format = "###0.00";
				break;
			}
			sale_qnty = saleItem.sale_money;
			string text16 = sale_qnty.ToString(format);
			// sell_way 'B' forces the amount negative in the same way as the quantity.
			if (saleItem.sell_way == 'B')
			{
				decimal sale_qnty3 = saleItem.sale_money;
				text16 = (-Math.Abs(sale_qnty3)).ToString(format);
			}
			text16 = Gfunc.PrintStrAlign(text16, RetailGlobal.CntLen, TextAlign.Right);
			string text17;
			// text17 is the item code: item_subno when PrtItemNoZBM is set, else the trimmed
			// item_no, left-aligned in ItemLen.
			if (RetailGlobal.PrtItemNoZBM)
			{
				text17 = saleItem.item_subno;
			}
			else
			{
				text17 = saleItem.item_no.Trim();
			}
			text17 = Gfunc.PrintStrAlign(text17, RetailGlobal.ItemLen, TextAlign.Left);
			string text18;
			// text18 is the name: item_subname for PrtItemName "1" or "2", item_englishname for
			// "7" when that is non-empty, and item_name otherwise. Setting "5" appends "/" and the
			// unit from GetItemUnit.
			if (RetailGlobal.PrtItemName == "1" || RetailGlobal.PrtItemName == "2")
			{
				text18 = saleItem.item_subname;
			}
			else if (RetailGlobal.PrtItemName == "7" && saleItem.item_englishname != "")
			{
				text18 = saleItem.item_englishname;
			}
			else
			{
				text18 = saleItem.item_name;
			}
			if (RetailGlobal.PrtItemName == "5")
			{
				text18 = text18 + "/" + RetailGlobal.Bll.GetItemUnit(saleItem.item_no);
			}
			text18 = Gfunc.PrintStrAlign(text18, RetailGlobal.ItemLen, TextAlign.Left);
			// PrtItemName picks the layout: "3" puts the code on the numbers row, "2"/"4"/"5"
			// print code and name, and any other value prints the name only.
			switch (RetailGlobal.PrtItemName)
			{
			// Markers: text5 marks a zero price with sell_way 'C' on a row that is not IsJC, and
			// text7 marks the same case when the row is IsJC. text6 marks any other IsJC row. The
			// first two need PrtGifItemFlag; the IsJC marker does not.
			case "3":
				if (!RetailGlobal.PrtGifItemFlag)
				{
					if (saleItem.IsJC)
					{
						// The marker goes after SubChar of the padded code, cut to the padded byte
						// count minus the marker's byte count. When SubChar cuts to that many
						// bytes, the code field keeps its width.
						text17 = SIString.SubChar(text17, Encoding.Default.GetByteCount(text17) - Encoding.Default.GetByteCount(text6)) + text6;
					}
				}
				else if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
				{
					if (!saleItem.IsJC)
					{
						text17 = SIString.SubChar(text17, Encoding.Default.GetByteCount(text17) - Encoding.Default.GetByteCount(text5)) + text5;
					}
					else
					{
						text17 = SIString.SubChar(text17, Encoding.Default.GetByteCount(text17) - Encoding.Default.GetByteCount(text7)) + text7;
					}
				}
				else if (saleItem.IsJC)
				{
					text17 = SIString.SubChar(text17, Encoding.Default.GetByteCount(text17) - Encoding.Default.GetByteCount(text6)) + text6;
				}
				if (RetailGlobal.ItemLen < Encoding.Default.GetByteCount(text))
				{
					text17 = Gfunc.PrintStrAlign(text17, RetailGlobal.ItemLen, TextAlign.Left);
				}
				// If PrtLen holds the item, price, quantity and amount widths, code and numbers
				// share one line. Otherwise the numbers line comes first and the code follows on
				// its own line.
				if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
				{
					text = text17 + text8 + text9 + text11 + text10 + text16;
				}
				else
				{
					text = text8 + text9 + text11 + text10 + text16;
					list.Add(new PrintString(text));
					text = text17;
				}
				list.Add(new PrintString(text));
				// The source-price text is right-aligned so it ends under the quantity column. It
				// spans the item, price and quantity widths on a wide layout, and the price and
				// quantity widths on a narrow one.
				if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtSource)
				{
					if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen)
					{
						text = Gfunc.PrintStrAlign(text13, RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
					}
					else
					{
						text = Gfunc.PrintStrAlign(text13, RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
					}
					list.Add(new PrintString(text));
				}
				break;
			case "2":
			case "4":
			case "5":
				// With PrtCnLineFlag the code and name are joined by "/". If that exceeds PrtLen
				// bytes, the code gets its own line, cut by GetCEString, and the name continues
				// alone.
				if (RetailGlobal.PrtCnLineFlag)
				{
					text = text17.Trim() + "/" + text18.Trim();
					text = Gfunc.PrintStrAlign(text, RetailGlobal.ItemLen, TextAlign.Left);
					if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(text))
					{
						text = text17.Trim();
						text = SIString.GetCEString(text, RetailGlobal.PrtLen);
						list.Add(new PrintString(text));
						text = text18.Trim();
					}
					if (RetailGlobal.PrtGifItemFlag)
					{
						if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
						{
							if (!saleItem.IsJC)
							{
								// When the marker will not fit after the text, the code goes on
								// its own line, unless a line equal to the trimmed code is already
								// in the list from just above. The marker then follows the name.
								if (Encoding.Default.GetByteCount(text + text5) > RetailGlobal.PrtLen)
								{
									bool flag = true;
									foreach (PrintString item in list)
									{
										if (item.PrtSrt == text17.Trim())
										{
											flag = false;
										}
									}
									if (flag)
									{
										text = text17.Trim();
										list.Add(new PrintString(text));
									}
									text = text18.Trim() + text5;
								}
								else
								{
									text += text5;
								}
							}
							else if (Encoding.Default.GetByteCount(text + text7) > RetailGlobal.PrtLen)
							{
								text = text17.Trim();
								list.Add(new PrintString(text));
								text = text18.Trim() + text7;
							}
							else
							{
								text += text7;
							}
						}
						else if (saleItem.IsJC)
						{
							if (Encoding.Default.GetByteCount(text + text6) > RetailGlobal.PrtLen)
							{
								text = text17.Trim();
								list.Add(new PrintString(text));
								text = text18.Trim() + text6;
							}
							else
							{
								text += text6;
							}
						}
					}
					else if (saleItem.IsJC)
					{
						if (Encoding.Default.GetByteCount(text + text6) > RetailGlobal.PrtLen)
						{
							text = text17.Trim();
							list.Add(new PrintString(text));
							text = text18.Trim() + text6;
						}
						else
						{
							text += text6;
						}
					}
					// The name line is cut to PrtLen, then the numbers row follows. Its item
					// column holds the source-price text when that text is at most ItemLen
					// characters (characters, not bytes). Otherwise that text gets a line above
					// and the column is blank.
					text = SIString.GetCEString(text, RetailGlobal.PrtLen);
					list.Add(new PrintString(text));
					if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
					{
						if (text13.Length <= RetailGlobal.ItemLen)
						{
							text = Gfunc.PrintStrAlign(text13, RetailGlobal.ItemLen, TextAlign.Left);
							string text19 = text;
							text = text19 + text8 + text9 + text11 + text10 + text16;
						}
						else
						{
							list.Add(new PrintString(text13));
							text = "".PadLeft(RetailGlobal.ItemLen, ' ') + text8 + text9 + text11 + text10 + text16;
						}
					}
					else
					{
						text = "".PadLeft(RetailGlobal.ItemLen, ' ') + text8 + text9 + text11 + text10 + text16;
					}
					list.Add(new PrintString(text));
				}
				else
				{
					// Without PrtCnLineFlag the code goes with the numbers, or below them when
					// narrow. A name line follows that carries the marker, plus the source-price
					// text after a space if both fit in PrtLen bytes.
					if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
					{
						text = text17 + text8 + text9 + text11 + text10 + text16;
					}
					else
					{
						text = text8 + text9 + text11 + text10 + text16;
						list.Add(new PrintString(text));
						text = text17;
					}
					list.Add(new PrintString(text));
					if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(text18))
					{
						text18 = SIString.GetCEString(text18, RetailGlobal.PrtLen);
					}
					if (RetailGlobal.PrtGifItemFlag)
					{
						if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
						{
							if (!saleItem.IsJC)
							{
								// A marker that would overflow is kept whole by first cutting the
								// name to PrtLen minus the marker's byte count.
								if (Encoding.Default.GetByteCount(text18 + text5) > RetailGlobal.PrtLen)
								{
									text18 = SIString.SubChar(text18, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(text5)) + text5;
								}
								else
								{
									text18 += text5;
								}
							}
							else if (Encoding.Default.GetByteCount(text18 + text7) > RetailGlobal.PrtLen)
							{
								text18 = SIString.SubChar(text18, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(text7)) + text7;
							}
							else
							{
								text18 += text7;
							}
						}
						else if (saleItem.IsJC)
						{
							if (Encoding.Default.GetByteCount(text18 + text6) > RetailGlobal.PrtLen)
							{
								text18 = SIString.SubChar(text18, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(text6)) + text6;
							}
							else
							{
								text18 += text6;
							}
						}
					}
					else if (saleItem.IsJC)
					{
						if (Encoding.Default.GetByteCount(text18 + text6) > RetailGlobal.PrtLen)
						{
							text18 = SIString.SubChar(text18, RetailGlobal.PrtLen - Encoding.Default.GetByteCount(text6)) + text6;
						}
						else
						{
							text18 += text6;
						}
					}
					if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
					{
						if (Encoding.Default.GetByteCount(text18 + text13) > RetailGlobal.PrtLen)
						{
							list.Add(new PrintString(text18));
							text = text13;
						}
						else
						{
							text = text18 + " " + text13;
						}
					}
					else
					{
						text = text18;
					}
					text = SIString.GetCEString(text, RetailGlobal.PrtLen);
					list.Add(new PrintString(text));
				}
				break;
			default:
				// Name-only layout with PrtCnLineFlag: the name takes its own line and
				// ReplaceEndChar applies the marker. Then comes the numbers row, with the same
				// source-price rule as the code-and-name layout.
				if (RetailGlobal.PrtCnLineFlag)
				{
					text = text18.Trim();
					if (RetailGlobal.PrtLen < Encoding.Default.GetByteCount(text))
					{
						text = SIString.GetCEString(text, RetailGlobal.PrtLen);
					}
					if (RetailGlobal.PrtGifItemFlag)
					{
						if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
						{
							if (!saleItem.IsJC)
							{
								text = SIString.ReplaceEndChar(text, text5);
							}
							else
							{
								text = SIString.ReplaceEndChar(text, text7);
							}
						}
						else if (saleItem.IsJC)
						{
							text = SIString.ReplaceEndChar(text, text6);
						}
					}
					else if (saleItem.IsJC)
					{
						text = SIString.ReplaceEndChar(text, text6);
					}
					list.Add(new PrintString(text));
					if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
					{
						if (text13.Length <= RetailGlobal.ItemLen)
						{
							text = Gfunc.PrintStrAlign(text13, RetailGlobal.ItemLen, TextAlign.Left);
							string text20 = text;
							text = text20 + text8 + text9 + text11 + text10 + text16;
						}
						else
						{
							list.Add(new PrintString(text13));
							text = "".PadLeft(RetailGlobal.ItemLen, ' ') + text8 + text9 + text11 + text10 + text16;
						}
					}
					else
					{
						text = "".PadLeft(RetailGlobal.ItemLen, ' ') + text8 + text9 + text11 + text10 + text16;
					}
					list.Add(new PrintString(text));
				}
				else
				{
					// Name-only without PrtCnLineFlag: the name is cut to ItemLen so it can head
					// the numbers row. On a narrow printer the numbers row prints first and the
					// name follows.
					text18 = SIString.GetCEString(text18, RetailGlobal.ItemLen);
					if (RetailGlobal.PrtGifItemFlag)
					{
						if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
						{
							if (!saleItem.IsJC)
							{
								text18 = SIString.ReplaceEndChar(text18, text5);
							}
							else
							{
								text18 = SIString.ReplaceEndChar(text18, text7);
							}
						}
						else if (saleItem.IsJC)
						{
							text18 = SIString.ReplaceEndChar(text18, text6);
						}
					}
					else if (saleItem.IsJC)
					{
						text18 = SIString.ReplaceEndChar(text18, text6);
					}
					if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
					{
						text18 = Gfunc.PrintStrAlign(text18, RetailGlobal.ItemLen, TextAlign.Left);
						text = text18 + text8 + text9 + text11 + text10 + text16;
					}
					else
					{
						text = text8 + text9 + text11 + text10 + text16;
						list.Add(new PrintString(text));
						text = text18;
					}
					list.Add(new PrintString(text));
					if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
					{
						if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
						{
							text = Gfunc.PrintStrAlign(text13, RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
						}
						else
						{
							text = Gfunc.PrintStrAlign(text13, RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
						}
						list.Add(new PrintString(text));
					}
				}
				break;
			}
			// Component lines appear only for rows with combine_sta "1" when GetCombsplit returns
			// at least one row. They are numbered from 1 and framed by start and end lines.
			if (RetailGlobal.PrintCombinaDetail && saleItem.combine_sta == "1")
			{
				DataTable combsplit = RetailGlobal.Bll.GetCombsplit(saleItem.item_no);
				text = ";";
				if (combsplit != null && combsplit.Rows.Count > 0)
				{
					text = "**明细开始**";
					list.Add(new PrintString(text));
					int num = 1;
					foreach (DataRow row in combsplit.Rows)
					{
						// The component name takes ItemLen+2 and the blank filler PrcLen-2, so
						// together they span the item and price columns before quantity and unit.
						string text21 = SIString.GetCEString(num + "." + row["item_subname"].ToString(), RetailGlobal.ItemLen + 2);
						text21 = Gfunc.PrintStrAlign(text21, RetailGlobal.ItemLen + 2, TextAlign.Left);
						string text22 = Gfunc.PrintStrAlign("", RetailGlobal.PrcLen - 2, TextAlign.Right);
						// A component's printed quantity is its item_qty times the sold quantity,
						// e.g. 2 per set with 3 sold prints 6.
						sale_qnty = SIString.TryDec(row["item_qty"].ToString()) * saleItem.sale_qnty;
						string text23 = sale_qnty.ToString(format);
						text23 = Gfunc.PrintStrAlign(text23, RetailGlobal.QtyLen, TextAlign.Right);
						string text24 = Gfunc.PrintStrAlign(row["unit_no"].ToString(), RetailGlobal.CntLen, TextAlign.Right);
						text = text21 + text22 + text23 + text24;
						list.Add(new PrintString(text));
						num++;
					}
					text = "**明细结束**";
					list.Add(new PrintString(text));
				}
			}
			// The serial line is the localized string for key #02952 plus Item_Sn_No. It prints
			// only when PrtBaseSnFlag is on and the serial is neither empty nor null.
			if (RetailGlobal.PrtBaseSnFlag && saleItem.Item_Sn_No != "" && saleItem.Item_Sn_No != null)
			{
				text = Language.GetString("#02952") + saleItem.Item_Sn_No;
				list.Add(new PrintString(text));
			}
			// The memo is wrapped by bytes: its Encoding.Default bytes are cut into chunks of
			// PrtLen and each chunk is decoded separately. For example, 70 bytes on a 32-byte line
			// give 32, 32 and 6.
			if (RetailGlobal.IsPrintMemo && !string.IsNullOrEmpty(saleItem.memo))
			{
				text = string.Format("备注:{0}", saleItem.memo);
				List<string> list2 = new List<string>();
				int byteCount = Encoding.Default.GetByteCount(text);
				byte[] bytes = Encoding.Default.GetBytes(text);
				int num2 = RetailGlobal.PrtLen;
				int num3 = 0;
				string text25 = "";
				while (byteCount > num2)
				{
					text25 = Encoding.Default.GetString(bytes, num3, num2);
					// While the decoded chunk ends in '?', one byte is dropped and the chunk is
					// decoded again; the dropped byte begins the next chunk. If this shrinks the
					// chunk to zero bytes, the full PrtLen chunk is used.
					while (text25.EndsWith("?"))
					{
						num2--;
						text25 = Encoding.Default.GetString(bytes, num3, num2);
					}
					if (num2 == 0)
					{
						num2 = RetailGlobal.PrtLen;
						text25 = Encoding.Default.GetString(bytes, num3, num2);
					}
					byteCount -= num2;
					num3 += num2;
					new PrintString(text25, RetailGlobal.PrtLen, TextAlign.Left);
					list2.Add(text25);
					num2 = RetailGlobal.PrtLen;
				}
				// The remaining bytes, at most PrtLen, form the last memo line.
				text25 = Encoding.Default.GetString(bytes, num3, byteCount);
				new PrintString(text25, RetailGlobal.PrtLen, TextAlign.Left);
				list2.Add(text25);
				foreach (string item2 in list2)
				{
					list.Add(new PrintString(item2));
				}
			}
			if (isPrint)
			{
				PrintOut(list);
			}
			return list;
		}

		/// <summary>
		/// Passes no rows, so every header value comes from RetailGlobal and a newly generated flow
		/// number. rdmno is false, so the random number never replaces the sheet number.
		/// </summary>
		public bool PrintHeaderO()
		{
			return PrintHeader(null, null, false);
		}

		/// <summary>
		/// Builds and prints the header, and always returns true. Values come from listPayFlow[0]
		/// and listSaleFlow[0] only when both lists are non-null and non-empty. Otherwise they come
		/// from RetailGlobal and Gfunc.
		/// </summary>
		public bool PrintHeader(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool rdmno)
		{
			string @string = string.Empty;
			string text = string.Empty;
			string empty = string.Empty;
			DateTime oper_date;
			bool flag = true;
			if (listPayFlow == null)
			{
				flag = false;
			}
			else if (listPayFlow.Count < 1)
			{
				flag = false;
			}
			if (listSaleFlow == null)
			{
				flag = false;
			}
			else if (listSaleFlow.Count < 1)
			{
				flag = false;
			}
			string text2;
			string text3;
			string text4;
			string text5;
			string text6;
			string text7;
			string text8;
			if (flag)
			{
				t_rm_payflow t_rm_payflow = listPayFlow[0];
				t_rm_saleflow t_rm_saleflow = listSaleFlow[0];
				text3 = SIString.SubChar(t_rm_payflow.branch_no, 4);
				text4 = RetailGlobal.Bll.GetBranchName(text3);
				text5 = SIString.TryStr(t_rm_saleflow.branch_no).Trim();
				text6 = RetailGlobal.Bll.GetBranchName(text5);
				text7 = SIString.TryStr(t_rm_payflow.sale_man).Trim();
				text8 = RetailGlobal.Bll.GetSalerName(text7);
				// The code 9999 bypasses the name lookup. With PrintSaleManName, the header shows
				// the default label for it.
				if (text7 == "9999")
				{
					text8 = "9999";
				}
				text2 = t_rm_payflow.oper_id;
				text = RetailGlobal.Bll.GetCashierName(text2);
				oper_date = t_rm_payflow.oper_date;
				@string = t_rm_payflow.flow_no;
				empty = t_rm_payflow.rdm_no;
			}
			else
			{
				text3 = RetailGlobal.BranchNo;
				text4 = RetailGlobal.Bll.GetBranchName(text3);
				text5 = RetailGlobal.StoreNo;
				text6 = RetailGlobal.Bll.GetBranchName(text5);
				text7 = RetailGlobal.SaleMan;
				text8 = RetailGlobal.Bll.GetSalerName(text7);
				if (text7 == "9999")
				{
					text8 = "9999";
				}
				text2 = RetailGlobal.CashierNo;
				text = RetailGlobal.Bll.GetCashierName(text2);
				@string = Gfunc.GetFlowNo();
				empty = Gfunc.GetRandNo();
				oper_date = RetailGlobal.DefDateTime;
			}
			// The title is skipped when IsAdvancePrintTitle and IsPrintAtOnce are both set, or
			// when _bIsPrintTitle is true. Otherwise PrintTitle(false) supplies the opening lines.
			List<PrintString> list = ((!RetailGlobal.IsAdvancePrintTitle || !RetailGlobal.IsPrintAtOnce) ? ((!_bIsPrintTitle) ? PrintTitle(false) : new List<PrintString>()) : new List<PrintString>());
			if (RetailGlobal.PrintFoodCardNo && !string.IsNullOrEmpty(FoodCardNo))
			{
				list.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, isAll: true));
			}
			// Prints only the last five characters of the flow number. A flow number shorter than
			// five characters prints no such line.
			if (RetailGlobal.PrintLastSheetNo && @string.Length >= 5)
			{
				list.Add(new PrintString("单号:" + @string.Substring(@string.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, isAll: true));
			}
			string text9 = string.Empty;
			string text10 = string.Empty;
			string text11 = string.Empty;
			string text12 = string.Empty;
			string text13 = string.Empty;
			string text14 = string.Empty;
			if (RetailGlobal.PrintBranchNo || RetailGlobal.PrintBranchName)
			{
				text9 = "分店:";
				if (RetailGlobal.PrintBranchNo)
				{
					text9 = text9 + text3 + " ";
				}
				if (RetailGlobal.PrintBranchName)
				{
					text9 += text4;
				}
			}
			if (RetailGlobal.PrintStoreNo || RetailGlobal.PrintStoreName)
			{
				text10 = "仓库:";
				if (RetailGlobal.PrintStoreNo)
				{
					text10 = text10 + text5 + " ";
				}
				if (RetailGlobal.PrintStoreName)
				{
					text10 += text6;
				}
			}
			// With Pos_print_eg the branch and store labels pass through ChsToEn before pairing.
			// Every line passes through it again before printing.
			if (RetailGlobal.Pos_print_eg)
			{
				text9 = ChsToEn.GetPrintTag(text9);
				text10 = ChsToEn.GetPrintTag(text10);
			}
			PrintHeaderDetail(list, text9, text10);
			// The salesperson line is left out when the saleMore field is set.
			if (!saleMore)
			{
				if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
				{
					text11 = "营业员:";
					if (RetailGlobal.PrintSaleManNo && !string.IsNullOrEmpty(text7))
					{
						if (text7.Trim() == "")
						{
							text11 += "9999 ";
						}
						else
						{
							text11 = text11 + text7 + " ";
						}
					}
					if (RetailGlobal.PrintSaleManName)
					{
						if (string.IsNullOrEmpty(text8) || text7 == "9999")
						{
							text11 += "默认营业员 ";
						}
						else
						{
							text11 += text8;
						}
					}
				}
			}
			if (RetailGlobal.PrintOperNo || RetailGlobal.PrintOperName)
			{
				text12 = "收银员:";
				if (RetailGlobal.PrintOperNo)
				{
					text12 = text12 + text2 + " ";
				}
				if (RetailGlobal.PrintOperName)
				{
					text12 += text;
				}
			}
			PrintHeaderDetail(list, text11, text12);
			if (RetailGlobal.PrintSheetNo)
			{
				text13 = "NO." + @string;
			}
			// The random number replaces the sheet number only when rdmno, PrintRdmNo and
			// EnRandomNum are all true and the number is non-empty.
			if (rdmno && RetailGlobal.PrintRdmNo && RetailGlobal.EnRandomNum && !string.IsNullOrEmpty(empty))
			{
				text13 = "NO." + empty;
			}
			if (RetailGlobal.PrintTime)
			{
				if (RetailGlobal.PrintTimeSecond)
				{
					text14 = oper_date.ToString("yyyy.MM.dd HH:mm:ss");
				}
				else
				{
					text14 = oper_date.ToString("yyyy.MM.dd HH:mm");
				}
			}
			PrintHeaderDetail(list, text13, text14);
			if (KzMemberFactory.EnableNewPayKeZhi)
			{
				_ = KzMemberFactory.KZValidateCheck;
			}
			string text15 = string.Empty;
			// A dashed rule PrtLen wide separates the header values from the column captions.
			list.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
			// The item caption is a localized string chosen by PrtItemName, or a fixed label for
			// "7".
			switch (RetailGlobal.PrtItemName)
			{
			case "3":
				text15 = Language.GetString("#0281");
				break;
			case "2":
			case "4":
			case "6":
				text15 = Language.GetString("#0282");
				break;
			case "5":
				text15 = Language.GetString("#0283");
				break;
			case "7":
				text15 = "英文名称";
				break;
			default:
				text15 = Language.GetString("#0284");
				break;
			}
			text15 = ((!RetailGlobal.Pos_print_eg) ? Gfunc.PrintStrAlign(text15, RetailGlobal.ItemLen, TextAlign.Left) : Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(text15), RetailGlobal.ItemLen, TextAlign.Left));
			// On a printer narrower than the four column widths, the item caption takes its own
			// line, matching rows whose numbers print without the item column.
			if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
			{
				list.Add(new PrintString(text15));
				text15 = "";
			}
			if (RetailGlobal.Pos_print_eg)
			{
				text15 += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);
				text15 += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);
				text15 += Gfunc.PrintStrAlign(ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
			}
			else
			{
				text15 += Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
				text15 += Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
				text15 += Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
			}
			list.Add(new PrintString(text15));
			if (RetailGlobal.Pos_print_eg)
			{
				for (int i = 0; i < list.Count; i++)
				{
					list[i].PrtSrt = ChsToEn.GetPrintTag(list[i].PrtSrt);
				}
			}
			// For one specific printer name, the top-image handler runs and FlowNoImage receives
			// the list before printing.
			if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
			{
				PrintTopImageEventHandler();
				FlowNoImage(list);
			}
			PrintOut(list);
			return true;
		}

		/// <summary>
		/// Trims both texts and adds one line, with the right text pushed to the end, when their
		/// byte total is below PrtLen; otherwise it adds two lines. An empty side is dropped, and
		/// nothing is added when both are empty. Example: with PrtLen 32, texts of 10 and 16 bytes
		/// get a 6-space gap, while 16 and 16 bytes go on two lines.
		/// </summary>
		public bool PrintHeaderDetail(List<PrintString> listPrtStr, string leftStr, string rightStr)
		{
			leftStr = SIString.TryStr(leftStr).Trim();
			rightStr = SIString.TryStr(rightStr).Trim();
			if (leftStr != string.Empty && rightStr != string.Empty)
			{
				if (RetailGlobal.PrtLen > Encoding.Default.GetByteCount(leftStr + rightStr))
				{
					listPrtStr.Add(new PrintString(leftStr + " ".PadLeft(RetailGlobal.PrtLen - Encoding.Default.GetByteCount(leftStr + rightStr)) + rightStr));
				}
				else
				{
					listPrtStr.Add(new PrintString(leftStr));
					listPrtStr.Add(new PrintString(rightStr));
				}
			}
			else if (leftStr != string.Empty)
			{
				listPrtStr.Add(new PrintString(leftStr));
			}
			else if (rightStr != string.Empty)
			{
				listPrtStr.Add(new PrintString(rightStr));
			}
			return true;
		}

		/// <summary>
		/// Returns true when a row's sale_man differs from the row just before it and both are
		/// non-empty. Null or empty lists give false. Only neighbours are compared, so "01", "",
		/// "02" gives false because the empty entry resets the comparison.
		/// </summary>
		private bool DiffSaleItem(List<t_rm_saleflow> listSaleFlow)
		{
			if (listSaleFlow == null)
			{
				return false;
			}
			if (listSaleFlow.Count <= 0)
			{
				return false;
			}
			string text = "";
			foreach (t_rm_saleflow listSaleFlow2 in listSaleFlow)
			{
				if (text != "" && listSaleFlow2.sale_man != "" && listSaleFlow2.sale_man != text)
				{
					return true;
				}
				text = listSaleFlow2.sale_man;
			}
			return false;
		}
	}
}
