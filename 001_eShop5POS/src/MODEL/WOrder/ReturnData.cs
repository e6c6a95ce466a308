/*
 * Generic response envelope: an error code and message alongside a typed data payload.
 */
namespace eShop5POS.MODEL.WOrder
{
    public class ReturnData<T>
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public T data { get; set; }
    }
}
