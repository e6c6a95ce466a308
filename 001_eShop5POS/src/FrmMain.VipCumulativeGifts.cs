/*
 * Adds gifts that a member has earned through cumulative "buy enough, get a gift" sheets to the
 * current sale, and rewrites sale lines when member status changes. The two
 * GiftVipCumalativeFullGiftGoods overloads share one flow. First they decide whether to go on,
 * either silently when a member is entered or with messages when the cashier asks. Next they build
 * a quoted list of sheet numbers, fetch the gift details from the server and show
 * FrmCumalativeFullGiftGoods. For each row flagged item_flag='1', they add a zero-price line
 * tagged "vipljzs|sheet" to bindingSaleFlow. The first overload asks the server for the
 * sheet/count string; the second receives it from the caller. ResetSaleDataByVip stamps or clears
 * card data on every line, recalculates plain lines and rebuilds _listSaleFlow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using EVMETOR.MODEL;
using System.Linq;


namespace eShop5POS
{
    public partial class FrmMain : Form, EVMETOR.ESHOP5.Kezhi.IFrmMain
    {
        /// <summary>
        /// 根据会员是否有积累满赠赠品提示，暂时用于销售单内有非本础会员的促销明细情况
        /// </summary>
        /// <param name="isInVip">true:会员进入赠品领取界面；false：会员未进入赠品领取界面</param>
        public void GiftVipCumalativeFullGiftGoods(bool isInVip)
        {
            // Only the manual path (isInVip false) fills this map, keyed by sheet number, with the
            // gift quantity already in the sale. The automatic path leaves it empty and never
            // reads it.
            Dictionary<string, decimal> dicNumSum = new Dictionary<string, decimal>();//记录单内累积买满赠明细商品及数量信息

            // Automatic path: every early exit is silent. It stops for a return sale, for a sale
            // that already holds a tagged gift line, or when the server is offline.
            if (isInVip == true)
            {
                if (CurSaleWay == PosSaleWay.Return)
                    return;

                bool blnIsExists = false;
                foreach (t_rm_saleflow model in _listSaleFlow)
                {
                    // Gift lines are recognised by sell_way 'C' plus a spec_flag whose first '|'
                    // segment is "vipljzs". These are exactly the lines this method creates
                    // further down, so once gifts have been taken the automatic prompt does not
                    // repeat for the same sale.
                    if (model.sell_way.ToString().ToUpper() == "C" && model.spec_flag.Trim() != "")
                    {
                        string strType = model.spec_flag.Split('|')[0];
                        if (strType.ToLower() == "vipljzs")
                        {
                            blnIsExists = true;
                            break;
                        }
                    }
                }

                //如当前销售单已有累积买满赠商品
                if (blnIsExists == true)
                    return;

                //是否联网
                if (RetailGlobal.IsConnectonServer == false)
                    return;
            }
            else
            {
                // Manual path: each refusal shows a message and clears the input box before
                // returning.
                if (CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));//退货状态下不能进入会员销售赠品领取界面！
                    ClearInput();
                    return;
                }
                //非会员销售状态下不能进入赠品领取界面
                if (_vipInfo.card_id == "")
                {
                    ShowMessage("需在会员销售状态下才可进行赠品领取操作");
                    ClearInput();
                    return;
                }
                //是否联网
                if (RetailGlobal.IsConnectonServer == false)
                {
                    ShowMessage(Language.GetString("#0022"));//连接服务器故障，选择搁置交易！
                    ClearInput();
                    return;
                }

                foreach (t_rm_saleflow model in _listSaleFlow)
                {
                    // Sums gift quantities per sheet, using the second '|' segment of spec_flag as
                    // the key. Example: lines "vipljzs|S1" with qty 2 and "vipljzs|S1" with qty 1
                    // give dicNumSum["S1"] = 3.
                    if (model.sell_way.ToString().ToUpper() == "C" && model.spec_flag.Trim() != "")
                    {
                        string strType = model.spec_flag.Split('|')[0];
                        if (strType.ToLower() == "vipljzs")
                        {
                            if (dicNumSum.ContainsKey(model.spec_flag.Split('|')[1]))
                            {
                                // Remove followed by Add replaces the running total for an
                                // existing key; the net effect is dicNumSum[key] += sale_qnty.
                                decimal decTotNums = dicNumSum[model.spec_flag.Split('|')[1]] + model.sale_qnty;
                                dicNumSum.Remove(model.spec_flag.Split('|')[1]);
                                dicNumSum.Add(model.spec_flag.Split('|')[1], decTotNums);
                            }
                            else
                                dicNumSum.Add(model.spec_flag.Split('|')[1], model.sale_qnty.TryDec());
                        }
                    }
                }
            }

            string strInfoSheet = "";//记录当前会员相关的累积买满赠送单号及可赠送商品数（格式：单号|当前会员可赠送数&单号|当前会员可赠送数&...）
            try
            {
                // If this call throws, strInfoSheet stays empty. Control then reaches the final
                // else branch, which in manual mode also reports that there are no gifts after the
                // server message.
                strInfoSheet = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsDic(_vipInfo.card_id, _vipInfo.card_type);
            }
            catch(Exception exc)
            {
                // _needSpecial is set to false before every message box and dialog this file
                // opens.
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);//提示：此功能需要连接总部服务器成功后才能操作，请连接服务器后再继续此功能操作！
                RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, exc.StackTrace));//异常日志
            }

            // An empty or null string means the member has no open sheets. Only the manual path
            // tells the cashier; the automatic path ends without a message.
            if (string.IsNullOrEmpty(strInfoSheet) == false)
            {
                string strSheetNo = "";//单号串（格式：'单号1','单号2','单号3',...）
                string strInfoSheetNew = "";//记录当前会员还可领取的累积买满赠送单号及对应的可赠送商品数（格式：单号|还可赠送数&单号|还可赠送数&...）
                string[] strArr;
                // Each '&' item is read as "sheet|count". Index [0] is the sheet and index [1] the
                // count the server allows.
                foreach (string item in strInfoSheet.Split('&'))
                {
                    strArr = item.Split('|');
                    // In automatic mode every sheet is listed as is, because nothing has been
                    // taken in this sale yet (the earlier check proved that).
                    if (isInVip == true)
                    {
                        strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                    }
                    else
                    {
                        // In manual mode the quantity already in the sale is subtracted. Example:
                        // server "S1|5&S2|2" with dicNumSum["S1"] = 3 gives "S1|2" and keeps
                        // "S2|2", so strSheetNo is "'S1','S2'". If S1 allowed only 3, then 3 - 3 =
                        // 0 is not > 0 and S1 is dropped from both strings.
                        if (dicNumSum.ContainsKey(strArr[0].ToString().Trim()))
                        {
                            if (strArr[1].ToString().Trim().TryDec() - dicNumSum[strArr[0].ToString().Trim()] > 0)
                            {
                                strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                                strInfoSheetNew += (strInfoSheetNew == "" ? "" : "&") + strArr[0].ToString().Trim() + "|" + (strArr[1].ToString().Trim().TryDec() - dicNumSum[strArr[0].ToString().Trim()]).ToString().Trim();
                            }
                        }
                        else
                        {
                            strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                            // Sheets with nothing taken yet keep their original item text, count
                            // included.
                            strInfoSheetNew = strInfoSheetNew + (strInfoSheetNew == "" ? "" : "&") + item;
                        }
                    }
                }
                if (isInVip == false)
                {
                    // From here on, the gift dialog receives the reduced counts rather than the
                    // server's totals.
                    strInfoSheet = strInfoSheetNew;
                }

                // No sheet is left once taken quantities are subtracted, or none was listed at
                // all.
                if (strSheetNo == "" && isInVip == false)
                {
                    ShowMessage("无可赠送的商品");//提示：无可赠送的商品!
                    ClearInput();
                    return;
                }
                else if (strSheetNo == "" && isInVip == true)
                {
                    return;
                }

                //获取需要领取的累积买满赠赠品明细信息（服务器端）
                DataTable dtVipCumalativeFullGiftGoodsInfos = null;
                try
                {
                    // strSheetNo is a comma-separated list of single-quoted sheet numbers, such as
                    // "'S1','S2'".
                    dtVipCumalativeFullGiftGoodsInfos = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsInfo(strSheetNo);
                }
                catch(Exception exc)
                {
                    _needSpecial = false;
                    MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);//提示：此功能需要连接总部服务器成功后才能操作，请连接服务器后再继续此功能操作！
                    RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, exc.StackTrace));//异常日志
                }

                // A failed call (null) or an empty table ends the method with no further message
                // in either mode.
                if (dtVipCumalativeFullGiftGoodsInfos != null && dtVipCumalativeFullGiftGoodsInfos.Rows.Count > 0)
                {
                    bool _blnIsSave = false;
                    if (isInVip == true)
                    {
                        //进入会员后显示提示信息
                        _needSpecial = false;
                        // Only the automatic path asks the member first; the manual path goes
                        // straight to the gift dialog.
                        if (MessageBox.Show("尊敬的会员，根据您之前购买的商品累积及会员累积买满赠设置情况，您有可领取的赠品，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            _blnIsSave = true;
                    }
                    else
                        _blnIsSave = true;

                    if (_blnIsSave == true)
                    {
                        // The dialog gets the detail table and the sheet/count string (the reduced
                        // one in manual mode). frmF is disposed in the finally block even if
                        // adding lines throws.
                        FrmCumalativeFullGiftGoods frmF = new FrmCumalativeFullGiftGoods(dtVipCumalativeFullGiftGoodsInfos, strInfoSheet);
                        try
                        {
                            _needSpecial = false;
                            DialogResult drF = frmF.ShowDialog();

                            string _noItems = "";//商品编号验证无效
                            if (drF == DialogResult.OK)
                            {
                                // Rows are chosen from the same DataTable instance that was passed
                                // to the dialog, and only after the dialog closes with OK.
                                DataRow[] drsF = dtVipCumalativeFullGiftGoodsInfos.Select("item_flag='1'");//赠送商品
                                if (drsF.Length > 0)
                                {
                                    /*在销售界面自动填充数据*/
                                    foreach (DataRow row in drsF)
                                    {
                                        // Looks up the item at this branch with the row's get_nums
                                        // as quantity. If the item cannot be resolved, its number
                                        // is appended to _noItems and the row is skipped.
                                        t_rm_saleflow md = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["get_nums"].ToString()), RetailGlobal.PrtItemName.Equals("4"), "0");
                                        if (md == null)
                                        {
                                            _noItems += row["item_no"].ToString() + ",";
                                            continue;
                                        }

                                        //写入销售记录
                                        md.spec_flag = "vipljzs|" + row["sheet_no"].ToString().Trim();
                                        // The "vipljzs|sheet" tag and sell_way 'C' are what the
                                        // checks at the top look for. Removing either one would
                                        // let the automatic prompt fire again and would drop these
                                        // lines from the manual quantity sums.
                                        md.sell_way = 'C';//计价方式设置为赠送
                                        
                                        //销售价的相关处理
                                        md.sale_price = 0;
                                        md.sale_money = 0;
                                        // With sale_price at zero, the whole source value is
                                        // recorded as the preferential amount. The second
                                        // character of PosSaleAmtPointF gives the number of
                                        // decimals. Example: source 12.50 × qty 2 = 25.00 when
                                        // that digit is 2.
                                        md.pref_amt = Math.Round((md.source_price - md.sale_price) * md.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                        md.last_item_name = RetailGlobal.Bll.ItemNameFormat(md.item_no, md.item_name);

                                        //如没有导购员编号的话设置一个默认的值
                                        if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null) RetailGlobal.SaleMan = "9999";
                                        //特殊字段赋值
                                        md.sale_man = RetailGlobal.SaleMan;
                                        // oper_date, oper_id and sale_man are stamped here because
                                        // the line is built outside the normal scanning input.
                                        md.oper_date = DateTime.Now;
                                        md.oper_id = RetailGlobal.CashierNo;
                                        // Numbering comes from the current binding count. The line
                                        // is added only at the end of the loop body, so each
                                        // accepted row gets the next number in turn.
                                        md.flow_id = bindingSaleFlow.Count + 1;

                                        //处理批次库商品（限制弹出框）
                                        if (md.stock_type == "P")
                                        {
                                            // Batch-stock items need a barcode, production date
                                            // and expiry date. A single batch is checked without
                                            // showing the picker; several batches open it.
                                            using (FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(md, PosSaleWay.Sale, _listSaleFlow, false))
                                            {
                                                if (1 == frm.GetBatchCount())
                                                {
                                                    // A failed check or a cancelled picker returns from
                                                    // the whole method. Gift lines already added by
                                                    // earlier rows of this loop remain in the sale, and
                                                    // later rows are not processed.
                                                    if (frm.OneBatchVerification() == true)
                                                    {
                                                        md.item_barcode = frm._itemBarCode;
                                                        md.produce_date = frm._produceDate;
                                                        md.valid_date = frm._validDate;
                                                    }
                                                    else
                                                        return;
                                                }
                                                else
                                                {
                                                    _needSpecial = false;
                                                    DialogResult drs = frm.ShowDialog();
                                                    if (drs == DialogResult.OK)
                                                    {
                                                        md.item_barcode = frm._itemBarCode;
                                                        md.produce_date = frm._produceDate;
                                                        md.valid_date = frm._validDate;
                                                    }
                                                    else
                                                        return;
                                                }
                                            }
                                        }

                                        //处理混售商品
                                        if (md.combine_sta.Equals("A"))
                                        {
                                            //获得商品成份详细设置
                                            List<eShop5POS.MODEL.t_bd_item_element> items = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, md.item_no);
                                            if (items.Count <= 0)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + md.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                return;
                                            }

                                            //判断成分/成分商品数为0或为空
                                            Boolean falg = true;
                                            foreach (eShop5POS.MODEL.t_bd_item_element mbie in items)
                                            {
                                                if (mbie.item_qty != null)
                                                {
                                                    if (mbie.item_qty.Value > 0)//设置了成分比例
                                                    {
                                                        falg = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (falg)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + md.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                return;
                                            }
                                        }

                                        // The line joins bindingSaleFlow only after every check
                                        // for this row has passed.
                                        bindingSaleFlow.Add(md);
                                    }
                                }
                            }
                        }
                        finally { if (frmF != null) frmF.Dispose(); }
                    }
                }
            }
            else
            {
                if (isInVip == false)
                {
                    ShowMessage("无可赠送的商品");//提示：无可赠送的商品!
                    ClearInput();
                    return;
                }
            }
        }

        /// <summary>
        /// 根据会员是否有积累满赠赠品提示，暂时用于销售单内有非本础会员的促销明细情况
        /// </summary>
        /// <param name="isInVip">true:会员进入赠品领取界面；false：会员未进入赠品领取界面</param>
        /// <param name="strSheetAndNums">会员领取积累满赠赠品扩展信息</param>
        public void GiftVipCumalativeFullGiftGoods(bool isInVip, string strSheetAndNums)
        {
            // Same flow as the overload above, except that the sheet/count string comes from
            // strSheetAndNums. No server call is made for it, so an empty argument goes straight
            // to the final else branch.
            Dictionary<string, decimal> dicNumSum = new Dictionary<string, decimal>();//记录单内累积买满赠明细商品及数量信息

            if (isInVip==true)
            {
                if (CurSaleWay==PosSaleWay.Return)
                    return;
                
                // Automatic mode: the tagged-gift check, the return check and the offline check
                // all exit without a message, as in the first overload.
                bool blnIsExists = false;
                foreach(t_rm_saleflow model in _listSaleFlow)
                {
                    if(model.sell_way.ToString().ToUpper()=="C" && model.spec_flag.Trim()!="")
                    {
                        string strType=model.spec_flag.Split('|')[0];
                        if(strType.ToLower()=="vipljzs")
                        {
                            blnIsExists = true;
                            break;
                        }
                    }
                }

                //如当前销售单已有累积买满赠商品
                if (blnIsExists == true)
                    return;

                //是否联网
                if(RetailGlobal.IsConnectonServer == false)
                    return;
            }
            else
            {
                // Manual mode refusals; each shows a message and clears input before returning.
                if (CurSaleWay == PosSaleWay.Return)
                {
                    ShowMessage(Language.GetString("#0022"));//退货状态下不能进入会员销售赠品领取界面！
                    ClearInput();
                    return;
                }
                //非会员销售状态下不能进入赠品领取界面
                if (_vipInfo.card_id == "")
                {
                    ShowMessage("需在会员销售状态下才可进行赠品领取操作");
                    ClearInput();
                    return;
                }
                //是否联网
                if(RetailGlobal.IsConnectonServer == false)
                {
                    ShowMessage(Language.GetString("#0022"));//连接服务器故障，选择搁置交易！
                    ClearInput();
                    return;
                }

                foreach (t_rm_saleflow model in _listSaleFlow)
                {
                    // Builds the per-sheet total of gift quantities already in the sale, keyed by
                    // the second '|' segment of spec_flag.
                    if (model.sell_way.ToString().ToUpper() == "C" && model.spec_flag.Trim() != "")
                    {
                        string strType = model.spec_flag.Split('|')[0];
                        if (strType.ToLower() == "vipljzs")
                        {
                            if(dicNumSum.ContainsKey(model.spec_flag.Split('|')[1]))
                            {
                                decimal decTotNums=dicNumSum[model.spec_flag.Split('|')[1]]+model.sale_qnty;
                                dicNumSum.Remove(model.spec_flag.Split('|')[1]);
                                dicNumSum.Add(model.spec_flag.Split('|')[1], decTotNums);
                            }
                            else
                                dicNumSum.Add(model.spec_flag.Split('|')[1], model.sale_qnty.TryDec());
                        }
                    }
                }
            }

            if(string.IsNullOrEmpty(strSheetAndNums)==false)
            {
                string strSheetNo = "";//单号串（格式：'单号1','单号2','单号3',...）
                string strInfoSheetNew = "";//记录当前会员还可领取的累积买满赠送单号及对应的可赠送商品数（格式：单号|还可赠送数&单号|还可赠送数&...）
                string[] strArr;
                // The caller's string is parsed as "sheet|count&sheet|count". Manual mode
                // subtracts dicNumSum from each count and drops sheets that reach zero or less.
                foreach (string item in strSheetAndNums.Split('&'))
                {
                    strArr = item.Split('|');
                    if (isInVip == true)
                    {
                        strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                    }
                    else
                    {
                        if (dicNumSum.ContainsKey(strArr[0].ToString().Trim()))
                        {
                            if (strArr[1].ToString().Trim().TryDec() - dicNumSum[strArr[0].ToString().Trim()] > 0)
                            {
                                strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                                strInfoSheetNew += (strInfoSheetNew == "" ? "" : "&") + strArr[0].ToString().Trim() + "|" + (strArr[1].ToString().Trim().TryDec() - dicNumSum[strArr[0].ToString().Trim()]).ToString().Trim();
                            }
                        }
                        else
                        {
                            strSheetNo += (strSheetNo == "" ? "" : ",") + "'" + strArr[0].ToString().Trim() + "'";
                            strInfoSheetNew = strInfoSheetNew + (strInfoSheetNew == "" ? "" : "&") + item;
                        }
                    }
                }
                if (isInVip == false)
                {
                    // The parameter is overwritten, so the dialog below receives the remaining
                    // counts.
                    strSheetAndNums = strInfoSheetNew;
                }

                // Nothing left to give: the manual path reports it and the automatic path just
                // returns.
                if (strSheetNo == "" && isInVip == false)
                {
                    ShowMessage("无可赠送的商品");//提示：无可赠送的商品!
                    ClearInput();
                    return;
                }
                else if (strSheetNo == "" && isInVip == true)
                {
                    return;
                }

                //获取需要领取的累积买满赠赠品明细信息（服务器端）
                DataTable dtVipCumalativeFullGiftGoodsInfos = null;
                try
                {
                    // On an exception the table stays null, and the null check below then skips
                    // the dialog.
                    dtVipCumalativeFullGiftGoodsInfos = RetailGlobal.ServerBll.GetVipCumalativeFullGiftGoodsInfo(strSheetNo);
                }
                catch(Exception exc)
                {
                    _needSpecial = false;
                    MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);//提示：此功能需要连接总部服务器成功后才能操作，请连接服务器后再继续此功能操作！
                    RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})累积买满赠送的单号及可赠送商品数信息：{1}", _vipInfo.card_id, exc.StackTrace));//异常日志
                }

                if (dtVipCumalativeFullGiftGoodsInfos != null && dtVipCumalativeFullGiftGoodsInfos.Rows.Count > 0)
                {
                    bool _blnIsSave = false;
                    if (isInVip == true)
                    {
                        //进入会员后显示提示信息
                        _needSpecial = false;
                        // The member is asked only in automatic mode.
                        if (MessageBox.Show("尊敬的会员，根据您之前购买的商品累积及会员累积买满赠设置情况，您有可领取的赠品，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                            _blnIsSave = true;
                    }
                    else
                        _blnIsSave = true;

                    if (_blnIsSave == true)
                    {
                        // The dialog is disposed in the finally block whether or not lines are
                        // added.
                        FrmCumalativeFullGiftGoods frmF = new FrmCumalativeFullGiftGoods(dtVipCumalativeFullGiftGoodsInfos, strSheetAndNums);
                        try
                        {
                            _needSpecial = false;
                            DialogResult drF = frmF.ShowDialog();

                            string _noItems = "";//商品编号验证无效
                            if (drF == DialogResult.OK)
                            {
                                // Only rows marked item_flag='1' in the table passed to the dialog
                                // become sale lines.
                                DataRow[] drsF = dtVipCumalativeFullGiftGoodsInfos.Select("item_flag='1'");//赠送商品
                                if (drsF.Length > 0)
                                {
                                    /*在销售界面自动填充数据*/
                                    foreach (DataRow row in drsF)
                                    {
                                        // An item that cannot be resolved is recorded in _noItems
                                        // and skipped; the other rows go on.
                                        t_rm_saleflow md = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["get_nums"].ToString()), RetailGlobal.PrtItemName.Equals("4"), "0");
                                        if (md == null)
                                        {
                                            _noItems += row["item_no"].ToString() + ",";
                                            continue;
                                        }

                                        //写入销售记录
                                        md.spec_flag = "vipljzs|" + row["sheet_no"].ToString().Trim();
                                        // The "vipljzs|sheet" tag with sell_way 'C' marks the line
                                        // as a cumulative gift, both for the quantity sums and for
                                        // the automatic check.
                                        md.sell_way = 'C';//计价方式设置为赠送
                                        
                                        //销售价的相关处理
                                        md.sale_price = 0;
                                        md.sale_money = 0;
                                        // The preferential amount equals source_price × qty,
                                        // rounded to the number of decimals given by the second
                                        // character of PosSaleAmtPointF.
                                        md.pref_amt = Math.Round((md.source_price - md.sale_price) * md.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));

                                        md.last_item_name = RetailGlobal.Bll.ItemNameFormat(md.item_no, md.item_name);

                                        //如没有导购员编号的话设置一个默认的值
                                        if (RetailGlobal.SaleMan == "" || RetailGlobal.SaleMan == null) RetailGlobal.SaleMan = "9999";
                                        //特殊字段赋值
                                        md.sale_man = RetailGlobal.SaleMan;
                                        md.oper_date = DateTime.Now;
                                        md.oper_id = RetailGlobal.CashierNo;
                                        // Sequential line number based on the current binding
                                        // count.
                                        md.flow_id = bindingSaleFlow.Count + 1;

                                        //处理批次库商品（限制弹出框）
                                        if (md.stock_type == "P")
                                        {
                                            // For batch stock, a single batch is checked directly
                                            // and several batches show the picker. Any failure or
                                            // cancel returns and leaves earlier added rows in
                                            // place.
                                            using (FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(md, PosSaleWay.Sale, _listSaleFlow, false))
                                            {
                                                if (1 == frm.GetBatchCount())
                                                {
                                                    if (frm.OneBatchVerification() == true)
                                                    {
                                                        md.item_barcode = frm._itemBarCode;
                                                        md.produce_date = frm._produceDate;
                                                        md.valid_date = frm._validDate;
                                                    }
                                                    else
                                                        return;
                                                }
                                                else
                                                {
                                                    _needSpecial = false;
                                                    DialogResult drs = frm.ShowDialog();
                                                    if (drs == DialogResult.OK)
                                                    {
                                                        md.item_barcode = frm._itemBarCode;
                                                        md.produce_date = frm._produceDate;
                                                        md.valid_date = frm._validDate;
                                                    }
                                                    else
                                                        return;
                                                }
                                            }
                                        }

                                        //处理混售商品
                                        if (md.combine_sta.Equals("A"))
                                        {
                                            //获得商品成份详细设置
                                            List<eShop5POS.MODEL.t_bd_item_element> items = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, md.item_no);
                                            // A combined item needs at least one element, and at
                                            // least one element with item_qty above 0, before it
                                            // can be added.
                                            if (items.Count <= 0)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + md.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                return;
                                            }

                                            //判断成分/成分商品数为0或为空
                                            Boolean falg = true;
                                            foreach (eShop5POS.MODEL.t_bd_item_element mbie in items)
                                            {
                                                if (mbie.item_qty != null)
                                                {
                                                    if (mbie.item_qty.Value > 0)//设置了成分比例
                                                    {
                                                        falg = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (falg)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + md.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                                return;
                                            }
                                        }

                                        // Added only after the batch and combined-item checks for
                                        // this row succeed.
                                        bindingSaleFlow.Add(md);
                                    }
                                }
                            }
                        }
                        finally { if (frmF != null) frmF.Dispose(); }
                    }
                }
            }
            else
            {
                if (isInVip == false)
                {
                    ShowMessage("无可赠送的商品");//提示：无可赠送的商品!
                    ClearInput();
                    return;
                }
            }
        }

        #region FrmMainVip {VIP会员信息加载}

        /// <summary>
        /// 根据会员状态设置或取消销售数据中的会员卡信息
        /// </summary>
        private void ResetSaleDataByVip(bool isVip)
        {
            #region 先清除 当前的 销售数据中的VIP信息 和 促销信息
            // Collects every line from bindingSaleFlow in its new state; this list then replaces
            // the contents of _listSaleFlow.
            List<t_rm_saleflow> items = new List<t_rm_saleflow>();

            // Only sale and return modes are rewritten; in any other mode the lines are left
            // untouched.
            if (CurSaleWay == PosSaleWay.Sale || CurSaleWay == PosSaleWay.Return)
            {
                foreach (t_rm_saleflow model in bindingSaleFlow)
                {
                    if (isVip)
                    {
                        model.card_id = _vipInfo.card_id;
                        model.card_no = _vipInfo.card_flowno;
                        // The member's salesperson replaces the line's salesperson only when the
                        // global option is on and _vipHaveSaleMan is set.
                        if (RetailGlobal.IsVipPosDefaultSaleMan && _vipHaveSaleMan)
                        {
                            model.sale_man = _vipInfo.sale_id;
                        }
                    }
                    else
                    {
                        // Leaving member mode clears the card fields, the "pv" spec flag and the
                        // current promotion plan from each line.
                        model.card_id = "";
                        model.card_no = "";
                        if (model.spec_flag == "pv")
                            model.spec_flag = "";
                        if (model.CurPlan != null)
                            model.CurPlan = null;
                        //将透传码改回原商品的折扣
                        if (model.BarcodeType == EnumBarcodeType.TwoFiveMix)
                        {
                            model.sale_money = model.BarcodeAmt;
                            model.sale_qnty = model.BarcodeQty;
                            model.sale_price = model.sale_money / model.sale_qnty;
                            model.source_money = Math.Round(model.sale_qnty * model.source_price, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                        }
                    }

                    #region 筛选出赠送的商品

                    // Zero-price lines and lines with Gift_type "1" are kept as they are. They
                    // skip both the price recalculation and the accumulation call.
                    if (model.sale_price == 0 || model.Gift_type == "1")
                    {
                        items.Add(model);
                        continue;
                    }

                    #endregion

                    #region 处理会员金额 和 会员计价逻辑

                    //纯会员商品的金额计算逻辑
                    if (model.spec_flag.ToLower() != "pd" && model.spec_flag.ToLower() != "pc"
                                && model.suit_flag != "N" && model.BarcodeType != EnumBarcodeType.TwoFiveMix)
                    {
                        model.sale_price = Math.Round(model.source_price + model.maf_add_price, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                        model.sale_money = Math.Round(model.sale_price * model.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                    }

                    #endregion

                    // Appended before the accumulation call, so the list passed below already
                    // contains this line.
                    items.Add(model);

                    #region 商品累积优惠 第2步：判读新添加的商品是否超过优惠阀值,继续累积商品数量到累积池中

                    //非赠送商品，添加到库存池中，以便后续累加优惠
                    SaleQtyAddInPLU(items, model, model.sale_qnty,null);

                    #endregion
                }
                // _listSaleFlow is cleared only after the loop over bindingSaleFlow has finished,
                // and is then refilled with the collected lines in their original order.
                _listSaleFlow.Clear();
                if (items != null)
                {
                    _listSaleFlow.AddRange(items);
                    GvSaleFlow.Refresh();
                }
                // ResetBindings(true) raises a reset that also signals metadata changes, so bound
                // controls reload every row.
                bindingSaleFlow.ResetBindings(true);
            }
            #endregion
        }

        #endregion
    }
}
