using System;

namespace eShop5POS
{
    /// <summary>
    /// 枚举字段的别名（显示名），由 CommonMethod.GetEnumAlias 等读取
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AliasAttribute : Attribute
    {
        public AliasAttribute(string alias)
        {
            this.Alias = alias;
        }

        public string Alias { get; private set; }
    }
}
