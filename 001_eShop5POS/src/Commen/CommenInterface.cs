/*
 * Declares contracts for a COM class factory, log clearing, a customer display, the receipt
 * printer and cash drawer, and a dual COM interface to a web key, plus a delegate taking a native
 * pointer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using PrintString = eShop5POS.Gfunc.PrintString;

namespace eShop5POS.Commen
{
    /// <summary>
    /// ComImport with the standard IClassFactory IID binds to an existing COM object; with an
    /// IUnknown-based layout the method order fixes the vtable slots, so reordering breaks calls.
    /// </summary>
    [ComImport]
    [ComVisible(false)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("00000001-0000-0000-C000-000000000046")]
    internal interface IClassFactory
    {
        void CreateInstance([MarshalAs(UnmanagedType.Interface)] object pUnkOuter, ref Guid refiid, [MarshalAs(UnmanagedType.Interface)] out object ppunk);
        void LockServer(bool fLock);
    }

    public interface IClearPosLog
    {
        void ClearPosLogThread();
        bool IsClearIng { get; }
    }

    /// <summary>
    /// 客显
    /// </summary>
    internal interface ICustomerDisplayBase
    {
        void ShowDisplayText(int x_pos, int y_pos, int font_size, string Text);
        void ClearDisplayText();
    }

    public delegate void IETestKey(IntPtr values);

    /// <summary>
    /// 打印机与钱箱
    /// </summary>
    public interface IPCPrinterCashDrawerBase
    {
        void PrintOutDatail(List<PrintString> listPrtStr);
        void ShowBalanceInfo(int total_price, int charge, int change);
        void OpenCashDrawer();
        void OpenCashDrawerAccordingBalanceType();
        void CharacterPrintForBalance(string data);
        void PrintEmptyLineForPC();
        void PrintCut();
        void PrintOneLine(PrintString str);
        /// <summary>
        /// The default for alterPath is compiled into each caller, so changing it affects only
        /// callers that are recompiled.
        /// </summary>
        void PrintLineToImage(string ImagePath, bool alterPath = true);
        void PrintAccountList(ListBox list);
        void VipInfoPrint(List<string> listStr);
        void VipPrint(List<string> listStr);
        void VipProjectInPrint(List<string> listStr);
        void VipProjectOutPrint(List<string> listStr);
        void PointsPrint(List<string> listStr1, List<string> listStr2);
        void PointsAddPrint(List<string> listStr);
        void VoucherPrint(ListBox lib);
        void FJYPrint(string flowNo, List<string> listStr1, List<string> listStr2);
        void OpenPrinter();
        void StartPrintAndClose();
        void FooterPrint();
        void BackPrint(List<string> listStr);
        int ClearZero();
    }

    /// <summary>
    /// Dual interface: callers may bind through the vtable or through IDispatch, which uses the
    /// DispId values, so both member order and DispIds must stay as they are.
    /// </summary>
    [ComImport]
    [Guid("6E704C89-DC31-470C-9443-B4427C7A7910")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWebKeyIE
    {
        /// <summary>
        /// Each method hands back its text through an out parameter marshalled as a BSTR into a
        /// .NET string.
        /// </summary>
        [DispId(1)]
        IFilterReturnCode getWebKeyIE([MarshalAs(UnmanagedType.BStr)] out string KeyInfo);
        [DispId(2)]
        IFilterReturnCode getWebKeyVersion([MarshalAs(UnmanagedType.BStr)] out string WebKeyVersion);
        [DispId(3)]
        IFilterReturnCode ReSetKey([MarshalAs(UnmanagedType.BStr)] out string KeyInfo);
    }
}
