using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 系统设置菜单(收银界面F12)：POS设置、电子秤设置、畅销商品设置
    /// </summary>
    public partial class FrmSysSetup : FrmBase
    {
        public FrmSysSetup()
        {
            InitializeComponent();
        }

        private void btnPosSet_Click(object sender, EventArgs e)
        {
            OpenSetup(new FrmSetupEx(Convert.ToInt32(PosSetType.POSSetType)));
        }

        private void btnBaSet_Click(object sender, EventArgs e)
        {
            OpenSetup(new FrmSetupEx(Convert.ToInt32(PosSetType.BaSetType)));
        }

        private void btnPopular_Click(object sender, EventArgs e)
        {
            OpenSetup(new FrmSetupPopularGoods());
        }

        private static void OpenSetup(Form frm)
        {
            using (frm)
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    Gfunc.InitSysVar(InitParamType.LocalParam, true);
                }
            }
        }

        private void FrmSysSetup_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.D1:
                case Keys.NumPad1:
                    btnPosSet_Click(null, null);
                    break;
                case Keys.D2:
                case Keys.NumPad2:
                    btnBaSet_Click(null, null);
                    break;
                case Keys.D3:
                case Keys.NumPad3:
                    btnPopular_Click(null, null);
                    break;
            }
        }
    }
}
