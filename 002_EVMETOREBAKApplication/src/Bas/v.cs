namespace EVMETOR.EBAK.Application.Bas
{
    /// <summary>
    /// 返回数据 new { data }（匿名类型，名称已被混淆）
    /// </summary>
    public class v<T>
    {
        public v(T data)
        {
            this.data = data;
        }

        public T data { get; }
    }
}
