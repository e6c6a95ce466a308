using System;
using System.Collections.Generic;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 寄存明细列表与销售流水列表之间的转换
    /// </summary>
    public static class ExtForJc
    {
        /// <summary>
        /// 把派生类型的列表转为基类型的新列表（元素不复制）
        /// </summary>
        public static List<TTo> To<TFrom, TTo>(List<TFrom> list) where TFrom : TTo
        {
            if (list == null)
                return null;
            return list.ConvertAll(x => (TTo)x);
        }
    }
}
