// Stands in for what the till's output devices (receipt and label printers, customer displays,
// cash drawers) show: whatever they are sent is appended, as text, to DeviceOutput/<device>.txt in
// the program's folder, so a run can be read afterwards.
using System;
using System.IO;
using System.Text;

namespace Stubs.Devices
{
    public static class DeviceOutput
    {
        static readonly object sync = new object();

        public static string Folder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DeviceOutput"); }
        }

        public static string FileOf(string device)
        {
            foreach (var c in Path.GetInvalidFileNameChars()) device = device.Replace(c, '_');
            return Path.Combine(Folder, device + ".txt");
        }

        public static void Write(string device, string text)
        {
            if (string.IsNullOrEmpty(text)) return;
            lock (sync)
            {
                Directory.CreateDirectory(Folder);
                File.AppendAllText(FileOf(device), text, Encoding.UTF8);
            }
        }

        public static void WriteLine(string device, string text)
        {
            Write(device, text + Environment.NewLine);
        }

        /// <summary>Printer bytes: text in the printer's code page (GB2312 where there is one), ESC/POS commands
        /// dropped, except that a paper cut is written as a line of dashes.</summary>
        public static void WriteRaw(string device, byte[] data, int count)
        {
            var sb = new StringBuilder();
            var text = new MemoryStream();
            Action flush = () =>
            {
                if (text.Length == 0) return;
                sb.Append(TextEncoding.GetString(text.ToArray()));
                text.SetLength(0);
            };
            for (int i = 0; i < count; i++)
            {
                byte b = data[i];
                if (b == 0x1D && i + 1 < count && data[i + 1] == 0x56)
                {
                    flush();
                    sb.Append(Environment.NewLine + "------------------------------ cut" + Environment.NewLine);
                    i += (i + 2 < count && (data[i + 2] == 65 || data[i + 2] == 66)) ? 3 : 2;
                    continue;
                }
                if (b == 0x1B || b == 0x1C || b == 0x1D)
                {
                    flush();
                    byte c = i + 1 < count ? data[i + 1] : (byte)0;
                    // no parameter: ESC @, ESC i, ESC m, ESC SO, ESC DC4, FS &, FS .; ESC p m t1 t2; others one parameter
                    i += c == '@' || c == 'i' || c == 'm' || c == 14 || c == 20 || c == '&' || c == '.' ? 1 : (b == 0x1B && c == 'p') ? 4 : 2;
                    continue;
                }
                if (b == 0x0A || b == 0x0D || b == 0x09 || b >= 0x20) text.WriteByte(b);
            }
            flush();
            Write(device, sb.ToString());
        }

        public static Encoding TextEncoding
        {
            get
            {
                try { return Encoding.GetEncoding(936); } catch { return Encoding.UTF8; }
            }
        }
    }
}
