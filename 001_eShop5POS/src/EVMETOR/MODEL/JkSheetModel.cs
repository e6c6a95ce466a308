using System;

namespace EVMETOR.MODEL
{
    public class JkSheetModel
    {
    }
}
