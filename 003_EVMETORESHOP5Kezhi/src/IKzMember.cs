/*
 * Declares the contract for a Kezhi member component that a host program drives through typed
 * request and result DTOs. Its helper dependencies are read through getters and supplied through
 * matching Set methods. The other members cover payment, return, cancel, delivery, promotion,
 * member lookup, flow complement and validation. Logging is generic over the logged types and can
 * be routed to a WriteLogHandler. Access to the main form goes through a callback.
 */
namespace EVMETOR.ESHOP5.Kezhi
{
	public interface IKzMember
	{
		/// <summary>
		/// The helper getters below have no setters in this interface; their values come in through
		/// the Set methods further down.
		/// </summary>
		KezhiSysVarDTO KezhiVar { get; }

		SysVersions SysVersion { get; }

		IKezhiRetailGlobal RetailGlobal { get; }

		IKezhiGfunc Gfunc { get; }

		IKezhiPromotionHelper PromotionHelper { get; }

		IKezhiCommonMethod CommonMethod { get; }

		IKezhiSIString SIString { get;  }

		void SetRetailGlobal(IKezhiRetailGlobal global);

		void SetGFunc(IKezhiGfunc gfunc);

		void SetPromotionHelper(IKezhiPromotionHelper helper);

		void SetCommonMethod(IKezhiCommonMethod common);

		void SetSIString(IKezhiSIString sistring);

		bool InitKezhiPaying();

		bool IsKezhiReturning();

		bool IsBeginSubmit();

		bool IsKezhiPay(string payWay);

		bool IsKezhiReturn(KezhiPayDTO kz);

		/// <summary>
		/// The parameter defaults to null, so the check can be called with no argument at all.
		/// </summary>
		bool KZValidateCheck(object param = null);
        
        bool InitGlobal();

        void Init(IInitDTO init);

        KezhiChangeConfigResultDTO ChangeConfig(KezhiChangeConfigDTO config);

        KezhiGetStorageGoodsResultDTO KZGetStorageGoods(KezhiGetStorageGoodsDTO kz);

        KezhiPosSelfDeliveryResultDTO KZPosSelfDelivery(KezhiPosSelfDeliveryDTO kz);

        KezhiPosSelfDeliveryResultDTO KZPosSelfDeliveryReturn(KezhiPosSelfDeliveryDTO kz);

		KezhiVipInfoResultDTO KezhiVipInfo(KezhiVipInfoDTO kz);

		KezhiGetMemberInfoResultDTO GetMemberInfo(KezhiGetMemberInfoDTO kz);

        bool ClearMemberInfo(KezhiClearMemberInfoDTO kz);

        KezhiPayResultDTO KezhiPay(KezhiPayDTO kz);

		KezhiReturnResultDTO KezhiReturn(KezhiReturnDTO kz);

		KezhiCancelResultDTO KezhiCancel(KezhiCancelDTO kz);

        KezhiLoadTradeResultDTO LoadTradeInfo(KezhiLoadTradeDTO kz);

		KezhiBeginSubmitResultDTO BeginSubmit(KezhiBeginSubmitDTO kz);

		bool SetRetInfoAsKzNo(KezhiRetInfoDTO kz);

        KezhiPromotionsExtendResultDTO KezhiGetPromotionsExtend(KezhiPromotionsExtendDTO kz);

        KezhiPromotionsResultDTO KezhiGetPromotions(KezhiPromotionsDTO kz);

        void KezhiInitMenu(System.Collections.Generic.List<string> listFunc);

        bool KezhiValidateCancelAllCan(KezhiValidateCancelDTO kz);

        bool KezhiValidateCancelPayCan(KezhiValidateCancelDTO kz);

        bool KezhiFlowComplement(KezhiFlowComplementDTO kz);

        bool KezhiFlowComplementByBefore(KezhiFlowComplementByBeforeDTO kz);
        
        KezhiGetTradeMemberInfoResultDTO KezhiGetTradeMemberInfo(KezhiGetTradeMemberInfoDTO kz);

        /// <summary>
        /// Generic over both the request and the result type, so one method can log any DTO pair
        /// together with a method name.
        /// </summary>
        void WriteLogByResult<T, R>(T param, R result, string method_name);

        void WriteLog<T>(T obj, string method_name);

        /// <summary>
        /// The handler's signature (object, string) matches that of WriteLog, so logged objects can
        /// be passed on unchanged.
        /// </summary>
        void SetWriteLogEvent(WriteLogHandler writeLogHandler);

		KezhiTestResultDTO KzTest(KezhiTestDTO kz);

        KezhiSettHandler KezhiSettCallback { get; set; }

        void KezhiUpgrade();

        /// <summary>
        /// Hands the main form to the caller's action instead of returning it.
        /// </summary>
        void GetFrmMain(System.Action<IFrmMain> onAction);

        void SetGetFrmMain(GetFrmMain getFrm);
	}

    /// <summary>
    /// The two flow complement delegates have the same signature but are distinct types, so one
    /// cannot be assigned to the other without a conversion.
    /// </summary>
    public delegate bool KezhiFlowComplementBeforeHandle(IFrmMain _main);

    public delegate bool KezhiFlowComplementHandle(IFrmMain _main);

    public delegate KezhiCallbackResultDTO KezhiSettHandler();

    /// <summary>
    /// Takes an untyped argument, so implementations must cast it themselves.
    /// </summary>
    public delegate MemberKeZhiDTO LoginMemberHandler(object args);

}
