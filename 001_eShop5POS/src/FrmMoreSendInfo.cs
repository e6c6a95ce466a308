using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 充值优惠明细：列出本次充值可得的赠送计次、赠送期券及其有效期，以及赠送的券包（DtGetSaveBag）
    /// </summary>
    public partial class FrmMoreSendInfo : FrmBase
    {
        private DataTable _dtSend;

        public DataTable DtGetSaveBag { get; set; }

        public FrmMoreSendInfo(DataTable dtSend)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            _dtSend = dtSend;
        }

        private static string[] Items(object list)
        {
            string s = Convert.ToString(list);
            return s.Length == 0 ? new string[0] : s.Split('|');
        }

        private void FrmMoreSendInfo_Load(object sender, EventArgs e)
        {
            if (_dtSend != null && _dtSend.Rows.Count > 0)
            {
                DataRow row = _dtSend.Rows[0];
                foreach (string no in Items(row["sends_list"]))
                {
                    lbxInfo.Items.Add("赠送计次：" + no);
                }
                string[] gifts = Items(row["sendg_list"]);
                foreach (string no in gifts)
                {
                    lbxInfo.Items.Add("赠送期券：" + no);
                }
                if (gifts.Length > 0)
                {
                    // 时间类型 0 为方案的固定起止日期，否则自当天起若干天
                    lbxInfo.Items.Add(row["sendg_timetype"].ToString() == "0"
                        ? "期券有效期：" + row["sendg_startdate"] + " 至 " + row["sendg_enddate"]
                        : "期券有效期：自今日起 " + row["sendg_daynum"] + " 天");
                }
            }
            if (DtGetSaveBag != null)
            {
                foreach (DataRow row in DtGetSaveBag.Rows)
                {
                    lbxInfo.Items.Add(string.Format("赠送券包：{0}，每期{1}张，共{2}期", row["send_certbag_name"], row["send_certbag_perqty"], row["send_certbag_cnt"]));
                }
            }
            if (lbxInfo.Items.Count == 0)
            {
                lbxInfo.Items.Add("没有相关优惠信息！");
            }
        }
    }
}
