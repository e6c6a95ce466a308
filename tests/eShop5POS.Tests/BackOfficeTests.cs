using System;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using eShop5POS.WebServiceDownload;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The POS's web-service proxies against the back-office stand-in (stubs/BackOffice), which the
    /// test builds and starts itself on a free port of 127.0.0.1 with a fresh database seeded from
    /// its seed.sql: a master-data package fetched, unzipped and opened the way FrmDataExchange and
    /// PosDal do it, the seeded member looked up and paid from, and a customer order saved and picked up.
    /// PosService and PosDal do not compile yet, so the PosService methods are declared here as its proxy declares them.
    /// </summary>
    public class BackOfficeTests
    {
        [Fact]
        public void BackOffice_ServesMasterDataPackagesAndTheSeededMember()
        {
            string root = RepoRoot();
            int port = FreePort();
            string data = Path.Combine(Path.GetTempPath(), "backoffice-" + port);
            string serverUrl = "http://127.0.0.1:" + port + "/";   // Application.xml ServerUrl
            Run(root, "build stubs/BackOffice/BackOffice.csproj -v q -nologo");
            var serverOut = new StringBuilder();
            Process server = Start(root, "stubs/BackOffice/bin/Debug/net10.0/BackOffice.dll --port " + port + " --data \"" + data + "\"", serverOut);
            try
            {
                WaitForPort(server, port, serverOut);

                // FrmDataExchange: GetZip* answers md5 + name, the zip is fetched from webservice/zip/, unzipped
                // with the POS's password and the .db opened with PosDal.GetLocalConnStr's connection string.
                var ws = new DownloadService { Url = serverUrl + "ProCode/Rtm/DownloadService.asmx" };
                string zipDir = Path.Combine(data, "pos-zip");
                string name = ws.GetZipItemInfo("0001", "01", true, 0);
                Assert.Equal(32 + "0001_01_t_bd_item_info.zip".Length, name.Length);
                string zipFile = Path.Combine(zipDir, name.Substring(32));
                Directory.CreateDirectory(zipDir);
                new WebClient().DownloadFile(serverUrl + "webservice/zip/" + name.Substring(32), zipFile);
                UnZipClass.UnZip(zipFile, zipDir, "<zip-password>");
                string dbFile = zipFile.Substring(0, zipFile.Length - 4) + ".db";
                using (var conn = new SQLiteConnection("Data Source=" + dbFile + ";NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                {
                    conn.Open();
                    var items = new DataTable();
                    new SQLiteDataAdapter("select * from t_bd_item_info order by item_no", conn).Fill(items);
                    Assert.Equal(5, items.Rows.Count);
                    Assert.Equal("全麦面包", items.Rows[0]["item_name"]);
                    Assert.Equal(8m, Convert.ToDecimal(items.Rows[0]["sale_price"]));
                    foreach (string col in new[] { "item_subno", "item_clsno", "price", "base_price", "vip_price", "build_date", "day_clean", "pro_code1", "item_englishname" })
                        Assert.True(items.Columns.Contains(col), col);   // ImportItemInfo reads these
                    Assert.True(Convert.ToInt64(new SQLiteCommand("select bk_flow from t_sys_cm_breakpoint", conn).ExecuteScalar()) > 0);
                }

                // the ts pages of the big-data path: the last page carries the maxTs asked for
                string maxTs = ws.GetMaxTS("t_bd_item_info");
                string page = ws.GetZipItemInfo_New("0001", "01", "0x0000000000000000", maxTs, "");
                Assert.Equal(maxTs, page.Split('_')[3]);
                Assert.False(ws.IsCmData("0001", "01", "t_bd_item_info", -1));

                // member look-up, as ServerBll.GetSingleVipCard / GetListVipCard call it
                var pos = new PosServiceClient { Url = serverUrl + "ProCode/Rtm/PosService.asmx" };
                Assert.True(pos.TestConnection());
                DataTable vip = pos.GetSingleVipCard("88000001", false, 0, "", "0001");
                Assert.Single(vip.Rows);
                Assert.Equal("张三", vip.Rows[0]["vip_name"]);
                Assert.Equal("500.00", vip.Rows[0]["residual_amt"]);
                DataTable byPhone = pos.GetListVipCard("13800000001", false, 0, "", "0001", true, "1|1|1|0|0|0", false);
                Assert.Equal("88000001", byPhone.Rows[0]["card_id"]);

                // stored value: a wrong password is refused, a payment takes the balance down, and the cancel gives it back
                decimal remain = 0;
                Assert.Contains("密码", pos.SavePayFun("1001", "0001", "0001012401010001", "88000001", "000000", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
                Assert.Equal("", pos.SavePayFun("1001", "0001", "0001012401010001", "88000001", "123456", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
                Assert.Equal(480m, remain);
                Assert.True(pos.CheckSavPay("0001012401010001", "88000001", 20m));
                Assert.Equal("", pos.SavPayBackFun4SC("1001", "0001", "0001012401010001", "88000001", "123456", 20m, 0, 0, 0, ref remain, "", "", 1, "", null, null, 0));
                Assert.Equal(500m, remain);

                // a cake order as PosBll.SavePosCusOrder1 sends it, found again and picked up
                var order = new DataSet();
                DataTable head = order.Tables.Add("t_rm_cusorder");
                foreach (string col in new[] { "flow_no", "branch_no", "cust_name", "cust_tel" }) head.Columns.Add(col);
                head.Columns.Add("order_amt", typeof(decimal));
                head.Columns.Add("out_date", typeof(DateTime));
                head.Rows.Add("0001012401010002", "0001", "李四", "13900000002", 98m, DateTime.Today.AddDays(1));
                DataTable lines = order.Tables.Add("t_rm_saleflow");
                lines.Columns.Add("flow_no"); lines.Columns.Add("flow_id", typeof(int)); lines.Columns.Add("branch_no"); lines.Columns.Add("item_no");
                lines.Columns.Add("sale_qnty", typeof(decimal)); lines.Columns.Add("sale_price", typeof(decimal)); lines.Columns.Add("sale_money", typeof(decimal));
                lines.Rows.Add("0001012401010002", 1, "0001", "000003", 1m, 98m, 98m);
                DataTable pays = order.Tables.Add("t_rm_payflow");
                pays.Columns.Add("flow_no"); pays.Columns.Add("flow_id", typeof(int)); pays.Columns.Add("branch_no"); pays.Columns.Add("pay_way"); pays.Columns.Add("pay_amount", typeof(decimal));
                pays.Rows.Add("0001012401010002", 1, "0001", "RMB", 98m);
                Assert.True(pos.SavePosCusOrder(order));
                DataTable found = pos.GetPosCusOrder("0001012401010002", "0001");
                Assert.Equal("奶油蛋糕", found.Rows.Cast<DataRow>().Single()["item_name"]);
                Assert.True(pos.UpdateCusOrder("0001012401010003", "0001012401010002", DateTime.Now));
                Assert.Empty(pos.GetPosCusOrder("0001012401010002", "0001").Rows);

                // the new balance reaches the POS's item.db encrypted with the next incremental member package
                string vipPkg = ws.GetZipVipInfo("0001", "01", false, 1);
                Assert.EndsWith("0001_01_t_rm_vip_info.zip", vipPkg);
            }
            finally
            {
                if (!server.HasExited) server.Kill();
                server.WaitForExit(5000);
                try { Directory.Delete(data, true); } catch (IOException) { }
            }
        }

        /// <summary>The PosService web methods this test calls, declared as the POS's proxy declares them.</summary>
        [WebServiceBinding(Name = "PosServiceSoap", Namespace = Ns)]
        class PosServiceClient : SoapHttpClientProtocol
        {
            const string Ns = "http://tempuri.org/";

            [SoapDocumentMethod(Ns + "TestConnection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public bool TestConnection() => (bool)Invoke("TestConnection", new object[0])[0];

            [SoapDocumentMethod(Ns + "GetSingleVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public DataTable GetSingleVipCard(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo)
                => (DataTable)Invoke("GetSingleVipCard", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo })[0];

            [SoapDocumentMethod(Ns + "GetListVipCard", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public DataTable GetListVipCard(string cardNo, bool isVipManageByArea, int vipFlag, string vipAccDctType, string branchNo, bool isVipLike, string vipLikeRange, bool isAll)
                => (DataTable)Invoke("GetListVipCard", new object[] { cardNo, isVipManageByArea, vipFlag, vipAccDctType, branchNo, isVipLike, vipLikeRange, isAll })[0];

            [SoapDocumentMethod(Ns + "SavePosCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public bool SavePosCusOrder(DataSet ds) => (bool)Invoke("SavePosCusOrder", new object[] { ds })[0];

            [SoapDocumentMethod(Ns + "GetPosCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public DataTable GetPosCusOrder(string flow_no, string branchNo) => (DataTable)Invoke("GetPosCusOrder", new object[] { flow_no, branchNo })[0];

            [SoapDocumentMethod(Ns + "UpdateCusOrder", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public bool UpdateCusOrder(string newFlowNo, string oldFlowNo, DateTime outDate) => (bool)Invoke("UpdateCusOrder", new object[] { newFlowNo, oldFlowNo, outDate })[0];

            [SoapDocumentMethod(Ns + "CheckSavPay", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public bool CheckSavPay(string flowNo, string saveCard, decimal savePayAmt) => (bool)Invoke("CheckSavPay", new object[] { flowNo, saveCard, savePayAmt })[0];

            [SoapDocumentMethod(Ns + "SavePayFun", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public string SavePayFun(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
                decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
                DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
            {
                object[] r = Invoke("SavePayFun", new object[] { cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend, remainAmt, memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType });
                remainAmt = (decimal)r[1];
                return (string)r[0];
            }

            [SoapDocumentMethod(Ns + "SavPayBackFun4SC", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
            public string SavPayBackFun4SC(string cashierNo, string operCashId, string flowNo, string cardNo, string password, decimal payAmt, decimal svpMoney,
                decimal specMoney, decimal specMoneySend, ref decimal remainAmt, string memo, string other1, int payCardNum, string voucherNo,
                DataTable dtTendVipInfo, DataTable dtSpecSav, int payType)
            {
                object[] r = Invoke("SavPayBackFun4SC", new object[] { cashierNo, operCashId, flowNo, cardNo, password, payAmt, svpMoney, specMoney, specMoneySend, remainAmt, memo, other1, payCardNum, voucherNo, dtTendVipInfo, dtSpecSav, payType });
                remainAmt = (decimal)r[1];
                return (string)r[0];
            }
        }

        static string RepoRoot([CallerFilePath] string file = "")
        {
            string dir = Path.GetDirectoryName(file);
            while (!File.Exists(Path.Combine(dir, "eShop5POS.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static ProcessStartInfo Dotnet(string root, string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("dotnet", args) { WorkingDirectory = root, UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            foreach (string key in psi.EnvironmentVariables.Keys.Cast<string>().Where(k => k.StartsWith("MSBUILD", StringComparison.OrdinalIgnoreCase)).ToList())
                psi.EnvironmentVariables.Remove(key);
            return psi;
        }

        static void Run(string root, string args)
        {
            using (Process p = Process.Start(Dotnet(root, args)))
            {
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                Assert.True(p.ExitCode == 0, "dotnet " + args + " failed:\n" + output);
            }
        }

        static Process Start(string root, string args, StringBuilder output)
        {
            Process p = new Process { StartInfo = Dotnet(root, args) };
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.Start();
            p.BeginOutputReadLine();
            p.BeginErrorReadLine();
            return p;
        }

        static void WaitForPort(Process server, int port, StringBuilder output)
        {
            for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(200))
            {
                Assert.False(server.HasExited, "BackOffice stopped:\n" + output);
                try
                {
                    using (TcpClient c = new TcpClient()) { c.Connect(IPAddress.Loopback, port); return; }
                }
                catch (SocketException) { }
            }
            Assert.Fail("BackOffice did not listen on " + port + ":\n" + output);
        }
    }
}
