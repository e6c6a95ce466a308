/*
 * Holds enums and delegate types shared across the POS code: barcode scale models, PC scale
 * models, order states and two callback signatures.
 */
namespace eShop5POS.Commen
{
    /// <summary>
    /// 条码秤类型
    /// </summary>
    public enum BalanceType
    {
        /// <summary>
        /// Members after NONE take implicit consecutive values, so DS788DIGI is 1 and
        /// DIBAL1200BLE_C is 49; inserting a member mid-list renumbers every later one.
        /// </summary>
        NONE = 0,
        DS788DIGI,
        DIGI5800,
        ACSAa5a,
        ACSAb5a,
        ACSSY,
        DIBALCS1100,
        DIBALG100,
        DS1X,
        DS2X,
        OS2X,
        ECOASIA,
        BizerXC100,
        BizerKH800,
        HBFH,
        OS2CX,
        PS1XD,
        PS1X,
        ACS15,
        TLDISMART,
        TT_L10PC,
        TLDFreshWay,
        ACS_L,
        XK3190_A15,
        TCS_15,
        JSCAHW15D,
        ZKYT,
        ZKYT_ACS_S313,
        PBX,
        MS1300,
        MS1500,
        ACS_318,
        L10PC,
        DS781DIGI,
        DIBALCS1100N,
        ACS_40D_XB,
        CAS_PR_PLUS,
        CAS_PR_PLUS_30,
        ACS30AB,
        TCS200,
        CAS_T_76_80,
        PBXOS2X,
        EVMETOR_R800,
        EVMETOR_HM_27R,
        EVMETOR_AOST,
        GDL_300B,
        SSCC,
        SSCC_NEW,
        DIBAL1200BLE,
        DIBAL1200BLE_C
    }

    /// <summary>
    /// PC秤类型
    /// </summary>
    public enum PCScalesTypeEnum
    {
        /// <summary>
        /// Same names as BalanceType but different numbers: TLDISMART is 1 here and 19 there, so
        /// map between the two by name. NONE is 99, not 0.
        /// </summary>
        NONE = 99,
        TLDISMART = 1,
        DIGI5800 = 2,
        ACS_L = 3,
        DIBALCS1100 = 4,
        XK3190_A15 = 5,
        BizerXC100 = 6,
        /// <summary>
        /// Values here are explicit and out of declaration order (BizerKH800 is 13, COMMON is 7),
        /// yet each of 1 through 14 appears exactly once.
        /// </summary>
        BizerKH800 = 13,
        TCS_15 = 8,
        ZKYT = 9,
        ZKYT_ACS_S313 = 10,
        MS1300 = 11,
        MS1500 = 12,
        COMMON = 7,
        HSCS = 14
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum OrdSts
    {
        /// <summary>
        /// Explicit values 0 to 6 keep each state's number fixed whatever the member order.
        /// </summary>
        WAIT_BUYER_PAY = 0,
        TRADE_CLOSED = 1,
        TRADE_SUCCESS = 2,
        TRADE_CZSUCCESS = 3,
        TRADE_ReSUCCESS = 4,
        TRADE_ReHalfSUCCESS = 5,
        NO_TRADE = 6
    }

    /// <summary>
    /// Same shape as LockFunc.GetDongleInfo: a caller-sized StringBuilder plus its size, returning
    /// bool.
    /// </summary>
    internal delegate bool delegateCallbackFunc(System.Text.StringBuilder sb, int size);
    internal delegate bool delegateWorkFunc(string data);
}
