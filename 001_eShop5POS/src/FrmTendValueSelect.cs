using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 项目储值操作选择：0 储值消费，1 储值充值，2 储值退货
    /// </summary>
    public partial class FrmTendValueSelect : FrmBase
    {
        /// <summary>
        /// 所选操作：0 消费，1 充值，2 退货
        /// </summary>
        public int SelectRestult { get; private set; } = -1;

        public FrmTendValueSelect()
        {
            InitializeComponent();
        }

        private void Choose(int result)
        {
            this.SelectRestult = result;
            this.DialogResult = DialogResult.OK;
        }

        private void FrmTendValueSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    Choose(0);
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    Choose(1);
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    Choose(2);
                    break;
                case Keys.Escape:
                    this.DialogResult = DialogResult.Cancel;
                    break;
            }
        }

        private void btnConsume_Click(object sender, EventArgs e)
        {
            Choose(0);
        }

        private void btnRecharge_Click(object sender, EventArgs e)
        {
            Choose(1);
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            Choose(2);
        }
    }
}
