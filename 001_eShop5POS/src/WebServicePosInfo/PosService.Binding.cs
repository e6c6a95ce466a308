// SOAP client of the back office's PosService.asmx; written by hand in the shape wsdl.exe gives, with
// the web methods the POS calls (PosService.WebMethods.*.cs and PosService.SavCardPay.cs). Callers set Url to
// ServerUrl + RetailGlobal.WebPosServicePath.
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;

namespace eShop5POS.WebServicePosInfo
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "PosServiceSoap", Namespace = BackOfficeSoap.Namespace)]
    public partial class PosService
    {
        private const string Ns = BackOfficeSoap.Namespace;

        // Backing fields of the completion events declared in PosService.cs.
        private GetVipPayPointCompletedEventHandler getVipPayPointCompleted;
        private GetVipPayRemainPointCompletedEventHandler getVipPayRemainPointCompleted;
        private InserGoodsFlowCompletedEventHandler inserGoodsFlowCompleted;
        private InserGoodsFlowWithMoneyCompletedEventHandler inserGoodsFlowWithMoneyCompleted;
        private SavCardAddAmtByRMBCompletedEventHandler savCardAddAmtByRMBCompleted;
        private SavCardAddAmtByRMBForWeightCompletedEventHandler savCardAddAmtByRMBForWeightCompleted;
        private SavCardAddAmtByRMBForWeightBySendCntCompletedEventHandler savCardAddAmtByRMBForWeightBySendCntCompleted;
        private SavCardAddAmtByRMB1CompletedEventHandler savCardAddAmtByRMB1Completed;
        private SavCardAddAmtSPayCompletedEventHandler savCardAddAmtSPayCompleted;
        private SavCardAddAmtByParamCompletedEventHandler savCardAddAmtByParamCompleted;
        private GetSavFlowQueryCompletedEventHandler getSavFlowQueryCompleted;
        private SaveVASProjectFlowCompletedEventHandler saveVASProjectFlowCompleted;
        private SaveRentProjectFlowCompletedEventHandler saveRentProjectFlowCompleted;
        private SavCardAddAmtSPayNewCompletedEventHandler savCardAddAmtSPayNewCompleted;
        private PaySendGWQAmtCompletedEventHandler paySendGWQAmtCompleted;
        private SavCardAddAmtByRMB2CompletedEventHandler savCardAddAmtByRMB2Completed;
        private GetUsedRechargeTypeCompletedEventHandler getUsedRechargeTypeCompleted;
        private GetRechargeSentAmtCompletedEventHandler getRechargeSentAmtCompleted;
        private GetRechargeSentAccCompletedEventHandler getRechargeSentAccCompleted;
        private GetRechargeSentCntCompletedEventHandler getRechargeSentCntCompleted;
        private GetRechargeSentCompletedEventHandler getRechargeSentCompleted;
        private GetRechargeSentOldCompletedEventHandler getRechargeSentOldCompleted;
        private GetSavingGrantCompletedEventHandler getSavingGrantCompleted;
        private GetSavAmtCompletedEventHandler getSavAmtCompleted;
        private GetRechargeSetCompletedEventHandler getRechargeSetCompleted;
        private GetSaveSetCompletedEventHandler getSaveSetCompleted;
    }
}
