/*
 * Drives an overlay camera through a native library loaded by P/Invoke. Init starts the socket
 * layer, Check stores the camera address and port and initialises the SDK, Send pushes text, and
 * Close exits the SDK. The address and port kept by Check are reused by every Send.
 * RetailGlobal.DevOSDWriter acts as the on switch: it is cleared when initialisation fails or when
 * a send takes too long.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using EVMETOR.MODEL;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace eShop5POS.Device
{
    public class OSDWriter_DJ : OSDWriter
    {
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int Socket_WSAStartup();
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int initWfSDK(string szcIP, int uiPort);
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_setOsdDisplayLineNum(int uiLineNum);
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_set(string szcIP, int uiPort, byte[] szcOsd, int iOsdLen, int iX, int iY, int iColor, string szcCode);
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int WFOSD_clear(string szcIP, uint uiPort, string szcCode);
        [DllImport("OSD_WXDJ.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int exitWfSDK();

        /// <summary>
        /// Set by Check and passed to every WFOSD_set call; a Send made before Check uses an empty
        /// address and port 0.
        /// </summary>
        private string _ip = string.Empty;
        private int _port;

        public void Init()
        {
            Socket_WSAStartup();
        }

        public void Close()
        {
            exitWfSDK();
        }

        /// <summary>
        /// 初始化摄像机IP和端口
        /// </summary>
        /// <param name="szcIP">摄像机ip</param>
        /// <param name="uiPort">摄像机端口</param>
        /// <param name="szcSerial">摄像机序列号</param>
        /// <returns>true成功 false不成功</returns>
        public bool Check(string szcIP, int uiPort, string szcSerial)
        {
            _ip = szcIP;
            _port = uiPort;

            // A zero result from initWfSDK counts as failure. The global writer is dropped, so a
            // later Send on this instance returns -1.
            if (initWfSDK(_ip, _port) == 0)
            {
                RetailGlobal.DevOSDWriter = null;
                return false;
            }
            WFOSD_setOsdDisplayLineNum(16);  //设置字符行数为16
            return true;
        }



        /// <summary>
        /// 发送OSD信息
        /// </summary>
        /// <returns>接口返回值</returns>
        public int Send(string strmsg)
        {
            // Checks the shared global rather than this instance, so clearing the global disables
            // sending for every writer.
            if (RetailGlobal.DevOSDWriter == null)
            {
                return -1;
            }
            Byte[] osdieText = System.Text.Encoding.Default.GetBytes(strmsg);
            int iOsdlLen = osdieText.Length;
            int iX = 10;
            int iY = 10;
            int iColor = 0xffff;//16进位
            string szcCode = null;
            // Text longer than 900 bytes is cut by passing a length of 900 while the whole array
            // is still handed over.
            if (iOsdlLen > 900)
            {
                iOsdlLen = 900;
            }
            Stopwatch sw = new Stopwatch();
            sw.Start();
            int ret = WFOSD_set(_ip, _port, osdieText, iOsdlLen, iX, iY, iColor, szcCode);
            //检测超时
            if (sw.ElapsedMilliseconds > 10000)
            {
                // A call that took more than 10 seconds turns the overlay off by clearing the
                // global; that call's own result is still returned.
                RetailGlobal.DevOSDWriter = null;
            }
            sw.Stop();

            return ret;
        }

        /// <summary>
        /// 检查OSD.dll文件是否存在
        /// </summary>
        /// <returns></returns>
        public bool FileExist()
        {
            // Looks for the native library in the folder of the application's executable.
            string fullname = Application.StartupPath + @"\OSD_WXDJ.dll";
            if (!File.Exists(fullname))
            {
                return false;
            }

            return true;
        }

    }
}
