using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using eShop5POS.WebServiceDownload;
using eShop5POS.WebServicePosInfo;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The POS's start against the back-office stand-in, in a POS process of its own (PosRun): the
    /// settings from Application.xml, item.db opened, master data fetched, unzipped and imported by
    /// PosBll's Import* as FrmDataExchange does it, and the seeded member found through ServerBll.
    /// </summary>
    public class BackOfficeStartTests
    {
        static long Step(string name) => Convert.ToInt64(typeof(Gfunc).GetMethod(name, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));

        [Fact]
        public void Start_ImportsTheMasterDataIntoItemDbAndFindsTheSeededMember()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(0, Step("InitBaseInfo"));      // opens item.db
            Assert.Equal(1, Step("InitEnvironment"));   // Application.xml
            Assert.True(RetailGlobal.IsConnectonServer = RetailGlobal.ServerBll.TestConnectionBDNoServer());
            // the member is not in item.db yet, so what ServerBll finds comes from the back office
            Assert.Equal("张三", RetailGlobal.ServerBll.GetSingleVipCard("88000001", 0, "").Rows.Cast<DataRow>().Single()["vip_name"]);
            var ws = new DownloadService { Url = RetailGlobal.ServerBll.ServerUrl + RetailGlobal.WebDownloadServicePath };
            RetailGlobal.Bll.ImportItemInfo(Fetch(ws.GetZipItemInfo("0001", "01", true, 0)), true);
            RetailGlobal.Bll.ImportVipInfo(Fetch(ws.GetZipVipInfo("0001", "01", true, 0)), true, "");
            var dt = Sqlite.Query("item.db", "select a.item_name, b.card_id from t_bd_item_info a, t_rm_vip_info b where a.item_no='000001'");
            Assert.Equal("全麦面包", dt.Rows.Cast<DataRow>().Single()["item_name"]);
            Assert.Equal("88000001", dt.Rows[0]["card_id"]);
            // the ts pages of the big-data path: the last page carries the maxTs asked for
            string maxTs = ws.GetMaxTS("t_bd_item_info");
            Assert.Equal(maxTs, ws.GetZipItemInfo_New("0001", "01", "0x0000000000000000", maxTs, "").Split('_')[3]);
        }

        static string Fetch(string name)
        {
            Directory.CreateDirectory("zip");
            string zip = Path.Combine("zip", name);   // the item and member packages come by the name as given (FrmDataExchange: hasMD5 false)
            new WebClient().DownloadFile(RetailGlobal.ServerBll.ServerUrl + "webservice/zip/" + name, zip);
            UnZipClass.UnZip(zip, "zip", "<zip-password>");
            return Path.GetFullPath(zip.Substring(0, zip.Length - 4) + ".db");
        }

        /// <summary>A full member load of the ts pages (ImportVipInfo_New) brings the till's older copy of a member up to the back office's.</summary>
        [Fact]
        public void FullMemberLoad_OfTheTsPages_RefreshesAMemberTheTillHas()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(0, Step("InitBaseInfo"));
            Assert.Equal(1, Step("InitEnvironment"));
            var ws = new DownloadService { Url = RetailGlobal.ServerBll.ServerUrl + RetailGlobal.WebDownloadServicePath };
            string file = Fetch(ws.GetZipVipInfo_New("0001", "01", "0x0000000000000000", ws.GetMaxTS("t_rm_vip_info"), ""));
            RetailGlobal.Bll.ImportVipInfo_New(file, true);
            Sqlite.Exec("item.db", "update t_rm_vip_info set vip_name='李四', card_status='2' where card_id='88000001'");   // the till's copy from before
            RetailGlobal.Bll.ImportVipInfo_New(file, true);
            DataRow vip = Sqlite.Query("item.db", "select vip_name, card_status from t_rm_vip_info where card_id='88000001'").Rows.Cast<DataRow>().Single();
            Assert.Equal("张三", vip["vip_name"]);
            Assert.Equal("0", vip["card_status"]);
        }

        /// <summary>
        /// The branch format support (包材出品支持): an incremental load replaces the rows of its package
        /// and keeps the till's others; a full load keeps the package's rows only.
        /// </summary>
        [Fact]
        public void BranchFormatSupport_IncrementalLoadKeepsRowsNotInThePackage()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(0, Step("InitBaseInfo"));
            Sqlite.Exec("item.db", "insert into t_sys_branch_formatsupport(branch_no,format_no,oper_id,oper_date) values ('0001',0,'1001','2024-01-01'),('0001',1,'1001','2024-01-01')");
            string file = Path.GetFullPath("formatsupport.db");
            Sqlite.Exec(file, "create table t_sys_branch_formatsupport(branch_no,format_no,oper_id,oper_date); create table t_sys_cm_breakpoint(branch_no,pos_id,com_table,bk_datetime);" +
                " insert into t_sys_branch_formatsupport values ('0001',1,'1002','2024-02-01')");
            Func<string> rows = () => string.Join(" ", Sqlite.Query("item.db", "select format_no, oper_id from t_sys_branch_formatsupport order by format_no").Rows.Cast<DataRow>().Select(r => r[0] + ":" + r[1]));
            RetailGlobal.Bll.ImportSysBranchFormatSupport(file, false);
            Assert.Equal("0:1001 1:1002", rows());
            RetailGlobal.Bll.ImportSysBranchFormatSupport(file, true);
            Assert.Equal("1:1002", rows());
        }

        [Fact]
        public void Start_FromAnotherWorkingFolder_ReadsTheApplicationXmlBesideTheProgram()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(0, Step("InitBaseInfo"));
            Directory.SetCurrentDirectory(Directory.CreateDirectory("elsewhere").FullName);   // a shortcut that starts it in another folder
            Assert.Equal(1, Step("InitEnvironment"));
            Assert.Equal("0001", RetailGlobal.BranchNo);
        }
    }

    /// <summary>
    /// The POS's own PosService proxy against the back-office
    /// stand-in (stubs/BackOffice), which the fixture builds and starts on a free port of 127.0.0.1
    /// with a fresh database seeded from its seed.sql. One test per job the POS does with it.
    /// </summary>
    public class BackOfficeTests : IClassFixture<BackOfficeTests.Server>
    {
        readonly Server _server;
        public BackOfficeTests(Server server) { _server = server; }

        PosService Pos() => new PosService { Url = _server.Url + "ProCode/Rtm/PosService.asmx" };

        [Fact]
        public void StoredValue_PaymentTakesTheBalanceDownAndTheRefundGivesItBack()
        {
            var pos = Pos();
            decimal remain = 0;
            Assert.Contains("密码", pos.SavePayFun("1001", "0001", "0001012401010001", "88000001", "000000", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
            Assert.Equal("", pos.SavePayFun("1001", "0001", "0001012401010001", "88000001", "123456", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
            Assert.Equal(480m, remain);
            Assert.True(pos.CheckSavPay("0001012401010001", "88000001", 20m));
            Assert.Equal("", pos.SavPayBackFun4SC("1001", "0001", "0001012401010001", "88000001", "123456", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
            Assert.Equal(500m, remain);
        }

        [Fact]
        public void CakeOrder_IsSavedFoundAndPickedUp()
        {
            // the DataSet PosBll.SavePosCusOrder1 sends
            var order = new DataSet();
            DataTable head = Table(order, "t_rm_cusorder", "flow_no,branch_no,cust_name,cust_tel,order_amt:decimal,out_date:datetime");
            head.Rows.Add("0001012401010002", "0001", "李四", "13900000002", 98m, DateTime.Today.AddDays(1));
            Table(order, "t_rm_saleflow", "flow_no,flow_id:int,branch_no,item_no,sale_qnty:decimal,sale_price:decimal,sale_money:decimal").Rows.Add("0001012401010002", 1, "0001", "000003", 1m, 98m, 98m);
            Table(order, "t_rm_payflow", "flow_no,flow_id:int,branch_no,pay_way,pay_amount:decimal").Rows.Add("0001012401010002", 1, "0001", "RMB", 98m);
            var pos = Pos();
            Assert.True(pos.SavePosCusOrder(order));
            Assert.Equal("奶油蛋糕", pos.GetPosCusOrder("0001012401010002", "0001").Rows.Cast<DataRow>().Single()["item_name"]);
            Assert.True(pos.UpdateCusOrder("0001012401010003", "0001012401010002", DateTime.Now));
            Assert.Empty(pos.GetPosCusOrder("0001012401010002", "0001").Rows);
        }

        [Fact]
        public void CountCard_IsSoldApprovedAndUsed()
        {
            var pos = Pos();
            Assert.Contains(pos.GetJiCiType().Rows.Cast<DataRow>(), r => (string)r["code_id"] == "01");
            DataRow plan = pos.GetJiCiPlanList("01", "0001").Rows.Cast<DataRow>().Single();
            Assert.Equal("P001", plan["server_no"]);
            // FrmJiCiRecharge: save, then approve after payment
            string sheet = pos.AddJiCiSheet(new t_rm_vip_stored
            {
                branch_no = "0001", cust_no = "88000001", card_id = "88000001", cust_name = "张三", tel_no = "13800000001", server_no = "P001", tot_num = 10, tot_money = 100,
                real_money = 90, fav_money = 10, ret_num = 10, ret_money = 90, valid_date = DateTime.Today.AddDays(365), pay_way = "RMB", sale_man = "0001", oper_id = "1001",
                oper_date = DateTime.Now, approve_flag = "0",
            });
            Assert.StartsWith("JC0001", sheet);
            Assert.Empty(pos.GetJiciSheetList2JiCiConsume(sheet, false, "0001").Rows);
            Assert.Equal(1, pos.ApproveJiCiSheet(sheet, "1001", "0001012401010004", "", "", ""));
            DataRow found = pos.GetJiciSheetList2JiCiConsume(sheet, false, "0001").Rows.Cast<DataRow>().Single();
            Assert.Equal("10", found["tot_num_zh"]);
            Assert.Equal("咖啡十次卡", found["server_name"]);
            // FrmJiCiConsume: three uses; eight more are refused
            Assert.True(pos.IsJiCiSheetFirst(sheet, false));
            t_rm_vip_stored_saleflow Use(int n, decimal amt) => new t_rm_vip_stored_saleflow
            {
                sheet_no = sheet, branch_no = "0001", consume_count = n, consume_amt = amt, sale_way = "A", sale_man = "0001", oper_id = "1001",
                oper_date = DateTime.Now, approve_flag = "1", confirm_man = "1001", approve_date = DateTime.Now,
            };
            Assert.True(pos.JiCiConsume(Use(3, 27m)));
            Assert.False(pos.JiCiConsume(Use(8, 72m)));
            t_rm_vip_stored info = pos.GetJiCiSheetInfo(sheet);
            Assert.Equal(7m, info.ret_num);
            Assert.Equal(63m, info.ret_money);
            Assert.False(pos.IsJiCiSheetFirst(sheet, false));
            DataTable vip = pos.GetVipJici("88000001");
            Assert.Contains(vip.Rows.Cast<DataRow>(), r => (string)r["sheet_no"] == sheet && (string)r["remain_count"] == "7" && (string)r["statusCode"] == "0");
            Assert.Equal("1", pos.GetVipJici("99999999").Rows[0]["statusCode"]);
        }

        [Fact]
        public void StoredGoods_AreLeftAndTakenPartly()
        {
            // PosBll.SavePosCusJC: the customer leaves goods of sale 0001012401019001, then takes 3 of the 5 loaves
            var left = new DataSet();
            Table(left, "t_rm_cusorder", "CusNo,CusName,CusTel,Memo").Rows.Add("88000001", "张三", "13800000001", "寄存");
            DataTable lines = Table(left, "t_rm_saleflow", "flow_no,flow_id:int,branch_no,item_no,item_barcode,sale_qnty:decimal,sale_price:decimal,source_price:decimal,BarcodeQty:decimal");
            lines.Rows.Add("0001012401019001", 1, "0001", "000001", "", 5m, 8m, 8m, 0m);
            lines.Rows.Add("0001012401019001", 2, "0001", "000004", "", 2m, 2m, 2m, 0m);
            var pos = Pos();
            Assert.Equal(2, pos.SavePosLuggageEShop5(left, true, "0001012401019001", "0001").Rows.Count);
            DataTable stored = pos.GetListJCSaleFlowRdmNo("0001", "13800000001", false);
            Assert.Equal(new[] { 5m, 2m }, stored.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["limit_qty"])));

            var take = left.Clone();
            take.Tables["t_rm_cusorder"].ImportRow(left.Tables["t_rm_cusorder"].Rows[0]);
            take.Tables["t_rm_saleflow"].Rows.Add("0001012401019001", 1, "0001", "000001", "", 5m, 8m, 8m, 3m);
            DataTable rest = pos.SavePosLuggageEShop5(take, false, "0001012401019001", "0001");
            Assert.Equal(2m, Convert.ToDecimal(rest.Rows.Cast<DataRow>().Single(r => (string)r["item_no"] == "000001")["sale_qnty"]));
            DataRow held = pos.GetYJCGoods("0001012401019001").Rows.Cast<DataRow>().Single(r => (string)r["item_no"] == "000001");
            Assert.Equal(3m, Convert.ToDecimal(held["real_qty"]));
            Assert.Equal(4m, Convert.ToDecimal(pos.GetVipJCQtySum("88000001", "0001").Rows[0]["remain_qty"]));
        }

        [Fact]
        public void ItemStoredValue_IsUsedAndGivenBack()
        {
            var pos = Pos();
            DataRow water = pos.GeteShop5TendVipInfo("88000001", false).Rows.Cast<DataRow>().Single(r => (string)r["item_no"] == "000004");
            Assert.Equal(10m, Convert.ToDecimal(water["remain_qty"]));
            // FrmTendSaleList.SVPPay: the lines taken from the card
            DataTable Lines(decimal qty)
            {
                var dt = new DataTable("t_rm_tend_vip_info");
                foreach (string col in new[] { "item_no", "item_name", "real_qty", "sale_price", "remain_qty", "remain_amt", "memo" }) dt.Columns.Add(col);
                dt.Rows.Add("000004", "矿泉水", qty, 2, 0, 0, "");
                return dt;
            }
            Assert.True(pos.SVPPay("0001", "0001012401010005", "1001", "0001", "88000001", "88000001", Lines(3)));
            Assert.False(pos.SVPPay("0001", "0001012401010006", "1001", "0001", "88000001", "88000001", Lines(8)));
            Assert.True(pos.IsTendVipSheetNO("0001012401010005", "88000001"));
            Assert.True(pos.ReturnTend("0001", "0001012401010007", "1001", "0001", "88000001", "88000001", Lines(1)));
            Assert.Equal(8m, Convert.ToDecimal(pos.GeteShop5TendVipInfo("88000001", false).Rows.Cast<DataRow>().Single(r => (string)r["item_no"] == "000004")["remain_qty"]));
            Assert.Equal(1, pos.CheckDelTendVip("88000001", "000004"));
        }

        [Fact]
        public void SaleOnAccount_IsOwedAndPaidBack()
        {
            var pos = Pos();
            DataRow cust = pos.GetGZCustomer(" and (temp_cust_no like '%测试%' or cust_name like '%测试%')").Rows.Cast<DataRow>().Single();
            // the sale reaches the back office with the member-points call that keeps it (isStore)
            var sale = new DataSet();
            Table(sale, "t_rm_saleflow", "flow_no,flow_id:int,branch_no,item_no,sale_qnty:decimal,sale_price:decimal,sale_money:decimal,sell_way,card_id").Rows.Add("0001012401010008", 1, "0001", "000003", 1m, 98m, 98m, "A", "");
            Table(sale, "t_rm_payflow", "flow_no,flow_id:int,branch_no,pay_way,sale_amount:decimal,pay_amount:decimal,sell_way,card_id,oper_id").Rows.Add("0001012401010008", 1, "0001", "GZ", 98m, 98m, "A", "", "1001");
            Assert.Equal(0m, pos.GetVipCurConsumeAcc(sale, true));
            pos.InsertGZFlow(new t_rm_gzcustomer { flow_no = "0001012401010008", cust_name = (string)cust["cust_name"], cust_man = (string)cust["cust_man"], cust_tel = (string)cust["cust_tel"] });
            Assert.Equal(98m, pos.GetGZNotPay((string)cust["temp_cust_no"], "0001"));
            DataRow owed = pos.GetGZCustomerFlow(" and flow_no in('0001012401010008') ").Rows.Cast<DataRow>().Single();
            Assert.Equal(98m, Convert.ToDecimal(owed["sale_amt"]));
            // FrmPayNew: the pay-back of the chosen flows (DtGzPay)
            var pay = new DataTable("dtGzPay");
            pay.Columns.Add("flow_no"); pay.Columns.Add("pay_amt0", typeof(decimal));
            pay.Rows.Add("0001012401010008", 98m);
            pos.UpdateGZFlow("0001012401010009", pay, "1001", "[]");
            Assert.Empty(pos.GetGZCustomerFlow(" and flow_no in('0001012401010008') ").Rows);
            Assert.Equal(98m, Convert.ToDecimal(pos.GetGZHCustomer(" and flow_no='0001012401010008'").Rows[0]["pay_amount"]));
        }

        [Fact]
        public void OnlineOrders_AreListedTakenIntoASaleAndAnswered()
        {
            var pos = Pos();
            // FrmMain.MessagePollAndSaleReset's poll for unprinted WeChat-shop orders of the day, in its own where-clause
            var lines = pos.GetWOrderNewByWhere("0001", "0001", " and A.oper_date between '2024-01-01 00:00:00' and '2024-01-01 23:59:59'  and isnull(a.is_printed,'0')<>'1' ").Rows.Cast<DataRow>().ToList();
            Assert.Single(lines.Select(r => r["sheet_no"]).Distinct());        // one row per line of the one order
            DataRow w = lines[0];
            string sheet = (string)w["sheet_no"];
            Assert.Equal("送货上门", w["dealTypeName"]);
            Assert.Equal(new[] { "全麦面包", "矿泉水" }, pos.GetWOrderNewDetail(sheet).Rows.Cast<DataRow>().Select(r => (string)r["item_name"]));
            Assert.Equal("0", pos.checkWOrderNewState(sheet));
            Assert.True(pos.UpdateWOrderNewState("2", sheet, "0001012401010010", "1001"));
            Assert.Equal("1", pos.checkWOrderNewState(sheet));
            // a takeaway order accepted at the till, then asked back in the platform's (Meituan's) words
            string msg = "", status = "", state = "", refund = "";
            Assert.True(pos.UpdateOrderState("ReceiveOrder", "CH0001240101001", "MT", "", "0001", ref msg, ref status, false));
            Assert.True(pos.QueryOrderState("QueryOrderStatus", "CH0001240101001", "MT", "", "0001", ref msg, ref status, ref state, ref refund, false));
            Assert.Equal("4", state);
        }

        static DataTable Table(DataSet ds, string name, string cols)
        {
            DataTable dt = ds.Tables.Add(name);
            foreach (string c in cols.Split(','))
            {
                string[] p = c.Split(':');
                dt.Columns.Add(p[0], p.Length == 1 ? typeof(string) : p[1] == "int" ? typeof(int) : p[1] == "decimal" ? typeof(decimal) : typeof(DateTime));
            }
            return dt;
        }

        /// <summary>The stand-in, built and started once for the tests of this class.</summary>
        public sealed class Server : IDisposable
        {
            public readonly string Url, Data;
            readonly Process _process;

            public Server()
            {
                string root = PosRun.RepoRoot();
                int port = PosRun.FreePort();
                Url = "http://127.0.0.1:" + port + "/";   // Application.xml ServerUrl
                Data = Path.Combine(Path.GetTempPath(), "backoffice-" + port);
                PosRun.BuildBackOffice(root);
                var output = new StringBuilder();
                _process = PosRun.Start("dotnet", "stubs/BackOffice/bin/Debug/net10.0/BackOffice.dll --port " + port + " --data \"" + Data + "\"", root, output);
                PosRun.WaitForPort(_process, port, output);
            }

            public void Dispose()
            {
                if (!_process.HasExited) _process.Kill();
                _process.WaitForExit(5000);
                try { Directory.Delete(Data, true); } catch (IOException) { }
            }
        }
    }
}
