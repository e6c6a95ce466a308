/*
 * Holds a service reply as payload text, a numeric error code and a message.
 */
namespace eShop5POS
{
    public class responseDTOForGARVEDEX
    {
        public string Data { get; set; }
        public int ErrorCode { get; set; }
        public string Message { get; set; }
    }
}
