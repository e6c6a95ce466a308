/*
 * Hooks that link this module to the host's UI. IKezhiGetFrm holds a GetFrmMain delegate that the
 * host sets so the module can reach IFrmMain. IFrmMain exposes the current sale (lines, pays,
 * balance, return info, VIP and Kezhi member), member screen changes, discount list refreshes and
 * printing. IFrmPay plays the same role for the payment screen. DeliveryGoodsAsMember turns a
 * self-delivery object and a card id into a member, and FrmInputDialog names input dialogs.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace EVMETOR.ESHOP5.Kezhi
{
    #region DeliveryGoodsAsMember
    /// <summary>
    /// 自提货品时取得会员
    /// </summary>
    public delegate MemberKeZhiDTO DeliveryGoodsAsMember(KezhiPosSelfDeliveryDTO kz, string card_id);
    #endregion

    #region FrmInputDialog
    /// <summary>
    /// 输入窗体类型
    /// </summary>
    public enum FrmInputDialog
    {
        None = 0,
        FrmRetInputFlowNo = 1,
    }
    #endregion

    #region KezhiGetFrm
    /// <summary>
    /// 取得主窗体的接口
    /// </summary>
    public delegate IFrmMain GetFrmMain();

    /// <summary>
    /// 取得主窗体的接口
    /// </summary>
    public interface IKezhiGetFrm
    {
        /// <summary>
        /// The setter lets the host plug in its own way of returning the main form.
        /// </summary>
        GetFrmMain GetFrmMain { get; set; }
    }
    #endregion    

    #region IFrmMain
    /// <summary>
    /// 主界面的方法
    /// </summary>
    public interface IFrmMain
    {
        IFrmMain KezhiMain { get; }
        MemberKeZhiDTO MemberKeZhi { get; }
        decimal GetTotalPayedAmt();
        decimal BalancePayAmt { get; }
        It_rm_ret_info RetInfo { get; }
        /// <summary>
        /// The sale way is a char, and PosSaleWay defines 'A' for sale and 'B' for return.
        /// </summary>
        char GetCurSaleWay();
        bool IsReturnBySheet { get; }
        int GetPosState();
        List<It_rm_saleflow> ListSaleFlow { get; }
        List<It_rm_payflow> ListPayFlow { get; }
        bool NeedSpecial { get; set; }
        void ShowMessage(string message);
        bool VipSaleState { get; }
        It_rm_vip_info VipInfo { get; }
        string ReturnSrcFlowNo { get; }
        void FunKeyVipSale(bool isKeZhiMember, LoginMemberHandler memberHandler);
        bool BIsPrintAgaint { get; }
        IKezhiPrintString CreatePrintStringHandler(string prtSrt);
        It_rm_saleflow CreateSaleFlow();
        /// <summary>
        /// ClearVipTypeClsDiscount and AddVipTypeClsDiscount come as a pair, as do the VIP day
        /// methods, so a caller can replace a discount list by clearing it and then adding.
        /// </summary>
        void ClearVipTypeClsDiscount();
        void AddVipTypeClsDiscount(List<It_rm_vip_cls_discount> clsDis);
        void ClearVipDayClsDiscount();
        void AddVipDayClsDiscount(List<It_rm_vipday_itemcls> clsDis);
        It_rm_payflow CreatePayFlow();
        bool IsKezhiPrinter(KezhiPrinterFlag printerFlag);
        bool PrintPayInfo(KezhiPrinterDTO printer);
        void SetKeZhiMemberSaleState(MemberKeZhiDTO memberKezhi);
        void SetScreenForKeZhiMember();
        void ClearMemberKezhi();
    }
    #endregion IFrmMain

    #region IFrmPay
    /// <summary>
    /// 支付界面的方法
    /// </summary>
    public interface IFrmPay
    {
        IFrmPay KezhiPay { get; }
        void ShowMessage(string message);
        decimal GetTotalPayedAmt();
        decimal GetTotalAmt();

        /// <summary>
        /// 退货时，选用的退货方式（1=默认小票退货；2=全新退单；3=根据销售小票退货
        /// </summary>
        int RetType { get; set; }

        bool SetPayAmt(It_bd_payment_info info, decimal pay_amt);
        It_rm_payflow CreatePayFlow();
        It_bd_payment_info CreatePayment();
    }
    #endregion IFrmPay
}
