namespace eShop5POS
{
    /// <summary>
    /// 多语言文字：按编号("#nnnn")取提示文字。文字表不在源码中，返回编号本身。
    /// </summary>
    public static class Language
    {
        public static string GetString(string key)
        {
            return key;
        }
    }
}
