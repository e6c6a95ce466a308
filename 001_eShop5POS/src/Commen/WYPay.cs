using System;
using System.Windows.Forms;
using eShop5POS.MODEL;

namespace eShop5POS.Commen
{
    /// <summary>
    /// 沃银付款(WYF)：扫码付款(FrmPayWYF，备注为订单号)或沃银银联刷卡(FrmWYUnionWait 03，备注"银联付款"，
    /// 付款卡号为交易流水号)；退货按原单的沃银银联付款行(FrmPayNew.IsUnionPayFlow)原路退款(04)
    /// </summary>
    public static class WYPay
    {
        public static bool Pay(t_rm_payflow pay, decimal payAmt, PosSaleWay saleWay, decimal sheetAmt, t_rm_payflow srcPay)
        {
            decimal amt = Math.Abs(payAmt);
            if (saleWay == PosSaleWay.Return)
            {
                if (srcPay == null)
                {
                    MessageBox.Show("原单中没有使用沃银银联付款，不允许退款到沃银！", RetailGlobal.AppTitle);
                    return false;
                }
                using (FrmWYUnionWait frmRefund = new FrmWYUnionWait(saleWay, amt, "04", srcPay.pay_card))
                {
                    if (frmRefund.ShowDialog() != DialogResult.OK)
                        return false;
                }
                pay.pay_card = srcPay.pay_card;
                pay.memo = "银联付款";
                return true;
            }
            if (MessageBox.Show("沃银银联刷卡付款？(否：扫码付款)", RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (FrmWYUnionWait frmCard = new FrmWYUnionWait(saleWay, amt, "03"))
                {
                    if (frmCard.ShowDialog() != DialogResult.OK)
                        return false;
                    pay.pay_card = frmCard._wyUnionFlow;
                }
                pay.memo = "银联付款";
                return true;
            }
            using (FrmPayWYF frmWyf = new FrmPayWYF(sheetAmt, amt, saleWay))
            {
                if (frmWyf.ShowDialog() != DialogResult.OK)
                    return false;
                pay.memo = frmWyf.ReturnMemo;
            }
            return true;
        }
    }
}
