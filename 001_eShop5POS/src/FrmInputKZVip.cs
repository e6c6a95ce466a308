using System;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;

namespace eShop5POS
{
    /// <summary>
    /// 断网时录入客至会员：按手机号在本地会员资料中查找客至会员（isKZ='1'）
    /// </summary>
    public partial class FrmInputKZVip : FrmBase
    {
        /// <summary>
        /// 选中的客至会员
        /// </summary>
        public t_rm_vip_info InVip { get; private set; }

        public FrmInputKZVip()
        {
            InitializeComponent();
        }

        private void FrmInputKZVip_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string input = this.txtInput.Text.Trim();
            if (input == "")
            {
                this.txtInput.Focus();
                return;
            }
            DataTable dt = RetailGlobal.Bll.GetListVipCard(input, 0, RetailGlobal.VipdctType, true);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                this.txtInput.SelectAll();
                return;
            }
            DataRow row = dt.Rows[0];
            if (dt.Rows.Count > 1)
            {
                using (FrmVipSelect frm = new FrmVipSelect(dt, false))
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                        return;
                    DataRow[] rows = dt.Select("card_id='" + frm.CardNo.Replace("'", "''") + "'");
                    if (rows.Length == 0)
                        return;
                    row = rows[0];
                }
            }
            InVip = ToVipInfo(row);
            this.DialogResult = DialogResult.OK;
        }

        private static t_rm_vip_info ToVipInfo(DataRow row)
        {
            t_rm_vip_info vip = new t_rm_vip_info();
            vip.card_id = SIString.TryStr(row["card_id"]).Trim();
            vip.card_flowno = SIString.TryStr(row["card_no"]).Trim();
            vip.card_type = SIString.TryStr(row["card_type"]).Trim();
            vip.type_name = SIString.TryStr(row["type_name"]);
            vip.sale_way = SIString.TryStr(row["sale_way"]);
            vip.price_type = SIString.TryStr(row["price_type"]);
            vip.discount = SIString.TryDec(row["discount"]);
            vip.acc_num = SIString.TryDec(row["acc_num"]);
            vip.dec_num = SIString.TryDec(row["dec_num"]);
            vip.now_acc_num = SIString.TryDec(row["now_acc_num"]);
            vip.vip_name = SIString.TryStr(row["vip_name"]);
            vip.mobile = SIString.TryStr(row["mobile"]);
            vip.card_status = SIString.TryStr(row["card_status"]) == "" ? '0' : SIString.TryStr(row["card_status"])[0];
            vip.use_num = SIString.TryInt(row["use_num"]);
            vip.isKZ = SIString.TryStr(row["isKZ"]).Trim();
            DateTime? birthday = SIString.TryDateTime(SIString.TryStr(row["birthday"]));
            if (birthday.HasValue)
                vip.birthday = birthday.Value;
            return vip;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
