using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.MODEL;

namespace eShop5POS.BLL
{
    public partial class PosBll
    {
        /// <summary>
        /// 寄存(集采)原单在本机的商品行，供退货选择；flow_id 从 1 重排
        /// </summary>
        public List<t_rm_saleflow_jc> GetJCData(string flowNo)
        {
            List<t_rm_saleflow_jc> list = new List<t_rm_saleflow_jc>();
            int id = 0;
            foreach (DataRow dr in _dal.GetJCData(flowNo).Rows)
            {
                t_rm_saleflow_jc sa = new t_rm_saleflow_jc();
                sa.flow_id = ++id;
                sa.flow_no = dr["flow_no"].TryStr().Trim();
                sa.branch_no = dr["branch_no"].TryStr().Trim();
                sa.item_no = dr["item_no"].TryStr().Trim();
                sa.item_name = _dal.GetItemName(sa.item_no);
                sa.sale_qnty = SIString.TryDec(dr["sale_qnty"]);
                sa.source_qnty = SIString.TryDec(dr["save_qnty"]);
                sa.BarcodeQty = sa.sale_qnty;
                sa.sale_price = SIString.TryDec(dr["sale_price"]);
                sa.source_price = SIString.TryDec(dr["source_price"]);
                sa.item_flag = dr["item_flag"].TryStr("0");
                sa.sale_man = dr["sale_man"].TryStr().Trim();
                sa.card_id = dr["card_id"].TryStr().Trim();
                sa.card_no = dr["card_no"].TryStr().Trim();
                sa.item_barcode = dr["item_barcode"].TryStr().Trim();
                sa.item_sn = dr["item_sn"].TryStr();
                sa.Item_Sn_No = sa.item_sn;
                sa.produce_date = dr["produce_date"].TryDateTime(DateTime.MinValue);
                sa.valid_date = dr["valid_date"].TryDateTime(DateTime.MinValue);
                sa.stock_type = sa.item_barcode == "" ? "B" : "P";
                list.Add(sa);
            }
            return list;
        }

        /// <summary>
        /// 专项储值的类别、品牌、商品编码(逗号隔开)换成名称，名称用逗号隔开
        /// </summary>
        public string GetItemClassNames(string items) => JoinNames(_dal.GetItemClassNames(items), "item_clsname");
        public string GetItemBrandNames(string items) => JoinNames(_dal.GetItemBrandNames(items), "item_brandname");
        public string GetItemNames(string items) => JoinNames(_dal.GetItemNames(items), "item_name");

        private static string JoinNames(DataTable dt, string column)
        {
            List<string> names = new List<string>();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    names.Add(dr[column].TryStr().Trim());
                }
            }
            return string.Join(",", names);
        }
    }
}
