using System;
using System.Reflection;
using System.Windows.Forms;

namespace eShop5POS.Tests
{
    /// <summary>
    /// The POS as its start brings it up, in a test's POS process (PosRun), behind the start's
    /// security and licence gates, which stay in force: Start runs Gfunc.InitSystem's steps but the
    /// update check, InitStartCheckWG (the security component), the uploader and the Windows-key lock;
    /// Login runs the login form's LoginProcess, which stops at its licence gate; Sale opens the sale
    /// form the way the login form does after that gate (SetupSelectedEnter) and hands it to the job.
    /// </summary>
    public static class Pos
    {
        public static FrmBackground Back;
        public static FrmLogin LoginForm;

        static object Gfunc(string method, params object[] args) =>
            typeof(Gfunc).GetMethod(method, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic, null,
                Array.ConvertAll(args, a => a.GetType()), null).Invoke(null, args);

        /// <summary>A [pos] setting of the till's sxebakPOS.ini.</summary>
        public static void Setting(string key, string value) => eShop5POS.Gfunc.SetLocalSysParam("pos", key, value, Application.StartupPath + "\\sxebakPOS.ini");

        public static void Start()
        {
            Ui.Start();
            Back = new FrmBackground();
            if (Convert.ToInt64(Gfunc("InitBaseInfo")) < 0) throw new Exception("InitBaseInfo: " + RetailGlobal.ErrMsg);
            Expect(Gfunc("InitEnvironment"), "InitEnvironment");
            RetailGlobal.IsConnectonServer = RetailGlobal.ServerBll.TestConnectionBDNoServer();
            Expect(Gfunc("CheckSysInfo", RetailGlobal.IsConnectonServer), "CheckSysInfo");
            eShop5POS.Gfunc.DownloadData();
            eShop5POS.Gfunc.AfterDownloadData();
        }

        static void Expect(object ret, string step)
        {
            if (Convert.ToInt64(ret) <= 0) throw new Exception(step + " answered " + ret + ": " + RetailGlobal.ErrMsg);
        }

        /// <summary>Logs the cashier in up to the licence gate, which refuses.</summary>
        public static FrmLogin Login(string user = "1001", string pwd = "123")
        {
            if (Back == null) Start();
            LoginForm = new FrmLogin(Back);
            LoginForm.Show();
            Ui.Field<TextBox>(LoginForm, "txtUser").Text = user;
            Ui.Field<TextBox>(LoginForm, "txtPwd").Text = pwd;
            Ui.Call(LoginForm, "LoginProcess");
            return LoginForm;
        }

        /// <summary>Opens the sale form (FrmMain or FrmMainNew, by [pos] pos_start_oldfrommain) and runs the job on it.</summary>
        public static void Sale<T>(Action<T> job) where T : Form
        {
            if (LoginForm == null) Login();
            Ui.When<T>(f =>
            {
                try { job(f); }
                catch (Exception e)
                {
                    // A sale form with lines on it won't close, so a failed job ends the process here.
                    Console.WriteLine(e);
                    Console.Out.Flush();
                    Environment.Exit(1);
                }
                f.Close();
            });
            Ui.Call(LoginForm, "SetupSelectedEnter");
            Ui.Check();
        }
    }
}
