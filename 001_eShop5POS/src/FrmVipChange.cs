using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员换卡：原卡的资料、积分与余额转到新卡号
    /// </summary>
    public partial class FrmVipChange : FrmBase
    {
        private DataRow _vip;

        public FrmVipChange()
        {
            InitializeComponent();
        }

        private void FrmVipChange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtOldCard.Focused)
                    QueryVip();
                else
                    btnOk_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(null, null);
            }
        }

        private void QueryVip()
        {
            _vip = null;
            this.lbName.Text = this.lbType.Text = this.lbAmt.Text = "";
            string input = this.txtOldCard.Text.Trim();
            if (input == "")
                return;
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(input, 0, RetailGlobal.VipdctType, false, false);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                this.txtOldCard.SelectAll();
                return;
            }
            _vip = dt.Rows[0];
            if (dt.Rows.Count > 1)
            {
                using (FrmVipSelect frm = new FrmVipSelect(dt, false))
                {
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        _vip = null;
                        return;
                    }
                    DataRow[] rows = (frm.VipList() ?? dt).Select("card_id='" + frm.CardNo.Replace("'", "''") + "'");
                    _vip = rows.Length > 0 ? rows[0] : null;
                }
            }
            if (_vip == null)
                return;
            this.txtOldCard.Text = SIString.TryStr(_vip["card_id"]);
            this.lbName.Text = SIString.TryStr(_vip["vip_name"]);
            this.lbType.Text = SIString.TryStr(_vip["type_name"]);
            this.lbAmt.Text = SIString.TryStr(_vip["residual_amt"]) + " / " + SIString.TryDec(_vip["now_acc_num"]).ToString(RetailGlobal.PosSaleAmtPoint);
            this.txtNewCard.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_vip == null)
            {
                MessageBox.Show("请先输入原会员卡号！", RetailGlobal.AppTitle);
                this.txtOldCard.Focus();
                return;
            }
            string oldCard = SIString.TryStr(_vip["card_id"]);
            string newCard = this.txtNewCard.Text.Trim();
            if (newCard == "" || newCard == oldCard)
            {
                MessageBox.Show("请输入新的会员卡号！", RetailGlobal.AppTitle);
                this.txtNewCard.Focus();
                return;
            }
            int ret;
            try
            {
                ret = RetailGlobal.ServerBll.ChangeVipInfo(oldCard, newCard, RetailGlobal.CashierNo, RetailGlobal.BranchNo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            switch (ret)
            {
                case 0:
                    MessageBox.Show("换卡成功！", RetailGlobal.AppTitle);
                    this.DialogResult = DialogResult.OK;
                    break;
                case 1:
                    MessageBox.Show("原始卡号不存在！", RetailGlobal.AppTitle);
                    break;
                case 2:
                    MessageBox.Show("目标卡号不存在！", RetailGlobal.AppTitle);
                    break;
                case 3:
                    MessageBox.Show("保存失败！", RetailGlobal.AppTitle);
                    break;
                default:
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    break;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
