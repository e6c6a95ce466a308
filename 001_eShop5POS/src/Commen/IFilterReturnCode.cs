namespace eShop5POS.Commen
{
    /// <summary>
    /// IWebKeyIE 接口方法的返回码
    /// </summary>
    public enum IFilterReturnCode
    {
    }
}
