/*
 * Return data: read-only pay rows, source flow number and return-by-sheet flag, plus settable
 * KzMobile and KzNo.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
	public interface It_rm_ret_info
	{
		List<It_rm_payflow> PayWayDt { get; }

		string KzMobile { get; set; }

		string KzNo { get; set; }

        bool IsReturnBySheet { get; }

        string ReturnSrcFlowNo { get; }

	}
}
