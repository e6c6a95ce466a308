/*
 * Holds a member-sync reply: a success flag, a message and an integer result.
 */
namespace eShop5POS
{
    public class VipSyncMemberResponseDTO
    {
        public bool success { get; set; }
        public string message { get; set; }
        public int data { get; set; }
    }
}
