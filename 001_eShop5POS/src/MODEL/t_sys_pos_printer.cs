using System;

namespace eShop5POS.MODEL
{
    public class t_sys_pos_printer
    {
    }
}
