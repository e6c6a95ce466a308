using System;

namespace eShop5POS.MODEL
{
    ///<summary>
    /// POS 客显设置
    ///</summary>
    [Serializable]
    public class t_sys_pos_display
    {
        public string dev_name { get; set; }
        public int dev_std { get; set; }
        public string port_type { get; set; }
        public decimal baudrate { get; set; }
        public string parity { get; set; }
        public short databit { get; set; }
        public short stopbit { get; set; }
        public short flag_dtr { get; set; }
        public short flag_rts { get; set; }
        public short disp_lines { get; set; }
        public string disp_lang { get; set; }
        public short disp_length { get; set; }
        public string init_cmd { get; set; }
        public string disp_cmd_10 { get; set; }
        public string disp_cmd_11 { get; set; }
        public string disp_cmd_12 { get; set; }
        public string disp_cmd_20 { get; set; }
        public string disp_cmd_21 { get; set; }
        public string disp_cmd_22 { get; set; }
        public short disp_light { get; set; }
        public string disp_black { get; set; }
        public string disp_price { get; set; }
        public string disp_total { get; set; }
        public string disp_paid { get; set; }
        public string disp_chge { get; set; }
        public short func_sound { get; set; }
        public string sound_cmd1 { get; set; }
        public string sound_cmd2 { get; set; }
        public string sound_cmd3 { get; set; }
    }
}
