using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using EVMETOR.EBAK.Application.Bas;
using EVMETOR.EBAK.Application.Branch;
using EVMETOR.EBAK.Application.BranchModel;
using EVMETOR.ESHOP5.Application.Core;
using EVMETOR.ESHOP5.Entity;
using EVMETOR.ESHOP5.Entity.ExModel;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// 002's app services on a fresh local SQLite database per test, made from
    /// 002_EVMETOREBAKApplication/example/ebak.sql. BranchAPIAppService's UpdateOutItemStatus and
    /// DeleteOutItem have no test: their "select top 1" is T-SQL that SQLite does not run.
    /// </summary>
    public class EbakApplicationTests : IDisposable
    {
        readonly string _file = Path.Combine(Path.GetTempPath(), "ebak-" + Guid.NewGuid().ToString("N") + ".db");

        public EbakApplicationTests()
        {
            DBHelper.ConnectionString = "Data Source=" + _file;
            Exec(File.ReadAllText(Path.Combine(RepoRoot(), "002_EVMETOREBAKApplication", "example", "ebak.sql")));
            Exec("insert into t_bd_item_practice_type values ('01', '奶油', '1'), ('02', '写字', '1')");
            Exec("insert into t_bd_item_practice values ('0101', '动物奶油', '1', 10, '01'), ('0102', '植物奶油', '1', 0, '01'), ('0201', '生日快乐', '1', 0, '02')");
        }

        public void Dispose()
        {
            File.Delete(_file);
        }

        [Fact]
        public void Bsp_GetScreenGoods_ListsTodaysUnfinishedGoodsOfTheBranchWithDealTime()
        {
            DateTime dealtime = DateTime.Now.AddMinutes(-5);
            Exec("insert into wxsf_order_master values ('WX1', @p0)", dealtime);
            Exec("insert into t_bsg_master (branch_no, order_no, show_no, updated, status) values ('0001', 'WX1', 'A1', @p0, 2), ('0001', 'WX2', 'A2', @p0, 3), ('0002', 'WX3', 'A3', @p0, 1), ('0001', 'WX4', 'A4', @p1, 1)", DateTime.Now, DateTime.Today.AddSeconds(-1));
            IResult ir = new BspAppService().GetScreenGoods(null, "1001", "0001", "0");
            tBsgMaster goods = ((List<tBsgMaster>)Property(ir.Data, "data")).Single();
            Assert.Equal(new object[] { "A1", 2, dealtime }, new object[] { goods.show_no, goods.status, goods.dealtime });
        }

        [Fact]
        public void Bsp_GetScreenConfig_ReturnsTheStoredConfiguration()
        {
            Exec("insert into t_bsg_configure (creator, branch_no) values ('admin', '0000')");
            Assert.Equal("admin", new BspAppService().GetScreenConfig(null, "1001", "0001", "0").creator);
        }

        [Fact]
        public void Bsp_SaveScreenConfig_AddsANewConfigurationForBranch0000()
        {
            var conditions = new Dictionary<string, JToken> { { "update_data", new JObject() } };
            IResult ir = new BspAppService().SaveScreenConfig(conditions, "1001", "0001", "0");
            Assert.Equal(1, ((t_bsg_configure)Property(ir.Data, "menu")).Id);
            Assert.Equal("1001/0000", Scalar("select creator || '/' || branch_no from t_bsg_configure where Id = 1"));
        }

        [Fact]
        public void Bsp_UpdateScreenGoods_BackToToDoResetsTheSoundedTimes()
        {
            Exec("insert into t_bsg_master (branch_no, order_no, show_no, status, sounded_times) values ('0001', 'WX1', 'A1', 3, 2)");
            var row = JObject.FromObject(new { Id = 1, branch_no = "0001", order_no = "WX1", show_no = "A1", status = 1, sounded_times = 2 });
            new BspAppService().UpdateScreenGoods(new Dictionary<string, JToken> { { "update_data", row } }, "1002", "0001", "0");
            Assert.Equal("1/0/1002", Scalar("select status || '/' || sounded_times || '/' || oper from t_bsg_master where Id = 1"));
        }

        [Fact]
        public void Bsp_DeleteScreenGoods_DeletesTheRowById()
        {
            Exec("insert into t_bsg_master (branch_no, order_no) values ('0001', 'WX1'), ('0001', 'WX2')");
            IResult ir = new BspAppService().DeleteScreenGoods(new Dictionary<string, JToken> { { "bsp_id", "2" } }, "0001", "1001", "", "", "", "");
            Assert.Equal(1, Property(ir.Data, "count"));
            Assert.Equal("WX1", Scalar("select group_concat(order_no) from t_bsg_master"));
        }

        [Fact]
        public void BranchAPI_SaveOutItemData_ReplacesTheOrdersRowWithDefaults()
        {
            Exec("insert into t_bsg_master (branch_no, order_no, show_no, status) values ('0001', 'WX1', 'A1', 3)");
            IResult ir = new BranchAPIAppService().SaveOutItemData(new CallItemModel { branch_no = "0001", order_no = "WX1", show_no = "A9" });
            Assert.True(ir.State, ir.Msg);
            Assert.Equal("A9/1/1", Scalar("select group_concat(show_no || '/' || status || '/' || source) from t_bsg_master"));
        }

        [Fact]
        public void BranchAPI_SaveOutItemData_KeepsAnotherBranchsOrderOfTheSameNumber()
        {
            Exec("insert into t_bsg_master (branch_no, order_no, show_no, status) values ('0001', 'WX1', 'A1', 3)");
            IResult ir = new BranchAPIAppService().SaveOutItemData(new CallItemModel { branch_no = "0002", order_no = "WX1", show_no = "B1" });
            Assert.True(ir.State, ir.Msg);
            Assert.Equal("0001/A1,0002/B1", Scalar("select group_concat(branch_no || '/' || show_no) from (select * from t_bsg_master order by branch_no)"));
        }

        [Fact]
        public void CakeOrder_GetCakeNoticeInterval_ReadsTheSystemSetting()
        {
            Exec("insert into t_sys_system values ('cake_notice_interval', '30')");
            IResult ir = new CakeOrderAppService().GetCakeNoticeInterval();
            Assert.Equal(30, (int)JObject.FromObject(ir.Data)["cake_notice_interval"]);
        }

        [Fact]
        public void CakeOrder_UpdateCakeFlowsState_MakesTheCakeAndTransfersItBetweenStores()
        {
            Exec("insert into t_bd_branch_info values ('0001', '门店', '0'), ('0002', '生产中心', '5')");
            Exec("insert into t_bd_item_info values ('C001', '蛋糕', 128)");
            Exec("insert into t_CustomMake_flow (sheet_no, flow_id, deal_branch_no, deal_type, make_state, item_no, real_qty) values ('YD1', 1, '0002', '0', '0', 'C001', 2)");
            Exec("insert into t_rm_order_saleflow (flow_no, flow_id, g_branch_no, d_branch_no, sale_qnty, sale_price, sale_money, maf_price_memo) values ('YD1', 1, '0001', '0002', 2, 120, 240, '写字')");
            CakeOrderAppService service = new CakeOrderAppService();
            foreach (string state in new[] { "1", "2", "4", "5" })
            {
                var conditions = new Dictionary<string, JToken> { { "sheet_no", "YD1" }, { "flow_id", 1 }, { "state", state } };
                IResult ir = service.UpdateCakeFlowsState(conditions, "0002", "1001", "", "", "", "");
                Assert.True(ir.State, ir.Msg);
            }
            Assert.Equal("2/2", Scalar("select make_state || '/' || delevery_state from t_CustomMake_flow"));
            Assert.Equal("MC/0002/C001/2/256", Scalar("select m.trans_no || '/' || m.branch_no || '/' || d.item_no || '/' || d.real_qty || '/' || m.sheet_amt from t_rm_order_saleflow s join t_im_sheet_master m on m.sheet_no = s.relation_mcid join t_im_sheet_detail d on d.sheet_no = m.sheet_no"));
            Assert.Equal("DO/0002/0001/1/240/做法：写字", Scalar("select m.trans_no || '/' || m.branch_no || '/' || m.d_branch_no || '/' || m.approve_flag || '/' || d.sub_amt || '/' || d.memo from t_rm_order_saleflow s join t_im_sheet_master m on m.sheet_no = s.relation_doid join t_im_sheet_detail d on d.sheet_no = m.sheet_no"));
            Assert.Equal("DI/0001/1/蛋糕/2", Scalar("select m.trans_no || '/' || m.branch_no || '/' || (m.voucher_no = s.relation_doid) || '/' || d.item_name || '/' || d.real_qty from t_rm_order_saleflow s join t_im_sheet_master m on m.sheet_no = s.relation_diid join t_im_sheet_detail d on d.sheet_no = m.sheet_no"));
            Assert.Equal("4", Scalar("select count(*) from t_CustomMake_flow_log"));
        }

        [Fact]
        public void CakeOrder_UpdateCakeFlowsState_StoreMakingItsOwnCakeGoesOnWithoutADecorationSheet()
        {
            Exec("insert into t_bd_branch_info values ('0001', '门店', '0')");
            Exec("insert into t_bd_item_info values ('C001', '蛋糕', 128)");
            Exec("insert into t_CustomMake_flow (sheet_no, flow_id, deal_branch_no, deal_type, make_state, item_no, real_qty) values ('YD1', 1, '0001', '0', '0', 'C001', 2)");
            Exec("insert into t_rm_order_saleflow (flow_no, flow_id, g_branch_no, d_branch_no, sale_qnty, sale_price, sale_money) values ('YD1', 1, '0001', '0001', 2, 120, 240)");
            var conditions = new Dictionary<string, JToken> { { "sheet_no", "YD1" }, { "flow_id", 1 }, { "state", "1" } };
            IResult ir = new CakeOrderAppService().UpdateCakeFlowsState(conditions, "0001", "1001", "", "", "", "");
            Assert.True(ir.State, ir.Msg);
            Assert.Equal("1", Scalar("select make_state from t_CustomMake_flow"));
            Assert.Equal("", Scalar("select relation_mcid from t_rm_order_saleflow"));
            Assert.Contains("未自动生成裱花单", Scalar("select log_content from t_CustomMake_flow_log"));
        }

        [Fact]
        public void ItemPractice_QueryPracticeType_MatchesCodeOrName()
        {
            Assert.Equal(new[] { "02" }, Column(new ItemPracticeAppService().QueryPracticeType("写"), "ch_typeno"));
        }

        [Fact]
        public void ItemPractice_QuerySinglePracticeType_FindsTheCode()
        {
            Assert.Equal(new[] { "写字" }, Column(new ItemPracticeAppService().QuerySinglePracticeType("02"), "vch_typename"));
        }

        [Fact]
        public void ItemPractice_SavePracticeType_AddsAStoppedTypeAndRefusesADuplicate()
        {
            ItemPracticeAppService service = new ItemPracticeAppService();
            Assert.True(service.SavePracticeType("03", "裱花", true, false).StateCode);
            Assert.Equal("裱花/0", Scalar("select vch_typename || '/' || state from t_bd_item_practice_type where ch_typeno = '03'"));
            Assert.ThrowsAny<Exception>(() => service.SavePracticeType("03", "其他", false, false));
        }

        [Fact]
        public void ItemPractice_DeletePracticeType_RefusesATypeInUse()
        {
            ItemPracticeAppService service = new ItemPracticeAppService();
            Exec("insert into t_bd_item_practice_type values ('03', '裱花', '1')");
            service.DeletePracticeType("03");
            Assert.ThrowsAny<Exception>(() => service.DeletePracticeType("01"));
            Assert.Equal("01,02", Scalar("select group_concat(ch_typeno) from t_bd_item_practice_type"));
        }

        [Fact]
        public void ItemPractice_ChangePracticeTypeStatus_StoresTheState()
        {
            new ItemPracticeAppService().ChangePracticeTypeStatus("01", "0");
            Assert.Equal("0", Scalar("select state from t_bd_item_practice_type where ch_typeno = '01'"));
        }

        [Fact]
        public void ItemPractice_GetTypeTreeData_FiltersByState()
        {
            Exec("update t_bd_item_practice_type set state = '0' where ch_typeno = '02'");
            Assert.Equal(new[] { "01" }, Column(new ItemPracticeAppService().GetTypeTreeData("1"), "ch_typeno"));
        }

        [Fact]
        public void ItemPractice_QueryPractice_FiltersByTextAndTypeWithTheTypeName()
        {
            ItemPracticeAppService service = new ItemPracticeAppService();
            Assert.Equal(new[] { "奶油", "奶油" }, Column(service.QueryPractice("奶油", "01"), "vch_typename"));
            Assert.Equal(new[] { "0201" }, Column(service.QueryPractice("", "02"), "ch_no"));
        }

        [Fact]
        public void ItemPractice_QuerySinglePractice_FindsTheCode()
        {
            Assert.Equal(new[] { "生日快乐" }, Column(new ItemPracticeAppService().QuerySinglePractice("0201"), "vch_print_memo"));
        }

        [Fact]
        public void ItemPractice_SavePractice_EditChangesNameStateAndPriceButNotType()
        {
            new ItemPracticeAppService().SavePractice("0101", "淡奶油", true, true, 12.5m, "02");
            Assert.Equal("淡奶油/0/12.5/01", Scalar("select vch_print_memo || '/' || state || '/' || num_price || '/' || ch_typeno from t_bd_item_practice where ch_no = '0101'"));
        }

        [Fact]
        public void ItemPractice_DeletePractice_RemovesIt()
        {
            new ItemPracticeAppService().DeletePractice("0102");
            Assert.Equal("0101,0201", Scalar("select group_concat(ch_no) from t_bd_item_practice"));
        }

        [Fact]
        public void ItemPractice_ChangePracticeStatus_StoresTheState()
        {
            new ItemPracticeAppService().ChangePracticeStatus("0201", "0");
            Assert.Equal("0", Scalar("select state from t_bd_item_practice where ch_no = '0201'"));
        }

        static string[] Column(ResponseModel model, string column)
        {
            Assert.True(model.StateCode);
            return ((DataTable)model.Data).Rows.Cast<DataRow>().Select(r => Convert.ToString(r[column])).ToArray();
        }

        // The services answer with an anonymous type ({ data }, { menu }, { count }), which is read by its property's name.
        static object Property(object value, string name)
        {
            return value.GetType().GetProperty(name).GetValue(value);
        }

        static string Scalar(string sql)
        {
            return Convert.ToString(DBHelper.GetSingle(sql));
        }

        static void Exec(string sql, params object[] values)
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

        static string RepoRoot([CallerFilePath] string file = "")
        {
            string dir = Path.GetDirectoryName(file);
            while (!File.Exists(Path.Combine(dir, "eShop5POS.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }
}
