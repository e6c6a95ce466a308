using eShop5POS.MODEL.WOrder;

namespace eShop5POS.MODEL
{
    //生成批量添加券信息：检测是否允许延券设置的模型视图
    public class GiftCertViewModel
    {
        //单据号
        public string gift_no { get; set; }
        //券类型名称
        public string gift_type { get; set; }
        //券类型编号
        public string gift_type_no { get; set; }
        //券金额
        public decimal gift_money { get; set; }
        //券数量
        public int gift_num { get; set; }
        //是否为WS的券
        public bool isOnline { get; set; }//bool类型默认false
                                    //备注项
        public string memo { get; set; }
        //WS原始验证返回信息，包括开段期
        public DVResult dvr { get; set; }
    }
}
