namespace EVMETOR.ESHOP5.Application.Core
{
    /// <summary>
    /// 应用服务基类
    /// </summary>
    public class BaseAppService
    {
        protected Repository Repository { get; } = new Repository();
    }
}
