/*
 * Holds local Kezhi settings: pay ways, feature switches, print flags, a version and a dictionary
 * of UpdateKzFlagDTO entries keyed by string. EnableNewPayKeZhi and KzVipOffline keep no value of
 * their own and forward to the IKezhiRetailGlobal given to SetRetailGlobal. Before that call they
 * read false and silently drop writes. Everything else is plain state held on this object.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 刻之本地DTO实体
    /// </summary>
    public class KezhiSysVarDTO
    {
        /// <summary>
        /// 单据中台配置（由初始化所用）
        /// </summary>
        protected IKezhiRetailGlobal RetailGlobal { get; private set; }

        /// <summary>
        /// 本地支付方式（由初始化所用）
        /// </summary>
        List<PayMentDTO> _kzPayWays;

        public KezhiSysVarDTO()
        {
            // Both collections start empty rather than null, so KzPayWays and UpdateKzFlagList can
            // be read or added to straight away.
            _kzPayWays = new List<PayMentDTO>();
            UpdateKzFlagList = new Dictionary<string, UpdateKzFlagDTO>();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="global"></param>
        public void SetRetailGlobal(IKezhiRetailGlobal global)
        {
            // Calling it again switches the target. Passing null returns the two forwarded flags
            // to reading false and ignoring writes.
            RetailGlobal = global;
        }

        /// <summary>
        /// 本地支付方式
        /// </summary>
        public virtual List<PayMentDTO> KzPayWays
        {
            get { return _kzPayWays; }
            // This replaces the list reference, and a null value is stored as it is.
            set { _kzPayWays = value; }
        }

        /// <summary>
        /// 新版本支付(true:代表新版本 false:代表旧版本）
        /// </summary>
        public virtual bool EnableNewPayKeZhi
        {
            get {
                if (RetailGlobal == null)
                {
                    return false;
                }
                return RetailGlobal.EnableNewPayKeZhi;
            }
            set {
                if (RetailGlobal == null)
                {
                    return;
                }
                RetailGlobal.EnableNewPayKeZhi = value;
            }
        }

        /// <summary>
        /// 优惠判断（true 代表优惠脱机 false 代表优惠联网）
        /// </summary>
        public virtual bool KzVipOffline
        {
            get {
                if (RetailGlobal == null)
                {
                    return false;
                }
                return RetailGlobal.KzVipOffline;
            }
            set {
                if (RetailGlobal == null)
                {
                    return;
                }
                RetailGlobal.KzVipOffline = value;
            }
        }

        /// <summary>
        /// 禁止库存查询（true：代表禁止 false：代表启用）
        /// </summary>
        public virtual bool KzStorageHidden { get; set; }

        /// <summary>
        ///系统参数VA_FUNC_17（true:启用VA_FUNC_17 false：不启用）
        /// </summary>
        public virtual bool KzVaFunc17 { get; set; }

        /// <summary>
        /// The private setter means the dictionary itself can't be swapped from outside; only its
        /// entries can change.
        /// </summary>
        public virtual Dictionary<string, UpdateKzFlagDTO> UpdateKzFlagList { get; private set; }

        public virtual SysVersions Version { get; set; }

        public bool PrtVipNo { get; set; }

        public bool PrtVipName { get; set; }

        public bool PrtVipTel { get; set; }

        public bool IsStoreNo { get; set; }

        /// <summary>
        /// 是否对接多客云平台系统
        /// </summary>
        public bool IsKzPlatformPos { get; set; }

    }
}
