/*
 * Groups a hot key string, a name and an optional price into one value, with a constructor that
 * copies all three into public fields.
 */
namespace eShop5POS
{
    /// <summary>
    /// 制作方式资源
    /// </summary>
    public struct MakeMethod
    {
        public string _hotKey;
        public string _name;
        public decimal? _price;

        public MakeMethod(string hotKey, string name, decimal? price)
        {
            this._hotKey = hotKey;
            this._name = name;
            this._price = price;
        }
    }
}
