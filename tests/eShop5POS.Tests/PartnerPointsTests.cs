using System;
using System.Data;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Stubs.FaceRecognition;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The partner tenders behind the other-tenders picker: 众享积分 (LDF, FrmPayLDF) against the 众享
    /// points-pay server and 店播券 (DBQ, FrmStorePlayPay / FrmStorePlayPayNew) against the 店播 API, both
    /// stood in by the back-office program (PointPay, StorePlay); and the 店播 face lookup (branch option
    /// storeplayuseface) in the stored-value top-up and pay, through the face SDK's stand-in.
    /// </summary>
    public class PartnerPointsTests
    {
        static string Bo(string sql) => string.Join(";", Sqlite.Query(Sqlite.BackOffice, sql).Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray)));

        static string[] Pays() => Sqlite.Query(Sqlite.Sale, "select pay_way, pay_amount, sell_way, pay_card, memo from t_rm_payflow order by sell_way, flow_id").Rows.Cast<DataRow>()
            .Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.00") : Convert.ToString(v).Trim()))).ToArray();

        /// <summary>The till's 众享 settings ([ldset] in sxebakPOS.ini): its store, and the points-pay server at the back office's address.</summary>
        static void Points()
        {
            string ini = Application.StartupPath + "\\sxebakPOS.ini";
            Gfunc.SetLocalSysParam("ldset", "LDBranchNo", "0001", ini);
            Gfunc.SetLocalSysParam("ldset", "LDBranchName", "0001|测试门店", ini);
            Gfunc.SetLocalSysParam("ldset", "LDStHost", new Uri(PosRun.BackOfficeUrl).Authority, ini);
        }

        /// <summary>Member 88000001 (张三) bound to his 店播 face SPF00000001 on the back office.</summary>
        static void FaceBound() => Sqlite.Exec(Sqlite.BackOffice, "update t_rm_vip_info set face_id='SPF00000001' where card_id='88000001'");

        static void Member(FrmInputVip f)
        {
            Ui.Field<TextBox>(f, "txtInput").Text = "88000001";
            Ui.Key(Ui.Field<TextBox>(f, "txtInput"), Keys.Return);
        }

        [Fact]
        public void PartnerPoints_PayTheBill_ThenItsReturnGivesThePointsBack()
        {
            if (PosRun.Parent()) return;
            Points();
            Ui.When<FrmPayLDF>(f =>
            {
                TextBox code = Ui.Field<TextBox>(f, "txtCode");
                if (code.Enabled) code.Text = "660000000000000001";           // the member's pay code: the window shows what the points cover
                Ui.Click(Ui.Field<Control>(f, "btnQuery"));                   // 付款
            });
            Ui.When<FrmPay>(pay =>
            {
                TenderTests.Picked(pay, "LDF");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            string sold = null, paid = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n+");
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                paid = Bo("select points from zx_member where card_no='ZX00000001'") + " " + Bo("select out_order_id, point_pay_amount, point_consumed, status from zx_order");
                Ui.Type(main, "a+");
            });
            Assert.Equal(new[] { "LDF|14.00|A||1400|众享积分付款|", "LDF|14.00|B||1400|众享积分付款|" }, Pays());
            Assert.Equal("600 " + sold + "|14|1400|1", paid);
            Assert.Equal("2000 2|14|1400", Bo("select points from zx_member where card_no='ZX00000001'") + " " + Bo("select status, refund_amount, refund_points from zx_order"));
        }

        [Fact]
        public void PartnerPoints_MoreThanTheMemberHas_IsRefused()
        {
            if (PosRun.Parent()) return;
            Points();
            Sqlite.Exec(Sqlite.BackOffice, "update zx_member set points=500 where card_no='ZX00000001'");   // 5.00 worth
            Ui.When<FrmPayLDF>(f =>
            {
                Ui.Field<TextBox>(f, "txtCode").Text = "660000000000000001";
                Ui.Field<TextBox>(f, "txtScore").Text = "600";
                Ui.Click(Ui.Field<Control>(f, "btnQuery"));
                Ui.Click(Ui.Field<Control>(f, "btnCancel"));
            });
            Ui.When<FrmPay>(pay =>
            {
                TenderTests.Picked(pay, "LDF");
                Ui.Tap(pay, "can");                                           // 整单取消
            });
            Pos.Sale<FrmMain>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Contains("该笔最多可以使用:500积分，则不允许付款！", Ui.Messages);
            Assert.Empty(Pays());
            Assert.Equal("500", Bo("select points from zx_member where card_no='ZX00000001'"));
            Assert.Equal("", Bo("select * from zx_order"));
        }

        /// <summary>
        /// The member's 店播 coupons on the 店播券 window of the sale form's pay form: both ticked pay 8.00 of
        /// the member's 13.00 bill (5.00 and 3.00 for their goods) and the rest is cash; then the job goes on.
        /// confirm, if given, is what the cashier does on the window instead of 付款; baseUrl another 店播 API.
        /// </summary>
        static void StorePlayCoupons<TMain, TPay, TWindow>(Action<TMain> then = null, bool inTheirBox = false, Action<TWindow> confirm = null, string baseUrl = null) where TMain : Form where TPay : Form where TWindow : Form
        {
            FaceBound();
            Sqlite.HeadOffice("storeplaybaseurl", baseUrl ?? PosRun.BackOfficeUrl + "storeplay", true);
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmInputVip>(Member);
            Ui.When<TWindow>(f =>
            {
                DataGridView grid = Ui.Field<DataGridView>(f, "dgvSpecList");
                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    if (inTheirBox) grid.Rows[i].Cells["chk_item"].Value = "1";      // the check box itself keeps its TrueValue
                    else Ui.Call(f, "dgvSpecList_CellClick", grid, new DataGridViewCellEventArgs(0, i));
                    Ui.Call(f, "dgvSpecList_CellContentClick", grid, new DataGridViewCellEventArgs(0, i));
                }
                if (confirm != null) confirm(f);
                else Ui.Key(f, Keys.F5);                                      // 付款
            });
            Ui.When<TPay>(pay =>
            {
                TenderTests.Picked(pay, "DBQ");
                TenderTests.Picked(pay, "RMB");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<TMain>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Call(main, "CallKeyFunc", Ui.Call(main, "GetKeyFunc", "vip"));
                Ui.Type(main, "+");
                then?.Invoke(main);
            });
        }

        /// <summary>On the old sale form, then the receipt's return gives the coupons back to the member on 店播.</summary>
        [Fact]
        public void StorePlayCoupons_OnTheOldSaleForm_PayTheirGoods_AndTheReturnGivesThemBack()
        {
            if (PosRun.Parent()) return;
            string sold = null, used = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            StorePlayCoupons<FrmMain, FrmPay, FrmStorePlayPay>(main =>
            {
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                used = Bo("select id, status, sync_id from dbq_coupon_record order by id");
                Ui.Type(main, "a+");
            });
            Assert.Equal(new[] { "DBQ|8.00|A|88000001|101,102", "RMB|5.00|A||", "DBQ|8.00|B|88000001|101,102", "RMB|5.00|B||" }, Pays());
            Assert.Equal("101|1|1;102|1|1", used);
            Assert.Equal("101|0;102|0", Bo("select id, status from dbq_coupon_record order by id"));
        }

        [Fact]
        public void StorePlayCoupons_OnTheNewSaleForm_PayTheirGoods()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            StorePlayCoupons<FrmMainNew, FrmPayNew, FrmStorePlayPayNew>();
            Assert.Equal(new[] { "DBQ|8.00|A|88000001|101,102", "RMB|5.00|A||" }, Pays());
            Assert.Equal("101|1|1;102|1|1", Bo("select id, status, sync_id from dbq_coupon_record order by id"));
        }

        /// <summary>Coupons ticked in their check box: the 店播券 line is the 8.00 they cover, not the 5.00 they leave.</summary>
        [Fact]
        public void StorePlayCoupons_TickedInTheirBox_PayWhatTheyCover()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            StorePlayCoupons<FrmMainNew, FrmPayNew, FrmStorePlayPayNew>(inTheirBox: true);
            Assert.Equal(new[] { "DBQ|8.00|A|88000001|101,102", "RMB|5.00|A||" }, Pays());
        }

        internal static string ErrorLog() => System.IO.File.ReadAllText("log/Error" + DateTime.Today.ToString("yyyyMMdd") + ".txt");

        /// <summary>店播's use of the coupons, and their refund on the return, are logged with the amount due on the window, not the hidden label's 99999.00.</summary>
        [Fact]
        public void StorePlayCoupons_UseAndRefund_LogTheAmountDue()
        {
            if (PosRun.Parent()) return;
            string sold = null;
            BillTests.ReturnBySheet(() => sold, f => Ui.Key(f, Keys.F5));
            StorePlayCoupons<FrmMain, FrmPay, FrmStorePlayPay>(main =>
            {
                sold = Sqlite.Query(Sqlite.Sale, "select flow_no from t_rm_payflow").Rows[0][0].ToString();
                Ui.Type(main, "a+");
            });
            Assert.Contains("消费成功,会员id:88000001,礼券id:101,102,,金额:13.00", ErrorLog());
            Assert.Contains("退款成功,会员id:88000001,礼券id:101,102,,金额:13.00", ErrorLog());
        }

        [Fact]
        public void StorePlayCoupons_Use_LogsTheAmountDue_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            StorePlayCoupons<FrmMainNew, FrmPayNew, FrmStorePlayPayNew>();
            Assert.Contains("消费成功,会员id:88000001,礼券id:101,102,,金额:13.00", ErrorLog());
        }

        /// <summary>店播 refuses the coupons' use (one is used meanwhile): the window says so and stays, and the cashier pays again once they can be used.</summary>
        [Fact]
        public void StorePlayCoupons_UseRefused_TheWindowStaysToPayAgain()
        {
            if (PosRun.Parent()) return;
            StorePlayCouponsUseRefused<FrmMain, FrmPay, FrmStorePlayPay>();
        }

        [Fact]
        public void StorePlayCoupons_UseRefused_OnTheNewSaleForm()
        {
            if (PosRun.Parent()) return;
            Pos.Setting("pos_start_oldfrommain", "0");
            StorePlayCouponsUseRefused<FrmMainNew, FrmPayNew, FrmStorePlayPayNew>();
        }

        static void StorePlayCouponsUseRefused<TMain, TPay, TWindow>() where TMain : Form where TPay : Form where TWindow : Form
        {
            StorePlayCoupons<TMain, TPay, TWindow>(confirm: f =>
            {
                Sqlite.Exec(Sqlite.BackOffice, "update dbq_coupon_record set status='1' where id=102");
                Ui.Key(f, Keys.F5);
                Sqlite.Exec(Sqlite.BackOffice, "update dbq_coupon_record set status='0' where id=102");
                Ui.Key(f, Keys.F5);
            });
            Assert.Contains("店播券扣减失败!", Ui.Messages);
            Assert.Equal(new[] { "DBQ|8.00|A|88000001|101,102", "RMB|5.00|A||" }, Pays());
            Assert.Equal("101|1|1;102|1|1", Bo("select id, status, sync_id from dbq_coupon_record order by id"));
        }

        /// <summary>店播 answers 200 with no data: the window says there are no coupons, and the bill is paid in cash.</summary>
        [Fact]
        public void StorePlayCoupons_AnswerWithoutData_NoCouponsToPick()
        {
            if (PosRun.Parent()) return;
            var api = new HttpListener();
            string url = "http://127.0.0.1:" + PosRun.FreePort() + "/";
            api.Prefixes.Add(url);
            api.Start();
            new Thread(() =>
            {
                byte[] reply = Encoding.UTF8.GetBytes("{\"code\":200,\"msg\":\"success\"}");
                while (true) { HttpListenerContext c = api.GetContext(); c.Response.OutputStream.Write(reply, 0, reply.Length); c.Response.Close(); }
            }) { IsBackground = true }.Start();
            string shown = null;
            StorePlayCoupons<FrmMain, FrmPay, FrmStorePlayPay>(baseUrl: url + "storeplay", confirm: f =>
            {
                shown = Ui.Field<Label>(f, "lbMsg").Text;
                Ui.Click(Ui.Field<Control>(f, "btnClose"));
            });
            Assert.Equal("提示:当前并无可用礼券！请重试!", shown);
            Assert.Equal(new[] { "RMB|13.00|A||" }, Pays());
        }

        /// <summary>店播 registers a phone that is a card's number and another card's mobile: the card with that mobile is taken.</summary>
        [Fact]
        public void StorePlayCardId_PhoneOnSeveralCards_TakesTheOneWithThatMobile()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_rm_vip_info(card_id,card_no,card_type,vip_name,mobile,card_status) values ('88000002','13800000001','01','李四','','0')");
            bool found = false;
            string created = "";
            Pos.Sale<FrmMain>(main => found = StorePlayFaceMarager.GetStorePlayCardId("SPF00000001", "张三", "13800000001", ref created));
            Assert.True(found);
            Assert.Equal("", created);
        }

        /// <summary>
        /// The shop's 店播 face (branch option storeplayuseface) on a till with face recognition and 极速付 on:
        /// 张三 in front of the camera is the face SPF00000001 of the face platform, bound to member 88000001.
        /// </summary>
        static void StorePlayFace()
        {
            Sqlite.HeadOffice("storeplayuseface", "1", true);
            Pos.Setting("is_UseFace", "1");
            Pos.Setting("pos_open_jsf", "1");
            FaceBound();
            FaceStore.Use(faces => { faces.Add(new FaceRecord { Face = "张三", FaceID = "SPF00000001" }); return 0; });
            FacePrompt.Answer = title => "张三";
        }

        [Fact]
        public void StorePlayFace_InTheTopUp_FindsTheCard()
        {
            if (PosRun.Parent()) return;
            StorePlayFace();
            Ui.When<FrmSavCardAdd>(frm =>
            {
                Ui.Call(frm, "btnGetFaceId_Click", null, EventArgs.Empty);
                Ui.Field<TextBox>(frm, "tbxSavAmt").Text = "100";
                Ui.Field<TextBox>(frm, "tbxAmt").Text = "100";
                Ui.Call(frm, "btnOk_Click", null, null);
                frm.Close();
            });
            Pos.Sale<FrmMain>(main => main.CallKeyFunc(main.GetKeyFunc("chz")));   // the top-up key
            Assert.Equal("600.00", Bo("select residual_amt from t_rm_vip_info where card_id='88000001'"));
        }

        [Fact]
        public void StorePlayFace_InTheStoredValuePay_FindsTheCard()
        {
            if (PosRun.Parent()) return;
            StorePlayFace();
            Pos.Setting("pos_start_oldfrommain", "0");
            Ui.When<FrmMemo>(memo => Ui.Field<Button>(memo, "btnCancel").PerformClick());
            Ui.When<FrmPaySavCardNew>(f =>
            {
                Ui.Call(f, "btnGetFaceId_Click", null, EventArgs.Empty);
                Ui.Field<TextBox>(f, "tbxPass").Text = "123456";
                Ui.Key(f, Keys.F8);                                           // pay 14 from the card
            });
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, "csc");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMainNew>(main => Ui.Type(main, "6900000000011\n6900000000028\n+"));
            Assert.Equal("SAV|14.00|A|88000001", string.Join("|", Pays().Single().Split('|').Take(4)));
            Assert.Equal("486", Bo("select cast(residual_amt as int) from t_rm_vip_info where card_id='88000001'"));
        }
    }
}
