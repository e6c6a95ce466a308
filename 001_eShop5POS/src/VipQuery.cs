/*
 * Models a VIP query reply: the envelope fields appId, code, msg, timestamp and sign, plus a list
 * of Data records, one per card account. Every value is kept as a string, so callers must parse
 * dates, status and points themselves.
 */
using System.Collections.Generic;
namespace eShop5POS
{
    public class VipQuery
    {
        /// <summary>
        /// Holds one card account record. Status, dates, sex and total points stay as raw text, so
        /// CDMSTATUS holds "1" rather than a number.
        /// </summary>
        public class Data 
        {
            public string CMCUSTID
            { get; set; }//卡账户(非号磁)
            public string CDMTYPE
            { get; set; }//卡类型(对应真实卡面上的卡类型)
            public string CTNAME
            { get; set; }//卡类型名称
            public string CDMSTATUS
            { get; set; }//卡状态(0注销,1正常,...)
            public string CDMMINDATE
            { get; set; }//启用日期
            public string CDMMAXDATE
            { get; set; }//过期日期
            public string CMNAME
            { get; set; }//姓名
            public string CMSEX
            { get; set; }//性别(1男,2:女"​",否则为保密)
            public string CMIDTYPE
            { get; set; }//证件类型


            public string CMIDNO
            { get; set; }//证件号码
            public string CMBIRTHDAY
            { get; set; }//出生日期
            public string CMMOBILE1
            { get; set; }//手机(主要用于会员身份识别)
            public string CMLXTYPE3
            { get; set; }//证件类型
            public string CMADDR
            { get; set; }//地址
            public string CMTOTJF
            { get; set; }//当前总积分
        }
        public string appId { set; get; }
        public string code { set; get; }
        public string msg { set; get; }
        public string timestamp { set; get; }
        /// <summary>
        /// Can hold several records or none, and stays null unless it is set.
        /// </summary>
        public List<Data> data { set; get; }
        public string sign { set; get; }

    }
}
