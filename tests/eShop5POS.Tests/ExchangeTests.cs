using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The exchange (换货) on both sale forms.</summary>
    public class ExchangeTests
    {
        static DataTable Sales(string sql) => Sqlite.Query(Sqlite.Sale, sql);

        static string Rows(string sql) => string.Join(";", Sales(sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.##") : v.ToString().Trim()))));

        /// <summary>
        /// 换货 (c): the 牛角包 (6) of an earlier receipt comes back and a 全麦面包 (8) goes out; the
        /// customer pays the difference of 2 in cash, and the bill keeps both lines.
        /// </summary>
        [Fact]
        public void Exchange_ItemOfAnEarlierReceipt_ForAnother_PaysTheDifference()
        {
            if (PosRun.Parent()) return;
            Gfunc.SetLocalSysParam("pos", "pos_start_oldfrommain", "0", Application.StartupPath + "\\sxebakPOS.ini");
            Exchange<FrmMainNew, FrmPayNew>();
        }

        /// <summary>The same exchange on the default sale form FrmMain (its key c and its pay form FrmPay).</summary>
        [Fact]
        public void Exchange_OnTheDefaultSaleForm_PaysTheDifference()
        {
            if (PosRun.Parent()) return;
            Exchange<FrmMain, FrmPay>();
        }

        static void Exchange<TMain, TPay>() where TMain : Form where TPay : Form
        {
            string sold = null;
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            var cash = new System.Collections.Generic.Queue<string>(new[] { "6", "2" });
            Ui.When<TPay>(pay =>
            {
                Ui.Tap(pay, cash.Dequeue().Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Ui.When<FrmRetInputFlowNo>(f =>
            {
                Ui.Field<TextBox>(f, "txtFlowNo").Text = sold;
                Ui.Call(f, "btnOk_Click", null, System.EventArgs.Empty);
            });
            Ui.When<FrmReturnSelectPLU>(f => Ui.Key(f, Keys.F5));
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "6900000000028\n+");
                sold = Sales("select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Ui.Type(main, "c");
                Ui.Type(main, "6900000000011\n+");
            });
            Assert.Equal("000002|B|6;000001|A|8", Rows($"select item_no, sell_way, sale_money from t_rm_saleflow where flow_no<>'{sold}' order by flow_id"));
            Assert.Equal("RMB|2", Rows($"select pay_way, pay_amount from t_rm_payflow where flow_no<>'{sold}' and sell_way<>'D'"));
        }
    }
}
