using System;

namespace EVMETOR.MODEL
{
    public class t_rm_vip_cls_discount
    {
    }
}
