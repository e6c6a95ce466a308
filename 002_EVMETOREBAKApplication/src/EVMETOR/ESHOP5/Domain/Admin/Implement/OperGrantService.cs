using EVMETOR.ESHOP5.Domain.Admin.Contract;

namespace EVMETOR.ESHOP5.Domain.Admin.Implement
{
    public class OperGrantService : IOperGrantService
    {
    }
}
