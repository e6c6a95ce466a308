using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ObneNex;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// 004 ObneNex against the PayServer stand-in (stubs/PayServer), which the test builds and starts
    /// itself on a free port of 127.0.0.1.
    /// </summary>
    public class ObneNexTests
    {
        [Fact]
        public void ObneNex_PaysQueriesAndRefundsOneTradeThroughPayServer()
        {
            string root = PosRun.RepoRoot();
            int port = PosRun.FreePort();
            GParam.serverPort = port.ToString();   // the POS sets it in ObneNex.ini, [ObneNex] server_port
            string data = Path.Combine(Path.GetTempPath(), "obnenex-trades-" + port + ".json");

            PosRun.Dotnet(root, "build stubs/PayServer/PayServer.csproj -v q -nologo", 300000);
            StringBuilder serverOut = new StringBuilder();
            Process server = PosRun.Start("dotnet", "stubs/PayServer/bin/Debug/net10.0/PayServer.dll --host 127.0.0.1 --port " + port + " --data \"" + data + "\"", root, serverOut);
            try
            {
                PosRun.WaitForPort(server, port, serverOut);
                Ali2ReturnToProduct paid = null, queried = null, refunded = null, after = null;
                Exception error = null;
                const string barcode = "281234567890123456";
                Thread ui = new Thread(() =>
                {
                    try
                    {
                        EvmetorAlipay2Main alipay2 = new EvmetorAlipay2Main();

                        // Pay: the window opens, the cashier scans the buyer's code and presses Enter.
                        AlipayV2PayInfo pay = Info();
                        pay.sell_way = "A";
                        pay.flow_no = "1213000123";
                        pay.total_amount = "12.34";
                        pay.refund_amount = "0";
                        System.Windows.Forms.Timer cashier = new System.Windows.Forms.Timer { Interval = 300 };
                        cashier.Tick += (s, e) =>
                        {
                            Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ObneNex.FrmMain && f.Visible);
                            if (frm == null) return;
                            cashier.Stop();
                            frm.Controls.Find("txtBarCode", true)[0].Text = barcode;
                            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                                .Invoke(frm, new object[] { new KeyEventArgs(Keys.Enter) });
                        };
                        cashier.Start();
                        paid = alipay2.Main(pay);
                        cashier.Dispose();

                        AlipayV2PayInfo query = Info();
                        query.interface_type = EnmPayClientInterfaceType.OrderQuery;
                        query.out_trade_no = paid.out_trade_no;
                        queried = alipay2.Main(query);

                        // Refund (sell_way B): the window submits it at once.
                        AlipayV2PayInfo refund = Info();
                        refund.sell_way = "B";
                        refund.flow_no = "1213000124";
                        refund.total_amount = "12.34";
                        refund.refund_amount = "12.34";
                        refund.out_trade_no = paid.out_trade_no;
                        refund.trade_no = paid.trade_no;
                        refunded = alipay2.Main(refund);

                        after = alipay2.Main(query);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Assert.True(ui.Join(TimeSpan.FromSeconds(120)), "the ObneNex window did not finish; PayServer said:\n" + serverOut);
                Assert.Null(error);

                Assert.Equal(1, paid.tradeflag);
                Assert.Equal("10000", paid.code);
                Assert.StartsWith("TESTDOG10001" + "1213000123", paid.out_trade_no);
                Assert.False(string.IsNullOrEmpty(paid.trade_no));
                Assert.Equal(12.34m, paid.receipt_amount);
                Assert.Equal(barcode, paid.auth_code);

                Assert.Equal(1, queried.tradeflag);
                Assert.Equal("TRADE_SUCCESS", queried.trade_status);
                Assert.Equal(paid.trade_no, queried.trade_no);
                Assert.Equal(12.34m, queried.receipt_amount);

                Assert.Equal(1, refunded.tradeflag);
                Assert.Equal(paid.trade_no, refunded.trade_no);
                Assert.False(string.IsNullOrEmpty(refunded.refund_id));

                Assert.Equal(0, after.tradeflag);
                Assert.Equal("TRADE_CLOSED", after.trade_status);
            }
            finally
            {
                if (!server.HasExited) server.Kill();
                server.WaitForExit();
                File.Delete(data);
            }
        }

        [Fact]
        public void ObneNex_RefundRefusedByItsChecksCanStillBeCancelledWithEscape()
        {
            Ali2ReturnToProduct refunded = null;
            Exception error = null;
            bool stuck = false;
            Thread ui = new Thread(() =>
            {
                try
                {
                    // The refund is submitted at once and refused (no server address); the window stays open.
                    AlipayV2PayInfo refund = Info();
                    refund.server_ip = "";
                    refund.sell_way = "B";
                    refund.flow_no = "1213000125";
                    refund.total_amount = "12.34";
                    refund.refund_amount = "12.34";
                    int ticks = 0;
                    System.Windows.Forms.Timer cashier = new System.Windows.Forms.Timer { Interval = 300 };
                    cashier.Tick += (s, e) =>
                    {
                        Form frm = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is ObneNex.FrmMain && f.Visible);
                        if (frm == null) return;
                        if (++ticks > 1) { stuck = true; cashier.Stop(); frm.Close(); return; }
                        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(frm, new object[] { new KeyEventArgs(Keys.Escape) });
                    };
                    cashier.Start();
                    refunded = new EvmetorAlipay2Main().Main(refund);
                    cashier.Dispose();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ui.Join(TimeSpan.FromSeconds(60)), "the ObneNex window did not finish");
            Assert.Null(error);
            Assert.False(stuck, "Escape was ignored");
            Assert.Equal(0, refunded.tradeflag);
        }

        static AlipayV2PayInfo Info()
        {
            return new AlipayV2PayInfo
            {
                app_id = "2016000000000001",
                store_id = "S001",
                app_name = "eShop5",
                subject = "test",
                softdog_id = "TESTDOG1",
                branch_no = "0001",
                server_ip = "127.0.0.1"
            };
        }
    }
}
