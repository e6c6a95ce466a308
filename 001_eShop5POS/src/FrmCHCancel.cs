using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 外卖单取消：显示订单号、联系人、电话，录入或选择取消原因，确定后 BackReason 为原因
    /// </summary>
    public partial class FrmCHCancel : FrmBase
    {
        public string BackReason { get; private set; }

        public FrmCHCancel(string sheetNo, string contact, string phone)
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
            lblSheetNo.Text = sheetNo;
            lblContact.Text = contact;
            lblPhone.Text = phone;
            cboReason.Items.AddRange(new object[] { "顾客要求取消", "商品已售完", "门店已打烊", "配送范围外", "联系不上顾客" });
        }

        private void FrmCHCancel_Load(object sender, EventArgs e)
        {
            cboReason.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string reason = cboReason.Text.Trim();
            if (string.IsNullOrEmpty(reason))
            {
                MessageBox.Show("请输入取消原因！", RetailGlobal.AppTitle);
                cboReason.Focus();
                return;
            }
            BackReason = reason;
            this.DialogResult = DialogResult.OK;
        }

        private void FrmCHCancel_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    cboReason.Focus();
                    break;
                case Keys.Enter:
                    if (!cboReason.DroppedDown)
                    {
                        btnOK_Click(null, null);
                        e.SuppressKeyPress = true;
                    }
                    break;
            }
        }
    }
}
