/*
 * Plain carrier for one row of sheet, branch, operation-range and check-class values, with codes
 * and display names kept side by side.
 */
namespace eShop5POS.MODEL
{
    /// <summary>
    /// 锁定账号
    /// </summary>
    public class CheckNoDTO
    {
        public string sheet_no { get; set; }
        public string branch_no { get; set; }
        public string branch_name { get; set; }
        public string oper_range { get; set; }
        public string oper_range_name { get; set; }
        public string check_cls { get; set; }
    }
}
