/*
 * A Button subclass that starts flat, with no border and no margin.
 */
using System.Windows.Forms;
namespace EVMETOR.ESHOP5.Kezhi.Controls
{
    public class UCKezhiButton : Button
    {
        public UCKezhiButton()
        {
            this.InitializeComponent();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.FlatAppearance.BorderSize = 0;
            this.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.ResumeLayout(false);
        }
    }
}
