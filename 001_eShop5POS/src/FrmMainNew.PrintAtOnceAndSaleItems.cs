/*
 * Turns sale-flow rows into receipt lines and sends them to the printer. PrintAtOnceSaleRow
 * converts one t_rm_saleflow row into a list of PrintString lines. It can start with a salesperson
 * header, then lays out item number or name with price, quantity and amount columns using the
 * RetailGlobal widths and the PrtItemName mode, and may add combination detail, serial-number and
 * memo lines. PrintSaleItem and PrintSaleItemJC call it with isPrint false for each row, collect
 * every line, append a dashed separator, extend lbMessage and call PrintOut once for the batch.
 * Widths are compared as Encoding.Default byte counts, so a double-byte character uses two
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
  public partial class FrmMainNew : IFrmMain
  {
    #region 打印--单笔交易打印

    /// <summary>
    /// 打印一组销售商品
    /// </summary>
    private List<PrintString> PrintAtOnceSaleRow(t_rm_saleflow saleItem, string strCounter, string strSaleMan, bool isPrint, bool saleMore = false)
    {
      // Builds the lines for one row and returns them; they are printed here only when isPrint is
      // true. strCounter and strSaleMan are ordinary by-value string parameters, so reassigning
      // them below does not change the caller's variables.
      string prtStr = string.Empty;
      List<PrintString> lsPrintStr = new List<PrintString>();

      #region

      // The salesperson header can appear only when IsPrintAtOnce is false and the caller passes
      // saleMore true.
      if (!RetailGlobal.IsPrintAtOnce)
      {
        #region 根据收银员 、营业员 打印表头

        if (saleMore)
        {
          // A header is emitted only when the row's trimmed counter_no or sale_man differs from
          // the values the caller passed in. Equal values suppress it for consecutive rows from
          // the same salesperson.
          if (strCounter != SIString.TryStr(saleItem.counter_no).Trim() ||
            strSaleMan != SIString.TryStr(saleItem.sale_man).Trim())
          {
            strCounter = SIString.TryStr(saleItem.counter_no).Trim();
            strSaleMan = SIString.TryStr(saleItem.sale_man).Trim();

            string strPrtCounter = string.Empty;    //收银员打印
            string strPrtSaleMan = string.Empty;    //营业员打印

            // The header text is "营业员:" followed by the number and/or the name, depending on the
            // two flags. Example: PrintSaleManNo true, PrintSaleManName false and a blank sale_man
            // give "营业员:9999 ".
            if (RetailGlobal.PrintSaleManNo || RetailGlobal.PrintSaleManName)
            {
              strPrtSaleMan = "营业员:";
              if (RetailGlobal.PrintSaleManNo)
              {
                if (strSaleMan.Trim() == "")
                {
                  strPrtSaleMan += "9999 ";
                }
                else
                {
                  strPrtSaleMan += strSaleMan + " ";
                }
              }
              if (RetailGlobal.PrintSaleManName)
              {
                string strSlaerName = string.Empty;
                // An empty or null result from the name lookup falls back to the
                // default-salesperson label below.
                strSlaerName = RetailGlobal.Bll.GetSalerName(strSaleMan);
                if (string.IsNullOrEmpty(strSlaerName))
                {
                  strPrtSaleMan += "默认营业员 ";
                }
                else
                {
                  strPrtSaleMan += strSlaerName;
                }
              }
            }

            if (strPrtSaleMan != string.Empty && strPrtCounter != string.Empty)
            {
              // When both parts exist, spaces are inserted so the counter text ends at PrtLen.
              // Example: PrtLen 32 and 20 combined bytes insert 12 spaces. If the parts exceed
              // PrtLen, only the salesperson part is added.
              if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(strPrtSaleMan + strPrtCounter))
              {
                lsPrintStr.Add(new PrintString(strPrtSaleMan));
              }
              else
              {
                prtStr = strPrtSaleMan +
                  " ".PadLeft(RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strPrtSaleMan + strPrtCounter), ' ') +
                  strPrtCounter;
                lsPrintStr.Add(new PrintString(prtStr));
              }
            }
            else
            {
              // Otherwise whichever single part is non-empty becomes the header line.
              if (strPrtSaleMan != string.Empty)
              {
                lsPrintStr.Add(new PrintString(strPrtSaleMan));
              }
              else if (strPrtCounter != string.Empty)
              {
                lsPrintStr.Add(new PrintString(strPrtCounter));
              }
            }
          }
        }

        #endregion
      }

      string tmpFormat = "######.##";   //默认数量保留二位小数
      string strGift = "[赠]";
      string strJC = "[存]";
      string strGiftJC = "[赠|存]";

      #region 处理商品情况 begin

      // The quantity is first formatted with an optional-digit probe format and aligned to QtyLen.
      // The formats that follow are then chosen from that result and the configured decimal
      // places.
      prtStr = Gfunc.PrintStrAlign(saleItem.sale_qnty.ToString(tmpFormat), RetailGlobal.QtyLen, TextAlign.Right);
      // If the aligned probe is empty, tmpFormat keeps the probe format for the quantity below.
      if (prtStr.Length > 0)
      {
        // A probe ending in "." selects a whole-number format. Otherwise QytDecDigts picks 0, 1, 3
        // or 4 decimals, and any other value gives 2.
        if (prtStr.Substring(prtStr.Length - 1) == ".")
        {
          tmpFormat = "####0";
        }
        else if (RetailGlobal.QytDecDigts == 0)
        {
          // PadRight with a total width of 0 or 1 is shorter than the string, so the format is
          // used unchanged.
          tmpFormat = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
        }
        else if (RetailGlobal.QytDecDigts == 1)
        {
          tmpFormat = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
        }
        else if (RetailGlobal.QytDecDigts == 3)
        {
          // Example: 1.5 formatted with "##0.000" prints as "1.500".
          tmpFormat = "##0.000";
        }
        else if (RetailGlobal.QytDecDigts == 4)
        {
          tmpFormat = "#0.0000";
        }
        else
        {
          tmpFormat = "###0.00";
        }
        // A row whose measure_type is not "0" is forced to three decimals when FreshItemPrint3 is
        // set, overriding the choice above.
        if (RetailGlobal.FreshItemPrint3 && saleItem.measure_type != "0")
          tmpFormat = "##0.000";
      }

      #endregion

      #region 处理数量

      string sl = saleItem.sale_qnty.ToString(tmpFormat);
      // A return row (sell_way 'B') always prints a negative quantity whatever the stored sign.
      // Example: 2 or -2 with two decimals gives "-2.00".
      if (saleItem.sell_way == 'B')        //2009-03-30 退货是数量为负数
        sl = (-Math.Abs(saleItem.sale_qnty)).ToString(tmpFormat);

      // For measure_type "1" with NotPrintPrice set, the quantity column shows "--" instead of a
      // number.
      if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
        sl = "--";

      sl = Gfunc.PrintStrAlign(sl, RetailGlobal.QtyLen, TextAlign.Right);

      #endregion

      #region 处理价格

      // The price format is picked from PriceDecDigts with the same mapping used for quantity: 0,
      // 1, 3 or 4 decimals, otherwise 2.
      tmpFormat = "#######0.00";
      if (RetailGlobal.PriceDecDigts == 0)
      {
        tmpFormat = "###0.".PadRight(RetailGlobal.PriceDecDigts, '#');
      }
      else if (RetailGlobal.PriceDecDigts == 1)
      {
        tmpFormat = "###0.0".PadRight(RetailGlobal.PriceDecDigts, '#');
      }
      else if (RetailGlobal.PriceDecDigts == 3)
      {
        tmpFormat = "##0.000";
      }
      else if (RetailGlobal.PriceDecDigts == 4)
      {
        tmpFormat = "#0.0000";
      }
      else
      {
        tmpFormat = "###0.00";
      }

      string prc = "";
      // A price that differs from source_price is marked with a leading "*" when PrtPromoteFlag is
      // on. Example: sale 8.5 against source 10 with two decimals gives "*8.50".
      if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtPromoteFlag)
      {
        prc = "*" + saleItem.sale_price.ToString(tmpFormat).Trim();
        prc = Gfunc.PrintStrAlign(prc, RetailGlobal.PrcLen, TextAlign.Right);
      }
      else
      {
        prc = Gfunc.PrintStrAlign(saleItem.sale_price.ToString(tmpFormat), RetailGlobal.PrcLen, TextAlign.Right);
      }

      // For measure_type "1" with NotPrintPrice set, the price column is replaced by "--",
      // matching the quantity column.
      if (RetailGlobal.NotPrintPrice && saleItem.measure_type == "1")
      {
        prc = Gfunc.PrintStrAlign("--", RetailGlobal.PrcLen, TextAlign.Right);
      }

      #endregion

      #region 处理原价、折扣率

      // prcSource is the original-price text, formatted with the price format. It is printed later
      // only when the price differs and PrtSource is on.
      string prcSource = Language.GetString("#0288") + saleItem.source_price.ToString(tmpFormat);
      // The rate is sale_price × 100 / source_price rounded to a whole number. Example: 8.5 / 10
      // gives "85%". A zero source_price skips the rate, so there is no division by zero.
      if (RetailGlobal.PrtRowDicount &&
        saleItem.sale_price != saleItem.source_price && saleItem.source_price != 0)
        prcSource += " 折率:" + (saleItem.sale_price * 100 / saleItem.source_price).ToString("0") + "%";

      #endregion

      #region 处理金额

      // The amount format is picked from AmtDecDigts with the same mapping as price and quantity.
      tmpFormat = "#######0.00";
      if (RetailGlobal.AmtDecDigts == 0)
      {
        tmpFormat = "###0.".PadRight(RetailGlobal.AmtDecDigts, '#');
      }
      else if (RetailGlobal.AmtDecDigts == 1)
      {
        tmpFormat = "###0.0".PadRight(RetailGlobal.AmtDecDigts, '#');
      }
      else if (RetailGlobal.AmtDecDigts == 3)
      {
        tmpFormat = "##0.000";
      }
      else if (RetailGlobal.AmtDecDigts == 4)
      {
        tmpFormat = "#0.0000";
      }
      else
      {
        tmpFormat = "###0.00";
      }
      string smoney = saleItem.sale_money.ToString(tmpFormat);
      // Return rows print a negative amount whatever the stored sign, matching the quantity
      // column.
      if (saleItem.sell_way == 'B')
      {
        smoney = (-Math.Abs(saleItem.sale_money)).ToString(tmpFormat);
      }
      smoney = Gfunc.PrintStrAlign(smoney, RetailGlobal.CntLen, TextAlign.Right);

      #endregion

      #region 处理条码、名称 begin

      string item_no = "";
      // The number column shows item_subno when PrtItemNoZBM is set, otherwise the trimmed
      // item_no, left-aligned to ItemLen.
      if (RetailGlobal.PrtItemNoZBM)
      {
        //打印子条码
        item_no = saleItem.item_subno;
      }
      else
      {
        item_no = saleItem.item_no.Trim();
      }
      item_no = Gfunc.PrintStrAlign(item_no, RetailGlobal.ItemLen, TextAlign.Left);		//条码

      string item_name = "";
      // The name source depends on PrtItemName: "1" or "2" use item_subname, and "7" uses
      // item_englishname when it is not empty. Every other value, including "5", uses item_name.
      if (RetailGlobal.PrtItemName == "1" || RetailGlobal.PrtItemName == "2")
      {
        //小票名称
        item_name = saleItem.item_subname;
      }
      else if (RetailGlobal.PrtItemName == "7" && saleItem.item_englishname != "")
      {
        //小票名称
        item_name = saleItem.item_englishname;
      }
      else
      {
        //商品名称
        item_name = saleItem.item_name;
      }

      // Mode "5" appends "/" and the value from GetItemUnit for the item number.
      if (RetailGlobal.PrtItemName == "5")
      {
        //商品名称加规格出小票
        item_name += "/" + RetailGlobal.Bll.GetItemUnit(saleItem.item_no);
      }


      // Package rows are prefixed: the main item ("Y") gets "[主]" and its members ("N") get "[套]".
      // Any other suit_flag leaves the name unprefixed.
      if (saleItem.suit_flag == "Y")
      {
        //对于套餐商品 主 商品为Y  非主商品为N
        item_name = "[主]" + item_name;
      }
      else if (saleItem.suit_flag == "N")
      {
        //对于套餐商品 主 商品为Y  非主商品为N
        item_name = "[套]" + item_name;
      }

      item_name = Gfunc.PrintStrAlign(item_name, RetailGlobal.ItemLen, TextAlign.Left);

      #endregion

      // The layout follows PrtItemName. "3" prints the number column with tags, "2", "4" and "5"
      // print number and name, and every other value prints only the name.
      switch (RetailGlobal.PrtItemName)
      {
        case "3":			// PrtItemName=3,打印对外简称,假如参数为真,打印[*]jc   假如赠品参数为真,打印[$]gift
          // A row counts as a gift when its sale_price is zero and its sell_way is 'C'. IsJC
          // selects the "[存]" or combined tag.
          if (RetailGlobal.PrtGifItemFlag)
          {
            if (saleItem.sale_price == 0 && saleItem.sell_way == 'C' && !saleItem.IsJC)
            {
              // SubChar cuts the aligned number by the tag's byte length before appending the tag,
              // so the tagged number keeps the same byte width.
              item_no = SIString.SubChar(item_no, System.Text.Encoding.Default.GetByteCount(item_no) - System.Text.Encoding.Default.GetByteCount(strGift)) + strGift;
            }		//是赠品
            else if (saleItem.sale_price == 0 && saleItem.sell_way == 'C' && saleItem.IsJC)
            {
              item_no = SIString.SubChar(item_no, System.Text.Encoding.Default.GetByteCount(item_no) - System.Text.Encoding.Default.GetByteCount(strGiftJC)) + strGiftJC;
            }		//赠品,促销商品
            else
            {
              if (saleItem.IsJC)
              {
                item_no = SIString.SubChar(item_no, System.Text.Encoding.Default.GetByteCount(item_no) - System.Text.Encoding.Default.GetByteCount(strJC)) + strJC;
              }		//促销商品,非赠品
            }
            if (RetailGlobal.ItemLen < System.Text.Encoding.Default.GetByteCount(prtStr))
            {
              item_no = Gfunc.PrintStrAlign(item_no, RetailGlobal.ItemLen, TextAlign.Left);
            }		//多余商品域,所以要打印出来.
          }
          else
          {
            if (saleItem.IsJC)
            {
              item_no = SIString.SubChar(item_no, System.Text.Encoding.Default.GetByteCount(item_no) - System.Text.Encoding.Default.GetByteCount(strJC)) + strJC;
            }		//促销商品,非赠品
            if (RetailGlobal.ItemLen < System.Text.Encoding.Default.GetByteCount(prtStr))
            {
              item_no = Gfunc.PrintStrAlign(item_no, RetailGlobal.ItemLen, TextAlign.Left);
            }		//多余商品域,所以要打印出来.
          }
          // All four columns go on one line when their widths fit in PrtLen. Otherwise price,
          // quantity and amount are added first and the number goes on the next line. Example:
          // PrtLen 32 with widths 14 + 8 + 6 + 8 = 36 gives two lines.
          if (RetailGlobal.PrtLen >= (RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen))
          {
            prtStr = item_no + prc + sl + smoney;
          }
          else
          {
            prtStr = prc + sl + smoney;
            lsPrintStr.Add(new PrintString(prtStr));
            prtStr = item_no;
          }
          lsPrintStr.Add(new PrintString(prtStr));
          // The original-price line is right-aligned across the item, price and quantity widths on
          // a wide layout. On a narrow layout it spans only price and quantity.
          if (saleItem.sale_price != saleItem.source_price && RetailGlobal.PrtSource)
          {
            if (RetailGlobal.PrtLen >= (RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen + RetailGlobal.CntLen))
            {
              prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.ItemLen + RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
            }
            else
            {
              prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
            }
            lsPrintStr.Add(new PrintString(prtStr));
          }
          break;

        case "2":	//中外对照打印
        case "4":	//打印中外对照,但一行打不开
        case "5":	//中外对照换行打独,但外文一行打不开
          // With PrtCnLineFlag set, number and name go on their own line or lines. The price,
          // quantity and amount columns follow on a separate line indented by ItemLen.
          if (RetailGlobal.PrtCnLineFlag)
          {	//换行打印
            // The number and name are first tried together as "number/name". If that exceeds
            // PrtLen, the number is printed alone, cut to PrtLen, and the name becomes the working
            // line.
            prtStr = item_no.Trim() + "/" + item_name.Trim();
            prtStr = Gfunc.PrintStrAlign(prtStr, RetailGlobal.ItemLen, TextAlign.Left);
            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(prtStr))
            {
              prtStr = item_no.Trim();
              prtStr = SIString.GetCEString(prtStr, RetailGlobal.PrtLen);
              lsPrintStr.Add(new PrintString(prtStr));
              prtStr = item_name.Trim();
            }

            // Tags are appended to the working line. If a tag would push it past PrtLen, the
            // number and the name plus tag are printed as separate lines instead.
            if (RetailGlobal.PrtGifItemFlag)
            {
              if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
              {
                if (!saleItem.IsJC)
                {
                  if (System.Text.Encoding.Default.GetByteCount(prtStr + strGift) > RetailGlobal.PrtLen)
                  {
                    // boolLoop checks whether the trimmed number is already among the collected
                    // lines, so it is added only when no identical line exists.
                    bool boolLoop = true;
                    foreach (PrintString pt in lsPrintStr)
                    {
                      if (pt.PrtSrt == item_no.Trim())
                      {
                        boolLoop = false;
                        break;
                      }
                    }
                    if (boolLoop)
                    {
                      prtStr = item_no.Trim();
                      lsPrintStr.Add(new PrintString(prtStr));
                    }
                    prtStr = item_name.Trim() + strGift;
                  }
                  else
                  {
                    prtStr += strGift;
                  }
                }
                else
                {
                  if (System.Text.Encoding.Default.GetByteCount(prtStr + strGiftJC) > RetailGlobal.PrtLen)
                  {
                    prtStr = item_no.Trim();
                    lsPrintStr.Add(new PrintString(prtStr));
                    prtStr = item_name.Trim() + strGiftJC;
                  }
                  else
                  {
                    prtStr += strGiftJC;
                  }
                }
              }
              else
              {
                if (saleItem.IsJC)
                {
                  if (System.Text.Encoding.Default.GetByteCount(prtStr + strJC) > RetailGlobal.PrtLen)
                  {
                    prtStr = item_no.Trim();
                    lsPrintStr.Add(new PrintString(prtStr));
                    prtStr = item_name.Trim() + strJC;
                  }
                  else
                  {
                    prtStr += strJC;
                  }
                }
              }
            }
            else
            {
              if (saleItem.IsJC)
              {
                if (System.Text.Encoding.Default.GetByteCount(prtStr + strJC) > RetailGlobal.PrtLen)
                {
                  prtStr = item_no.Trim();
                  lsPrintStr.Add(new PrintString(prtStr));
                  prtStr = item_name.Trim() + strJC;
                }
                else
                {
                  prtStr += strJC;
                }
              }
            }
            // The working line is cut to PrtLen by GetCEString before it is added.
            prtStr = SIString.GetCEString(prtStr, RetailGlobal.PrtLen);
            lsPrintStr.Add(new PrintString(prtStr));
            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
            {
              // This check compares prcSource's character count, not its byte count, with ItemLen.
              // When it fits, the original price fills the item column of the numbers line;
              // otherwise it gets its own line and the numbers line is indented.
              if (prcSource.Length <= RetailGlobal.ItemLen)
              {
                prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.ItemLen, TextAlign.Left);
                prtStr = prtStr + prc + sl + smoney;
              }
              else
              {
                lsPrintStr.Add(new PrintString(prcSource));
                prtStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + prc + sl + smoney;
              }
            }
            else
            {
              prtStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + prc + sl + smoney;
            }

            lsPrintStr.Add(new PrintString(prtStr));
          }
          else
          {
            //不换行打印
            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
            {
              // All four columns fit, so number, price, quantity and amount share one line.
              // Otherwise the numbers go first and the number follows alone on the next line.
              prtStr = item_no + prc + sl + smoney;
            }
            else
            {
              lsPrintStr.Add(new PrintString(prc + sl + smoney));
              prtStr = item_no;
            }

            lsPrintStr.Add(new PrintString(prtStr));
            // In this layout the name goes on the line after the number and is first cut to
            // PrtLen.
            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(item_name))
            {
              item_name = SIString.GetCEString(item_name, RetailGlobal.PrtLen);
            }

            if (RetailGlobal.PrtGifItemFlag)
            {
              if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
              {
                if (!saleItem.IsJC)
                {
                  if (System.Text.Encoding.Default.GetByteCount(item_name + strGift) > RetailGlobal.PrtLen)
                  {
                    // SubChar cuts the name to PrtLen minus the tag's bytes, so name plus tag
                    // stays within PrtLen.
                    item_name = SIString.SubChar(item_name, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strGift)) + strGift;
                  }
                  else
                  {
                    item_name += strGift;
                  }
                }
                else
                {
                  if (System.Text.Encoding.Default.GetByteCount(item_name + strGiftJC) > RetailGlobal.PrtLen)
                  {
                    item_name = SIString.SubChar(item_name, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strGiftJC)) + strGiftJC;
                  }
                  else
                  {
                    item_name += strGiftJC;
                  }
                }
              }
              else
              {
                if (saleItem.IsJC)
                {
                  if (System.Text.Encoding.Default.GetByteCount(item_name + strJC) > RetailGlobal.PrtLen)
                  {
                    item_name = SIString.SubChar(item_name, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strJC)) + strJC;
                  }
                  else
                  {
                    item_name += strJC;
                  }
                }
              }
            }
            else
            {
              if (saleItem.IsJC)
              {
                if (System.Text.Encoding.Default.GetByteCount(item_name + strJC) > RetailGlobal.PrtLen)
                {
                  item_name = SIString.SubChar(item_name, RetailGlobal.PrtLen - System.Text.Encoding.Default.GetByteCount(strJC)) + strJC;
                }
                else
                {
                  item_name += strJC;
                }
              }
            }
            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
            {
              // The original price shares the name line, separated by a space, when both fit in
              // PrtLen. Otherwise the name and the original price are printed as separate lines.
              if (System.Text.Encoding.Default.GetByteCount(item_name + prcSource) > RetailGlobal.PrtLen)
              {
                lsPrintStr.Add(new PrintString(item_name));
                prtStr = prcSource;
              }
              else
              {
                prtStr = item_name + " " + prcSource;
              }
            }
            else
            {
              prtStr = item_name;
            }
            // The final name line is cut to PrtLen before it is added.
            prtStr = SIString.GetCEString(prtStr, RetailGlobal.PrtLen);
            lsPrintStr.Add(new PrintString(prtStr));
          }
          break;
        default:
          // The default mode prints only the name. In the line-break variant the name is cut to
          // PrtLen and the numbers follow on an indented line.
          if (RetailGlobal.PrtCnLineFlag)
          {	//换行打印
            prtStr = item_name.Trim();
            if (RetailGlobal.PrtLen < System.Text.Encoding.Default.GetByteCount(prtStr))
            {
              prtStr = SIString.GetCEString(prtStr, RetailGlobal.PrtLen);
            }

            if (RetailGlobal.PrtGifItemFlag)
            {
              if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
              {
                if (!saleItem.IsJC)
                {
                  // Here the tags go through SIString.ReplaceEndChar instead of being appended
                  // with a width check.
                  prtStr = SIString.ReplaceEndChar(prtStr, strGift);
                }
                else
                {
                  prtStr = SIString.ReplaceEndChar(prtStr, strGiftJC);
                }
              }
              else
              {
                if (saleItem.IsJC)
                {
                  prtStr = SIString.ReplaceEndChar(prtStr, strJC);
                }
              }
            }
            else
            {
              if (saleItem.IsJC)
              {
                prtStr = SIString.ReplaceEndChar(prtStr, strJC);
              }
            }
            lsPrintStr.Add(new PrintString(prtStr));
            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
            {
              // The original price is placed in the item column when its character count fits
              // ItemLen. Otherwise it goes on its own line and the numbers are indented, as in the
              // mode "2" branch.
              if (prcSource.Length <= RetailGlobal.ItemLen)
              {
                prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.ItemLen, TextAlign.Left);
                prtStr = prtStr + prc + sl + smoney;
              }
              else
              {
                lsPrintStr.Add(new PrintString(prcSource));
                prtStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + prc + sl + smoney;
              }
            }
            else
            {
              prtStr = "".PadLeft(RetailGlobal.ItemLen, ' ') + prc + sl + smoney;
            }

            lsPrintStr.Add(new PrintString(prtStr));
          }
          else
          {
            //不换行打印
            item_name = SIString.GetCEString(item_name, RetailGlobal.ItemLen);
            if (RetailGlobal.PrtGifItemFlag)
            {
              if (saleItem.sale_price == 0 && saleItem.sell_way == 'C')
              {
                if (!saleItem.IsJC)
                {
                  item_name = SIString.ReplaceEndChar(item_name, strGift);
                }
                else
                {
                  item_name = SIString.ReplaceEndChar(item_name, strGiftJC);
                }
              }
              else
              {
                if (saleItem.IsJC)
                {
                  item_name = SIString.ReplaceEndChar(item_name, strJC);
                }
              }
            }
            else
            {
              if (saleItem.IsJC)
              {
                item_name = SIString.ReplaceEndChar(item_name, strJC);
              }
            }
            // If all four columns fit, the name is padded to ItemLen and followed by the numbers.
            // Otherwise the numbers print first and the name alone follows.
            if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
            {
              item_name = Gfunc.PrintStrAlign(item_name, RetailGlobal.ItemLen, TextAlign.Left);
              prtStr = item_name + prc + sl + smoney;
            }
            else
            {
              lsPrintStr.Add(new PrintString(prc + sl + smoney));
              //此行要单打印,其余不用改项目(因为超出len的商品名称保证在前)
              prtStr = item_name;
            }

            lsPrintStr.Add(new PrintString(prtStr));

            // The original price is right-aligned across item, quantity and price widths when the
            // row fits one line. Otherwise it spans only quantity and price.
            if (saleItem.source_price != saleItem.sale_price && RetailGlobal.PrtSource)
            {
              if (RetailGlobal.PrtLen >= RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen)
              {
                prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.ItemLen + RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
              }
              else
              {
                prtStr = Gfunc.PrintStrAlign(prcSource, RetailGlobal.QtyLen + RetailGlobal.PrcLen, TextAlign.Right);
              }
              lsPrintStr.Add(new PrintString(prtStr));
            }
          }
          break;
      }

      // Component detail is printed only for rows whose combine_sta is "1" when PrintCombinaDetail
      // is on. It is framed by start and end marker lines.
      if (RetailGlobal.PrintCombinaDetail && saleItem.combine_sta == "1")
      {
        #region 打印卷烟组合拆分明细

        System.Data.DataTable combSplit = RetailGlobal.Bll.GetCombsplit(saleItem.item_no);
        // The ";" value is replaced as soon as any component rows exist. With no rows, nothing is
        // added.
        prtStr = ";";

        if (combSplit != null && combSplit.Rows.Count > 0)
        {
          prtStr = "**明细开始**";
          lsPrintStr.Add(new PrintString(prtStr));
          var i = 1;
          foreach (System.Data.DataRow dr in combSplit.Rows)
          {
            // Each component is numbered from 1 and fitted to ItemLen + 2. The price column is
            // narrowed by 2, so the line width still equals ItemLen + PrcLen + QtyLen + CntLen.
            var item_subname = SIString.GetCEString(i.ToString() + "." + dr["item_subname"].ToString(), RetailGlobal.ItemLen + 2);
            item_subname = Gfunc.PrintStrAlign(item_subname, RetailGlobal.ItemLen + 2, TextAlign.Left);

            var prc1 = Gfunc.PrintStrAlign("", RetailGlobal.PrcLen - 2, TextAlign.Right);

            // The component quantity is its item_qty multiplied by the row's sale_qnty, formatted
            // with tmpFormat, which by now holds the amount format. Example: 10 × 2 gives "20.00"
            // with two decimals.
            var sl1 = (SIString.TryDec(dr["item_qty"].ToString()) * saleItem.sale_qnty).ToString(tmpFormat);
            sl1 = Gfunc.PrintStrAlign(sl1, RetailGlobal.QtyLen, TextAlign.Right);

            // The component's unit_no fills the amount column.
            var cnt = Gfunc.PrintStrAlign(dr["unit_no"].ToString(), RetailGlobal.CntLen, TextAlign.Right);

            prtStr = item_subname + prc1 + sl1 + cnt;

            lsPrintStr.Add(new PrintString(prtStr));
            i++;
          }

          prtStr = "**明细结束**";
          lsPrintStr.Add(new PrintString(prtStr));
        }

        #endregion
      }

      // The serial-number line is added only when PrtBaseSnFlag is set and Item_Sn_No is neither
      // empty nor null.
      if (RetailGlobal.PrtBaseSnFlag && saleItem.Item_Sn_No != "" && saleItem.Item_Sn_No != null)
      {
        prtStr = Language.GetString("#02952") + saleItem.Item_Sn_No;
        lsPrintStr.Add(new PrintString(prtStr));
      }

      // The memo is wrapped into chunks of at most PrtLen bytes, each becoming its own line.
      if (RetailGlobal.IsPrintMemo && !string.IsNullOrEmpty(saleItem.memo))
      {
        prtStr = string.Format("备注:{0}", saleItem.memo);

        List<string> tempPrintStr = new List<string>();
        int printlen = Encoding.Default.GetByteCount(prtStr);
        byte[] printbytes = Encoding.Default.GetBytes(prtStr);

        int len = RetailGlobal.PrtLen;
        int radius = 0;
        string pstr = "";
        // While more than PrtLen bytes remain, a PrtLen-byte slice is taken from offset radius.
        // The slice is shortened until its decoded text does not end in "?".
        for (; printlen > len; len = RetailGlobal.PrtLen)
        {
          pstr = Encoding.Default.GetString(printbytes, radius, len);
          while (pstr.EndsWith("?"))// 截取出来的字符串，如果最后一个字符是?则表示半个汉字
          {
            len--; //去掉一个字符，
            pstr = Encoding.Default.GetString(printbytes, radius, len);
          }
          // If shortening reaches zero, a full PrtLen slice is taken instead, so the loop always
          // advances.
          if (len == 0)
          {
            len = RetailGlobal.PrtLen;
            pstr = Encoding.Default.GetString(printbytes, radius, len);
          }
          // Example: PrtLen 32 and a 70-byte memo with no split characters give slices of 32 and
          // 32 bytes. The final 6 bytes are taken after the loop.
          printlen -= len;

          radius += len;
          new PrintString(pstr, RetailGlobal.PrtLen, TextAlign.Left);
          tempPrintStr.Add(pstr);
        }

        // The remaining bytes, at most PrtLen, form the last chunk.
        pstr = Encoding.Default.GetString(printbytes, radius, printlen);
        new PrintString(pstr, RetailGlobal.PrtLen, TextAlign.Left);
        tempPrintStr.Add(pstr);
        foreach (var item in tempPrintStr)
        {
          lsPrintStr.Add(new PrintString(item));
        }

      }
      #endregion

      // Printing here happens only for callers that pass isPrint true; both batch methods below
      // pass false and print the collected lines themselves.
      if (isPrint)
      {
        PrintOut(lsPrintStr);
      }

      return lsPrintStr;
    }

    /// <summary>
    /// 逐条打印商品信息
    /// </summary>
    public bool PrintSaleItem(List<t_rm_saleflow> listSaleFlow)
    {
      // An empty list prints nothing and returns false. A null list would throw on Count.
      if (listSaleFlow.Count <= 0) { return false; }

      List<PrintString> lsPrintStrAll = new List<PrintString>();
      string counter = "";
      string salMan = "";
      bool isSaleMore = false;
      // DiffSaleItem's result is passed as saleMore to every row and decides whether salesperson
      // headers can appear at all.
      isSaleMore = DiffSaleItem(listSaleFlow);

      foreach (t_rm_saleflow item in listSaleFlow)
      {
        // counter stays empty and salMan holds the previous row's sale_man. A header therefore
        // appears when a row has a non-empty counter_no or a salesperson different from the row
        // before.
        var tempPrintStr = PrintAtOnceSaleRow(item, counter, salMan, false, isSaleMore);
        foreach (var itm in tempPrintStr)
        {
          lsPrintStrAll.Add(itm);
        }
        //套套
        if (!string.IsNullOrEmpty(item.giftcert_no) && !string.IsNullOrEmpty(item.Gift_type) && item.Gift_type == "1")
        {
          // Component lines are added after the row only when giftcert_no is present and Gift_type
          // is "1".
          var dataList = RetailGlobal.Bll.GetListCombsplit(item.item_no);
          string format = "";
          // The component quantity format follows QytDecDigts with the same mapping as the row
          // quantity.
          if (RetailGlobal.QytDecDigts == 0)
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
          foreach (var dataItem in dataList)
          {
            string str = RetailGlobal.Bll.GetItmeSubName(dataItem.item_no);
            str = Gfunc.PrintStrAlign(str, RetailGlobal.ItemLen, TextAlign.Left);
            // A name already wider than ItemLen bytes gets its quantity after two spaces.
            // Otherwise the quantity is right-aligned across PrcLen + QtyLen. Quantities print as
            // stored, not multiplied by the row quantity.
            if (System.Text.Encoding.Default.GetByteCount(str) > RetailGlobal.ItemLen)
            {
              str = str + "  " + dataItem.item_qty.ToString(format);
            }
            else
            {
              str += Gfunc.PrintStrAlign(dataItem.item_qty.ToString(format), RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
            }
            PrintString printStr = new PrintString(str);
            lsPrintStrAll.Add(printStr);
          }
        }
        // This value becomes the comparison salesperson for the next row's header check.
        salMan = item.sale_man;
      }

      // The separator is PrtLen dashes. A negative PrtLen is clamped to 0 because PadLeft throws
      // on a negative width.
      lsPrintStrAll.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));

      // The completion text is appended to lbMessage before PrintOut runs, and the whole batch is
      // printed in one PrintOut call.
      lbMessage.Text = lbMessage.Text + Language.GetString("#0289"); //当前小票已全部打印!\r
      PrintOut(lsPrintStrAll);
      return true;
    }

    private bool PrintSaleItemJC(List<t_rm_saleflow> listSaleFlow)
    {
      // Unlike PrintSaleItem, this passes saleMore false, so no salesperson headers appear and no
      // package component lines are added.
      if (listSaleFlow.Count <= 0) { return false; }

      List<PrintString> lsPrintStrAll = new List<PrintString>();
      string counter = "";
      string salMan = "";

      foreach (t_rm_saleflow item in listSaleFlow)
      {
        var tempPrintStr = PrintAtOnceSaleRow(item, counter, salMan, false, false);
        foreach (var itm in tempPrintStr)
        {
          lsPrintStrAll.Add(itm);
        }
        salMan = item.sale_man;
      }

      // The batch ends with the same clamped dashed separator, then one PrintOut call.
      lsPrintStrAll.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));

      lbMessage.Text = lbMessage.Text + Language.GetString("#0289"); //当前小票已全部打印!\r
      PrintOut(lsPrintStrAll);
      return true;
    }

    #endregion
  }
}
