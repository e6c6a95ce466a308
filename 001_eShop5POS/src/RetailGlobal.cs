/*
 * Holds process-wide POS state in one static class: configuration read at startup, the logged-in
 * cashier and current sale context, receipt layout and print switches, payment-channel settings,
 * and shared device and business objects. Nearly every member is a private static field paired
 * with a public static property that reads or writes it directly, so the whole process shares one
 * copy. No accessor validates, locks or persists a value. Defaults come from field initializers,
 * which run once, no later than the first access to a static field; fields without one start at
 * false, zero, null or DateTime.MinValue. A few members compute a value or expose only a getter:
 * DefDateTime, CurrentTimeStamp, and the printer, display, business-object, registry-path,
 * licence-version and key accessors.
 */
using System.Data;
using eShop5POS.Common;
using eShop5POS.Commen;
using System.Collections.Generic;
using eShop5POS.MODEL;
using eShop5POS.BLL;
using eShop5POS.Device;
using System;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using EVMETOR.Balance;
using FaceRecognition;
using EVMETOR.UnionPay;
using System.Drawing.Drawing2D;

namespace eShop5POS
{
	/// <summary>
	/// RetailGlobal 的摘要描述。
	/// </summary>
	public static partial class RetailGlobal
	{

		#region Constants
		/// <summary>
		/// A const string, so its value is copied into every assembly that compiles against it; if
		/// this literal changes, other assemblies keep the old text until they are rebuilt.
		/// Comparing a currency code with == against COIN_RMB is ordinal and case-sensitive, so
		/// only the exact upper-case three letters match.
		/// </summary>
		public const string COIN_RMB = "RMB";
		#endregion

