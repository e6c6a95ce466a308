using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 数字输入：无参为输入数量(Num)，FrmNum(标题, true)为输入卡号(Card)
    /// </summary>
    public partial class FrmNum : FrmBase
    {
        private readonly bool _isCard;
        private decimal _num;
        private string _card = string.Empty;

        public FrmNum()
        {
            InitializeComponent();
        }

        public FrmNum(string title, bool isCard)
        {
            InitializeComponent();
            _isCard = isCard;
            lbTitle.Text = title;
            lbText.Text = isCard ? "卡号：" : "数量：";
        }

        public decimal Num
        {
            get { return _num; }
        }

        public string Card
        {
            get { return _card; }
        }

        private void FrmNum_Shown(object sender, EventArgs e)
        {
            txtInput.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string text = txtInput.Text.Trim();
            if (_isCard)
            {
                _card = text;
            }
            else if (!decimal.TryParse(text, out _num))
            {
                MessageBox.Show("请输入正确的数量！", RetailGlobal.AppTitle);
                txtInput.SelectAll();
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
