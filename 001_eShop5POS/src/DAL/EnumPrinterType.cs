namespace eShop5POS.DAL
{
    /// <summary>
    /// 打印机类型（t_sys_pos_printer.printer_type）
    /// </summary>
    public enum EnumPrinterType
    {
        /// <summary>小票(热敏)打印机</summary>
        RECEPT_PRINT = 1,
        /// <summary>针式打印机</summary>
        NEEDLE_PRINT = 2
    }
}
