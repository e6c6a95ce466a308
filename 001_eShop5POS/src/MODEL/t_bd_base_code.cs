using System;

namespace eShop5POS.MODEL
{
    public class t_bd_base_code
    {
    }
}