		#region 參數設定
		/// <summary>
		/// Backing field for ProductCode. It has no initializer, so a read before startup code
		/// assigns it returns null; nothing in this class supplies a value.
		/// </summary>
		private static string _productCode;
		/// <summary>
		/// _initFile through _internalVersion hold startup paths and identity text. All start null
		/// and are returned unchanged by InitFile, BaSetting, SysFile, AppTitle, AppName, Version,
		/// TradeVersions, TradeName and InternalVersion, which accept any string, including null.
		/// </summary>
		private static string _initFile;
		private static string _baSetting;
		private static string _sysFile;
		private static string _appTitle;
		private static string _appName;
		private static string _version;
		private static string _TradeVersions;
		private static string _TradeName;
		private static string _internalVersion;
		/// <summary>
		/// Starts false and is exposed through IsDemo; no other accessor in this class changes it.
		/// </summary>
		private static bool _isDemo;
		/// <summary>
		/// Exposed as HttpAddress, not under a name that matches the field. _ipAddressLocal further
		/// down backs LocalIpAddress, so the two addresses are stored separately and can differ.
		/// </summary>
		private static string _ipAddress;
		private static string _localMac;
		/// <summary>
		/// These three start as string.Empty rather than null, so LockNo, ControlIdentification and
		/// LockCustomer can be compared or have their Length read before configuration without a
		/// null check. The same holds for _serialNo, _posId and the three service paths below.
		/// Assigning null through a setter removes that guarantee.
		/// </summary>
		private static string _lockNo = string.Empty;
		private static string _controlIdentification = string.Empty;
		private static string _lockCustomer = string.Empty;
		/// <summary>
		/// Holds the digit "0" as text, not as an int. Code that needs a number must parse it, and
		/// RegNum accepts any string, including null or non-numeric text.
		/// </summary>
		private static string _regNum = "0";
		private static string _serialNo = string.Empty;
		private static string _ipAddressLocal;
		private static string _posId = string.Empty;
		/// <summary>
		/// Starts false and backs IsBranch; the property's comment gives its meaning.
		/// </summary>
		private static bool _isBranch;
		private static string _webPosServicePath = string.Empty;
		private static string _webApiServicePath = string.Empty;
		private static string _webDownloadServicePath = string.Empty;
		/// <summary>
		/// _WCFIP and the payment-channel identifiers through _WServerIP start as empty literals.
		/// WCFIP, MD5Key, WAppID, WMchID, WSubMchID, WAPIKey and WServerIP store whatever string is
		/// assigned, null included, with no format check.
		/// </summary>
		private static string _WCFIP = "";
		private static string _UserPID = string.Empty;
		private static string _MD5Key = string.Empty;
		private static string _WAppID = "";
		private static string _WMchID = "";
		private static string _WSubMchID = "";
		private static string _WAPIKey = "";
		private static string _WServerIP = "";
		private static bool _IsSaleSpec = false;
		/// <summary>
		/// Defaults to 5 and is exposed through MaxSaleGoodsQtyInDemo. The setter stores any int,
		/// including zero or a negative number, with no clamping.
		/// </summary>
		private static int _maxSaleGoodsQtyInDemo = 5;
		/// <summary>
		/// Starts false and backs IsRegisterOut.
		/// </summary>
		private static bool _IsRegisterOut = false;
		/// <summary>
		/// Starts true, so StartFirst reads true until a caller sets it to false. Nothing in this
		/// class sets it back.
		/// </summary>
		private static bool _startFirst = true;
		/// <summary>
		/// Starts null. ErrMsg is one shared slot, so each assignment replaces the previous message
		/// and a reader sees only the last one written.
		/// </summary>
		private static string _errMsg;
		/// <summary>
		/// Branch and store codes are strings so that leading zeros survive: "0001" keeps four
		/// characters, whereas int.Parse("0001") gives 1. BranchNo and StoreNo return these
		/// defaults until configuration replaces them.
		/// </summary>
		private static string _branchNo = "00";
		private static string _storeNo = "0001";
		/// <summary>
		/// Sales-control mode kept as text with default "0". SalesCtrl lists 0, 1 and 2 as its
		/// values, but the setter stores any string without checking.
		/// </summary>
		private static string _salesCtrl = "0";
		/// <summary>
		/// Machine name and address start as empty strings, not null, and back ComputerName and
		/// ComputerIP.
		/// </summary>
		private static string _computerName = "";
		private static string _computerIP = "";
		/// <summary>
		/// Amount unit kept as text with default "1". PosChgAmt lists 0, 1 and 2, and nothing here
		/// parses the value or checks its range.
		/// </summary>
		private static string _posChgAmt = "1";
		/// <summary>
		/// Text flag with default "0", read through MulteCounter, whose spelling differs from the
		/// field's. "0" and "1" are the values listed on that property.
		/// </summary>
		private static string _multeCcounter = "0";
		/// <summary>
		/// Starts at 0 and is exposed as TransCount.
		/// </summary>
		private static int _transCount = 0;
		private static bool _shutdownWindows = false;
		/// <summary>
		/// Starts null, so SaleParm returns null until a dictionary is assigned. Indexing it before
		/// then throws NullReferenceException, and once it is set, the indexer throws
		/// KeyNotFoundException for a key that is not present.
		/// </summary>
		private static Dictionary<string, string> _saleParm = null;
		/// <summary>
		/// _savNeedHX, _payCardNum and the gift-certificate strings start at false, 0 and empty
		/// text. The strings back GiftTempStr, GiftCertNos and GiftCertNos_Ter, and each setter
		/// replaces the whole string.
		/// </summary>
		private static bool _savNeedHX = false;
		private static int _payCardNum = 0;
		private static string _giftTempStr = "";
		private static string _giftCertNos = "";
		/// <summary>
		/// Starts null. GiftDS returns the list itself, so callers that add or remove DataSets
		/// change the shared instance rather than a copy.
		/// </summary>
		private static List<DataSet> _giftDS = null;
		private static string _giftCertNos_Ter = "";
		/// <summary>
		/// A public field that BICInput also reads and writes. Code may use either, and both see
		/// the same value because there is only one storage location.
		/// </summary>
		public static bool _bICInput = false;
		/// <summary>
		/// Starts null and backs CompStopPos.
		/// </summary>
		private static string _compStopPos;
		private static bool _isSwitchDataAuto;
		private static bool _isBeeping;
		private static bool _isStudyFlag;
		private static bool _isSelectKeyboard;
		private static bool _hasVipPlusPrice;
		private static bool _print_more_page;
		private static bool _print_custom_page;
		private static bool _saleAfterPay;
		private static bool _chkStockQty;
		private static bool _chkPlusLimit;
		/// <summary>
		/// An int starting at 0, exposed as SysState; the setter accepts any int.
		/// </summary>
		private static int _sysState;
		private static bool _bcDownParm;
		private static bool _isSaleByZjm;
		private static bool _isBillPrintLog;
		private static bool _isDayLog;
		private static bool _isDispStudy;
		/// <summary>
		/// _systemRest and _screenTime are longs starting at 0, exposed as SystemRest and
		/// ScreenTime. Their unit is not fixed in this class.
		/// </summary>
		private static long _systemRest;
		private static long _screenTime;
		private static bool _isLockNo;
		/// <summary>
		/// Backs BranchName. Reading or writing BranchName goes to this field, and no property
		/// named after the field exists.
		/// </summary>
		private static string _customerName;
		private static bool _isChangeSalePrice;
		private static bool _isGoodsale_manage;
		private static bool _isUnifySetAdvertise;
		private static bool _isTakeGoods;
		private static bool _isHeadquartersQty;
		/// <summary>
		/// _dataBaseLog is an int and _startUpTime a long; both start at 0 and are exposed as
		/// DataBaseLog and StartUpTime.
		/// </summary>
		private static int _dataBaseLog;
		private static long _startUpTime;
		private static string _custAgeLevel;
		private static string _custSex;
		private static bool _isTotRollBack;
		private static bool _vipMustUse;
		private static bool _vipSaleMustUse;
		private static bool _recordGivChg;
		private static bool _isPayAll;
		private static bool _isPosDrawOpen;
		private static bool _isPosBranchSaleQuery;
		private static bool _isPosGrantByCard;
		private static bool _isPosVipScanCode;
		private static bool _isBillflowLog;
		/// <summary>
		/// Log and bill file paths start null. ErrorFile, BillFile, BillFlowFile, FlowNoFile,
		/// LogFile and the four download log properties return them unchanged, and nothing here
		/// checks that a path exists or is writable.
		/// </summary>
		private static string _errorFile;
		private static string _billFile;
		private static string _billFlowFile;
		private static string _flowNoFile;
		private static string _logFile;
		private static string _dateExpLogFile;
		private static string _dataPQLogFile;
		private static string _downloadExpLogFile;
		private static string _dataDownProcessLogFile;
		private static bool _IsKeepTaskbar;
		private static bool _IsPayfaster;
		private static bool _isMemoryCacheItemsOpen;
		/// <summary>
		/// Receipt and kitchen printer settings. The names start null and the sizes at 0 until
		/// configured, and FontName, FontSize, KitchenFontName and KitchenFontSize pass them
		/// through as stored.
		/// </summary>
		private static string _fontName;
		private static int _fontSize;
		private static string _kitchenFontName;
		private static int _kitchenFontSize;
		/// <summary>
		/// Starts at 0 and backs PrintPageCount.
		/// </summary>
		private static int _printPageCount;
		private static string _printerName;
		private static string _printerPort;
		/// <summary>
		/// Serial port and command-file path for the cash drawer start null. CashBoxPort and
		/// CashOpenFile return them unchanged.
		/// </summary>
		private static string _cashBoxPort;
		private static string _cashOpenFile;
		private static bool _isWinPrtCashBox;
		private static bool _isDoubleModule;
		private static bool _isUsePicBox;
		private static string _playFile;
		private static string _adp_list;
		/// <summary>
		/// Three public short fields, all 0 until assigned. They have no property wrapper, so
		/// callers read and write them directly.
		/// </summary>
		public static short DoubleColorRed;
		public static short DoubleColorGreen;
		public static short DoubleColorBlue;
		/// <summary>
		/// Also bare public fields, starting at false, 0 and 0. No accessor relates the width and
		/// height to each other.
		/// </summary>
		public static bool IsDoubleSetwh;
		public static int DoubleSetheight;
		public static int DoubleSetwidth;
		private static bool _isWritePQLog;
		private static bool _pVipCardSaleMan;
		private static bool _dctItemBill;
		private static bool _isDctSpecPrc;
		private static bool _isDctZbPrc;
		private static bool _isPromotionBySource;
		private static bool _isSpePriceJoinFull;
		private static bool _getLastVipprice;
		private static bool _isVipManageByArea;
		private static bool _isdiy_color;
		private static bool _isgaltevo_vip;
		private static bool _ishyb_vip;
		private static bool _Jstaxs_taxticket;
		/// <summary>
		/// The only field in this block without a leading underscore; it backs Vip_Alone_Manage.
		/// </summary>
		private static bool vip_alone_manage;
		private static bool _Recharge_ModifyValideTime;
		private static bool _isCustSend;
		private static bool _isCustSendPrint;
		private static bool _isAcsTcs200;
		private static bool _isVipKeyInput;
		private static bool _isVipKeyInputAcc;
		private static bool _isVipSavKeyInput;
		private static bool _isVipLike;
		private static string _vipLikeRange;
		private static bool _pSaleManInput;
		private static bool _wSaleManInput;
		private static bool _salesCtrlDB;
		private static bool _saleManMore;
		private static bool _ignoreSaleManMore;
		private static bool _startWeiXin;
		private static bool _isSaleKeyInput;
		private static bool _isSaleZeroPrice;
		private static bool _isNegPrcAlert;
		private static bool _returnSaleMoney;
		private static bool _isNonStockAlert;
		private static bool _isNonStockSale;
		private static bool _isRiOpenWindow;
		private static bool _isReturnMore;
		private static bool _retInSales;
		private static bool _isReturnWash;
		private static bool _isShpPayChg;
		private static bool _isShpPaInput;
		private static bool _returnGift;
		private static bool _isScalQtyModify;
		private static bool _isVipPosDefaultSaleMan;
		private static bool _isYHHYQK;
		private static bool _isBBSRQK;
		private static bool _isOnlyReturnBySheet;
		/// <summary>
		/// Backs EAN13CheckPlu and starts false. It is separate from the public field
		/// EAN13_CheckPlu, which starts true, so setting one never changes the other.
		/// </summary>
		private static bool _eAN13CheckPlu;
		private static bool _isSumItem;
		private static bool _isCancelPay;
		private static bool _isReturnPay;
		private static bool _isRollbackSales;
		private static bool _isOpenDrawerAfterPay;
		private static string _posRetVip;
		private static bool _is100;
		private static long _maxSaleQty;
		private static bool _isQtyMultiply;
		private static bool _isNoInputDec;
		private static bool _notShowItemNo;
		private static bool _isVipMustFirst;
		private static bool _isRetSavAmt;
		private static bool _isPromotionFlag;
		private static bool _isSpecPriceFlag;
		private static bool _isItemNotExistTip;
		private static bool _isScalCptSaleAmt;
		private static bool _isDelItemType;
		private static bool _isPromptWhenDiff;
		private static bool _isRecordPosAccount;
		private static bool _isModifyAccTime;
		private static bool _isNoOtherLogin;
		private static bool _isVipSavSameUse;
		private static bool _isDisplayMinPrice;
		private static bool _vipJfZero;
		private static bool _isGiftNumModify;
		private static bool _isNegotiatePrcBill;
		private static bool _isNoAddWeight;
		private static bool _isAutoShowNum;
		private static bool _isManualDctPrc;
		private static bool _isAutoCombSale;
		/// <summary>
		/// Starts at 0 and backs TTSSpeed; the setter stores any int.
		/// </summary>
		private static int _TTSSpeed;
		private static bool _BankRequireCardNo;
		private static bool _NoBatchEnter;
		private static bool _JcConsume;
		private static bool _TendPass;
		private static bool _PrintSurplus;
		private static bool _gzNoPay;
		private static bool _isBuyfullGoods;
		private static bool _savecdPmpInsuffbal;
		private static bool _posPromotionGoods;
		private static bool _posVipsavePlan;
		private static bool _posVipsaveUp;
		/// <summary>
		/// The receipt title, four alpha lines and the six footers start null. Each has its own
		/// property, and there is no list or index over them, so code that walks all footers must
		/// name each one.
		/// </summary>
		private static string _title;
		private static string _titleAlpha1;
		private static string _titleAlpha2;
		private static string _titleAlpha3;
		private static string _titleAlpha4;
		/// <summary>
		/// Backs PrtBigFont; no property named after the field exists.
		/// </summary>
		private static bool _prtOption;
		private static string _footer;
		private static string _footer2;
		private static string _footer3;
		private static string _footer4;
		private static string _footer5;
		private static string _footer6;
		private static bool _prtAllAmt;
		private static bool _posPrtChange;
		private static bool _posPrtChg;
		private static bool _posPrnSendAmt;
		private static bool _otherPayZh;
		private static bool _prtEVMETOR;
		private static bool _prtGiftCert;
		private static bool _prtCertBags;
		private static bool _prtGiftVaildDate;
		private static bool _prtGiftWeek;
		private static bool _prtGiftUseAmt;
		private static bool _chkPrtGiftmemo;
		private static string _txtPrtGiftmemo;
		private static bool _chkPrtcustinfo;
		private static bool _chkPrtcustadd;
		private static bool _chkPrtcustmemo;
		/// <summary>
		/// Receipt column widths are ints starting at 0, exposed through PrtLen, ItemLen, QtyLen,
		/// PrcLen, CntLen, PayWayLen, CoinLen, PayLen and InfoLen. No setter checks that the column
		/// widths fit inside the total.
		/// </summary>
		private static int _prtLen;
		private static int _itemLen;
		private static int _qtyLen;
		private static int _prcLen;
		private static int _cntLen;
		private static int _payWayLen;
		private static int _coinLen;
		private static int _payLen;
		private static int _infoLen;
		private static bool _isPrtMode;
		private static bool _isPrtAfterPay;
		private static bool _isAdvancePrintTitle;
		private static bool _isCardPrtTwich;
		private static bool _isOrderAmt;
		private static bool _isPluRoundWght;
		/// <summary>
		/// An int starting at 0 that backs RoundWght.
		/// </summary>
		private static int _roundWght;
		/// <summary>
		/// An unsigned 64-bit handle value starting at 0. CustHandle stores it without conversion
		/// or checks.
		/// </summary>
		private static ulong _custHandle;
		private static bool _isPrintAtOnce;
		private static bool _prtSec;
		private static bool _prtSource;
		private static bool _prtRowDicount;
		private static bool _isPrtComplexItem;
		private static bool _isPrtHangBill;
		private static bool _isPrtPiece;
		private static bool _isExitHangBill;
		private static bool _isPrtReturn;
		private static bool _isPrtDis;
		private static bool _isPrtRealAmt;
		private static bool _isNoSpec;
		private static bool _prtCnLineFlag;
		/// <summary>
		/// Backs PrtPromoteFlag. No accessor exposes it under a VIP-price name.
		/// </summary>
		private static bool _vipPriceFlag;
		private static bool _notPrintPrice;
		private static bool _gifItemFlag;
		private static bool _basesnFlag;
		private static bool _itemNoZBM;
		private static string _prtKeySet;
		/// <summary>
		/// Copy counts for the receipt kinds start at 0 and back BillPrtNum, SavePrtNum, FjyPrtNum,
		/// WxfZfbPrtNum, SISSPAYPrtNum, JcPrtNum and BufferPrtNum. Any int, including negative, is
		/// accepted.
		/// </summary>
		private static int _billPrtNum;
		private static int _savePrtNum;
		private static int _fjyPrtNum;
		private static int _wxfZfbPrtNum;
		private static int _sisspayPrtNum;
		private static int _jcPrtNum;
		private static int _bufferPrtNum;
		/// <summary>
		/// Backs QytDecDigts. PriceDecDigts, AmtDecDigts and SumAmtDecDigts are auto-properties
		/// with their own hidden storage, so all four start at 0 and are independent.
		/// </summary>
		private static int _qytDecDigts;
		private static bool _isPrtItemNo;
		/// <summary>
		/// A decimal starting at 0, exposed as SecLimit.
		/// </summary>
		private static decimal _secLimit;
		private static bool _isPrtUseValid;
		private static bool _isPosPrtChange;
		private static bool _isPrtOtherChange;
		private static string _prtFont;
		private static bool _isPrtSaveName;
		private static bool _isSpecNoVip;
		private static bool _printBranchNo;
		private static bool _printBranchName;
		private static bool _printStoreNo;
		private static bool _printStoreName;
		private static bool _printSaleManNo;
		private static bool _printSaleManName;
		private static bool _printCounterNo;
		private static bool _printCounterName;
		private static bool _printPosNo;
		private static bool _printPosName;
		private static bool _printOperNo;
		private static bool _printOperName;
		private static bool _printTime;
		private static bool _printTimeSecond;
		private static bool _printRdmNo;
		private static bool _printSheetNo;
		private static bool _printLastSheetNo;
		/// <summary>
		/// Starts at 0, which is neither of the two modes, 1 and 2, that PrintSheetNoCode
		/// describes.
		/// </summary>
		private static int _printSheetNoCode;
		private static string _showPayMemo;
		/// <summary>
		/// Server database connection parts are plain strings, null until set, and are returned
		/// unchanged by ServerDbServer, ServerDbPort, ServerDbName, ServerDbPass and ServerDbUser.
		/// The port is stored as text, so numeric use needs parsing.
		/// </summary>
		private static string _serverDbServer;
		private static string _serverDbPort;
		private static string _serverDbName;
		private static string _serverDbPass;
		private static string _serverDbUser;
		/// <summary>
		/// _pluFreshNo is text and _pluFreshAmt a decimal. They start at null and 0, and PluFreshNo
		/// and PluFreshAmt pass them through.
		/// </summary>
		private static string _pluFreshNo;
		private static decimal _pluFreshAmt;
		private static bool _isPluBarWght;
		/// <summary>
		/// The weight length is an int and the two weight decimals start at 0. WeightLen, WeightDec
		/// and WeightDec_Js store any value without relating them.
		/// </summary>
		private static int _weightLen;
		private static decimal _weightDec;
		private static decimal _weightDec_Js;
		private static bool _pluFreshEan13Chk;
		private static bool _isWeightXSW;
		/// <summary>
		/// An int coefficient starting at 0. IsWeightXSW, its companion switch, also starts false.
		/// </summary>
		private static int _weightXSW;
		private static bool _isShiftCtrl;
		/// <summary>
		/// Start and end times for four shifts. With no initializer each is DateTime.MinValue until
		/// configured, so a comparison against the current time sees every start as already passed.
		/// </summary>
		private static DateTime _shiftStartTimeM;
		private static DateTime _shiftEndTimeM;
		private static DateTime _shiftStartTimeA;
		private static DateTime _shiftEndTimeA;
		private static DateTime _shiftStartTimeN;
		private static DateTime _shiftEndTimeN;
		private static DateTime _shiftStartTimeR;
		private static DateTime _shiftEndTimeR;
		/// <summary>
		/// Text, null until set, exposed as ShiftDate.
		/// </summary>
		private static string _shiftDate;
		private static bool _gb_print_tax;
		private static bool _gb_print_tax_epson;
		/// <summary>
		/// Starts at 0 and backs gi_tax_number.
		/// </summary>
		private static int _gi_tax_number;
		private static string _gs_tax_machine_use;
		private static string _gs_tax_machine_type;
		private static string _gs_tax_machine_com;
		private static bool _isVipSav;
		private static string _vipSavCardType;
		private static string _vipCardType;
		private static bool _prtVipNo;
		private static bool _prtVipNoHid;
		private static bool _prtVipName;
		private static bool _prtVipNameHid;
		private static bool _prtVipId;
		private static bool _prtVipIdHid;
		private static bool _prtVipUseNum;
		private static bool _prtVipValiadDate;
		private static bool _prtVipAddress;
		private static bool _prtVipDetailAdd;
		private static bool _prtVipTel;
		private static bool _prtVipConsumePoints;
		private static bool _prtVipReprint;
		private static bool _prtVipCurPoints;
		private static bool _prtVipSavNo;
		private static bool _prtVipSavName;
		private static bool _prtVipSavCount;
		private static bool _prtSavConsum;
		private static bool _isVipNoInvisible;
		private static bool _PosVipMustSaleMan;
		private static bool _isNoticeGiftInfo;
		private static bool _isVipNeedPwd;
		private static bool _IsScorePwd;
		private static bool _IsScore_DhPwd;
		private static bool _isVipSavPosNeedPwd;
		private static bool _isVipMultiType;
		private static bool _isPrtAddressAndMemo;
		private static bool _changVipType;
		private static bool _isVipMobileProtect;
		private static string _vipBirthdayType;
		private static bool _pos_print_eg;
		private static bool _zjmsearchfirst;
		private static bool _zbmsearchfirst;
		private static bool _codesearchlike;
		private static bool _is_check_run;
		/// <summary>
		/// _vipPayRMB and _vipPayAcc are ints starting at 0. VipPayRMB and VipPayAcc expose them as
		/// int, not bool.
		/// </summary>
		private static int _vipPayRMB;
		private static bool _openGwqAmt;
		private static int _vipPayAcc;
		private static bool _vipPayTip;
		private static string _promptSave;
		private static bool _vipIdeqTel;
		private static bool _isdzprint;
		private static bool _isMemoryCacheOpen;
		private static string _Annualcard_flag;
		private static string _DefaultVipType;
		private static string _OneHighestScore;
		private static bool _EvendisSourcePrice;
		private static bool _ItemQueryStockQty;
		private static bool _SpecialPlanNoVipPrice;
		private static bool _OrNotBranchDeliveryHeaderSBuying;
		public static bool _MHM12Rewrite;
		public static bool _IsScanShopingNotTest;
		public static bool _TimelyWXLottery;
		public static bool _JcqhOldSaleman;
		public static bool _PosDisplayCardAmt;
		public static bool _itemSearchPrice;
		public static bool _isEsCalQtyByOriPrice;
		public static bool _isPosGrantIgnorePwd;
		public static bool _isGetMsgByThread;
		public static bool _refundFoodPrint;
		public static bool _isRecordSheetCheck;
		public static bool _CheckGoods;
		public static bool _WxNotAllbranch;
		private static bool _isSizeColorOpen;
		/// <summary>
		/// The printer, customer display and cash drawer objects are created when the class
		/// initializes, so none of them starts null. PosPrinter and PosDisplay have getters only,
		/// while PosCashBox also has a setter and can be replaced.
		/// </summary>
		private static PosPrint _posPrinter = new PosPrint();
		private static CustDisplay _posDisplay = new CustDisplay();
		private static CashBox _posCashBox = new CashBox();
		/// <summary>
		/// Cashier identity starts empty. CashierNo, CashierName and CashierPassword hold plain
		/// strings, and assigning replaces the previous cashier's values.
		/// </summary>
		private static string _cashierNo = "";
		private static string _cashierName = "";
		private static string _cashierPassword = string.Empty;
		/// <summary>
		/// Counter and salesperson numbers default to "9999" rather than to empty text, so
		/// CounterNo or SaleMan read before login returns "9999".
		/// </summary>
		private static string _counterNo = "9999";
		private static string _saleMan = "9999";
		/// <summary>
		/// Starts at 1. FlowNo's setter stores any int, so the 1–9999 range on the property is not
		/// checked here.
		/// </summary>
		private static int _flowNo = 1;
		/// <summary>
		/// Starts false and backs BlSaleInstead.
		/// </summary>
		private static bool _BlSaleInstead = false;
		/// <summary>
		/// A decimal starting at 0, exposed as PosDctMax.
		/// </summary>
		private static decimal _posDctMax = 0;
		/// <summary>
		/// _vipDctItem and _queryItem start true, so VipDctItem and QueryItem read true until
		/// configuration sets them; _queryItemName and _inputWcsCardNo start false.
		/// </summary>
		private static bool _vipDctItem = true;
		private static bool _queryItem = true;
		private static bool _queryItemName = false;
		private static bool _inputWcsCardNo = false;
		/// <summary>
		/// IsLessDctAmt starts false and IsSheetDctAmt starts true.
		/// </summary>
		private static bool _isLessDctAmt = false;
		private static bool _isSheetDctAmt = true;
		/// <summary>
		/// Text "2000", exposed as VipEmptyTime. Its unit is not fixed here, and a caller must
		/// parse it, for example int.Parse gives 2000, to use it as a number.
		/// </summary>
		private static string _vipEmptyTime = "2000";
		/// <summary>
		/// Starts at 0 and backs SavCardMinLen.
		/// </summary>
		private static int _savCardMinLen = 0;
		/// <summary>
		/// TotalGiftAmt starts at 0 and IsCertUse starts false.
		/// </summary>
		private static decimal _totalGiftAmt = 0;
		private static bool _isCertUse = false;
		/// <summary>
		/// A public field starting true, kept apart from _eAN13CheckPlu behind EAN13CheckPlu, which
		/// starts false.
		/// </summary>
		public static bool EAN13_CheckPlu = true;
		/// <summary>
		/// .NET numeric format strings. "N2" renders two decimals with group separators, so
		/// 1234.5m.ToString("N2") gives "1,234.50" in an English culture, and "N4" gives
		/// "1,234.5000". The F variants default to four digits for price and quantity but stay at
		/// two for amount.
		/// </summary>
		private static string _posSalePrcPoint = "N2";
		private static string _posSalePrcPointF = "N4";
		private static string _posSaleNumPoint = "N2";
		private static string _posSaleNumPointF = "N4";
		private static string _posSaleAmtPoint = "N2";
		private static string _posSaleAmtPointF = "N2";
		/// <summary>
		/// Starts false and backs IsSaleNumFloat.
		/// </summary>
		private static bool _isSaleNumFloat = false;
		/// <summary>
		/// Defaults to 99 and is exposed as HungBillMaxNo; the setter stores any int.
		/// </summary>
		private static int _hungBillMaxNo = 99;
		/// <summary>
		/// Backs IsRecordGivChg. RecordGivChg uses the separate _recordGivChg field, so the two
		/// flags can hold different values.
		/// </summary>
		private static bool _isRecordGivChg = false;
		/// <summary>
		/// Display choice as text with default "0", the first entry in MoneyDispWay's list. The
		/// codes 0 to 9 listed there are not checked here.
		/// </summary>
		private static string _moneyDispWay = "0";
		/// <summary>
		/// A decimal starting at 0, exposed as PayAmt.
		/// </summary>
		private static decimal _payAmt = 0;
		/// <summary>
		/// Text codes defaulting to "0". PosTotalPriceType lists 0 to 3, and neither setter checks
		/// the value.
		/// </summary>
		private static string _posTotalPriceType = "0";
		private static string _posPriceType = "0";
		/// <summary>
		/// Defaults to 100 and is exposed as GivChgMaxAmt; the setter accepts any decimal.
		/// </summary>
		private static decimal _givChgMaxAmt = 100;
		/// <summary>
		/// Text code "0" behind VipdctType.
		/// </summary>
		private static string _vipdctType = "0";
		/// <summary>
		/// IsSavePlus starts false and VipPriceType starts as the text "0".
		/// </summary>
		private static bool _IsSavePlus = false;
		private static string _vipPriceType = "0";
		/// <summary>
		/// Starts empty and backs CashierStatus.
		/// </summary>
		private static string _cashierStatus = "";
		/// <summary>
		/// Starts true and backs IsInitLogin.
		/// </summary>
		private static bool _isInitLogin = true;
		/// <summary>
		/// A decimal starting at 0, exposed as SaveMinAmt.
		/// </summary>
		private static decimal _saveMinAmt = 0;
		private static bool _isHiddenEvmetorLogo = false;
		private static bool _isPayAmtCloseToT = false;
		/// <summary>
		/// Item grid defaults: font size 8 as a float, 5 rows, 4 columns and a sale-line font size
		/// of 13. ItemCol reads _temCol, so the column count lives in that field.
		/// </summary>
		private static float _itemFontSize = 8f;
		private static int _itemRow = 5;
		private static int _temCol = 4;
		private static int _lSaleFontSize = 13;
		/// <summary>
		/// _itemDefault and _openoldFrmMain start true, so ItemDefault and OpenOldFrmMain read true
		/// until set.
		/// </summary>
		private static bool _itemDefault = true;
		private static bool _openoldFrmMain = true;
		/// <summary>
		/// Text codes with default "0", exposed as ClsShowType and ItemOrderType.
		/// </summary>
		private static string _clsShowType = "0";
		private static string _itemOrderType = "0";
		/// <summary>
		/// Both colours default to black. Color is a struct, so ItemColor and ItemClsColor hand out
		/// copies, and changing a copy does not change the stored value.
		/// </summary>
		private static Color _itemColor = System.Drawing.Color.Black;
		private static Color _itemClsColor = System.Drawing.Color.Black;
		/// <summary>
		/// NoItemtoOK, AutoKbSale and DelItemCleanVip start false.
		/// </summary>
		private static bool _noItemtoOK = false;
		private static bool _autoKbSale = false;
		private static bool _delItemCleanVip = false;
		/// <summary>
		/// Both start as empty literals and back Wymid and Wykey.
		/// </summary>
		private static string _wymid = "";
		private static string _wykey = "";
		private static bool _isPayAmtSavePay = false;
		/// <summary>
		/// An int defaulting to 99, exposed as IsPayAmtCloseToTtime; that property is an int, not a
		/// flag.
		/// </summary>
		private static int _isPayAmtCloseToTtime = 99;
		/// <summary>
		/// _saleGetMsgTime starts at 10, _itemPriceGetTime at 0 and _checkNetTime at 10. Their
		/// units are not fixed in this class.
		/// </summary>
		private static int _saleGetMsgTime = 10;
		private static bool _WddAutoDeal = false;
		private static int _itemPriceGetTime = 0;
		/// <summary>
		/// A string starting empty, despite its Is prefix. IsAutoDownPic returns text, not bool.
		/// </summary>
		private static string _isAutoDownPic = "";
		private static int _checkNetTime = 10;
		/// <summary>
		/// IsQHPwd, IsVipJCPwd and IsVipJZFirst start false.
		/// </summary>
		private static bool _isQHPwd = false;
		private static bool _isVipJCPwd = false;
		private static bool _isVipJZFirst = false;
		/// <summary>
		/// Both start as string.Empty and back WxShopId and WxVer.
		/// </summary>
		private static string _wxShopId = string.Empty;
		private static string _wxVer = string.Empty;
		private static bool _savPaySavReturn = false;
		private static bool _scorePayReturn = false;
		private static bool _detainGoods = false;
		private static bool _custOrderSavRet = false;
		private static bool _enRandomNum = false;
		private static bool _retMsg_NoRMB = false;
		private static bool _allPayWAY = false;
		/// <summary>
		/// Voice file paths start empty, so TipVoiceFile and JalviNoPayVoiceFile return empty text
		/// until configured.
		/// </summary>
		private static string _tipVoiceFile = string.Empty;
		private static bool _AutoConSoundMsg = false;
		private static bool _isJalviNoPaySuccessTip = false;
		private static string _jalviNoPayVoiceFile = string.Empty;
		private static bool _isBarcodePrice = false;
		/// <summary>
		/// Text, empty by default. NumBarcode describes a digit count, so code that uses it as a
		/// number must parse it, and int.Parse on the empty default throws FormatException.
		/// </summary>
		private static string _numBarcode = string.Empty;
		private static bool _vipLog = false;
		private static bool _limitUseCertNum = false;
		private static bool _gWQSelect = false;
		private static bool _vipNoGWQSelect = false;
		private static bool _defaultAmount = false;
		/// <summary>
		/// Starts true, unlike the other flags in this block, and backs
		/// ControlIdentificationHaveEvmetorPay.
		/// </summary>
		private static bool _controlIdentificationHaveEvmetorPay = true;
		private static bool _controlShowPayAmt = false;
		/// <summary>
		/// Defaults to 5 and is exposed as ControlShowAmtPoint.
		/// </summary>
		private static int _controlShowAmtPoint = 5;
		/// <summary>
		/// Starts null. ControlDicPayMethod returns it unchanged, so readers must handle null until
		/// a dictionary is assigned.
		/// </summary>
		private static Dictionary<string, string> _controlDicPayMethod = null;
		/// <summary>
		/// Guide-screen settings kept as text: displayer "0", line "1", spacing "15", angle "45"
		/// and bl "0". Code needing numbers must parse them, so int.Parse("45") gives 45, while an
		/// empty or non-numeric string throws FormatException.
		/// </summary>
		private static string _controlDisplayer = "0";
		private static bool _controlShowNoLogicPayMethod = false;
		private static string _controlLine = "1";
		private static string _controlLineSpacing = "15";
		private static string _controlLineAngle = "45";
		private static string _controlBl = "0";
		private static string _controlBlMsg = "";
		/// <summary>
		/// RGB text and proxy text start empty and are returned unchanged by ControlLineRGB and
		/// Http_wgc_proxy.
		/// </summary>
		private static string _controlLineRGB = "";
		private static string _http_wgc_proxy = "";
		/// <summary>
		/// A public field whose object is created at class initialization, so it is not null on
		/// first use unless code replaces it.
		/// </summary>
		public static EnvironmentVar EnvSetting = new EnvironmentVar(); //环境配置
		/// <summary>
		/// OnlyShowAreaBranch, OnlyMembersDebts, NoJCEnter and AutoVipSaleJC start false.
		/// </summary>
		private static bool _onlyShowAreaBranch = false;
		private static bool _onlyMembersDebts = false;
		private static bool _noJCEnter = false;
		private static bool _autoVipSaleJC = false;
		private static bool _useTTS = false;
		private static bool _isMustItemSn = false;
		private static bool _isRetAmtTips = false;
		private static bool _PosNoDownNovalid = false;
		private static bool _openDrawerByPayWay = false;
		private static bool _refundByPayWay = false;
		private static bool _gdNotGetGsg = false;
		private static bool _discountByCuxiao = false;
		/// <summary>
		/// 0.00m equals 0m but keeps a scale of two, so ToString() on either untouched default
		/// gives "0.00" rather than "0".
		/// </summary>
		private static decimal _vipLowerAmtLimit = 0.00m;
		private static decimal _vipRatioAmtTopLimit = 0.00m;
		private static bool _vipEnableSavePay = false;
		private static bool _loginMember18 = false;
		/// <summary>
		/// Both ints start at 0 and back NumHeaderNL and NumPrinterNL.
		/// </summary>
		private static int _numHeaderNL = 0;
		private static int _numPrinterNL = 0;
		/// <summary>
		/// Text "1", exposed as PrtItemName.
		/// </summary>
		private static string _itemName = "1";
		/// <summary>
		/// Starts empty and backs FootInfo.
		/// </summary>
		private static string _footInfo = "";
		/// <summary>
		/// Created at class initialisation. The EvmetorBalanceFactory setter can replace it.
		/// </summary>
		private static EvmetorBalanceFatory _evmetorBalanceFactory = new EvmetorBalanceFatory();
		/// <summary>
		/// Backs IsUseScaleAPI. The next two fields back PrintPlusPrice and PrintPlusQRCode, and
		/// none of the three follows the underscore naming of the rest of the block.
		/// </summary>
		private static bool I_isUseScaleAPI = false;
		private static bool posPrintPlusPrice = false;
		private static bool posPrintPlusQRCode = false;
		/// <summary>
		/// Starts empty and backs ShiftNumber.
		/// </summary>
		private static string _shiftNumber = "";
		/// <summary>
		/// Starts null, so CardReadWirter returns null until a reader object is assigned.
		/// </summary>
		private static IReadWriter _devReadWirter = null;
		private static bool _PlanOneNotFg = false;
		/// <summary>
		/// Starts as the text "NONE" rather than empty, and VipIcCardType returns it until
		/// replaced.
		/// </summary>
		private static string _vipIcCardType = "NONE";
		/// <summary>
		/// The prefix and postfix start empty and back VipNoPrefix and VipNoPostfix.
		/// </summary>
		private static string _vipNoPrefix = "";
		private static string _vipNoPostfix = "";
		/// <summary>
		/// new decimal(0) is the same value as 0m. _vipSavPosNeedAmt below uses the same form.
		/// </summary>
		private static decimal _vipScore = new decimal(0);
		private static bool _prtVipSavBranch = false;
		/// <summary>
		/// Text code "0". VipSavAmtType lists 0 and 1, and the setter stores any string.
		/// </summary>
		private static string _vipSavAmtType = "0";
		private static decimal _vipSavPosNeedAmt = new decimal(0);
		/// <summary>储值优惠方式</summary>
		private static string _saving_grant_set = "0";
		/// <summary>赠送方式</summary>
		private static string _saving_grant_type = "0";
		/// <summary>储值赠送优惠</summary>
		private static string _grant_amt_below = "0";
		/// <summary>
		/// Starts false and backs IsVipSmallPay.
		/// </summary>
		private static bool _isVipSmallPay = false;
		/// <summary>
		/// Function-key, payment-key and item-key lookups start null. The properties hand out the
		/// dictionary itself, so edits made through them change the shared instance.
		/// </summary>
		private static Dictionary<string, t_rm_function> _FunKeys = null;
		private static Dictionary<string, t_rm_function> _FunKeysPay = null;
		private static Dictionary<string, t_sys_plukey> _PluKeys = null;
		/// <summary>
		/// The thread fields start null, while the worker objects tpWorkPosOnline and workDataCheck
		/// are created at class initialization, so each worker exists before any Thread is stored.
		/// </summary>
		public static Thread threadPosOnline = null;
		public static ThreadPosOnline tpWorkPosOnline = new ThreadPosOnline();
		/// <summary>
		/// A public flag starting false.
		/// </summary>
		public static bool CenterDataChanged = false;
		public static Thread threadDataCheck = null;
		public static ThreadDataCheck workDataCheck = new ThreadDataCheck();
		/// <summary>
		/// Business-logic objects are created once at initialization. Bll and ServerBll have
		/// getters only, so callers share these two instances.
		/// </summary>
		private static PosBll _bll = new PosBll();
		private static ServerBll _serverbll = new ServerBll();
		/// <summary>
		/// The logger queue and its AutoResetEvent are public fields that start null, so code using
		/// them must check for null until they are assigned.
		/// </summary>
		public static LoggerQueue<LoggerModel> OperLogger = null;
		public static AutoResetEvent LogAutoResetEvent = null;
		/// <summary>
		/// downloadFinish starts true. setupSpeedup, XPOneKeyLogin and ExplorerAddrCk start false,
		/// and ExplorerAddrText starts empty.
		/// </summary>
		public static bool downloadFinish = true;
		public static bool setupSpeedup = false;
		public static bool XPOneKeyLogin = false;
		public static bool ExplorerAddrCk  = false;
		public static string ExplorerAddrText = string.Empty;
        /// <summary>
        /// Display and input flags that start false and are exposed as IsMailMsg, IsKeyboardInput,
        /// IsDisplayCXItem, IsDisplayZHItem, IsPayPic and PrintScanVip.
        /// </summary>
        private static bool _isMailMsg = false;
        private static bool _isKeyboardInput = false;
        private static bool _isDisplayCXItem = false;
        private static bool _isDisplayZHItem = false;
        private static bool _isPayPic = false;
        private static bool _printScanVip = false;
        /// <summary>
        /// Starts true and backs IsNoShowItemNo.
        /// </summary>
        private static bool _isNoShowItemNo = true;
        /// <summary>
        /// Text code "0" behind PosColorChoose; SysColorChoose also starts at "0".
        /// </summary>
        private static string _posColorChoose = "0";
        /// <summary> 系统配色 </summary>
        private static string _SysColorChoose = "0";
        /// <summary>
        /// Starts empty and backs PosColorDiy.
        /// </summary>
        private static string _posColorDiy = "";
        /// <summary>
        /// _cashierbill, _onlyHideRmb, _isSyncCXSP and _isShowItemSub start true, so their
        /// properties read true until set.
        /// </summary>
        private static bool _cashierbill = true;
        private static bool _onlyHideRmb = true;
        private static bool _isSyncCXSP = true;
		private static bool _isShowItemSub = true;
		private static bool _isSaleitemMsg = false;
		private static bool _isGifitemNum = false;
		private static bool _isDisplaySaleprice = false;
		private static bool _isDisplayStockqty = false;
		private static bool _itemBarCodeSelect = false;
		private static bool _enableCustScanPay = false;
		/// <summary>
		/// Captured once when the class initializes, so it holds that moment, not the current time.
		/// DefDateTime returns it only while OpenDefDateTime is true.
		/// </summary>
		private static DateTime _defDateTime = DateTime.Now;
		/// <summary>
		/// Both start at DateTime.MaxValue, the largest DateTime, so a test such as DateTime.Now
		/// &gt; CheckDefDateTime stays false until a real value is assigned.
		/// </summary>
		private static DateTime _checkDefDateTime = DateTime.MaxValue;
		private static DateTime _checkUpSaleDateTime = DateTime.MaxValue;
		/// <summary>
		/// Starts false, so DefDateTime returns the live clock by default.
		/// </summary>
		private static bool _openDefDateTime = false;
		private static bool _isShowWeight = false;
		private static bool _isContinue = false;
		private static bool _printSleep = false;
		private static bool _enOtherPay = false;
		private static bool _isUseKLDScanner = false;
		private static bool _nLimitGetLuggege = false;
		private static bool _totalLuggege = false;
		private static bool _readOldCard = false;
		private static bool _syz_yzf = false;
		private static bool _printStock = false;
		private static bool _savPayBefore = false;
		private static bool _orderPayMore = false;
		private static bool _orderDiyPayment = false;
		private static bool _printCombinaDetail = false;
		private static bool _jcAllItem = false;
		private static bool _recoverVipPrice = false;
		private static bool _recoverItemPrice = false;
		private static bool _plusVipNoQuery = false;
		/// <summary>
		/// Auto-properties with their own hidden storage, starting false.
		/// </summary>
		public static bool NoConnecton { get; set; }
		public static bool IsConnectonServer { get; set; }
		public static bool IsTOTConnectonServer { get; set; }
		private static bool _savEnjoyVipPrice = false;
		private static bool _vipQuerySimple = false;
		private static bool _posSavePrint = false;
		private static bool _freshItemPrint3 = false;
		private static bool _sPayStopReturn = false;
		private static bool _autoGetBill = false;
		private static bool _savNoMonyDel = false;
		private static bool _isSavNoMony = false;
		private static bool _priceCustomer = false;
		private static bool _openBrandOneLevel6bit = false;
		private static bool _record_not_ol_use = false;
		private static bool _rightOtherPay = false;
		/// <summary>
		/// Payment-channel and store settings as auto-properties. Each starts null until assigned
		/// and is stored as plain text.
		/// </summary>
		public static string Alipay_appid { get; set; }
		public static string Alipay_version { get; set; }
		public static string Alipay_private_key { get; set; }
		public static string Alipay_discount_mode{ get; set; }
		public static string Alipay_public_key { get; set; }
		public static string Alipay_branch_zno { get; set; }
		public static string Syz_ip { get; set; }
		public static string Syz_appid { get; set; }
		public static string Syz_appsecret { get; set; }
		public static string Syz_openid { get; set; }
		public static string WeiXinStoreUrl { get; set; }
		/// <summary>
		/// A public field behind IsWOrderNotTest; both names reach the same value.
		/// </summary>
		public static bool _IsWOrderNotTest = false;
		private static bool _enableNewPayKeZhi = false;
		private static bool _kzVipOffline = false;
		private static bool _prcamt_PrintKitchen = false;
		private static bool _open_PrintKitchen = false;
		/// <summary>
		/// Starts null. KitchenPrint returns the dictionary itself, so callers must handle null
		/// until a dictionary is assigned.
		/// </summary>
		private static Dictionary<string, string> _kitchenPrint = null;
		private static bool _openFoodSale = false;
		private static bool _printFoodCardNo = false;
		private static bool _printLabelCardNo = false;
		/// <summary>
		/// Starts null and backs BranchTel.
		/// </summary>
		private static string _branchTel;
		private static bool _foodsalestyle;
		private static bool _Kitchen_FlowNo = false;
		private static bool _Kitchen_ItemName = false;
		private static bool _Kitchen_Qty = false;
		private static bool _Kitchen_Memo = false;
		private static bool _Kitchen_Time = false;
		private static bool _Kitchen_BranchNo = false;
		private static bool _Kitchen_BranchName = false;
		private static bool _Kitchen_SaleMan = false;
		private static bool _open_PrintLabel = false;
		/// <summary>
		/// Both start null. The yzfpay strings, _vafunc and _jykey below start empty instead.
		/// </summary>
		private static string _spay_shopno;
		private static string _keySerial;
		private static string _yzfpay_appid = string.Empty;
		private static string _yzfpay_key = string.Empty;
		private static string _yzfpay_cs = string.Empty;
		private static string _vafunc = string.Empty;
		private static string _jykey = string.Empty;
		private static bool _isYZFPrt = false;
		/// <summary>
		/// An int starting at 0, exposed as YZFPrtTime.
		/// </summary>
		private static int _YZFPrtTime;
		/// <summary>
		/// Starts null while _vipday_cardtype starts empty, so the two VIP-day strings need
		/// different empty checks.
		/// </summary>
		private static string _vipday_discount;
		private static string _vipday_cardtype = string.Empty;
		private static bool _vipday_item_discount = false;
		private static bool _pos_vipday_item = false;
		private static string _pos_vipday_branch = string.Empty;
		/// <summary>
		/// A decimal defaulting to 1m, exposed as DefalutVipdayDis; the setter accepts any decimal.
		/// </summary>
		private static decimal _defalut_vipday_dis = 1m;
		/// <summary>
		/// Starts null and backs PayFunKeys. It is separate from _FunKeysPay behind FunKeysPay, so
		/// the two payment-key dictionaries are independent.
		/// </summary>
		private static Dictionary<string, t_rm_function> _PayFunKeys = null;

