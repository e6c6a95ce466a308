/*
 * Empty base class; RefundDTO derives from it.
 */
namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities
{
    public class BaseDTO
    {
    }
}
