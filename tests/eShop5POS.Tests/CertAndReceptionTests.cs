using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Gift certificates a whole-bill promotion hands out at the total (满送券, rule FT), and the
    /// tour-group reception record (接待记录) picked at the total.
    /// </summary>
    public class CertAndReceptionTests
    {
        static string Server(string sql) => string.Join(";", Sqlite.Query(Sqlite.BackOffice, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));

        static void ServerExec(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        [Fact]
        public void FullBillCertificate_HandedOutAtTheTotal_RecordedWithTheSale()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) values ('FT','A','满额送券','[AMT]ALL>=T1','R1','0');" +
                "insert into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,approve_flag,rule_no,range_flag,other_para) values " +
                "('FT00012401010001','满10送10元券','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','FT','A','0');" +
                "insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values ('FT00012401010001',1,'T1','10'),('FT00012401010001',1,'R1','QT01'),('FT00012401010001',1,'N1','1')");
            Ui.When<FrmGiftCert>(f =>
            {
                Ui.Key(f, Keys.Return);                                     // the numbered certificate arrives ticked: Enter hands it out
                if (f.Visible) f.Close();
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));   // 14 for a plan from 10
            Assert.DoesNotContain(Ui.Messages, m => m.StartsWith("结算过程出现异常错误"));   // the certificate slip prints
            string flowNo = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString().Trim();
            Assert.Equal("QT01|10|2|" + flowNo, Server("select cert_code, cast(gift_money as int), status, send_flow_no from t_rm_gift_certificate where cert_code='QT01'"));
        }

        /// <summary>
        /// 接待 (FrmReception, where a reception record is entered) and 接待记录 are offered only by trade
        /// version 8 (InitBaseInfo fixes version 1; the other-functions window leaves both out), so
        /// the record is entered on the back office; with the branch setting pos_record_notice the total
        /// opens the record list, and the record picked prices the bill at its guide discount.
        /// </summary>
        [Fact]
        public void ReceptionRecord_ListedAtTheTotal_PickedRecordDiscountsTheSale()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_record_notice','1');" +
                "insert into t_rm_record(record_no,reception_no,agency_no,person_num,branch_no,oper_id,sale_discount,status,oper_date) " +
                "values ('JD0001240101001','R00012401010001','A001',20,'0001','1001',0.5,'0',datetime('now','localtime'));" +
                "insert into t_rm_record_guide(record_no,guide_no,other_fee) values ('JD0001240101001','DY0001',50)");
            string listed = null;
            Ui.When<FrmRecord>(f =>
            {
                Ui.Key(f, Keys.F3);                                         // 查询: the open records with their guides
                var grid = Ui.Field<DataGridView>(f, "dgvRecordList");
                listed = string.Join(";", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["record_no"].Value + "|" + r.Cells["guide_name"].Value));
                Ui.Key(f, Keys.F6);                                         // 确定
            });
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "4", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");                         // the total asks for the record first,
                Ui.Type(main, "+");                                         // then totals at the record's price
            });
            Assert.Equal("JD0001240101001|导游甲", listed);
            Assert.Contains("选择成功，当前接待记录号为【JD0001240101001】", Ui.Messages);
            DataRow line = Sqlite.Query(Sqlite.Sale, "select record_no, sale_price from t_rm_saleflow").Rows[0];
            Assert.Equal("JD0001240101001 4.00", line["record_no"].ToString().Trim() + " " + Convert.ToDecimal(line["sale_price"]).ToString("0.00"));
        }
    }
}