		/// <summary>
		/// A verbatim string, so the backslashes are literal path separators, not escapes. RegPath
		/// has only a getter.
		/// </summary>
		private static string _regPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\evmetor\eWeight\10.0\sqlca";
		private static bool _isUseFace = false;
		/// <summary>
		/// Starts at 0 and backs TryFaceTimes.
		/// </summary>
		private static int _tryFaceTimes = 0;
		private static bool _isFaceRegister = false;
		/// <summary>
		/// The OSD writer and invoice manager start null until assigned through DevOSDWriter and
		/// Einvoice.
		/// </summary>
		private static OSDWriter _devOSDWirter = null;
		private static EinviceManage _einvoice = null;
		private static string _einvoiceImgUrl;
		private static bool _posBackitemCrossBranch;
		/// <summary>
		/// CheckServerTime starts false and CheckServerTimeAllowance starts at 0.
		/// </summary>
		private static bool _checkServerTime = false;
		private static int _checkServerTimeAllowance = 0;
		/// <summary>
		/// A nullable value: null means no server time is recorded. A caller must test HasValue
		/// before reading .Value, which throws InvalidOperationException on null.
		/// </summary>
		private static DateTime? _serverTime;
		/// <summary>
		/// A decimal defaulting to 1M, exposed as Guide_Sale_Discount.
		/// </summary>
		private static decimal _guide_sale_discount = 1M;
		/// <summary>
		/// These strings start null and back Record_Sheet_No, GuideInfo, GuideNo and AgencyName.
		/// </summary>
		private static string _record_sheet_no;
		private static string _guideInfo;
		private static string _guideNo;
		private static string _agencyName;
		private static bool _recordNotice = false;
		private static string _recepNo;
		private static string _lostcardPrice;
		private static bool _printRecept = false;
		private static bool _printGuide = false;
		private static string _printReceptChange;
		private static string _printGuideChange;
		/// <summary>
		/// A decimal defaulting to 1, exposed as Double_Rate.
		/// </summary>
		private static decimal _double_rate = 1;
		/// <summary>
		/// Lists of function names created at initialization. The properties hand out the live
		/// list, so Add or Remove changes what every reader sees, while a setter swaps in a new
		/// list that holders of the old reference do not see.
		/// </summary>
		private static List<string> _bussiness_list = new List<string>()
		{"项目储值","计次消费","计次充值","券包销售","预售单","批次修改","礼品领取",
						"外卖单","缴款单","自助收银","自助收银设置" };
		private static List<string> _sheet_list = new List<string>()
		{ "要货单"};
		private static List<string> _button_list = new List<string>()
		{ "商品备注" ,"恢复商品售价","折扣券","领用券","赠品领取","助记码","赠送","换货","退货",
						"寄存","取货","取重","删除","数量","折扣","单价","会员","挂账回款","做法","套餐换项" };
		private static List<string> _special_list = new List<string>()
		{ "蛋糕订货" ,"蛋糕取货","订金管理","非交易","去皮","清零","预包装"};
		private static List<string> _ext_list = new List<string>()
		{ "电子秤","微订单","扫码购订单","线上积分订单","客至管理","银联卡","抽奖异常处理"};
		private static List<string> _sys_list = new List<string>()
		{ "数据下载","一键登录","开钱箱","辅助功能","挂单","营业员","网络切换"
						,"微商店切换"};
		private static List<string> _query_list = new List<string>()
		{ "交易查询" ,"商品促销查询","会员交易","更多"};
		private static List<string> _hid_list = new List<string>()
		{ "绿地会员"};
		/// <summary>
		/// Starts empty. _paySavCard starts false and _delayDay starts at 0.
		/// </summary>
		private static string _vafunc18 = string.Empty;
		private static bool _paySavCard = false;
		private static int _delayDay = 0;
		private static bool _vafunc25 = false;
		private static bool _va25 = false;
		private static string _priceDiscount;
        /// <summary>
        /// Public static fields, not constants, so code can overwrite them at runtime; the trailing
        /// comments give when they are used.
        /// </summary>
        public static string MicroStoreTestUrlprefix = "http://store.example";//client_set取不到时使用
        public static string MicroStoreUrlprefix = "http://shop.example"; //client_set取不到时使用
		/// <summary>
		/// Starts at the default value of its type until UnionPayCheckState is assigned.
		/// </summary>
		private static UnionPayCheckState _UnionPayCheckState;

		//人脸接入模块
		public static FaceManagerBase father = null;

		/// <summary>
		/// smart
		/// </summary>
		private static bool _isOpenJsf = false;
		/// <summary>
		/// Starts false and backs IsJSFInitSuccess.
		/// </summary>
		private static bool _isJSFInitSuccess = false;

		/// <summary>
		/// 支付公钥
		/// </summary>
		private static string jalviNoPayPubKey = "<RSAKeyValue><Modulus>jwDTGTipWmpJFo30j9taGaM5Be799yfEc7DB/t9OEAqygAgkBJPrFx7Kidpygf/djaaBgYfkQz0qd3fzTkARIaUCaMvVDpsy367lecCZKa1oWMHLIX17ac3wRYQvArgiBXsg83ycyYhcW4e8sA+9RX6Adxkl0qWosrEK4l7lbpM=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

		//增加客至会员模块
		private static bool _isNewVip = false;
        //增加微信支付子商户号
        private static string _wSubAppID = "";
        /// <summary>
        /// Wraps _wSubAppID, which starts empty.
        /// </summary>
        public static string WSubAppID { get { return _wSubAppID; } set { _wSubAppID = value; } }

		//支付优先级
		private static bool _jalviNoPayFacespayFirst = false;
		/// <summary>
		/// Wraps _jalviNoPayFacespayFirst, which starts false.
		/// </summary>
		public static bool JalviNoPayFacespayFirst { get { return _jalviNoPayFacespayFirst; } set { _jalviNoPayFacespayFirst = value; } }

		//扫脸绑定客至会员
		private static bool _makeVipByFace = false;
		/// <summary>
		/// Wraps _makeVipByFace, which starts false.
		/// </summary>
		public static bool MakeVipByFace { get { return _makeVipByFace; } set { _makeVipByFace = value; } }

		#region 富友支付启用

		/// <summary>
		/// These properties appear before their backing fields. Member order does not matter in C#,
		/// and the fields have no initializers, so they start null or false whatever their
		/// position.
		/// </summary>
		public static string 
			HbPayReq_url {
			get { return _HbPayReq_url; }
			set { _HbPayReq_url = value; }
		}

		public static string
			HbPayPrivateKey
		{
			get { return _HbPayPrivateKey; }
			set { _HbPayPrivateKey = value; }
		}

		public static string HbPayMerchantId
		{
			get { return _HbPayMerchantId; }
			set { _HbPayMerchantId = value; }
		}

		/// <summary>
		/// 是否测试环境
		/// </summary>
		public static bool HbPayIsTestEnv
		{
			get { return _HbPayIsTestEnv; }
			set { _HbPayIsTestEnv = value; }
		}


		private static string _HbPayReq_url;

		private static string _HbPayPrivateKey;

		private static string _HbPayMerchantId;

		private static bool _HbPayIsTestEnv;

		#endregion

        //call-pos对应请求明降低版本 0.0.0.3 => min_license_v 1.0.3.0
		private static string _minLicenseV = "1.0.3.0";
		public static string MinLicenseV { get { return _minLicenseV; } }

		/// <summary>
		/// 动态密钥, 每次登陆后产生
		/// </summary>
		public static string _dynamicKey = "";
		/// <summary>
		/// Wraps _dynamicKey, which is also public, so either name reads and writes the same
		/// string.
		/// </summary>
		public static string DynamicKey { get { return _dynamicKey; } set { _dynamicKey = value; } }

		/// <summary>
		/// Backing fields for the StorePlay properties below, starting false, null, false and 0.
		/// </summary>
		private static bool _StorePlayUseFace;
		private static string _StorePlayBaseUrl;
		private static bool _StorePlayAgentValid;
		/// <summary>
		/// A double counter starting at 0. Whole numbers up to 2^53 stay exact, so simple counting
		/// loses no precision in practice.
		/// </summary>
		private static double _StorePlayAgentCallCount;
		public static bool StorePlayUseFace
		{
			set { _StorePlayUseFace = value; }
			get { return _StorePlayUseFace; }
		}
		public static string StorePlayBaseUrl
		{
			set { _StorePlayBaseUrl = value; }
			get { return _StorePlayBaseUrl; }
		}
		public static bool StorePlayAgentValid
		{
			set { _StorePlayAgentValid = value; }
			get { return _StorePlayAgentValid; }
		}
		public static double StorePlayAgentCallCount
		{
			set { _StorePlayAgentCallCount = value; }
			get { return _StorePlayAgentCallCount; }
		}
        //增加微店宝支付参数
        public static string WxShopPrivateSecretKey { get; set; }
        /// <summary>
        /// Auto-properties that start null.
        /// </summary>
        public static string WxShopPrivateSecretOffset { get; set; }

        //生成13位毫秒级的时间戳
        public static string CurrentTimeStamp
        {
            // Every read computes a fresh value, and nothing is cached between reads.
            get
            {
                // TimeZone.ToLocalTime treats an Unspecified DateTime as UTC, so this gives the
                // Unix epoch in local time. Subtracting it from local DateTime.Now yields elapsed
                // milliseconds. In UTC+8 the epoch becomes 08:00 local, so 08:00:01.5 local on
                // that day yields 1500.
                DateTime Jan1st1970 = TimeZone.CurrentTimeZone.ToLocalTime(
                    new DateTime(1970, 1, 1, 0, 0, 0, 0));

                DateTime dtnow = DateTime.Now;

                // AwayFromZero rounding sends a half millisecond up: 1234.5 becomes 1235, while
                // 1234.4 becomes 1234.
                long retval = (long)Math.Round(
                           (dtnow - Jan1st1970).TotalMilliseconds,
                           MidpointRounding.AwayFromZero);
                // long.ToString prints plain digits with no group separators.
                return retval.ToString();
            }
        }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool WxConnection { get; set; }

		/// <summary>
		/// Backing fields for the three properties below, starting false, null and null.
		/// </summary>
		private static bool _GARVEDEXVipOpen;
		private static string _GARVEDEXVipBaseUrl;
		private static string _GARVEDEXVipSecret;

		public static bool GARVEDEXVipOpen { get { return _GARVEDEXVipOpen; } set { _GARVEDEXVipOpen = value; } }

		public static string GARVEDEXVipBaseUrl { get { return _GARVEDEXVipBaseUrl; } set { _GARVEDEXVipBaseUrl = value; } }

		public static string GARVEDEXVipSecret { get { return _GARVEDEXVipSecret; } set { _GARVEDEXVipSecret = value; } }

		/// <summary>
		/// Starts false and backs OpenCustOrder.
		/// </summary>
		private static bool _OpenCustOrder = false;
		public static bool OpenCustOrder { get { return _OpenCustOrder; } set { _OpenCustOrder = value; } }

		/// <summary>
		/// Starts null and backs GARVEDEXCusOrder.
		/// </summary>
		private static WebServicePosInfo.t_rm_salespe_info _GARVEDEXCusOrder;
		public static WebServicePosInfo.t_rm_salespe_info GARVEDEXCusOrder { get { return _GARVEDEXCusOrder; } set { _GARVEDEXCusOrder = value; } }

        //老会员支持非储值顾客存取完了买单
        private static bool _jcAllowCustomRecharge = false;
        /// <summary>
        /// Wraps _jcAllowCustomRecharge, which starts false.
        /// </summary>
        public static bool JCAllowCustomRecharge { get { return _jcAllowCustomRecharge; } set { _jcAllowCustomRecharge = value; } }

        private static bool posShowNonevipMsg = false;
        /// <summary>
        /// Wraps posShowNonevipMsg, which starts false.
        /// </summary>
        public static bool PosShowNonevipMsg { get { return posShowNonevipMsg; } set { posShowNonevipMsg = value; } }
        //商场卡储值支付可以使用其他储值卡
        private static bool _savPayUseOtherCard = false;
        /// <summary>
        /// Wraps _savPayUseOtherCard, which starts false.
        /// </summary>
        public static bool SavPayUseOtherCard { get { return _savPayUseOtherCard; } set { _savPayUseOtherCard = value; } }

		/// <summary>
		/// An auto-property starting at 0m.
		/// </summary>
		public static decimal LastSavCardAmt { get; set; }


        #endregion

        #region 参数属性

        #region 系统参数属性
        /// <summary>
        /// 系统版本名称(默认为零售系统)
        /// </summary>
        public static string ProductCode { get { return _productCode; } set { _productCode = value; } }
		/// <summary>
		/// 系统配置文件路径
		/// </summary>
		public static string InitFile { get { return RetailGlobal._initFile; } set { _initFile = value; } }
		/// <summary>
		/// These accessors write the field directly. Qualifying a read with RetailGlobal. reaches
		/// the same static field as the unqualified name.
		/// </summary>
		public static string BaSetting { get { return _baSetting; } set { _baSetting = value; } }
		public static string SysFile { get { return RetailGlobal._sysFile; } set { _sysFile = value; } }
		public static string AppTitle { get { return RetailGlobal._appTitle; } set { _appTitle = value; } }
		public static string AppName { get { return RetailGlobal._appName; } set { _appName = value; } }
		public static string Version { get { return RetailGlobal._version; } set { _version = value; } }
		public static string TradeVersions { get { return RetailGlobal._TradeVersions; } set { _TradeVersions = value; } }
		public static string TradeName { get { return RetailGlobal._TradeName; } set { _TradeName = value; } }
		/// <summary>
		/// 内部版本名,不能为中文!
		/// </summary>
		public static string InternalVersion { get { return RetailGlobal._internalVersion; } set { _internalVersion = value; } }

		/// <summary>
		/// Exposes _isDemo, which starts false.
		/// </summary>
		public static bool IsDemo { get { return _isDemo; } set { _isDemo = value; } }

		/// <summary>
		/// IP地址
		/// </summary>
		public static string HttpAddress { get { return RetailGlobal._ipAddress; } set { _ipAddress = value; } }

		/// <summary>
		/// 本机的MAC地址
		/// </summary>
		public static string LocalMac { get { return RetailGlobal._localMac; } set { _localMac = value; } }

		/// <summary>
		/// Assigning null here replaces the empty default, after which readers need a null check
		/// again.
		/// </summary>
		public static string LockNo { get { return RetailGlobal._lockNo; } set { _lockNo = value; } }

		public static string ControlIdentification { get { return RetailGlobal._controlIdentification; } set { _controlIdentification = value; } }

		public static string LockCustomer { get { return RetailGlobal._lockCustomer; } set { _lockCustomer = value; } }

		/// <summary>
		/// Returns the text "0" until set.
		/// </summary>
		public static string RegNum { get { return _regNum; } set { _regNum = value; } }

		/// <summary>
		/// 注册码
		/// </summary>
		public static string SerialNo { get { return _serialNo; } set { _serialNo = value; } }

		/// <summary>
		/// 本機的IP地址
		/// </summary>
		public static string LocalIpAddress { get { return RetailGlobal._ipAddressLocal; } set { _ipAddressLocal = value; } }


		/// <summary>
		/// POS机号
		/// </summary>
		public static string PosId { get { return _posId; } set { _posId = value; } }

		/// <summary>
		/// 数据下载地址
		/// </summary>
		public static string WebPosServicePath { get { return RetailGlobal._webPosServicePath; } set { _webPosServicePath = value; } }
		/// <summary>
		/// Service paths start as string.Empty.
		/// </summary>
		public static string WebApiServicePath { get { return RetailGlobal._webApiServicePath; } set { _webApiServicePath = value; } }
		public static string WebDownloadServicePath { get { return RetailGlobal._webDownloadServicePath; } set { _webDownloadServicePath = value; } }

		/// <summary>
		/// Starts as an empty literal.
		/// </summary>
		public static string WCFIP { get { return RetailGlobal._WCFIP; } set { _WCFIP = value; } }

		public static string UserPID { get { return RetailGlobal._UserPID; } set { _UserPID = value; } }
		/// <summary>
		/// 是否总部断开模式
		/// </summary>
		public static bool IsBranch { get { return RetailGlobal._isBranch; } set { _isBranch = value; } }

		public static string MD5Key { get { return RetailGlobal._MD5Key; } set { _MD5Key = value; } }
		public static string WAppID { get { return RetailGlobal._WAppID; } set { _WAppID = value; } }
		public static string WMchID { get { return RetailGlobal._WMchID; } set { _WMchID = value; } }
        //微信启用微生意参数
        public static string WSubMchID { get { return RetailGlobal._WSubMchID; } set { _WSubMchID = value; } }
        public static string WAPIKey { get { return RetailGlobal._WAPIKey; } set { _WAPIKey = value; } }
		public static string WServerIP { get { return RetailGlobal._WServerIP; } set { _WServerIP = value; } }

		/// <summary>
		/// 是否启动指定商品销售
		/// </summary>
		public static bool IsSaleSpec { get { return RetailGlobal._IsSaleSpec; } set { _IsSaleSpec = value; } }
		/// <summary>
		/// The default of 5 comes from the field initializer.
		/// </summary>
		public static int MaxSaleGoodsQtyInDemo { get { return RetailGlobal._maxSaleGoodsQtyInDemo; } set { _maxSaleGoodsQtyInDemo = value; } }

		/// <summary>
		/// 错误信息
		/// </summary>
		public static string ErrMsg { get { return RetailGlobal._errMsg; } set { _errMsg = value; } }

		/// <summary>
		/// 是否已经断开注册
		/// </summary>
		public static bool IsRegisterOut { get { return RetailGlobal._IsRegisterOut; } set { _IsRegisterOut = value; } }

		/// <summary>
		/// Reads true until first set to false.
		/// </summary>
		public static bool StartFirst { get { return _startFirst; } set { _startFirst = value; } }

		/// <summary>
		/// Shares storage with the public field _bICInput.
		/// </summary>
		public static bool BICInput { get { return _bICInput; } set { _bICInput = value; } }

		public static string CompStopPos { get { return _compStopPos; } set { _compStopPos = value; } }

		public static bool IsSwitchDataAuto { get { return _isSwitchDataAuto; } set { _isSwitchDataAuto = value; } }

		public static bool IsBeeping { get { return _isBeeping; } set { _isBeeping = value; } }

		public static bool IsStudyFlag { get { return _isStudyFlag; } set { _isStudyFlag = value; } }

		public static bool IsSelectKeyboard { get { return _isSelectKeyboard; } set { _isSelectKeyboard = value; } }

		public static bool HasVipPlusPrice { get { return _hasVipPlusPrice; } set { _hasVipPlusPrice = value; } }

		public static bool PrintMorePage { get { return _print_more_page; } set { _print_more_page = value; } }

		public static bool PrintCustomPage { get { return _print_custom_page; } set { _print_custom_page = value; } }

		public static bool SaleAfterPay { get { return _saleAfterPay; } set { _saleAfterPay = value; } }

		public static bool ChkStockQty { get { return _chkStockQty; } set { _chkStockQty = value; } }

		public static bool ChkPlusLimit { get { return _chkPlusLimit; } set { _chkPlusLimit = value; } }

		/// <summary>
		/// An int with default 0.
		/// </summary>
		public static int SysState { get { return _sysState; } set { _sysState = value; } }

