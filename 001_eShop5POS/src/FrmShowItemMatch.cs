using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 提示是否加入与所售商品匹配的赠品：是返回Yes，否返回No
    /// </summary>
    public partial class FrmShowItemMatch : FrmBase
    {
        public FrmShowItemMatch(t_rm_saleflow saleFlow, t_bd_item_info matchItem)
        {
            InitializeComponent();
            lblMsg.Text = string.Format("商品[{0}]{1}有匹配赠品：\r\n[{2}]{3}\r\n是否加入？",
                saleFlow.item_no, saleFlow.item_name, matchItem.item_no, matchItem.item_name);
        }
    }
}
