namespace EVMETOR.ESHOP5.Application.Core
{
    public class ResponseModel
    {
        public object Data { get; set; }

        public bool StateCode { get; set; }
    }
}
