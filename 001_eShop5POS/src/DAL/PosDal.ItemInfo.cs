/*
 * Reads product data for the point-of-sale from the local SQLite item database through dbPosItem,
 * mostly by turning a typed code into an item number and then loading that item's row from
 * t_bd_item_info. The two methods that build a sale line first resolve the code, falling back from
 * t_bd_item_info to an exact match in t_bd_item_barcode. They then read the master row and overlay
 * any non-null prices and sale flag from t_pc_branch_price for the branch. Many queries filter
 * items on the branch sale_flag, and ifnull makes a missing branch row count as '0'. Database
 * errors are rethrown as plain Exception objects carrying the original message, sometimes prefixed
 * by a localized text.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using eShop5POS.MODEL;

namespace eShop5POS.DAL
{
    public partial class PosDal : DalBase
    {

        /// <summary>
        /// 根据条码获取商品信息
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        public DataTable getItemInfoByBarcode(string barcode)
        {
            DataTable dt;
            string cmdText = string.Empty;
            try
            {
                // Matches with LIKE on the trimmed barcode without adding wildcards, so only a %
                // or _ supplied by the caller widens the match. An item passes only when its
                // sale_flag for RetailGlobal.BranchNo is '0' or '3', or when it has no branch
                // price row, since ifnull then yields '0'.
                cmdText = @"select b.item_no,b.item_name,b.sale_price from t_bd_item_barcode a inner join t_bd_item_info b on a.item_no=b.item_no
                where a.item_barcode like  @itemNo and ifnull((select sale_flag from t_pc_branch_price c where c.item_no=b.item_no and branch_no='" + RetailGlobal.BranchNo + @"'),'0') in('0','3')  ";

                dt= dbPosItem.GetData(cmdText, new SQLiteParameter("@itemNo",barcode.Trim()));
                return dt;
            }
            catch (Exception exp)
            {
                // Any failure, including a null barcode reaching Trim, reaches the caller as a
                // plain Exception that keeps only the message.
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// 是否有影响销售的商品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <param name="branchNo"></param>
        /// <returns></returns>
        public bool IsSaleflag(string itemNo, string branchNo)
        {
            string cmdText = string.Empty;
            try
            {
                cmdText = "select sale_flag from t_pc_branch_price where item_no=@itemNo and branch_no=@branchNo";
                object obj = dbPosItem.GetObjectSingle(cmdText, new SQLiteParameter("@itemNo", itemNo), new SQLiteParameter("@branchNo", branchNo));
                // A missing branch row or a NULL flag counts as 0. Example: with no
                // t_pc_branch_price row for the item and branch, ret is 0 and the method returns
                // true.
                int ret = (object.Equals(obj, null) || object.Equals(obj, DBNull.Value)) ? 0 : Convert.ToInt32(SIString.TryDec(obj));
                // Only flags 1 and 2 block the sale. Every other value, including 3, returns true;
                // for example, a flag of 2 returns false.
                if ((ret == 1) || (ret == 2))
                {
                    return false;
                }
                return true;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }           
        }

        /// <summary>
        /// 取商品信息
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="itemNo">商品编码（货号、条码、短码）</param>
        /// <returns></returns>
        public EVMETOR.MODEL.t_rm_saleflow GetItemInfoSale(string branchNo, string itemNo, decimal saleQnty,bool bFullName, string vipPriceType,bool blJudgle)
        {
            // Stays null until the item is fully read, so every early return hands the caller null
            // rather than a half-filled record.
            EVMETOR.MODEL.t_rm_saleflow ret = null;
            string strCmdText = null;
            string strItemSubNo;
            string strItemName;
            string strItemSubName;
            string strItemClsNo;
            string strUnitNo;
            string strItemSize;
            decimal dcInPrice;
            decimal dcSalePrice;
            decimal dcVipPrice;
            decimal dcVipPrice2;
            decimal dcVipPrice3;
            decimal dcVipPrice4;
            decimal dcVipPrice5;
            string strItemBrand;
            string strCombineSta;
            string strMeasuerType;
            string strItemStatus;
            string strItemSaleFlag;
            string strItemStock;
            string strAllowDiscount;
            string strAllowChgPrice;
            string strBranchSale = string.Empty;
            string strItemSNFlag;
            string strIsGive; //是否赠品
            string strStockType;
            string strEnTax;
            string strMEMO;
            string cm_flag;
            decimal i_purchase_spec;
            object obj = null;

            // Upper-casing happens before any lookup, so the item_no check, the barcode check and
            // the returned item_no all use the upper-cased code.
            itemNo = itemNo.ToUpper();//小写字母问题

            try
            {
                #region -----2016年11月14日 优化----
                // Only when blJudgle is true is the input checked first as an item number and then
                // as a barcode. When it is false, itemNo is used as an item number as given, and
                // an unknown code simply fails the main query below.
                if (blJudgle)
                {
                    strCmdText = "select a.item_no from t_bd_item_info a where a.item_no = @itemNo";
                    if (!ItemNoExists(strCmdText, itemNo.Trim()))
                    {

                        // Reached when the code is not an item number. An exact barcode match
                        // replaces itemNo with the owning item number; no match returns null.
                        strCmdText = "select a.item_no from t_bd_item_barcode a where a.item_barcode= @itemNo";
                        obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@itemNo", itemNo.Trim()));

                        if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                        {
                            return ret;
                        }

                        itemNo = obj.ToString().ToUpper().Trim();
                    }
                }
                #endregion

                // Unlike GetItemInfo, this query also accepts branch sale_flag '1', so it can load
                // an item that GetItemInfo rejects; a missing branch row again counts as '0'. It
                // also reads valid_days, memo and purchase_spec, which GetItemInfo does not.
                strCmdText = @"select 
a.item_subno
,a.item_name as name
,a.item_subname
,a.item_clsno
,a.unit_no
,a.item_size 
,a.price
,a.sale_price
,a.vip_price
,a.vip_price2
,a.vip_price3
,a.vip_price4
,a.vip_price5
,a.measure_flag
,a.item_brand
,a.combine_sta
,a.status
,a.sale_flag
,a.item_stock
,a.en_dis
,a.change_price
,a.base_sn_flag
,a.en_gift
,a.stock_type
,a.valid_days
,a.memo
,a.purchase_spec
,a.cm_flag
,a.item_englishname
from t_bd_item_info a 
where a.item_no = @itemNo and ifnull((select b.sale_flag from t_pc_branch_price b where b.item_no=a.item_no and b.branch_no=@branch_no),'0') in('0','1','2','3')";

                strCmdText = GetDataGrant(strCmdText,"");
                //读取商品信息
                SQLiteDataReader dr = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@itemNo", itemNo.Trim()), new SQLiteParameter("@branch_no", branchNo.Trim()));
                // No row means either that the item number is unknown or that its branch flag
                // falls outside the accepted set. The reader is closed before null is returned.
                if (!dr.Read())
                {
                    dr.Close();
                    return ret;
                }
                // Text columns are trimmed; measure_flag and base_sn_flag below are kept as read.
                strItemSubNo = dr["item_subno"].ToString().Trim();
                strItemName = dr["name"].ToString().Trim();
                string strItemEnglishName = dr["item_englishname"].ToString().Trim();

                strItemSubName = dr["item_subname"].ToString().Trim();
                strItemClsNo = dr["item_clsno"].ToString().Trim();
                strUnitNo = dr["unit_no"].ToString().Trim();
                strItemSize = dr["item_size"].ToString().Trim();
                strStockType = dr["stock_type"].ToString().Trim();
                // These master prices are only defaults; the branch price query below may replace
                // each of them.
                dcInPrice = SIString.TryDec(dr["price"]);
                dcSalePrice = SIString.TryDec(dr["sale_price"]);
                dcVipPrice = SIString.TryDec(dr["vip_price"]);
                dcVipPrice2 = SIString.TryDec(dr["vip_price2"]);
                dcVipPrice3 = SIString.TryDec(dr["vip_price3"]);
                dcVipPrice4 = SIString.TryDec(dr["vip_price4"]);
                dcVipPrice5 = SIString.TryDec(dr["vip_price5"]);
                strItemBrand = dr["item_brand"].ToString().Trim();
                strCombineSta = dr["combine_sta"].ToString().Trim();
                strIsGive = dr["en_gift"].ToString().Trim();
                // A NULL measure_flag becomes "0".
                object objMeasureFlag = dr["measure_flag"];
                if ((objMeasureFlag == null) || (objMeasureFlag == DBNull.Value))
                {
                    strMeasuerType = "0";
                }
                else
                {
                    strMeasuerType = dr["measure_flag"].ToString();
                }
                strItemStatus = dr["status"].ToString().Trim();
                strItemSaleFlag = dr["sale_flag"].ToString().Trim();
                strItemStock = dr["item_stock"].ToString().Trim();
                // valid_days is held in strEnTax as text and turned into a decimal only when the
                // result is filled.
                strEnTax = dr["valid_days"].ToString().Trim();
                strAllowDiscount = dr["en_dis"].ToString().Trim();
                strAllowChgPrice = dr["change_price"].ToString().Trim();
                strMEMO= dr["memo"].ToString().Trim();
                cm_flag = SIString.TryStr(dr["cm_flag"]);
                // purchase_spec is read with 1 passed as the extra argument to SIString.TryDec.
                i_purchase_spec = SIString.TryDec(dr["purchase_spec"],1);
                // A NULL base_sn_flag becomes "0", as measure_flag does.
                if ((dr["base_sn_flag"] == null) || (dr["base_sn_flag"] == DBNull.Value))
                {
                    strItemSNFlag = "0";
                }
                else
                {
                    strItemSNFlag = dr["base_sn_flag"].ToString();
                }
                // This reader is not in a using block, so it must be closed here, before the
                // branch price query opens another reader.
                dr.Close();

                //读取门店价格
                strCmdText = @"select a.price,a.sale_price,a.vip_price,a.vip_price2,a.vip_price3,a.vip_price4,a.vip_price5,a.sale_flag from t_pc_branch_price a where a.branch_no = @branchNo and a.item_no = @itemNo";
                // Branch prices override master prices column by column: only non-null branch
                // values replace what was read from t_bd_item_info. Example: master sale_price 10
                // and vip_price 9, with a branch row holding sale_price 8 and a NULL vip_price,
                // give sale_price 8 and vip_price 9. With no branch row, all master values stand.
                using (SQLiteDataReader drPrice = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@branchNo", branchNo.Trim()), new SQLiteParameter("@itemNo", itemNo.Trim())))
                {
                    if (drPrice.HasRows && drPrice.Read())
                    {
                        if ((drPrice["price"] != null) && (drPrice["price"] != DBNull.Value))
                        {
                            dcInPrice = SIString.TryDec(drPrice["price"]);
                        }
                        if ((drPrice["sale_price"] != null) && (drPrice["sale_price"] != DBNull.Value))
                        {
                            dcSalePrice = SIString.TryDec(drPrice["sale_price"]);
                        }
                        if ((drPrice["vip_price"] != null) && (drPrice["vip_price"] != DBNull.Value))
                        {
                            dcVipPrice = SIString.TryDec(drPrice["vip_price"]);
                        }
                        if ((drPrice["vip_price2"] != null) && (drPrice["vip_price2"] != DBNull.Value))
                        {
                            dcVipPrice2 = SIString.TryDec(drPrice["vip_price2"]);
                        }
                        if ((drPrice["vip_price3"] != null) && (drPrice["vip_price3"] != DBNull.Value))
                        {
                            dcVipPrice3 = SIString.TryDec(drPrice["vip_price3"]);
                        }
                        if ((drPrice["vip_price4"] != null) && (drPrice["vip_price4"] != DBNull.Value))
                        {
                            dcVipPrice4 = SIString.TryDec(drPrice["vip_price4"]);
                        }
                        if ((drPrice["vip_price5"] != null) && (drPrice["vip_price5"] != DBNull.Value))
                        {
                            dcVipPrice5 = SIString.TryDec(drPrice["vip_price5"]);
                        }
                        // When present, the branch sale_flag also replaces the master sale_flag
                        // that goes into item_saleflag.
                        if ((drPrice["sale_flag"] != null) && (drPrice["sale_flag"] != DBNull.Value))
                        {
                            strItemSaleFlag = drPrice["sale_flag"].ToString();
                        }
                    }
                    drPrice.Close();
                }
                ret = new EVMETOR.MODEL.t_rm_saleflow();
                // tablevip_price1 is set before the fallback below, so it keeps the stored VIP
                // price even when that price is zero or negative.
                ret.tablevip_price1 = dcVipPrice;
                // Only vip_price falls back to the sale price when it is zero or less; vip_price2
                // to vip_price5 pass through as read. Example: sale price 12.50 and VIP price 0
                // give vip_price 12.50.
                if (dcVipPrice <= 0)
                {
                    dcVipPrice = dcSalePrice;
                }

                ret.item_no = itemNo;
                // saleQnty is copied into the result unchanged; no query uses it.
                ret.sale_qnty = saleQnty;
                // The number of decimals is the digit at the second character of
                // RetailGlobal.PosSalePrcPointF. That character must exist and be numeric, or the
                // exception goes to the catch below. Example: if it is '2', 12.345 becomes 12.34
                // under Math.Round's default round-half-to-even. source_price and sale_price start
                // equal, while in_price and the VIP prices stay unrounded.
                ret.source_price = Math.Round(dcSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                ret.sale_price = Math.Round(dcSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                ret.vip_price = dcVipPrice;
                ret.vip_price2 = dcVipPrice2;
                ret.vip_price3 = dcVipPrice3;
                ret.vip_price4 = dcVipPrice4;
                ret.vip_price5 = dcVipPrice5;
                ret.item_name = strItemName;
                ret.item_englishname = strItemEnglishName;
                ret.item_subno = strItemSubNo;
                ret.item_subname = strItemSubName;
                ret.in_price = dcInPrice;
                ret.item_brand = strItemBrand;
                ret.item_clsno = strItemClsNo;
                ret.unit_no = strUnitNo;
                ret.item_size = strItemSize;
                ret.combine_sta = strCombineSta;
                ret.measure_type = strMeasuerType;
                ret.item_status = strItemStatus;
                ret.item_saleflag = strItemSaleFlag;
                ret.item_stock = strItemStock;
                ret.allowDiscount = strAllowDiscount;
                ret.allowChgPrice = strAllowChgPrice;
                // branch_sale is always empty here, because strBranchSale is never reassigned
                // after its initial value.
                ret.branch_sale = strBranchSale;
                ret.Item_Sn_Flag = strItemSNFlag;
                ret.IsGive = strIsGive;
                // cm_flag is true only for the exact text "1"; empty or any other text gives
                // false.
                ret.cm_flag = (cm_flag == "1");
                ret.stock_type = strStockType;
                ret.valid_days = SIString.TryDec(strEnTax);//保质期
                // The memo is cut to at most 40 bytes by GetStringByLength, not 40 characters.
                ret.memo = GetStringByLength(strMEMO, 40);//备注
                ret.purchase_spec = i_purchase_spec;
            }
            catch (SQLiteException exp)
            {
                // Both handlers put the localized text for key "#0025" and a line break before the
                // original message. Callers therefore see one exception type for SQLite and for
                // other failures.
                throw new Exception(Language.GetString("#0025") + "\r\n" + exp.Message);
            }
            catch (Exception exp)
            {
                throw new Exception(Language.GetString("#0025") + "\r\n" + exp.Message);
            }
            return ret;
        }

        /// <summary>
        /// 根据字节长度截取字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        private string GetStringByLength(string str, int len)
        {
            // Null and empty input both return an empty string.
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }
            // Length is measured in bytes of Encoding.Default, not in characters, so under a
            // multi-byte encoding a string shorter than len characters can still be cut. Example:
            // with len 40, a 3-byte ASCII string comes back unchanged, and a 50-byte string keeps
            // its first 40 bytes, decoded back to text.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(str);
            if (bytes.Length <= len)
            {
                return str;
            }
            return System.Text.Encoding.Default.GetString(bytes, 0, len);
        }


        /// <summary>
        /// 根据输入信息查询得到商品编号集合，前台用以判断条码 条码唯一
        /// </summary>
        /// <param name="itemNo">列别码\货号\条码</param>
        /// <param name="blQueryItem">blQueryItem </param>
        /// <returns></returns>
        public DataTable GetItemsDTByInput(string itemNo, bool blQueryItem)
        {
            // Upper-casing lets lowercase input match upper-case item numbers and barcodes under
            // the = comparisons.
            itemNo = itemNo.ToUpper();//小写字母问题
            // Each row gets a flag that ranks how the input matched: 0 for an exact item_no, 1 for
            // an exact barcode, 2 for a match on item_subno only. The LEFT JOIN keeps items that
            // have no barcode. DISTINCT removes repeats that arise when several barcode rows of
            // one item give the same item_no, item_subno and flag.
            string cmdText = "SELECT distinct ifnull(a.item_no, b.item_no) as item_no, a.item_subno,\r\n                                   (CASE WHEN a.item_no = @itemNo THEN 0 WHEN item_barcode = @itemNo THEN 1 ELSE 2 END) as flag\r\n                            FROM t_bd_item_info a \r\n                            LEFT JOIN t_bd_item_barcode b ON a.item_no = b.item_no\r\n                            WHERE a.item_no = @itemNo OR item_barcode = @itemNo OR item_subno LIKE @itemNolike ";
            cmdText = GetDataGrant(cmdText,"");
            // The ORDER BY is added only after GetDataGrant returns, so it follows whatever text
            // GetDataGrant produces. It puts item-number matches first, then barcode matches, then
            // sub-number matches.
            cmdText += " ORDER BY (CASE WHEN a.item_no = @itemNo THEN 0 WHEN item_barcode = @itemNo THEN 1 ELSE 2 END) ";
            // When blQueryItem is true, the sub-number pattern is the bare input, so LIKE acts as
            // an equality test unless the input holds % or _. When it is false, the input is
            // wrapped in % for a contains match. Example: input "12" with blQueryItem false
            // matches item_subno "0123".
            return dbPosItem.GetData(cmdText, new SQLiteParameter("@itemNo", itemNo.Trim()), new SQLiteParameter("@itemNolike", blQueryItem?itemNo.Trim():('%' + itemNo.Trim() + '%')));
        }

        /// <summary>
        /// Lists t_im_barcode_stock rows for one item and branch whose item_barcode starts with
        /// itemBarCode. The join to t_bd_item_info keeps only items present in the item table, and
        /// date() cuts valid_date and produce_date to their date part. Example: itemBarCode "690"
        /// matches "6901234". Unlike most lookups here, the inputs are neither trimmed nor
        /// upper-cased.
        /// </summary>
        public DataTable GetItemBarCodeInfo(string itemNo,string itemBarCode,string branchNo)
        {
            string cmdText = "select m.item_no,branch_no,item_barcode,stock_qty,date(valid_date) as valid_date, date(produce_date) as produce_date from t_im_barcode_stock " + " m join t_bd_item_info b on m.item_no = b.item_no "
                + " where m.item_no=@itemNo and branch_no=@branchNo and item_barcode like @itemBarCode";
            return dbPosItem.GetData(cmdText, new SQLiteParameter("@itemNo", itemNo), new SQLiteParameter("@branchNo", branchNo), new SQLiteParameter("@itemBarCode", itemBarCode + "%"));
        }


        /// <summary>
        /// 根据商品编码判断是否是计重商品
        /// </summary>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public bool isPCItem(string itemNo)
        {
            string cmdText = "select stock_type from t_bd_item_info where item_no = @itemNo ";
            DataTable dt = dbPosItem.GetData(cmdText, new SQLiteParameter("@itemNo", itemNo));
            // Only the first row's stock_type is checked, against "P" without regard to case. A
            // null table or no row returns false.
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0][0].ToString().ToUpper() == "P")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取商品信息
        /// </summary>
        /// <param name="branchNo">门店号</param>
        /// <param name="itemNo">商品编码（货号、条码、短码）</param>
        /// <returns></returns>
        public EVMETOR.MODEL.t_rm_saleflow GetItemInfo(string branchNo, string itemNo, decimal saleQnty, bool bFullName, string vipPriceType)
        {
            // Follows the same steps as GetItemInfoSale with three differences: barcode resolution
            // always runs, branch sale_flag '1' is rejected, and valid_days, memo, purchase_spec
            // and tablevip_price1 are not filled.
            EVMETOR.MODEL.t_rm_saleflow ret = null;
            string strCmdText = null;
            string strItemSubNo;
            string strItemName;
            string strItemSubName;
            string strItemClsNo;
            string strUnitNo;
            string strItemSize;
            decimal dcInPrice;
            decimal dcSalePrice;
            decimal dcVipPrice;
            decimal dcVipPrice2;
            decimal dcVipPrice3;
            decimal dcVipPrice4;
            decimal dcVipPrice5;
            string strItemBrand;
            string strCombineSta;
            string strMeasuerType;
            string strItemStatus;
            string strItemSaleFlag;
            string strItemStock;
            string strAllowDiscount;
            string strAllowChgPrice;
            string strBranchSale = string.Empty;
            string strItemSNFlag;
            string strIsGive; //是否赠品
            string strStockType;
            object obj = null;
            string cm_flag = string.Empty;

            itemNo = itemNo.ToUpper();//小写字母问题
            try
            {
                #region ---2016年11月14日 优化---
                // The input is first tried as an item number. Only if ItemNoExists reports no
                // match is it looked up as an exact barcode, and the owning item number then
                // replaces itemNo; a code that is neither returns null.
                strCmdText = "select item_no from t_bd_item_info where item_no = @itemNo";
                if (!ItemNoExists(strCmdText, itemNo.Trim()))
                {
                    strCmdText = "select item_no from t_bd_item_barcode where item_barcode = @itemNo";
                    obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@itemNo", itemNo.Trim()));
                    if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                    {
                        return ret;
                    }
                    itemNo = obj.ToString().ToUpper().Trim();
                }
                #endregion

                // Items pass when their branch sale_flag is '0', '2' or '3', or when they have no
                // branch price row; a flag of '1' excludes them here.
                strCmdText = "select item_subno,item_name as name,item_subname,item_clsno,unit_no, item_size "
                    + ",price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,measure_flag,item_brand,combine_sta,status,sale_flag,item_stock"
                    + ",en_dis,change_price,base_sn_flag,en_gift,stock_type,item_englishname,cm_flag "
                    + " from t_bd_item_info a where a.item_no = @itemNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=a.item_no and branch_no=@branch_no),'0') in('0','2','3') ";

                strCmdText = GetDataGrant(strCmdText,"");
                SQLiteDataReader dr = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@itemNo", itemNo.Trim()), new SQLiteParameter("@branch_no", branchNo.Trim()));
                // No row means the item number is unknown or its branch flag is not accepted; the
                // reader is closed and null is returned.
                if (!dr.Read())
                {
                    dr.Close();
                    return ret;
                }
                strItemSubNo = dr["item_subno"].ToString().Trim();
                strItemName = dr["name"].ToString().Trim();
                string strItemEnglishName = dr["item_englishname"].ToString().Trim();
                strItemSubName = dr["item_subname"].ToString().Trim();
                strItemClsNo = dr["item_clsno"].ToString().Trim();
                strUnitNo = dr["unit_no"].ToString().Trim();
                strItemSize = dr["item_size"].ToString().Trim();
                dcInPrice = SIString.TryDec(dr["price"]);
                dcSalePrice = SIString.TryDec(dr["sale_price"]);
                dcVipPrice = SIString.TryDec(dr["vip_price"]);
                dcVipPrice2 = SIString.TryDec(dr["vip_price2"]);
                dcVipPrice3 = SIString.TryDec(dr["vip_price3"]);
                dcVipPrice4 = SIString.TryDec(dr["vip_price4"]);
                dcVipPrice5 = SIString.TryDec(dr["vip_price5"]);
                strItemBrand = dr["item_brand"].ToString().Trim();
                strCombineSta = dr["combine_sta"].ToString().Trim();
                strIsGive = dr["en_gift"].ToString().Trim();
                object objMeasureFlag = dr["measure_flag"];
                if ((objMeasureFlag == null) || (objMeasureFlag == DBNull.Value))
                {
                    strMeasuerType = "0";
                }
                else
                {
                    strMeasuerType = dr["measure_flag"].ToString();
                }
                strItemStatus = dr["status"].ToString().Trim();
                strItemSaleFlag = dr["sale_flag"].ToString().Trim();
                strItemStock = dr["item_stock"].ToString().Trim();
                strAllowDiscount = dr["en_dis"].ToString().Trim();
                strAllowChgPrice = dr["change_price"].ToString().Trim();
                strStockType = dr["stock_type"].ToString().Trim();
                if ((dr["base_sn_flag"] == null) || (dr["base_sn_flag"] == DBNull.Value))
                {
                    strItemSNFlag = "0";
                }
                else
                {
                    strItemSNFlag = dr["base_sn_flag"].ToString();
                }
                // A NULL cm_flag becomes "0". Otherwise it is read through SIString.TryStr with
                // "0" as the extra argument, and only "1" later sets the result's cm_flag to true.
                if ((dr["cm_flag"] == null) || (dr["cm_flag"] == DBNull.Value))
                {
                    cm_flag = "0";
                }
                else
				{ 
                    cm_flag = SIString.TryStr(dr["cm_flag"], "0");
                }
                // This reader is not wrapped in a using block, so it is closed here before the
                // branch price reader is opened.
                dr.Close();

                //取商品门店信息
                strCmdText = "select price,sale_price,vip_price,vip_price2,vip_price3,vip_price4,vip_price5,sale_flag from t_pc_branch_price where branch_no = @branchNo and item_no = @itemNo";

                // As in GetItemInfoSale, each non-null branch column replaces the master value,
                // and a missing branch row leaves all master values in place.
                using (SQLiteDataReader drPrice = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@branchNo", branchNo.Trim()), new SQLiteParameter("@itemNo", itemNo.Trim())))
                {
                    if (drPrice.HasRows && drPrice.Read())
                    {
                        if ((drPrice["price"] != null) && (drPrice["price"] != DBNull.Value))
                        {
                            dcInPrice = SIString.TryDec(drPrice["price"]);
                        }
                        if ((drPrice["sale_price"] != null) && (drPrice["sale_price"] != DBNull.Value))
                        {
                            dcSalePrice = SIString.TryDec(drPrice["sale_price"]);
                        }
                        if ((drPrice["vip_price"] != null) && (drPrice["vip_price"] != DBNull.Value))
                        {
                            dcVipPrice = SIString.TryDec(drPrice["vip_price"]);
                        }
                        if ((drPrice["vip_price2"] != null) && (drPrice["vip_price2"] != DBNull.Value))
                        {
                            dcVipPrice2 = SIString.TryDec(drPrice["vip_price2"]);
                        }
                        if ((drPrice["vip_price3"] != null) && (drPrice["vip_price3"] != DBNull.Value))
                        {
                            dcVipPrice3 = SIString.TryDec(drPrice["vip_price3"]);
                        }
                        if ((drPrice["vip_price4"] != null) && (drPrice["vip_price4"] != DBNull.Value))
                        {
                            dcVipPrice4 = SIString.TryDec(drPrice["vip_price4"]);
                        }
                        if ((drPrice["vip_price5"] != null) && (drPrice["vip_price5"] != DBNull.Value))
                        {
                            dcVipPrice5 = SIString.TryDec(drPrice["vip_price5"]);
                        }
                        if ((drPrice["sale_flag"] != null) && (drPrice["sale_flag"] != DBNull.Value))
                        {
                            strItemSaleFlag = drPrice["sale_flag"].ToString();
                        }
                    }
                    drPrice.Close();
                }

                // The fallback runs before the result is built. Example: VIP price -1 and sale
                // price 5 store vip_price 5. A VIP price stays at zero or below only when the sale
                // price is also at zero or below.
                if (dcVipPrice <= 0)
                {
                    dcVipPrice = dcSalePrice;
                }

                ret = new EVMETOR.MODEL.t_rm_saleflow();
                ret.item_no = itemNo;
                ret.sale_qnty = saleQnty;
                // Uses the same rounding as GetItemInfoSale: the number of decimals comes from the
                // second character of RetailGlobal.PosSalePrcPointF.
                ret.source_price = Math.Round(dcSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                ret.sale_price = Math.Round(dcSalePrice, Convert.ToInt32(RetailGlobal.PosSalePrcPointF.Substring(1, 1)));
                ret.vip_price = dcVipPrice;
                ret.vip_price2 = dcVipPrice2;
                ret.vip_price3 = dcVipPrice3;
                ret.vip_price4 = dcVipPrice4;
                ret.vip_price5 = dcVipPrice5;
                ret.item_name = strItemName;
                ret.item_subno = strItemSubNo;
                ret.item_subname = strItemSubName;
                ret.item_englishname = strItemEnglishName;
                ret.in_price = dcInPrice;
                ret.item_brand = strItemBrand;
                ret.item_clsno = strItemClsNo;
                ret.unit_no = strUnitNo;
                ret.item_size = strItemSize;
                ret.combine_sta = strCombineSta;
                ret.measure_type = strMeasuerType;
                ret.item_status = strItemStatus;
                ret.item_saleflag = strItemSaleFlag;
                ret.item_stock = strItemStock;
                ret.allowDiscount = strAllowDiscount;
                ret.allowChgPrice = strAllowChgPrice;
                ret.branch_sale = strBranchSale;
                ret.Item_Sn_Flag = strItemSNFlag;
                ret.IsGive = strIsGive;
                ret.stock_type = strStockType;
                ret.cm_flag = (cm_flag == "1");
            }
            catch (SQLiteException exp)
            {
                // Uses Environment.NewLine, where GetItemInfoSale writes "\r\n", between the
                // localized text and the original message.
                throw new Exception(Language.GetString("#0025") + Environment.NewLine + exp.Message);
            }
            catch (Exception exp)
            {
                throw new Exception(Language.GetString("#0025") + Environment.NewLine + exp.Message);
            }
            return ret;
        }

        /// <summary>
        /// 取得计数商品满足条件的总数量
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public int GetItemSubNoCount(string itemSubNo)
        {
            int ret = 0;
            // Counts every item with this exact sub number and applies no branch sale_flag filter.
            // The count can therefore include items that GetItemInfoFromSubNo and
            // GetItemNoFromSubNo leave out.
            string strCmdText = "select count(1) from t_bd_item_info where item_subno = @subNo";
            strCmdText = GetDataGrant(strCmdText,"");
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@subNo", itemSubNo));
                // A NULL or missing result counts as 0.
                if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                {
                    ret = 0;
                }
                else
                {
                    ret = Convert.ToInt32(obj);
                }
            }
            catch (SQLiteException exp)
            {
                // Only SQLiteException is rewrapped here; other exceptions propagate unchanged.
                throw new Exception(exp.Message);
            }
            return ret;
        }

        /// <summary>
        /// 取得分类商品表的一条记录
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public DataTable GetItemInfoFromSubNo(string itemSubNo)
        {
            DataTable ret;
            // Returns the item numbers with exactly this sub number whose sale_flag for
            // RetailGlobal.BranchNo is '0' or '3', or which have no branch price row.
            string strCmdText = "select item_no from t_bd_item_info where item_subno = @subNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            strCmdText = GetDataGrant(strCmdText,"");
            try
            {
                strCmdText = GetDataGrant(strCmdText,"");
                ret = dbPosItem.GetData(strCmdText, new SQLiteParameter("@subNo", itemSubNo));
                return ret;
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// 获取商品编码从分类编码
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public string GetItemNoFromSubNo(string itemSubNo)
        {
            string ret = "";
            // Applies the same filter as GetItemInfoFromSubNo but returns only the single value
            // from GetObjectSingle. Use GetItemInfoFromSubNo when all matching item numbers are
            // needed.
            string strCmdText = "select item_no from t_bd_item_info where item_subno = @subNo and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')";
            strCmdText = GetDataGrant(strCmdText,"");
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@subNo", itemSubNo));
                // No match, or a NULL item_no, returns an empty string rather than null.
                if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
                {
                    ret = "";
                }
                else
                {
                    ret = obj.ToString().Trim();
                }
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);
            }
            return ret;
        }

        /// <summary>
        /// 取得分类商品表满足条件的数据集合
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public List<t_bd_item_info> GetSelectItems(string itemSubNo)
        {
            List<t_bd_item_info> ret = new List<t_bd_item_info>();
            t_bd_item_info item = null;
            // Matches item_subno as a substring, because the parameter below is wrapped in % on
            // both sides; results are sorted by item_no and use the same branch flag filter ('0',
            // '3' or no row).
            string strCmdText = "select item_no,item_name,sale_price from t_bd_item_info where item_subno like @subNo  and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3') order by item_no asc ";
            try
            {
                // Example: "12" becomes "%12%" and matches sub numbers "120" and "912".
                SQLiteDataReader dr = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@subNo", "%" + itemSubNo + "%"));
                while (dr.Read())
                {
                    item = new t_bd_item_info();
                    item.item_no = dr["item_no"].ToString().Trim();
                    item.item_name = dr["item_name"].ToString().Trim();
                    item.sale_price = SIString.TryDec(dr["sale_price"]);
                    ret.Add(item);
                }
                dr.Close();
                return ret;
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);
            }
        }


        /// <summary>
        /// 取得分类商品表满足条件的数据集合
        /// </summary>
        /// <param name="itemSubNo"></param>
        /// <returns></returns>
        public List<t_bd_item_info> GetSelectItemsByitemSubNo(string itemSubNo)
        {
            List<t_bd_item_info> ret = new List<t_bd_item_info>();
            t_bd_item_info item = null;
            // Same as GetSelectItems but with an exact item_subno match, so "12" matches only
            // "12".
            string strCmdText = "select item_no,item_name,sale_price from t_bd_item_info where item_subno = @subNo  and ifnull((select sale_flag from t_pc_branch_price b where b.item_no=t_bd_item_info.item_no and branch_no='" + RetailGlobal.BranchNo + "'),'0') in('0','3')  order by item_no asc ";
            try
            {
                SQLiteDataReader dr = dbPosItem.QueryReader(strCmdText, new SQLiteParameter("@subNo", itemSubNo));
                while (dr.Read())
                {
                    item = new t_bd_item_info();
                    item.item_no = dr["item_no"].ToString().Trim();
                    item.item_name = dr["item_name"].ToString().Trim();
                    item.sale_price = SIString.TryDec(dr["sale_price"]);
                    ret.Add(item);
                }
                dr.Close();
                return ret;
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);
            }
        }

        /// <summary>
        /// 获取商品的最低零售价
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public decimal GetItemMinSalePrice(string branchNo, string itemNo)
        {
            decimal ret = 0;
            // Reads sale_min_price from the item master, looked up by item number.
            string strCmdText = "select sale_min_price from t_bd_item_info where item_no = @itemNo";
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@itemNo", itemNo));
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);							
            }
            // A missing item or a NULL minimum price both give 0, so the caller cannot tell an
            // absent minimum from a zero one.
            if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
            {
                ret = 0;
            }
            else
            {
                ret = SIString.TryDec(obj);
            }
            return ret;
		}

        /// <summary>
        /// 取得柜台号
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="itemNo"></param>
        /// <returns></returns>
        public string GetItemCounterNo(string branchNo, string itemNo)
        {
            string strCmdText = "select item_counter from t_bd_item_info where item_no = @itemNo";          
            object obj = null;
            try
            {
                obj = dbPosItem.GetObjectSingle(strCmdText, new SQLiteParameter("@itemNo", itemNo));               
            }
            catch (SQLiteException exp)
            {
                throw new Exception(exp.Message);
            }
            // A missing item or a NULL item_counter gives an empty string; any other value is
            // returned trimmed.
            if (object.Equals(obj, null) || object.Equals(obj, DBNull.Value))
            {
                return "";
            }
            else
            {
                return obj.ToString().Trim();
            }
        }
    }
}
