/*
 * Plain data holders for payment responses, with no behavior: a generic message/status envelope
 * whose typed content carries a point-payment result, a response whose nested Data holds a return
 * code and message, and a QR-code payment response with a nested Content payload.
 */
using System.Windows.Forms;
using EVMETOR.MODEL;
using Newtonsoft.Json;

namespace eShop5POS
{
    #region  积分支付响应体
    //积分支付响应体
    public class OrderValidPointPayResponseDTO<T>
    {
        public string message { get; set; }

        public string status { get; set; }

        /// <summary>
        /// Generic so that one envelope can wrap different payloads, for example
        /// OrderValidPointPayResponseDTO&lt;OrderValidPointPayContent&gt;.
        /// </summary>
        public T content { get; set; }
    }

    public class OrderValidPointPayContent
    {
        public string id { get; set; }

        public string storeId { get; set; }

        public string outOrderId { get; set; }

        public string payToken { get; set; }

        public string orderDesc { get; set; }

        public decimal orderAmount { get; set; }

        public decimal pointPayAmount { get; set; }

        public int pointConsumed { get; set; }

        /// <summary>
        /// Nullable, so a status that is missing or null stays null instead of becoming 0, unlike
        /// the non-nullable status in PayCodeInfo.Content.
        /// </summary>
        public int? status { get; set; }

        public string sign { get; set; }

        public string cardType { get; set; }

        public string cardName { get; set; }

        //积分比例
        public decimal pointRate { get; set; }

        public decimal pointBalance { get; set; }
    }
    #endregion

    #region   利楚通支付响应体
    public class PayLDF
    {
        public string appId {get;set;}

        public string code {get;set;}

        public string msg {get;set;}

        public string timestamp {get;set;}

        public Data data {get;set;}

        /// <summary>
        /// A nested type, so it is referred to as PayLDF.Data outside this class.
        /// </summary>
        public class Data
        {
            public string O_ret {get;set;}

            public string O_retmsg {get;set;}
        }

        public string sign {get;set;}
    }
    #endregion

    #region 二维码支付
    public class PayCodeInfo
    {
        public string message { get; set; }

        public string status { get; set; }

        public Content content { get; set; }

        /// <summary>
        /// Holds the same order fields as OrderValidPointPayContent, but without the card, sign,
        /// rate and balance fields.
        /// </summary>
        public class Content
        {
            public string id { get; set; }
            public string storeId { get; set; }

            public string outOrderId { get; set; }

            public string payToken { get; set; }

            public string orderDesc { get; set; }

            public decimal orderAmount { get; set; }

            public decimal pointPayAmount { get; set; }

            public int pointConsumed { get; set; }

            public int status { get; set; }
       }
    }

    #endregion

}
