/*
 * Carries settlement data between the main form and a pay form. The amount properties are plain
 * values that the caller fills. Messages go to both forms, while payment amounts and new payment
 * records go to the pay form. SetPay must supply a pay form before ShowMessage, SetPayAmt or
 * CreatePaymentHandler is called, and the base still needs its main form.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 销售结算
    /// </summary>
    public class KezhiPayDTO:KezhiFrmMainDTO,ITdMemberDTO
    {
        /// <summary>
        /// 客指会员支付返回数据
        /// </summary>
        public bool KeZhiPayRet = false;

        public KezhiPayDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            :base(gfunc, global)
        {
        }

        protected IFrmPay frmPay { get; private set; }

        public void SetPay(IFrmPay pay = null)
        {
            frmPay = pay;
        }

        /// <summary>
        /// 已付款总金额
        /// </summary>
        public decimal TotalPayedAmt { get; set; }

        /// <summary>
        /// 余额
        /// </summary>
        public decimal BalancePayAmt { get; set; }

        /// <summary>
        /// 应付金额
        /// </summary>
        public decimal TotalAmt { get; set; }



        /// <summary>
        /// 已付金额
        /// </summary>
        public decimal PayAmt { get; set; }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="message"></param>
        public override void ShowMessage(string message)
        {
            frmMain.ShowMessage(message);
            // The main form shows the message first. If the pay-form call then throws, the main
            // form has already shown it.
            frmPay.ShowMessage(message);
        }

        /// <summary>
        /// 设置付款金额
        /// </summary>
        /// <param name="info"></param>
        /// <param name="pay_amt"></param>
        /// <returns></returns>
        public virtual bool SetPayAmt(It_bd_payment_info info, decimal pay_amt)
        {
            bool ret = false;
            // Any error from the pay form is rethrown as a KzException naming this method, with
            // the original kept as the inner exception. A false result is passed back unchanged.
            try
            {
                ret = frmPay.SetPayAmt(info, pay_amt);
            }
            catch (Exception ex)
            {
                throw new KzException("KezhiPayDTO.SetPayAmt", ex);
            }

            return ret;
        }


        /// <summary>
        /// 创建付款方式
        /// </summary>
        /// <returns></returns>
        public It_bd_payment_info CreatePaymentHandler()
        {
            return frmPay.CreatePayment();
        }

    }
}
