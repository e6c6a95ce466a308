namespace eShop5POS.Commen
{
    /// <summary>
    /// 下拉框项：Key/Value 文字对
    /// </summary>
    public class ListItem
    {
        public ListItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; set; }

        public string Value { get; set; }

        public override string ToString()
        {
            return Key;
        }
    }
}
