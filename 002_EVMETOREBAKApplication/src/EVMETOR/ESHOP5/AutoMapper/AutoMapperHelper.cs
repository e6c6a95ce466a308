using global::AutoMapper;

namespace EVMETOR.ESHOP5.AutoMapper
{
    public static class AutoMapperHelper
    {
        /// <summary>
        /// 把 source 的同名属性映射到已有的 destination 上
        /// </summary>
        public static TDestination MapTo<TSource, TDestination>(TSource source, TDestination destination)
        {
            MapperConfiguration config = new MapperConfiguration(cfg => cfg.CreateMap<TSource, TDestination>());
            return config.CreateMapper().Map(source, destination);
        }
    }
}
