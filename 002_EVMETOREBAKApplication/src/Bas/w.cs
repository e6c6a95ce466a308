namespace EVMETOR.EBAK.Application.Bas
{
    /// <summary>
    /// 返回数据 new { menu }（匿名类型，名称已被混淆）
    /// </summary>
    public class w<T>
    {
        public w(T menu)
        {
            this.menu = menu;
        }

        public T menu { get; }
    }
}
