// Stands in for the devices on the till's serial, parallel and USB ports that are sent raw bytes
// (receipt printers, cash drawers): what a device is sent goes, as readable text, to
// DeviceOutput/<device>-<port>.txt; a drawer kick is written as a line of its own.
using System;
using System.Text.RegularExpressions;

namespace Stubs.Devices
{
    public class PrinterPort
    {
        readonly string device;

        PrinterPort(string device) { this.device = device; }

        /// <summary>COM1.., LPT1.. or USB..; null for any other name (NONE, empty).</summary>
        public static PrinterPort Open(string kind, string port)
        {
            port = (port ?? "").Trim().ToUpperInvariant();
            if (!Regex.IsMatch(port, @"^(COM|LPT)[1-9][0-9]*$|^USB")) return null;
            return new PrinterPort(kind + "-" + port);
        }

        public void Write(byte[] data)
        {
            if (data == null || data.Length == 0) return;
            // ESC p m t1 t2 (and DLE DC4) kick the drawer
            for (int i = 0; i + 1 < data.Length; i++)
                if ((data[i] == 0x1B && data[i + 1] == 0x70) || (data[i] == 0x10 && data[i + 1] == 0x14))
                    DeviceOutput.WriteLine(device, Environment.NewLine + "[" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " drawer open]");
            DeviceOutput.WriteRaw(device, data, data.Length);
        }
    }
}