		public static bool BcDownParm { get { return _bcDownParm; } set { _bcDownParm = value; } }

		public static bool IsSaleByZjm { get { return _isSaleByZjm; } set { _isSaleByZjm = value; } }

		public static bool IsBillPrintLog { get { return _isBillPrintLog; } set { _isBillPrintLog = value; } }

		public static bool IsDayLog { get { return _isDayLog; } set { _isDayLog = value; } }

		public static bool IsDispStudy { get { return _isDispStudy; } set { _isDispStudy = value; } }

		public static long SystemRest { get { return _systemRest; } set { _systemRest = value; } }

		public static long ScreenTime { get { return _screenTime; } set { _screenTime = value; } }
		#endregion

		#region POS参数属性
		public static bool IsLockNo { get { return _isLockNo; } set { _isLockNo = value; } }

		/// <summary>
		/// Reads and writes _customerName.
		/// </summary>
		public static string BranchName { get { return _customerName; } set { _customerName = value; } }

		public static bool IsChangeSalePrice { get { return _isChangeSalePrice; } set { _isChangeSalePrice = value; } }

		public static bool IsGoodsale_manage { get { return _isGoodsale_manage; } set { _isGoodsale_manage = value; } }

		public static bool IsUnifySetAdvertise { get { return _isUnifySetAdvertise; } set { _isUnifySetAdvertise = value; } }

		public static bool IsTakeGoods { get { return _isTakeGoods; } set { _isTakeGoods = value; } }

		public static bool IsHeadquartersQty { get { return _isHeadquartersQty; } set { _isHeadquartersQty = value; } }

		/// <summary>
		/// 门店编号
		/// </summary>
		public static string BranchNo { get { return _branchNo; } set { _branchNo = value; } }

		/// <summary>
		/// 分店编号
		/// </summary>
		public static string StoreNo { get { return _storeNo; } set { _storeNo = value; } }

		/// <summary>
		/// Starts at 0.
		/// </summary>
		public static int DataBaseLog { get { return _dataBaseLog; } set { _dataBaseLog = value; } }

		public static long StartUpTime { get { return _startUpTime; } set { _startUpTime = value; } }

		public static string CustAgeLevel { get { return _custAgeLevel; } set { _custAgeLevel = value; } }

		public static string CustSex { get { return _custSex; } set { _custSex = value; } }

		/// <summary>
		/// 销售控制类型(0,1,2)
		/// </summary>
		public static string SalesCtrl { get { return _salesCtrl; } set { _salesCtrl = value; } }

		/// <summary>
		/// 电脑名称
		/// </summary>
		public static string ComputerName { get { return _computerName; } set { _computerName = value; } }

		/// <summary>
		/// 电脑IP地址
		/// </summary>
		public static string ComputerIP { get { return _computerIP; } set { _computerIP = value; } }

		/// <summary>
		/// These flags all start false.
		/// </summary>
		public static bool IsTotRollBack { get { return _isTotRollBack; } set { _isTotRollBack = value; } }

		public static bool VipMustUse { get { return _vipMustUse; } set { _vipMustUse = value; } }

		public static bool VipSaleMustUse { get { return _vipSaleMustUse; } set { _vipSaleMustUse = value; } }

		/// <summary>
		/// Uses _recordGivChg, not _isRecordGivChg.
		/// </summary>
		public static bool RecordGivChg { get { return _recordGivChg; } set { _recordGivChg = value; } }

		public static bool IsPayAll { get { return _isPayAll; } set { _isPayAll = value; } }

		public static bool IsPosDrawOpen { get { return _isPosDrawOpen; } set { _isPosDrawOpen = value; } }

		public static bool IsPosBranchSaleQuery { get { return _isPosBranchSaleQuery; } set { _isPosBranchSaleQuery = value; } }

		public static bool IsPosGrantByCard { get { return _isPosGrantByCard; } set { _isPosGrantByCard = value; } }

		/// <summary>
		/// POS收银金额单位(0:元;1:角位;2分位)
		/// </summary>
		public static string PosChgAmt { get { return _posChgAmt; } set { _posChgAmt = value; } }

		public static bool IsPosVipScanCode { get { return _isPosVipScanCode; } set { _isPosVipScanCode = value; } }

		public static bool IsBillflowLog { get { return _isBillflowLog; } set { _isBillflowLog = value; } }

		/// <summary>
		/// 是否允许收银员登陆后打开多个窗口(0:不是;1:是)
		/// </summary>
		public static string MulteCounter { get { return _multeCcounter; } set { _multeCcounter = value; } }

		/// <summary>
		/// 流水超80w后return调出(0:直接使用;1:需先重启)
		/// </summary>
		public static int TransCount { get { return _transCount; } set { _transCount = value; } }

		/// <summary>
		/// 设置计算机是否关闭窗口
		/// </summary>
		public static bool ShutdownWindows { get { return _shutdownWindows; } set { _shutdownWindows = value; } }

		/// <summary>
		/// 计算金额类参数
		/// </summary>
		public static Dictionary<string, string> SaleParm { get { return _saleParm; } set { _saleParm = value; } }

		/// <summary>
		/// POS储蓄卡下是否需要HXUSER工号
		/// </summary>
		public static bool SavNeedHX { get { return _savNeedHX; } set { _savNeedHX = value; } }

		/// <summary>
		/// POS储值卡预存到储值卡的总次数限制
		/// </summary>
		public static int PayCardNum { get { return _payCardNum; } set { _payCardNum = value; } }

		/// <summary>
		/// POS当前退货流水礼品券没退完时的检查字符串
		/// </summary>
		public static string GiftTempStr { get { return _giftTempStr; } set { _giftTempStr = value; } }

		/// <summary>
		/// POS当前销售到此时所使用的同批次同面值的礼品券总张数
		/// </summary>
		public static string GiftCertNos { get { return _giftCertNos; } set { _giftCertNos = value; } }

		/// <summary>
		/// POS当前销售到此时所使用的同批次同面值的礼品券总张数
		/// </summary>
		public static List<DataSet> GiftDS { get { return _giftDS; } set { _giftDS = value; } }

		/// <summary>
		/// POS当前销售到此时所使用的同批次同面值的礼品券已出具总张数
		/// </summary>
		public static string GiftCertNos_Ter { get { return _giftCertNos_Ter; } set { _giftCertNos_Ter = value; } }

		#endregion

		#region 文件路径属性
		/// <summary>
		/// 操作错误日志文件(
		/// </summary>
		public static string ErrorFile { get { return RetailGlobal._errorFile; } set { _errorFile = value; } }
		/// <summary>
		/// 订单流水文件(格式:订单流水号,一般销售1,退货0,小票打印成功?1:0,时间,时间,日期,操作员,客户,机号,机名,柜组,班次
		/// </summary>
		public static string BillFile { get { return RetailGlobal._billFile; } set { _billFile = value; } }
		/// <summary>
		/// 订单流水对应的商品信息记录文件(格式:同批次 商品id，数量，金额，原价，折扣，工号，营业员，时间）
		/// </summary>
		public static string BillFlowFile { get { return RetailGlobal._billFlowFile; } set { _billFlowFile = value; } }
		/// <summary>
		/// 订单流水号文件，每次签退清零
		/// </summary>
		public static string FlowNoFile { get { return RetailGlobal._flowNoFile; } set { _flowNoFile = value; } }
		/// <summary>
		/// 操作记录文件(按照类型记录不同文件名)略
		/// </summary>
		public static string LogFile { get { return RetailGlobal._logFile; } set { _logFile = value; } }
		/// <summary>
		/// 促销数据下载文件错误记录路径
		/// </summary>
		public static string DateExpLogFile { get { return RetailGlobal._dateExpLogFile; } set { _dateExpLogFile = value; } }

		/// <summary>
		/// The path starts null.
		/// </summary>
		public static string DataPQLogFile { get { return RetailGlobal._dataPQLogFile; } set { _dataPQLogFile = value; } }

		public static string DownloadExpLogFile { get { return RetailGlobal._downloadExpLogFile; } set { _downloadExpLogFile = value; } }

		public static string DataDownProcessLogFile { get { return RetailGlobal._dataDownProcessLogFile; } set { _dataDownProcessLogFile = value; } }

		#endregion

		public static bool IsKeepTaskbar { get { return _IsKeepTaskbar; } set { _IsKeepTaskbar = value; } }

