/*
 * Return-side counterpart of the pay object, holding a pay form set by SetPay. Messages go to the
 * main form through the base and then to the pay form. Payment amounts, pay-flow records and
 * payment records all come from the pay form. Unlike the pay object, it keeps no amount
 * properties.
 */
using System;

namespace EVMETOR.ESHOP5.Kezhi
{
    public class KezhiReturnDTO : KezhiFrmMainDTO, ITdMemberDTO
    {
        public KezhiReturnDTO(IKezhiGfunc gfunc, IKezhiRetailGlobal global)
            : base(gfunc, global)
        {
        }

        protected IFrmPay frmPay { get; private set; }

        public void SetPay(IFrmPay pay = null)
        {
            frmPay = pay;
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
            try
            {
                // Failures are wrapped in a KzException tagged with this method's name, with the
                // original as the inner exception.
                ret = frmPay.SetPayAmt(info, pay_amt);
            }
            catch (Exception ex)
            {
                throw new KzException("KezhiReturnDTO.SetPayAmt", ex);
            }

            return ret;
        }

        public override void ShowMessage(string message)
        {
            base.ShowMessage(message);
            frmPay.ShowMessage(message);
        }

        /// <summary>
        /// 创建付款记录
        /// </summary>
        /// <returns></returns>
        public It_rm_payflow CreatePayFlowHandler()
        {
            // Pay flows come from the pay form here, whereas the self-delivery object gets them
            // from the main form.
            return frmPay.CreatePayFlow();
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
