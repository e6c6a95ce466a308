/*
 * Checks the lottery plans for a completed sale and reports the result as text in err.
 * UpdateVipLotteryV3 starts with an empty err and a table of lottery plans. With no rows it
 * returns true and a no-plan message. Otherwise it reads each row's condition_type. When
 * RetailGlobal.IsConnectonServer is false it then puts an offline message in err, carrying the
 * receipt number and the paid amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EVMETOR.MODEL;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    class VipLotteryBll
    {
        /// <summary>
        /// 会员抽奖方案3.0
        /// </summary>
        /// <param name="listSaleFlow">商品列表</param>
        /// <param name="listPayFlow">付款列表</param>
        /// <param name="payAmt">消费金额</param>
        /// <param name="cardId">会员卡</param>
        /// <param name="vip_name">会员昵称</param>
        /// <param name="openId">微信unionid</param>
        /// <param name="flowNo">小票单号</param>
        /// <param name="err">返回抽奖结果信息</param>
        /// <returns></returns>
        public bool UpdateVipLotteryV3(List<EVMETOR.MODEL.t_rm_saleflow> listSaleFlow, List<eShop5POS.MODEL.t_rm_payflow> listPayFlow, decimal payAmt, string cardId, string vip_name, string openId, string flowNo, ref string err)
        {
            bool flagRes = false;
            err = string.Empty;
            #region 判断是否中奖
            DataTable dtLottery = new DataTable();

            // A null or empty plan table is not an error: the method returns true at once, and err
            // holds only the no-plan message.
            if (dtLottery == null || dtLottery.Rows.Count == 0)
            {
                err = "没有抽奖方案";
                return true;
            }
            for (int i = 0; i < dtLottery.Rows.Count; i++)
            {
                bool isLottery = false;
                #region 判断抽奖条件
                if (dtLottery.Rows[i]["condition_type"].ToString() == "1")//按参与频次
                {
                    isLottery = true;
                }
                else if (dtLottery.Rows[i]["condition_type"].ToString() == "2")//按消费次数
                {
                }
                else if (dtLottery.Rows[i]["condition_type"].ToString() == "3")//按消费金额
                {
                }
                else if (dtLottery.Rows[i]["condition_type"].ToString() == "4")//区间范围
                {
                }
                #endregion
            }
            #endregion
            #region 断网提示
            try
            {
                if (!RetailGlobal.IsConnectonServer)
                {
                    // The N2 format gives two decimals with group separators taken from the
                    // current culture. For example, 1234.5 becomes "1,234.50" under an English
                    // culture.
                    err = string.Format("断网销售，抽奖异常数据已保存到本地，联网后程序会自动上传，也可以在【抽奖异常处理】中手动上传。小票号:{0}，本单销售金额：{1}", flowNo, payAmt.ToString("N2"));
                }
            }
            catch (Exception exp)
            {
                // A failure here returns false, and err holds the exception message instead of any
                // lottery text.
                err = exp.Message;
                return false;
            }
            #endregion
            // flagRes starts false and nothing in the method changes it, so every call that passes
            // the table check returns false, including the offline case.
            return flagRes;
        }
    }
}
