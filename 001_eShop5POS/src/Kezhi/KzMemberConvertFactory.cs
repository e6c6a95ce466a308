/*
 * Bridges the POS's concrete models and the KzMemberFactory layer, which works on interface types.
 * Each Kezhi* method follows the same steps. It wraps the caller's list in a KezhiListDTO of
 * interface items and lets KzMemberFactory work on it together with the main form. If that
 * succeeds, it replaces the caller's list contents with the DTO's items converted back; if not,
 * the caller's list is left as it was. InitGlobal reads KzMemberFactory.EnableNewPayKeZhi right
 * after handing over the global settings, and Init does nothing unless that same flag is true.
 */
using System.Collections.Generic;
using System.Linq;
using EVMETOR.MODEL;
using EVMETOR.ESHOP5.Kezhi;
using static eShop5POS.Gfunc;

namespace eShop5POS.Kezhi
{
    public class KzMemberConvertFactory
    {
        /// <summary>
        /// Exact match on the extension-menu entry, used with RemoveAll so that every copy of the
        /// entry is dropped.
        /// </summary>
        static System.Predicate<string> isKzManageItem = r => { return r == "客至管理"; };

        /// <summary>
        /// 初始化全局参数
        /// </summary>
        /// <param name="isInitMandatory"></param>
        public static void InitGlobal(bool isInitMandatory = false)
        {
            // Exceptions are logged and swallowed, so callers never see an initialisation failure.
            // Because the Ext_List update comes last, an exception thrown earlier leaves the menu
            // list unchanged.
            try
            {
                IKezhiGlobalDTO __ikezhiGlobalDTO = new KezhiGlobalDTO(isInitMandatory);
                KzMemberFactory.InitGlobal(__ikezhiGlobalDTO);

                //初始化扩展功能列表
                if (!KzMemberFactory.EnableNewPayKeZhi)
                {
                    // When the feature is off, every matching entry is removed, even if it had
                    // been added more than once.
                    RetailGlobal.Ext_List.RemoveAll(isKzManageItem);
                }
                else
                {
                    RetailGlobal.Ext_List.Add("客至管理");
                }
            }
            catch(System.Exception ex)
            {
                KzMemberFactory.WriteLog<System.Exception>(ex, "InitGlobal");
            }
        }

        public static void Init()
        {
            //客至会初始化
            if (KzMemberFactory.EnableNewPayKeZhi)
            {
                // Only reached when the flag set up through InitGlobal is on; otherwise
                // member-service initialisation is skipped entirely.
                InitDTO idto = new InitDTO();
                KzMemberFactory.Init(idto);
            }
        }

        public static bool KezhiGetPromotionsExtend(FrmMain  frmMain, List<t_rm_plan_master_extend> _listMaster)
        {
            KezhiListDTO<It_rm_plan_master_extend> kzList = new KezhiListDTO<It_rm_plan_master_extend>();
            // Each concrete plan master is converted to its interface type before KzMemberFactory
            // sees it.
            kzList.Set(_listMaster.Get<t_rm_plan_master_extend, It_rm_plan_master_extend>());
            var result = KzMemberFactory.KezhiGetPromotionsExtend(frmMain,kzList);
            if (result)
            {
                // Clear followed by AddRange replaces the contents in place, so any other
                // reference to this same list object also sees the updated items.
                _listMaster.Clear();
                _listMaster.AddRange(kzList.Get<t_rm_plan_master_extend>().ToArray());
            }
            return result;
        }

        /// <param name="_listMaster"></param>
        /// <returns></returns>
        public static bool KezhiGetPromotions(FrmMain frmMain, List<t_rm_plan_master> _listMaster)
        {
            KezhiListDTO<It_rm_plan_master> kzList = new KezhiListDTO<It_rm_plan_master>();
            kzList.Set(_listMaster.Get<t_rm_plan_master, It_rm_plan_master>());
            var result = KzMemberFactory.KezhiGetPromotions(frmMain, kzList);
            if (result)
            {
                // Converts the DTO's interface items back to concrete masters before the caller's
                // list is touched.
                var n1 = kzList.Get<t_rm_plan_master>();
                _listMaster.Clear();
                _listMaster.AddRange(n1.ToArray());
            }
            return result;
        }


        /// <summary>
        /// 客至匹配 打返参数
        /// </summary>
        /// <returns></returns>
        public static bool KezhiPrintComplement(FrmMain frmMain, List<PrintString> listPrtStr)
        {
            // Same round trip as the promotion methods, applied to print lines; on failure
            // listPrtStr keeps its original lines.
            KezhiListDTO<IKezhiPrintString> kzList = new KezhiListDTO<IKezhiPrintString>();
            kzList.Set(listPrtStr.Get<PrintString, IKezhiPrintString>());
            var result= KzMemberFactory.KezhiPrintComplement(frmMain, kzList);
            if (result)
            {
                var n1 = kzList.Get<PrintString>();
                listPrtStr.Clear();
                listPrtStr.AddRange(n1.ToArray());
            }
            return result;
        }
    }
}
