/*
 * Turns taps on an on-screen number pad into simulated keystrokes for the focused control by
 * passing each key label's Tag to SendKeys; digit, dot, minus and backspace keys fire on mouse
 * down, cancel and confirm on click.
 */
using System;
using System.Windows.Forms;

namespace eShop5POS.UI
{
    /// <summary>
    /// 数字副机
    /// </summary>
    public partial class SmartNumKeyBoard : UserControl
    {
        public SmartNumKeyBoard()
        {
            InitializeComponent();
        }

        private void SmartNumKeyBorder_Click(object sender, EventArgs e)
        {
            SmartLabel sender1 = sender as SmartLabel;
            // Clicks on the pad's own background arrive with a non-label sender and send nothing.
            if (sender1 != null && sender1.Tag.ToString() != "")
            {
                SendKeys.Send(sender1.Tag.ToString());
            }
        }

        private void SmartNumKeyBorder_Click(object sender, MouseEventArgs e)
        {
            SmartLabel sender1 = sender as SmartLabel;
            if (sender1 != null && sender1.Tag.ToString() != "")
            {
                SendKeys.Send(sender1.Tag.ToString());
            }
        }
    }
}
