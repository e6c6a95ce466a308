/*
 * Holds the fields of one log record for the queue. Every member can be set from outside except
 * operDate, which is fixed when the record is constructed.
 */
namespace eShop5POS.Common
{
    using System;
    using System.Windows.Forms;

    public class LoggerModel
    {
        public string operType { get; set; }
        public DateTime operDate { get; private set; }

        public decimal money { get; set; }

        public string strMemo { get; set; }
        public string operId { get; set; }
        public string itemNo { get; set; }
        public decimal salePrice { get; set; }
        public bool isGenFlowNo { get; set; }
        public string sheetNo { get; set; }

        public LoggerModel()
        {
            // The timestamp comes from RetailGlobal.DefDateTime rather than the clock, and the
            // private setter means only this constructor ever assigns it.
            operDate = RetailGlobal.DefDateTime;
        }
    }
}
