// Stands in for the maker's PC-scale library EVMETOR.Balance (EvmetorBalanceFatory): one API over
// the price-computing scales with a built-in printer. It reads the stand-in scale and prints to
// DeviceOutput (PCScale-printer.txt); its settings (whether the scale's printer is used) are kept
// in EvmetorBalance.json beside the program and edited in its settings window.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Newtonsoft.Json;
using Stubs.Devices;

namespace EVMETOR.Balance
{
    public class EVMETORPrintString
    {
        public string PrtSrt { get; set; }
        public bool IsBigSize { get; set; }
    }

    public class EVMETORWeightData
    {
        public bool _isSuecess;
        /// <summary>stable</summary>
        public bool _isWD;
        /// <summary>at zero</summary>
        public bool _isLW;
        /// <summary>tare taken</summary>
        public bool _isPZ;
        public bool _isUnderLoad;
        public bool _isOverLoad;
        public decimal _net;
        public decimal _trae;
    }

    public class EvmetorBalanceFatory
    {
        class Settings { public bool UsePrinter { get; set; } }

        static string SettingsFile { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EvmetorBalance.json"); } }

        bool open;

        static Settings Load()
        {
            try { return File.Exists(SettingsFile) ? JsonConvert.DeserializeObject<Settings>(File.ReadAllText(SettingsFile)) ?? new Settings() : new Settings(); }
            catch { return new Settings(); }
        }

        public bool IsPCPrinter { get { return open && Load().UsePrinter; } }

        public int Init()
        {
            open = true;
            return 0;
        }

        public void PCScaleClose() { open = false; }

        public EVMETORWeightData GetWeight()
        {
            if (!open) throw new InvalidOperationException("scale not open");
            return new EVMETORWeightData
            {
                _isSuecess = true, _isWD = true, _isLW = StandInScale.IsZero, _isPZ = StandInScale.Tare != 0m,
                _isUnderLoad = StandInScale.Gross < 0m, _isOverLoad = StandInScale.Gross > 15m, _net = StandInScale.Net, _trae = StandInScale.Tare
            };
        }

        /// <summary>0 done, 1 refused by the scale, -1 not open</summary>
        public int SetZero() { return !open ? -1 : StandInScale.SetZero() ? 0 : 1; }

        public int SetTare() { return !open ? -1 : StandInScale.SetTare() ? 0 : 1; }

        public void Print(List<EVMETORPrintString> lines)
        {
            if (!open || lines == null) return;
            var sb = new StringBuilder();
            foreach (var l in lines) sb.Append(l.PrtSrt).Append(l.PrtSrt != null && l.PrtSrt.EndsWith("\n") ? "" : Environment.NewLine);
            sb.AppendLine("------------------------------ cut");
            DeviceOutput.Write("PCScale-printer", sb.ToString());
        }

        public void SetSettings()
        {
            var s = Load();
            using (var f = new Form { Text = "计价秤通讯设置", FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterScreen,
                ClientSize = new System.Drawing.Size(260, 70), MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false })
            {
                var box = new CheckBox { Text = "使用秤的打印机", Left = 10, Top = 10, Width = 200, Checked = s.UsePrinter };
                var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Left = 170, Top = 38 };
                f.Controls.AddRange(new Control[] { box, ok });
                f.AcceptButton = ok;
                if (f.ShowDialog() != DialogResult.OK) return;
                s.UsePrinter = box.Checked;
                File.WriteAllText(SettingsFile, JsonConvert.SerializeObject(s));
            }
        }
    }
}
