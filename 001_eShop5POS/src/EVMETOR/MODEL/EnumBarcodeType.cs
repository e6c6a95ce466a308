namespace EVMETOR.MODEL
{
    /// <summary>
    /// 商品行的条码类型（普通码、电子秤码的各种格式等）。None = 0 为普通录入。
    /// </summary>
    public enum EnumBarcodeType
    {
        None = 0,
        Normal,
        Manual,
        Code,
        PLU,
        PLU_15,
        IdentifyCode,
        NotItem,
        Weight,
        WeightGoods,
        Amt,
        C_Money,
        Barcode_Price,
        TwoFiveMix,
        散称破0四,
        条码为厂内码,
        SB,
        package,
        warranty,
        /// <summary>
        /// 电子秤码：金额与重量，单价由此反算(各窗体的同一段代码以这几个名字称同一种码)
        /// </summary>
        SaleMoney = Weight,
        ByAmtByPriceVipCode = Weight,
        /// <summary>
        /// 电子秤码：数量(称重数量，价格不变，金额为数量*现价)
        /// </summary>
        SaleQty = IdentifyCode,
        ByWgQtyByAmt = IdentifyCode
    }
}
