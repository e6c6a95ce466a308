/*
 * Handles member-related additions to the current sale: showing a member's gift and voucher
 * certificates, redeeming claim coupons for goods, granting member gift goods at zero price, and
 * changing the batch of a line already in the sale. Each path checks the sale mode, the server
 * connection and the member state, opens one or more modal dialogs, then builds t_rm_saleflow
 * lines through RetailGlobal.Bll.GetItemInfo and appends them to bindingSaleFlow, setting flow_id
 * to the current count plus one. Batch-tracked items (stock_type "P") go through
 * FrmItemBarCodeSelect, which either checks a single batch without a dialog or asks the cashier to
 * pick one. _needSpecial is set to false before most of the dialogs and message boxes these
 * methods open. Gift lines are tagged with sell_way 'C' and a spec_flag of "vipzs|<flow_id>", and
 * the gift methods read that tag to block or filter repeated grants.
 */
using eShop5POS.Commen;
using eShop5POS.MODEL;
using eShop5POS.MODEL.WOrder;
using Newtonsoft.Json;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ZXing;
namespace eShop5POS
{
    /// <summary>
    /// 正常模式窗体
    /// </summary>
    public partial class FrmMainNew : Form, IFrmMain
    {
        #region 属性

        /// <summary>
        /// 会员有效，需要读取赠送的券信息
        /// </summary>
        /// <param name="dtGiftCert"></param>
        public void GetVipGiftCertInfo(DataTable dtGiftCert)
        {
            // Without a server connection no certificates are shown at all, not even rows the
            // caller already put in dtGiftCert, because the method returns before the dialog.
            if (!RetailGlobal.IsConnectonServer)
                return;
            //优惠券信息
            List<MODEL.WOrder.DVResult> dvResults = null;
            // Online vouchers are merged in only when a store id is set, that store passes
            // IsWxShopV3, the WeChat connection flag is on and the member has an openid; if any
            // condition fails, only the caller's rows are used.
            if (!string.IsNullOrEmpty(RetailGlobal.WxShopId) && Commen.WeChatStoreHelper.IsWxShopV3(RetailGlobal.WxShopId)
                && RetailGlobal.WxConnection && !string.IsNullOrEmpty(_vipInfo.openid))
            {
                // dvResults starts null and is filled by reference; a null or empty result adds no
                // rows.
                Commen.WeChatStoreHelper.GetDiscountVoucherInfoByCardId(this._vipInfo.card_id, ref dvResults);
                if (dvResults != null && dvResults.Count > 0)
                {
                    foreach (MODEL.WOrder.DVResult dvResult in dvResults)
                    {
                        // Each voucher becomes a new row of the caller's table, so dtGiftCert must
                        // already contain every column named below, or the DataRow indexer throws.
                        DataRow drNew = dtGiftCert.NewRow();
                        drNew["cert_flag"] = "0";
                        drNew["giftcert_no"] = dvResult.Id;
                        drNew["giftTypeName"] = dvResult.type;
                        drNew["gift_money"] = dvResult.discountmoney;
                        drNew["memo"] = dvResult.vouchername;
                        // Start and end dates are stored as yyyy-MM-dd text, so the time of day is
                        // dropped.
                        drNew["startDate"] = dvResult.starttime.ToString("yyyy-MM-dd");
                        drNew["endDate"] = dvResult.endtime.ToString("yyyy-MM-dd");
                        drNew["from"] = "线上";
                        drNew["gift_type"] = "0";
                        // giftcert_no holds the voucher's Id while cert_code holds its voucherid,
                        // so both identifiers reach the dialog.
                        drNew["cert_code"] = dvResult.voucherid;
                        dtGiftCert.Rows.Add(drNew);
                    }
                }
            }
            // If neither the caller nor the online lookup produced rows, no dialog opens.
            if (dtGiftCert == null || dtGiftCert.Rows.Count == 0)
                return;

            // Every row, whether supplied or added above, is reset to cert_flag "0" before
            // display, whatever value the caller had set.
            foreach (DataRow row in dtGiftCert.Rows)
            {
                row["cert_flag"] = "0";
            }
            // The dialog receives the member and the current sale lines; on OK it reports its
            // choices through _strZKQ and _strLYQ, which are handled separately below.
            using (FrmGiftCertShow frm = new FrmGiftCertShow(dtGiftCert, _vipInfo, _listSaleFlow))
            {
                _needSpecial = false;
                frm.ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    // Selected numbers are appended to the global comma-separated GiftCertNos,
                    // with a comma only when the list is not empty: "A" plus "B" gives "A,B", and
                    // an empty list plus "B" gives "B"; DoneGiftCert is then called with null.
                    if (frm._strZKQ != "")
                    {
                        RetailGlobal.GiftCertNos += (RetailGlobal.GiftCertNos == "" ? "" : ",") + frm._strZKQ;
                        this.DoneGiftCert(null);
                    }
                    // With no _strLYQ ids the method ends here; otherwise each comma-separated id
                    // is handled one at a time in its own FrmGiftCertL dialog.
                    if (string.IsNullOrEmpty(frm._strLYQ))
                        return;

                    foreach (string sid in frm._strLYQ.Split(new char[] { ',' }))
                    {
                        // FrmGiftCertL is built from the member card and one id; an empty
                        // selectItemNo after it closes means nothing was picked, and the loop
                        // moves on to the next id.
                        using (FrmGiftCertL frmGift = new FrmGiftCertL(_vipInfo.card_id, sid))
                        {
                            _needSpecial = false;
                            frmGift.ShowDialog();
                            if (!string.IsNullOrEmpty(frmGift.selectItemNo))
                            {
                                //检查券是否重复使用
                                t_rm_saleflow resultOld = _listSaleFlow.Find(item => item.giftcert_no == frmGift.giftNo);
                                // A coupon number already on any sale line stops the whole method,
                                // so later ids in _strLYQ are not processed either.
                                if (resultOld != null)
                                {
                                    _needSpecial = false;
                                    MessageBox.Show("领用券【" + frmGift.giftNo + "】不允许重复使用！");
                                    return;
                                }
                                // The chosen item is looked up with quantity 1; a null result
                                // skips this id without a message and continues with the next.
                                t_rm_saleflow result = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, frmGift.selectItemNo, 1, RetailGlobal.PrtItemName.Equals("4"), "0");

                                if (result != null)
                                {
                                    // Salesperson handling runs only while no real salesperson is
                                    // set (empty or "9999"), salesperson control is on, and the
                                    // sale is not a return made against an existing sheet.
                                    if (string.IsNullOrEmpty(RetailGlobal.SaleMan) || RetailGlobal.SaleMan == "9999")
                                    {
                                        // 启用营业员
                                        if (RetailGlobal.SalesCtrlDB)
                                        {
                                            //换货状态下不需要填写营业员
                                            if (!(CurSaleWay == PosSaleWay.Return && IsReturnBySheet))
                                            {
                                                // On an empty sale the cashier must enter a
                                                // salesperson; cancelling abandons this coupon and
                                                // every remaining one.
                                                if (_listSaleFlow.Count <= 0)   //如果是第一行则提示输入营业员
                                                {
                                                    FrmInputSaler frmInputSaler = new FrmInputSaler();
                                                    _needSpecial = false;
                                                    DialogResult result1 = frmInputSaler.ShowDialog();
                                                    string saleman = frmInputSaler.SaleMan;
                                                    string salename = frmInputSaler.SaleName;
                                                    if (result1 == DialogResult.Cancel)
                                                    {
                                                        ShowMessage("取消输入营业员");
                                                        ClearInput();
                                                        return;
                                                    }
                                                    else
                                                    {
                                                        // The entered code becomes the global salesperson,
                                                        // is shown through SetSaleMan, and is written to the
                                                        // system log before input is cleared.
                                                        RetailGlobal.SaleMan = saleman;
                                                        SetSaleMan();
                                                        string infoStr = Language.GetString("#0172") + "[" + saleman + "]" + salename;
                                                        RetailGlobal.Bll.WriteSysLog(RetailGlobal.LogFile, infoStr, infoStr, 1);
                                                        ShowMessage(infoStr);
                                                        ClearInput();
                                                    }
                                                }
                                                else if (!RetailGlobal.SaleManMore)   //在支持一笔单输入营业员，营业员不能为多个时，来上一单的营业员
                                                {
                                                    // When the sale already has lines and several
                                                    // salespeople are not allowed, the last line's
                                                    // salesperson is reused, provided that line has one.
                                                    t_rm_saleflow saleFlow = _listSaleFlow[_listSaleFlow.Count - 1];
                                                    if (saleFlow != null && !string.IsNullOrEmpty(saleFlow.sale_man))
                                                    {
                                                        RetailGlobal.SaleMan = saleFlow.sale_man;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The line is sold at the price picked in the coupon dialog,
                                    // with sell_way 'A' and Gift_type "1".
                                    result.sell_way = 'A';
                                    result.sale_price = frmGift.selectItemPrice;
                                    result.sale_money = frmGift.selectItemPrice;
                                    // pref_amt is the gap between list price and sale price times
                                    // quantity, rounded to the digit count read from the second
                                    // character of PosSaleAmtPointF; source price 12.50, sale
                                    // price 10 and quantity 1 with a setting such as "F2" give
                                    // 2.50.
                                    result.pref_amt = Math.Round((result.source_price - result.sale_price) * result.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                    // giftcert_no records the coupon on the line, which is what
                                    // the duplicate check above matches against.
                                    result.giftcert_no = frmGift.giftNo;
                                    result.Gift_type = "1"; 
                                    result.last_item_name = RetailGlobal.Bll.ItemNameFormat(result.item_no, result.item_name);
                                    // Any path that left no salesperson falls back to "9999" here,
                                    // and the value stays in RetailGlobal for later lines.
                                    if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                                    {
                                        RetailGlobal.SaleMan = "9999";
                                    }
                                    result.sale_man = RetailGlobal.SaleMan;
                                    result.oper_date = DateTime.Now;
                                    result.oper_id = RetailGlobal.CashierNo;
                                    // flow_id is one more than the current binding count, so with
                                    // three lines already present this line becomes 4.
                                    result.flow_id = bindingSaleFlow.Count + 1;
                                    // Batch-tracked items need a batch: a single batch is checked
                                    // without a dialog, several open the picker, and a failed
                                    // check or a cancel ends the method without adding the line.
                                    if (result.stock_type == "P")//分批次
                                    {
                                        using (FrmItemBarCodeSelect frm1 = new FrmItemBarCodeSelect(result, PosSaleWay.Sale, this._listSaleFlow, false))
                                        {
                                            if (1 == frm1.GetBatchCount())
                                            {
                                                if (frm1.OneBatchVerification())
                                                {
                                                    result.item_barcode = frm1._itemBarCode;
                                                    result.produce_date = frm1._produceDate;
                                                    result.valid_date = frm1._validDate;
                                                }
                                                else
                                                {
                                                    return;
                                                }
                                            }
                                            else
                                            {
                                                _needSpecial = false;
                                                if (frm1.ShowDialog() == DialogResult.OK)
                                                {
                                                    result.item_barcode = frm1._itemBarCode;
                                                    result.produce_date = frm1._produceDate;
                                                    result.valid_date = frm1._validDate;
                                                }
                                                else
                                                {
                                                    return;
                                                }
                                            }
                                        }
                                    }
                                    // The stock check runs when the shortage alert is on or
                                    // selling without stock is off, and only for items that are
                                    // not batch-tracked.
                                    if (RetailGlobal.IsNonStockAlert || !RetailGlobal.IsNonStockSale)
                                    {
                                        if (result.stock_type != "P")
                                        {
                                            decimal itemNum = 0;
                                            // The quantity already in the sale for this item
                                            // counts lines with a positive price plus, in sale
                                            // mode, gift lines (sell_way 'C'); 2 paid units and 1
                                            // gifted unit give 3, which CheckItemStockQtyKeyNum
                                            // receives together with the new line.
                                            foreach (t_rm_saleflow saleRow in _listSaleFlow)
                                            {
                                                if (saleRow.item_no == result.item_no)
                                                {
                                                    if (saleRow.sale_price > 0 || (CurSaleWay == PosSaleWay.Sale && saleRow.sell_way == 'C'))
                                                        itemNum += saleRow.sale_qnty;
                                                }
                                            }
                                            // A false result ends the method without adding the
                                            // line.
                                            if (!this.CheckItemStockQtyKeyNum(itemNum, result, 0))
                                            {
                                                return;
                                            }
                                        }
                                    }
                                    // The main line is added before its components, so the
                                    // components' flow_ids continue after it.
                                    this.bindingSaleFlow.Add(result);
                                    // For combine_sta "8" items GetSuitItems is called after the
                                    // line is added; when it succeeds and the line is a suit with
                                    // components, each component is appended as its own line.
                                    if (result.combine_sta == "8" && GetSuitItems(result))
                                    {
                                        if (result.suit_flag == "Y" && result.suit_items != null && result.suit_items.Count > 0)
                                        {
                                            foreach (t_rm_saleflow suitItem in result.suit_items)
                                            {
                                                // Components inherit sell_way, point back to the
                                                // parent through suit_item_no and parent_flowid, are
                                                // flagged suit_flag "N" and take consecutive
                                                // flow_ids; with the parent at 4, two components
                                                // become 5 and 6.
                                                suitItem.sell_way = result.sell_way;
                                                suitItem.suit_flag = "N";
                                                suitItem.suit_item_no = result.item_no;
                                                suitItem.parent_flowid = result.flow_id;
                                                suitItem.flow_id = this.bindingSaleFlow.Count + 1;
                                                this.bindingSaleFlow.Add(suitItem);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 修改商品批次
        /// </summary>
        public void ItemBarCodeModify(PosSaleWay curSaleWay)
        {
            // Changing a batch needs the PCUpdate grant; PosCheckGrant may replace login_name, and
            // on refusal passWord carries the text shown to the cashier.
            string login_name = RetailGlobal.CashierNo;
            string passWord = "";
            if (!Gfunc.PosCheckGrant(ref login_name, PosGrant.PCUpdate, ref passWord))
            {
                _needSpecial = false;
                MessageBox.Show(passWord, RetailGlobal.AppTitle);
                return;
            }
            // An empty sale has no current line to change.
            if (this.bindingSaleFlow.Count == 0)
            {
                ShowMessage(Language.GetString("#0053"));
                return;
            }
            // The target is the line currently selected in the binding source.
            t_rm_saleflow row = this.bindingSaleFlow.Current as t_rm_saleflow;
            // Standard items (stock_type "B") have no batch to change.
            if (row.stock_type == "B")
            {
                ShowMessage("当前商品为标准商品类型，操作无效！");//批号商品
                return;
            }
            // Exchange lines (sell_way 'B') in a sale made against a returned sheet keep their
            // batch.
            if (CurSaleWay == PosSaleWay.Sale && _IsReturnBySheet && row.sell_way == 'B')
            {
                ShowMessage("当前商品为换货状态，操作无效！");
                return;
            }
            // Batch changes are refused while _isOpenCusOrderFlow is set.
            if (_isOpenCusOrderFlow)
            {
                ShowMessage("当前处于蛋糕订货状态，不允许修改批次信息！");
                return;
            }
            // With exactly one batch, a passing check applies it without a dialog; otherwise the
            // picker opens and only OK applies the choice. A failed check or a cancel leaves the
            // line unchanged, but the refresh and save below still run.
            using (FrmItemBarCodeSelect frm = new FrmItemBarCodeSelect(row, curSaleWay, this._listSaleFlow, false))
            {
                if (1 == frm.GetBatchCount())
                {
                    if (frm.OneBatchVerification())
                    {
                        row.item_barcode = frm._itemBarCode;
                        row.produce_date = frm._produceDate;
                        row.valid_date = frm._validDate;
                    }
                }
                else
                {
                    _needSpecial = false;
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        row.item_barcode = frm._itemBarCode;
                        row.produce_date = frm._produceDate;
                        row.valid_date = frm._validDate;
                    }
                }
            }
            // The current row is redrawn, the item display is updated, and the whole sale list is
            // written through SaveTempSaleRow so the temporary copy holds the new batch.
            this.bindingSaleFlow.ResetCurrentItem();
            DisplayMsg("ITEM", true);
            RetailGlobal.Bll.SaveTempSaleRow(this._listSaleFlow);//保存暂存
        }
        /// <summary>
        /// 赠送会员商品
        /// </summary>
        public void GiftVipGoods(bool isInVip)
        {
            // strFlowIDS collects, for the manual path only, the quoted flow ids of gifts already
            // in the sale, such as '17','18', for filtering the server list.
            string strFlowIDS = "";
            // isInVip true is the automatic path: it returns without a message in return mode,
            // when a gift line already exists, or without a server connection.
            if (isInVip)
            {
                //退货状态下不能操作
                if (this.CurSaleWay == PosSaleWay.Return)
                    return;
                bool bHasZSL = false;
                foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                {

                    // A gift line has sell_way 'C' and a spec_flag whose text before the first '|'
                    // is "vipzs", matched without regard to case.
                    if (saleItem.sell_way.ToString().ToUpper() == "C" && saleItem.spec_flag.Trim() != "")
                        if (saleItem.spec_flag.Split(new char[] { '|' })[0].ToLower() == "vipzs")
                        {
                            bHasZSL = true;
                            break;
                        }
                }
                if (bHasZSL)
                    return;

                if (!RetailGlobal.IsConnectonServer) return; //如果没有连上服务器，则不执行领取操作;
            }
            else
            {
                // The manual path tells the cashier why it refuses and clears input in each case:
                // return mode, no member card, or no server connection.
                if (this.CurSaleWay == PosSaleWay.Return) //退货状态下不能操作
                {
                    ShowMessage(Language.GetString("#0022"));
                    this.ClearInput();
                    return;
                }
                if (this._vipInfo.card_id == "")
                {
                    ShowMessage("需在会员销售状态下才可进行商品领取操作");
                    this.ClearInput();
                    return;
                }
                if (!RetailGlobal.IsConnectonServer)
                {
                    ShowMessage(Language.GetString("#0022"));
                    this.ClearInput();
                    return;
                }
                foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                {
                    // The flow id is the text after the first '|' in spec_flag, wrapped in single
                    // quotes so the list can go into a DataView filter.
                    if (saleItem.sell_way.ToString().ToUpper() == "C" && saleItem.spec_flag.Trim() != "")
                    {
                        if (saleItem.spec_flag.Split(new char[] { '|' })[0].ToLower() == "vipzs")
                            strFlowIDS += (strFlowIDS != "" ? "," : "") + "'" + saleItem.spec_flag.Split(new char[] { '|' })[1] + "'";
                    }
                }
            }

            DataTable dtGiftGoods = null;
            try
            {
                // A server failure shows a message and logs the stack trace; dtGiftGoods then
                // stays null and the method falls through to the no-gift branch.
                dtGiftGoods = RetailGlobal.ServerBll.GetVipGiftGoodsInfo(this._vipInfo.card_id);
            }
            catch (Exception err)
            {
                _needSpecial = false;
                MessageBox.Show(string.Format(Language.GetString("#90001")), RetailGlobal.AppTitle);
                RetailGlobal.Bll.WriteVIPTraceLog(string.Format("获取会员({0})赠送的商品信息：{1}", this._vipInfo.card_id, err.StackTrace));
            }
            if (null != dtGiftGoods && dtGiftGoods.Rows.Count > 0)
            {
                bool bShowGiftFrm = false;

                // The automatic path asks first and shows the full server list without filtering;
                // the manual path skips the question.
                if (isInVip)
                {
                    _needSpecial = false;
                    if (MessageBox.Show("您有赠送商品可以领取，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        bShowGiftFrm = true;
                }
                else
                {
                    if (strFlowIDS != "")
                    {
                        // Gifts already granted are removed by filtering a copy with flow_id not
                        // in (...); a line tagged "vipzs|17" gives the filter flow_id not in
                        // ('17').
                        dtGiftGoods = new DataView(dtGiftGoods.Copy(), "flow_id not in (" + strFlowIDS + ")", "", DataViewRowState.CurrentRows).ToTable();
                    }
                    // If every server gift has already been granted, the cashier is told there is
                    // nothing left and no dialog opens.
                    if (dtGiftGoods.Rows.Count == 0)
                    {
                        ShowMessage("无可赠送的商品");
                        this.ClearInput();
                        return;
                    }
                    bShowGiftFrm = true;
                }

                if (bShowGiftFrm)
                {
                    // After OK, each row with item_flag '1' becomes a sale line whose quantity is
                    // that row's gift_nums.
                    using (FrmVipGiftGoods frm = new FrmVipGiftGoods(dtGiftGoods))
                    {
                        _needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        string msg = "";
                        if (dr == DialogResult.OK)
                        {
                            DataRow[] drArr = frm.dtGiftGoods.Select("item_flag='1'");
                            if (drArr.Length > 0)
                            {
                                foreach (DataRow row in drArr)
                                {
                                    // A null lookup is reported as a missing category or brand
                                    // permission; the item number is collected and reported once
                                    // after the loop.
                                    t_rm_saleflow result = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["gift_nums"].ToString()), RetailGlobal.PrtItemName.Equals("4"), "0");
                                    if (result == null)
                                    {
                                        msg += row["item_no"].ToString() + ",";
                                    }
                                    else
                                    {
                                        // The server row's flow id is kept after the "vipzs|" tag,
                                        // which is how the checks and filters above recognise this
                                        // grant later.
                                        result.spec_flag = "vipzs|" + row["flow_id"].ToString().Trim();
                                        result.sell_way = 'C';//标记赠送商品
                                        // Gifts are free, so pref_amt equals the full list value:
                                        // source price 8 and quantity 2 give 16 at the configured
                                        // rounding.
                                        result.sale_price = 0;
                                        result.sale_money = 0;
                                        result.pref_amt = Math.Round((result.source_price - result.sale_price) * result.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        result.last_item_name = RetailGlobal.Bll.ItemNameFormat(result.item_no, result.item_name);
                                        if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                                        {
                                            RetailGlobal.SaleMan = "9999";
                                        }
                                        result.sale_man = RetailGlobal.SaleMan;
                                        result.oper_date = DateTime.Now;
                                        result.oper_id = RetailGlobal.CashierNo;
                                        // flow_id continues from the binding count, so each gift
                                        // added in this loop takes the next number.
                                        result.flow_id = bindingSaleFlow.Count + 1;
                                        // A failed batch check or a cancelled picker returns at
                                        // once, so gifts selected after this one are not added and
                                        // the permission message below is not shown.
                                        if (result.stock_type == "P")//分批次
                                        {
                                            using (FrmItemBarCodeSelect frm1 = new FrmItemBarCodeSelect(result, PosSaleWay.Sale, this._listSaleFlow, false))
                                            {
                                                if (1 == frm1.GetBatchCount())
                                                {
                                                    if (frm1.OneBatchVerification())
                                                    {
                                                        result.item_barcode = frm1._itemBarCode;
                                                        result.produce_date = frm1._produceDate;
                                                        result.valid_date = frm1._validDate;
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    _needSpecial = false;
                                                    if (frm1.ShowDialog() == DialogResult.OK)
                                                    {
                                                        result.item_barcode = frm1._itemBarCode;
                                                        result.produce_date = frm1._produceDate;
                                                        result.valid_date = frm1._validDate;
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        //混售商品中的成分易变性处理
                                        if (result.combine_sta.Equals("A"))
                                        {
                                            #region 混售商品，成分是否维护判断
                                            // Mixed-sale items (combine_sta "A") need at least one
                                            // defined element with a positive quantity; no
                                            // elements, or only null or zero quantities, stop the
                                            // method before the line is added.
                                            List<t_bd_item_element> elements = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, result.item_no);
                                            if (elements.Count <= 0)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + result.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                            bool blIsNotSetElementQty = true;
                                            foreach (t_bd_item_element element in elements)
                                            {
                                                if (null != element.item_qty)
                                                {
                                                    if (element.item_qty.Value > 0)
                                                    {
                                                        blIsNotSetElementQty = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (blIsNotSetElementQty)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + result.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                            #endregion
                                        }
                                        // Only lines that pass every check are added; gifts
                                        // already added from the same selection stay in the sale
                                        // even if a later one stops the method.
                                        bindingSaleFlow.Add(result);
                                    }
                                }
                            }
                        }
                        // Items that failed the lookup are listed without the trailing comma, for
                        // example "1001,1002".
                        if (!string.IsNullOrEmpty(msg))
                        {
                            ShowMessage("收银员没有商品" + msg.TrimEnd(new char[] { ',' }) + "的类别或品牌权限。");
                            this.ClearInput();
                        }
                    }
                } //if (bShowGiftFrm)
            }
            else
            {
                // With no gifts, only the manual path tells the cashier; the automatic path stays
                // silent.
                if (!isInVip)
                {
                    ShowMessage("无可赠送的商品");
                    this.ClearInput();
                }
            }
        }
        
        /// <summary>
        /// 赠送会员商品
        /// </summary>
        public void GiftVipGoods(bool isInVip, DataTable dtGiftGoods)
        {
            // Follows the same steps as the overload above, except that the gift table comes from
            // the caller instead of the server, so no server fetch or error handling happens here.
            string strFlowIDS = "";
            if (isInVip)
            {
                //退货状态下不能操作
                if (this.CurSaleWay == PosSaleWay.Return)
                    return;
                bool bHasZSL = false;
                foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                {

                    if (saleItem.sell_way.ToString().ToUpper() == "C" && saleItem.spec_flag.Trim() != "")
                        if (saleItem.spec_flag.Split(new char[] { '|' })[0].ToLower() == "vipzs")
                        {
                            bHasZSL = true;
                            break;
                        }
                }
                if (bHasZSL)
                    return;

                if (!RetailGlobal.IsConnectonServer) return; //如果没有连上服务器，则不执行领取操作;
            }
            else
            {
                if (this.CurSaleWay == PosSaleWay.Return) //退货状态下不能操作
                {
                    ShowMessage(Language.GetString("#0022"));
                    this.ClearInput();
                    return;
                }
                if (this._vipInfo.card_id == "")
                {
                    ShowMessage("需在会员销售状态下才可进行商品领取操作");
                    this.ClearInput();
                    return;
                }
                if (!RetailGlobal.IsConnectonServer)
                {
                    ShowMessage(Language.GetString("#0022"));
                    this.ClearInput();
                    return;
                }
                foreach (t_rm_saleflow saleItem in this._listSaleFlow)
                {
                    if (saleItem.sell_way.ToString().ToUpper() == "C" && saleItem.spec_flag.Trim() != "")
                    {
                        if (saleItem.spec_flag.Split(new char[] { '|' })[0].ToLower() == "vipzs")
                            strFlowIDS += (strFlowIDS != "" ? "," : "") + "'" + saleItem.spec_flag.Split(new char[] { '|' })[1] + "'";
                    }
                }
            }
            // A null or empty table from the caller takes the no-gift branch at the end.
            if (null != dtGiftGoods && dtGiftGoods.Rows.Count > 0)
            {
                bool bShowGiftFrm = false;

                if (isInVip)
                {
                    _needSpecial = false;
                    if (MessageBox.Show("您有赠送商品可以领取，是否领取？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        bShowGiftFrm = true;
                }
                else
                {
                    if (strFlowIDS != "")
                    {
                        // Filtering works on a copy, so the caller's table keeps all its rows;
                        // only the local reference is replaced by the filtered result.
                        dtGiftGoods = new DataView(dtGiftGoods.Copy(), "flow_id not in (" + strFlowIDS + ")", "", DataViewRowState.CurrentRows).ToTable();
                    }
                    if (dtGiftGoods.Rows.Count == 0)
                    {
                        ShowMessage("无可赠送的商品");
                        this.ClearInput();
                        return;
                    }
                    bShowGiftFrm = true;
                }

                if (bShowGiftFrm)
                {
                    using (FrmVipGiftGoods frm = new FrmVipGiftGoods(dtGiftGoods))
                    {
                        _needSpecial = false;
                        DialogResult dr = frm.ShowDialog();
                        string msg = "";
                        if (dr == DialogResult.OK)
                        {
                            DataRow[] drArr = frm.dtGiftGoods.Select("item_flag='1'");
                            if (drArr.Length > 0)
                            {
                                foreach (DataRow row in drArr)
                                {
                                    // The quantity comes from gift_nums in the caller's table,
                                    // which must therefore hold item_no, gift_nums, flow_id and,
                                    // after the dialog, item_flag.
                                    t_rm_saleflow result = RetailGlobal.Bll.GetItemInfo(RetailGlobal.BranchNo, row["item_no"].ToString(), Convert.ToDecimal(row["gift_nums"].ToString()), RetailGlobal.PrtItemName.Equals("4"), "0");
                                    if (result == null)
                                    {
                                        msg += row["item_no"].ToString() + ",";
                                    }
                                    else
                                    {
                                        // The tag uses the caller's flow_id, so later calls to
                                        // either overload filter or block on it the same way.
                                        result.spec_flag = "vipzs|" + row["flow_id"].ToString().Trim();
                                        result.sell_way = 'C';//标记赠送商品
                                        result.sale_price = 0;
                                        result.sale_money = 0;
                                        result.pref_amt = Math.Round((result.source_price - result.sale_price) * result.sale_qnty, Convert.ToInt32(RetailGlobal.PosSaleAmtPointF.Substring(1, 1)));
                                        result.last_item_name = RetailGlobal.Bll.ItemNameFormat(result.item_no, result.item_name);
                                        if (string.IsNullOrEmpty(RetailGlobal.SaleMan))
                                        {
                                            RetailGlobal.SaleMan = "9999";
                                        }
                                        result.sale_man = RetailGlobal.SaleMan;
                                        result.oper_date = DateTime.Now;
                                        result.oper_id = RetailGlobal.CashierNo;
                                        // With five lines already present, the first gift gets
                                        // flow_id 6 and the next 7.
                                        result.flow_id = bindingSaleFlow.Count + 1;
                                        if (result.stock_type == "P")//分批次
                                        {
                                            using (FrmItemBarCodeSelect frm1 = new FrmItemBarCodeSelect(result, PosSaleWay.Sale, this._listSaleFlow, false))
                                            {
                                                if (1 == frm1.GetBatchCount())
                                                {
                                                    if (frm1.OneBatchVerification())
                                                    {
                                                        result.item_barcode = frm1._itemBarCode;
                                                        result.produce_date = frm1._produceDate;
                                                        result.valid_date = frm1._validDate;
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                                else
                                                {
                                                    _needSpecial = false;
                                                    if (frm1.ShowDialog() == DialogResult.OK)
                                                    {
                                                        result.item_barcode = frm1._itemBarCode;
                                                        result.produce_date = frm1._produceDate;
                                                        result.valid_date = frm1._validDate;
                                                    }
                                                    else
                                                    {
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                        //混售商品中的成分易变性处理
                                        if (result.combine_sta.Equals("A"))
                                        {
                                            #region 混售商品，成分是否维护判断
                                            // Mixed-sale items are checked the same way as in the
                                            // overload above and stop the method on the same
                                            // conditions.
                                            List<t_bd_item_element> elements = RetailGlobal.Bll.GetItemElements(RetailGlobal.BranchNo, result.item_no);
                                            if (elements.Count <= 0)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + result.item_name + "]为未定义成分商品的混售商品,不能销售！\r\n注：后台的混售商品成分设置模块设置该商品！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                            bool blIsNotSetElementQty = true;
                                            foreach (t_bd_item_element element in elements)
                                            {
                                                if (null != element.item_qty)
                                                {
                                                    if (element.item_qty.Value > 0)
                                                    {
                                                        blIsNotSetElementQty = false;
                                                        break;
                                                    }
                                                }
                                            }
                                            if (blIsNotSetElementQty)
                                            {
                                                _needSpecial = false;
                                                MessageBox.Show("商品[" + result.item_name + "]为未设置成分商品或成分比例的混售商品,不能销售！\r\n注：请到后台的混售商品成分设置中设置对应的成分商品或成分比例！", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                                return;
                                            }
                                            #endregion
                                        }
                                        // Each gift that passes the checks is added right away,
                                        // before the next selected row is looked up.
                                        bindingSaleFlow.Add(result);
                                    }
                                }
                            }
                        }
                        if (!string.IsNullOrEmpty(msg))
                        {
                            ShowMessage("收银员没有商品" + msg.TrimEnd(new char[] { ',' }) + "的类别或品牌权限。");
                            this.ClearInput();
                        }
                    }
                } //if (bShowGiftFrm)
            }
            else
            {
                // Only the manual path reports an empty or missing table; the automatic path
                // returns silently.
                if (!isInVip)
                {
                    ShowMessage("无可赠送的商品");
                    this.ClearInput();
                }
            }
        }
        #endregion
    }
}
