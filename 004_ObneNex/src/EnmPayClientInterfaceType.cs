namespace ObneNex
{
    /// <summary>
    /// 支付宝2.0客户端的调用方式（AlipayV2PayInfo.interface_type）
    /// </summary>
    public enum EnmPayClientInterfaceType
    {
        Pay = 0,            //条码付款/退款（有界面）
        PayWithQrCode = 1,  //扫码付（预下单）
        ViewQrCode = 2,     //只生成二维码图片
        OrderQuery = 3,     //查询订单
        CancelTrade = 4,    //撤销交易
        CreatePayOnly = 5,  //只创建交易（无界面）
        DownloadBill = 6    //下载对账单
    }
}
