using System.CodeDom.Compiler;

namespace eShop5POS.WebServiceDownload
{
    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void AutoDownDataYesOrNoCompletedEventHandler(object sender, AutoDownDataYesOrNoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetAddDownDataNumCompletedEventHandler(object sender, GetAddDownDataNumCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetBFFilesInfoCompletedEventHandler(object sender, GetBFFilesInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetBFNameInfoCompletedEventHandler(object sender, GetBFNameInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetBFNameInfoOtherCompletedEventHandler(object sender, GetBFNameInfoOtherCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetBarcodeStockCompletedEventHandler(object sender, GetBarcodeStockCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetBreakPointCompletedEventHandler(object sender, GetBreakPointCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetCM_Data_NewCompletedEventHandler(object sender, GetCM_Data_NewCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetCheckValueCompletedEventHandler(object sender, GetCheckValueCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetComnoInfoCompletedEventHandler(object sender, GetComnoInfoCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetComnoInfoOtherCompletedEventHandler(object sender, GetComnoInfoOtherCompletedEventArgs e);

    [GeneratedCode("System.Web.Services", "4.8.3761.0")]
    public delegate void GetDataPicCompletedEventHandler(object sender, GetDataPicCompletedEventArgs e);
}
