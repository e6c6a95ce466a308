namespace eShop5POS.Logic
{
    /// <summary>
    /// 盘点单主表（上传后台 AddCRSheet）
    /// </summary>
    public class t_im_check_master
    {
    }
}
