using eShop5POS.Properties;
using PubWShopFunc;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public partial class FrmMain
    {
        private void InitControls()
        {

            int x = 90;
            int y = 68;
            Rectangle rect = System.Windows.Forms.Screen.PrimaryScreen.Bounds;
            if (rect.Width > 1440 && rect.Width <= 1920)
            {
                float t = ((System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 1440f) / 1440);
                x += (int)(x * t);
                y += (int)(y * t);
                if (x > 112)
                {
                    x = 112;
                }
                if (y > 78)
                {
                    y = 78;
                }
                _myNewButtonSize = new Size(x, y);
            }

            lblStatus.Width = 27;
            lblStatus.Left = Width - lblStatus.Width - 16;

            lbTime.Width = 118;
            lbTime.Left = lblStatus.Left - lbTime.Width - 10;

            lblBranchName.Top = 8;
            lbPosTip.Left = ConvertToLeft(120);
            lbPosId.Left = lbPosTip.Left + 50;
            lbCashierTips.Left = ConvertToLeft(230);
            lbCashier.Left = lbCashierTips.Left + 50;
            lbRecepNoTip.Left = ConvertToLeft(380);
            lbRecepNo.Left = lbRecepNoTip.Right + 2;
            lbRecepNo.Top = lbRecepNoTip.Top;
            lbSplit1.Left = ConvertToLeft(120);
            lbSplit2.Left = ConvertToLeft(547);
            lbSplit3.Left = ConvertToLeft(835);

            picNotice.Left = picLogo.Left - picNotice.Width - 40;
            picNotice.Top = plTop.Height / 2 - 10;
            picWxOrder.Left = picNotice.Left - picWxOrder.Width - 40;
            picWxOrder.Top = plTop.Height / 2 - 10;
            lbWddTopNum.Left = picWxOrder.Left + picWxOrder.Width - 1;
            lbWddTopNum.Top = picWxOrder.Top - 5;
            picGZOrder.Left = picWxOrder.Left - picGZOrder.Width - 40;
            picGZOrder.Top = plTop.Height / 2 - 10;
            lbVipNameTips.Left = 18;
            lbVipName.Left = 76;
            lbVipName.Width = 184;
            lblRemainNum.Left = lbVipName.Left;
            lbVipRetAmt.Left = lblRemainNum.Left + lblRemainNum.Width + 10;
            lbSaleManTips.Left = 270;
            lbSaleMan.Left = lbSaleManTips.Left + 56;
            lbFoodCardTips.Left = 270;
            lbLastSheet.Left = 18;
            lbLastSheetText.Left = 76;
            lbLastAmtText.Left = 231;
            lbLastAmtText.TextAlign = ContentAlignment.MiddleRight;
            lbLastAmtFlag.Left = lbLastAmtText.Left + lbLastAmtText.Width + 1;
            lbLastChgText.Left = 335;
            lbLastChgFlag.Left = lbLastChgText.Left + lbLastChgText.Width + 1;
            btnSaleUp.Height = 52;
            btnSaleUp.Width = 80;
            btnSaleUp.Left = 5;

            btnSaleDown.Height = 52;
            btnSaleDown.Width = 80;
            btnSaleDown.Left = 90;
            lbQtyTip.Left = 175;
            lbBalQnty.Left = 175;
            lbDiscount.Left = 260;
            lbDiscountText.Left = 260;
            lbAmtTip.Left = 350;
            pl_lbTotalAmt.Left = 350;
            lblcxmgess.Width = (int)(290f * _selfRight) + 2;
            btnFastTot.Width = (int)(220f * _selfRight);
            int r = _bColor.R;
            int g = _bColor.G;
            int b = _bColor.B;
            if (r - 50 > 0)
            {
                r = r - 50;
            }
            if (g - 50 > 0)
            {
                g = g - 50;
            }
            if (b - 50 > 0)
            {
                b = b - 50;
            }
            btnFastTot.BaseColor = Color.FromArgb(233, 54, 54);

            List<int> rgb = RgbToHsv(btnFastTot.BaseColor.R, btnFastTot.BaseColor.G, btnFastTot.BaseColor.B);
            float h = rgb[0]; //色调
            float s = rgb[1]; //饱和度
            float v = rgb[2]; //亮度
            btnFastTot.ForeColor = Color.White;
            plMiddleLeft.Width = 500;
            GvSaleFlow.Height = (GvSaleFlow.Height / _rowSize.Height) * _rowSize.Height;
            panelEx2.Width = tblSale.Width;
            lblWeight.Left = 5;
            float x1 = panelEx2.Width - lblWeight.Width + lblWeight.Left;
            lblMoney.Left = (int)(x1 - lblMoney.Width) / 2;

            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 1024 && !plNotouch.Visible)   //屏幕宽度<=1024
            {
                int y1 = plSaleTitle.Height + 2;
                tblClsAndItem.RowStyles.Clear();
                tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, y1));
                tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, y1));
                tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
                tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));

                float x2 = 44 + (int)(0.116071425f * (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - 800));   //屏幕宽度 800*480时44  1024*768时70
                if (x2 > 70)
                {
                    x2 = 70;
                }

                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 800) //屏幕宽度 800*480
                {
                    x2 = 60;
                }

                tblClsAndItem.ColumnStyles.Clear();
                tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, x2));
                tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0));
                tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0));
                tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, x2));

                this.lblcxmgess.Visible = true;
                this.lblcxmgess.Width = (this.tblMiddleRight.Width / 2) - 10;
                this.btnFastTot.Width = (this.tblMiddleRight.Width / 2) - 10;

                this.lbTime.Left = lblStatus.Left - lbTime.Width - 10;
                this.lblStatus.Left = this.lbTime.Right + 6;
                this.lbPosTip.Left = this.lblBranchName.Right + 24;
                this.lbPosId.Left = lbPosTip.Right;
                this.lbCashierTips.Left = lbPosId.Right + 24;
                this.lbCashier.Left = lbCashierTips.Right;
                btnSaleUp.MyUpText = "<<上一页";
                btnSaleDown.MyUpText = "下一页>>";
                plItem.Visible = true;

                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 800) //屏幕宽度 800*480
                {
                    btnSaleUp.Size = new Size(50, 52);
                    btnSaleUp.MyUpText = "<<　　1";

                    btnSaleDown.Size = new Size(50, 52);
                    btnSaleDown.MyUpText = ">>     　1";
                    btnSaleDown.Left = btnSaleUp.Right + 4;
                    lbQtyTip.Left = btnSaleDown.Right + 6;
                    lbBalQnty.Left = lbQtyTip.Left;
                    lbBalQnty.Font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.World);

                    lbDiscount.Left = lbQtyTip.Right + 36;
                    lbDiscountText.Left = lbDiscount.Left;
                    lbDiscountText.Font = new Font("Arial", 14, FontStyle.Bold, GraphicsUnit.World);
                    lbAmtTip.Left = lbDiscount.Right + 36;
                    pl_lbTotalAmt.Left = lbAmtTip.Left;
                    pl_lbTotalAmt.Font = new Font("Arial", 16, FontStyle.Bold, GraphicsUnit.World);
                    lbVipName.Width = 130;
                    lbSaleMan.Width = 70;
                    lbSaleMan.Left = plMiddleLeft.Width - lbSaleMan.Width - 10;
                    lbSaleManTips.Left = lbSaleMan.Left - lbSaleManTips.Width;
                    lbLastAmtText.Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.World);
                    lbLastAmtText.Width = 62;
                    lbLastChgText.Font = new Font("Arial", 20, FontStyle.Bold, GraphicsUnit.World);
                    lbLastChgText.Width = 60;
                    lbLastAmtText.Left = lbSaleManTips.Left - 16;
                    lbLastAmtFlag.Left = lbLastAmtText.Left + lbLastAmtText.Width - 4;
                    lbLastChgText.Left = lbLastAmtFlag.Right - 2;
                    lbLastChgFlag.Left = lbLastChgText.Left + lbLastChgText.Width - 4;
                    lbLastSheet.Top = lbVipNameTips.Bottom + (lbLastAmtText.Top - lbVipNameTips.Bottom - lbLastSheet.Height) / 2;
                    lbLastSheetText.Top = lbLastSheet.Top + (lbLastSheet.Height - lbLastSheetText.Height) / 2;
                }
            }

            if (!RetailGlobal.IsKeepTaskbar)
            {
                plNotouch.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                plNotouch.Height = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height;
            }
            else
            {
                plNotouch.Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
                plNotouch.Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            }

            this.lblItemNameNt.Left = ConvertToNoTouch(174);
            this.lblItemQtyNt.Left = ConvertToNoTouch(318);
            this.lblSourcePriceNt.Left = ConvertToNoTouch(438);
            this.lblSalePriceNt.Left = ConvertToNoTouch(568);
            this.lblSumNt.Left = ConvertToNoTouch(718);

            panel1.Width = ConvertToNoTouch(466);
            lbMessageNt.Width = ConvertToNoTouch(466);
            txtMessageNt.Width = lbMessageNt.Width - 10;
            txtMessageNt.Left = lbMessageNt.Left + 5;
            lbInputNt.Left = panel1.Left + panel1.Width + 10;
            lbInputNt.Width = plNotouch.Width - panel1.Width - 18;
            plPrevNt.Left = lbInputNt.Left;
            plSumNt.Width = plPrevNt.Left - 22;
            plPrevNt.Width = plNotouch.Width - plSumNt.Width - 32;

            panel1.Top = lbInputNt.Top;

            this.lblDiscountTipsNt.Left = ConvertToNoTouch(140);
            this.lbAmtTipNt.Left = ConvertToNoTouch(268);
            this.lblDiscountNt.Left = ConvertToNoTouch(140);
            this.pl_lbTotalAmtNt.Left = ConvertToNoTouch(268);
            lbLastChgTextNt.Left = plPrevNt.Width - lbLastQtyTextNt.Left - lbLastChgTextNt.Width; ;
            pl_lbLastAmtTextNt.Left = (lbLastChgTextNt.Left + lbLastQtyTextNt.Right) / 2 - pl_lbLastAmtTextNt.Width / 2 + 20;
            lbLastAmtNt.Left = pl_lbLastAmtTextNt.Left + pl_lbLastAmtTextNt.Width / 2 - lbLastAmtNt.Width - (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width <= 1024 ? 20 : 0) + 13;
            lbLastChgNt.Left = lbLastChgTextNt.Left + lbLastChgTextNt.Width / 2 - lbLastChgNt.Width / 2;
            lbLastQtyNt.Left = lbLastQtyTextNt.Left + lbLastQtyTextNt.Width / 2 - lbLastQtyNt.Width / 2;
            lblVersion2.Left = lblVersion1.Right + 4;
            lblJalviNo.Left = this.plTopShow.Width - lblJalviNo.Width;
            picNoticeNt.Left = lblJalviNo.Left - picNoticeNt.Width - 40;
            picWxOrderNt.Left = picNoticeNt.Left - picWxOrderNt.Width - 40;
            picGzOrderNt.Left = picWxOrderNt.Left - picGzOrderNt.Width - 40;
            plSaleListNt.Width = plNotouch.Width - 8;
            lblUsershow.Left = plNotouch.Width / 2 - lblUsershow.Width / 2 - 80;
            if (lblUsershow.Width == 0)
            {
                if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height <= 600)
                {
                    lbLockNoAndVerNt.Left = 240;
                } else
                {
                    lbLockNoAndVerNt.Left = plNotouch.Width / 2 - lblUsershow.Width / 2 - 80;
                }
            } else
            {
                lbLockNoAndVerNt.Left = plNotouch.Width / 2 - lblUsershow.Width / 2 - 80;
            }
            lblSplit2.Left = lbInputNt.Left - 2;
            plSaleListNt.Height = plNotouch.Height - (plSaleTitleNt.Height + plSaleTitleNt.Top) - (plNotouch.Height - panel1.Top);
            GvSaleFlowNt.Height = ((plSaleListNt.Height - 28) / _rowSize.Height) * _rowSize.Height;

            lblBranchNameNt.Left = lbCashierNt.Right +20;
            lbPosTipNt.Left = ConvertToNoTouch(32);
            lbPosIdNt.Left = lbPosTipNt.Right - 10;
            lbCashierTipsNt.Left = lbPosIdNt.Right + ConvertToNoTouch(32);
            lbCashierNt.Left = lbCashierTipsNt.Right - 10;
            lblBranchNameNt.Left = lbCashierNt.Right + ConvertToNoTouch(32);
            lbRecepNoTipNt.Left = lblBranchNameNt.Right + ConvertToNoTouch(32);
            lbRecepNoNt.Left = lbRecepNoTipNt.Right-10;
            lbCursorNt.Top = lbInputNt.Top + 4;
            lbCursorNt.Left = lbInputNt.Left + 4;
            lbCursorNt.Height = lbInputNt.Height - 8;

            lbBalQntyNt.Top = plSumNt.Height - lbBalQntyNt.Height - lbQtyTipNt.Top + 10;
            lblDiscountNt.Top = lbBalQntyNt.Top;
            pl_lbTotalAmtNt.Top = lbBalQntyNt.Top;
            lblStatusNt.Left = plBottomShow.Right - lblStatusNt.Width - 6;
            this.lbTimeNt.Left = this.lblStatusNt.Left - this.lbTimeNt.Width;

            if (Gfunc.GetLocalSysParam("pos", "black_white", "0", RetailGlobal.InitFile) == "1" && plNotouch.Visible)
            {
                plNotouch.BackColor = Color.FromArgb(0, 0, 0);
                plTopShow.Height = plSumNt.Top - 6;
                plTopShow.BackColor = Color.FromArgb(0, 0, 0);
                plVersion.BackColor = Color.FromArgb(0, 0, 0);
                lblVersion1.BackColor = Color.FromArgb(0, 0, 0);
                lblVersion.BackColor = Color.FromArgb(0, 0, 0);
                picNoticeNt.Top = lblJalviNo.Top;
                picWxOrderNt.Top = lblJalviNo.Top;
                picGzOrderNt.Top = lblJalviNo.Top;
                plSumNt.BorderColor = Color.FromArgb(0, 0, 0);
                plSumNt.BackColor = Color.FromArgb(0, 0, 0);
                plPrevNt.BorderColor = Color.FromArgb(0, 0, 0);
                plPrevNt.BackColor = Color.FromArgb(0, 0, 0);
                lbBalQntyNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbBalQntyNt.BackColor = Color.FromArgb(0, 0, 0);
                lblDiscountNt.ForeColor = Color.FromArgb(215, 215, 215);
                lblDiscountNt.BackColor = Color.FromArgb(0, 0, 0);
                pl_lbTotalAmtNt.ForeColor = Color.FromArgb(240, 104, 18);
                pl_lbTotalAmtNt.BackColor = Color.FromArgb(0, 0, 0);
                lbQtyTipNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbQtyTipNt.BackColor = Color.FromArgb(0, 0, 0);
                lblDiscountTipsNt.ForeColor = Color.FromArgb(215, 215, 215);
                lblDiscountTipsNt.BackColor = Color.FromArgb(0, 0, 0);
                lbAmtTipNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbAmtTipNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastSheetNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbLastSheetNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastQtyTextNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbLastQtyTextNt.BackColor = Color.FromArgb(0, 0, 0);
                pl_lbLastAmtTextNt.ForeColor = Color.FromArgb(215, 215, 215);
                pl_lbLastAmtTextNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastQtyNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbLastQtyNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastAmtNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbLastAmtNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastChgNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbLastChgNt.BackColor = Color.FromArgb(0, 0, 0);
                lbLastChgTextNt.ForeColor = Color.FromArgb(240, 104, 18);
                lbLastChgTextNt.BackColor = Color.FromArgb(0, 0, 0);
                plSaleTitleNt.BackColor = Color.FromArgb(27, 27, 27);
                plSaleListNt.BackColor = Color.FromArgb(0, 0, 0);
                foreach (Control c in plSaleTitleNt.Controls)
                {
                    if (c is Label)
                    {
                        c.BackColor = Color.FromArgb(27, 27, 27);
                        c.ForeColor = Color.FromArgb(215, 215, 215);
                    }
                }
                GvSaleFlowNt.BackgroundColor = Color.FromArgb(0, 0, 0);
                lbVipNameTipsNt.BaseColor = Color.FromArgb(0, 7, 238);
                lbVipNameTipsNt.BackColor = Color.FromArgb(0, 7, 238);
                lbVipNameTipsNt.BorderColor = Color.FromArgb(0, 7, 238);
                lbSaleManTipsNt.BaseColor = Color.FromArgb(0, 7, 238);
                lbSaleManTipsNt.BackColor = Color.FromArgb(0, 7, 238);
                lbSaleManTipsNt.BorderColor =Color.FromArgb(0, 7, 238);
                lbVipNameNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbVipNameNt.BackColor = Color.FromArgb(0, 0, 0);
                lblRemainNumNt.ForeColor = Color.FromArgb(215, 215, 215);
                lblRemainNumNt.BackColor = Color.FromArgb(0, 0, 0);
                lbVipRetAmtNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbVipRetAmtNt.BackColor = Color.FromArgb(0, 0, 0);
                lbSaleManNt.ForeColor = Color.FromArgb(215, 215, 215);
                lbSaleManNt.BackColor = Color.FromArgb(0, 0, 0);
                lbMessageNt.BaseColor = Color.FromArgb(27, 27, 27);
                lbMessageNt.ForeColor = Color.FromArgb(255, 255, 255);
                lbMessageNt.BorderColor = Color.FromArgb(27, 27, 27);
                lbMessageNt.RoundStyle = RoundStyle.None;
                txtMessageNt.BackColor = Color.FromArgb(27, 27, 27);
                txtMessageNt.ForeColor = Color.FromArgb(255, 255, 255);
                lbInputNt.BaseColor = Color.FromArgb(27, 27, 27);
                lbInputNt.ForeColor = Color.FromArgb(255, 255, 255);
                lbInputNt.BorderColor = Color.FromArgb(27, 27, 27);
                lbInputNt.RoundStyle = RoundStyle.None;
                lbCursorNt.BackColor = Color.FromArgb(255, 255, 255);
                plBottomShow.BackColor = Color.FromArgb(0, 0, 0);
                foreach (Control c in plBottomShow.Controls)
                {
                    if (c is Label && c.Name != "lblStatusNt")
                    {
                        c.BackColor = Color.FromArgb(0, 0, 0);
                        c.ForeColor = Color.FromArgb(250, 250, 250);
                    }
                }
            }

            lbVipNameNt_TextChanged(null, null);
            lbVipName_TextChanged(null, null);
            lbVipNameKb_TextChanged(null, null);
            if (eShop5POS.Commen.BalanceFatory.IsDisplayWgt)
            {
                lblWeight.Visible = true;
                lblMoney.Visible = true;
            }
            pl_lbTotalAmtNt.Refresh();
            pl_lbLastAmtTextNt.Refresh();
            pl_lbTotalAmt.Refresh();
        }
    }
}
