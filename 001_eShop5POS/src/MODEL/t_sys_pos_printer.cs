using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// POS 打印机设置
    ///</summary>
    [Serializable]
    public class t_sys_pos_printer
    {
        public string dev_name { get; set; }
        public int dev_std { get; set; }
        public string port_type { get; set; }
        public int baudrate { get; set; }
        public string parity { get; set; }
        public short databit { get; set; }
        public short stopbit { get; set; }
        public short flag_dtr { get; set; }
        public short flag_rts { get; set; }
        public string printer_hz { get; set; }
        public int printer_type { get; set; }
        public int printer_delay { get; set; }
        public string printer_init { get; set; }
        public string printer_big { get; set; }
        public string printer_cut { get; set; }
    }
}
