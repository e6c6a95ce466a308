// Stands in for Bizerba's OPOS library (Bizerba.RIK.BizOposLib): the scale, ticket printer and cash
// drawer of the Bizerba XC100 / KH800 till scales. The scale reads the stand-in scale; the printer
// and the drawer write to DeviceOutput (Bizerba-printer.txt, Bizerba-drawer.txt).
using System;
using System.Text;
using Stubs.Devices;

namespace Bizerba.RIK.BizOposLib
{
    public class BizScale : IDisposable
    {
        static BizScale instance;
        public static BizScale GetInstance() { return instance ?? (instance = new BizScale()); }

        public bool IsInit { get; private set; }

        /// <summary>tare in g</summary>
        public int Tare
        {
            get { return (int)(StandInScale.Tare * 1000); }
            set { StandInScale.SetTare(value / 1000m); }
        }

        public void Initilize() { IsInit = true; }

        /// <summary>net weight in kg</summary>
        public decimal GetCurrentWeight() { return StandInScale.Net; }

        /// <summary>0 normal, 1 overload, 3 negative</summary>
        public int GetCurrentScaleState()
        {
            return StandInScale.Gross > 15m ? 1 : StandInScale.Net < 0m ? 3 : 0;
        }

        public void ZeroScale() { StandInScale.SetZero(); }

        public void Dispose() { IsInit = false; }
    }

    public class BizPrinter
    {
        public enum Paper { Ticket, Label }

        static BizPrinter instance;
        public static BizPrinter GetInstance() { return instance ?? (instance = new BizPrinter()); }

        const string Device = "Bizerba-printer";
        readonly StringBuilder buffer = new StringBuilder();
        bool open;

        public void Initialize() { open = true; }
        public void Close() { open = false; }
        public void SelectPaper(Paper paper) { }

        /// <summary>fontSize: 0 normal, 1 double width, 2 double height, 3 both</summary>
        public void PrintText(string text, int fontSize)
        {
            if (!open) throw new InvalidOperationException("printer closed");
            DeviceOutput.Write(Device, text);
        }

        public void PrePrintText(string text, int fontSize) { buffer.Append(text); }
        public void ClearPrePrintBuffer() { buffer.Clear(); }

        public void BeginPrint() { BeginPrint(2); }

        /// <summary>printType: 0 on return, 1 at a new ticket, 2 print now</summary>
        public void BeginPrint(int printType)
        {
            if (!open) throw new InvalidOperationException("printer closed");
            DeviceOutput.Write(Device, buffer.ToString());
            buffer.Clear();
        }
    }

    public class BizCashDrawer : IDisposable
    {
        public static BizCashDrawer GetInstance() { return new BizCashDrawer(); }
        bool open;
        public void Initialize() { open = true; }
        public void OpenDrawer()
        {
            if (!open) throw new InvalidOperationException("drawer not initialised");
            DeviceOutput.WriteLine("Bizerba-drawer", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " open");
        }
        public void Dispose() { open = false; }
    }
}
