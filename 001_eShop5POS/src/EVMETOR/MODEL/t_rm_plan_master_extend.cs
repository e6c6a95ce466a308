using System;

namespace EVMETOR.MODEL
{
    public class t_rm_plan_master_extend
    {
    }
}
