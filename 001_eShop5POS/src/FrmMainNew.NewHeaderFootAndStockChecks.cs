/*
 * Validates and prints parts of a point-of-sale checkout on the main form. It clones sale lines,
 * shows matched-item suggestions, and shapes a label's outline. It loads package (suit) components
 * and checks them against stock, prints receipt headers and footers, and resolves VIP-day
 * discounts by walking up the category hierarchy. It also applies stock limits when quantities are
 * entered and checks whether a referenced order sheet may still be used. Most methods read
 * settings from RetailGlobal and the current sale mode in CurSaleWay, and the stock checks share
 * _msgString with the business layer. GetSuitItems must fill suit_items before CheckSuitItemsStock
 * reads them.
 */
using EVMETOR.ESHOP5.Kezhi;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.MODEL;
using EVMETOR.MODEL;
using Object = System.Object;
using EVMETOR.Common;
using System.Drawing.Drawing2D;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 挂单捡货交易

        /// <summary>
        /// Builds a new list holding LoadSaleFlowForZkl's result for each input line, in input
        /// order. An empty input gives an empty list, and a null input throws when the foreach
        /// starts.
        /// </summary>
        public List<t_rm_saleflow> LoadListSaleFlowForZkl(List<t_rm_saleflow> listSaleFrom)
        {
            List<t_rm_saleflow> list = new List<t_rm_saleflow>();
            foreach (t_rm_saleflow itemFrom in listSaleFrom)
            {
                var item = LoadSaleFlowForZkl(itemFrom);
                list.Add(item);
            }
            return list;
        }
        public t_rm_saleflow LoadSaleFlowForZkl(t_rm_saleflow saleflowFrom)
        {
            var item = new t_rm_saleflow();

            // The object created just above is replaced by the Clone result. Because the cast uses
            // `as`, the method returns null if Clone yields something other than a t_rm_saleflow.
            item = saleflowFrom.Clone() as t_rm_saleflow;
           
            return item;
        }

        public Panel _pnlKeyBoard { get; set; }
        #endregion 挂单捡货交易

        /// <summary>
        /// 获取搭配商品并显示
        /// </summary>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        public t_bd_item_info GetMatchItemInfo(t_rm_saleflow saleflow)
        {
            // Match lookups are scoped to the current branch. A non-empty result shows every match
            // in the label, but only the first match's memo, and that first match is returned.
            var listMatchItem = RetailGlobal.Bll.GetMatchItemInfo(saleflow.item_no, RetailGlobal.BranchNo);
            if (listMatchItem.Count > 0)
            {
                var match = saleflow.item_name;
                var totalPrice = saleflow.sale_price;
                // Concatenates names and sums prices. For example, main item "A" at 5.00 with
                // matches "B" at 3.00 and "C" at 2.50 gives "A+B+C  ¥10.50".
                listMatchItem.ForEach(x =>
                {
                    match = match + "+" + x.item_name;
                    totalPrice = totalPrice + x.sale_price;
                });
                SetMatchItem(match + "  ¥" + totalPrice.ToString("0.00"), listMatchItem[0].matchmemo);
                return listMatchItem[0];
            }
            // With no matches, the label shows the "暂无" placeholder, the description is cleared,
            // and the caller receives null.
            SetMatchItem("暂无", string.Empty);
            return null;
        }

        public void SetMatchItem(string matchInfo, string desc)
        {
            lblMatchItem.Text = matchInfo;
            // desc must be non-null, because its Length is read before assignment.
            if (desc.Length == 0)
            {
                lblDemo.Text = desc;
            }
            else
            {
                lblDemo.Text = desc;
            }
        }
        /// <summary>
        /// 外飘Lable边缘弧度绘制函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbWddNumFunc_Paint(object sender, PaintEventArgs e)
        {
            // Clips the painted label to an eight-sided outline so its corners look slightly
            // rounded. Hidden labels and senders that are not labels are ignored.
            Label myLabel = sender as Label;
            if (myLabel == null || myLabel.Visible == false)
            {
                return;
            }
            float w = myLabel.Width;
            float h = myLabel.Height;
            // Each rectangle corner is cut by one pixel. A 40×20 label gives
            // (1,0),(39,0),(40,1),(40,19),(39,20),(1,20),(0,19),(0,1).
            PointF[] pts =
            {
                new PointF(1, 0), new PointF(w - 1, 0), new PointF(w, 1),
                new PointF(w, h - 1), new PointF(w - 1, h),  new PointF(1, h),
                new PointF(0, h - 1), new PointF(0, 1)
            };
            GraphicsPath gp = new GraphicsPath();
            gp.AddLines(pts);
            // The Region is filled from the path, so drawing and mouse hits are limited to the
            // cut-corner shape. This is recomputed on every paint, so it follows any size change.
            myLabel.Region = new Region(gp);
        }

        /// <summary>
        /// 套餐明细商品
        /// </summary>
        /// <param name="mainItem"></param>
        /// <returns></returns>
        public bool GetSuitItems(t_rm_saleflow mainItem)
        {
            // The component request passes the main line's quantity and a stock flag. That flag is
            // true when negative-stock alerts are on or negative-stock sale is off. Returns pass
            // "B" and every other mode passes "A".
            var list = RetailGlobal.Bll.GetSuitItems(mainItem.item_no, RetailGlobal.BranchNo, mainItem.sale_qnty, true,
                    RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale,
                    CurSaleWay == PosSaleWay.Return ? "B" : "A", false);
            // A package with no components cannot be sold. The cashier sees a message naming the
            // package item number.
            if ((list == null) || (list.Count == 0))
            {
                MessageBox.Show(string.Format("货号为[{0}]的套餐商品未设置明细商品，不允许销售！", mainItem.item_no));
                return false;
            }
            // Component validity is checked only in sale mode, so returns skip it. Messages for
            // all components are collected before one dialog is shown. An empty name means the
            // item was not found, saleflag "1" means stopped, and "2" means discontinued.
            if (CurSaleWay == PosSaleWay.Sale)
            {
                var msg = string.Empty;
                foreach (var item in list)
                {
                    if (string.IsNullOrEmpty(item.item_name))
                        msg += string.Format("套餐明细商品[{0}]不存在，请检查该商品是否已经淘汰或者停售！\n", item.item_no);
                    if (item.item_saleflag == "1")
                        msg += string.Format("套餐明细商品[{0}]已停售，不允许销售！\n", item.item_no);
                    if (item.item_saleflag == "2")
                        msg += string.Format("套餐明细商品[{0}]已淘汰，不允许销售！\n", item.item_no);
                }
                if (msg.Length > 0)
                {
                    MessageBox.Show(msg);
                    return false;
                }
            }
            // Components are stored in suit_no order before the stock check, because
            // CheckSuitItemsStock reads them from mainItem.suit_items.
            mainItem.suit_items = (from x in list
                                   orderby x.suit_no
                                   select x).ToList();
            // From here the stock check runs only when negative-stock sale is off, so a shortage
            // always ends in refusal rather than a confirmation.
            if (!RetailGlobal.IsNonStockSale && (!CheckSuitItemsStock(mainItem)))
            {
                return false;
            }
            // suit_flag becomes "Y" only after every check passes. On a stock failure, suit_items
            // have already been assigned but the flag is left unchanged.
            mainItem.suit_flag = "Y";
            return true;
        }

        /// <summary>
        /// 检查套餐明细商品库存
        /// </summary>
        /// <param name="mainItem"></param>
        /// <returns></returns>
        private bool CheckSuitItemsStock(t_rm_saleflow mainItem)
        {
            // For each component, adds the quantity of that item already in the current sale
            // (ListSaleFlow) to the component's own quantity and compares the total with its
            // stock. Items with item_stock "1" are never reported.
            decimal saleQnty = 0;
            var msg = string.Empty;
            if ((!RetailGlobal.IsNonStockSale) || (RetailGlobal.IsNonStockAlert))
            {
                foreach (var item in mainItem.suit_items)
                {
                    saleQnty = 0;
                    foreach (var saleflow in ListSaleFlow)
                    {
                        if (saleflow.item_no == item.item_no)
                            //此处判断是为了过滤掉促销赠品主商品捆绑导致的数量不一致

                            if ((saleflow.sale_price > 0) || (saleflow.sell_way == 'C') || (saleflow.suit_flag == "N"))
                            {
                                saleQnty += saleflow.sale_qnty;
                            }
                    }
                    saleQnty += item.sale_qnty;
                    // The comparison is strict, so a sale that brings stock exactly to zero is
                    // allowed.
                    if ((saleQnty > item.stock_num) && item.item_stock != "1")
                    {
                        msg += string.Format("套餐明细商品[{0}]库存为[{1}]\n", item.item_no, item.stock_num);
                    }
                }
            }
            if (msg.Length > 0)
            {
                // With negative-stock sale off, a shortage is refused outright. Otherwise, with
                // alerts on, the cashier confirms with Yes/No and No refuses.
                if (!RetailGlobal.IsNonStockSale)
                {
                    msg = string.Format("套餐[{0}]明细商品库存不足：\n{1}不允许销售！", mainItem.item_no, msg);
                    MessageBox.Show(msg);
                    return false;
                }
                if (RetailGlobal.IsNonStockAlert)
                {
                    msg = string.Format("套餐[{0}]明细商品库存不足：\n{1}是否允许销售！", mainItem.item_no, msg);
                    if (MessageBox.Show(msg, @"确认", MessageBoxButtons.YesNo) == DialogResult.No)
                        return false;
                }
            }
            return true;
        }

        public bool PrintHeaderNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow)
        {

            // Convenience overload that passes true for rdmno.
            return PrintHeaderNew(listSaleFlow, listPayFlow, true);
        }

        public bool PrintHeaderNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow, bool rdmno)
        {
            string saleMan, oper_id, branchno, branchno1, strBranchName, strBranchName1;
            string strFlowNo = string.Empty, strRdmno = string.Empty, strSaleMan = String.Empty;
            DateTime oper_date;
            bool bOk = true;
            // If either list is null or empty, header data comes from the current session
            // (RetailGlobal) instead of the first pay and sale lines. The flow number and random
            // number are then freshly generated.
            if (listPayFlow == null || listPayFlow.Count < 1) bOk = false;
            if (listSaleFlow == null || listSaleFlow.Count < 1) bOk = false;
            if (bOk)
            {
                var payflow = listPayFlow[0];
                var saleflow = listSaleFlow[0];
                branchno = SIString.SubChar(payflow.branch_no, 4);
                strBranchName = RetailGlobal.Bll.GetBranchName(branchno);
                branchno1 = SIString.TryStr(saleflow.branch_no).Trim();
                strBranchName1 = RetailGlobal.Bll.GetBranchName(branchno1);
                saleMan = SIString.TryStr(payflow.sale_man).Trim();
                var strSaleName = RetailGlobal.Bll.GetSalerName(saleMan);
                // Salesperson code "9999" is printed as the code itself rather than a looked-up
                // name.
                if (saleMan == "9999") strSaleName = "9999";
                oper_id = payflow.oper_id;
                var strOper_id = RetailGlobal.Bll.GetCashierName(oper_id);
                oper_date = payflow.oper_date;
                strFlowNo = payflow.flow_no;
                strRdmno = payflow.rdm_no;


            }
            else
            {
                branchno = RetailGlobal.BranchNo;
                strBranchName = RetailGlobal.Bll.GetBranchName(branchno);
                branchno1 = RetailGlobal.StoreNo;
                strBranchName1 = RetailGlobal.Bll.GetBranchName(branchno1);
                saleMan = RetailGlobal.SaleMan;
                var strSaleName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999") strSaleName = "9999";
                oper_id = RetailGlobal.CashierNo;
                var strOper_id = RetailGlobal.Bll.GetCashierName(oper_id);
                strFlowNo = Gfunc.GetFlowNo();
                strRdmno = Gfunc.GetRandNo();
                oper_date = RetailGlobal.DefDateTime;
            }

            // The output starts empty when the title was already printed in advance with
            // print-at-once, or when _bIsPrintTitle is set. Otherwise it starts with the lines
            // from PrintTitle(false).
            List<PrintString> listPrint = null;
            //提前打印小票标题,并且是直接打印  
            if (RetailGlobal.IsAdvancePrintTitle && RetailGlobal.IsPrintAtOnce)
            {
                listPrint = new List<PrintString>();
            }
            else if (!_bIsPrintTitle)
            {
                listPrint = PrintTitle(false);
            }
            else
            {
                listPrint = new List<PrintString>();
            }
            

            if (RetailGlobal.PrintFoodCardNo && !string.IsNullOrEmpty(FoodCardNo))
            {
                listPrint.Add(new PrintString("牌号:" + FoodCardNo, RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            // Short sheet number: only the last five characters. For example, "000123456" prints
            // "单号:23456". Flow numbers shorter than five characters are skipped.
            if (RetailGlobal.PrintLastSheetNo && strFlowNo.Length >= 5)
            {
                listPrint.Add(new PrintString("单号:" + strFlowNo.Substring(strFlowNo.Length - 5), RetailGlobal.PrtLen, TextAlign.Left, true));
            }
            string sTmpPrinter = string.Empty;
            string sTmpPrinter1 = string.Empty;
            string sTmpPrinter3 = string.Empty;
            string sTmpPrinter4 = string.Empty;

            sTmpPrinter = "单号:";
            sTmpPrinter = sTmpPrinter + strFlowNo;
            PrintHeaderDetail(listPrint, sTmpPrinter, sTmpPrinter1);

            //会员姓名
            strSaleMan = "姓名:";
            string card_id = "";
            string vip_name = "";
            string vip_mobile = "";
            // The VIP card comes from the first sale line that has one, and name and mobile come
            // from the first row the server returns. Without a card or a row, both print blank.
            List<t_rm_saleflow> list = listSaleFlow ?? new List<t_rm_saleflow>();
            foreach (var item in list)
            {
                if (!string.IsNullOrEmpty(item.card_id))
                {
                    card_id = item.card_id;
                    break;
                }
            }
            if (!string.IsNullOrEmpty(card_id))
            {
                DataTable dt = RetailGlobal.ServerBll.GetListVipCard(card_id, 0, "", false, false);
                if (dt != null && dt.Rows.Count > 0)
                {
                    vip_name = dt.Rows[0]["vip_name"].ToString();
                    vip_mobile = dt.Rows[0]["mobile"].ToString();
                }
            }

            strSaleMan = strSaleMan + vip_name + " ";

            //销售日期
            sTmpPrinter4 = "";
            // Purchase time is printed only when enabled, with seconds when PrintTimeSecond is
            // set. Otherwise the right column of the customer line stays empty.
            if (RetailGlobal.PrintTime)
            {
                sTmpPrinter4 = "购买日期:";
                if (RetailGlobal.PrintTimeSecond) sTmpPrinter4 = sTmpPrinter4 + oper_date.ToString("yyyy.MM.dd HH:mm:ss") + " ";
                else sTmpPrinter4 = sTmpPrinter4 + oper_date.ToString("yyyy.MM.dd HH:mm") + " ";
            }

            PrintHeaderDetail(listPrint, strSaleMan, sTmpPrinter4);

            //vip电话
            sTmpPrinter4 = "电话:" + vip_mobile;

            // The phone line's right column is sTmpPrinter3, which is still empty at this point.
            PrintHeaderDetail(listPrint, sTmpPrinter4, sTmpPrinter3);



            string s1 = String.Empty;
            // The separator is exactly PrtLen dashes wide.
            listPrint.Add(new PrintString("".PadLeft(RetailGlobal.PrtLen, '-')));
            // The item-column caption depends on the PrtItemName setting. Codes 2, 4 and 6 share
            // one caption, and any unlisted code uses the default caption.
            switch (RetailGlobal.PrtItemName)
            {
                case "3":
                    s1 = Language.GetString("#0281");
                    break;
                case "2":
                case "4":
                case "6":
                    s1 = Language.GetString("#0282");
                    break;
                case "5":
                    s1 = Language.GetString("#0283");
                    break;
                case "7":
                    s1 = "英文名称";
                    break;
                case "8":
                    s1 = "品名/备注";
                    break;
                default:
                    {
                        s1 = Language.GetString("#0284");
                        break;
                    }
            }

            // In English mode the caption is converted through ChsToEn.GetPrintTag before being
            // padded to ItemLen.
            if (RetailGlobal.Pos_print_eg)
            {
                 s1 = Gfunc.PrintStrAlign(Commen.ChsToEn.GetPrintTag(s1), RetailGlobal.ItemLen, TextAlign.Left);
            }
            else
            {
                s1 = Gfunc.PrintStrAlign(s1, RetailGlobal.ItemLen, TextAlign.Left);
            }

            //行过长自动换行
            if (RetailGlobal.PrtLen < RetailGlobal.QtyLen + RetailGlobal.PrcLen + RetailGlobal.CntLen + RetailGlobal.ItemLen)
                {
                    listPrint.Add(new PrintString(s1));
                    s1 = "";
                }
            // The three remaining captions are right-aligned to PrcLen, QtyLen and CntLen, in that
            // order.
            if (RetailGlobal.Pos_print_eg)
            {
                s1 = s1 + Gfunc.PrintStrAlign(Commen.ChsToEn.GetPrintTag(Language.GetString("#0285")), RetailGlobal.PrcLen, TextAlign.Right);
                s1 = s1 + Gfunc.PrintStrAlign(Commen.ChsToEn.GetPrintTag(Language.GetString("#0286")), RetailGlobal.QtyLen, TextAlign.Right);
                s1 = s1 + Gfunc.PrintStrAlign(Commen.ChsToEn.GetPrintTag(Language.GetString("#0287")), RetailGlobal.CntLen, TextAlign.Right);
            }
            else               
            {
                s1 = s1 + Gfunc.PrintStrAlign(Language.GetString("#0285"), RetailGlobal.PrcLen, TextAlign.Right);
                s1 = s1 + Gfunc.PrintStrAlign(Language.GetString("#0286"), RetailGlobal.QtyLen, TextAlign.Right);
                s1 = s1 + Gfunc.PrintStrAlign(Language.GetString("#0287"), RetailGlobal.CntLen, TextAlign.Right);
            }

            listPrint.Add(new PrintString(s1));

            // In English mode every collected header line is passed through the converter before
            // output, including the title and customer lines.
            if (RetailGlobal.Pos_print_eg)
            {
                for (int i = 0; i < listPrint.Count; i++)
                {
                    listPrint[i].PrtSrt = ChsToEn.GetPrintTag(listPrint[i].PrtSrt);
                }
            }

            //托利多电子秤打印单号图片
            if (!string.IsNullOrEmpty(RetailGlobal.PrinterName) && RetailGlobal.PrinterName == "托利多ISMART/FreshWay")
            {
                PrintTopImageEventHandler();
                FlowNoImage(listPrint);
            }
            // The header is sent through PrintOut, and the method reports true whenever it reaches
            // this point.
            PrintOut(listPrint);
            return true;
        }



        public bool PrintFootNew(List<t_rm_saleflow> listSaleFlow, List<t_rm_payflow> listPayFlow)
        {
            string oper_date = string.Empty, flow_no = string.Empty, rdm_no = string.Empty,
                  strSaleName = string.Empty, strBranchName;
            string saleMan, oper_id, branchno, branchno1, strBranchName1,
                strBranchTel = string.Empty, strBranchAddress = string.Empty;
            bool bOk = true;
            // Source data is resolved the same way as in PrintHeaderNew: first pay and sale lines,
            // or session values when either list is null or empty.
            if (listPayFlow == null || listPayFlow.Count < 1) bOk = false;
            if (listSaleFlow == null || listSaleFlow.Count < 1) bOk = false;
            if (bOk)
            {
                var payflow = listPayFlow[0];
                var saleflow = listSaleFlow[0];
                branchno = SIString.SubChar(payflow.branch_no, 4);
                strBranchName = RetailGlobal.Bll.GetBranchName(branchno);
                branchno1 = SIString.TryStr(saleflow.branch_no).Trim();
                strBranchName1 = RetailGlobal.Bll.GetBranchName(branchno1);
                saleMan = SIString.TryStr(payflow.sale_man).Trim();
                strSaleName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999") strSaleName = "9999";
                oper_id = payflow.oper_id;
                var strOper_id = RetailGlobal.Bll.GetCashierName(oper_id);
                oper_date = payflow.oper_date.ToString();
                flow_no = payflow.flow_no;
                rdm_no = payflow.rdm_no;


            }
            else
            {
                branchno = RetailGlobal.BranchNo;
                strBranchName = RetailGlobal.Bll.GetBranchName(branchno);
                branchno1 = RetailGlobal.StoreNo;
                strBranchName1 = RetailGlobal.Bll.GetBranchName(branchno1);
                saleMan = RetailGlobal.SaleMan;
                strSaleName = RetailGlobal.Bll.GetSalerName(saleMan);
                if (saleMan == "9999") strSaleName = "9999";
                oper_id = RetailGlobal.CashierNo;
                var strOper_id = RetailGlobal.Bll.GetCashierName(oper_id);
                flow_no = Gfunc.GetFlowNo();
                rdm_no = Gfunc.GetRandNo();
                oper_date = RetailGlobal.DefDateTime.ToString();
            }

            // Address and phone come from the first row for the resolved branch, and dtRet must be
            // non-null. A database null is DBNull.Value, which passes the null test and converts
            // to an empty string.
            DataTable dtRet = RetailGlobal.Bll.GetBranchInfoByBike(branchno);
            if (dtRet.Rows.Count > 0)
            {
                strBranchAddress = dtRet.Rows[0]["address"] != null ? dtRet.Rows[0]["address"].ToString() : "";
                strBranchTel = dtRet.Rows[0]["branch_tel"] != null ? dtRet.Rows[0]["branch_tel"].ToString() : "";
             }
            List<PrintString> listPrint = new List<PrintString>();

            string strTmPrinter = string.Empty;
            string strTmPrinter1 = string.Empty;
            string strTmPrinter3 = string.Empty;
            string strTmPrinter4 = string.Empty;
            string sprintHeadBuf = string.Empty;
            string sprintEndBuf = string.Empty;

            //开启打印门店信息时打印门店、导购员、地址和电话
            if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
            {
                //门店 导购员
                strTmPrinter = "";
                strTmPrinter = strTmPrinter + strBranchName;

                strTmPrinter1 = "导购员:";
                strTmPrinter1 = strTmPrinter1 + strSaleName;

                // Branch name and salesperson share one line, and address and phone share the
                // next.
                PrintHeaderDetail(listPrint, strTmPrinter, strTmPrinter1);

                strTmPrinter3 = "地址:";
                strTmPrinter3 = strTmPrinter3 + strBranchAddress + " ";

                strTmPrinter4 = "电话:";
                strTmPrinter4 = strTmPrinter4 + strBranchTel + " ";

                PrintHeaderDetail(listPrint, strTmPrinter3, strTmPrinter4);
            }

            PrintOut(listPrint);


            return true;
        }

        /// <summary>
        /// 根据打印标题中设置的打印格式类型，返回打印对齐类别(标签中用'/'符号表示对齐格式)
        /// </summary>
        /// <param name="footer">标题文本</param>
        /// <returns>打印对齐格式</returns>
        private TextAlign SetTicketTagAlign(string footer)
        {
            // Reads the alignment code that follows the first "/" in the text. "2" means center,
            // "3" means right, and anything else means left. For example, "Thanks/2" yields
            // Center.
            var align = TextAlign.Left;
            try
            {
                // Without a "/", IndexOf returns -1, so the whole text is compared with "2" and
                // "3". A null footer throws, and the catch returns Left.
                var strAlign = footer.Substring(footer.Trim().IndexOf("/") + 1);
                if (strAlign == "2")
                {
                    align = TextAlign.Center;
                }
                else if (strAlign == "3")
                {
                    align = TextAlign.Right;
                }
                else
                {
                    align = TextAlign.Left;
                }
            }
            catch (Exception ex)
            {
                align = TextAlign.Left;

            }
            return align;
        }
        /// <summary>
        /// 库存限制检查 输入数量
        /// </summary>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        public bool CheckItemStockQtyKeyNum(decimal countQty, t_rm_saleflow saleflow, decimal diffQty)
        {
            // Stock limits apply only in sale mode, when no customer order flow is open and the
            // line is not IsJC. Every other case returns true immediately.
            if (CurSaleWay == PosSaleWay.Sale && !IsOpenCusOrderFlow && !saleflow.IsJC)//销售的时候得检查库存
            {
                string sOper_Id = RetailGlobal.CashierNo;

                _msgString = string.Empty;//(勿删除,第3个参数会用到)
                //调用销售流水库存检查						
                var canSale = RetailGlobal.Bll.CheckItemStockQtyKeyNum(countQty , saleflow, diffQty, ref _msgString);

                // A hard refusal needs all three conditions: negative-stock sale is off, the
                // business layer says no, and a message was produced. The status bar and a dialog
                // are shown, and the input is cleared.
                if (!RetailGlobal.IsNonStockSale && !canSale && _msgString != string.Empty)
                {
                    _msgString += ",不允许销售!";
                    ShowMessage(_msgString);
                    _needSpecial = false;
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    ClearInput();
                    return false;
                }
                // With alerts on and a sellable but short quantity, an OK/Cancel warning defaults
                // to Cancel. OK still requires the GMinusSale grant, and PosCheckGrant may replace
                // sOper_Id and _msgString.
                if (RetailGlobal.IsNonStockAlert)//负库存销售
                {
                    if (canSale)
                    {
                        if (_msgString != string.Empty)
                        {
                            _msgString += ",不足本单销售!";
                            ShowMessage(_msgString);
                            _needSpecial = false;
                            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ==
                                DialogResult.Cancel)
                            {
                                ClearInput();
                                return false;
                            }
                            else
                            {
                                if (!Gfunc.PosCheckGrant(ref sOper_Id, PosGrant.GMinusSale, ref _msgString))
                                {
                                    ShowMessage(_msgString);
                                    ClearInput();
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            // Every other combination is accepted. For example, refusal by the business layer with
            // negative-stock sale on and alerts off still returns true.
            return true;
        }

        #region vipday类别折扣判断

        /// <summary>
        ///     获取会员类别折扣
        /// </summary>
        /// <param name="defaultDiscount"></param>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        private decimal GetVipClsDiscount(decimal defaultDiscount, string clsNo)
        {
            // The list overload returns -1 when neither the category, any ancestor, nor an "ALL"
            // entry has a discount. That sentinel is mapped to the caller's default here.
            decimal discount = GetVipClsDiscount(VipDayClsDiscount, clsNo);
            if (discount < 0)
            {
                return defaultDiscount;
            }
            return discount;
        }

        /// <summary>
        ///     获取会员类别折扣
        /// </summary>
        /// <param name="defaultDiscount"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        private decimal GetVipItemDiscount(decimal defaultDiscount, string itemNo)
        {
            // Item-level lookup compares item_clsno with the item number. With PosVipdayItem on, a
            // matching entry returns the default and any other item returns DefalutVipdayDis. With
            // it off, the matching entry's discount wins.
            if (RetailGlobal.PosVipdayItem) //取消本类别促销
            {
                if (VipDayClsDiscount.Exists(x => x.item_clsno == itemNo))
                {
                    return defaultDiscount;
                }
                return RetailGlobal.DefalutVipdayDis;
            }

            //其他情况为允许商品促销,其执行优先级为最高.
            if (VipDayClsDiscount.Exists(x => x.item_clsno == itemNo))
            {
                var dis = VipDayClsDiscount.Find(x => x.item_clsno == itemNo);
                return dis != null ? dis.discount : defaultDiscount;
            }

            return defaultDiscount;
        }

        /// <summary>
        ///     获取会员类别折扣
        /// </summary>
        /// <param name="lstClsDis"></param>
        /// <param name="clsNo"></param>
        /// <returns></returns>
        private decimal GetVipClsDiscount(List<t_rm_vipday_itemcls> lstClsDis, string clsNo)
        {
            //如果有此大类或者vipday设置了全部,直接返回,取消递归
            if (lstClsDis.Exists(x => x.item_clsno == clsNo) || lstClsDis.Exists(x => x.item_clsno == "ALL"))
            {
                var dis = lstClsDis.Find(x => x.item_clsno == clsNo);
                //如果查问到此类;
                if (dis != null)
                {
                    return dis.discount;
                }

                //如果没有查到此类,判断此促销是否有普遍适用的促销
                var disAll = lstClsDis.Find(x => x.item_clsno == "ALL");
                //如果查问到此类;
                if (disAll != null)
                {
                    return disAll.discount;
                }
            }
            //如果此商品品类已经为根大类
            if (clsNo.Length == 2)
            {
                return -1;
            }
            var searchCls = clsNo.Substring(0, clsNo.Length - 2);
            // 如果为非交易大类递归判断父类的折扣
            //如果父类有设定折扣使用折扣
            return GetVipClsDiscount(lstClsDis, searchCls);
        }
        #endregion vipday

        /// <summary>
        /// Same stock decision as CheckItemStockQtyKeyNum, but it is gated by ChkStockQty rather
        /// than the sale mode. It passes the line's own sale_qnty as the difference quantity and
        /// reports only through dialogs, without clearing input.
        /// </summary>
        private bool CheckItemStockQty(decimal countQty, t_rm_saleflow saleflow, string barcode)
        {
            if (RetailGlobal.ChkStockQty)
            {
                string sOper_Id = RetailGlobal.CashierNo;

                _msgString = string.Empty; //(勿删除,第3个参数会用到)
                //调用销售流水库存检查						
                var canSale = RetailGlobal.Bll.CheckItemStockQtyKeyNum( countQty, saleflow, saleflow.sale_qnty, ref _msgString);

                if (!RetailGlobal.IsNonStockSale && !canSale && _msgString != string.Empty)
                {
                    _msgString += ",不允许销售!";
                    MessageBox.Show(_msgString, RetailGlobal.AppTitle);
                    return false;
                }
                if (RetailGlobal.IsNonStockAlert)//负库存销售
                {
                    if (canSale)
                    {
                        if (_msgString != string.Empty)
                        {
                            _msgString += ",不足本单销售!";
                            if (MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel,
                                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) ==
                                DialogResult.Cancel)
                            {
                                return false;
                            }
                            else
                            {
                                // Accepting the shortage still requires the negative-sale grant. A
                                // denied grant refuses the line.
                                if (!Gfunc.PosCheckGrant(ref sOper_Id, PosGrant.GMinusSale, ref _msgString))
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }
            return true;
        }

        #region 特定业务

        /// <summary>
        /// 检查订单信息单是否已经导入或者已经取消(入参:订单信息单号 返回:true 可以进行)
        /// </summary>
        /// <param name="sheetNo"></param>
        /// <returns></returns>
        public bool checkWOrderNewState(string sheetNo)
        {
            // The business layer returns "1" for a sheet already imported and "2" for a cancelled
            // one. Any other value, including an empty string, lets the transaction continue.
            bool success = true;
            string msg = string.Empty;
            msg = RetailGlobal.Bll.checkWOrderNewState(sheetNo);
            if (msg == "1")
            {
                success = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被引入，请取消交易！", RetailGlobal.AppTitle);
            }
            else if (msg == "2")
            {
                success = false;
                _needSpecial = false;
                MessageBox.Show("您所引用的单据" + sheetNo + "已经被取消，请取消交易！", RetailGlobal.AppTitle);
            }
            return success;
        }

        #endregion
    }
}
