/*
 * Read-only view of a sale: its member data, pay rows, main form and two sale-type flags.
 */
using System.Collections.Generic;

namespace EVMETOR.ESHOP5.Kezhi
{
	public interface ITdMemberDTO
	{
		MemberKeZhiDTO GetMemberKeZhi();
		List<It_rm_payflow> GetPayList();
        IFrmMain FrmMain { get;  }

        bool IsKzVipSale();
        bool GetIsSale();
	}
}
