/*
 * Carries one access token string in a property named access_token.
 */
namespace eShop5POS
{
    public class TokenData
    {

        public string access_token { set; get; }
    }
}
