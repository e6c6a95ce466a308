using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 顾客用的第二屏：显示合计、已付、应付、找零等
    /// </summary>
    public partial class FrmDoubleDisplay : FrmBase
    {
        public FrmDoubleDisplay()
        {
            InitializeComponent();
        }

        private void FrmDoubleDisplay_Load(object sender, EventArgs e)
        {
            Screen[] screens = Screen.AllScreens;
            Screen screen = screens.Length > 1 && screens[0].Primary ? screens[1] : screens[0];
            Bounds = screen.Bounds;
        }

        public void SetDoubleDisplay(string state, string TotalAmt, string RemainAmt, string PaedAmt, string ChgAmt, string TotalQty, string cardid)
        {
            lblState.Text = state;
            lblTotal.Text = "合计：" + TotalAmt;
            lblPaid.Text = "已付：" + PaedAmt;
            lblRemain.Text = "应付：" + RemainAmt;
            lblChange.Text = "找零：" + ChgAmt;
            lblQty.Text = "数量：" + TotalQty;
            lblCard.Text = string.IsNullOrEmpty(cardid) ? "" : "会员：" + cardid;
        }
    }
}
