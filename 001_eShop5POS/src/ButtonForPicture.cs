using System.ComponentModel;
using System.Drawing;

namespace eShop5POS
{
    /// <summary>
    /// 销售界面带图标的功能键：画法同 ButtonForKey，另带桌台/状态用的属性
    /// </summary>
    public class ButtonForPicture : ButtonForKey
    {
        public Image ImageBak { get; set; }

        public Image ImageOpen { get; set; }

        [DefaultValue(false)]
        public bool IsDirection { get; set; }

        [DefaultValue(false)]
        public bool IsLocked { get; set; }

        [DefaultValue(false)]
        public bool IsPDTable { get; set; }

        [DefaultValue(false)]
        public bool IsShowNum { get; set; }

        [DefaultValue(false)]
        public bool IsShowPrint { get; set; }

        [DefaultValue(false)]
        public bool IsSumTable { get; set; }

        [DefaultValue(false)]
        public bool Selected { get; set; }

        public string NumValue { get; set; }

        public string PDTableText { get; set; }

        public string TableText { get; set; }
    }
}
