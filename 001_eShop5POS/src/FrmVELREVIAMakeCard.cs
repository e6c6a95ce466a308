using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 好友邦会员发卡：录入（或读取）卡号和会员资料，选会员类型后送后台建会员（SendVipInfo 如 FrmMakeVipCard 所读：0 成功，1 卡号已存在，6 会员类型为空）
    /// </summary>
    public partial class FrmVELREVIAMakeCard : FrmBase
    {
        public FrmVELREVIAMakeCard()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmVELREVIAMakeCard_Load(object sender, EventArgs e)
        {
            cboSex.Items.AddRange(new object[] { "男", "女" });
            cboSex.SelectedIndex = 0;
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetVipTypeInfo("");
                if (dt != null)
                {
                    cboType.DisplayMember = "type_name";
                    cboType.ValueMember = "type_id";
                    cboType.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            txtCardNo.Focus();
        }

        private void btnReadCard_Click(object sender, EventArgs e)
        {
            string card = FrmVELREVIAVipQuery.ReadCard();
            if (card != "")
            {
                txtCardNo.Text = card;
                txtName.Focus();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string cardNo = txtCardNo.Text.Trim();
            if (cardNo == "")
            {
                MessageBox.Show("请输入会员卡号！", RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return;
            }
            if (cboType.SelectedValue == null)
            {
                MessageBox.Show("请选择会员类型！", RetailGlobal.AppTitle);
                return;
            }
            if (txtName.Text.Trim() == "" || !GalteVoGiftCertHelper.IsMobilePhone(txtMobile.Text.Trim()))
            {
                MessageBox.Show("请输入会员姓名和11位手机号码！", RetailGlobal.AppTitle);
                txtName.Focus();
                return;
            }
            WebServicePosInfo.t_rm_vip_info vip = new WebServicePosInfo.t_rm_vip_info();
            vip.card_id = cardNo;
            vip.card_no = cardNo;
            vip.card_type = cboType.SelectedValue.ToString();
            vip.card_status = '0';
            vip.vip_name = txtName.Text.Trim();
            vip.vip_sex = cboSex.Text;
            vip.mobile = txtMobile.Text.Trim();
            vip.vip_add = txtAddr.Text.Trim();
            if (dtpBirthday.Checked)
            {
                vip.birthday = dtpBirthday.Value.Date;
            }
            vip.vip_start_date = DateTime.Now;
            vip.vip_end_date = DateTime.Now.AddYears(2);
            vip.branch_no = RetailGlobal.BranchNo;
            vip.oper_id = RetailGlobal.CashierNo;
            vip.sale_id = RetailGlobal.SaleMan;
            int ret;
            try
            {
                ret = RetailGlobal.ServerBll.SendVipInfo(vip);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            if (ret == 0)
            {
                MessageBox.Show("发卡成功，会员卡号：" + cardNo, RetailGlobal.AppTitle);
                this.DialogResult = DialogResult.OK;
            }
            else if (ret == 1)
            {
                MessageBox.Show("卡号[" + cardNo + "]已存在！", RetailGlobal.AppTitle);
            }
            else if (ret == 6)
            {
                MessageBox.Show("会员类型不存在！", RetailGlobal.AppTitle);
            }
            else
            {
                MessageBox.Show("发卡失败！", RetailGlobal.AppTitle);
            }
        }

        private void FrmVELREVIAMakeCard_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtCardNo.Focus(); break;
                case Keys.F2: txtName.Focus(); break;
                case Keys.F3: txtMobile.Focus(); break;
                case Keys.F4: txtAddr.Focus(); break;
                case Keys.F5: btnReadCard_Click(null, null); break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
