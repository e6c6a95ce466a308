using System;

namespace eShop5POS.MODEL
{
    public class t_sys_saving_grant
    {
    }
}
