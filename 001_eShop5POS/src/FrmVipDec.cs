using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 会员冲减积分：查出会员后扣减积分（FrmVipReward 以同一窗体奖励积分）
    /// </summary>
    public partial class FrmVipDec : FrmBase
    {
        private readonly bool _isReward;
        private DataRow _vip;

        public FrmVipDec() : this(false)
        {
        }

        /// <param name="cardId">调用方已录入的会员卡号，载入后直接查询</param>
        public FrmVipDec(string cardId) : this(false)
        {
            this.txtCardNo.Text = cardId;
        }

        protected FrmVipDec(bool isReward)
        {
            InitializeComponent();
            _isReward = isReward;
            if (isReward)
            {
                this.Text = this.lblTitle.Text = "会员积分奖励";
                this.lblNumCap.Text = "奖励积分：";
            }
        }

        private void FrmVipDec_Load(object sender, EventArgs e)
        {
            if (this.txtCardNo.Text.Trim() != "")
                QueryVip();
            else
                this.txtCardNo.Focus();
        }

        private void FrmVipDec_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (this.txtCardNo.Focused)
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
            this.lbName.Text = this.lbType.Text = this.lbScore.Text = "";
            string input = this.txtCardNo.Text.Trim();
            if (input == "")
                return;
            DataTable dt = RetailGlobal.ServerBll.GetListVipCard(input, 0, RetailGlobal.VipdctType, false, false);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show(Language.GetString("#0353"), RetailGlobal.AppTitle);
                this.txtCardNo.SelectAll();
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
            this.txtCardNo.Text = SIString.TryStr(_vip["card_no"]);
            this.lbName.Text = SIString.TryStr(_vip["vip_name"]);
            this.lbType.Text = SIString.TryStr(_vip["type_name"]);
            this.lbScore.Text = SIString.TryDec(_vip["now_acc_num"]).ToString(RetailGlobal.PosSaleAmtPoint);
            this.txtNum.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (_vip == null)
            {
                MessageBox.Show("请先输入会员卡号！", RetailGlobal.AppTitle);
                this.txtCardNo.Focus();
                return;
            }
            decimal num = SIString.TryDec(this.txtNum.Text.Trim());
            decimal nowAcc = SIString.TryDec(_vip["now_acc_num"]);
            if (num <= 0)
            {
                MessageBox.Show("积分必须大于0！", RetailGlobal.AppTitle);
                this.txtNum.Focus();
                return;
            }
            if (!_isReward && num > nowAcc)
            {
                MessageBox.Show("冲减积分不能大于会员当前积分！", RetailGlobal.AppTitle);
                this.txtNum.Focus();
                return;
            }
            bool ok;
            try
            {
                ok = RetailGlobal.ServerBll.UpdateVipInfo(SIString.TryStr(_vip["card_id"]), SIString.TryStr(_vip["card_no"]), SIString.TryStr(_vip["card_type"]),
                    nowAcc, _isReward ? -num : num, RetailGlobal.BranchNo, RetailGlobal.CashierNo, this.txtMemo.Text.Trim(), Gfunc.GetFlowNo());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (!ok)
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            MessageBox.Show(this.lblTitle.Text + "成功！", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
