/*
 * Reports each positive-amount payment line in the main form's payment-flow list to an online
 * service, skipping the codes in a fixed exclusion list. Each remaining line becomes an
 * OtherPayFlow record, is serialized to JSON, and is submitted one at a time.
 */
using System;
using System.Linq;
using System.Windows.Forms;

#region 程序集
using eShop5POS.MODEL;
using PubWShopFunc;
using EVMETOR.ESHOP5.Kezhi;
using ObneNex;
using EvmetorWxpayCore;
using JalviNoRsaAndAES;
using Evmetor.Payments;



#endregion


namespace eShop5POS
{
    /// <summary>
    /// <b>概述:</b><br />
    /// 设置支付方式窗体
    /// </summary>
    public partial class FrmPay : FrmBase, IFrmPay
    {       

        /// <summary>
        /// 更新非逻辑支付方式单据
        /// </summary>
        private void UpNoLogicFayFlowInfo()
        {
            // The empty catch means any exception silently ends the loop, so later lines go
            // unreported while earlier ones stay submitted.
            try
            {
                // Read once and stamped into the product field of every record.
                string strBillVersion = Gfunc.GetVersion();

                foreach (t_rm_payflow vPayFlow in this._frmMain._listPayFlow)
                {
                    // Uppercased before matching the exclusion list and before being sent as
                    // pay_way.
                    string strPayId = vPayFlow.pay_way.ToUpper();
                    string[] strOtherPay = { "CHG", COIN_RMB, "DJF", "GZH", "SAV", "SHC", "SPY", "SUP", "VIP", "WXF", "WZF", "ZFB", "CFP", "SWX", "SZF" };

                    // 排除其他支付
                    if (strOtherPay.Contains(strPayId)) continue;

                    // Lines with zero or negative amounts are never reported.
                    if (vPayFlow.pay_amount > 0)
                    {
                        string strFlowType = "2";
                        string strPayName = RetailGlobal.Bll.GetPayName(strPayId);

                        // All three must hold: the local init-file flag, the CRD code and the
                        // union_pay system parameter; otherwise flow_type stays "2".
                        if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1" &&
                            strPayId == "CRD" && RetailGlobal.Bll.GetSysParm("union_pay") == "1")
                        {
                            // 银联支付
                            strFlowType = "1";
                        }

                        // Lines whose sell_way is 'B' send a negated amount, e.g. 25.5 is sent as
                        // -25.5.
                        JalviNoRsaAndAES.OtherPayFlow aPayFlow = new JalviNoRsaAndAES.OtherPayFlow
                        {
                            id = RetailGlobal.LockNo,
                            pos_no = RetailGlobal.PosId,
                            username = RetailGlobal.LockCustomer,
                            flow_no = vPayFlow.flow_no,
                            pay_way = strPayId,
                            pay_name = strPayName,
                            amount = vPayFlow.pay_amount * (vPayFlow.sell_way == 'B' ? -1 : 1),
                            product = "思迅烘焙e家_" + strBillVersion,
                            flow_type = strFlowType,
                            trade_time = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")
                        };

                        // 组成JSON
                        string strJSON = Newtonsoft.Json.JsonConvert.SerializeObject(aPayFlow);

                        // 提交
                        JalviNoOnlineCheck.UpOtherPayFlow(strJSON);
                    }
                }
            }
            catch { }
        }
    }
}
