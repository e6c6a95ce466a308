using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using EVMETOR.EBAK.Application.Bas;
using EVMETOR.EBAK.Application.Branch;
using EVMETOR.EBAK.Application.BranchModel;
using EVMETOR.ESHOP5.Application.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.EBAK.Application.Example
{
    /// <summary>
    /// 代替后台网站做宿主：在程序目录按 ebak.sql 建本地 SQLite 库 ebak.db（生产库为 SQL Server），插入数据，
    /// 每个应用服务调用一次并打印返回结果。
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ebak.db");
            File.Delete(file);
            DBHelper.ConnectionString = "Data Source=" + file;
            Exec(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ebak.sql")));
            Exec("insert into wxsf_order_master values (@p0, @p1)", "WX20240001", DateTime.Now.AddMinutes(-3));
            Exec("insert into t_bd_branch_info values ('0001', '人民路店', '0'), ('0002', '生产中心', '5')");
            Exec("insert into t_bd_item_info values ('C001', '草莓蛋糕8寸', 128)");
            Exec("insert into t_CustomMake_flow (sheet_no, flow_id, deal_branch_no, deal_type, make_state, item_no, real_qty) values ('YD0001', 1, '0002', '0', '0', 'C001', 2)");
            Exec("insert into t_rm_order_saleflow (flow_no, flow_id, g_branch_no, d_branch_no, sale_qnty, sale_price, sale_money) values ('YD0001', 1, '0001', '0002', 2, 128, 256)");
            Exec("insert into t_bd_item_practice_type values ('01', '奶油', '1'), ('02', '写字', '1')");
            Exec("insert into t_bd_item_practice values ('0101', '动物奶油', '1', 10, '01'), ('0102', '植物奶油', '1', 0, '01'), ('0201', '生日快乐', '1', 0, '02')");

            IResult saved = new BranchAPIAppService().SaveOutItemData(new CallItemModel { branch_no = "0001", order_no = "WX20240001", show_no = "A012", source = "2", oper = "1001", status = 2 });
            Print("BranchAPIAppService.SaveOutItemData", saved);

            Print("BspAppService.GetScreenGoods", new BspAppService().GetScreenGoods(null, "1001", "0001", "0"));

            var conditions = new Dictionary<string, JToken> { { "sheet_no", "YD0001" }, { "flow_id", 1 }, { "state", "1" } };
            Print("CakeOrderAppService.UpdateCakeFlowsState", new CakeOrderAppService().UpdateCakeFlowsState(conditions, "0002", "1001", "张三", "生产中心", "", ""));
            Print("  t_CustomMake_flow / t_rm_order_saleflow / 裱花单", DBHelper.GetData("select f.make_state, s.relation_mcid, m.trans_no, m.branch_no, d.item_name, d.real_qty, m.sheet_amt from t_CustomMake_flow f join t_rm_order_saleflow s on s.flow_no = f.sheet_no join t_im_sheet_master m on m.sheet_no = s.relation_mcid join t_im_sheet_detail d on d.sheet_no = m.sheet_no"));
            Print("  t_CustomMake_flow_log", DBHelper.GetData("select title, log_content from t_CustomMake_flow_log"));

            Print("ItemPracticeAppService.QueryPractice", new ItemPracticeAppService().QueryPractice("奶油", "01"));
        }

        private static void Exec(string sql, params object[] values)
        {
            using (SQLiteConnection conn = new SQLiteConnection(DBHelper.ConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, conn))
            {
                conn.Open();
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        private static void Print(string title, object result)
        {
            Console.WriteLine(title + ": " + JsonConvert.SerializeObject(result, new JsonSerializerSettings { DateFormatString = "yyyy-MM-dd HH:mm:ss" }));
        }
    }
}
