/*
 * A touch keypad of fifteen labels, each holding a key string in its Tag; one shared click handler
 * sends that string as keystrokes to the focused control. Braced tags such as {BACKSPACE}, {ESC}
 * and {ENTER} are SendKeys codes, so digits and command keys share the same path.
 */
using System;
using System.ComponentModel;


using System.Windows.Forms;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS.UI
{
    public partial class SmartNumKeyBoardT : System.Windows.Forms.UserControl
    {
        private IContainer components = null;
        SmartLabel smartButton1;
        SmartLabel smartButton2;
        SmartLabel smartButton3;
        SmartLabel smartButton4;
        SmartLabel smartButton5;
        SmartLabel smartButton6;
        SmartLabel smartButton7;
        SmartLabel smartButton8;
        SmartLabel smartButton9;
        SmartLabel smartButton10;
        SmartLabel smartButton11;
        SmartLabel smartButton12;
        SmartLabel smartButton13;
        SmartLabel smartButton14;
        SmartLabel smartButton15;

        public SmartNumKeyBoardT()
        {
            InitializeComponent();
        }

        #region 点击细节处理
        private void SmartNumKeyBorder_Click(object sender, EventArgs e)
        {
            SmartLabel s = sender as SmartLabel;
            // The keypad itself also routes its Click here, but then the sender is not a
            // SmartLabel, so the cast yields null and nothing is sent.
            if (s != null)
            {
                if (s.Tag.ToString() != "")
                {
                    SendKeys.Send(s.Tag.ToString());
                }
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
