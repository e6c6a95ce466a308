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
        private GetVipPayPointCompletedEventHandler cbc;
        private GetVipPayRemainPointCompletedEventHandler cbd;
        private InserGoodsFlowCompletedEventHandler cbe;
        private InserGoodsFlowWithMoneyCompletedEventHandler cbf;
        private SavCardAddAmtByRMBCompletedEventHandler cbg;
        private SavCardAddAmtByRMBForWeightCompletedEventHandler cbh;
        private SavCardAddAmtByRMBForWeightBySendCntCompletedEventHandler cbi;
        private SavCardAddAmtByRMB1CompletedEventHandler cbj;
        private SavCardAddAmtSPayCompletedEventHandler cbk;
        private SavCardAddAmtByParamCompletedEventHandler cbl;
        private GetSavFlowQueryCompletedEventHandler cbm;
        private SaveVASProjectFlowCompletedEventHandler cbn;
        private SaveRentProjectFlowCompletedEventHandler cbo;
        private SavCardAddAmtSPayNewCompletedEventHandler cbp;
        private PaySendGWQAmtCompletedEventHandler cbq;
        private SavCardAddAmtByRMB2CompletedEventHandler cbr;
        private GetUsedRechargeTypeCompletedEventHandler cbs;
        private GetRechargeSentAmtCompletedEventHandler cbt;
        private GetRechargeSentAccCompletedEventHandler cbu;
        private GetRechargeSentCntCompletedEventHandler cbv;
        private GetRechargeSentCompletedEventHandler cbw;
        private GetRechargeSentOldCompletedEventHandler cbx;
        private GetSavingGrantCompletedEventHandler cby;
        private GetSavAmtCompletedEventHandler cbz;
        private GetRechargeSetCompletedEventHandler cca;
        private GetSaveSetCompletedEventHandler ccb;
    }
}
