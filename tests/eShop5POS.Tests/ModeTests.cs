using System.Data;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The POS's modes: training (study) mode.</summary>
    public class ModeTests
    {
        static long Count(string sql) => (long)Sqlite.Scalar(Sqlite.Sale, sql);

        /// <summary>The setup form's "POS进入培训状态" ticked: the login warns, a sale is rung up and paid, but nothing is saved to be sent.</summary>
        [Fact]
        public void TrainingMode_SaleIsPaidButNotSaved()
        {
            if (PosRun.Parent()) return;
            Gfunc.SetLocalSysParam("pos", "studyDisplay", "1", Application.StartupPath + "\\sxebakPOS.ini");
            bool paid = false;
            Ui.When<FrmPay>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                paid = true;
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.True(RetailGlobal.IsStudyFlag);
            Assert.Contains("#0254", Ui.Messages);            // the login's training-mode warning
            Assert.True(paid);
            Assert.Equal(0, Count("select count(*) from t_rm_saleflow"));
            Assert.Equal(0, Count("select count(*) from t_rm_payflow"));
        }

        /// <summary>In training mode the sale form's 扫码付 key (spay) is refused before the pay form opens; the sale is paid in cash.</summary>
        [Fact]
        public void TrainingMode_ScanPayKey_IsRefused()
        {
            if (PosRun.Parent()) return;
            Gfunc.SetLocalSysParam("pos", "studyDisplay", "1", Application.StartupPath + "\\sxebakPOS.ini");
            Ui.When<FrmPay>(pay =>
            {
                Assert.Equal("", Ui.Field<string>(pay, "_payWay"));       // opened by 结算, not by the scan-pay key
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n");
                main.CallKeyFunc(main.GetKeyFunc("spay"));
                Assert.Contains("#813", Ui.Messages);
                Ui.Type(main, "+");
            });
        }
    }
}
