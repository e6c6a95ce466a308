// Stands in for the PC scales' own SDKs (Toledo iSmart/FreshWay, DIGI 5800, the ZKYT ACS-S363/S313
// and the MS scales): the weighing part reads the stand-in scale, the built-in printer collects
// text until it is told to print and then writes it to DeviceOutput (PCScale-printer.txt), the
// customer display and the drawer write to PCScale-display.txt and PCScale-drawer.txt. Calls answer
// the SDKs' codes: 240 done, 241 failed.
using System;
using System.Globalization;
using System.Text;

namespace Stubs.Devices
{
    public static class PcScale
    {
        public const int Ok = 240, Fail = 241;
        static readonly StringBuilder buffer = new StringBuilder();

        /// <summary>The weight frame: "net,tare,flags" in kg with three decimals; flags S stable, Z zero, T tare, O overload.</summary>
        public static int ReadStandard(byte[] frame)
        {
            if (frame == null) return Fail;
            var flags = "S" + (StandInScale.IsZero ? "Z" : "") + (StandInScale.Tare != 0m ? "T" : "") + (StandInScale.Gross > 15m ? "O" : "");
            var text = string.Format(CultureInfo.InvariantCulture, "{0:0.000},{1:0.000},{2}", StandInScale.Net, StandInScale.Tare, flags);
            var bytes = Encoding.ASCII.GetBytes(text);
            if (bytes.Length > frame.Length) return Fail;
            Array.Clear(frame, 0, frame.Length);
            Array.Copy(bytes, frame, bytes.Length);
            return Ok;
        }

        /// <summary>Reads a frame of ReadStandard back; false when it is not one.</summary>
        public static bool ParseStandard(byte[] frame, out decimal net, out decimal tare, out string flags)
        {
            net = tare = 0m;
            flags = "";
            var parts = Encoding.ASCII.GetString(frame ?? new byte[0]).TrimEnd('\0').Split(',');
            if (parts.Length != 3) return false;
            flags = parts[2];
            return decimal.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out net)
                && decimal.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out tare);
        }

        public static int Zero() { return StandInScale.SetZero() ? Ok : Fail; }

        /// <summary>Takes the tare; it is given back in kg.</summary>
        public static int Tare(StringBuilder tare)
        {
            if (!StandInScale.SetTare()) return Fail;
            if (tare != null) tare.Clear().Append(StandInScale.Tare.ToString("0.000", CultureInfo.InvariantCulture));
            return Ok;
        }

        public static int PrintText(string text, int fontSize)
        {
            lock (buffer) buffer.Append(text);
            return Ok;
        }

        /// <summary>Prints what was collected.</summary>
        public static int BeginPrint()
        {
            string text;
            lock (buffer) { text = buffer.ToString(); buffer.Clear(); }
            DeviceOutput.Write("PCScale-printer", text);
            return Ok;
        }

        public static int Cut()
        {
            BeginPrint();
            DeviceOutput.Write("PCScale-printer", Environment.NewLine + "------------------------------ cut" + Environment.NewLine);
            return Ok;
        }

        public static int Display(string text)
        {
            DeviceOutput.WriteLine("PCScale-display", text);
            return Ok;
        }

        public static int OpenDrawer()
        {
            DeviceOutput.WriteLine("PCScale-drawer", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " open");
            return Ok;
        }
    }

    /// <summary>A scale on a serial port: the stand-in scale is on every port COM1 and up.</summary>
    public static class ScalePort
    {
        public static bool Connect(string port) { return IcCardReader.IsPort(port); }

        /// <summary>The net weight in kg; false (with the reason) when the scale is overloaded or below zero.</summary>
        public static bool Read(out decimal weight, out string error)
        {
            weight = StandInScale.Net;
            error = StandInScale.Gross > 15m ? "过载" : StandInScale.Gross < 0m ? "欠载" : "";
            return error == "";
        }
    }
}
