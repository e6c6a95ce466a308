// Stands in for the maker's customer second-screen program ViceController (副屏): ViceManager
// starts it, shows its window and sends it the sale list, the current line, the member and the
// payment; PortCom is its serial-port helper, which the customer pole display also uses. The
// stand-in second screen is a plain window listing what it was last sent; the serial port writes to
// DeviceOutput (CustDisplay-COMn.txt).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Stubs.Devices;

namespace ViceController
{
    public class VipData
    {
        public string VipId { get; set; }
        public string VipName { get; set; }
        public string VipAcc { get; set; }
    }

    public class SellData
    {
        public string ItemName { get; set; }
        public string ItemPicPath { get; set; }
        public string ItemPrice { get; set; }
        public string ItemQty { get; set; }
        public string ItemAmt { get; set; }
        public string TotalAmt { get; set; }
    }

    public class SellListData
    {
        public string ItemNo { get; set; }
        public string ItemName { get; set; }
        public string ItemNameAffix { get; set; }
        public string ItemQty { get; set; }
        public string ItemPrice { get; set; }
        public string ItemAmt { get; set; }
    }

    public class PayData
    {
        public string TotalAmt { get; set; }
        public string RecAmt { get; set; }
        public string PreAmt { get; set; }
        public string RealAmt { get; set; }
        public string OddAmt { get; set; }
    }

    public class SettingInfo
    {
        public bool IsUseVice { get; set; }
        public List<string> PlayFileList { get; set; }
        public List<string> AdvertList { get; set; }
        public string QRCodePath { get; set; }
        public string LogoPath { get; set; }
    }

    public class ViceManager
    {
        static readonly ViceManager instance = new ViceManager();
        public static ViceManager GetViceManager() { return instance; }

        Form window;
        ListBox box;
        readonly List<string> sell = new List<string>();
        readonly List<string> vip = new List<string>();
        readonly List<string> pay = new List<string>();

        public bool IsOn { get; private set; }
        /// <summary>0: the second-screen window is showing; 1: it is not</summary>
        public int ViceFromStatus { get { return window != null && !window.IsDisposed && window.Visible ? 0 : 1; } }
        /// <summary>1: the screen shows the whole sale list; otherwise the current line</summary>
        public int ShowItemListStatus { get; private set; }

        /// <summary>0 started; 2 the program is not there</summary>
        public int InitVice(string startupPath, string appName, string p1, string p2, string p3, string p4, string p5,
            int processId, string processName, out string msg, int mode)
        {
            msg = string.Empty;
            IsOn = true;
            ShowItemListStatus = 1;
            return 0;
        }

        public void SendLockNo(string lockNo) { }

        public bool ShowViceFrom()
        {
            if (!IsOn) return false;
            if (window == null || window.IsDisposed)
            {
                var screen = Screen.AllScreens.FirstOrDefault(s => !s.Primary) ?? Screen.PrimaryScreen;
                window = new Form { Text = "副屏", StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(screen.WorkingArea.Location, new Size(480, 360)),
                    ShowInTaskbar = false };
                box = new ListBox { Dock = DockStyle.Fill };
                window.Controls.Add(box);
            }
            window.Show();
            Refresh();
            return true;
        }

        public bool ShowSettingFrom() { return IsOn; }

        public SettingInfo Setting { get; private set; }

        public void SaveSettingInfo(SettingInfo setting) { Setting = setting; }

        public void SendSellListData(List<SellListData> list, string qty, string totalAmt, string picturePath, int position)
        {
            sell.Clear();
            foreach (var d in list ?? new List<SellListData>())
                sell.Add(string.Format("{0} {1}{2}  {3} x {4} = {5}", d.ItemNo, d.ItemName, d.ItemNameAffix, d.ItemQty, d.ItemPrice, d.ItemAmt));
            sell.Add(string.Format("数量 {0}  合计 {1}", qty, totalAmt));
            Refresh();
        }

        public void SendSellData(SellData d)
        {
            sell.Clear();
            sell.Add(string.Format("{0}  {1} x {2} = {3}", d.ItemName, d.ItemQty, d.ItemPrice, d.ItemAmt));
            sell.Add("合计 " + d.TotalAmt);
            Refresh();
        }

        public void SendVipData(VipData d)
        {
            vip.Clear();
            if (d != null && !string.IsNullOrEmpty(d.VipId)) vip.Add(string.Format("会员 {0} {1} {2}", d.VipId, d.VipName, d.VipAcc));
            Refresh();
        }

        public void SendPayData(PayData d)
        {
            pay.Clear();
            if (d != null) pay.Add(string.Format("应收 {0} 实收 {1} 优惠 {2} 付款 {3} 找零 {4}", d.TotalAmt, d.RecAmt, d.PreAmt, d.RealAmt, d.OddAmt));
            Refresh();
        }

        public void EndPay() { pay.Clear(); Refresh(); }
        public void EndSell() { sell.Clear(); Refresh(); }

        public void Close()
        {
            if (window != null && !window.IsDisposed) window.Close();
            window = null;
            IsOn = false;
        }

        /// <summary>What the screen shows now, line by line.</summary>
        public List<string> Lines { get { return sell.Concat(vip).Concat(pay).ToList(); } }

        void Refresh()
        {
            if (window == null || window.IsDisposed) return;
            Action a = () => { box.Items.Clear(); foreach (var l in Lines) box.Items.Add(l); };
            if (window.InvokeRequired) window.BeginInvoke(a); else a();
        }
    }

    /// <summary>A serial port; the stand-in device on it writes what it is sent to DeviceOutput.</summary>
    public class PortCom
    {
        string device;
        public bool Opened { get; private set; }

        public bool Open(int port, int baudRate, char parity, byte dataBits, byte stopBits)
        {
            device = "CustDisplay-COM" + port;
            Opened = port > 0;
            return Opened;
        }

        public bool Write(byte[] data)
        {
            if (!Opened || data == null) return false;
            DeviceOutput.WriteRaw(device, data, data.Length);
            return true;
        }

        public void Close() { Opened = false; }
    }
}
