using System;

namespace EVMETOR.MODEL
{
    public class enumPlanRangeFlag
    {
    }
}
