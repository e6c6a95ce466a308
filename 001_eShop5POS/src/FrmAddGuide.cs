using System;
using System.Data;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 新增导游：类别取后台导游类别，常驻旅行社和付款方式经选择窗体以 "[编码]名称" 填入，保存时只送编码；
    /// 电话不能与已有导游重复，保存后再登记导游的常驻旅行社
    /// </summary>
    public partial class FrmAddGuide : FrmBase
    {
        public FrmAddGuide()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmAddGuide_Load(object sender, EventArgs e)
        {
            cboSex.Items.AddRange(new object[] { "男", "女" });
            cboSex.SelectedIndex = 0;
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetGuideClsList("", RetailGlobal.CashierNo);
                if (dt != null)
                {
                    cboGuideCls.DisplayMember = "guide_cls_name";
                    cboGuideCls.ValueMember = "guide_cls_no";
                    cboGuideCls.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
            txtGuideName.Focus();
        }

        private static string CodeOf(string text)
        {
            text = text.Trim();
            return text.StartsWith("[") && text.Contains("]") ? text.Substring(1, text.IndexOf(']') - 1).Trim() : "";
        }

        private void btnAgency_Click(object sender, EventArgs e)
        {
            FrmAgencyQuery frm = new FrmAgencyQuery();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                txtAgency.Text = frm.agencyStr;
            }
        }

        private void btnPayway_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = RetailGlobal.ServerBll.GetPayWay("");
                if (dt == null || dt.Rows.Count == 0)
                {
                    MessageBox.Show("没有付款方式信息!", RetailGlobal.AppTitle);
                }
                else if (dt.Rows.Count == 1)
                {
                    txtPayway.Text = "[" + dt.Rows[0]["pay_way"] + "]" + dt.Rows[0]["pay_name"];
                }
                else
                {
                    FrmPaymentInfo frm = new FrmPaymentInfo();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        txtPayway.Text = frm.pay_way;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtGuideName.Text.Trim();
            string phone = txtPhone.Text.Trim();
            if (string.IsNullOrEmpty(name))
            {
                MessageBox.Show("请输入导游名称!", RetailGlobal.AppTitle);
                txtGuideName.Focus();
                return;
            }
            if (cboGuideCls.SelectedValue == null)
            {
                MessageBox.Show("请选择导游类别!", RetailGlobal.AppTitle);
                cboGuideCls.Focus();
                return;
            }
            if (string.IsNullOrEmpty(phone))
            {
                MessageBox.Show("请输入电话!", RetailGlobal.AppTitle);
                txtPhone.Focus();
                return;
            }
            decimal discount;
            if (!decimal.TryParse(txtSaleDiscount.Text.Trim(), out discount) || discount <= 0 || discount > 1)
            {
                MessageBox.Show("零售价折扣须大于0且不大于1!", RetailGlobal.AppTitle);
                txtSaleDiscount.Focus();
                return;
            }
            try
            {
                if (RetailGlobal.ServerBll.IsGuidePhoneRepeat(phone))
                {
                    MessageBox.Show("该电话已有导游登记，请重新输入!", RetailGlobal.AppTitle);
                    txtPhone.Focus();
                    return;
                }
                if (RetailGlobal.ServerBll.IsGuideNameRepeat(name)
                    && MessageBox.Show("已有同名导游，是否继续新增？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
                string guideNo = "";
                if (!RetailGlobal.ServerBll.InsertGuide(ref guideNo, name, cboGuideCls.SelectedValue.ToString(), cboSex.Text, RetailGlobal.BranchNo,
                    phone, txtMemo.Text.Trim(), RetailGlobal.CashierNo, txtBankName.Text.Trim(), txtBankAddr.Text.Trim(), txtBankCard.Text.Trim(),
                    discount, CodeOf(txtPayway.Text)))
                {
                    MessageBox.Show("新增失败!", RetailGlobal.AppTitle);
                    return;
                }
                string agencyNo = CodeOf(txtAgency.Text);
                if (agencyNo != "" && !RetailGlobal.ServerBll.InsertGuideAgency(guideNo, agencyNo, "1"))
                {
                    MessageBox.Show("导游[" + guideNo + "]已新增，但常驻旅行社登记失败!", RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show("新增成功，导游编码为[" + guideNo + "]!", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void FrmAddGuide_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1: txtGuideName.Focus(); break;
                case Keys.F2: cboGuideCls.Focus(); break;
                case Keys.F3: txtPhone.Focus(); break;
                case Keys.F4: btnAgency_Click(null, null); break;
                case Keys.F5: txtSaleDiscount.Focus(); break;
                case Keys.F6: btnPayway_Click(null, null); break;
                case Keys.F7: txtBankName.Focus(); break;
                case Keys.F8: txtBankAddr.Focus(); break;
                case Keys.F9: txtBankCard.Focus(); break;
                case Keys.F10: txtMemo.Focus(); break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
