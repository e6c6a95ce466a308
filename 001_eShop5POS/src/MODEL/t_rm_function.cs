using System;

namespace eShop5POS.MODEL
{
    public class t_rm_function
    {
    }
}
