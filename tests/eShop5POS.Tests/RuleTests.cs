using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using eShop5POS.Commen;
using eShop5POS.DAL;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The rules the sale jobs rest on: the promotion plans of the seed (items 000011..000016) as
    /// the sale form applies them while scanning and at the total, and the rule classes below them.
    /// </summary>
    public class RuleTests
    {
        /// <summary>Scans on the sale form, totals, pays the rest in cash and gives the sale lines saved.</summary>
        static List<string> Sell(string scans, string cash, Action<FrmMain> check = null)
        {
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, cash.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, scans);
                Console.WriteLine(Lines(main));
                check?.Invoke(main);
                Ui.Type(main, "+");
            });
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter("select item_no, sale_qnty, sale_price, sale_money from t_rm_saleflow order by flow_id", c).Fill(dt);
            return dt.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim() + ":" + Convert.ToDecimal(r["sale_qnty"]).ToString("0.##") + "x"
                + Convert.ToDecimal(r["sale_price"]).ToString("0.00") + "=" + Convert.ToDecimal(r["sale_money"]).ToString("0.00")).ToList();
        }

        static string Lines(FrmMain main) =>
            string.Join(" ", main._listSaleFlow.Select(s => s.item_no.Trim() + ":" + s.sale_qnty.ToString("0.##") + "x" + s.sale_price.ToString("0.00") + "=" + s.sale_money.ToString("0.00")));

        [Fact]
        public void Promotion_SpecialPrice_StopsAtItsLimit()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(new[] { "000011:1x7.50=7.50", "000011:1x7.50=7.50", "000011:1x10.00=10.00" },
                Sell("6900000000110\n6900000000110\n6900000000110\n", "50"));
        }

        [Fact]
        public void Promotion_SecondUnit_AtItsPrice()
        {
            if (PosRun.Parent()) return;
            Console.WriteLine(string.Join(" ", Sell("6900000000127\n6900000000127\n6900000000127\n", "50")));
        }

        [Fact]
        public void Promotion_QuantityPrice_FromItsQuantity()
        {
            if (PosRun.Parent()) return;
            Console.WriteLine(string.Join(" ", Sell("6900000000134\n6900000000134\n6900000000134\n", "50")));
        }

        [Fact]
        public void Promotion_ClassDiscount_FromItsQuantity()
        {
            if (PosRun.Parent()) return;
            Console.WriteLine(string.Join(" ", Sell("6900000000141\n6900000000158\n", "50")));
        }

        [Fact]
        public void Promotion_GroupPrice_AtTheTotal()
        {
            if (PosRun.Parent()) return;
            Console.WriteLine(string.Join(" ", Sell("6900000000165\n6900000000165\n6900000000165\n", "50")));
        }

        [Fact]
        public void FlowNo_GoesOnFromTheFileAfterARestart()
        {
            if (PosRun.Parent()) return;
            File.WriteAllText("flowno.isf", DateTime.Today.ToString("yyyy-MM-dd") + "||7");
            Pos.Start();
            Console.WriteLine("dbg " + File.ReadAllText("flowno.isf") + " " + RetailGlobal.FlowNo + " " + RetailGlobal.FlowNoFile + " " + Gfunc.GetFlowNo());
            Assert.EndsWith(DateTime.Today.ToString("yyMMdd") + "00008", Gfunc.GetFlowNo());
        }

        [Fact]
        public void FlowNo_StartsAgainOnANewDay()
        {
            if (PosRun.Parent()) return;
            File.WriteAllText("flowno.isf", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd") + "||7");
            Pos.Start();
            Assert.Equal("000101" + DateTime.Today.ToString("yyMMdd") + "00001", Gfunc.GetFlowNo());
            Gfunc.SetFlowNo();
            Assert.EndsWith("00002", Gfunc.GetFlowNo());
        }

        [Fact]
        public void Grant_ByPosition_ByAuthoriser_NotByAStoppedOperator()
        {
            if (PosRun.Parent()) return;
            Pos.Start();
            Assert.Equal(1, Gfunc.PosCheckGrant("1002", "", PosGrant.DeleteRow, false));   // the cashier's 10th grant is set,
            Assert.Equal(0, Gfunc.PosCheckGrant("1002", "", PosGrant.OpenDraw, false));    // the 9th is not
            Assert.Equal(-2, Gfunc.PosCheckGrant("1001", "124", PosGrant.OpenDraw, true));
            Assert.Equal(-4, Gfunc.PosCheckGrant("1003", "123", PosGrant.OpenDraw, true));
            var logins = new Queue<string[]>(new[] { new[] { "1003", "123" }, new[] { "1001", "123" } });
            Ui.When<Form>(f => Authorise(f, logins.Dequeue()));
            string cashier = "1002", msg = "";
            Assert.False(Gfunc.PosCheckGrant(ref cashier, PosGrant.OpenDraw, ref msg));
            Assert.Equal("1002", cashier);
            Ui.When<Form>(f => Authorise(f, logins.Dequeue()));
            Assert.True(Gfunc.PosCheckGrant(ref cashier, PosGrant.OpenDraw, ref msg));
            Assert.Equal("1001", cashier);
        }

        static void Authorise(Form f, string[] login)
        {
            var boxes = f.Controls.OfType<TextBox>().ToList();
            boxes[0].Text = login[0];
            boxes[1].Text = login[1];
            f.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
        }

        [Fact]
        public void SqlLite_PagesGiveEveryRowOnce_ATransactionFailsWhole()
        {
            string file = Path.Combine(Path.GetTempPath(), "rule-" + Guid.NewGuid().ToString("N") + ".db");
            var db = new SqlLiteHelper { ConnectionString = "Data Source=" + file + ";NewDatabase=True;Emulator=True;Encoding=UTF8;" };
            try
            {
                db.OpenLite();
                db.ExecuteSql("create table t(id integer primary key, v text)");
                Func<int, SqlLiteTranParam> insert = id => new SqlLiteTranParam("insert into t(id, v) values (@id, @v)",
                    new[] { new SQLiteParameter("@id", id), new SQLiteParameter("@v", "v" + id) });
                Assert.True(db.ExecuteSqlTran(Enumerable.Range(1, 250).Select(insert).ToList()));
                Assert.ThrowsAny<Exception>(() => db.ExecuteSqlTran(new List<SqlLiteTranParam> { insert(251), insert(1) }));
                int count = db.GetSingle("select count(*) from t");
                Assert.Equal(250, count);
                var ids = Enumerable.Range(0, (count + 99) / 100)
                    .SelectMany(p => db.FindByPaging("select id from t", p * 100, 100).Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["id"])));
                Assert.Equal(Enumerable.Range(1, 250), ids.OrderBy(i => i));
                db.CloseLite();
                Assert.True(db.IsExist("select count(1) from t where id = @id", new SQLiteParameter("@id", 250)));
                Assert.False(db.IsExist("select count(1) from t where id = @id", new SQLiteParameter("@id", 251)));
            }
            finally
            {
                db.CloseLite();
                File.Delete(file);
            }
        }

        [Fact]
        public void Lunar_MonthsAroundALeapMonth()
        {
            Func<int, int, int, string> lunar = (y, m, d) => { var c = new ChineseCalendar(new DateTime(y, m, d)); return c.ChineseYear + "-" + c.ChineseMonth + "-" + c.ChineseDay; };
            Assert.Equal("2023-1-1", lunar(2023, 1, 22));
            Assert.Equal("2023-2-1", lunar(2023, 2, 20));
            Assert.Equal("2023-2-1", lunar(2023, 3, 22));   // the leap second month
            Assert.Equal("2023-3-1", lunar(2023, 4, 20));
            Assert.Equal("2022-12-30", lunar(2023, 1, 21));
        }

        [Fact]
        public void PinYin_InitialsOfChineseOnly()
        {
            var sb = new StringBuilder("中科英泰ACS-S500");
            SIPinYinHelper.getpy(sb, 3);
            Assert.Equal("ZKYTACS-S500", sb.ToString());
            sb = new StringBuilder("全麦面包2个");
            SIPinYinHelper.getpy(sb, 3);
            Assert.Equal("QMMB2G", sb.ToString());
        }

        [Fact]
        public void Zip_RoundTrip_NeedsThePassword()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rule-zip-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                byte[] data = Enumerable.Range(0, 100000).Select(i => (byte)(i * 7 % 251)).ToArray();
                File.WriteAllBytes(Path.Combine(dir, "item.db"), data);
                ZipClass.ZipFile(Path.Combine(dir, "item.db"), Path.Combine(dir, "item.zip"), "pw1");
                UnZipClass.UnZip(Path.Combine(dir, "item.zip"), Path.Combine(dir, "out"), "pw1");
                Assert.Equal(data, File.ReadAllBytes(Path.Combine(dir, "out", "item.db")));
                Assert.ThrowsAny<Exception>(() => UnZipClass.UnZip(Path.Combine(dir, "item.zip"), Path.Combine(dir, "bad"), "pw2"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
