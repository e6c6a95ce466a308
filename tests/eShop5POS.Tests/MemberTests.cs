using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The member jobs on the sale form the POS opens by default (FrmMain): a member for the sale, member query, cards, stored value, points.</summary>
    public class MemberTests
    {
        static DataTable Query(string db, string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=" + db + ";NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        /// <summary>The back office's own database (stubs/BackOffice), beside the test's POS.</summary>
        static DataTable Server(string sql) => Query("backoffice/backoffice.db", sql);

        static void ServerExec(string sql)
        {
            using (var c = new SQLiteConnection("Data Source=backoffice/backoffice.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
            {
                c.Open();
                new SQLiteCommand(sql, c).ExecuteNonQuery();
            }
        }

        static void EnterVip(FrmInputVip frm, string input)
        {
            Ui.Field<TextBox>(frm, "txtInput").Text = input;
            Ui.Key(Ui.Field<TextBox>(frm, "txtInput"), Keys.Return);
        }

        [Fact]
        public void VipKey_ByPhone_MemberPriceAndPoints()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','pos_vip_IsLike','0')");   // the store looks members up by phone too
            Ui.When<FrmInputVip>(frm => EnterVip(frm, "13800000001"));
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                Ui.Type(main, "M");
                Ui.WaitUntil(() => main._vipSaleState);
                var line = main._listSaleFlow[0];
                System.Console.WriteLine("line: price " + line.sale_price + " money " + line.sale_money + " vip " + main._vipInfo.card_id);
                Ui.Type(main, "6900000000028\n");
                Ui.Type(main, "+");
            });
            foreach (DataRow r in Query("sale.db", "select * from t_rm_saleflow").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
            foreach (DataRow r in Query("sale.db", "select * from t_rm_payflow").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
            foreach (DataRow r in Server("select card_id,acc_num,now_acc_num,dec_num,consum_amt from t_rm_vip_info").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
        }

        [Fact]
        public void TopUp_StoredValue_RisesOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmSavCardAdd>(frm =>
            {
                var card = Ui.Field<TextBox>(frm, "tbxCardNo");
                card.Text = "88000001";
                card.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "100";
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "100";
                Ui.Call(frm, "btnOk_Click", null, null);
                System.Console.WriteLine("info: " + Ui.Field<Label>(frm, "lbInfo").Text);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));
            foreach (DataRow r in Server("select card_id,residual_amt,save_amt,acc_num from t_rm_vip_info").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
            foreach (DataRow r in Server("select * from t_rm_vip_savflow").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
        }

        [Fact]
        public void VipQuery_FindsTheMember_AndItsStoredValueFlow()
        {
            if (PosRun.Parent()) return;
            ServerExec("insert into t_rm_vip_savflow(card_id,card_no,branch_no,flow_no,oper_type,pay_way,add_amt,pay_amt,before_amt,after_amt,oper_id,oper_date) " +
                "values ('88000001','88000001','0001','SAV0001','充值','RMB',50,50,450,500,'1001',datetime('now','localtime'))");
            int flows = -1, menu = 0;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, menu++ == 0 ? Keys.F2 : Keys.F1));   // 查询会员卡信息, then 储值卡流水
            Ui.When<FrmVipQuery>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtKey").Text = "13800000001";
                Ui.Call(frm, "btnQuery_Click", null, null);
                Ui.Call(frm, "btnOk_Click", null, null);
            });
            Ui.When<FrmSavFlowQuery>(frm =>
            {
                Ui.Field<TextBox>(frm, "txtcard_id").Text = "88000001";
                Ui.Key(frm, Keys.Return);
                flows = Ui.Field<DataGridView>(frm, "dgvFlowMaster").Rows.Count;
                frm.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.F4);
                System.Console.WriteLine("vip " + main._vipSaleState + " " + main._vipInfo.card_id);
                Ui.Key(main, Keys.F4);
                System.Console.WriteLine("flows " + flows);
            });
        }

        [Fact]
        public void IssueCard_NewMemberOnTheServer()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F6));   // 发卡
            Ui.When<FrmMakeVipCard>(frm =>
            {
                Ui.Key(frm, Keys.F5);                                   // 新增
                Ui.Field<TextBox>(frm, "txtCardID").Text = "88000002";
                Ui.Field<TextBox>(frm, "txtCardNO").Text = "88000002";
                Ui.Field<TextBox>(frm, "txtName").Text = "李四";
                Ui.Field<TextBox>(frm, "txtMobile").Text = "13800000002";
                Ui.Key(frm, Keys.F6);                                   // 保存
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            foreach (DataRow r in Server("select card_id,card_no,vip_name,mobile,card_type,card_status,residual_amt,branch_no from t_rm_vip_info").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
        }

        [Fact]
        public void ChangeCard_MovesTheMemberToTheNewCard()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(frm => Ui.Key(frm, Keys.F10));  // 换卡
            Ui.When<FrmVipChange>(frm =>
            {
                var old = Ui.Field<TextBox>(frm, "txtOldCard");
                old.Text = "13800000001";
                old.Focus();
                Ui.Key(frm, Keys.Return);
                Ui.Field<TextBox>(frm, "txtNewCard").Text = "88000009";
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            System.Console.WriteLine(string.Join(";", Ui.Messages));
            foreach (DataRow r in Server("select card_id,card_no,vip_name,mobile,residual_amt,acc_num from t_rm_vip_info").Rows) System.Console.WriteLine(string.Join("|", r.ItemArray));
        }
    }
}
