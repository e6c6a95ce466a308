namespace eShop5POS.DAL
{
    /// <summary>
    /// 设备指令类型（t_sys_pos_printer/t_sys_pos_display 的 dev_std；1为标准(原始)指令，见 CustDisplay.IsStandard）
    /// </summary>
    public enum EnumDev
    {
        STANDARD_COM = 1
    }
}
