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
        /// <summary>The line prices on the sale form after each scan of the last Sell.</summary>
        static readonly List<string> Steps = new List<string>();

        /// <summary>Scans the barcodes (or types the keys of a short entry; "\b" is Backspace) on the sale form, totals, pays in cash and gives the sale lines saved.</summary>
        static List<string> Sell(string cash, params string[] barcodes)
        {
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, cash.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                foreach (string barcode in barcodes)
                {
                    if (barcode == "\b") Ui.Key(main, Keys.Back);
                    else Ui.Type(main, barcode.Length > 6 ? barcode + "\n" : barcode);
                    Steps.Add(string.Join(" ", main._listSaleFlow.Select(s => s.sale_price.ToString("0.00"))));
                }
                Ui.Type(main, "+");
            });
            var dt = Sqlite.Query(Sqlite.Sale, "select item_no, sale_qnty, sale_price, sale_money from t_rm_saleflow order by flow_id");
            return dt.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim() + ":" + Convert.ToDecimal(r["sale_qnty"]).ToString("0.##") + "x"
                + Convert.ToDecimal(r["sale_price"]).ToString("0.00") + "=" + Convert.ToDecimal(r["sale_money"]).ToString("0.00")).ToList();
        }

        [Fact]
        public void Promotion_SpecialPrice_UpToItsLimit()
        {
            if (PosRun.Parent()) return;
            // 3 on the special-price line is refused (2 an order), 2 is taken; a third unit sells at its price
            Assert.Equal(new[] { "000011:2x7.50=15.00", "000011:1x10.00=10.00" }, Sell("50", "6900000000110", "3*", "\b", "2*", "6900000000110"));
            Assert.Contains(Ui.Messages, m => m.Contains("每单限量2"));
        }

        [Fact]
        public void Promotion_EverySecondUnit_AtItsPrice()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(new[] { "000012:1x3.00=3.00", "000012:1x3.00=3.00", "000012:1x6.00=6.00", "000012:1x6.00=6.00" },
                Sell("50", "6900000000127", "6900000000127", "6900000000127", "6900000000127"));
            Assert.Equal(new[] { "6.00", "3.00 6.00", "3.00 6.00 6.00", "3.00 3.00 6.00 6.00" }, Steps);
        }

        [Fact]
        public void Promotion_QuantityPrice_FromItsQuantity()
        {
            if (PosRun.Parent()) return;
            // the third cup brings all to 4; deleting one (u) takes them back to 5
            Assert.Equal(new[] { "000013:1x5.00=5.00", "000013:1x5.00=5.00" }, Sell("50", "6900000000134", "6900000000134", "6900000000134", "u"));
            Assert.Equal(new[] { "5.00", "5.00 5.00", "4.00 4.00 4.00", "5.00 5.00" }, Steps);
        }

        [Fact]
        public void Promotion_ClassDiscount_FromItsQuantity()
        {
            if (PosRun.Parent()) return;
            Assert.Equal(new[] { "000014:1x8.00=8.00", "000015:1x16.00=16.00" }, Sell("50", "6900000000141", "6900000000158"));
            Assert.Equal(new[] { "10.00", "8.00 16.00" }, Steps);
        }

        [Fact]
        public void Promotion_GroupPrice_AtTheTotal()
        {
            if (PosRun.Parent()) return;
            // three for 20 is shared out at the total, the cent left over on one unit; the fourth sells at 10
            Assert.Equal(new[] { "000016:1x10.00=10.00", "000016:1x6.66=6.66", "000016:1x6.67=6.67", "000016:1x6.67=6.67" },
                Sell("50", "6900000000165", "6900000000165", "6900000000165", "6900000000165"));
        }

        [Fact]
        public void Promotion_MemberDay_ClassDiscount()
        {
            if (PosRun.Parent()) return;
            // today is a member day (by day of month) for every card type, class 05 at 0.7
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_vipday_dis','1/2/" + DateTime.Today.Day.ToString("00") +
                "'),('0001','pos_vipday_cardtype','ALL'); insert into t_rm_vipday_itemcls(item_clsno,discount) values ('05',0.7)");
            Ui.When<FrmInputVip>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
            });
            // the member (M) gets class 05 at 0.7 instead of its member price 10; class 01 keeps its member price
            Assert.Equal(new[] { "000014:1x7.00=7.00", "000001:1x7.50=7.50" }, Sell("50", "6900000000141", "6900000000011", "M"));
            Assert.Equal(new[] { "10.00", "10.00 8.00", "7.00 7.50" }, Steps);
        }

        /// <summary>
        /// A return without the receipt on a member day for card type 02 only, with a Kezhi member of
        /// level 01 (no card member): class 05 keeps its price 10, not the member day's 0.7. On both
        /// sale forms.
        /// </summary>
        [Fact]
        public void Return_MemberDay_OnlyForItsCardTypes_KezhiMember()
        {
            if (PosRun.Parent()) return;
            KezhiMemberReturnOnMemberDay<FrmMain, FrmPay>();
        }

        [Fact]
        public void Return_MemberDay_OnlyForItsCardTypes_KezhiMember_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            KezhiMemberReturnOnMemberDay<FrmMainNew, FrmPayNew>();
        }

        static void KezhiMemberReturnOnMemberDay<TMain, TPay>() where TMain : Form where TPay : Form
        {
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_vipday_dis','1/2/" + DateTime.Today.Day.ToString("00") +
                "'),('0001','pos_vipday_cardtype','02'); insert into t_rm_vipday_itemcls(item_clsno,discount) values ('05',0.7)");
            Ui.When<FrmReturnMemo>(f => Ui.Key(f, Keys.Return));
            Ui.When<TPay>(pay =>
            {
                Ui.Tap(pay, "1", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<TMain>(main =>
            {
                Ui.Answers.Enqueue(DialogResult.Cancel);      // no receipt
                Ui.Type(main, "a");
                Ui.Call(main, "SetKeZhiMemberSaleState", new EVMETOR.ESHOP5.Kezhi.MemberKeZhiDTO { levelCode = "01", sale_way = "0", PriceDiscount = 1m });
                Ui.Type(main, "6900000000141\n");
                Assert.Equal(10m, Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow").Single().sale_price);
                Ui.Type(main, "+");
            });
        }

        [Fact]
        public void Promotion_PriceChange_OnTheWeekdayOfItsPlan()
        {
            if (PosRun.Parent()) return;
            // a price change (PG) for today only: the week flags run Monday first, as in the seed's other plans
            int day = DateTime.Today.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)DateTime.Today.DayOfWeek;
            string week = new string('0', day - 1) + "1" + new string('0', 7 - day);
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,approve_flag,rule_no,range_flag,other_para) values " +
                "('PG00012401010001','全麦面包改价6元','','2024-01-01 00:00:00','2099-12-31 00:00:00','" + week + "','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','PG','I','0');" +
                "insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values ('PG00012401010001',1,'ITEM1','000001'),('PG00012401010001',1,'R1','6')");
            Assert.Equal(new[] { "000001:1x6.00=6.00" }, Sell("50", "6900000000011"));
        }

        /// <summary>满减 (FS) with the linked item bought, over a class or brand (range O): 30.00 of class 01 reaches the 20.00 threshold, so 5.00 comes off that line.</summary>
        [Fact]
        public void Promotion_FullReductionOverAClassOrBrand_FromItsThreshold()
        {
            var plan = new t_rm_plan_master { rule_no = "FS", range_flag = "O", rule_condition = "AMT",
                DicParm = new Dictionary<string, string> { { "MITEM1", "000001" }, { "NIT1", "1" }, { "CLS1", "01" }, { "T1", "20" }, { "R1", "5" } } };
            var lines = new List<t_rm_saleflow> {
                new t_rm_saleflow { item_no = "000001", item_clsno = "0101", sale_qnty = 1, sale_price = 30, source_price = 30, sale_money = 30 },
                new t_rm_saleflow { item_no = "000002", item_clsno = "0201", sale_qnty = 1, sale_price = 10, source_price = 10, sale_money = 10 } };
            Assert.True(PromotionHelper.ExecResultOfAddForFU(lines, new GroupModel(), new List<GroupModel>(), new List<GroupModel>(), new GroupModel(), plan, null));
            Assert.Equal(new[] { 25m, 10m }, lines.Select(l => l.sale_money));
        }

        [Fact]
        public void FlowNo_GoesOnFromTheFileAfterARestart()
        {
            if (PosRun.Parent()) return;
            File.WriteAllText("flowno.isf", DateTime.Today.ToString("yyyy-MM-dd") + "||7");
            Pos.Start();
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
        public void FlowNo_AnEmptyFileIsWrittenAnewAtTheStart()
        {
            if (PosRun.Parent()) return;
            File.WriteAllText("flowno.isf", "");
            Pos.Start();
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd") + "||" + RetailGlobal.FlowNo, File.ReadAllText("flowno.isf"));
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
            Assert.False(Gfunc.PosCheckGrant(ref cashier, PosGrant.OpenDraw, ref msg));   // a stopped authoriser
            Assert.Equal("1002", cashier);
            Assert.Contains("停用", msg);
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
