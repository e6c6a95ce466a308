using System;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 标记运行环境检查(SIEnvironment)中供反射查找的字段和方法
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public class EvnInfoHelperAttribute : Attribute
    {
    }
}
