namespace eShop5POS
{
    /// <summary>
    /// 分组键的简单包装(如按品牌分组的品牌号)
    /// </summary>
    public class GroupKey<T>
    {
        public T Value;

        public GroupKey(T value)
        {
            Value = value;
        }
    }
}
