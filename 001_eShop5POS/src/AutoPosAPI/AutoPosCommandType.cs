namespace AutoPosAPI
{
    /// <summary>
    /// 自助收银机发给收银主界面的指令
    /// </summary>
    public enum AutoPosCommandType
    {
        /// <summary>载入新订单（SaleData）</summary>
        NEWTORDERLOADED,
        /// <summary>载入会员（VipInfo）</summary>
        VIPLOADED,
        /// <summary>开始扫码结算</summary>
        SCANINPUT_STARTING,
        /// <summary>扫码结算结束</summary>
        SCANINPUT_ENDING,
        /// <summary>储值卡充值完成</summary>
        SAVECARD,
        /// <summary>清空销售</summary>
        CLEAR
    }
}
