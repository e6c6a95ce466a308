/*
 * Declares a callback that receives a decimal price.
 */
namespace eShop5POS.UI
{
    public delegate void QuantityItemEventHandler(decimal price);
}
