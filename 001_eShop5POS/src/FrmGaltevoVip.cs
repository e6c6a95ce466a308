using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 绿地会员功能菜单：确定后 type 为所选功能（1 会员查询，2 积分查询，3 礼券查询，4 礼券明细，6 会员注册，9 设置）
    /// </summary>
    public partial class FrmGaltevoVip : FrmBase
    {
        public string type = "";

        public FrmGaltevoVip()
        {
            InitializeComponent();
            this.Text = RetailGlobal.AppTitle;
        }

        private void btnType_Click(object sender, EventArgs e)
        {
            type = Convert.ToString(((Control)sender).Tag);
            this.DialogResult = DialogResult.OK;
        }

        private void FrmGaltevoVip_KeyDown(object sender, KeyEventArgs e)
        {
            Button[] keys = { btn1, btn2, btn3, btn4, btn6, btn9 };
            int i = e.KeyCode - Keys.F1;
            if (i >= 0 && i < keys.Length)
            {
                btnType_Click(keys[i], null);
            }
        }
    }
}
