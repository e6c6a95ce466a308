using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using eShop5POS.Device;
using eShop5POS.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The sale jobs on the sale form the POS opens by default (FrmMain) and its pay form.</summary>
    public class SaleTests
    {
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        [Fact]
        public void SellByBarcode_PayCash_SavesTheSale()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");           // 20 cash for 14
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");                     // the change is shown; Enter closes the pay form
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Type(main, "+");
            });
            DataTable lines = Sales("select item_no, sale_qnty, sale_money from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001", "000002" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()));
            DataTable pays = Sales("select pay_way, pay_amount, sell_way from t_rm_payflow order by flow_id");
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "A");
        }

        /// <summary>自动组合 at the total ([pos] pos_auto_kb_sale): the bread fits none of its two packages, and the croissant after it is still packed.</summary>
        [Fact]
        public void AutoCombo_PacksTheLineAfterOneThatFitsNoPackage()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_auto_kb_sale", "1");
            // the packages: bread with a cake, bread with biscuits, a croissant at 5
            Sqlite.Exec(Sqlite.BackOffice, @"insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean) values
                ('100001','11','面包蛋糕套餐','01','01','自制','套','',40,40,100,100,'1','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,100,'0'),
                ('100002','12','面包饼干套餐','01','01','自制','套','',20,20,50,50,'1','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,50,'0'),
                ('100003','13','牛角包特惠','01','01','自制','套','',2,2,5,5,'1','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,5,'0')");
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_bd_item_combsplit(comb_item_no,item_no,item_qty) values ('100001','000001',1),('100001','000003',1),('100002','000001',1),('100002','000005',1),('100003','000002',1)");
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            DataTable lines = Sales("select item_no, sale_money from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001 8", "100003 5" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim() + " " + System.Convert.ToDecimal(r["sale_money"]).ToString("0")));
        }

        /// <summary>
        /// The companion offered after a scan (t_bd_item_match, ch_message 1), accepted: its line, 000002,
        /// carries its own name 牛角包, not the scanned 全麦面包's. On both sale forms.
        /// </summary>
        [Fact]
        public void MatchedCompanion_Accepted_CarriesItsOwnName()
        {
            if (PosRun.Parent()) return;
            AcceptMatchedCompanion<FrmMain, FrmPay>();
        }

        [Fact]
        public void MatchedCompanion_Accepted_CarriesItsOwnName_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            AcceptMatchedCompanion<FrmMainNew, FrmPayNew>();
        }

        static void AcceptMatchedCompanion<TMain, TPay>() where TMain : Form where TPay : Form
        {
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_bd_item_match(item_no,match_item_no,memo,ch_message) values ('000001','000002','','1')");
            Ui.When<FrmShowItemMatch>(f => Ui.Field<Button>(f, "btnYes").PerformClick());
            Ui.When<TPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                Assert.Equal(new[] { "000001 全麦面包", "000002 牛角包" }, Ui.Field<List<EVMETOR.MODEL.t_rm_saleflow>>(main, "_listSaleFlow").Select(l => l.item_no + " " + l.last_item_name));
                Ui.Type(main, "+");
            });
        }

        static List<t_pos_printer_out> Receipt(params string[] lines) => lines.Select(l => new t_pos_printer_out { Text = l }).ToList();

        /// <summary>The receipt's order-number code (pos_prn_sheetno_code) by the driver printer: an order line written with a full-width colon, and a short line holding NO above the order line.</summary>
        [Fact]
        public void SheetNoCode_FullWidthColonAndShortNoLine_PrintTheOrderNumber()
        {
            if (PosRun.Parent()) return;
            Ui.Start();
            RetailGlobal.PrintSheetNoCode = 1;
            var printer = new WinPrinter();
            printer.PrintOut("POS", Receipt("单号：02405", "合计 14.00"));
            Assert.Equal("02405", printer.flowNoCode);
            printer = new WinPrinter();
            printer.PrintOut("POS", Receipt("NO.5店", "流水号:10012024050001", "合计 14.00"));
            Assert.Equal("10012024050001", printer.flowNoCode);
        }
    }
}
