using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 好友邦会员换卡：原卡的会员资料、积分和储值转到新卡（后台 ChangeCard）
    /// </summary>
    public partial class FrmVELREVIAVipChange : FrmBase
    {
        public FrmVELREVIAVipChange()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmVELREVIAVipChange_Load(object sender, EventArgs e)
        {
            txtOldCard.Focus();
        }

        private void btnReadOld_Click(object sender, EventArgs e)
        {
            string card = FrmVELREVIAVipQuery.ReadCard();
            if (card != "")
            {
                txtOldCard.Text = card;
            }
        }

        private void btnReadNew_Click(object sender, EventArgs e)
        {
            string card = FrmVELREVIAVipQuery.ReadCard();
            if (card != "")
            {
                txtNewCard.Text = card;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string oldCard = txtOldCard.Text.Trim();
            string newCard = txtNewCard.Text.Trim();
            if (oldCard == "" || newCard == "")
            {
                MessageBox.Show("请输入原卡号和新卡号！", RetailGlobal.AppTitle);
                return;
            }
            if (oldCard == newCard)
            {
                MessageBox.Show("新卡号不能与原卡号相同！", RetailGlobal.AppTitle);
                return;
            }
            if (MessageBox.Show("确定将会员卡[" + oldCard + "]换为[" + newCard + "]？", RetailGlobal.AppTitle, MessageBoxButtons.OKCancel) != DialogResult.OK)
            {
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
                    MessageBox.Show("原卡号不存在！", RetailGlobal.AppTitle);
                    break;
                case 2:
                    MessageBox.Show("新卡号不存在！", RetailGlobal.AppTitle);
                    break;
                case 3:
                    MessageBox.Show("换卡保存失败！", RetailGlobal.AppTitle);
                    break;
                default:
                    MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                    break;
            }
        }

        private void FrmVELREVIAVipChange_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtOldCard.Focus(); break;
                case Keys.F2: txtNewCard.Focus(); break;
                case Keys.F3: btnReadOld_Click(null, null); break;
                case Keys.F4: btnReadNew_Click(null, null); break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
