/*
 * Builds receipt lines for a list of sale-flow rows and sends them to PrintOut in one batch. Each
 * row is rendered by PrintAtOnceSaleRow, which is also passed the previous row's salesman. Both
 * methods end the receipt with a dash rule and append a status message to lbMessage. PrintSaleItem
 * also prints the component lines of combination items; PrintSaleItemJC leaves them out.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        #region 小票打印

        /// <summary>
        /// Returns false without printing when the list is empty, and true after the lines are sent
        /// to PrintOut.
        /// </summary>
        public bool PrintSaleItem(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow)
        {
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            List<PrintString> listPrint = new List<PrintString>();
            // sSaleManOfThisTime stays empty for the whole loop. sSaleManOfPreTime starts empty,
            // so the first row is compared with no previous salesman.
            string sSaleManOfThisTime = "";
            string sSaleManOfPreTime = "";
            bool diffrentitemcode = false;

            // DiffSaleItem is evaluated once over the whole list, and every row gets the same
            // flag.
            diffrentitemcode = DiffSaleItem(listSaleFlow);

            foreach (EVMETOR.MODEL.t_rm_saleflow sale in listSaleFlow)
            {
                List<PrintString> listline = PrintAtOnceSaleRow(sale, sSaleManOfThisTime, sSaleManOfPreTime, false, diffrentitemcode);
                foreach (PrintString print in listline)
                {
                    listPrint.Add(print);
                }

                //解析组合商品
                if (!string.IsNullOrEmpty(sale.giftcert_no) && !string.IsNullOrEmpty(sale.Gift_type) && sale.Gift_type == "1")
                {
                    // This branch runs only for rows that have a gift certificate number and a
                    // Gift_type of "1". The item's split list is fetched, and each component gets
                    // its own line.
                    List<eShop5POS.MODEL.t_bd_item_combsplit> list = RetailGlobal.Bll.GetListCombsplit(sale.item_no);
                    string value = "";
                    // Chooses the quantity format from RetailGlobal.QytDecDigts. For example, 3
                    // gives "##0.000", so a quantity of 1.5 prints as "1.500". Any value other
                    // than 0, 1, 3 or 4 falls back to two decimals. The PadRight calls do not
                    // change the string, because the width passed is smaller than its length.
                    if (RetailGlobal.QytDecDigts == 0)
                    {
                        value = "###0.".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 1)
                    {
                        value = "###0.0".PadRight(RetailGlobal.QytDecDigts, '#');
                    }
                    else if (RetailGlobal.QytDecDigts == 3)
                    {
                        value = "##0.000";
                    }
                    else if (RetailGlobal.QytDecDigts == 4)
                    {
                        value = "#0.0000";
                    }
                    else
                    {
                        value = "###0.00";
                    }
                    foreach (eShop5POS.MODEL.t_bd_item_combsplit eSecondGoods in list)
                    {
                        string printStr = RetailGlobal.Bll.GetItmeSubName(eSecondGoods.item_no);
                        printStr = Gfunc.PrintStrAlign(printStr, RetailGlobal.ItemLen, TextAlign.Left);
                        // The width is counted in bytes of the default encoding, not in
                        // characters. If the padded name is still wider than ItemLen, the quantity
                        // follows after two spaces. Otherwise it is right-aligned in a column
                        // PrcLen plus QtyLen wide.
                        if (System.Text.Encoding.Default.GetByteCount(printStr) > RetailGlobal.ItemLen)
                        {
                            printStr = printStr + "  " + eSecondGoods.item_qty.ToString(value);
                        }
                        else
                        {
                            //按照宽度设置数量
                            printStr += Gfunc.PrintStrAlign(eSecondGoods.item_qty.ToString(value), RetailGlobal.PrcLen + RetailGlobal.QtyLen, TextAlign.Right);
                        }
                        PrintString eLine = new PrintString(printStr);
                        listPrint.Add(eLine);
                    }
                }

                // This is set after the row is printed, so the next row receives this row's
                // salesman as the previous one.
                sSaleManOfPreTime = sale.sale_man;
            }
            // Ends the receipt with a dash line PrtLen characters long; a negative PrtLen is
            // treated as 0.
            listPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0 : RetailGlobal.PrtLen, '-')));
            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            PrintOut(listPrint);
            return true;
        }
        /// <summary>
        /// Prints the same rows as PrintSaleItem but without expanding combination items.
        /// </summary>
        private bool PrintSaleItemJC(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow)
        {
            if (listSaleFlow.Count <= 0)
            {
                return false;
            }
            List<PrintString> listPrint = new List<PrintString>();
            string sSaleManOfThisTime = "";
            string sSaleManOfPreTime = "";
            // The flag stays false here, because DiffSaleItem is not called.
            bool diffrentitemcode = false;
            foreach (EVMETOR.MODEL.t_rm_saleflow sale in listSaleFlow)
            {
                List<PrintString> listline = PrintAtOnceSaleRow(sale, sSaleManOfThisTime, sSaleManOfPreTime, false, diffrentitemcode);
                foreach (PrintString print in listline)
                {
                    listPrint.Add(print);
                }
                sSaleManOfPreTime = sale.sale_man;
            }
            listPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen < 0 ? 0: RetailGlobal.PrtLen, '-')));

            lbMessage.Text = lbMessage.Text + Language.GetString("#0289");
            PrintOut(listPrint);
            return true;
        }
        #endregion
    }

}