		public static bool IsPayfaster { get { return _IsPayfaster; } set { _IsPayfaster = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsMemoryCacheItemsOpen { get { return RetailGlobal._isMemoryCacheItemsOpen; } set { _isMemoryCacheItemsOpen = value; } }

		#region 硬件接口属性

		#region 打印机属性
		/// <summary>
		/// Getter only, so the printer object cannot be swapped through this property.
		/// </summary>
		public static PosPrint PosPrinter { get { return _posPrinter; } }
		/// <summary>
		/// 小票打印机类型号
		/// </summary>
		public static string FontName { get { return _fontName; } set { _fontName = value; } }
		/// <summary>
		/// 小票打印机走纸设置
		/// </summary>
		public static int FontSize { get { return _fontSize; } set { _fontSize = value; } }
		/// <summary>
		/// 厨房打印机类型号
		/// </summary>
		public static string KitchenFontName { get { return _kitchenFontName; } set { _kitchenFontName = value; } }
		/// <summary>
		/// 厨房打印机走纸距离
		/// </summary>
		public static int KitchenFontSize { get { return _kitchenFontSize; } set { _kitchenFontSize = value; } }
		/// <summary>
		/// 打印次数
		/// </summary>
		public static int PrintPageCount { get { return RetailGlobal._printPageCount; } set { _printPageCount = value; } }
		/// <summary>
		/// 打印机名称
		/// </summary>
		public static string PrinterName { get { return RetailGlobal._printerName; } set { _printerName = value; } }
		/// <summary>
		/// 打印机接口编号
		/// </summary>
		public static string PrinterPort { get { return RetailGlobal._printerPort; } set { _printerPort = value; } }

		#endregion

		#region 顾显属性
		/// <summary>
		/// 客显对象
		/// </summary>
		public static CustDisplay PosDisplay { get { return _posDisplay; } }
		#endregion



		#region 钱箱接口属性
		/// <summary>
		/// 钱箱对象
		/// </summary>
		public static CashBox PosCashBox { get { return _posCashBox; } set { _posCashBox = value; } }
		/// <summary>
		/// 客显串口
		/// </summary>
		public static string CashBoxPort { get { return RetailGlobal._cashBoxPort; } set { _cashBoxPort = value; } }
		/// <summary>
		/// 钱箱指令操作文件路径
		/// </summary>
		public static string CashOpenFile { get { return RetailGlobal._cashOpenFile; } set { _cashOpenFile = value; } }

		/// <summary>
		/// 是否windows模式控制钱箱打开关闭
		/// </summary>
		public static bool IsWinPrtCashBox { get { return RetailGlobal._isWinPrtCashBox; } set { _isWinPrtCashBox = value; } }


		/// <summary>
		/// These three start false, false and null.
		/// </summary>
		public static bool IsDoubleModule { get { return RetailGlobal._isDoubleModule; } set { _isDoubleModule = value; } }

		public static bool UsePicBox { get { return RetailGlobal._isUsePicBox; } set { _isUsePicBox = value; } }

		public static string PlayFile { get { return RetailGlobal._playFile; } set { _playFile = value; } }

		/// <summary>
		/// Text, null until set.
		/// </summary>
		public static string Adp_list { get { return RetailGlobal._adp_list; } set { _adp_list = value; } }

		#endregion
		#endregion

		#region 收银相关属性
		/// <summary>
		/// 一次对单商品数量的乘积信息处理是否开启
		/// </summary>
		public static bool IsQtyMultiply { get { return _isQtyMultiply; } set { _isQtyMultiply = value; } }

		///收银员编号
		public static string CashierNo { get { return RetailGlobal._cashierNo; } set { _cashierNo = value; } }
		///收银员名字
		public static string CashierName { get { return _cashierName; } set { _cashierName = value; } }
		///收银员密码
		public static string CashierPassword { get { return _cashierPassword; } set { _cashierPassword = value; } }
		///Pos机号
		public static string CounterNo { get { return RetailGlobal._counterNo; } set { _counterNo = value; } }
		///营业员
		public static string SaleMan { get { return RetailGlobal._saleMan; } set { _saleMan = value; } }
		/// <summary>
		/// 交易流水号(1-9999)
		/// </summary>
		public static int FlowNo { get { return RetailGlobal._flowNo; } set { _flowNo = value; } }
		/// <summary>
		/// 是否允許代銷
		/// </summary>
		public static bool BlSaleInstead { get { return RetailGlobal._BlSaleInstead; } set { _BlSaleInstead = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsWritePQLog { get { return RetailGlobal._isWritePQLog; } set { _isWritePQLog = value; } }

		/// <summary>
		/// 允許輸入儲值會員
		/// </summary>
		public static bool PVipCardSaleMan { get { return RetailGlobal._pVipCardSaleMan; } set { _pVipCardSaleMan = value; } }
		/// <summary>
		/// Pos机優惠最大額度
		/// </summary>
		public static decimal PosDctMax { get { return _posDctMax; } set { _posDctMax = value; } }
		/// <summary>
		/// 允許會員打折(Y/N)
		/// </summary>
		public static bool VipDctItem { get { return _vipDctItem; } set { _vipDctItem = value; } }
		/// <summary>
		/// 允許查询(Y/N)
		/// </summary>
		public static bool QueryItem { get { return _queryItem; } set { _queryItem = value; } }
		/// <summary>
		/// 查询时是否包含商品名称
		/// </summary>
		public static bool QueryItemName { get { return _queryItemName; } set { _queryItemName = value; } }
		/// <summary>
		/// 允许销售时输入绑定其他卡表
		/// </summary>
		public static bool InputWcsCardNo { get { return RetailGlobal._inputWcsCardNo; } set { _inputWcsCardNo = value; } }
		/// <summary>
		/// 是否单据折扣价显示在明细中
		/// </summary>
		public static bool DctItemBill { get { return RetailGlobal._dctItemBill; } set { _dctItemBill = value; } }
		/// <summary>
		/// 是否会员折不足时,否直接使用微信折扣金额
		/// </summary>
		public static bool IsLessDctAmt { get { return _isLessDctAmt; } set { _isLessDctAmt = value; } }
		/// <summary>
		/// 是否单据明细折扣使用SheetDct方式,否直接使用Item_Dec方式
		/// </summary>
		public static bool IsSheetDctAmt { get { return _isSheetDctAmt; } set { _isSheetDctAmt = value; } }
		/// <summary>
		/// 当匹配到商品的特殊促销信息时是否允许商品折扣匹配
		/// </summary>
		public static bool IsDctSpecPrc { get { return RetailGlobal._isDctSpecPrc; } set { _isDctSpecPrc = value; } }
		/// <summary>
		/// 启用商品专柜折扣
		/// </summary>
		public static bool IsDctZbPrc { get { return RetailGlobal._isDctZbPrc; } set { _isDctZbPrc = value; } }
		/// <summary>
		/// 启用整单折扣信息匹配
		/// </summary>
		public static bool IsPromotionBySource { get { return RetailGlobal._isPromotionBySource; } set { _isPromotionBySource = value; } }
		/// <summary>
		/// 启用特殊促销价Amt_Method=1
		/// </summary>
		public static bool IsSpePriceJoinFull { get { return RetailGlobal._isSpePriceJoinFull; } set { _isSpePriceJoinFull = value; } }
		/// <summary>
		/// 获取最后一次组合的会员价,其他商品依次使用
		/// </summary>
		public static bool GetLastVipprice { get { return _getLastVipprice; } set { _getLastVipprice = value; } }
		/// <summary>
		/// 启用以专柜管理降价
		/// </summary>
		public static bool IsVipManageByArea { get { return RetailGlobal._isVipManageByArea; } set { _isVipManageByArea = value; } }

		/// <summary>
		/// 是否使用苹果色
		/// </summary>
		public static bool Isdiy_color { get { return RetailGlobal._isdiy_color; } set { _isdiy_color = value; } }

		/// <summary>
		/// 是否使用权益系统
		/// </summary>
		public static bool IsGaltevo_vip { get { return RetailGlobal._isgaltevo_vip; } set { _isgaltevo_vip = value; } }

		/// <summary>
		/// 是否使用外部会员系统
		/// </summary>
		public static bool IsVelrevia_vip { get { return RetailGlobal._ishyb_vip; } set { _ishyb_vip = value; } }

        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool Jstaxs_taxticket { get { return RetailGlobal._Jstaxs_taxticket; } set { _Jstaxs_taxticket = value; } }

        /// <summary>
        /// 是否使用独立会员系统
        /// </summary>
        public static bool Vip_Alone_Manage { get { return RetailGlobal.vip_alone_manage; } set { vip_alone_manage = value; } }

        public static bool Recharge_ModifyValideTime { get { return RetailGlobal._Recharge_ModifyValideTime; } set { _Recharge_ModifyValideTime = value; } }

		/// <summary>
		/// 是否允许送货单（电话送货）
		/// </summary>
		public static bool IsCustSend { get { return RetailGlobal._isCustSend; } set { _isCustSend = value; } }

		/// <summary>
		/// 是否送货单强制打印
		/// </summary>
		public static bool IsCustSendPrint { get { return RetailGlobal._isCustSendPrint; } set { _isCustSendPrint = value; } }

		/// <summary>
		/// ACS220
		/// </summary>
		public static bool IsAcsTcs200 { get { return RetailGlobal._isAcsTcs200; } set { _isAcsTcs200 = value; } }
		/// <summary>
		/// 会员未输入密码直接按完成键的处理
		/// </summary>
		public static bool IsVipKeyInput { get { return RetailGlobal._isVipKeyInput; } set { _isVipKeyInput = value; } }

		/// <summary>
		/// 自动清除业员
		/// </summary>
		public static string VipEmptyTime { get { return RetailGlobal._vipEmptyTime; } set { _vipEmptyTime = value; } }
		/// <summary>
		/// 会员卡持卡验证
		/// </summary>
		public static bool IsVipKeyInputAcc { get { return RetailGlobal._isVipKeyInputAcc; } set { _isVipKeyInputAcc = value; } }

		/// <summary>
		/// Starts at 0.
		/// </summary>
		public static int SavCardMinLen { get { return _savCardMinLen; } set { _savCardMinLen = value; } }




		/// <summary>
		/// 会员卡持卡验证 ACCOUNT
		/// </summary>
		public static bool IsVipKeyInputSave { get { return RetailGlobal._isVipSavKeyInput; } set { RetailGlobal._isVipSavKeyInput = value; } }




		/// <summary>
		/// 是否应用会员支付表积分、折扣、储值账户允许类型设置三个标识作为限制条件或支付限制条件
		/// </summary>
		public static bool IsVipLike { get { return RetailGlobal._isVipLike; } set { _isVipLike = value; } }
		/// <summary>
		/// 会员支付限制条件的各种类型标识字段及W 取反、Y 选中、N未选中说明：
		/// 例如：{IN:'1N','2Y','4W','5W','3N'} -> 意思是选择1（害羞、愿意输入密码、验证另外的额外证件，2（愿意输入密码、验证另外额外证件）积分支付,但输入密码验证可以不会输入密码验证，3（自由折扣）,4（自由折扣）,5（自由折扣）折扣 ,不允许其他的储值账户类型的支付  ；
		/// （自由折扣） ： 指折扣（三种情况：a.不指折扣 b.指定单价折扣（指定折扣）  c.自由折扣 a.1  b.1  c.2 ）
		/// </summary>
		public static string VipLikeRange { get { return _vipLikeRange; } set { _vipLikeRange = value; } }



		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool PSaleManInput { get { return RetailGlobal._pSaleManInput; } set { _pSaleManInput = value; } }



		/// <summary>
		/// 在WEBSERVICE  意思为在销售主体表填一个营业员企微卡的卡号或会员卡号  钱箱标识不管输入哪种就不会打开钱箱
		/// </summary>
		public static bool WSaleManInput { get { return _wSaleManInput; } set { _wSaleManInput = value; } }



		/// <summary>
		/// 获取营业员控制权限方式数据库方式
		/// </summary>
		public static bool SalesCtrlDB { get { return RetailGlobal._salesCtrlDB; } set { _salesCtrlDB = value; } }

		/// <summary>
		/// 营业员明细录入
		/// </summary>
		public static bool SaleManMore { get { return RetailGlobal._saleManMore; } set { _saleManMore = value; } }

		/// <summary>
		/// 强制使用会员价格
		/// </summary>
		public static bool IgnoreSaleManMore { get { return RetailGlobal._ignoreSaleManMore; } set { _ignoreSaleManMore = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool StartWeiXin { get { return _startWeiXin; } set { _startWeiXin = value; } }

		/// <summary>
		/// 销售允许键入 
		/// </summary>
		public static bool IsSaleKeyInput { get { return RetailGlobal._isSaleKeyInput; } set { _isSaleKeyInput = value; } }

		/// <summary>
		/// 禁止0价销售
		/// </summary>
		public static bool IsSaleZeroPrice { get { return RetailGlobal._isSaleZeroPrice; } set { RetailGlobal._isSaleZeroPrice = value; } }
		/// <summary>
		/// 原价小于报警金额后是否可以修改原价大于报警金额
		/// </summary>
		public static bool IsNegPrcAlert { get { return RetailGlobal._isNegPrcAlert; } set { _isNegPrcAlert = value; } }

		/// <summary>
		/// 退货挡金额超比例
		/// </summary>
		public static bool ReturnSaleMoney { get { return _returnSaleMoney; } set { _returnSaleMoney = value; } }

		/// <summary>
		/// 零库存报警
		/// </summary>
		public static bool IsNonStockAlert { get { return RetailGlobal._isNonStockAlert; } set { _isNonStockAlert = value; } }

		/// <summary>
		/// 允许零库存销售
		/// </summary>
		public static bool IsNonStockSale { get { return RetailGlobal._isNonStockSale; } set { _isNonStockSale = value; } }

		/// <summary>
		/// 退货时是否需要重开单
		/// </summary>
		public static bool IsRiOpenWindow { get { return RetailGlobal._isRiOpenWindow; } set { _isRiOpenWindow = value; } }

		/// <summary>
		/// 退货时是否明细退货
		/// </summary>
		public static bool IsReturnMore { get { return RetailGlobal._isReturnMore; } set { _isReturnMore = value; } }

		/// <summary>
		/// 退货后交易还在原单据
		/// </summary>
		public static bool RetInSales { get { return RetailGlobal._retInSales; } set { _retInSales = value; } }

		/// <summary>
		/// 挂账回款是否销售冲消模式
		/// </summary>
		public static bool IsReturnWash { get { return RetailGlobal._isReturnWash; } set { _isReturnWash = value; } }

		/// <summary>
		/// 是否允许单据支付修改
		/// </summary>
		public static bool IsShpPayChg { get { return RetailGlobal._isShpPayChg; } set { _isShpPayChg = value; } }

		/// <summary>
		/// 是否允许付款金额直接录入
		/// </summary>
		public static bool IsShpPayInput { get { return RetailGlobal._isShpPaInput; } set { _isShpPaInput = value; } }

		/// <summary>
		/// POS允许购物券
		/// </summary>
		public static bool ReturnGift { get { return _returnGift; } set { RetailGlobal._returnGift = value; } }

		/// <summary>
		/// A decimal starting at 0.
		/// </summary>
		public static decimal TotalGiftAmt { get { return _totalGiftAmt; } set { _totalGiftAmt = value; } }

		public static bool IsCertUse { get { return _isCertUse; } set { _isCertUse = value; } }
		/// <summary>
		/// 代理商品折扣
		/// </summary>
		public static bool IsScalQtyModify { get { return _isScalQtyModify; } set { _isScalQtyModify = value; } }
		/// <summary>
		/// 代理商品返点结束
		/// </summary>
		public static bool IsVipPosDefaultSaleMan { get { return RetailGlobal._isVipPosDefaultSaleMan; } set { _isVipPosDefaultSaleMan = value; } }

		/// <summary>
		/// 引用會員價時是否需要券
		/// </summary>
		public static bool IsYHHYQK { get { return RetailGlobal._isYHHYQK; } set { _isYHHYQK = value; } }

		/// <summary>
		/// 购物券是否需要验证
		/// </summary>
		public static bool IsBBSRQK { get { return RetailGlobal._isBBSRQK; } set { _isBBSRQK = value; } }

		/// <summary>
		/// 出货开关
		/// </summary>
		public static bool IsOnlyReturnBySheet { get { return RetailGlobal._isOnlyReturnBySheet; } set { _isOnlyReturnBySheet = value; } }

		/// <summary>
		/// EAN13本地核对启用
		/// </summary>
		public static bool EAN13CheckPlu { get { return RetailGlobal._eAN13CheckPlu; } set { _eAN13CheckPlu = value; } }

		/// <summary>
		/// 获取子商品信息是否分组显示
		/// </summary>
		public static bool IsSumItem { get { return RetailGlobal._isSumItem; } set { _isSumItem = value; } }



		/// <summary>
		/// POS商品数量小数位数
		/// </summary>
		public static string PosSalePrcPoint { get { return _posSalePrcPoint; } set { _posSalePrcPoint = value; } }



		/// <summary>
		/// POS商品数量小数位数
		/// </summary>
		public static string PosSalePrcPointF { get { return _posSalePrcPointF; } set { _posSalePrcPointF = value; } }



		/// <summary>
		/// POS商品数量小数位数
		/// </summary>
		public static string PosSaleNumPoint { get { return _posSaleNumPoint; } set { _posSaleNumPoint = value; } }



		/// <summary>
		/// POS商品数量小数位数
		/// </summary>
		public static string PosSaleNumPointF { get { return _posSaleNumPointF; } set { _posSaleNumPointF = value; } }

		/// <summary>
		/// POS 数量的小数位数
		/// </summary>
		public static string PosSaleAmtPoint { get { return _posSaleAmtPoint; } set { _posSaleAmtPoint = value; } }

		/// <summary>
		/// POS 数量的小数位数
		/// </summary>
		public static string PosSaleAmtPointF { get { return _posSaleAmtPointF; } set { _posSaleAmtPointF = value; } }

		/// <summary>
		/// POS数量可以输入小数
		/// </summary>
		public static bool IsSaleNumFloat { get { return _isSaleNumFloat; } set { _isSaleNumFloat = value; } }

		/// <summary>
		/// 退货时交易还在原单据
		/// </summary>
		public static bool IsCancelPay { get { return RetailGlobal._isCancelPay; } set { _isCancelPay = value; } }

		/// <summary>
		/// 最大挂单数
		/// </summary>
		public static int HungBillMaxNo { get { return _hungBillMaxNo; } set { _hungBillMaxNo = value; } }

		/// <summary>
		/// 打印时是否打印找零信息
		/// </summary>
		public static bool IsRecordGivChg { get { return RetailGlobal._isRecordGivChg; } set { _isRecordGivChg = value; } }

		/// <summary>
		/// 金额显示方式(0:总实收金额,1:总已付款额 2:支付框内找零金额 3:总折扣 4:总卡类金额 5:总销售金额 6:总银联卡 7:总微信 8:总支付宝 9支付框实际本币金额）
		/// </summary>
		public static string MoneyDispWay { get { return RetailGlobal._moneyDispWay; } set { RetailGlobal._moneyDispWay = value; } }

		/// <summary>
		/// 退货时是否退现开关
		/// </summary>
		public static decimal PayAmt { get { return RetailGlobal._payAmt; } set { _payAmt = value; } }

		/// <summary>
		/// 退货是否启动现金验证
		/// </summary>
		public static bool IsReturnPay { get { return RetailGlobal._isReturnPay; } set { _isReturnPay = value; } }

		/// <summary>
		/// 整单折扣使用方式(FALSE:按比例分摊,TRUE:按行分摊)
		/// </summary>
		public static bool IsRollbackSales { get { return RetailGlobal._isRollbackSales; } set { _isRollbackSales = value; } }

		/// <summary>
		/// 支付成功后自动开钱箱
		/// </summary>
		public static bool IsOpenDrawerAfterPay { get { return RetailGlobal._isOpenDrawerAfterPay; } set { _isOpenDrawerAfterPay = value; } }

		/// <summary>
		/// POS退货启用会员验证
		/// </summary>
		public static string PosRetVip { get { return _posRetVip; } set { _posRetVip = value; } }

		/// <summary>
		/// POS总价倒推方式(0:不倒推 ,1: 根据金额折让倒推, 2: 整单折扣倒推 3按原价与单据实际金额差倒推)
		/// </summary>
		public static string PosTotalPriceType { get { return _posTotalPriceType; } set { _posTotalPriceType = value; } }

		/// <summary>
		/// POS 实际售价小数点位数
		/// </summary>
		public static string PosPriceType { get { return _posPriceType; } set { _posPriceType = value; } }


		/// <summary>
		/// 如果实收金额会不轧整当只有现金支付时强制轧整到10分角
		/// </summary>
		public static bool Is100 { get { return RetailGlobal._is100; } set { RetailGlobal._is100 = value; } }

		/// <summary>
		/// 商品单行最大数量
		/// </summary>
		public static long MaxSaleQty { get { return RetailGlobal._maxSaleQty; } set { _maxSaleQty = value; } }

		/// <summary>
		/// 可以找零最大的金额
		/// </summary>
		public static decimal GivChgMaxAmt { get { return RetailGlobal._givChgMaxAmt; } set { _givChgMaxAmt = value; } }

		/// <summary>
		/// 数量是否可以重复
		/// </summary>

		public static bool IsNoInputDec { get { return RetailGlobal._isNoInputDec; } set { _isNoInputDec = value; } }

		/// <summary>
		/// 是否启用是否隐藏本次销售编号
		/// </summary>
		public static bool NotShowItemNo { get { return RetailGlobal._notShowItemNo; } set { _notShowItemNo = value; } }
        /// <summary>
        /// 销售优惠方式
        /// </summary>
        public static string VipdctType { get { return _vipdctType; } set { _vipdctType = value; } }

		/// <summary>
		/// 设置首次折扣
		/// </summary>
		public static bool IsVipMustFirst { get { return _isVipMustFirst; } set { _isVipMustFirst = value; } }
		/// <summary>
		/// 退货可积分退存储卡内
		/// </summary>
		public static bool IsRetSavAmt { get { return _isRetSavAmt; } set { _isRetSavAmt = value; } }

		/// <summary>
		/// 促销信息需提示
		/// </summary>
		public static bool IsPromotionFlag { get { return _isPromotionFlag; } set { _isPromotionFlag = value; } }

		/// <summary>
		/// 是否启用特殊价管理
		/// </summary>
		public static bool IsSpecPriceFlag { get { return _isSpecPriceFlag; } set { _isSpecPriceFlag = value; } }

		/// <summary>
		/// 设置商品不存在是否弹出提示
		/// </summary>
		public static bool IsItemNotExistTip { get { return _isItemNotExistTip; } set { _isItemNotExistTip = value; } }

		/// <summary>
		/// 是否扫描计量方式商品金额进行折扣
		/// </summary>
		public static bool IsScalCptSaleAmt { get { return _isScalCptSaleAmt; } set { _isScalCptSaleAmt = value; } }

		/// <summary>
		/// 所有销售时候删除价格类
		/// </summary>
		public static bool IsDelItemType { get { return _isDelItemType; } set { _isDelItemType = value; } }

		/// <summary>
		/// 设置是否商品根据与储值金额比较,给与提醒8如果提醒后储值金额大于等于内定消费金储值金额扣储值,否则提示储值金额不足
		/// </summary>
		public static bool IsPromptWhenDiff { get { return _isPromptWhenDiff; } set { _isPromptWhenDiff = value; } }

		/// <summary>
		/// 是否记录POS Account表 
		/// </summary>
		public static bool IsRecordPosAccount { get { return _isRecordPosAccount; } set { _isRecordPosAccount = value; } }

		/// <summary>
		/// 记录POS修改时间
		/// </summary>
		public static bool IsModifyAccTime { get { return _isModifyAccTime; } set { _isModifyAccTime = value; } }

		/// <summary>
		/// 总部允许其他人登入POS机
		/// </summary>
		public static bool IsNoOtherLogin { get { return _isNoOtherLogin; } set { _isNoOtherLogin = value; } }

		/// <summary>
		/// 是否校验VipSaveUseNo
		/// </summary>
		public static bool IsVipSavSameUse { get { return _isVipSavSameUse; } set { _isVipSavSameUse = value; } }
		/// <summary>
		/// 开启显示最低折扣价
		/// </summary>
		public static bool IsDisplayMinPrice { get { return RetailGlobal._isDisplayMinPrice; } set { _isDisplayMinPrice = value; } }
		/// <summary>
		/// 积分0不能消费
		/// </summary>
		public static bool VipJfZero { get { return _vipJfZero; } set { _vipJfZero = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsSavePlus { get { return _IsSavePlus; } set { _IsSavePlus = value; } }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool IsVipSavAmtEqual { get; set; }

		/// <summary>
		/// An auto-property starting at 0.
		/// </summary>
		public static int VipSavPrintNum { get; set; }

		public static string VipPriceType { get { return _vipPriceType; } set { _vipPriceType = value; } }

		public static string CashierStatus { get { return _cashierStatus; } set { _cashierStatus = value; } }
		/// <summary>
		/// 是否启用赠品数量修改开关
		/// </summary>
		public static bool IsGiftNumModify { get { return _isGiftNumModify; } set { _isGiftNumModify = value; } }
        /// <summary>
        /// 找零折扣
        /// </summary>
        public static bool IsNegotiatePrcBill { get { return RetailGlobal._isNegotiatePrcBill; } set { _isNegotiatePrcBill = value; } }
        //不启用微智搜相关功能
        public static bool IsNoAddWeight { get { return RetailGlobal._isNoAddWeight; } set { RetailGlobal._isNoAddWeight = value; } }
        //智能输入显示键盘
        public static bool IsAutoShowNum { get { return RetailGlobal._isAutoShowNum; } set { RetailGlobal._isAutoShowNum = value; } }

		/// <summary>
		/// 启用手工录入金额时总是匹配折扣价
		/// </summary>
		public static bool IsManualDctPrc { get { return RetailGlobal._isManualDctPrc; } set { RetailGlobal._isManualDctPrc = value; } }
		/// <summary>
		/// 商品组合拆分
		/// </summary>
		public static bool IsAutoCombSale { get { return RetailGlobal._isAutoCombSale; } set { RetailGlobal._isAutoCombSale = value; } }

		/// <summary>
		/// Reads true until first set to false.
		/// </summary>
		public static bool IsInitLogin { get { return _isInitLogin; } set { _isInitLogin = value; } }

		public static decimal SaveMinAmt { get { return _saveMinAmt; } set { _saveMinAmt = value; } }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool PricingScaleGetWeight { get; set; }

		public static bool IsHiddenEvmetorLogo { get { return _isHiddenEvmetorLogo; } set { _isHiddenEvmetorLogo = value; } }

		public static bool IsPayAmtCloseToT { get { return _isPayAmtCloseToT; } set { _isPayAmtCloseToT = value; } }

		/// <summary>
		/// A float with default 8f.
		/// </summary>
		public static float ItemFontSize { get { return _itemFontSize; } set { _itemFontSize = value; } }

		public static int ItemRow { get { return _itemRow; } set { _itemRow = value; } }

		/// <summary>
		/// Backed by _temCol, default 4.
		/// </summary>
		public static int ItemCol { get { return _temCol; } set { _temCol = value; } }

		public static int LSaleFontSize { get { return _lSaleFontSize; } set { _lSaleFontSize = value; } }

		public static bool ItemDefault { get { return _itemDefault; } set { _itemDefault = value; } }

		public static bool OpenOldFrmMain { get { return _openoldFrmMain; } set { _openoldFrmMain = value; } }

		public static string ClsShowType { get { return _clsShowType; } set { _clsShowType = value; } }

		public static string ItemOrderType { get { return _itemOrderType; } set { _itemOrderType = value; } }

		/// <summary>
		/// Returns a struct copy.
		/// </summary>
		public static Color ItemColor { get { return _itemColor; } set { _itemColor = value; } }

		public static Color ItemClsColor { get { return _itemClsColor; } set { _itemClsColor = value; } }

		public static bool NoItemtoOK { get { return _noItemtoOK; } set { _noItemtoOK = value; } }

		public static bool AutoKbSale { get { return _autoKbSale; } set { _autoKbSale = value; } }

		public static bool DelItemCleanVip { get { return _delItemCleanVip; } set { _delItemCleanVip = value; } }

		public static string Wymid { get { return _wymid; } set { _wymid = value; } }

		public static string Wykey { get { return _wykey; } set { _wykey = value; } }

		public static bool IsPayAmtSavePay { get { return _isPayAmtSavePay; } set { _isPayAmtSavePay = value; } }

		/// <summary>
		/// An int, default 99.
		/// </summary>
		public static int IsPayAmtCloseToTtime { get { return _isPayAmtCloseToTtime; } set { _isPayAmtCloseToTtime = value; } }

		public static int SaleGetMsgTime { get { return _saleGetMsgTime; } set { _saleGetMsgTime = value; } }

		public static bool WddAutoDeal { get { return _WddAutoDeal; } set { _WddAutoDeal = value; } }

		public static int ItemPriceGetTime { get { return _itemPriceGetTime; } set { _itemPriceGetTime = value; } }

		/// <summary>
		/// A string, despite the Is prefix.
		/// </summary>
		public static string IsAutoDownPic { get { return _isAutoDownPic; } set { _isAutoDownPic = value; } }

		public static int CheckNetTime { get { return _checkNetTime; } set { _checkNetTime = value; } }

		/// <summary>
		/// 是否启用未启动班次需要登录
		/// </summary>
		public static bool IsQHPwd { get { return RetailGlobal._isQHPwd; } set { _isQHPwd = value; } }
		/// <summary>
		/// 启动老会员验证
		/// </summary>
		public static bool IsVipJCPwd { get { return RetailGlobal._isVipJCPwd; } set { _isVipJCPwd = value; } }
		/// <summary>
		/// 设置启动会员可支付
		/// </summary>
		public static bool IsVipJZFirst { get { return RetailGlobal._isVipJZFirst; } set { _isVipJZFirst = value; } }

		public static string WxShopId { get { return _wxShopId; } set { _wxShopId = value; } }

		/// <summary>
		/// Starts empty.
		/// </summary>
		public static string WxVer { get { return _wxVer; } set { RetailGlobal._wxVer = value; } }
		/// <summary>
		/// 退货计算储值积分
		/// </summary>
		public static bool SavPaySavReturn { get { return _savPaySavReturn; } set { _savPaySavReturn = value; } }
		/// <summary>
		/// 计次消费生成积分
		/// </summary>
		public static bool ScorePayReturn { get { return _scorePayReturn; } set { _scorePayReturn = value; } }
		/// <summary>
		/// 快速查询调出列表
		/// </summary>
		public static bool DetainGoods { get { return _detainGoods; } set { _detainGoods = value; } }
		/// <summary>
		/// 预定单退款是否退银券
		/// </summary>
		public static bool CustOrderSavRet { get { return _custOrderSavRet; } set { _custOrderSavRet = value; } }
		/// <summary>
		/// 随机找零金额
		/// </summary>
		public static bool EnRandomNum { get { return _enRandomNum; } set { _enRandomNum = value; } }

		/// <summary>
		/// 收银小键盘隐藏币种按键
		/// </summary>
		public static bool RetMsg_NoRMB { get { return _retMsg_NoRMB; } set { _retMsg_NoRMB = value; } }

		/// <summary>
		/// pos的时候允许All,AcDPPayWAY
		/// </summary>
		public static bool AllPayWAY { get { return _allPayWAY; } set { _allPayWAY = value; } }
		/// <summary>
		/// 远程推送消息语音播报信息路径
		/// </summary>
		public static string TipVoiceFile { get { return RetailGlobal._tipVoiceFile; } set { _tipVoiceFile = value; } }
		/// <summary>
		/// 自动连接语音
		/// </summary>
		public static bool AutoConSoundMsg { get { return RetailGlobal._AutoConSoundMsg; } set { _AutoConSoundMsg = value; } }
		/// <summary>
		/// 供应商提示语音开关
		/// </summary>
		public static bool IsJalviNoPaySuccessTip { get { return RetailGlobal._isJalviNoPaySuccessTip; } set { _isJalviNoPaySuccessTip = value; } }
		/// <summary>
		/// 供应商提示语音
		/// </summary>
		public static string JalviNoPayVoiceFile { get { return RetailGlobal._jalviNoPayVoiceFile; } set { _jalviNoPayVoiceFile = value; } }

		/// <summary>
		/// 条码秤标签商品按条码虚拟价取价设置
		/// </summary>
		public static bool IsBarcodePrice { get { return _isBarcodePrice; } set { RetailGlobal._isBarcodePrice = value; } }

		/// <summary>
		/// 去掉开头换货等字符后要删除的条码位数
		/// </summary>
		public static string NumBarcode { get { return RetailGlobal._numBarcode; } set { _numBarcode = value; } }

		/// <summary>
		/// 开关券是否记录券销售模式
		/// </summary>
		public static bool VipLog { get { return RetailGlobal._vipLog; } set { _vipLog = value; } }
		/// <summary>
		/// 限制销售券的数量个数
		/// </summary>
		public static bool LimitUseCertNum { get { return RetailGlobal._limitUseCertNum; } set { RetailGlobal._limitUseCertNum = value; } }
		/// <summary>
		/// 高级管理券SELECT方式
		/// </summary>
		public static bool GWQSelect { get { return RetailGlobal._gWQSelect; } set { RetailGlobal._gWQSelect = value; } }

		/// <summary>
		/// 非会员自动进入用券验证
		/// </summary>
		public static bool VipNoGWQSelect { get { return RetailGlobal._vipNoGWQSelect; } set { RetailGlobal._vipNoGWQSelect = value; } }
		/// <summary>
		/// 默认支付方式按钮不支付则默认操作
		/// </summary>
		public static bool DefaultAmount { get { return RetailGlobal._defaultAmount; } set { RetailGlobal._defaultAmount = value; } }
        //银联参数用来显示按键 1-开启 0-关闭
        public static bool ControlIdentificationHaveEvmetorPay { get { return _controlIdentificationHaveEvmetorPay; } set { RetailGlobal._controlIdentificationHaveEvmetorPay = value; } }

		//收款引导屏控制参数配置 start

		/// <summary>
		/// 控制标识支付金额是否显示微信、支付宝
		/// </summary>
		public static bool ControlShowPayAmt { get { return RetailGlobal._controlShowPayAmt; } set { RetailGlobal._controlShowPayAmt = value; } }

		/// <summary>
		/// 数量小数点位数
		/// </summary>
		public static int ControlShowAmtPoint { get { return RetailGlobal._controlShowAmtPoint; } set { RetailGlobal._controlShowAmtPoint = value; } }

		/// <summary>
		/// 支付框控制标识支付按键方式
		/// </summary>
		public static Dictionary<string, string> ControlDicPayMethod { get { return RetailGlobal._controlDicPayMethod; } set { _controlDicPayMethod = value; } }

		/// <summary>
		/// Text, default "0".
		/// </summary>
		public static string ControlDisplayer { get { return _controlDisplayer; } set { _controlDisplayer = value; } }

		public static bool ControlShowNoLogicPayMethod { get { return RetailGlobal._controlShowNoLogicPayMethod; } set { RetailGlobal._controlShowNoLogicPayMethod = value; } }

		public static string ControlLine { get { return _controlLine; } set { _controlLine = value; } }

		public static string ControlLineSpacing { get { return _controlLineSpacing; } set { _controlLineSpacing = value; } }

		/// <summary>
		/// Text "45"; callers must parse it.
		/// </summary>
		public static string ControlLineAngle { get { return _controlLineAngle; } set { RetailGlobal._controlLineAngle = value; } }

		public static string ControlBl { get { return RetailGlobal._controlBl; } set { _controlBl = value; } }

		public static string ControlBlMsg { get { return _controlBlMsg; } set { _controlBlMsg = value; } }

		public static string ControlLineRGB { get { return _controlLineRGB; } set { RetailGlobal._controlLineRGB = value; } }

		public static string Http_wgc_proxy { get { return RetailGlobal._http_wgc_proxy; } set { RetailGlobal._http_wgc_proxy = value; } }
		//收款引导屏控制参数配置 end

		public static bool OnlyShowAreaBranch { get { return RetailGlobal._onlyShowAreaBranch; } set { _onlyShowAreaBranch = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool OnlyMembersDebts { get { return RetailGlobal._onlyMembersDebts; } set { RetailGlobal._onlyMembersDebts = value; } }
		/// <summary>
		/// 储值账号
		/// </summary>
		public static bool NoJCEnter { get { return RetailGlobal._noJCEnter; } set { RetailGlobal._noJCEnter = value; } }
		/// <summary>
		/// ACS220自动登录
		/// </summary>
		public static bool AutoVipSaleJC { get { return _autoVipSaleJC; } set { RetailGlobal._autoVipSaleJC = value; } }
		/// <summary>
		/// 启用喇叭功能
		/// </summary>
		public static bool UseTTS { get { return RetailGlobal._useTTS; } set { RetailGlobal._useTTS = value; } }
		/// <summary>
		/// 喇叭语速
		/// </summary>
		public static int TTSSpeed { get { return _TTSSpeed; } set { _TTSSpeed = value; } }
		/// <summary>
		/// 银联会员是否必须输入卡号银行
		/// </summary>
		public static bool BankRequireCardNo { get { return _BankRequireCardNo; } set { _BankRequireCardNo = value; } }
		/// <summary>
		/// 支付汇总有时会失败
		/// </summary>
		public static bool NoBatchEnter { get { return RetailGlobal._NoBatchEnter; } set { RetailGlobal._NoBatchEnter = value; } }
		/// <summary>
		/// 是否校验序列号部分
		/// </summary>
		public static bool JcConsume { get { return RetailGlobal._JcConsume; } set { RetailGlobal._JcConsume = value; } }
		/// <summary>
		/// 支付可以既支付又找零
		/// </summary>
		public static bool TendPass { get { return _TendPass; } set { RetailGlobal._TendPass = value; } }

		/// <summary>
		/// PosStoreMsg.IsItemSn
		/// </summary>
		public static bool IsMustItemSn { get { return RetailGlobal._isMustItemSn; } set { RetailGlobal._isMustItemSn = value; } }
		/// <summary>
		/// 支付余额必须可以支付找零不能支付
		/// </summary>
		public static bool PrintSurplus { get { return _PrintSurplus; } set { RetailGlobal._PrintSurplus = value; } }

		/// <summary>
		/// 股权启用不能使用现金收款
		/// </summary>
		public static bool GZNoPay { get { return RetailGlobal._gzNoPay; } set { RetailGlobal._gzNoPay = value; } }

		/// <summary>
		/// 是否启用凑整金额
		/// </summary>
		public static bool IsBuyfullGoods { get { return _isBuyfullGoods; } set { _isBuyfullGoods = value; } }
		/// <summary>
		/// 如果储值卡余额不足可以挂单
		/// </summary>
		public static bool SavecdPmpInsuffbal { get { return RetailGlobal._savecdPmpInsuffbal; } set { _savecdPmpInsuffbal = value; } }


		/// <summary>
		/// 是否启用退款金额会显示不能进行金额显示
		/// </summary>
		public static bool IsRetAmtTips { get { return RetailGlobal._isRetAmtTips; } set { _isRetAmtTips = value; } }

		/// <summary>
		/// These flags start false.
		/// </summary>
		public static bool PosNoDownNovalid { get { return _PosNoDownNovalid; } set { RetailGlobal._PosNoDownNovalid = value; } }

		public static bool PosPromotionGoods { get { return _posPromotionGoods; } set { RetailGlobal._posPromotionGoods = value; } }

		public static bool PosVipsavePlan { get { return _posVipsavePlan; } set { RetailGlobal._posVipsavePlan = value; } }

		public static bool PosVipsaveUp { get { return _posVipsaveUp; } set { RetailGlobal._posVipsaveUp = value; } }

		public static bool OpenDrawerByPayWay { get { return RetailGlobal._openDrawerByPayWay; } set { _openDrawerByPayWay = value; } }

		public static bool RefundByPayWay { get { return RetailGlobal._refundByPayWay; } set { _refundByPayWay = value; } }

		public static bool GdNotGetGsg { get { return RetailGlobal._gdNotGetGsg; } set { _gdNotGetGsg = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool DiscountByCuxiao { get { return RetailGlobal._discountByCuxiao; } set { _discountByCuxiao = value; } }
		/// <summary>
		/// 会员折下限
		/// </summary>
		public static decimal VipLowerAmtLimit { get { return RetailGlobal._vipLowerAmtLimit; } set { _vipLowerAmtLimit = value; } }
		/// <summary>
		/// 会员价上限
		/// </summary>
		public static decimal VipRatioAmtTopLimit { get { return RetailGlobal._vipRatioAmtTopLimit; } set { _vipRatioAmtTopLimit = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool VipEnableSavePay { get { return RetailGlobal._vipEnableSavePay; } set { _vipEnableSavePay = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool LoginMember18 { get { return _loginMember18; } set { _loginMember18 = value; } }
		#endregion

		#region 其它属性
		///a.小票文件头
		///1   标题
		///2   备注1
		///3   备注2
		///4   备注3
		///5   备注4
		///6   备注5
		///7   备注6
		/// <summary>
		/// 小票标题
		/// </summary>
		public static string Title { get { return RetailGlobal._title; } set { _title = value; } }
		/// <summary>
		/// 小票标题
		/// </summary>
		public static string TitleAlpha1 { get { return RetailGlobal._titleAlpha1; } set { _titleAlpha1 = value; } }
		/// <summary>
		/// 小票标题
		/// </summary>
		public static string TitleAlpha2 { get { return RetailGlobal._titleAlpha2; } set { _titleAlpha2 = value; } }
		/// <summary>
		/// 小票标题
		/// </summary>
		public static string TitleAlpha3 { get { return RetailGlobal._titleAlpha3; } set { _titleAlpha3 = value; } }
		/// <summary>
		/// 小票标题
		/// </summary>
		public static string TitleAlpha4 { get { return RetailGlobal._titleAlpha4; } set { _titleAlpha4 = value; } }
		/// <summary>
		/// 大字体
		/// </summary>

		public static bool PrtBigFont { get { return _prtOption; } set { _prtOption = value; } }
		/// <summary>
		/// 尾部备注1
		/// </summary>
		public static string Footer { get { return RetailGlobal._footer; } set { _footer = value; } }
		/// <summary>
		/// 尾部备注2
		/// </summary>
		public static string Footer2 { get { return RetailGlobal._footer2; } set { _footer2 = value; } }
		/// <summary>
		/// 尾部备注3
		/// </summary>
		public static string Footer3 { get { return RetailGlobal._footer3; } set { _footer3 = value; } }
		/// <summary>
		/// 尾部备注4
		/// </summary>
		public static string Footer4 { get { return RetailGlobal._footer4; } set { _footer4 = value; } }
		/// <summary>
		/// 尾部备注5
		/// </summary>
		public static string Footer5 { get { return RetailGlobal._footer5; } set { _footer5 = value; } }
		/// <summary>
		/// 尾部备注6
		/// </summary>
		public static string Footer6 { get { return RetailGlobal._footer6; } set { _footer6 = value; } }
		/// <summary>
		/// b.小票打印选项
		/// 1.    总店编号
		/// </summary>
		public static bool PrtAllAmt { get { return _prtAllAmt; } set { _prtAllAmt = value; } }
		///2.    实际付款
		/// <summary>
		/// 是否打印实际付款
		/// </summary>
		public static bool PosPrtChange { get { return _posPrtChange; } set { _posPrtChange = value; } }
		/// <summary>
		/// 是否打印剩余金额
		/// </summary>
		public static bool PosPrtChg { get { return _posPrtChg; } set { _posPrtChg = value; } }
		/// <summary>
		/// 是否打印送货金额
		/// </summary>
		public static bool PosPrnSendAmt { get { return _posPrnSendAmt; } set { _posPrnSendAmt = value; } }
		///3.    其他付款方式明细
		/// <summary>
		/// 是否打印其他支付方式信息
		/// </summary>
		public static bool OtherPayZh { get { return _otherPayZh; } set { _otherPayZh = value; } }
		///4.    公司标注
		/// <summary>
		/// 是否打印公司标注
		/// </summary>
		public static bool PrtEVMETOR { get { return _prtEVMETOR; } set { _prtEVMETOR = value; } }
		///5.    购物券使用信息（如购物券号、结余情况等）
		/// <summary>
		/// 是否打印购物券使用信息
		/// </summary>
		public static bool PrtGiftCert { get { return _prtGiftCert; } set { _prtGiftCert = value; } }
		///6.    红包券使用情况
		/// <summary>
		/// 是否打印红包券使用情况
		/// </summary>
		public static bool PrtCertBags { get { return _prtCertBags; } set { _prtCertBags = value; } }
		/// <summary>
		/// 小票打印红包券类型
		/// </summary>
		public static string PrtGiftCertType { get; set; }
		/// <summary>
		/// 是否打印购物券有效期
		/// </summary>
		public static bool PrtGiftVaildDate { get { return _prtGiftVaildDate; } set { _prtGiftVaildDate = value; } }
		/// <summary>
		/// 是否打印购物券有效星期
		/// </summary>
		public static bool PrtGiftWeek { get { return _prtGiftWeek; } set { _prtGiftWeek = value; } }
		/// <summary>
		/// 是否打印购物券折扣力度
		/// </summary>
		public static bool PrtGiftUseAmt { get { return _prtGiftUseAmt; } set { _prtGiftUseAmt = value; } }
		/// <summary>
		/// 是否打印购物券备注
		/// </summary>
		public static bool ChkPrtGiftmemo { get { return _chkPrtGiftmemo; } set { _chkPrtGiftmemo = value; } }
		/// <summary>
		/// 购物券备注信息
		/// </summary>
		public static string TxtPrtGiftmemo { get { return RetailGlobal._txtPrtGiftmemo; } set { _txtPrtGiftmemo = value; } }
		///7.    顾客相关信息打印
		/// <summary>
		/// 是否打印顾客信息
		/// </summary>
		public static bool ChkPrtcustinfo { get { return RetailGlobal._chkPrtcustinfo; } set { _chkPrtcustinfo = value; } }
		/// <summary>
		/// 是否打印顾客地址
		/// </summary>
		public static bool ChkPrtcustadd { get { return RetailGlobal._chkPrtcustadd; } set { _chkPrtcustadd = value; } }
		/// <summary>
		/// 是否打印顾客备注信息
		/// </summary>
		public static bool ChkPrtcustmemo { get { return RetailGlobal._chkPrtcustmemo; } set { _chkPrtcustmemo = value; } }

		///c.凭条打印NL数设置
		///1.    表头单据号标识
		/// <summary>
		/// 表头单据号标识
		/// </summary>
		public static int NumHeaderNL { get { return _numHeaderNL; } set { _numHeaderNL = value; } }
		///m.表尾电子流文件顺序号
		/// <summary>
		/// 表尾电子流文件顺序号
		/// </summary>
		public static int NumPrinterNL { get { return _numPrinterNL; } set { _numPrinterNL = value; } }
		///1.    总长度
		/// <summary>
		/// 总长度
		/// </summary>
		public static int PrtLen { get { return RetailGlobal._prtLen; } set { _prtLen = value; } }
		///2.    商品名称长度
		/// <summary>
		/// 商品名称长度
		/// </summary>
		public static int ItemLen { get { return RetailGlobal._itemLen; } set { _itemLen = value; } }
		///3.    数量
		/// <summary>
		/// 数量
		/// </summary>
		public static int QtyLen { get { return RetailGlobal._qtyLen; } set { _qtyLen = value; } }
		///4.    价格
		/// <summary>
		/// 价格
		/// </summary>
		public static int PrcLen { get { return RetailGlobal._prcLen; } set { _prcLen = value; } }
		///5.    合计
		/// <summary>
		/// 合计
		/// </summary>
		public static int CntLen { get { return RetailGlobal._cntLen; } set { _cntLen = value; } }
		///6.    付款方式
		/// <summary>
		/// 付款方式
		/// </summary>
		public static int PayWayLen { get { return _payWayLen; } set { _payWayLen = value; } }
		///7.    币别
		/// <summary>
		/// 币别
		/// </summary>
		public static int CoinLen { get { return RetailGlobal._coinLen; } set { _coinLen = value; } }
		///8.    付款金额
		/// <summary>
		/// 付款金额
		/// </summary>
		public static int PayLen { get { return RetailGlobal._payLen; } set { _payLen = value; } }
		///9.    备注信息
		/// <summary>
		/// 备注信息
		/// </summary>
		public static int InfoLen { get { return RetailGlobal._infoLen; } set { _infoLen = value; } }

		///d.硬件操作设置(营业员扫描/密码 ,顾客扫描显示 ,折扣扫描券/密码 )
		///1.    控制模式
		///R 召唤模式, P  抢先模式
		///
		/// <summary>
		/// 控制模式
		/// </summary>
		public static bool IsPrtMode { get { return _isPrtMode; } set { _isPrtMode = value; } }
		///2.    发卡机是否先交易再发卡
		/// <summary>
		/// 发卡机是否先交易再发卡
		/// </summary>
		public static bool IsPrtAfterPay { get { return _isPrtAfterPay; } set { _isPrtAfterPay = value; } }
		///N=不先交易再发卡
		///2.1  是否提前打印凭证
		///是否提前打印交易明细头部信息
		/// <summary>
		/// 是否提前打印凭证
		/// </summary>
		public static bool IsAdvancePrintTitle { get { return _isAdvancePrintTitle; } set { _isAdvancePrintTitle = value; } }
		///3.    银联卡是否分两次把磁卡吐出后再把卡插入发卡器
		/// <summary>
		/// 银联卡是否分两次把磁卡吐出后再把卡插入发卡器
		/// </summary>
		public static bool IsCardPrtTwich { get { return _isCardPrtTwich; } set { _isCardPrtTwich = value; } }
		///4.    存储业务是否重复下单
		/// <summary>
		/// 存储业务是否重复下单
		/// </summary>
		public static bool IsOrderAmt { get { return _isOrderAmt; } set { _isOrderAmt = value; } }
		///5.    商品是否称重（称重设备）
		/// <summary>
		/// 商品是否称重（称重设备）
		/// </summary>
		public static bool IsPluRoundWght { get { return _isPluRoundWght; } set { _isPluRoundWght = value; } }
		/// <summary>
		/// 启动去皮功能
		/// </summary>
		public static int RoundWght { get { return _roundWght; } set { _roundWght = value; } }
		/// <summary>
		/// 获取客显窗口的句柄
		/// </summary>
		public static ulong CustHandle { get { return _custHandle; } set { _custHandle = value; } }
		///6.    POS机进入交易界面时直接打一次小票
		///判断是否进入交易界面直接打印,此参数用于顾客或其他人员发现机器故障使用
		/// <summary>
		/// POS机进入交易界面时直接打一次小票
		/// </summary>
		public static bool IsPrintAtOnce { get { return _isPrintAtOnce; } set { _isPrintAtOnce = value; } }

		///e.小票打印内容选择(秒数,来源费率,折扣信息,特价,券明细,取消汇总,退货汇总)
		///1.POS销售小票头打印秒数
		/// <summary>
		/// 是否需要打印秒数
		/// </summary>
		public static bool PrtSec { get { return _prtSec; } set { _prtSec = value; } }
		///2.是否打印来源费率
		/// <summary>
		/// 是否打印来源费率
		/// </summary>
		public static bool PrtSource { get { return _prtSource; } set { _prtSource = value; } }
		///3.是否打印折扣明细
		/// <summary>
		/// 是否打印折扣明细
		/// </summary>
		public static bool PrtRowDicount { get { return _prtRowDicount; } set { _prtRowDicount = value; } }
		///4.是否打印混合商品
		/// <summary>
		/// 是否打印混合商品
		/// </summary>
		public static bool IsPrtComplexItem { get { return _isPrtComplexItem; } set { _isPrtComplexItem = value; } }
		///5.是否打印挂单小票
		/// <summary>
		/// 是否打印挂单小票
		/// </summary>
		public static bool IsPrtHangBill { get { return _isPrtHangBill; } set { _isPrtHangBill = value; } }
		///6.是否打印小票拆分金额
		/// <summary>
		/// 是否打印小票拆分金额
		/// </summary>
		public static bool IsPrtPiece { get { return RetailGlobal._isPrtPiece; } set { _isPrtPiece = value; } }
		///7.是否单张挂单打印
		/// <summary>
		/// 是否单张挂单打印
		/// </summary>
		public static bool IsExitHangBill { get { return RetailGlobal._isExitHangBill; } set { _isExitHangBill = value; } }
		/// <summary>
		/// 是否打印逆销售小票(true打印逆销售小票)
		/// </summary>
		public static bool IsPrtReturn { get { return RetailGlobal._isPrtReturn; } set { _isPrtReturn = value; } }
		///8.是否打印折扣金额
		/// <summary>
		/// 是否打印折扣金额
		/// </summary>

		public static bool IsPrtDis { get { return RetailGlobal._isPrtDis; } set { _isPrtDis = value; } }
		///9.是否打印实际金额
		/// <summary>
		/// 是否打印实际金额
		/// </summary>
		public static bool IsPrtRealAmt { get { return RetailGlobal._isPrtRealAmt; } set { _isPrtRealAmt = value; } }
		///10.    非百货商品商品编号打印
		/// <summary>
		/// 非百货商品是否不打印编号
		/// </summary>
		public static bool PrtNoSpec { get { return RetailGlobal._isNoSpec; } set { RetailGlobal._isNoSpec = value; } }

		/// <summary>
		/// 凭条为了汉字对平。
		/// </summary>
		public static bool PrtCnLineFlag { get { return _prtCnLineFlag; } set { _prtCnLineFlag = value; } }
		///11.    商品信息（1条码  2账号 条码）
		/// <summary>
		/// 打印商品名称还是商品条码
		/// </summary>
		public static string PrtItemName { get { return RetailGlobal._itemName; } set { RetailGlobal._itemName = value; } }
		/// <summary>
		/// 不打印小票需要验证标记
		/// </summary>
		public static bool PrtPromoteFlag { get { return _vipPriceFlag; } set { _vipPriceFlag = value; } }

		/// <summary>
		/// 是否不打印剩余金额
		/// </summary>
		public static bool NotPrintPrice { get { return RetailGlobal._notPrintPrice; } set { _notPrintPrice = value; } }
		/// <summary>
		/// 赠品小票是否显示 ＊
		/// </summary>
		public static bool PrtGifItemFlag { get { return _gifItemFlag; } set { _gifItemFlag = value; } }

		/// <summary>
		/// basesnFlag
		/// </summary>
		public static bool PrtBaseSnFlag { get { return _basesnFlag; } set { _basesnFlag = value; } }

		/// <summary>
		/// 小票打印商品编号为助记码
		/// </summary>
		public static bool PrtItemNoZBM { get { return _itemNoZBM; } set { _itemNoZBM = value; } }

		/// <summary>
		/// 操作员,收银员,班次 默认值
		/// </summary>

		public static string PrtKeySet { get { return RetailGlobal._prtKeySet; } set { _prtKeySet = value; } }

		/// <summary>
		/// POS打印小票的联数
		/// </summary>
		public static int BillPrtNum { get { return RetailGlobal._billPrtNum; } set { _billPrtNum = value; } }
		/// <summary>
		/// 存储打印补充打印联数
		/// </summary>
		public static int SavePrtNum { get { return RetailGlobal._savePrtNum; } set { _savePrtNum = value; } }
		/// <summary>
		/// 支付方表单录入打印联数
		/// </summary>
		public static int FjyPrtNum { get { return RetailGlobal._fjyPrtNum; } set { _fjyPrtNum = value; } }
		/// <summary>
		/// 打印支付宝信息补充联数
		/// </summary>
		public static int WxfZfbPrtNum { get { return RetailGlobal._wxfZfbPrtNum; } set { _wxfZfbPrtNum = value; } }
		/// <summary>
		/// 支付补充打印联数
		/// </summary>
		public static int SISSPAYPrtNum { get { return RetailGlobal._sisspayPrtNum; } set { _sisspayPrtNum = value; } }
		/// <summary>
		/// 计次打印支付补充联数 
		/// </summary>
		public static int JcPrtNum { get { return RetailGlobal._jcPrtNum; } set { _jcPrtNum = value; } }
		/// <summary>
		/// 直接打印联数(在打印支付补充联数的基础上)
		/// </summary>
		public static int BufferPrtNum { get { return RetailGlobal._bufferPrtNum; } set { _bufferPrtNum = value; } }
		/// <summary>
		/// POS商品数量小数位数
		/// </summary>
		public static int QytDecDigts { get { return RetailGlobal._qytDecDigts; } set { _qytDecDigts = value; } }
		/// <summary>
		/// POS商品单价小数位数
		/// </summary>

		public static int PriceDecDigts { get; set; }
		/// <summary>
		/// POS商品折扣，金额小数位数
		/// </summary>
		public static int AmtDecDigts { get; set; }
		/// <summary>
		/// POS商品折扣，金额小数位数
		/// </summary>
		public static int SumAmtDecDigts { get; set; }
		/// <summary>
		/// 是否打印编号
		/// </summary>
		public static bool IsPrtItemNo { get { return RetailGlobal._isPrtItemNo; } set { _isPrtItemNo = value; } }
		/// <summary>
		/// 每次销售打印限制货值,如果出现乱码为空
		/// </summary>
		public static decimal SecLimit { get { return RetailGlobal._secLimit; } set { _secLimit = value; } }
		/// <summary>
		/// 批次品牌会员系统查询每月打印小票
		/// </summary>
		public static string FootInfo { get { return RetailGlobal._footInfo; } set { _footInfo = value; } }
		/// <summary>
		/// 是否打印有效期
		/// </summary>
		public static bool IsPrtUseValid { get { return RetailGlobal._isPrtUseValid; } set { _isPrtUseValid = value; } }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool IsPrtStoreMoney { get; set; }

		/// <summary>
		/// POS单据收银引导屏
		/// </summary>
		public static bool IsPosPrtChange { get { return RetailGlobal._isPosPrtChange; } set { _isPosPrtChange = value; } }

		/// <summary>
		/// 操作在交易界面,不是要消费丢掉消费方式汇总信息
		/// </summary>
		public static bool IsPrtOtherChange { get { return RetailGlobal._isPrtOtherChange; } set { _isPrtOtherChange = value; } }

		/// <summary>
		/// POS打印字体
		/// </summary>
		public static string PrtFont { get { return _prtFont; } set { _prtFont = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsPrtSaveName { get { return RetailGlobal._isPrtSaveName; } set { _isPrtSaveName = value; } }
		/// <summary>
		/// check 特殊顾客是否会员 ＊
		/// </summary>
		public static bool IsSpecNoVip { get { return RetailGlobal._isSpecNoVip; } set { _isSpecNoVip = value; } }
		/// <summary>
		/// 打印分部号
		/// </summary>
		public static bool PrintBranchNo { get { return _printBranchNo; } set { _printBranchNo = value; } }
		/// <summary>
		/// 打印分部名称
		/// </summary>
		public static bool PrintBranchName { get { return _printBranchName; } set { _printBranchName = value; } }
		/// <summary>
		/// 打印门店号
		/// </summary>
		public static bool PrintStoreNo { get { return _printStoreNo; } set { _printStoreNo = value; } }
		/// <summary>
		/// 打印门店名称
		/// </summary>
		public static bool PrintStoreName { get { return RetailGlobal._printStoreName; } set { _printStoreName = value; } }
		/// <summary>
		/// 打印营业员号
		/// </summary>
		public static bool PrintSaleManNo { get { return _printSaleManNo; } set { _printSaleManNo = value; } }
		/// <summary>
		/// 打印营业员名称
		/// </summary>
		public static bool PrintSaleManName { get { return _printSaleManName; } set { _printSaleManName = value; } }
		/// <summary>
		/// 打印柜组编号
		/// </summary>
		public static bool PrintCounterNo { get { return RetailGlobal._printCounterNo; } set { _printCounterNo = value; } }
		/// <summary>
		/// 打印柜组名称
		/// </summary>
		public static bool PrintCounterName { get { return _printCounterName; } set { _printCounterName = value; } }
		/// <summary>
		/// 打印机器编号
		/// </summary>
		public static bool PrintPosNo { get { return RetailGlobal._printPosNo; } set { _printPosNo = value; } }
		/// <summary>
		/// 打印机器名称
		/// </summary>
		public static bool PrintPosName { get { return RetailGlobal._printPosName; } set { _printPosName = value; } }
		/// <summary>
		/// 打印收银员号
		/// </summary>
		public static bool PrintOperNo { get { return RetailGlobal._printOperNo; } set { _printOperNo = value; } }
		/// <summary>
		/// 打印收银员名称
		/// </summary>
		public static bool PrintOperName { get { return RetailGlobal._printOperName; } set { _printOperName = value; } }
		/// <summary>
		/// 打印日期时间
		/// </summary>
		public static bool PrintTime { get { return _printTime; } set { _printTime = value; } }
		/// <summary>
		/// 打印时间-秒
		/// </summary>
		public static bool PrintTimeSecond { get { return _printTimeSecond; } set { _printTimeSecond = value; } }
		/// <summary>
		/// 打印交易随机号
		/// </summary>
		public static bool PrintRdmNo { get { return RetailGlobal._printRdmNo; } set { _printRdmNo = value; } }
		/// <summary>
		/// 打印交易流水号(4位)
		/// </summary>
		public static bool PrintSheetNo { get { return _printSheetNo; } set { _printSheetNo = value; } }
		/// <summary>
		/// 打印流水单号(SheetNo+LastSheetNo)
		/// </summary>
		public static bool PrintLastSheetNo { get { return _printLastSheetNo; } set { _printLastSheetNo = value; } }
		/// <summary>
		/// 1:打印交易流水号(4位)+随机教研码 2:打印前面商品信息+流水单号
		/// </summary>
		public static int PrintSheetNoCode { get { return _printSheetNoCode; } set { _printSheetNoCode = value; } }

		/// <summary>
		/// 是否黑白打印
		/// </summary>
		public static bool IsBlackPrint { get; set; }

		/// <summary>
		/// 黑色标识打印底部多走纸多少
		/// </summary>
		public static int BlackPrintBottom { get; set; }

		/// <summary>
		/// 黑色标识打印首部多走纸多少
		/// </summary>
		public static int BlackPrintTop { get; set; }

		/// <summary>
		/// 支付类
		/// </summary>
		public static EvmetorBalanceFatory EvmetorBalanceFactory { get { return _evmetorBalanceFactory; } set { _evmetorBalanceFactory = value; } }
		/// <summary>
		/// 新电子秤接口调用方式
		/// </summary>
		public static bool IsUseScaleAPI { get { return I_isUseScaleAPI; } set { I_isUseScaleAPI = value; } }
        /// <summary>
        /// 打印附加价格指令
        /// </summary>
        public static bool PrintPlusPrice { get { return posPrintPlusPrice; } set { posPrintPlusPrice = value; } }
        /// <summary>
        /// 打印QRCode码
        /// </summary>
        public static bool PrintPlusQRCode { get { return posPrintPlusQRCode; } set { posPrintPlusQRCode = value; } }

		/// <summary>
		/// 一键登录时，是否打印LOGO
		/// </summary>
		public static bool XPPrintLogo { get; set; }
		/// <summary>
		/// 一键登录时，打印兔LOGO
		/// </summary>
		public static string XPPrintLogoAddr { get; set; }

		/// <summary>
		/// 是否需要在小票上打印底部图片
		/// </summary>
		public static bool XPPrintBottom { get; set; }
		/// <summary>
		/// 底部图片地址
		/// </summary>
		public static string XPPrintBottomAddr { get; set; }

		/// <summary>
		/// 是否需要在小票上打印结算方式备注信息
		/// </summary>
		public static string showPayMemo { get { return _showPayMemo; } set { _showPayMemo = value; } }



		/// <summary>
		/// Database fields are null until set.
		/// </summary>
		public static string ServerDbServer { get { return _serverDbServer; } set { _serverDbServer = value; } }



		public static string ServerDbPort { get { return _serverDbPort; } set { _serverDbPort = value; } }



		public static string ServerDbName { get { return _serverDbName; } set { _serverDbName = value; } }



		public static string ServerDbPass { get { return _serverDbPass; } set { _serverDbPass = value; } }



		/// <summary>
		/// Stored and returned unchanged as plain text.
		/// </summary>
		public static string ServerDbUser { get { return _serverDbUser; } set { _serverDbUser = value; } }
		/// <summary>
	    /// 使用老版的历史订单查询界面
	    /// </summary>
		public static bool IsPosItemSelectOld { get; set; }

		/// <summary>
		/// 计重条码
		/// </summary>
		public static string PluFreshNo { get { return _pluFreshNo; } set { _pluFreshNo = value; } }
		/// <summary>
		/// 计重条码虚拟价开始位数
		/// </summary>
		public static decimal PluFreshAmt { get { return _pluFreshAmt; } set { _pluFreshAmt = value; } }
		/// <summary>
		/// 是否启用计重条码
		/// </summary>
		public static bool IsPluBarWght { get { return _isPluBarWght; } set { _isPluBarWght = value; } }

		/// <summary>
		/// 重量总长度
		/// </summary>
		public static int WeightLen { get { return _weightLen; } set { _weightLen = value; } }
		/// <summary>
		/// 重量小数长度
		/// </summary>
		public static decimal WeightDec { get { return _weightDec; } set { _weightDec = value; } }
		/// <summary>
		/// 计价小数取舍点
		/// </summary>
		public static decimal WeightDec_Js { get { return _weightDec_Js; } set { RetailGlobal._weightDec_Js = value; } }
		/// <summary>
		/// 计重条码EAN13校验 
		/// </summary>
		public static bool PluFreshEan13Chk { get { return _pluFreshEan13Chk; } set { _pluFreshEan13Chk = value; } }
		/// <summary>
		/// 电子秤启用系数转换
		/// </summary>
		public static bool IsWeightXSW { get { return _isWeightXSW; } set { _isWeightXSW = value; } }
		/// <summary>
		/// 数量系数
		/// </summary>
		public static int WeightXSW { get { return _weightXSW; } set { _weightXSW = value; } }

		/// <summary>
		/// 启用班次管理
		/// </summary>
		public static bool IsShiftCtrl { get { return _isShiftCtrl; } set { _isShiftCtrl = value; } }
		/// <summary>
		/// 班次号
		/// </summary>
		public static string ShiftNumber { get { return _shiftNumber; } set { _shiftNumber = value; } }
		/// <summary>
		/// 早班开班时间
		/// </summary>
		public static DateTime ShiftStartTimeM { get { return _shiftStartTimeM; } set { _shiftStartTimeM = value; } }
		/// <summary>
		/// 早班交班时间
		/// </summary>
		public static DateTime ShiftEndTimeM { get { return _shiftEndTimeM; } set { RetailGlobal._shiftEndTimeM = value; } }
		/// <summary>
		/// 中班开班时间
		/// </summary>
		public static DateTime ShiftStartTimeA { get { return _shiftStartTimeA; } set { RetailGlobal._shiftStartTimeA = value; } }
		/// <summary>
		/// 中班交班时间
		/// </summary>
		public static DateTime ShiftEndTimeA { get { return _shiftEndTimeA; } set { _shiftEndTimeA = value; } }
		/// <summary>
		/// 晚班开班时间
		/// </summary>
		public static DateTime ShiftStartTimeN { get { return _shiftStartTimeN; } set { _shiftStartTimeN = value; } }
		/// <summary>
		/// 晚班交班时间
		/// </summary>
		public static DateTime ShiftEndTimeN { get { return _shiftEndTimeN; } set { _shiftEndTimeN = value; } }
		/// <summary>
		/// 临时班开班时间
		/// </summary>
		public static DateTime ShiftStartTimeR { get { return _shiftStartTimeR; } set { _shiftStartTimeR = value; } }
		/// <summary>
		/// 临时班交班时间
		/// </summary>
		public static DateTime ShiftEndTimeR { get { return _shiftEndTimeR; } set { _shiftEndTimeR = value; } }

		/// <summary>
		/// 当前交易日期
		/// </summary>
		public static string ShiftDate { get { return RetailGlobal._shiftDate; } set { _shiftDate = value; } }
		/// <summary>
		/// 启用税控软件开票
		/// </summary>
		public static bool gb_print_tax { get { return RetailGlobal._gb_print_tax; } set { _gb_print_tax = value; } }
		/// <summary>
		/// 税控EPSON小票机202
		/// </summary>
		public static bool gb_print_tax_epson { get { return RetailGlobal._gb_print_tax_epson; } set { _gb_print_tax_epson = value; } }
		/// <summary>
		/// 当月开票开始号码 
		/// </summary>
		public static int gi_tax_number { get { return RetailGlobal._gi_tax_number; } set { _gi_tax_number = value; } }
		/// <summary>
		/// 使用机器
		/// </summary>
		public static string gs_tax_machine_use { get { return RetailGlobal._gs_tax_machine_use; } set { _gs_tax_machine_use = value; } }
		/// <summary>
		/// 机器型号
		/// </summary>
		public static string gs_tax_machine_type { get { return RetailGlobal._gs_tax_machine_type; } set { _gs_tax_machine_type = value; } }
		/// <summary>
		///  通讯口
		/// </summary>
		public static string gs_tax_machine_com { get { return RetailGlobal._gs_tax_machine_com; } set { _gs_tax_machine_com = value; } }

		/// <summary>
		/// 创建储值卡是否启用充值持卡人核对
		/// </summary>
		public static bool EnableSavFullMoney { get; set; }

		/// <summary>
		/// 启用显示赠送金额
		/// </summary>
		public static bool EnableVipShowRetAmt { get; set; }

		/// <summary>
		/// 积分计算方式
		/// </summary>
		public static bool PlanOneNotFg { get { return _PlanOneNotFg; } set { _PlanOneNotFg = value; } }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool UpPriceNotSourcePrice { get; set; }
		/// <summary>
		/// IC卡设备
		/// </summary>
		public static IReadWriter CardReadWirter { get { return RetailGlobal._devReadWirter; } set { _devReadWirter = value; } }
		/// <summary>
		/// 是否启用了储值卡
		/// </summary>
		public static bool IsVipSav { get { return _isVipSav; } set { _isVipSav = value; } }
		/// <summary>
		/// 储值卡CardType
		/// </summary>
		public static string VipSavCardType { get { return _vipSavCardType; } set { _vipSavCardType = value; } }
		/// <summary>
		/// 1023密钥整形
		/// </summary>
		public static string VipCardType { get { return _vipCardType; } set { RetailGlobal._vipCardType = value; } }
		/// <summary>
		/// IC卡卡表
		/// </summary>
		public static string VipIcCardType { get { return _vipIcCardType; } set { RetailGlobal._vipIcCardType = value; } }
		/// <summary>
		/// POS输入时前缀(VIPNO= xxxx0001 value  = 1)
		/// </summary>
		public static string VipNoPrefix { get { return RetailGlobal._vipNoPrefix; } set { _vipNoPrefix = value; } }
		/// <summary>
		/// POS输入时后缀前缀(VIPNO= 1100006054 value = " rt “)
		/// </summary>
		public static string VipNoPostfix { get { return RetailGlobal._vipNoPostfix; } set { _vipNoPostfix = value; } }
		/// <summary>
		/// 折扣积分
		/// </summary>
		public static decimal VipScore { get { return _vipScore; } set { RetailGlobal._vipScore = value; } }
		/// <summary>
		/// 打印卡号
		/// </summary>
		public static bool PrtVipNo { get { return RetailGlobal._prtVipNo; } set { _prtVipNo = value; } }
		/// <summary>
		/// 打印隐藏卡号
		/// </summary>
		public static bool PrtVipNoHid { get { return RetailGlobal._prtVipNoHid; } set { _prtVipNoHid = value; } }
		/// <summary>
		/// 打印顾客姓名
		/// </summary> 
		public static bool PrtVipName { get { return RetailGlobal._prtVipName; } set { _prtVipName = value; } }
		/// <summary>
		/// 打印隐藏顾客姓名
		/// </summary>
		public static bool PrtVipNameHid { get { return RetailGlobal._prtVipNameHid; } set { _prtVipNameHid = value; } }
		/// <summary>
		/// 打印身份证
		/// </summary>
		public static bool PrtVipId { get { return RetailGlobal._prtVipId; } set { _prtVipId = value; } }
		/// <summary>
		/// 打印隐藏身份证
		/// </summary>
		public static bool PrtVipIdHid { get { return RetailGlobal._prtVipIdHid; } set { _prtVipIdHid = value; } }
		/// <summary>
		/// 打印同时使用人数
		/// </summary>
		public static bool PrtVipUseNum { get { return RetailGlobal._prtVipUseNum; } set { _prtVipUseNum = value; } }
		/// <summary>
		/// 打印有效日期
		/// </summary>
		public static bool PrtVipValiadDate { get { return RetailGlobal._prtVipValiadDate; } set { _prtVipValiadDate = value; } }
		/// <summary>
		/// 打印家庭住址
		/// </summary>
		public static bool PrtVipAddress { get { return RetailGlobal._prtVipAddress; } set { _prtVipAddress = value; } }
		/// <summary>
		/// 打印详细家庭住址
		/// </summary>
		public static bool PrtVipDetailAdd { get { return RetailGlobal._prtVipDetailAdd; } set { _prtVipDetailAdd = value; } }
		/// <summary>
		/// 打印手机
		/// </summary>
		public static bool PrtVipTel { get { return RetailGlobal._prtVipTel; } set { _prtVipTel = value; } }
		/// <summary>
		/// 打印本次销售积分
		/// </summary>
		public static bool PrtVipConsumePoints { get { return RetailGlobal._prtVipConsumePoints; } set { _prtVipConsumePoints = value; } }
		/// <summary>
		/// 打印再次购物时可用积分(即折扣积分减消耗积分)
		/// </summary>
		public static bool PrtVipReprint { get { return RetailGlobal._prtVipReprint; } set { _prtVipReprint = value; } }
		/// <summary>
		/// 打印当前积分(剩余积分)
		/// </summary>
		public static bool PrtVipCurPoints { get { return RetailGlobal._prtVipCurPoints; } set { _prtVipCurPoints = value; } }
		/// <summary>
		/// 打印储值卡号
		/// </summary>
		public static bool PrtVipSavNo { get { return RetailGlobal._prtVipSavNo; } set { _prtVipSavNo = value; } }
		/// <summary>
		/// 打印储值卡户名
		/// </summary>
		public static bool PrtVipSavName { get { return RetailGlobal._prtVipSavName; } set { _prtVipSavName = value; } }



		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool PrtVipSavBranch { get { return RetailGlobal._prtVipSavBranch; } set { RetailGlobal._prtVipSavBranch = value; } }
		/// <summary>
		/// 打印存储余额
		/// </summary>
		public static bool PrtVipSavCount { get { return RetailGlobal._prtVipSavCount; } set { RetailGlobal._prtVipSavCount = value; } }
		/// <summary>
		/// 打印积分卡号
		/// </summary>
		public static bool PrtSavConsum { get { return RetailGlobal._prtSavConsum; } set { _prtSavConsum = value; } }
		/// <summary>
		/// ------------------------------------------存储设置 储值金额类型(0:存款累计,1:存款余额)
		/// </summary>
		public static string VipSavAmtType { get { return _vipSavAmtType; } set { _vipSavAmtType = value; } }
		/// <summary>
		/// 隐藏会员号
		/// </summary>
		public static bool IsVipNoInvisible { get { return _isVipNoInvisible; } set { _isVipNoInvisible = value; } }
		/// <summary>
		/// 启用销售员
		/// </summary>
		public static bool PosVipMustSaleMan { get { return _PosVipMustSaleMan; } set { RetailGlobal._PosVipMustSaleMan = value; } }
		/// <summary>
		/// 超市老会员输入支付是否超过某一范围需要输入密码.
		/// </summary>
		public static bool IsNoticeGiftInfo { get { return _isNoticeGiftInfo; } set { RetailGlobal._isNoticeGiftInfo = value; } }
		/// <summary>
		/// 会员查询需要输入密码
		/// </summary>
		public static bool IsVipNeedPwd { get { return RetailGlobal._isVipNeedPwd; } set { RetailGlobal._isVipNeedPwd = value; } }
		/// <summary>
		/// 扫描赠送是否启用密码
		/// </summary>
		public static bool IsScorePwd { get { return RetailGlobal._IsScorePwd; } set { RetailGlobal._IsScorePwd = value; } }
		/// <summary>
		/// 积分兑换是否启用密码
		/// </summary>
		public static bool IsScore_DhPwd { get { return RetailGlobal._IsScore_DhPwd; } set { RetailGlobal._IsScore_DhPwd = value; } }
		/// <summary>
		/// 启用客至三期储值
		/// </summary>
		public static bool IsVipSavPosNeedPwd { get { return RetailGlobal._isVipSavPosNeedPwd; } set { RetailGlobal._isVipSavPosNeedPwd = value; } }
		/// <summary>
		/// POS扫券设置储值余额支付超过VipSaveAmtPrintNum金额就必须输入密码
		/// </summary>
		public static decimal VipSavPosNeedAmt { get { return _vipSavPosNeedAmt; } set { _vipSavPosNeedAmt = value; } }
		/// <summary>
		/// 储值优惠方式
		/// </summary>
		public static string Saving_grant_set { get { return RetailGlobal._saving_grant_set; } set { _saving_grant_set = value; } }
		/// <summary>
		/// 赠送方式
		/// </summary>
		public static string Saving_grant_type { get { return RetailGlobal._saving_grant_type; } set { _saving_grant_type = value; } }
		/// <summary>
		/// 储值赠送优惠
		/// </summary>
		public static string Grant_amt_below { get { return RetailGlobal._grant_amt_below; } set { _grant_amt_below = value; } }
		/// <summary>
		/// 是否启用会员类型多权限
		/// </summary>
		public static bool IsVipMultiType { get { return _isVipMultiType; } set { _isVipMultiType = value; } }

		/// <summary>
		/// POS启用成长会员功能
		/// </summary>
		public static bool IsVipSmallPay { get { return _isVipSmallPay; } set { RetailGlobal._isVipSmallPay = value; } }
		/// <summary>
		/// 由于添加会员地址校验,暂时小票打印地址时过滤地址类型
		/// </summary>
		public static bool IsPrtAddressAndMemo { get { return _isPrtAddressAndMemo; } set { _isPrtAddressAndMemo = value; } }
		/// <summary>
		/// 启用是否重复输入会员卡类型
		/// </summary>
		public static bool ChangVipType { get { return _changVipType; } set { _changVipType = value; } }
		/// <summary>
		/// 会员回退启用输入手机进行保护
		/// </summary>
		public static bool IsVipMobileProtect { get { return _isVipMobileProtect; } set { _isVipMobileProtect = value; } }
		/// <summary>
		/// 存储金额类型分配方式(0: 首部优惠消费类型, 1:次部按照原价属性分配 2:次部按照原始属性比例分配)
		/// </summary>
		public static string VipBirthdayType { get { return _vipBirthdayType; } set { _vipBirthdayType = value; } }

		/// <summary>
		/// These search flags all start false.
		/// </summary>
		public static bool Pos_print_eg { get { return RetailGlobal._pos_print_eg; } set { _pos_print_eg = value; } }

		public static bool ZjmSearchFirst { get { return _zjmsearchfirst; } set { _zjmsearchfirst = value; } }

		public static bool ZbmSearchFirst { get { return RetailGlobal._zbmsearchfirst; } set { _zbmsearchfirst = value; } }

		public static bool CodeSearchLike { get { return RetailGlobal._codesearchlike; } set { _codesearchlike = value; } }

		public static bool Is_check_run { get { return _is_check_run; } set { _is_check_run = value; } }
		/// <summary>
		/// 积点兑换需要MSR功能卡刷卡
		/// </summary>
		public static int VipPayRMB { get { return _vipPayRMB; } set { RetailGlobal._vipPayRMB = value; } }
		/// <summary>
		/// 启用高级管理券电子卡 ＊
		/// </summary>
		public static bool OpenGWQAmt { get { return _openGwqAmt; } set { _openGwqAmt = value; } }
		/// <summary>
		/// 扫描验证绑定卡号的会员一致
		/// </summary>
		public static int VipPayAcc { get { return _vipPayAcc; } set { RetailGlobal._vipPayAcc = value; } }
		/// <summary>
		/// 扫描生成临期提示及释放 .
		/// </summary>
		public static bool VipPayTip { get { return RetailGlobal._vipPayTip; } set { RetailGlobal._vipPayTip = value; } }


		/// <summary>
		/// Text, null until set.
		/// </summary>
		public static string PromptSave { get { return RetailGlobal._promptSave; } set { RetailGlobal._promptSave = value; } }
		/// <summary>
		/// 非在册会员不允许使用积分
		/// </summary>
		public static bool VipIdeqTel { get { return RetailGlobal._vipIdeqTel; } set { RetailGlobal._vipIdeqTel = value; } }
		/// <summary>
		/// 功能键列表
		/// </summary>
		public static Dictionary<string, t_rm_function> FunKeys { get { return _FunKeys; } set { _FunKeys = value; } }
		/// <summary>
		/// 支付功能键列表
		/// </summary>
		public static Dictionary<string, t_rm_function> FunKeysPay { get { return _FunKeysPay; } set { _FunKeysPay = value; } }
		/// <summary>
		/// 商品按键列表
		/// </summary>
		public static Dictionary<string, t_sys_plukey> PluKeys { get { return _PluKeys; } set { _PluKeys = value; } }

		/// <summary>
		/// Getter only; returns the shared instance.
		/// </summary>
		public static PosBll Bll { get { return _bll; } }
		public static ServerBll ServerBll { get { return _serverbll; } }
		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool IsPrintMemo { get; set; }

		/// <summary>
		/// An auto-property, separate from the public field threadPosOnline; assigning one does not
		/// change the other.
		/// </summary>
		public static Thread ThreadOnline { get; set; }

		/// <summary>
		/// These display flags start false.
		/// </summary>
		public static bool IsMailMsg { get { return RetailGlobal._isMailMsg; } set { RetailGlobal._isMailMsg = value; } }

		public static bool IsKeyboardInput { get { return RetailGlobal._isKeyboardInput; } set { RetailGlobal._isKeyboardInput = value; } }

		public static bool IsDisplayCXItem { get { return RetailGlobal._isDisplayCXItem; } set { RetailGlobal._isDisplayCXItem = value; } }

		public static bool IsDisplayZHItem { get { return RetailGlobal._isDisplayZHItem; } set { RetailGlobal._isDisplayZHItem = value; } }

		public static bool IsPayPic { get { return RetailGlobal._isPayPic; } set { RetailGlobal._isPayPic = value; } }

		public static bool PrintScanVip { get { return RetailGlobal._printScanVip; } set { RetailGlobal._printScanVip = value; } }

		public static bool IsNoShowItemNo { get { return RetailGlobal._isNoShowItemNo; } set { RetailGlobal._isNoShowItemNo = value; } }

		/// <summary>
		/// Text "0" by default.
		/// </summary>
		public static string PosColorChoose { get { return RetailGlobal._posColorChoose; } set { _posColorChoose = value; } }

		/// <summary>
		/// 系统配色 
		/// </summary>
		public static string SysColorChoose { get { return RetailGlobal._SysColorChoose; } set { _SysColorChoose = value; } }

		public static string PosColorDiy { get { return RetailGlobal._posColorDiy; } set { _posColorDiy = value; } }

		public static bool Cashierbill { get { return _cashierbill; } set { _cashierbill = value; } }

		public static bool OnlyHideRmb { get { return RetailGlobal._onlyHideRmb; } set { RetailGlobal._onlyHideRmb = value; } }

		public static bool Isdzprint { get { return RetailGlobal._isdzprint; } set { RetailGlobal._isdzprint = value; } }

		public static bool IsSyncCXSP { get { return RetailGlobal._isSyncCXSP; } set { RetailGlobal._isSyncCXSP = value; } }

		public static bool IsShowItemSub { get { return RetailGlobal._isShowItemSub; } set { RetailGlobal._isShowItemSub = value; } }

		public static bool IsSaleitemMsg { get { return RetailGlobal._isSaleitemMsg; } set { RetailGlobal._isSaleitemMsg = value; } }

		public static bool IsGifitemNum { get { return RetailGlobal._isGifitemNum; } set { RetailGlobal._isGifitemNum = value; } }

		public static bool DisplaySaleprice { get { return RetailGlobal._isDisplaySaleprice; } set { RetailGlobal._isDisplaySaleprice = value; } }

		public static bool DisplayStockqty { get { return RetailGlobal._isDisplayStockqty; } set { RetailGlobal._isDisplayStockqty = value; } }

		public static bool ItemBarCodeSelect { get { return RetailGlobal._itemBarCodeSelect; } set { RetailGlobal._itemBarCodeSelect = value; } }



		public static bool EnableCustScanPay { get { return RetailGlobal._enableCustScanPay; } set { RetailGlobal._enableCustScanPay = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool OpenBrandOneLevel6bit { get { return _openBrandOneLevel6bit; } set { _openBrandOneLevel6bit = value; } }


		/// <summary>
		/// Auto-properties that start false.
		/// </summary>
		public static bool IsHX_WXANDZFB { get; set; }

		public static bool Isps1xdCom { get; set; }

		public static bool IsPosRetPlan { get; set; }

		public static bool IsPosLastSale { get; set; }

		public static bool IsLowSalePrice { get; set; }

		/// <summary>
		/// Returns either a fixed configured moment or the live clock, chosen on every read.
		/// </summary>
		public static DateTime DefDateTime
		{
			get
			{
				// With the switch off, each read returns DateTime.Now, so two reads differ and the
				// stored value is ignored.
				if (!OpenDefDateTime)
					return DateTime.Now;
				// Reached only when OpenDefDateTime is true.
				return _defDateTime;
			}
			set
			{
				// Stores the value whatever the switch says, so a value set while the switch is
				// off appears once OpenDefDateTime becomes true.
				_defDateTime = value;
			}
		}

		/// <summary>
		/// Starts at DateTime.MaxValue.
		/// </summary>
		public static DateTime CheckDefDateTime { get { return _checkDefDateTime; } set { _checkDefDateTime = value; } }

		public static DateTime CheckUpSaleDateTime { get { return _checkUpSaleDateTime; } set { _checkUpSaleDateTime = value; } }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool OpenDefDateTime { get { return _openDefDateTime; } set { _openDefDateTime = value; } }



		/// <summary>
		/// These flags start false.
		/// </summary>
		public static bool IsShowWeight { get { return RetailGlobal._isShowWeight; } set { RetailGlobal._isShowWeight = value; } }



		public static bool IsContinue { get { return RetailGlobal._isContinue; } set { RetailGlobal._isContinue = value; } }


		public static bool PrintSleep { get { return RetailGlobal._printSleep; } set { RetailGlobal._printSleep = value; } }

		public static bool EnOtherPay { get { return _enOtherPay; } set { _enOtherPay = value; } }



		public static bool IsUseKLDScanner { get { return RetailGlobal._isUseKLDScanner; } set { RetailGlobal._isUseKLDScanner = value; } }

		public static bool nLimitGetLuggege { get { return _nLimitGetLuggege; } set { RetailGlobal._nLimitGetLuggege = value; } }

		public static bool TotalLuggege { get { return RetailGlobal._totalLuggege; } set { RetailGlobal._totalLuggege = value; } }

		public static bool ReadOldCard { get { return _readOldCard; } set { _readOldCard = value; } }



		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsMemoryCacheOpen { get { return RetailGlobal._isMemoryCacheOpen; } set { _isMemoryCacheOpen = value; } }

		public static bool syz_yzf { get { return RetailGlobal._syz_yzf; } set { _syz_yzf = value; } }

		public static bool PrintStock { get { return RetailGlobal._printStock; } set { _printStock = value; } }

		public static bool SavPayBefore { get { return RetailGlobal._savPayBefore; } set { _savPayBefore = value; } }

		public static bool OrderPayMore { get { return RetailGlobal._orderPayMore; } set { _orderPayMore = value; } }

		public static bool OrderDiyPayment { get { return RetailGlobal._orderDiyPayment; } set { _orderDiyPayment = value; } }

		public static bool PrintCombinaDetail { get { return RetailGlobal._printCombinaDetail; } set { _printCombinaDetail = value; } }

		public static bool JcAllItem { get { return RetailGlobal._jcAllItem; } set { _jcAllItem = value; } }

		public static bool RecoverVipPrice { get { return RetailGlobal._recoverVipPrice; } set { _recoverVipPrice = value; } }

		public static bool RecoverItemPrice { get { return RetailGlobal._recoverItemPrice; } set { _recoverItemPrice = value; } }

        public static bool PlusVipNoQuery { get { return RetailGlobal._plusVipNoQuery; } set { _plusVipNoQuery = value; } }

		public static bool SavEnjoyVipPrice { get { return _savEnjoyVipPrice; } set { RetailGlobal._savEnjoyVipPrice = value; } }

        public static bool VipQuerySimple { get { return RetailGlobal._vipQuerySimple; } set { RetailGlobal._vipQuerySimple = value; } }

        public static bool PosSavePrint { get { return RetailGlobal._posSavePrint; } set { RetailGlobal._posSavePrint = value; } }

		public static bool FreshItemPrint3 { get { return RetailGlobal._freshItemPrint3; } set { RetailGlobal._freshItemPrint3 = value; } }

		public static bool SPayStopReturn { get { return _sPayStopReturn; } set { RetailGlobal._sPayStopReturn = value; } }

		public static bool AutoGetBill { get { return _autoGetBill; } set { _autoGetBill = value; } }

		public static bool SavNoMonyDel { get { return RetailGlobal._savNoMonyDel; } set { RetailGlobal._savNoMonyDel = value; } }

		public static bool IsSavNoMony { get { return RetailGlobal._isSavNoMony; } set { RetailGlobal._isSavNoMony = value; } }

		public static bool PriceCustomer { get { return RetailGlobal._priceCustomer; } set { _priceCustomer = value; } }



		/// <summary>
		/// Text, null until set.
		/// </summary>
		public static string Annualcard_flag { get { return RetailGlobal._Annualcard_flag; } set { _Annualcard_flag = value; } }



		public static string DefaultVipType { get { return RetailGlobal._DefaultVipType; } set { _DefaultVipType = value; } }



		/// <summary>
		/// Expression-bodied accessors behave like block bodies.
		/// </summary>
		public static string OneHighestScore { get => _OneHighestScore; set => _OneHighestScore = value; }

		public static bool EvendisSourcePrice { get => _EvendisSourcePrice; set => _EvendisSourcePrice = value; }

		public static bool ItemQueryStockQty { get => _ItemQueryStockQty; set => _ItemQueryStockQty = value; }

		public static bool SpecialPlanNoVipPrice { get => _SpecialPlanNoVipPrice; set => _SpecialPlanNoVipPrice = value; }



		public static bool OrNotBranchDeliveryHeaderSBuying { get => _OrNotBranchDeliveryHeaderSBuying; set => _OrNotBranchDeliveryHeaderSBuying = value; }

		/// <summary>
		/// Shares storage with the public field.
		/// </summary>
		public static bool MHM12Rewrite { get => RetailGlobal._MHM12Rewrite; set => RetailGlobal._MHM12Rewrite = value; }
		/// <summary>
		/// 邀新活动类型
		/// </summary>
		public static bool IsScanShopingNotTest { get => RetailGlobal._IsScanShopingNotTest; set => RetailGlobal._IsScanShopingNotTest = value; }
		/// <summary>
		/// 集齐五种活动类型
		/// </summary>
		public static bool TimelyWXLottery { get => RetailGlobal._TimelyWXLottery; set => RetailGlobal._TimelyWXLottery = value; }
		/// <summary>
		/// 条码秤是否使用员工工号
		/// </summary>
		public static bool JcqhOldSaleman { get => RetailGlobal._JcqhOldSaleman; set => RetailGlobal._JcqhOldSaleman = value; }
		/// <summary>
		/// POS以卡折扣显示折扣的金额信息-销售和退货按此设置显示，不影响后台数据
		/// </summary>
		public static bool PosDisplayCardAmt { get => RetailGlobal._PosDisplayCardAmt; set => RetailGlobal._PosDisplayCardAmt = value; }
		/// <summary>
		/// 商品查询按销售价倒查
		/// </summary>
		public static bool ItemSearchPrice { get => RetailGlobal._itemSearchPrice; set => RetailGlobal._itemSearchPrice = value; }
		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool NoPageZJM { get; set; }
		/// <summary>
		/// 按原价计算电子斤两
		/// </summary>
		public static bool IsEsCalQtyByOriPrice { get => RetailGlobal._isEsCalQtyByOriPrice; set => RetailGlobal._isEsCalQtyByOriPrice = value; }
		/// <summary>
		/// 老会员储值免录密码
		/// </summary>
		public static bool IsPosGrantIgnorePwd { get => RetailGlobal._isPosGrantIgnorePwd; set => RetailGlobal._isPosGrantIgnorePwd = value; }
		/// <summary>
		/// 用线程获取消息
		/// </summary>
		public static bool IsGetMsgByThread { get => RetailGlobal._isGetMsgByThread; set => RetailGlobal._isGetMsgByThread = value; }

		/// <summary>
		/// Shares storage with the public field _refundFoodPrint.
		/// </summary>
		public static bool RefundFoodPrint { get => _refundFoodPrint; set => RetailGlobal._refundFoodPrint = value; }
		/// <summary>
		/// POS单据支付客显只显示订单号不显示可用识别信息
		/// </summary>
		public static bool IsRecordSheetCheck { get => _isRecordSheetCheck; set => _isRecordSheetCheck = value; }
		/// <summary>
		/// 电子秤使用各专柜条码
		/// </summary>
		public static bool CheckGoods { get => _CheckGoods; set => _CheckGoods = value; }
		/// <summary>
		/// 微信支付查询时附带门店号
		/// </summary>
		public static bool WxNotAllbranch { get => _WxNotAllbranch; set => RetailGlobal._WxNotAllbranch = value; }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool record_not_ol_use { get => _record_not_ol_use; set => _record_not_ol_use = value; }

		public static bool RightOtherPay { get => RetailGlobal._rightOtherPay; set => RetailGlobal._rightOtherPay = value; }

		public static bool IsWOrderNotTest { get => RetailGlobal._IsWOrderNotTest; set => RetailGlobal._IsWOrderNotTest = value; }

		public static bool EnableNewPayKeZhi { get => RetailGlobal._enableNewPayKeZhi; set => RetailGlobal._enableNewPayKeZhi = value; }
		/// <summary>
		/// POS下载会员信息保留不受支付的影响
		/// </summary>
		public static bool KzVipOffline { get => RetailGlobal._kzVipOffline; set => RetailGlobal._kzVipOffline = value; }

		/// <summary>
		/// These kitchen flags start false.
		/// </summary>
		public static bool PrcAmt_PrintKitchen { get => RetailGlobal._prcamt_PrintKitchen; set => RetailGlobal._prcamt_PrintKitchen = value; }

		public static bool Open_PrintKitchen { get => RetailGlobal._open_PrintKitchen; set => _open_PrintKitchen = value; }

		/// <summary>
		/// The dictionary starts null.
		/// </summary>
		public static Dictionary<string, string> KitchenPrint { get => RetailGlobal._kitchenPrint; set => _kitchenPrint = value; }

		public static bool OpenFoodSale { get => RetailGlobal._openFoodSale; set => RetailGlobal._openFoodSale = value; }

		public static bool PrintFoodCardNo { get => RetailGlobal._printFoodCardNo; set => RetailGlobal._printFoodCardNo = value; }

		public static bool PrintLabelCardNo { get => RetailGlobal._printLabelCardNo; set => _printLabelCardNo = value; }

		public static string BranchTel { get => RetailGlobal._branchTel; set => _branchTel = value; }

		public static bool Foodsalestyle { get => _foodsalestyle; set => RetailGlobal._foodsalestyle = value; }

		public static bool Kitchen_FlowNo { get => _Kitchen_FlowNo; set => RetailGlobal._Kitchen_FlowNo = value; }

		public static bool Kitchen_ItemName { get => RetailGlobal._Kitchen_ItemName; set => _Kitchen_ItemName = value; }

		public static bool Kitchen_Qty { get => RetailGlobal._Kitchen_Qty; set => RetailGlobal._Kitchen_Qty = value; }

		public static bool Kitchen_Memo { get => RetailGlobal._Kitchen_Memo; set => _Kitchen_Memo = value; }

		public static bool Kitchen_Time { get => RetailGlobal._Kitchen_Time; set => _Kitchen_Time = value; }

		public static bool Kitchen_BranchNo { get => RetailGlobal._Kitchen_BranchNo; set => RetailGlobal._Kitchen_BranchNo = value; }

		public static bool Kitchen_BranchName { get => RetailGlobal._Kitchen_BranchName; set => _Kitchen_BranchName = value; }

		public static bool Kitchen_SaleMan { get => RetailGlobal._Kitchen_SaleMan; set => RetailGlobal._Kitchen_SaleMan = value; }

		public static bool Open_PrintLabel { get => _open_PrintLabel; set => _open_PrintLabel = value; }

		/// <summary>
		/// Text, null until set.
		/// </summary>
		public static string SPay_shopno { get => RetailGlobal._spay_shopno; set => RetailGlobal._spay_shopno = value; }

		/// <summary>
		/// An auto-property named like a field; SPay_sisspayapi wraps it.
		/// </summary>
		public static string _spay_sisspayapi { get; set; }

		/// <summary>
		/// Reads and writes the auto-property above.
		/// </summary>
		public static string SPay_sisspayapi { get => RetailGlobal._spay_sisspayapi; set => _spay_sisspayapi = value; }

		public static string KeySerial { get => _keySerial; set => RetailGlobal._keySerial = value; }

		public static string yzfpay_appid { get => _yzfpay_appid; set => RetailGlobal._yzfpay_appid = value; }

		public static string yzfpay_key { get => _yzfpay_key; set => _yzfpay_key = value; }

		public static string yzfpay_cs { get => RetailGlobal._yzfpay_cs; set => _yzfpay_cs = value; }

		public static string vafunc { get => RetailGlobal._vafunc; set => _vafunc = value; }

		public static string jykey { get => RetailGlobal._jykey; set => RetailGlobal._jykey = value; }

		public static bool IsYZFPrt { get => RetailGlobal._isYZFPrt; set => _isYZFPrt = value; }

		/// <summary>
		/// An int starting at 0.
		/// </summary>
		public static int YZFPrtTime { get => _YZFPrtTime; set => _YZFPrtTime = value; }

		public static string Vipday_discount { get => _vipday_discount; set => _vipday_discount = value; }

		public static string Vipday_cardtype { get => RetailGlobal._vipday_cardtype; set => _vipday_cardtype = value; }

		/// <summary>
		/// Mixed forms: getter expression-bodied, setter block-bodied.
		/// </summary>
		public static bool VipdayItemDiscount { get => RetailGlobal._vipday_item_discount; set { _vipday_item_discount = value; } }

		public static bool PosVipdayItem { get => _pos_vipday_item; set => _pos_vipday_item = value; }

		public static string PosVipdayBranch { get => RetailGlobal._pos_vipday_branch; set => RetailGlobal._pos_vipday_branch = value; }

		/// <summary>
		/// A decimal, default 1m.
		/// </summary>
		public static decimal DefalutVipdayDis { get => RetailGlobal._defalut_vipday_dis; set => _defalut_vipday_dis = value; }

		public static bool IsSizeColorOpen { get => RetailGlobal._isSizeColorOpen; set => _isSizeColorOpen = value; }

		/// <summary>
		/// An auto-property starting false.
		/// </summary>
		public static bool EnableNegativeNumber { get; set; }



		/// <summary>
		/// Separate from FunKeysPay.
		/// </summary>
		public static Dictionary<string, t_rm_function> PayFunKeys { get => RetailGlobal._PayFunKeys; set => RetailGlobal._PayFunKeys = value; }

		/// <summary>
		/// Getter only; the value is the registry path.
		/// </summary>
		public static string RegPath { get => RetailGlobal._regPath; }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsUseFace { get => _isUseFace; set => RetailGlobal._isUseFace = value; }

		public static int TryFaceTimes { get => _tryFaceTimes; set => RetailGlobal._tryFaceTimes = value; }

		public static bool IsFaceRegister { get => _isFaceRegister; set => _isFaceRegister = value; }



		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static OSDWriter DevOSDWriter { get => RetailGlobal._devOSDWirter; set => RetailGlobal._devOSDWirter = value; }

		/// <summary>
		/// Null until assigned.
		/// </summary>
		public static EinviceManage Einvoice { get => RetailGlobal._einvoice; set => RetailGlobal._einvoice = value; }

		public static string EinvoiceImgUrl { get => _einvoiceImgUrl; set => _einvoiceImgUrl = value; }



		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool PosBackitemCrossBranch { get => _posBackitemCrossBranch; set => RetailGlobal._posBackitemCrossBranch = value; }

		public static bool CheckServerTime { get => _checkServerTime; set => RetailGlobal._checkServerTime = value; }

		/// <summary>
		/// An int starting at 0.
		/// </summary>
		public static int CheckServerTimeAllowance { get => _checkServerTimeAllowance; set => _checkServerTimeAllowance = value; }

		/// <summary>
		/// Nullable; null when no server time is recorded.
		/// </summary>
		public static DateTime? ServerTime { get => _serverTime; set => RetailGlobal._serverTime = value; }

		/// <summary>
		/// 保存POS当前被挂起的订单表头ID 
		/// </summary>
		public static string Record_Sheet_No { get => _record_sheet_no; set => _record_sheet_no = value; }

		/// <summary>
		/// 备货员折扣 
		/// </summary>
		public static decimal Guide_Sale_Discount { get => _guide_sale_discount; set => _guide_sale_discount = value; }

		/// <summary>
		/// 备货人员和机器及日期等信息 
		/// </summary>
		public static string GuideInfo { get => RetailGlobal._guideInfo; set => RetailGlobal._guideInfo = value; }

		/// <summary>
		/// 备货人员编号 
		/// </summary>
		public static string GuideNo { get => _guideNo; set => RetailGlobal._guideNo = value; }

		/// <summary>
		/// 收货代理商名称
		/// </summary>
		public static string AgencyName { get => _agencyName; set => RetailGlobal._agencyName = value; }

		/// <summary>
		/// 是否需要拒收提示
		/// </summary>
		public static bool RecordNotice { get { return _recordNotice; } set { _recordNotice = value; } }
		/// <summary>
		/// 小票单据号前缀, 省去后台处理
		/// </summary>
		public static string RecepNo { get { return _recepNo; } set { _recepNo = value; } }

		/// <summary>
		/// 进货单打印前缀，省去后台处理
		/// </summary>
		public static string LostcardPrice { get { return _lostcardPrice; } set { _lostcardPrice = value; } }

		/// <summary>
		/// 本机小票是否打印
		/// </summary>
		public static bool PrintRecept { get { return _printRecept; } set { _printRecept = value; } }

		/// <summary>
		/// 进货单是否打印
		/// </summary>
		public static bool PrintGuide { get { return _printGuide; } set { _printGuide = value; } }

		/// <summary>
		/// 小票打印修改价格 
		/// </summary>
		public static string PrintReceptChange { get { return _printReceptChange; } set { _printReceptChange = value; } }

		/// <summary>
		/// 进货单打印修改价格 
		/// </summary>
		public static string PrintGuideChange { get { return _printGuideChange; } set { _printGuideChange = value; } }

		/// <summary>
		/// 批发收货单转换系数
		/// </summary>
		public static decimal Double_Rate { get { return _double_rate; } set { _double_rate = value; } }

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public static List<string> Bussiness_List { get => _bussiness_list; set => _bussiness_list = value; }

		public static List<string> Sheet_List { get => _sheet_list; set => _sheet_list = value; }

		/// <summary>
		/// Returns the live list, not a copy.
		/// </summary>
		public static List<string> Button_List { get => RetailGlobal._button_list; set => RetailGlobal._button_list = value; }

		public static List<string> Special_List { get => RetailGlobal._special_list; set => _special_list = value; }

		public static List<string> Ext_List { get => RetailGlobal._ext_list; set => _ext_list = value; }

		public static List<string> Sys_List { get => _sys_list; set => _sys_list = value; }

		public static List<string> Query_List { get => _query_list; set => _query_list = value; }

		public static List<string> Hid_List { get => _hid_list; set => _hid_list = value; }



		/// <summary>
		/// Starts empty.
		/// </summary>
		public static string Vafunc18 { get => RetailGlobal._vafunc18; set => _vafunc18 = value; }

		public static bool PaySavCard { get => _paySavCard; set => RetailGlobal._paySavCard = value; }

		/// <summary>
		/// An int starting at 0.
		/// </summary>
		public static int DelayDay { get => RetailGlobal._delayDay; set => RetailGlobal._delayDay = value; }

		public static bool Vafunc25 { get => _vafunc25; set => RetailGlobal._vafunc25 = value; }

		public static bool Va25 { get => RetailGlobal._va25; set => RetailGlobal._va25 = value; }

		public static string PriceDiscount { get => _priceDiscount; set => _priceDiscount = value; }
		#endregion

		/// <summary>
		/// The default value of its type until assigned.
		/// </summary>
		public static UnionPayCheckState UnionPayCheckState { get => RetailGlobal._UnionPayCheckState; set => _UnionPayCheckState = value; }

		/// <summary>
		/// 支付SDK
		/// </summary>
		public static bool IsOpenJsf { get => _isOpenJsf; set => _isOpenJsf = value; }

		/// <summary>
		/// Starts false.
		/// </summary>
		public static bool IsJSFInitSuccess { get => _isJSFInitSuccess; set => RetailGlobal._isJSFInitSuccess = value; }

		/// <summary>
		/// 获取支付RSA密钥
		/// </summary>
		public static string JalviNoPayPubKey { get { return jalviNoPayPubKey; } }


		/// <summary>
		/// 是否使用会至会员
		/// </summary>
		public static bool IsNewVip { get => _isNewVip; set => RetailGlobal._isNewVip = value; }
		#endregion
	}
}
