/*
 * Sets the member price on one sale line while member pricing is active. The member's price type
 * picks one of the line's tier prices, and the result is written back to the line's vip_price. In
 * sale way "2" that price is first multiplied by a class discount. The line is left unchanged when
 * pricing is off, no member is set, the barcode type is SB, or the item neither allows discount
 * nor is covered by the global member-discount flag.
 */
using System.Windows.Forms;
using eShop5POS;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        public void GetVipPrice(t_rm_saleflow saleflow)
        {
            //vip促销
            if (_vipSaleState)
            {
                if (VipInfo != null)
                {
                    if (saleflow.BarcodeType != EnumBarcodeType.SB)
                    {
                        // All three start at zero, and saleflow is written only inside a branch
                        // that runs.
                        decimal vip_price = 0; decimal discount_price = 0; decimal cls_dct = 0;
                        // Sale_way values other than "1" and "2" leave the line untouched.
                        if(_vipInfo.sale_way == "1")//有价销售
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                // Types "0" and "1", and any unlisted type, read the base
                                // vip_price.
                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                    case "1": discount_price = saleflow.vip_price; break;
                                    case "2": discount_price = saleflow.vip_price2; break;
                                    case "3": discount_price = saleflow.vip_price3; break;
                                    case "4": discount_price = saleflow.vip_price4; break;
                                    case "5": discount_price = saleflow.vip_price5; break;
                                    default: discount_price = saleflow.vip_price; break;
                                }
                                // When the chosen tier price is zero or negative, the base
                                // vip_price is used if it is positive, else sale_price. Example:
                                // type "3" with vip_price3 0, vip_price 8 and sale_price 10 gives
                                // 8.
                                if (discount_price <= 0)
                                {
                                    if (saleflow.vip_price <= 0)
                                        discount_price = saleflow.sale_price;
                                    else
                                        discount_price = saleflow.vip_price;
                                }
                                vip_price = discount_price;
                                // This overwrites vip_price, which the switch and fallback above
                                // read, so a later call on the same line starts from this value.
                                saleflow.vip_price = vip_price;
                            }
                        }
                        else if (_vipInfo.sale_way == "2")//无价销售
                        {
                            if (saleflow.allowDiscount == "1" || RetailGlobal.VipDctItem)
                            {
                                // The multiplier comes from the member's discount and the item's
                                // class number.
                                cls_dct = GetClsDiscount(_vipInfo.discount, saleflow.item_clsno);

                                switch (VipInfo.price_type)
                                {
                                    case "0":
                                    case "1": discount_price = saleflow.vip_price; break;
                                    case "2": discount_price = saleflow.vip_price2; break;
                                    case "3": discount_price = saleflow.vip_price3; break;
                                    case "4": discount_price = saleflow.vip_price4; break;
                                    case "5": discount_price = saleflow.vip_price5; break;
                                    default: discount_price = saleflow.vip_price; break;
                                }
                                if (discount_price <= 0)
                                {
                                    if (saleflow.vip_price <= 0)
                                        discount_price = saleflow.sale_price;
                                    else
                                        discount_price = saleflow.vip_price;
                                }
                                // Example: tier price 8 with cls_dct 0.9 gives 7.2; a cls_dct of 0
                                // gives 0.
                                vip_price = discount_price * cls_dct;
                                saleflow.vip_price = vip_price;
                            }
                        }
                    }
                }
            }
        }
    }
}
