/*
 * Keeps an in-progress POS sale so it can be resumed. Sale lines go into the SQLite table
 * t_cav_saleflow or the hung-bill table t_rm_hungflow, and pay lines go into t_cav_payflow, all
 * through named-parameter commands on dbPosSale. Sale lines and a CheckNoDTO are also flattened
 * into UTF-8 text, with cellFlag between fields and rowFlag between rows, and written to files.
 * The matching Get methods split that text back by fixed cell positions, so writer and reader must
 * keep the same field order, and every file access takes the lock object paired with that file.
 * GetBillSaleAmt reads a bill's sale amount from the local t_rm_payflow and asks the server only
 * when no local value exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using eShop5POS.MODEL;
using EVMETOR.MODEL;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {
        /// <summary>
        /// 获取小票商品的实洋， 如果有小票退货则实洋会小于该商品总的原售价
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="flowNo"></param>
        /// <returns></returns>
        public decimal GetBillSaleAmt(string branchNo, string flowNo)
        {
            // Any failure here reaches the caller through the rethrow below, such as a null
            // branchNo failing at Trim or a SQLite or server error.
            try
            {
                // branch_no is matched with LIKE as a prefix, and limit 0, 1 keeps only the first
                // matching row. When several payflow rows share the flow, the amount comes from
                // whichever row SQLite returns first.
                string sql = "select sale_amount from t_rm_payflow " +
                              " where branch_no like @branchNo and flow_no = @flowNo limit 0, 1";

                // Surrounding spaces are trimmed and % is appended, so a branchNo of " 01 "
                // becomes "01%" and matches any branch_no starting with 01.
                string param1 = branchNo.Trim() + "%";
                // The query runs on dbPosSale, the same connection the temp insert commands in
                // this class use.
                SQLiteCommand cmd = new SQLiteCommand(sql, dbPosSale);
                SQLiteParameter[] pms = new SQLiteParameter[]{  
                   new SQLiteParameter("@branchNo", param1),
                   new SQLiteParameter("@flowNo", flowNo)
                };
                cmd.Parameters.AddRange(pms);
                // ExecuteScalar yields null when no row matches and DBNull.Value when the matched
                // sale_amount is NULL; the check below treats both the same way.
                object returnVal = cmd.ExecuteScalar();
                pms = null;
                cmd.Dispose();
                // With no local value, the server is asked only if TestConnection succeeds;
                // otherwise the result stays 0, so a till that can't reach the server reports 0
                // for a bill it has not stored.
                if (object.Equals(returnVal, null) || object.Equals(returnVal, DBNull.Value))
                {
                    decimal billSaleAmt = 0;
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        billSaleAmt = RetailGlobal.ServerBll.GetBillSaleAmt(branchNo, flowNo);
                    }
                    return billSaleAmt;
                }
                // A local value is converted to decimal with SIString.TryDec and the server is not
                // contacted.
                return SIString.TryDec(returnVal);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 取挂单插入数据表插入语句
        /// </summary>
        /// <returns></returns>
        private string GetSqlInsertTempHangBill()
        {
            // Builds the INSERT for the hung-bill table t_rm_hungflow. Each column has a parameter
            // of the same name in the same position, and BuildCommandForTempSaleRow must add every
            // one of them when it is asked for a hung bill.
            StringBuilder sbr = new StringBuilder();
            sbr.Append("INSERT INTO t_rm_hungflow(flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,oper_id,sale_man,counter_no,oper_date,shift_no,");
            sbr.Append("spec_flag,pref_amt,in_price,posid,item_name,item_subname,item_flag,measure_type,combine_sta,item_subno,item_clsno,item_brand,item_status,item_stock,vip_price,allowdiscount,");
            sbr.Append("allowchgprice,pro_flag,specpriceflowno,dec_acc,plan_no,en_gift,stock_type,item_barcode,produce_date,valid_date,barcodetype,memo,maf_add_price,maf_price_memo,suit_flag,suit_item_no,suit_no,suit_item_qty,parent_flowid,add_price) ");
            sbr.Append("VALUES(@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,@oper_id,@sale_man,@counter_no,@oper_date,@shift_no, ");
            sbr.Append("@spec_flag,@pref_amt,@in_price,@posid,@item_name,@item_subname,@item_flag,@measure_type,@combine_sta,@item_subno,@item_clsno,@item_brand,@item_status,@item_stock,@vip_price,@allowdiscount,");
            sbr.Append("@allowchgprice,@pro_flag,@specpriceflowno,@dec_acc,@plan_no,@en_gift,@stock_type,@item_barcode,@produce_date,@valid_date,@barcodetype,@memo,@maf_add_price,@maf_price_memo,@suit_flag,@suit_item_no,@suit_no,@suit_item_qty,@parent_flowid,@add_price)");
            return sbr.ToString();
        }

        /// <summary>
        /// 取销售暂存数据表插入语句
        /// </summary>
        /// <returns></returns>
        private string GetSqlInsertTempSaleRow()
        {
            // Builds the INSERT for the scratch sale table t_cav_saleflow. Unlike the hung-bill
            // statement, it has item_sn, card_id, card_no and vip_acc columns and lacks plan_no,
            // en_gift, barcodetype and the maf_, suit_, parent_flowid and add_price columns.
            StringBuilder sbr = new StringBuilder();
            sbr.Append("Insert into t_cav_saleflow(flow_id,flow_no,branch_no,item_no,source_price,sale_price,sale_qnty,sale_money,sell_way,oper_id,sale_man,counter_no,oper_date,shift_no,");
            sbr.Append("spec_flag,pref_amt, in_price, posid,item_name,item_flag,measure_type,combine_sta,item_subno,item_clsno,item_brand,item_status,item_stock,vip_price,allowdiscount,");
            // The column is spelled Memo while the parameter is @memo; SQLite column names are
            // case-insensitive, so it still names the memo column.
            sbr.Append("allowchgprice,pro_flag, specpriceflowno,dec_acc,Memo,item_sn,card_id,card_no,item_subname,vip_acc,stock_type,item_barcode,produce_date,valid_date) ");
            sbr.Append("values(@flow_id,@flow_no,@branch_no,@item_no,@source_price,@sale_price,@sale_qnty,@sale_money,@sell_way,@oper_id,@sale_man,@counter_no,@oper_date,@shift_no,");
            sbr.Append("@spec_flag,@pref_amt,@in_price,@posid,@item_name,@item_flag,@measure_type,@combine_sta,@item_subno,@item_clsno,@item_brand,@item_status,@item_stock,@vip_price,@allowdiscount,");
            sbr.Append("@allowchgprice,@pro_flag,@specpriceflowno,@dec_acc,@memo,@item_sn,@card_id,@card_no,@item_subname,@vip_acc,@stock_type,@item_barcode,@produce_date,@valid_date)");
            return sbr.ToString();
        }

        /// <summary>
        /// 创建Command,保存临时数据使用
        /// </summary>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        private SQLiteCommand BuildCommandForTempSaleRow(t_rm_saleflow saleflow, SaleBillType saleBillType)
        {
            // SaleBill selects the t_cav_saleflow statement, and any other SaleBillType selects
            // the t_rm_hungflow statement.
            string strSql = "";
            if (saleBillType == SaleBillType.SaleBill)
            {
                strSql = GetSqlInsertTempSaleRow();
            }
            else
            {
                strSql = GetSqlInsertTempHangBill();
            }
            // The command is only created here. The caller executes it, so dbPosSale must be open
            // by then, as ADO.NET requires.
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            // Parameters are collected in a dictionary and then bound by name, so their order
            // doesn't matter. Dictionary.Add throws on a repeated key, so @item_subname and @memo,
            // which both statements need, are each added inside branches that exclude each other.
            Dictionary<string, object> pms = new Dictionary<string, object>();
            pms.Add("@flow_id", saleflow.flow_id);
            pms.Add("@flow_no", saleflow.flow_no);
            pms.Add("@branch_no", saleflow.branch_no);
            pms.Add("@item_no", saleflow.item_no);
            pms.Add("@source_price", saleflow.source_price);
            pms.Add("@sale_price", saleflow.sale_price);
            pms.Add("@sale_qnty", saleflow.sale_qnty);
            pms.Add("@sale_money", saleflow.sale_money);
            // sell_way is bound as its string form, not as its raw value.
            pms.Add("@sell_way", saleflow.sell_way.ToString());
            pms.Add("@oper_id", saleflow.oper_id);
            pms.Add("@sale_man", saleflow.sale_man);
            pms.Add("@counter_no", saleflow.counter_no);
            pms.Add("@oper_date", saleflow.oper_date);
            pms.Add("@shift_no", saleflow.shift_no);
            pms.Add("@spec_flag", saleflow.spec_flag);
            pms.Add("@pref_amt", saleflow.pref_amt);
            pms.Add("@in_price", saleflow.in_price);
            pms.Add("@posid", saleflow.posid);
            pms.Add("@item_name", saleflow.item_name);
            if (saleBillType == SaleBillType.HunBill)
            {
                pms.Add("@item_subname", saleflow.item_subname);
            }
            pms.Add("@item_flag", saleflow.item_flag);
            pms.Add("@measure_type", saleflow.measure_type);
            pms.Add("@combine_sta", saleflow.combine_sta);
            pms.Add("@item_subno", saleflow.item_subno);
            pms.Add("@item_clsno", saleflow.item_clsno);
            pms.Add("@item_brand", saleflow.item_brand);
            pms.Add("@item_status", saleflow.item_status);
            pms.Add("@item_stock", saleflow.item_stock);
            pms.Add("@vip_price", saleflow.vip_price);
            pms.Add("@allowdiscount", saleflow.allowDiscount);
            pms.Add("@allowchgprice", saleflow.allowChgPrice);
            pms.Add("@pro_flag", saleflow.pro_flag);
            // The pro_id property fills the specpriceflowno column.
            pms.Add("@specpriceflowno", saleflow.pro_id);
            pms.Add("@dec_acc", saleflow.dec_acc);
            pms.Add("@vip_acc", saleflow.vip_acc);
            pms.Add("@stock_type", saleflow.stock_type);
            pms.Add("@item_barcode", saleflow.item_barcode);
            // Dates are bound as text: the year, month and day are each formatted with "00" and
            // joined by hyphens, so month 3 and day 7 become 03 and 07 and a four-digit year is
            // kept whole. If the value's ToString() is empty, the four-letter text NULL is bound
            // instead of a database null.
            pms.Add("@produce_date", saleflow.produce_date.ToString() == "" ? "NULL" : saleflow.produce_date.Year.ToString("00") + "-" + saleflow.produce_date.Month.ToString("00") + "-" + saleflow.produce_date.Day.ToString("00"));
            pms.Add("@valid_date", saleflow.valid_date.ToString() == "" ? "NULL" : saleflow.valid_date.Year.ToString("00") + "-" + saleflow.valid_date.Month.ToString("00") + "-" + saleflow.valid_date.Day.ToString("00"));
            // When there is no CurPlan, plan_no is bound as an empty string rather than NULL.
            pms.Add("@plan_no", saleflow.CurPlan == null ? string.Empty : saleflow.CurPlan.PlanModel.plan_no);
            if (saleBillType == SaleBillType.HunBill)
            {
                // A null IsGive likewise becomes an empty en_gift.
                pms.Add("@en_gift", saleflow.IsGive == null ? string.Empty : saleflow.IsGive);
            }
            // These parameters exist only in the t_cav_saleflow statement.
            if (saleBillType == SaleBillType.SaleBill)
            {
                pms.Add("@memo", saleflow.memo);
                pms.Add("@item_sn", saleflow.Item_Sn_No);
                pms.Add("@card_id", saleflow.card_id);
                pms.Add("@card_no", saleflow.card_no);
                pms.Add("@item_subname", saleflow.item_subname);
            }
            // These parameters exist only in the t_rm_hungflow statement.
            if (saleBillType == SaleBillType.HunBill)
            {
                pms.Add("@barcodetype", saleflow.BarcodeType);
                pms.Add("@memo", saleflow.memo);
                pms.Add("@maf_add_price", saleflow.maf_add_price);
                pms.Add("@maf_price_memo", saleflow.maf_price_memo);
                pms.Add("@suit_flag", saleflow.suit_flag);
                pms.Add("@suit_item_no", saleflow.suit_item_no);
                pms.Add("@suit_no", saleflow.suit_no);
                pms.Add("@suit_item_qty", saleflow.suit_item_qty);
                pms.Add("@parent_flowid", saleflow.parent_flowid);
                pms.Add("@add_price", saleflow.add_price);
            }

            // Each dictionary entry becomes one SQLiteParameter whose name matches a placeholder
            // in the chosen statement.
            foreach (string key in pms.Keys)
            {
                SQLiteParameter param = new SQLiteParameter(key, pms[key]);
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        /// <summary>
        /// Inserts one sale line into t_cav_saleflow immediately and returns the affected-row count
        /// from ExecuteNonQuery.
        /// </summary>
        public int InsertTempSaleRow(t_rm_saleflow saleflow)
        {
            SQLiteCommand cmd = BuildCommandForTempSaleRow(saleflow, SaleBillType.SaleBill);
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 删除单条销售暂存数据
        /// </summary>
        /// <param name="saleflow"></param>
        /// <returns></returns>
        public int DeleteTempSaleRow(t_rm_saleflow saleflow)
        {
            // Rows are matched on six values rather than on a single key. Every row equal to
            // saleflow in flow_id, item_no, both prices, quantity and oper_id is removed, and a
            // row differing in any one of them is kept.
            StringBuilder sbr = new StringBuilder();
            // This deletes from the t_cav_saleflow table that InsertTempSaleRow fills.
            sbr.Append("delete from t_cav_saleflow where flow_id = @flow_id and item_no = @item_no and source_price = @source_price and sale_price = @sale_price and sale_qnty = @sale_qnty and oper_id = @oper_id");
            SQLiteCommand cmd = new SQLiteCommand(sbr.ToString(), dbPosSale);
            Dictionary<string, object> pms = new Dictionary<string, object>();
            pms.Add("@flow_id", saleflow.flow_id);
            pms.Add("@item_no", saleflow.item_no);
            pms.Add("@source_price", saleflow.source_price);
            pms.Add("@sale_price", saleflow.sale_price);
            pms.Add("@sale_qnty", saleflow.sale_qnty);
            pms.Add("@oper_id", saleflow.oper_id);
            foreach (string key in pms.Keys)
            {
                SQLiteParameter param = new SQLiteParameter(key, pms[key]);
                cmd.Parameters.Add(param);
            }
            // Returns the number of deleted rows. This is 0 when nothing matched and can exceed 1
            // when identical lines exist.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 保存销售暂存数据
        /// </summary>
        /// <param name="listSaleflow"></param>
        public void SaveTempSaleRow(List<t_rm_saleflow> listSaleflow)
        {
            // Any exception while building or saving is discarded and the method returns normally.
            // The caller gets no signal, and if the failure comes before SaveData, the file is not
            // written.
            try
            {
                // A null or empty list returns without calling SaveData.
                if (listSaleflow == null || listSaleflow.Count < 1)
                {
                    return;
                }
                // Each line becomes one row of cells in a fixed order that GetTempSaleRow reads
                // back by index. Cell 0 is flow_id, cell 35 is the ItemNameFormat result, cells 39
                // and 40 are the dates, and cells 41 onward hold the special-sale, maf_ and suit_
                // values, ending with add_price at 51. Adding, removing or reordering a cell
                // shifts every later index in the reader.
                StringBuilder saleBuilder = new StringBuilder();
                foreach (t_rm_saleflow saleflow in listSaleflow)
                {
                    saleBuilder.Append(Convert.ToInt32(saleflow.flow_id));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.flow_no).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.branch_no).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_no).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.source_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.sale_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.sale_qnty));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.sale_money));
                    saleBuilder.Append(cellFlag);
                    // sell_way is written as a single character and read back at cell 8 with
                    // SIString.TryChar.
                    saleBuilder.Append(Convert.ToChar(saleflow.sell_way));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.oper_id).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.sale_man).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.counter_no).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.shift_no).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.spec_flag).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.pref_amt));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.in_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.posid).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_name).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_flag).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.measure_type).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.combine_sta).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_subno).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_clsno).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_brand).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_status).ToString().Trim());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_stock).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.vip_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.allowDiscount).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.allowChgPrice).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.pro_flag).ToString());
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.dec_acc));
                    saleBuilder.Append(cellFlag);
                    // A null memo is written as an empty cell 31.
                    saleBuilder.Append(saleflow.memo == null ? "" : saleflow.memo);
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.card_id));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.card_no));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_subname));
                    saleBuilder.Append(cellFlag);
                    // Cell 35 holds the name produced by RetailGlobal.Bll.ItemNameFormat from
                    // item_no and item_name. The reader stores it in last_item_name, not in
                    // item_name.
                    saleBuilder.Append(RetailGlobal.Bll.ItemNameFormat(saleflow.item_no, saleflow.item_name));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.vip_acc));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.stock_type));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.item_barcode));
                    saleBuilder.Append(cellFlag);
                    // Dates pass through SIString.TryDateTime. GetTempSaleRow converts cells 39
                    // and 40 back only for stock_type P.
                    saleBuilder.Append(SIString.TryDateTime(saleflow.produce_date));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDateTime(saleflow.valid_date));
                    //以下是特例销售时的除出数据
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.spec_sheet_no.Trim()));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.before_spec_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.record_no));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.maf_price_memo));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.maf_add_price));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.suit_flag));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryStr(saleflow.suit_item_no));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryInt(saleflow.suit_no));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryInt(saleflow.suit_item_qty));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryInt(saleflow.parent_flowid));
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(SIString.TryDec(saleflow.add_price));
                    // Each row ends with a cellFlag followed by a rowFlag. Splitting a row on
                    // cellFlag therefore gives 53 cells, indexes 0 to 52, with the last one empty.
                    saleBuilder.Append(cellFlag);
                    saleBuilder.Append(rowFlag);
                }
                // Removing the final character drops the trailing rowFlag, so the text doesn't end
                // with an empty row. The last row still ends in cellFlag and splits into the same
                // 53 cells as the others.
                saleBuilder.Remove(saleBuilder.Length - 1, 1);
                // The text is UTF-8 encoded, and the reader decodes it with UTF-8 too.
                byte[] saleBuffer = Encoding.UTF8.GetBytes(saleBuilder.ToString());
                // GetTempSaleRow takes the same saleflowFileLock, so a read on that lock never
                // overlaps this write.
                lock (saleflowFileLock)
                {
                    SaveData(saleBuffer, saleflowFile);
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// 开始交易时删除付款集合的暂存数据
        /// </summary>
        public void DeletePayFlowTempData()
        {
            // The delete runs under payflowFileLock, so it can't overlap other code holding that
            // lock on payflowFile.
            lock (payflowFileLock)
            {
                DeleteData(payflowFile);
            }
        }

        /// <summary>
        /// 保存checkNoDTO暂存数
        /// </summary>
        /// <param name="checkNoDTO"></param>
        public void SaveTempCheckNoDTO(CheckNoDTO checkNoDTO)
        {
            try
            {
                // A null DTO writes nothing, and exceptions are discarded as in SaveTempSaleRow.
                if (checkNoDTO == null)
                {
                    return;
                }
                // Writes a single row of six cells in the order GetTempCheckNoDTO reads them:
                // sheet_no, branch_no, branch_name, oper_range, oper_range_name, check_cls. Only
                // branch_no, branch_name and oper_range are trimmed.
                StringBuilder saleBuilder = new StringBuilder();
                saleBuilder.Append(SIString.TryStr(checkNoDTO.sheet_no));
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(SIString.TryStr(checkNoDTO.branch_no).ToString().Trim());
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(SIString.TryStr(checkNoDTO.branch_name).ToString().Trim());
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(SIString.TryStr(checkNoDTO.oper_range).ToString().Trim());
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(SIString.TryStr(checkNoDTO.oper_range_name));
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(SIString.TryStr(checkNoDTO.check_cls));
                saleBuilder.Append(cellFlag);
                saleBuilder.Append(rowFlag);
                // Dropping the last character removes the rowFlag just appended. That leaves one
                // row ending in cellFlag, which splits into seven cells with the last one empty.
                saleBuilder.Remove(saleBuilder.Length - 1, 1);
                byte[] saleBuffer = Encoding.UTF8.GetBytes(saleBuilder.ToString());
                // GetTempCheckNoDTO takes the same checkNoDTOFileLock before reading this file.
                lock (checkNoDTOFileLock)
                {
                    SaveData(saleBuffer, checkNoDTOFile);
                }
            }
            catch (Exception ex)
            {
            }

        }

        /// <summary>
        /// 获取暂存数据集合
        /// </summary>
        /// <returns></returns>
        public List<t_rm_saleflow> GetTempSaleRow()
        {
            // The list is returned whatever happens. It is empty when ReadData gives null or a
            // short row is met, and it holds the rows already parsed when a later step throws,
            // because the catch discards the exception.
            List<t_rm_saleflow> listSaleflow = new List<t_rm_saleflow>();
            try
            {
                byte[] buffer = null;
                lock (saleflowFileLock)
                {
                    buffer = ReadData(saleflowFile);
                }
                // A null buffer from ReadData leaves the list empty.
                if (buffer != null)
                {
                    string str = Encoding.UTF8.GetString(buffer);
                    // Rows are split on rowFlag first, then each row is split on cellFlag.
                    string[] wzs = str.Split(rowFlag);
                    if (wzs.Length > 0)
                    {
                        string[] indexs = null;
                        foreach (string wz in wzs)
                        {
                            indexs = wz.Split(cellFlag);
                            // A row with fewer than 27 cells throws away every row parsed so far
                            // and stops the loop, so a single short row gives an empty result.
                            if (indexs.Length < 27)
                            {
                                listSaleflow = new List<t_rm_saleflow>();
                                break;
                            }
                            t_rm_saleflow saleflow = new EVMETOR.MODEL.t_rm_saleflow();
                            // Each cell is read by the fixed index it was written at in
                            // SaveTempSaleRow.
                            saleflow.flow_id = SIString.TryInt(indexs[0]);
                            saleflow.flow_no = SIString.TryStr(indexs[1]);
                            saleflow.branch_no = SIString.TryStr(indexs[2]);
                            saleflow.item_no = SIString.TryStr(indexs[3]);
                            saleflow.source_price = SIString.TryDec(indexs[4]);
                            saleflow.sale_price = SIString.TryDec(indexs[5]);
                            saleflow.sale_qnty = SIString.TryDec(indexs[6]);
                            saleflow.sale_money = SIString.TryDec(indexs[7]);
                            saleflow.sell_way = SIString.TryChar(indexs[8]);
                            saleflow.oper_id = SIString.TryStr(indexs[9]);
                            saleflow.sale_man = SIString.TryStr(indexs[10]);
                            saleflow.counter_no = SIString.TryStr(indexs[11]);
                            saleflow.shift_no = SIString.TryStr(indexs[12]);
                            saleflow.spec_flag = SIString.TryStr(indexs[13]);
                            saleflow.pref_amt = SIString.TryDec(indexs[14]);
                            saleflow.in_price = SIString.TryDec(indexs[15]);
                            saleflow.posid = SIString.TryStr(indexs[16]);
                            saleflow.item_name = SIString.TryStr(indexs[17]);
                            saleflow.item_flag = SIString.TryStr(indexs[18]);
                            saleflow.measure_type = SIString.TryStr(indexs[19]);
                            saleflow.combine_sta = SIString.TryStr(indexs[20]);
                            saleflow.item_subno = SIString.TryStr(indexs[21]);
                            saleflow.item_clsno = SIString.TryStr(indexs[22]);
                            saleflow.item_brand = SIString.TryStr(indexs[23]);
                            saleflow.item_status = SIString.TryStr(indexs[24]);
                            saleflow.item_stock = SIString.TryStr(indexs[25]);
                            saleflow.vip_price = SIString.TryDec(indexs[26]);
                            saleflow.allowDiscount = SIString.TryStr(indexs[27]);
                            saleflow.allowChgPrice = SIString.TryStr(indexs[28]);
                            saleflow.pro_flag = SIString.TryStr(indexs[29]);
                            saleflow.dec_acc = SIString.TryDec(indexs[30]);
                            saleflow.memo = SIString.TryStr(indexs[31]);
                            saleflow.card_id = SIString.TryStr(indexs[32]);
                            saleflow.card_no = SIString.TryStr(indexs[33]);
                            saleflow.item_subname = SIString.TryStr(indexs[34]);
                            // Cell 35, the formatted item name, goes into last_item_name.
                            saleflow.last_item_name = SIString.TryStr(indexs[35]);
                            saleflow.vip_acc = SIString.TryDec(indexs[36]);
                            saleflow.stock_type = SIString.TryStr(indexs[37]);
                            saleflow.item_barcode = SIString.TryStr(indexs[38]);
                            // Dates are restored only for stock_type P; for other types,
                            // produce_date and valid_date keep their defaults from the new
                            // t_rm_saleflow. Convert.ToDateTime throws on text it can't parse,
                            // which ends parsing through the catch.
                            if (saleflow.stock_type == "P")
                            {
                                saleflow.produce_date = Convert.ToDateTime(indexs[39]);
                                saleflow.valid_date = Convert.ToDateTime(indexs[40]);
                            }
                            saleflow.spec_sheet_no = SIString.TryStr(indexs[41]);
                            saleflow.before_spec_price = SIString.TryDec(indexs[42]);
                            // The maf_ cells 44 and 45 are read only when at least 46 cells exist,
                            // and the suit_ cells from 46 on are read only past the second length
                            // check. Rows written by SaveTempSaleRow have 53 cells and pass both
                            // checks.
                            if (indexs.Length >= 46)
                            {
                                saleflow.maf_price_memo = SIString.TryStr(indexs[44]);
                                saleflow.maf_add_price = SIString.TryDec(indexs[45]);
                            }
                            if (indexs.Length >= 51)
                            {
                                saleflow.suit_flag = SIString.TryStr(indexs[46]);
                                saleflow.suit_item_no = SIString.TryStr(indexs[47]);
                                saleflow.suit_no = SIString.TryInt(indexs[48]);
                                saleflow.suit_item_qty = SIString.TryDec(indexs[49]);
                                saleflow.parent_flowid = SIString.TryInt(indexs[50]);
                                saleflow.add_price = SIString.TryDec(indexs[51]);
                            }
                            listSaleflow.Add(saleflow);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // The caller gets a list and never null.
            return listSaleflow;
        }

        /// <summary>
        /// 获取checkNoDTO暂存数
        /// </summary>
        /// <returns></returns>
        public CheckNoDTO GetTempCheckNoDTO()
        {
            // The result is never null. With no file data, or when parsing fails before the first
            // row is reached, the caller gets an empty CheckNoDTO.
            CheckNoDTO checkNoDTO = new CheckNoDTO();
            try
            {
                byte[] buffer = null;
                lock (checkNoDTOFileLock)
                {
                    buffer = ReadData(checkNoDTOFile);
                }
                if (buffer != null)
                {
                    string str = Encoding.UTF8.GetString(buffer);
                    string[] wzs = str.Split(rowFlag);
                    if (wzs.Length > 0)
                    {
                        string[] indexs = null;
                        // Rows are split on rowFlag; the file written by SaveTempCheckNoDTO holds
                        // one row.
                        foreach (string wz in wzs)
                        {
                            indexs = wz.Split(cellFlag);
                            // Each row replaces the DTO, so with several rows only the last row's
                            // values are returned. A row with fewer than six cells throws while
                            // indexing, and the catch leaves that row's partly filled DTO as the
                            // result.
                            checkNoDTO = new CheckNoDTO();
                            checkNoDTO.sheet_no = SIString.TryStr(indexs[0]);
                            checkNoDTO.branch_no = SIString.TryStr(indexs[1]);
                            checkNoDTO.branch_name = SIString.TryStr(indexs[2]);
                            checkNoDTO.oper_range = SIString.TryStr(indexs[3]);
                            checkNoDTO.oper_range_name = SIString.TryStr(indexs[4]);
                            checkNoDTO.check_cls = SIString.TryStr(indexs[5]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
            return checkNoDTO;
        }

        /// <summary>
        /// 创建Command,保存临时数据使用
        /// </summary>
        /// <param name="payflow"></param>
        /// <returns></returns>
        private SQLiteCommand BuildCommandForTempPayRow(t_rm_payflow payflow)
        {
            // Both overloads share GetInsertTempPaySQL, which also names @upcert_flag and
            // @card_id. Both overloads add those two.
            string strSql = GetInsertTempPaySQL();
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            Dictionary<string, object> pms = new Dictionary<string, object>();
            // Every placeholder in GetInsertTempPaySQL is filled from the payflow property of the
            // same name, flow_no included.
            pms.Add("@flow_id", payflow.flow_id);
            pms.Add("@flow_no", payflow.flow_no);
            pms.Add("@sale_amount", payflow.sale_amount);
            pms.Add("@branch_no", payflow.branch_no);
            pms.Add("@pay_way", payflow.pay_way);
            pms.Add("@sell_way", payflow.sell_way.ToString());
            pms.Add("@card_no", payflow.card_no);
            pms.Add("@vip_no", payflow.vip_no);
            pms.Add("@coin_no", payflow.coin_no);
            pms.Add("@coin_rate", payflow.coin_rate);
            pms.Add("@pay_amount", payflow.pay_amount);
            pms.Add("@oper_date", payflow.oper_date);
            pms.Add("@oper_id", payflow.oper_id);
            pms.Add("@counter_no", payflow.counter_no);
            pms.Add("@sale_man", payflow.sale_man);
            pms.Add("@memo", payflow.memo);
            pms.Add("@other1", payflow.other1);
            pms.Add("@voucher_no", payflow.voucher_no);
            pms.Add("@shift_no", payflow.shift_no);
            pms.Add("@posid", payflow.posid);
            pms.Add("@pay_name", payflow.pay_name);
            pms.Add("@convert_amt", payflow.convert_amt);
            pms.Add("@chg_amt", payflow.chg_amt);
            pms.Add("@pay_card", payflow.pay_card);
            pms.Add("@upcert_flag", payflow.upcert_flag);
            pms.Add("@card_id", payflow.card_id);

            foreach (string key in pms.Keys)
            {
                SQLiteParameter param = new SQLiteParameter(key, pms[key]);
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        private SQLiteCommand BuildCommandForTempPayRow(t_rm_payflow payflow, string flowNo)
        {
            string strSql = GetInsertTempPaySQL();
            SQLiteCommand cmd = new SQLiteCommand(strSql, dbPosSale);
            Dictionary<string, object> pms = new Dictionary<string, object>();
            pms.Add("@flow_id", payflow.flow_id);
            pms.Add("@flow_no", flowNo);
            pms.Add("@sale_amount", payflow.sale_amount);
            pms.Add("@branch_no", payflow.branch_no);
            pms.Add("@pay_way", payflow.pay_way);
            pms.Add("@sell_way", payflow.sell_way.ToString());
            pms.Add("@card_no", payflow.card_no);
            pms.Add("@vip_no", payflow.vip_no);
            pms.Add("@coin_no", payflow.coin_no);
            pms.Add("@coin_rate", payflow.coin_rate);
            pms.Add("@pay_amount", payflow.pay_amount);
            pms.Add("@oper_date", payflow.oper_date);
            pms.Add("@oper_id", payflow.oper_id);
            pms.Add("@counter_no", payflow.counter_no);
            pms.Add("@sale_man", payflow.sale_man);
            pms.Add("@memo", payflow.memo);
            pms.Add("@other1", payflow.other1);
            pms.Add("@voucher_no", payflow.voucher_no);
            pms.Add("@shift_no", payflow.shift_no);
            pms.Add("@posid", payflow.posid);
            pms.Add("@pay_name", payflow.pay_name);
            pms.Add("@convert_amt", payflow.convert_amt);
            pms.Add("@chg_amt", payflow.chg_amt);
            pms.Add("@pay_card", payflow.pay_card);
            pms.Add("@upcert_flag", payflow.upcert_flag);//upcert_flag:退款银联付款渠道
            pms.Add("@card_id", payflow.card_id);
            foreach (string key in pms.Keys)
            {
                SQLiteParameter param = new SQLiteParameter(key, pms[key]);
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        /// <summary>
        /// 插入暂存数据语句
        /// </summary>
        /// <returns></returns>
        private string GetInsertTempPaySQL()
        {
            // Builds the INSERT into t_cav_payflow. @oper_id appears twice in VALUES, so a single
            // parameter fills both oper_id and cashier_no, and the stored cashier is always the
            // operator.
            StringBuilder sbr = new StringBuilder();
            sbr.Append("Insert into t_cav_payflow (flow_id,flow_no,sale_amount,branch_no,pay_way,sell_way,card_no,vip_no,coin_no,coin_rate,pay_amount,oper_date,");
            sbr.Append("oper_id,counter_no,sale_man,memo,voucher_no,shift_no,posid,pay_name,convert_amt,chg_amt,pay_card,upcert_flag,other1,card_id,cashier_no) ");
            sbr.Append(" values(@flow_id,@flow_no,@sale_amount,@branch_no,@pay_way,@sell_way,@card_no,@vip_no,@coin_no,@coin_rate,@pay_amount,@oper_date,");
            sbr.Append("@oper_id,@counter_no,@sale_man,@memo,@voucher_no,@shift_no,@posid,@pay_name,@convert_amt,@chg_amt,@pay_card,@upcert_flag,@other1,@card_id,@oper_id)");
            return sbr.ToString();
        }

        /// <summary>
        /// This uses the overload without flowNo, which keeps payflow.flow_no.
        /// </summary>
        public int InsertTempPayRow(t_rm_payflow payflow)
        {
            // The insert runs on dbPosSale and returns the affected-row count from
            // ExecuteNonQuery.
            SQLiteCommand cmd = BuildCommandForTempPayRow(payflow);
            return cmd.ExecuteNonQuery();
        }
    }
}
