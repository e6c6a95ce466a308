namespace eShop5POS
{
    /// <summary>
    /// 增值项目购买流水（上传后台 SaveVASProjectFlow）；字段同 MODEL.t_rm_payflow_is_1
    /// </summary>
    public class t_rm_payflow_is : MODEL.t_rm_payflow_is_1
    {
    }
}
