/*
 * Reads and writes the Kezhi number and mobile number on the main form's RetInfo, so the values
 * live on the form, not in this object. Both the form and its RetInfo must be non-null for any
 * member to work.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 保存人工挂销售单信息
    /// </summary>
    public class KezhiRetInfoDTO : KezhiFrmMainDTO
    {
        public KezhiRetInfoDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        public void SetRetInfoAsKzNo(string kzNo)
        {
            frmMain.RetInfo.KzNo = kzNo;
        }

        public string KzNo
        {
            get
            {
                return frmMain.RetInfo.KzNo;
            }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        public string KzMobile
        {
            get
            {
                return frmMain.RetInfo.KzMobile;
            }
        }

        public void SetRetInfoAsMobileNo(string mobileNo)
        {
            frmMain.RetInfo.KzMobile = mobileNo;
        }
    }
}
