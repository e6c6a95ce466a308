/*
 * Drives an on-screen-display device through the native wfOsd.dll library. Init starts the SDK and
 * sets ten display lines, Check stores the IP, port and serial that Send reuses, Send writes the
 * text, and Close shuts the SDK down. Check must run before Send, because the fields start as port
 * -1 and empty strings.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace eShop5POS.Device
{
    public class OSDWriter_WF : OSDWriter
    {

        [DllImport("wfOsd.dll")]
        private static extern Int16 initWfSDK();

        [DllImport("wfOsd.dll")]
        private static extern Int16 exitWfSDK();

        [DllImport("wfOsd.dll")]
        //设置字体行数
        private static extern void WFOSD_setOsdDisplayLineNum(int uiLineNum);

        [DllImport("wfOsd.dll")]
        //屏幕显示
        //szcCode 为设备序列号
        //szcIp 为 设备IP

        private static extern Int16 WFOSD_set(string szcIP, int uiPort, string szcOsd, int iX, int iY, string szcCode);

        [DllImport("wfOsd.dll")]
        private static extern Int16 WFOSD_clear(string szcIP, int uiPort, string szcOsd, string szcCode);

        [DllImport("wfOsd.dll")]
        //获取显示器的序列号
        private static extern Int16 WFOSD_GetDeviceSerial(string szcIP, int uiPort, System.Text.StringBuilder szcSerial);



        /// <summary>
        /// Connection target shared by Send; only Check changes these values.
        /// </summary>
        private int _uiPort = -1;

        private string _szcIP = string.Empty;

        private string _szcSerial = string.Empty;



        public void Init()
        {
            
            initWfSDK();
            int UiLineNum = 10;
            // Runs right after the SDK start; the line count is fixed at ten.
            WFOSD_setOsdDisplayLineNum(UiLineNum);

        }

        public void Close()
        {
            exitWfSDK();
        }

        public bool Check(string szcIP, int uiPort,string szcSerial)
        {
            _uiPort = uiPort;
            _szcIP = szcIP;
            _szcSerial = szcSerial;
            // Nothing is contacted here: the values are only stored, and the method returns true
            // for any input.
            return true;
        }

        public int Send(string strmsg)
        {

            // Text is always placed at (0, 0). The native status code is ignored, so the method
            // reports 1 whatever the device does.
            WFOSD_set(_szcIP, _uiPort, strmsg, 0, 0, _szcSerial);

            return 1;

        }

        public bool FileExist()
        {
            // All three libraries must sit in the startup folder; the first one missing makes the
            // method return false.
            string pathExeoFile = Application.StartupPath + @"\wfOsd.dll";
            string pathStreamOFile = Application.StartupPath + @"\WfStreamRder.dll";
            string pathSdkOFile = Application.StartupPath + @"\WfvSdk.dll";
            if (!File.Exists(pathExeoFile))
            {
                return false;
            }
            if (!File.Exists(pathStreamOFile))
            {
                return false;
            }
            if (!File.Exists(pathSdkOFile))
            {
                return false;
            }
            return true;
        }





    }
}
