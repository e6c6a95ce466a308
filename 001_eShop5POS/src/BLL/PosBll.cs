using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    public partial class PosBll : BllBase
    {
    }
}
