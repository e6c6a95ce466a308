using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Stubs.Payments;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>Sale-form keys the dispatch (CallKeyFunc) routes: 风格切换, 其他付款 and the member key at the pay stage.</summary>
    public class SaleKeyTests
    {
        /// <summary>风格切换 (chk) on the default sale form FrmMain switches between the item panel and the keyboard, and keeps the choice.</summary>
        [Fact]
        public void StyleSwitch_OnTheOldSaleForm_SwitchesTheLayoutAndKeepsIt()
        {
            if (PosRun.Parent()) return;
            Pos.Sale<FrmMain>(main =>
            {
                Control keyboard = Ui.Field<Control>(main, "tblNum");
                bool before = keyboard.Visible;
                Ui.Tap(main, "chk");
                Assert.NotEqual(before, keyboard.Visible);
                Assert.Equal(before ? "0" : "1", Gfunc.GetLocalSysParam("Display", "keyboard_display", "", Application.StartupPath + "\\sxebakPOS.ini"));
            });
        }

        /// <summary>其他付款 (,) on FrmMain: the pay form opens on the tender picker, then the amount; WeChat pays the bill.</summary>
        [Fact]
        public void OtherTenderKey_OnTheOldSaleForm_PicksTheTenderThenTheAmount()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert or replace into t_sys_branch_option(branch_no,var_id,var_value) values ('0001','wzf_sub_mch_id','1900000001')");
            PayPrompt.Answer = title => "130000000000000001";          // the customer's WeChat pay code
            TenderTests.OtherTender("WXF");
            Ui.When<FrmPay>(pay => TenderTests.Settle(pay, () => { }));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Key(main, Keys.Oemcomma);
            });
            DataRow pay = Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, sell_way from t_rm_payflow").Rows.Cast<DataRow>().Single();
            Assert.Equal("WXF 14.00 A", pay["pay_way"] + " " + ((decimal)pay["pay_amount"]).ToString("0.00") + " " + pay["sell_way"]);
        }

        /// <summary>屏蔽打印 (vel) on FrmMain by its default key (`), which 挂单 (p) does not share: asked, then the print is veiled.</summary>
        [Fact]
        public void VeilPrintKey_OnTheOldSaleForm_AsksAndVeilsThePrint()
        {
            if (PosRun.Parent()) return;
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Key(main, Keys.Oemtilde);
                Assert.True(main.IsVeilPrint);
            });
            Assert.Contains("确定要屏蔽打印功能吗？", Ui.Messages);
        }

        /// <summary>The touch buttons' 是否支持tab键 (TabStop) is on as built, so the designer writes it out when a form's button is set off.</summary>
        [Fact]
        public void TouchButtons_TabStopSetOff_IsWrittenByTheDesigner()
        {
            if (PosRun.Parent()) return;
            foreach (Control button in new Control[] { new SmartButton(), new SmartButton_OK(), new SmartButton_Cancel() })
            {
                PropertyDescriptor tabStop = TypeDescriptor.GetProperties(button)["TabStop"];
                Assert.False(tabStop.ShouldSerializeValue(button));
                tabStop.SetValue(button, false);
                Assert.True(tabStop.ShouldSerializeValue(button));
            }
        }

        /// <summary>
        /// The member key (m) on the new sale form at the pay stage opens the member entry, as the
        /// dispatch has it; with no payment entered yet the member is taken and the sale repriced.
        /// </summary>
        [Fact]
        public void MemberKey_AtThePayStageOfTheNewSaleForm_OpensTheMemberEntry()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            bool asked = false;
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmInputVip>(f =>
            {
                asked = true;
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            Ui.When<FrmPayNew>(pay =>
            {
                FrmMainNew main = Ui.Field<FrmMainNew>(pay, "_frmMain");
                Ui.Type(main, "m");
                Assert.True(asked);
                Assert.True(main._vipSaleState);
                Assert.Equal(7.5m, main._listSaleFlow[0].sale_price);  // the member price, not 8
                Ui.Tap(pay, "1", "3", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.True(asked);
        }
    }
}
