/*
 * Storage-goods data object with a Type string the caller sets and a source flow number read from
 * the attached main form on each access.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiGetStorageGoodsDTO:KezhiFrmMainDTO
    {
        public KezhiGetStorageGoodsDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

        public string Type { get; set; }

        /// <summary>
        /// 源流水号
        /// </summary>
        public string ReturnSrcFlowNo
        {
            get
            {
                // Goes through the public FrmMain, which returns the same field as frmMain.
                return FrmMain.ReturnSrcFlowNo;
            }
        }
    }
}
