/*
 * Starts the point-of-sale application as a single instance and sets up shutdown and crash
 * handling around its main form. Main takes a named mutex and returns at once when another process
 * already holds it. Otherwise it loads the serializer assembly, hooks the exit and exception
 * handlers, and runs FrmBackground. OnApplicationExit is the common cleanup path: it releases the
 * mutex and the display, download and face-code resources, then shows any message left in
 * RetailGlobal.ErrMsg. The non-UI exception handler fills that message before it calls
 * Application.Exit.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using eShop5POS.Download;
using eShop5POS.Commen;

namespace eShop5POS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        /// 
        static Mutex appMutex;

        [STAThread]
        static void Main()
        {
            bool createdNew;
            // Passing true asks to own the mutex on creation; createdNew comes back false when a
            // running instance already created a mutex under the same name.
            appMutex = new Mutex(true, "EVMETOR.eShop5POS",out createdNew);
            if (!createdNew)
            {
                appMutex.Close();
                appMutex = null;
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This loads before any handler is hooked, so a missing serializer assembly throws out
            // of Main without reaching the exception handlers below.
            System.Reflection.Assembly.LoadFrom(Application.StartupPath + "\\POS.net.XmlSerializers.dll");
            Application.ApplicationExit += OnApplicationExit;
            // With CatchException, exceptions on the UI thread go to Application_ThreadException
            // instead of ending the process.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            Application.Run(new FrmBackground());
           
        }

        /// <summary>
        /// 应用程序退出处理事件
        /// </summary>
        static void OnApplicationExit(object sender,EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.Close();
            }
            //解锁
            Gfunc.KeyLost(true);
            Gfunc.WriteStartLog(string.Format("时间：{0}，退出程序", RetailGlobal.DefDateTime));
            //关闭客显
            RetailGlobal.PosDisplay.Close();
            //关闭下载
            GfuncDownload.Down.Dispose();

            //关闭金沙江
            JalviNoJSFHelper.JSFClearFaceCode();
            //释放金沙江相关资源
            JalviNoJSFHelper.JSFClearData();
            if (!string.IsNullOrWhiteSpace(RetailGlobal.ErrMsg))
            {
                MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 非UI主线程异常捕获
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string errMsg = string.Empty;
            var msg = e.ExceptionObject;
            if (msg!=null && msg is Exception)
            {
                errMsg = (msg as Exception).Message;
            }
            Gfunc.WriteStartLog(string.Format("时间：{0}，系统非UI线程异常异常退出 退出原因："+errMsg, RetailGlobal.DefDateTime));
            RetailGlobal.ErrMsg = errMsg;
            if (!string.IsNullOrWhiteSpace(RetailGlobal.ErrMsg))
            {
                MessageBox.Show(RetailGlobal.ErrMsg, RetailGlobal.AppTitle);
            }
            // Exiting here raises ApplicationExit, so OnApplicationExit runs the same cleanup as a
            // normal close.
            Application.Exit();
        }

        /// <summary>
        /// UI线程异常捕获
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
           // This handler only logs; the message loop keeps running after a UI-thread exception.
           Gfunc.WriteStartLog(string.Format("时间：{0}，系统UI线程异常退出 退出原因：{1}", RetailGlobal.DefDateTime, e.Exception));
             }
    }
}
