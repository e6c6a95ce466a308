namespace EVMETOR.EBAK.Application.Bas
{
    /// <summary>
    /// 返回数据 new { count }（匿名类型，名称已被混淆）
    /// </summary>
    public class y<T>
    {
        public y(T count)
        {
            this.count = count;
        }

        public T count { get; }
    }
}
