using System.Windows.Forms;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 刻之基础DTO
    /// </summary>
    public class KezhiBaseDTO
    {
        /// <summary>
        /// 单据中台配置
        /// </summary>
        protected IKezhiRetailGlobal RetailGlobal { get; private set; }

        /// <summary>
        /// 全局方法集合
        /// </summary>
        protected IKezhiGfunc Gfunc { get; private set; }

        /// <summary>
        /// This constructor is private, so every instance must be built with gfunc and global.
        /// </summary>
        private KezhiBaseDTO()
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="gfunc"></param>
        /// <param name="global"></param>
        public KezhiBaseDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
        {
            // Neither argument is checked. A null global makes every property below throw
            // NullReferenceException on read.
            Gfunc = gfunc;
            RetailGlobal = global;
        }

        /// <summary>
        /// 新版本支付(true:代表新版本 false:代表旧版本）
        /// </summary>
        public bool EnableNewPayKeZhi
        {
            // Unlike KezhiSysVarDTO, there is no null fallback here. The value is read straight
            // from RetailGlobal each time.
            get { return RetailGlobal.EnableNewPayKeZhi; }
        }

        /// <summary>
        /// 优惠判断（true 代表优惠脱机 false 代表优惠联网）
        /// </summary>
        public bool KzVipOffline
        {
            get { return RetailGlobal.KzVipOffline; }
        }

        /// <summary>
        /// 门店编号
        /// </summary>
        public string StoreNo
        {
            get { return RetailGlobal.StoreNo; }
        }

        /// <summary>
        /// 是否脱机，True表示联机 False 表示脱机
        /// </summary>
        public bool IsConnectonServer
        {
            get { return RetailGlobal.IsConnectonServer; }
        }
    }
}
