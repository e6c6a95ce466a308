namespace eShop5POS.MODEL
{
    /// <summary>
    /// 打印机输出对象类
    /// </summary>
    public class t_pos_printer_out
    {
        /// <summary>
        /// 打印文本
        /// </summary>
        public string Text = "";
        /// <summary>
        /// 是否加粗
        /// </summary>
        public bool BigFont = false;
        /// <summary>
        /// 字体名称
        /// </summary>
        public string FontName = "宋体";
        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize = 10;
    }
}
