using System.CodeDom.Compiler;

namespace eShop5POS.WebServicePosInfo
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetVipPayPointCompletedEventHandler(object sender, GetVipPayPointCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetVipPayRemainPointCompletedEventHandler(object sender, GetVipPayRemainPointCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void InserGoodsFlowCompletedEventHandler(object sender, InserGoodsFlowCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void InserGoodsFlowWithMoneyCompletedEventHandler(object sender, InserGoodsFlowWithMoneyCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByRMBCompletedEventHandler(object sender, SavCardAddAmtByRMBCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByRMBForWeightCompletedEventHandler(object sender, SavCardAddAmtByRMBForWeightCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByRMBForWeightBySendCntCompletedEventHandler(object sender, SavCardAddAmtByRMBForWeightBySendCntCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByRMB1CompletedEventHandler(object sender, SavCardAddAmtByRMB1CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtSPayCompletedEventHandler(object sender, SavCardAddAmtSPayCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByParamCompletedEventHandler(object sender, SavCardAddAmtByParamCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetSavFlowQueryCompletedEventHandler(object sender, GetSavFlowQueryCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SaveVASProjectFlowCompletedEventHandler(object sender, SaveVASProjectFlowCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SaveRentProjectFlowCompletedEventHandler(object sender, SaveRentProjectFlowCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtSPayNewCompletedEventHandler(object sender, SavCardAddAmtSPayNewCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void PaySendGWQAmtCompletedEventHandler(object sender, PaySendGWQAmtCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void SavCardAddAmtByRMB2CompletedEventHandler(object sender, SavCardAddAmtByRMB2CompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetUsedRechargeTypeCompletedEventHandler(object sender, GetUsedRechargeTypeCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSentAmtCompletedEventHandler(object sender, GetRechargeSentAmtCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSentAccCompletedEventHandler(object sender, GetRechargeSentAccCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSentCntCompletedEventHandler(object sender, GetRechargeSentCntCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSentCompletedEventHandler(object sender, GetRechargeSentCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSentOldCompletedEventHandler(object sender, GetRechargeSentOldCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetSavingGrantCompletedEventHandler(object sender, GetSavingGrantCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetSavAmtCompletedEventHandler(object sender, GetSavAmtCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetRechargeSetCompletedEventHandler(object sender, GetRechargeSetCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetSaveSetCompletedEventHandler(object sender, GetSaveSetCompletedEventArgs e);
}
