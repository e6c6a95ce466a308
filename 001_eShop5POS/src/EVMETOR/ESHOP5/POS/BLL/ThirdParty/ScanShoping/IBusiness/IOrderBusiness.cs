namespace EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.IBusiness
{
	public interface IOrderBusiness
	{
		eShop5POS.Common.ExecuteResult RefundFull(string orderNo);

		/// <summary>
		/// Takes the order number plus the per-line DTO list describing what to refund.
		/// </summary>
		eShop5POS.Common.ExecuteResult RedfundPart(string orderNo, System.Collections.Generic.List<EVMETOR.ESHOP5.POS.BLL.ThirdParty.ScanShoping.Entities.OrderBeforeRefundPartDTO> refundDto);

		eShop5POS.Common.ExecuteResult IsRefunded(string orderNo);
	}
}
