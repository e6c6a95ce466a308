using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 接待记录号手工录入：不查后台，确定后作为当前接待记录号及其零售价折扣（同 FrmRecord 断网时的确定）
    /// </summary>
    public partial class FrmRecordInput : FrmBase
    {
        public FrmRecordInput()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void FrmRecordInput_Load(object sender, EventArgs e)
        {
            txtRecordNo.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string recordNo = txtRecordNo.Text.Trim();
            if (string.IsNullOrEmpty(recordNo))
            {
                MessageBox.Show("请输入接待记录号！", RetailGlobal.AppTitle);
                txtRecordNo.Focus();
                return;
            }
            decimal discount;
            if (!decimal.TryParse(string.IsNullOrEmpty(txtSaleDiscount.Text.Trim()) ? "1" : txtSaleDiscount.Text.Trim(), out discount) || discount <= 0 || discount > 1)
            {
                MessageBox.Show("零售价折扣须大于0且不大于1！", RetailGlobal.AppTitle);
                txtSaleDiscount.Focus();
                return;
            }
            // 与 FrmRecord 相同：新记录号的折扣不能大于已选记录号的折扣
            if (discount > RetailGlobal.Guide_Sale_Discount)
            {
                MessageBox.Show("新记录号对应零售价折扣大于现已选记录号的折扣，暂不支持直接切换，现已选记录号为【" + RetailGlobal.Record_Sheet_No + "】，对应零售价折扣为【" + RetailGlobal.Guide_Sale_Discount + "】", RetailGlobal.AppTitle);
                return;
            }
            RetailGlobal.Record_Sheet_No = recordNo;
            RetailGlobal.Guide_Sale_Discount = discount;
            RetailGlobal.GuideInfo = "";
            RetailGlobal.AgencyName = "";
            RetailGlobal.RecepNo = "";
            RetailGlobal.GuideNo = "";
            MessageBox.Show("选择成功，当前接待记录号为【" + recordNo + "】", RetailGlobal.AppTitle);
            this.DialogResult = DialogResult.OK;
        }

        private void FrmRecordInput_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    txtRecordNo.Focus();
                    break;
                case Keys.F2:
                    txtSaleDiscount.Focus();
                    break;
                case Keys.Enter:
                    btnOK_Click(null, null);
                    e.SuppressKeyPress = true;
                    break;
            }
        }
    }
}
