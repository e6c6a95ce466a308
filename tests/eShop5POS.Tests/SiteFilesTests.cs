using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// What the POS fetches from the back office's web site beside its web services (second-screen
    /// adverts, item pictures, the login logo, the site's date, the web shop's menu counts), and the
    /// ACS-L PC scale's service on the till.
    /// </summary>
    public class SiteFilesTests
    {
        static List<t_rm_saleflow> Lines(FrmMain main) => Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");

        /// <summary>A file the POS fetched is the back office's (its seeded placeholder).</summary>
        static void SameAs(string siteFile, string local) =>
            Assert.Equal(File.ReadAllBytes(Path.Combine("backoffice/site", siteFile)), File.ReadAllBytes(local));

        [Fact]
        public void SecondScreenAdvertsAndLoginLogo_AreDownloadedAndShown()
        {
            if (PosRun.Parent()) return;
            Sqlite.HeadOffice("UnifySetAdvertise", "1", true);                                     // the head office sets the second screens
            Sqlite.HeadOffice("SysLoginPageLogo", "~/Photo/SysLog/login.png");
            Sqlite.Exec(Sqlite.BackOffice, "insert into bo_ad_file(type,branch_no,file_name,com_no) values ('1','0001',@p0,'1'),('4','ALL',@p1,'1')", "advert.png", "logo.png");
            Pos.Start();                                         // its download step fetches the second screen's files (Gfunc.DoubleDownloadData)
            ViceController.SettingInfo screen = ViceController.ViceManager.GetViceManager().Setting;
            Assert.Equal(new[] { Application.StartupPath + @"\DoubleScreenFiles\advert.png" }, screen.PlayFileList);
            Assert.Equal(Application.StartupPath + @"\DoubleScreenFiles\logo.png", screen.LogoPath);
            SameAs("DoubleScreenFiles/advert.png", "DoubleScreenFiles/advert.png");
            SameAs("DoubleScreenFiles/logo.png", "DoubleScreenFiles/logo.png");
            PictureBox logo = Ui.Field<PictureBox>(Pos.Login(), "picLoginLogo");
            SameAs("Photo/SysLog/login.png", logo.ImageLocation);
            Ui.WaitUntil(() => logo.Image != null);
            Assert.Equal(16, logo.Image.Width);
        }

        /// <summary>播放文件更新 with two files, the second held open on the till (its download fails and asks): 退出 stays off until the list is done.</summary>
        [Fact]
        public void AdvertUpdate_ExitStaysOffUntilTheLastFile()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into bo_ad_file(type,branch_no,file_name,com_no) values ('1','0001',@p0,'1'),('1','0001',@p1,'1')", "advert.png", "logo.png");
            Pos.Start();
            var update = new FrnAdvertisementUpdate("1");
            Control exit = Ui.Field<Control>(update, "btnExit");
            bool early = false;
            exit.EnabledChanged += (s, e) => early |= exit.Enabled && !update.IsSucces;
            using (File.Open(Path.Combine(Application.StartupPath, "DoubleScreenFiles", "logo.png"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
                update.ShowDialog();                                                               // the question is answered 是: go on
            Assert.True(update.IsSucces);
            Assert.Single(Ui.Messages);
            Assert.False(early);
        }

        /// <summary>
        /// 播放文件更新 closed while its first file is still coming in: the worker goes on without
        /// posting to the gone window, also when the second file (held open on the till) fails and
        /// the question is answered 否.
        /// </summary>
        [Fact]
        public void AdvertUpdate_ClosedWhileDownloading_TheWorkerEndsQuietly()
        {
            if (PosRun.Parent()) return;
            File.WriteAllBytes("backoffice/site/DoubleScreenFiles/big.bin", new byte[16 << 20]);
            Sqlite.Exec(Sqlite.BackOffice, "insert into bo_ad_file(type,branch_no,file_name,com_no) values ('1','0001',@p0,'1'),('1','0001',@p1,'1')", "big.bin", "logo.png");
            Pos.Start();
            var update = new FrnAdvertisementUpdate("1");
            Ui.When<FrnAdvertisementUpdate>(f => f.Close());
            Ui.Answers.Enqueue(DialogResult.No);
            using (File.Open(Path.Combine(Application.StartupPath, "DoubleScreenFiles", "logo.png"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            {
                update.ShowDialog();
                Assert.False(update.IsSucces);                                                     // closed before the list was done
                Ui.WaitUntil(() => update.IsSucces, 120);                                          // the worker ends the list
            }
            System.Threading.Thread.Sleep(500);                                                    // and its last call
            Application.DoEvents();
            Assert.Single(Ui.Messages);
        }

        /// <summary>The setup form's 增量下载图片 and 全部下载图片 (ThreadDataCheck's automatic download runs the first).</summary>
        [Fact]
        public void ItemPictures_AreDownloadedForTheSecondScreen()
        {
            if (PosRun.Parent()) return;
            Sqlite.Exec(Sqlite.BackOffice, "insert into t_sys_cm_datapic(key1,item_picture,update_date) values (@p0,@p1,datetime('now','localtime'))",
                "000021", "~/ItemPic/000021/000021.png");                                         // 酸奶面包's picture, uploaded at the back office
            Pos.Start();
            string local = Path.Combine(Application.StartupPath, "ItemPic/000021/000021.png");
            Ui.When<FrmLoginSelectSetup>(s => Ui.Key(s, Keys.F1));                                 // POS前台设置
            Ui.When<FrmSetupEx>(f =>
            {
                Ui.Click(Ui.Field<Control>(f, "IncPicDown"));
                SameAs("ItemPic/000021/000021.png", local);
                File.Delete(local);
                Ui.Click(Ui.Field<Control>(f, "AllPicDown"));                                         // fetches what is missing again
                SameAs("ItemPic/000021/000021.png", local);
                f.Close();
            });
            var login = new FrmLogin(Pos.Back);
            login.Show();
            Ui.Field<TextBox>(login, "txtUser").Text = "1001";
            Ui.Field<TextBox>(login, "txtPwd").Text = "123";
            Ui.Key(login, Keys.F1);                                                                 // F1: log in to the settings
            Ui.Check();
            Assert.Equal(new[] { "增量下载商品图片成功！", "全部下载商品图片成功！" }, Ui.Messages.Where(m => m.Contains("图片")));
            SameAs("ItemPic/000021/000021.png", RetailGlobal.Bll.SearchProductPicture("000021"));   // the picture the sale form shows the second screen
        }

        /// <summary>预包装 counts a hit of the web shop's menu at the back office; 好友邦会员's trial is reckoned by the site's date (HEAD), and is over.</summary>
        [Fact]
        public void WebShopMenuHit_IsRecorded_AndTheSiteDateEndsTheTrial()
        {
            if (PosRun.Parent()) return;
            object hits = null;
            Pos.Sale<FrmMain>(main =>
            {
                new FrmOtherFunc(main).CallOtherFunc("预包装");
                Ui.WaitUntil(() => (hits = Sqlite.Scalar(Sqlite.BackOffice, "select menu_code||' '||branch_no||' '||pos_id||' '||oper_id from t_wshop_menu_hit")) != null);
                new FrmOtherFunc(main).CallOtherFunc("好友邦会员");
            });
            Assert.Equal("V008 0001 01 1001", hits);
            Assert.Contains("试用期已过,请联系供应商!", Ui.Messages);
        }

        [Fact]
        public void WeighGoods_FromTheAcsLScaleService()
        {
            if (PosRun.Parent()) return;
            Environment.SetEnvironmentVariable("ESHOP5POS_SCALE_WEIGHT", "1.25");                   // on the plate
            Stubs.Devices.AcsLScale.Start(1688);                                                   // the scale's service on this till (a fixed port)
            Gfunc.SetLocalSysParam("PricingScale", "com_machine", "太航ACS-L/易衡PC秤", Application.StartupPath + "\\sxebakPOS.ini");
            Pos.Sale<FrmMain>(main =>
            {
                Ui.Type(main, "21001\nq");                       // the weighed biscuit (30.00/kg), then 取重
                Ui.WaitUntil(() => Lines(main)[0].sale_qnty != 1m);
                Assert.Equal(1.25m, Lines(main)[0].sale_qnty);
                Assert.Equal(37.5m, Lines(main)[0].sale_money);
                Ui.Type(main, "u");
            });
        }
    }
}
