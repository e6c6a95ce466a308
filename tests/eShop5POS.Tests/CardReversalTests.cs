using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// 储值卡反冲 (member service F4, then F11): a top-up paid by Alipay 1.0 is picked from the card's
    /// top-ups and reversed; the refund goes back through the PayServer stand-in (stubs/PayServer),
    /// started at the POS's port 18911 as OutsidePayTests starts it.
    /// </summary>
    public class CardReversalTests
    {

        /// <summary>The cashier clicks a grid cell with the mouse.</summary>
        static void ClickCell(DataGridView grid, int column, int row)
        {
            Rectangle r = grid.GetCellDisplayRectangle(column, row, false);
            var at = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            foreach (string m in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" }) Ui.Click(grid, m, at);
        }

        static void Card(Form f)
        {
            var card = Ui.Field<TextBox>(f, "tbxCardNo");
            card.Text = "88000001";
            card.Focus();
            Ui.Key(f, Keys.Return);
        }

        /// <summary>
        /// The amount to reverse is mistyped, refused (both amount boxes emptied) and typed again: on
        /// leaving the box it is taken and copied to the refund box.
        /// </summary>
        [Fact]
        public void ReversalAmount_RetypedAfterASlip_IsCopiedToTheRefundBox()
        {
            if (PosRun.Parent()) return;
            Ui.When<FrmVipQueryChoose>(f => Ui.Key(f, Keys.F11));                 // 储值卡反冲
            string refund = null;
            Ui.When<FrmNewSavCardReverse>(f =>
            {
                TextBox amount = Ui.Field<TextBox>(f, "tbxSavAmt");
                amount.Text = "1..0";
                Ui.Call(f, "tbxSavAmt_Leave", null, EventArgs.Empty);             // refused
                amount.Text = "10";
                Ui.Call(f, "tbxSavAmt_Leave", null, EventArgs.Empty);
                refund = Ui.Field<TextBox>(f, "tbxAmt").Text;
                f.Close();
            });
            Pos.Sale<FrmMain>(main => Ui.Key(main, Keys.F4));
            Assert.Contains("请输入有效金额", Ui.Messages);
            Assert.Equal("10", refund);
        }

        [Fact]
        public void Alipay1TopUp_Reversed_TheBalanceFallsAndTheTradeIsRefunded()
        {
            if (PosRun.ParentWithPayServer()) return;
            OutsidePayTests.Alipay1();
            Ui.When<FrmPayWayMore>(f => Ui.Click(Ui.Find(f, c => c.Visible && c.Tag != null && c.Tag.ToString().StartsWith("ZFB|"))));
            Ui.When<FrmPayZfb>(f =>
            {
                Ui.Field<TextBox>(f, "txtBarCode").Text = "281234567890123458";   // the refund ignores it
                Ui.Click(Ui.Field<Control>(f, "btnOk"));
            });
            Ui.When<FrmSavCardAdd>(f =>                                           // 储值卡充值 100.00 by Alipay
            {
                Card(f);
                Ui.Field<TextBox>(f, "tbxSavAmt").Text = "100";
                Ui.Field<TextBox>(f, "tbxAmt").Text = "100";
                Ui.Call(f, "btnPaymentType_Click", null, EventArgs.Empty);
                Ui.Call(f, "btnOk_Click", null, null);
                f.Close();
            });
            Ui.When<FrmVipQueryChoose>(f => Ui.Key(f, Keys.F11));                 // 储值卡反冲
            string offered = null;
            Ui.When<FrmNewSavCardReverse>(f =>
            {
                Card(f);
                DataGridView list = Ui.Field<DataGridView>(f, "dgvList");
                offered = string.Join("|", list.Rows[0].Cells.Cast<DataGridViewCell>().Skip(1).Take(4).Select(c => c.FormattedValue));
                ClickCell(list, 0, 0);                                           // the top-up: its amounts and Alipay are filled in
                Ui.Key(f, Keys.F2);                                              // 确定, yes to both questions
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                main.CallKeyFunc(main.GetKeyFunc("chz"));
                Ui.Key(main, Keys.F4);
            });
            DataTable sav = Sqlite.Query(Sqlite.BackOffice, "select flow_no, oper_type, pay_way, add_amt, status, voucher_no from t_rm_vip_savflow order by flow_id");
            string topUp = sav.Rows[0]["flow_no"].ToString();
            Assert.Equal(topUp + "|100|100|支付宝", offered);
            Assert.Equal(new[] { "充值 ZFB 100 1 ", "冲正 ZFB -100 0 " + topUp }, sav.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Skip(1).Select(v => v is decimal d ? d.ToString("0.##") : v))));
            Assert.Equal("500.00", Sqlite.Query(Sqlite.BackOffice, "select residual_amt from t_rm_vip_info where card_id='88000001'").Rows[0][0].ToString());
            JToken trade = JObject.Parse(File.ReadAllText(PosRun.PayServerTrades())).Properties().Single().Value;
            Assert.Equal("TRADE_CLOSED 100", trade["trade_status"] + " " + (decimal)trade["refund_fee"]);
        }
    }
}
