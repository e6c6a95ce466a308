using System;

namespace eShop5POS.MODEL
{
    public class t_bd_item_info
    {
    }
}
