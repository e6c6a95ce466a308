// SOAP client of the back office's DownloadService.asmx (master data as zip files); written by hand in
// the shape wsdl.exe gives, with the web methods the POS calls. Callers set Url to
// ServerUrl + RetailGlobal.WebDownloadServicePath.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using eShop5POS.WebServicePosInfo;

namespace eShop5POS.WebServiceDownload
{
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "DownloadServiceSoap", Namespace = BackOfficeSoap.Namespace)]
    public partial class DownloadService : SoapHttpClientProtocol
    {
        private const string Ns = BackOfficeSoap.Namespace;

        [SoapDocumentMethod(Ns + "GetAddDownDataNum", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public long GetAddDownDataNum(string branchNo, string posId, object[] breakPoints)
        {
            return (long)this.Invoke("GetAddDownDataNum", new object[] { branchNo, posId, breakPoints })[0];
        }

        [SoapDocumentMethod(Ns + "GetBFFilesInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBFFilesInfo(string fileName)
        {
            return (string)this.Invoke("GetBFFilesInfo", new object[] { fileName })[0];
        }

        [SoapDocumentMethod(Ns + "GetBFNameInfoOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBFNameInfoOther(string type, string branchNo)
        {
            return (string)this.Invoke("GetBFNameInfoOther", new object[] { type, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetBreakPoint", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetBreakPoint(string tableName)
        {
            return (string)this.Invoke("GetBreakPoint", new object[] { tableName })[0];
        }

        [SoapDocumentMethod(Ns + "GetCM_Data_New", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetCM_Data_New(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetCM_Data_New", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetCheckValue", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public t_sys_chk_value GetCheckValue(string branchNo)
        {
            return (t_sys_chk_value)this.Invoke("GetCheckValue", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetComnoInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetComnoInfo(string type)
        {
            return (string)this.Invoke("GetComnoInfo", new object[] { type })[0];
        }

        [SoapDocumentMethod(Ns + "GetComnoInfoOther", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetComnoInfoOther(string type, string branchNo)
        {
            return (string)this.Invoke("GetComnoInfoOther", new object[] { type, branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetDataPic", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDataPic(string branchNo, string posId, long comNo)
        {
            return (string)this.Invoke("GetDataPic", new object[] { branchNo, posId, comNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetDataTransIniTs", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetDataTransIniTs(string minTs, string tableName)
        {
            return (string)this.Invoke("GetDataTransIniTs", new object[] { minTs, tableName })[0];
        }

        [SoapDocumentMethod(Ns + "GetFileListByPic", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetFileListByPic()
        {
            return (string)this.Invoke("GetFileListByPic", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetMaxTS", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetMaxTS(string tableName)
        {
            return (string)this.Invoke("GetMaxTS", new object[] { tableName })[0];
        }

        [SoapDocumentMethod(Ns + "GetMinTs", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetMinTs(string tableName, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetMinTs", new object[] { tableName, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetMonDataZipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetMonDataZipInfo(string branchNo)
        {
            return (string)this.Invoke("GetMonDataZipInfo", new object[] { branchNo })[0];
        }

        [SoapDocumentMethod(Ns + "GetOper_Data_Grant", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetOper_Data_Grant(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetOper_Data_Grant", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetSysBranchCashierStyle", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSysBranchCashierStyle(string branchNo, string posId, bool isGetAll, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetSysBranchCashierStyle", new object[] { branchNo, posId, isGetAll, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetSysBranchFormatSupport", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetSysBranchFormatSupport(string branchNo, string posId, bool isGetAll, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetSysBranchFormatSupport", new object[] { branchNo, posId, isGetAll, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipBaseCode", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipBaseCode(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipBaseCode", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipBranchInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipBranchInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipBranchInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipBranchPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipBranchPrice(string branchNo, string posId, bool isGetAll, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetZipBranchPrice", new object[] { branchNo, posId, isGetAll, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipBranchPrice_Ts", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipBranchPrice_Ts(string branchNo, string posId, string minTs, string maxTs, DateTime lastChangeDt, string prevFile)
        {
            return (string)this.Invoke("GetZipBranchPrice_Ts", new object[] { branchNo, posId, minTs, maxTs, lastChangeDt, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipCashierInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipCashierInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipCashierInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipDMPromotionInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipDMPromotionInfo(string branchNo, string posId, bool isGetAll, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipDMPromotionInfo", new object[] { branchNo, posId, isGetAll, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemBarCode", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemBarCode(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemBarCode", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemCls", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemCls(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemCls", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemComb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemComb(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemComb", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemCombSup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemCombSup(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemCombSup", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemElement", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemElement(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemElement", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemInfo_New", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemInfo_New(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipItemInfo_New", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemKitchenPrintInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemKitchenPrintInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemKitchenPrintInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipItemMatch", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipItemMatch(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipItemMatch", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipPayMentInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipPayMentInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipPayMentInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipPosInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipPosInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipPosInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipPromotionInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipPromotionInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipPromotionInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipPromotionInfo_New", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipPromotionInfo_New(string branchNo, string posId, bool isGetAll, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipPromotionInfo_New", new object[] { branchNo, posId, isGetAll, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipSysParam", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipSysParam(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipSysParam", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipBirthdayPlan", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipBirthdayPlan(string branchNo, string posId, bool isGetAll, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetZipVipBirthdayPlan", new object[] { branchNo, posId, isGetAll, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipVipInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipInfo_New", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipInfo_New(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipVipInfo_New", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipPlusInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipPlusInfo(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipVipPlusInfo", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipPlusPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipPlusPrice(string branchNo, string posId, string minTs, string maxTs, string prevFile)
        {
            return (string)this.Invoke("GetZipVipPlusPrice", new object[] { branchNo, posId, minTs, maxTs, prevFile })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipSpecPrice", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipSpecPrice(string branchNo, string posId, bool isGetAll, DateTime lastChangeDt)
        {
            return (string)this.Invoke("GetZipVipSpecPrice", new object[] { branchNo, posId, isGetAll, lastChangeDt })[0];
        }

        [SoapDocumentMethod(Ns + "GetZipVipTypeInfo", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string GetZipVipTypeInfo(string branchNo, string posId, bool isGetAll, long breakPoint)
        {
            return (string)this.Invoke("GetZipVipTypeInfo", new object[] { branchNo, posId, isGetAll, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "IsCmData", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool IsCmData(string branchNo, string posId, string tableName, long breakPoint)
        {
            return (bool)this.Invoke("IsCmData", new object[] { branchNo, posId, tableName, breakPoint })[0];
        }

        [SoapDocumentMethod(Ns + "UpdateItemFlag", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public bool UpdateItemFlag()
        {
            return (bool)this.Invoke("UpdateItemFlag", new object[0])[0];
        }
    }
}
