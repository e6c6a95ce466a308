using System.Data;
using System.Linq;
using System.Windows.Forms;
using Stubs.Devices;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The jobs that settings of the back office (branch options) and of the till's ini switch on:
    /// the member's online vouchers offered at member entry once the micro-store answers, the total
    /// refused while the till's clock is off the server's (checkservertime) and stored-value pay with
    /// another card's account (savpayuseothercard), and the shift the login gives (shift_ctrl).
    /// </summary>
    public class SettingsTests
    {
        static void Bo(string sql) => Sqlite.Exec(Sqlite.BackOffice, sql);

        static string Balance(string card) => Sqlite.Scalar(Sqlite.BackOffice, "select cast(residual_amt as int) from t_rm_vip_info where card_id='" + card + "'").ToString();

        /// <summary>会员录入: the 微会员's online voucher of the micro-store (WX0001, a version 3 shop) is offered with the member's vouchers.</summary>
        [Fact]
        public void MemberEntry_MicroStoreAnswers_OffersTheMembersOnlineVoucher()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("wsd_url", PosRun.BackOfficeUrl, true);
            Sqlite.HeadOffice("wx_shopid", "WX0001", true);
            Bo("update t_rm_vip_info set openid='oWX000000001' where card_id='88000001'");
            Ui.When<FrmInputVip>(f =>
            {
                Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
                Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
            });
            string offered = null;
            Ui.When<FrmGiftCertShow>(f =>
            {
                offered = string.Join(",", ((DataTable)Ui.Field<BindingSource>(f, "bindingSource1").DataSource).Rows.Cast<DataRow>()
                    .Select(r => r["giftcert_no"] + "|" + r["from"] + "|" + r["memo"]));
                f.Close();                                                      // not now
            });
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "m");
                Ui.WaitUntil(() => main._vipSaleState);
            });
            Assert.Equal("V0001|线上|满10减5券", offered);
        }

        /// <summary>检查服务器时间, no minutes allowed: the till's clock is behind the server's answer by the time it takes, so the total is refused.</summary>
        [Fact]
        public void Total_ClockOffTheServersByMoreThanTheAllowance_IsRefused()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("checkservertime", "1", true);
            Sqlite.HeadOffice("checkservertimeallowance", "0", true);
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n+");
                Assert.Contains("本地时间变动异常,请将本地时间调整为正常时间", Ui.Field<Label>(main, "lbMessage").Text);
                Assert.Equal(PosOpState.PLU, main._posState);
                Ui.Type(main, "u");                                             // can: the line goes
            });
            Assert.Equal(0, Sqlite.Query(Sqlite.Sale, "select * from t_rm_payflow").Rows.Count);
        }

        /// <summary>
        /// 外来储值卡: the card on the reader is 88000001 (F1), the cashier then types card 88000002;
        /// with savpayuseothercard the pay from the other card's account is stopped and both keep their money.
        /// </summary>
        [Fact]
        public void StoredValue_SwipedCardIsNotTheCardCharged_IsStopped()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("savpayuseothercard", "1", true);
            Bo("create temp table v as select * from t_rm_vip_info where card_id='88000001'; update v set card_id='88000002', card_no='88000002';" +
               "insert into t_rm_vip_info select * from v");
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("vip", "vip_viptype", "明华澳汉", ini);         // the member-card reader, an SLE4442 one on COM1
            Gfunc.SetLocalSysParam("vip", "vip_com", "COM1", ini);
            Gfunc.SetLocalSysParam("vip", "vip_ictype", "SLE4442", ini);
            Pos.Setting("pos_start_oldfrommain", "0");
            IcCardReader.Save(new IcCard { Serial = "S1", Kind = "SLE4442", CardId = "88000001" });
            DevicePrompt.Answer = title => "S1";
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmPaySavCardNew>(f =>
            {
                Ui.Key(f, Keys.F1);                                             // 读卡
                var card = Ui.Field<TextBox>(f, "tbxCardNo");
                card.Text = "88000002";
                Ui.Key(card, Keys.Return);
                Ui.Field<TextBox>(f, "tbxPass").Text = "123456";
                Ui.Key(f, Keys.F8);
                if (f.DialogResult != DialogResult.OK) f.DialogResult = DialogResult.Cancel;
            });
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, "csc");
                Ui.Tap(pay, "can");                                             // the bill is cancelled
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n+"));
            Assert.Contains("【重要提醒】储值卡结算进行刷卡操作，刷卡读取的card_id:88000001和结账时的card_id:88000002不符合，请重新刷卡！", Ui.Messages);
            Assert.Equal("500|500", Balance("88000001") + "|" + Balance("88000002"));
        }

        /// <summary>
        /// 换班管理 (shift_ctrl) with the four shifts' start and end as the back office sets them
        /// (hh:mm:ss, then 1 for the first day or 2 for the next): the shift number (date and shift)
        /// the login form, and the old one, give at each of these times.
        /// </summary>
        static string[] ShiftNumbers(string[] times, params string[] at)
        {
            string[] ids = { "pos_m_starttime", "pos_m_endtime", "pos_a_starttime", "pos_a_endtime", "pos_n_starttime", "pos_n_endtime", "pos_r_starttime", "pos_r_endtime" };
            Sqlite.HeadOffice("shift_ctrl", "1", true);
            for (int i = 0; i < ids.Length; i++) Sqlite.HeadOffice(ids[i], times[i], true);
            Pos.Start();
            RetailGlobal.OpenDefDateTime = true;
            return at.SelectMany(t =>
            {
                RetailGlobal.DefDateTime = System.DateTime.Parse(t);
                new FrmLogin(Pos.Back).Dispose();
                string login = RetailGlobal.ShiftNumber;
                new FrmLogin_bak(Pos.Back).Dispose();
                return new[] { login, RetailGlobal.ShiftNumber };
            }).ToArray();
        }

        /// <summary>The night shift (22:00 to 06:00) is the first: at 10:00 and 15:00 the login gives today's shift 2 and 3.</summary>
        [Fact]
        public void Login_AfterANightFirstShift_GivesTheSameDayShiftOfTheClock()
        {
            if (PosRun.Parent()) return;
            string[] numbers = ShiftNumbers(new[] { "22:00:001", "06:00:002", "06:00:002", "14:00:002", "14:00:002", "22:00:002", "00:00:00", "00:00:00" },
                "2024-03-10 10:00", "2024-03-10 15:00");
            Assert.Equal(new[] { "202403102", "202403102", "202403103", "202403103" }, numbers);
        }

        /// <summary>The fourth shift runs from 23:00 to 02:00: before and after midnight it is the shift that began on the 10th.</summary>
        [Fact]
        public void Login_FourthShiftAcrossMidnight_IsDatedByTheDayItBegan()
        {
            if (PosRun.Parent()) return;
            string[] numbers = ShiftNumbers(new[] { "08:00:001", "14:00:001", "14:00:001", "20:00:001", "20:00:001", "23:00:001", "23:00:001", "02:00:002" },
                "2024-03-10 23:30", "2024-03-11 01:00");
            Assert.Equal(new[] { "202403104", "202403104", "202403104", "202403104" }, numbers);
        }
    }
}
