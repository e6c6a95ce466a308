namespace EVMETOR.ESHOP5.Application.Core
{
    /// <summary>
    /// 应用服务的返回结果
    /// </summary>
    public class IResult
    {
        public bool State { get; set; } = true;

        public string Msg { get; set; }

        public object Data { get; set; }
    }
}
