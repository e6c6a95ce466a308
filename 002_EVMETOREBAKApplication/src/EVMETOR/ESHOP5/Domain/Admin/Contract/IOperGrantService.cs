namespace EVMETOR.ESHOP5.Domain.Admin.Contract
{
    public interface IOperGrantService
    {
    }
}
