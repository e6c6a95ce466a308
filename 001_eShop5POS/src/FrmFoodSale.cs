using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 餐饮点单：输入牌号、就餐方式和备注
    /// </summary>
    public partial class FrmFoodSale : FrmBase
    {
        private string _foodCardNo = string.Empty;
        private string _foodStyle = string.Empty;
        private string _foodMark = string.Empty;

        public FrmFoodSale()
        {
            InitializeComponent();
            cbStyle.SelectedIndex = 0;
        }

        public string FoodCardNo
        {
            get { return _foodCardNo; }
        }

        public string FoodStyle
        {
            get { return _foodStyle; }
        }

        public string FoodMark
        {
            get { return _foodMark; }
        }

        private void FrmFoodSale_Shown(object sender, EventArgs e)
        {
            txtCardNo.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (txtCardNo.Text.Trim() == "")
            {
                MessageBox.Show("请输入牌号！", RetailGlobal.AppTitle);
                txtCardNo.Focus();
                return;
            }
            _foodCardNo = txtCardNo.Text.Trim();
            _foodStyle = cbStyle.Text;
            _foodMark = txtMark.Text.Trim();
            DialogResult = DialogResult.OK;
        }
    }
}
