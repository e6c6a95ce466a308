/*
 * Shows a borderless slideshow of ten built-in notice images that the user pages through with
 * buttons, F2/F3 or the arrow keys, and records on close whether it should be shown again.
 * FrmNoticeShowEx is a maximized form that starts fully transparent and opens the notice modally
 * from its own Load. It hands itself over through the overlay field, and the notice raises its
 * opacity once it is on screen, which darkens the screen behind it. The overlay closes itself when
 * the notice closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmNoticeShow : Form
    {
        public FrmNoticeShow()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;

            // The image list is fixed here, and allCount is cached from it, so paging bounds never
            // change after construction.
            lstPicUrl = new List<Image>() { Properties.Resources.notice_pic_1, Properties.Resources.notice_pic_2, Properties.Resources.notice_pic_3, Properties.Resources.notice_pic_4, Properties.Resources.notice_pic_5, Properties.Resources.notice_pic_6, Properties.Resources.notice_pic_7, Properties.Resources.notice_pic_8, Properties.Resources.notice_pic_9, Properties.Resources.notice_pic_10 };
            allCount =  lstPicUrl.Count;
        }

        private List<Image> lstPicUrl;
        private int allCount; //全部图片数
        private int curCount; //现在的图片
        /// <summary>
        /// Set by FrmNoticeShowEx before ShowDialog, so it is already assigned when Shown fires; it
        /// stays null if the notice is opened on its own.
        /// </summary>
        public FrmNoticeShowEx overlay;


        /// <summary>
        /// Returns a 4:3 size that fits inside p1 wide by p2 high. For 1280x1024 the ratio 0.8
        /// exceeds 0.75, so the height becomes 960. For 1366x600 the ratio is below 0.75, so the
        /// width becomes 800.
        /// </summary>
        private Size GetSize(int p1, int p2)
        {
            decimal ratio = p2 / (decimal)p1;
            decimal ratio4To3 = 0.75M;//gao/kuan
            if (ratio > ratio4To3)
            {
                p2 = (int)(p1 * 0.75);
            }
            else
            {
                p1 = (int)(p2 * (4M / 3M));
            }
            return new Size(p1, p2);
        }


        private void smartLabel3_Click(object sender, EventArgs e)
        {
            string CurVersion= eShop5POS.Gfunc.GetVersion();
            // Stored as "1/<version>" or "0/<version>", so the choice is tied to the running
            // version.
            string IsNeverShow = ckIsNeverShow.Checked ? "1"+"/"+ CurVersion : "0" + "/" + CurVersion;
            Gfunc.SetLocalSysParam("pos", "NoticeIsNeverShow", IsNeverShow, RetailGlobal.InitFile);

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnPageDown_Click(object sender, EventArgs e)
        {
            PictruePageTurning("down");
        }

        private void btnPageUp_Click(object sender, EventArgs e)
        {
            PictruePageTurning("up");
        }

        /// <summary>
        /// 翻页
        /// </summary>
        /// <param name="act"></param>
        private void PictruePageTurning(string act)
        {
            try
            {
                // curCount stays within 0 to allCount-1: paging past either end changes nothing.
                // Any other act value only refreshes the label.
                if (act == "up")
                {
                    if (curCount != 0)
                    {
                        picNotice.Image = lstPicUrl[curCount - 1];
                        curCount--;
                    }
                }
                else if (act == "down")
                {
                    if (curCount != allCount - 1)
                    {
                        picNotice.Image = lstPicUrl[curCount + 1];
                        curCount++;
                    }
                }
                // The label shows a 1-based page, so index 9 of 10 reads "10/10".
                lblPageCount.Text = (curCount + 1) + "/" + allCount;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void FrmNoticeShow_Load(object sender, EventArgs e)
        {
            // curCount starts at 0, so the form opens on the first image with "1/10".
            picNotice.Image = lstPicUrl[curCount];
            lblPageCount.Text = (curCount + 1) + "/" + allCount;
        }

        private void FrmNoticeShow_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    ckIsNeverShow.Checked = !ckIsNeverShow.Checked;
                    break;
                case Keys.F2:
                    PictruePageTurning("up");
                    break;
                case Keys.F3:
                    PictruePageTurning("down");
                    break;
                case Keys.Escape:
                    // The click handler ignores its arguments, so passing nulls closes the form
                    // exactly as the button does.
                    smartLabel3_Click(null, null);
                    break;
            }
        }

        /// <summary>
        /// Arrow keys are caught here because the form's default dialog-key handling would
        /// otherwise consume them before KeyDown.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Left)
            {
                PictruePageTurning("up");
                // Returning false skips the base handling, so the arrow key does not also move
                // focus between controls.
                return false;
            }
            if (keyData == Keys.Right)
            {
                PictruePageTurning("down");
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        private void FrmNoticeShow_Shown(object sender, EventArgs e)
        {
            if (overlay!=null)
            {
                // The overlay becomes visible only now, so the dark backdrop appears together with
                // the notice.
                overlay.setOpacity();
            }

            Rectangle rr= System.Windows.Forms.Screen.PrimaryScreen.WorkingArea;
            // The form keeps its designed 1024x768 layout when the screen is large enough; only
            // smaller screens fall through to the resize below.
            if (rr.Width >= 1024)
            {
                Rectangle r = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
                if (r.Height >= 768) return;
            }

            this.Size = GetSize(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.Bounds.Height);
            // The bottom 50 pixels are kept free for the paging controls.
            picNotice.Size = new Size(this.Width,this.Height-50);
            // The page label is centred, and the two paging buttons are placed 20 pixels to either
            // side of it at its vertical middle.
            lblPageCount.Left = this.Width/2 - lblPageCount.Width/2;
            btnPageUp.Left = lblPageCount.Left - btnPageUp.Width-20;
            btnPageUp.Top = lblPageCount.Top+lblPageCount.Height/2 - btnPageUp.Height/2;
            btnPageDown.Left = lblPageCount.Right+20;
            btnPageDown.Top = btnPageUp.Top;

        }
    }

    public partial class FrmNoticeShowEx : Form
    {
        public FrmNoticeShowEx()
        {
            InitializeComponent();
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            // Starting at zero opacity keeps the maximized overlay invisible until the notice
            // calls setOpacity.
            this.Opacity = 0;
        }

       public void setOpacity()
       {
           this.Opacity = 0.7;
       }

        private void FrmNoticeShowEx_Load(object sender, EventArgs e)
        {
            // This form's Load queues the notice to be shown modally once this form is on screen,
            // and closes itself once the notice closes, so the overlay lives exactly as long as the notice.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                using (FrmNoticeShow frm = new FrmNoticeShow())
                {
                    frm.overlay = this;
                    frm.ShowDialog();
                }

                this.DialogResult = DialogResult.OK;
                this.Close();
            }));
        }

    }

}
