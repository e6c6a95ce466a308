/*
 * Opens a modal detail dialog for one of four value-added services, chosen by clicking a service
 * button or pressing F1 to F4.
 */
using System;
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmVASQuery : FrmBase
    {
        public FrmVASQuery()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared handler for all four service buttons; each button's designer-set Tag ("sac",
        /// "sec", "spc", "swc") names the service to show.
        /// </summary>
        private void btnWay_Click(object sender, EventArgs e)
        {
            ButtonForPos btn = sender as ButtonForPos;
            if (btn == null)
            {
                return;
            }
            string key = SIString.TryStr(btn.Tag).Trim();
            // A button with a blank or missing Tag opens nothing.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            FrmVASQueryDetail frm = new FrmVASQueryDetail(key);
            DialogResult dr = frm.ShowDialog();
        }

        /// <summary>
        /// KeyPreview lets these keys arrive whatever has focus; each calls the click handler with
        /// a null EventArgs, which it never reads.
        /// </summary>
        private void FrmVASQuery_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    btnWay_Click(btnSAC, null);
                    break;
                case Keys.F2:
                    btnWay_Click(btnSEC, null);
                    break;
                case Keys.F3:
                    btnWay_Click(btnSPC, null);
                    break;
                case Keys.F4:
                    btnWay_Click(btnSWC, null);
                    break;
                default:
                    break;
            }
        }
    }
}
