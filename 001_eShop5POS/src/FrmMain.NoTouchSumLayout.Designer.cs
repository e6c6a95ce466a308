using EVMETOR.ESHOP5.Kezhi;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmMain : Form,IFrmMain
    {
        /// <summary>
        /// Ends every control's initialization and resumes layout, so it must run last.
        /// </summary>
        private void InitializeComponentPart5()
        {
            this.lbInputNt.ForeColor = System.Drawing.Color.Black;
            this.lbInputNt.Hover = false;
            this.lbInputNt.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbInputNt.ImageWidth = 30;
            this.lbInputNt.Location = new System.Drawing.Point(494, 518);
            this.lbInputNt.Name = "lbInputNt";
            this.lbInputNt.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInputNt.NextLineTxt = "";
            this.lbInputNt.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbInputNt.Size = new System.Drawing.Size(303, 48);
            this.lbInputNt.TabIndex = 5;
            this.lbInputNt.Text = "123456789000000000";
            this.lbInputNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // vipPlusSignNt
            // 
            this.vipPlusSignNt.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vipPlusSignNt.Cursor = System.Windows.Forms.Cursors.Hand;
            this.vipPlusSignNt.Image = global::eShop5POS.Properties.Resources.vip_plus;
            this.vipPlusSignNt.Location = new System.Drawing.Point(361, 408);
            this.vipPlusSignNt.Name = "vipPlusSignNt";
            this.vipPlusSignNt.Size = new System.Drawing.Size(20, 18);
            this.vipPlusSignNt.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.vipPlusSignNt.TabIndex = 10;
            this.vipPlusSignNt.TabStop = false;
            // 
            // lbSaleManTipsNt
            // 
            this.lbSaleManTipsNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lbSaleManTipsNt.BackColor = System.Drawing.Color.Transparent;
            this.lbSaleManTipsNt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbSaleManTipsNt.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTipsNt.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTipsNt.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbSaleManTipsNt.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbSaleManTipsNt.DisableForeColor = System.Drawing.Color.Gray;
            this.lbSaleManTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbSaleManTipsNt.ForeColor = System.Drawing.Color.White;
            this.lbSaleManTipsNt.Hover = false;
            this.lbSaleManTipsNt.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbSaleManTipsNt.ImageWidth = 30;
            this.lbSaleManTipsNt.Location = new System.Drawing.Point(585, 516);
            this.lbSaleManTipsNt.Name = "lbSaleManTipsNt";
            this.lbSaleManTipsNt.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTipsNt.NextLineTxt = "";
            this.lbSaleManTipsNt.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbSaleManTipsNt.Size = new System.Drawing.Size(54, 20);
            this.lbSaleManTipsNt.TabIndex = 8;
            this.lbSaleManTipsNt.Text = "营业员";
            this.lbSaleManTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbVipNameTipsNt
            // 
            this.lbVipNameTipsNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lbVipNameTipsNt.BackColor = System.Drawing.Color.Transparent;
            this.lbVipNameTipsNt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.lbVipNameTipsNt.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTipsNt.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTipsNt.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbVipNameTipsNt.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbVipNameTipsNt.DisableForeColor = System.Drawing.Color.Gray;
            this.lbVipNameTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipNameTipsNt.ForeColor = System.Drawing.Color.White;
            this.lbVipNameTipsNt.Hover = false;
            this.lbVipNameTipsNt.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbVipNameTipsNt.ImageWidth = 30;
            this.lbVipNameTipsNt.Location = new System.Drawing.Point(5, 516);
            this.lbVipNameTipsNt.Name = "lbVipNameTipsNt";
            this.lbVipNameTipsNt.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTipsNt.NextLineTxt = "";
            this.lbVipNameTipsNt.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lbVipNameTipsNt.Size = new System.Drawing.Size(54, 20);
            this.lbVipNameTipsNt.TabIndex = 4;
            this.lbVipNameTipsNt.Text = "现会员";
            this.lbVipNameTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plSumNt
            // 
            this.plSumNt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plSumNt.BackColor = System.Drawing.Color.White;
            this.plSumNt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plSumNt.BorderColor = System.Drawing.Color.White;
            this.plSumNt.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.plSumNt.Controls.Add(this.pl_lbTotalAmtNt);
            this.plSumNt.Controls.Add(this.lbTotalAmtNt);
            this.plSumNt.Controls.Add(this.lbAmtTipNt);
            this.plSumNt.Controls.Add(this.lblDiscountNt);
            this.plSumNt.Controls.Add(this.lblDiscountTipsNt);
            this.plSumNt.Controls.Add(this.lbBalQntyNt);
            this.plSumNt.Controls.Add(this.lbQtyTipNt);
            this.plSumNt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plSumNt.DrawBorder = false;
            this.plSumNt.IsFastTot = false;
            this.plSumNt.Location = new System.Drawing.Point(10, 52);
            this.plSumNt.Name = "plSumNt";
            this.plSumNt.RoundeStyle = eShop5POS.RoundStyle.All;
            this.plSumNt.Size = new System.Drawing.Size(517, 92);
            this.plSumNt.TabIndex = 0;
            this.plSumNt.Paint += new System.Windows.Forms.PaintEventHandler(this.plSumNt_Paint);
            // 
            // pl_lbTotalAmtNt
            // 
            this.pl_lbTotalAmtNt.AutoSize = true;
            this.pl_lbTotalAmtNt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_lbTotalAmtNt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_lbTotalAmtNt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_lbTotalAmtNt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.pl_lbTotalAmtNt.Font = new System.Drawing.Font("Arial", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.pl_lbTotalAmtNt.ForeColor = System.Drawing.Color.Red;
            this.pl_lbTotalAmtNt.IsFastTot = false;
            this.pl_lbTotalAmtNt.Location = new System.Drawing.Point(347, 32);
            this.pl_lbTotalAmtNt.Name = "pl_lbTotalAmtNt";
            this.pl_lbTotalAmtNt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.pl_lbTotalAmtNt.Size = new System.Drawing.Size(148, 57);
            this.pl_lbTotalAmtNt.TabIndex = 6;
            this.pl_lbTotalAmtNt.Paint += new System.Windows.Forms.PaintEventHandler(this.pl_lbTotalAmtNt_Paint);
            // 
            // lbTotalAmtNt
            // 
            this.lbTotalAmtNt.AutoSize = true;
            this.lbTotalAmtNt.BackColor = System.Drawing.Color.White;
            this.lbTotalAmtNt.Font = new System.Drawing.Font("Arial", 43F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbTotalAmtNt.ForeColor = System.Drawing.Color.Black;
            this.lbTotalAmtNt.Location = new System.Drawing.Point(347, 32);
            this.lbTotalAmtNt.Name = "lbTotalAmtNt";
            this.lbTotalAmtNt.Size = new System.Drawing.Size(157, 43);
            this.lbTotalAmtNt.TabIndex = 5;
            this.lbTotalAmtNt.Text = "999.99";
            this.lbTotalAmtNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbTotalAmtNt.Visible = false;
            // 
            // lbAmtTipNt
            // 
            this.lbAmtTipNt.AutoSize = true;
            this.lbAmtTipNt.BackColor = System.Drawing.Color.White;
            this.lbAmtTipNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbAmtTipNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbAmtTipNt.Location = new System.Drawing.Point(347, 13);
            this.lbAmtTipNt.Name = "lbAmtTipNt";
            this.lbAmtTipNt.Size = new System.Drawing.Size(49, 13);
            this.lbAmtTipNt.TabIndex = 4;
            this.lbAmtTipNt.Text = "金额：";
            this.lbAmtTipNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbAmtTipNt.Visible = false;
            // 
            // lblDiscountNt
            // 
            this.lblDiscountNt.AutoSize = true;
            this.lblDiscountNt.BackColor = System.Drawing.Color.White;
            this.lblDiscountNt.Font = new System.Drawing.Font("Arial", 43F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblDiscountNt.ForeColor = System.Drawing.Color.Black;
            this.lblDiscountNt.Location = new System.Drawing.Point(173, 32);
            this.lblDiscountNt.Name = "lblDiscountNt";
            this.lblDiscountNt.Size = new System.Drawing.Size(111, 43);
            this.lblDiscountNt.TabIndex = 3;
            this.lblDiscountNt.Text = "0.00";
            this.lblDiscountNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDiscountTipsNt
            // 
            this.lblDiscountTipsNt.AutoSize = true;
            this.lblDiscountTipsNt.BackColor = System.Drawing.Color.White;
            this.lblDiscountTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblDiscountTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lblDiscountTipsNt.Location = new System.Drawing.Point(173, 13);
            this.lblDiscountTipsNt.Name = "lblDiscountTipsNt";
            this.lblDiscountTipsNt.Size = new System.Drawing.Size(49, 13);
            this.lblDiscountTipsNt.TabIndex = 2;
            this.lblDiscountTipsNt.Text = "优惠：";
            this.lblDiscountTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbBalQntyNt
            // 
            this.lbBalQntyNt.AutoSize = true;
            this.lbBalQntyNt.BackColor = System.Drawing.Color.White;
            this.lbBalQntyNt.Font = new System.Drawing.Font("Arial", 43F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbBalQntyNt.ForeColor = System.Drawing.Color.Black;
            this.lbBalQntyNt.Location = new System.Drawing.Point(11, 32);
            this.lbBalQntyNt.Name = "lbBalQntyNt";
            this.lbBalQntyNt.Size = new System.Drawing.Size(157, 43);
            this.lbBalQntyNt.TabIndex = 1;
            this.lbBalQntyNt.Text = "999.99";
            this.lbBalQntyNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbQtyTipNt
            // 
            this.lbQtyTipNt.AutoSize = true;
            this.lbQtyTipNt.BackColor = System.Drawing.Color.White;
            this.lbQtyTipNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbQtyTipNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbQtyTipNt.Location = new System.Drawing.Point(11, 13);
            this.lbQtyTipNt.Name = "lbQtyTipNt";
            this.lbQtyTipNt.Size = new System.Drawing.Size(49, 13);
            this.lbQtyTipNt.TabIndex = 0;
            this.lbQtyTipNt.Text = "数量：";
            this.lbQtyTipNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plPrevNt
            // 
            this.plPrevNt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.plPrevNt.BackColor = System.Drawing.Color.White;
            this.plPrevNt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plPrevNt.BorderColor = System.Drawing.Color.White;
            this.plPrevNt.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.plPrevNt.Controls.Add(this.lbLastChgTextNt);
            this.plPrevNt.Controls.Add(this.pl_lbLastAmtTextNt);
            this.plPrevNt.Controls.Add(this.lbPdClsNt);
            this.plPrevNt.Controls.Add(this.lbPdClsTipsNt);
            this.plPrevNt.Controls.Add(this.lbPdNoNt);
            this.plPrevNt.Controls.Add(this.lbPdRangeTipsNt);
            this.plPrevNt.Controls.Add(this.lbPdRangeNt);
            this.plPrevNt.Controls.Add(this.lbPdStmTipsNt);
            this.plPrevNt.Controls.Add(this.lbPdStmNt);
            this.plPrevNt.Controls.Add(this.lbPdNoTipsNt);
            this.plPrevNt.Controls.Add(this.lbLastChgNt);
            this.plPrevNt.Controls.Add(this.lbLastAmtTextNt);
            this.plPrevNt.Controls.Add(this.lbLastAmtNt);
            this.plPrevNt.Controls.Add(this.lbLastQtyTextNt);
            this.plPrevNt.Controls.Add(this.lbLastQtyNt);
            this.plPrevNt.Controls.Add(this.lbLastSheetNt);
            this.plPrevNt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plPrevNt.DrawBorder = false;
            this.plPrevNt.IsFastTot = false;
            this.plPrevNt.Location = new System.Drawing.Point(530, 52);
            this.plPrevNt.Name = "plPrevNt";
            this.plPrevNt.RoundeStyle = eShop5POS.RoundStyle.All;
            this.plPrevNt.Size = new System.Drawing.Size(262, 92);
            this.plPrevNt.TabIndex = 1;
            this.plPrevNt.Paint += new System.Windows.Forms.PaintEventHandler(this.plSumNt_Paint);
            // 
            // lbLastChgTextNt
            // 
            this.lbLastChgTextNt.BackColor = System.Drawing.Color.White;
            this.lbLastChgTextNt.Font = new System.Drawing.Font("Arial", 32F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastChgTextNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.lbLastChgTextNt.Location = new System.Drawing.Point(144, 29);
            this.lbLastChgTextNt.Name = "lbLastChgTextNt";
            this.lbLastChgTextNt.Size = new System.Drawing.Size(100, 33);
            this.lbLastChgTextNt.TabIndex = 6;
            this.lbLastChgTextNt.Text = "99.99";
            this.lbLastChgTextNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pl_lbLastAmtTextNt
            // 
            this.pl_lbLastAmtTextNt.AutoSize = true;
            this.pl_lbLastAmtTextNt.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pl_lbLastAmtTextNt.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pl_lbLastAmtTextNt.BorderType = System.Windows.Forms.DockStyle.None;
            this.pl_lbLastAmtTextNt.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.pl_lbLastAmtTextNt.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.pl_lbLastAmtTextNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.pl_lbLastAmtTextNt.IsFastTot = false;
            this.pl_lbLastAmtTextNt.Location = new System.Drawing.Point(87, 36);
            this.pl_lbLastAmtTextNt.Name = "pl_lbLastAmtTextNt";
            this.pl_lbLastAmtTextNt.RoundeStyle = eShop5POS.RoundStyle.None;
            this.pl_lbLastAmtTextNt.Size = new System.Drawing.Size(114, 24);
            this.pl_lbLastAmtTextNt.TabIndex = 15;
            this.pl_lbLastAmtTextNt.Paint += new System.Windows.Forms.PaintEventHandler(this.pl_lbLastAmtTextNt_Paint);
            // 
            // lbPdClsNt
            // 
            this.lbPdClsNt.AutoSize = true;
            this.lbPdClsNt.BackColor = System.Drawing.Color.White;
            this.lbPdClsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdClsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdClsNt.Location = new System.Drawing.Point(78, 68);
            this.lbPdClsNt.Name = "lbPdClsNt";
            this.lbPdClsNt.Size = new System.Drawing.Size(0, 13);
            this.lbPdClsNt.TabIndex = 14;
            this.lbPdClsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdClsNt.Visible = false;
            // 
            // lbPdClsTipsNt
            // 
            this.lbPdClsTipsNt.AutoSize = true;
            this.lbPdClsTipsNt.BackColor = System.Drawing.Color.White;
            this.lbPdClsTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdClsTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdClsTipsNt.Location = new System.Drawing.Point(8, 68);
            this.lbPdClsTipsNt.Name = "lbPdClsTipsNt";
            this.lbPdClsTipsNt.Size = new System.Drawing.Size(71, 13);
            this.lbPdClsTipsNt.TabIndex = 8;
            this.lbPdClsTipsNt.Text = "类别品牌:";
            this.lbPdClsTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdClsTipsNt.Visible = false;
            // 
            // lbPdNoNt
            // 
            this.lbPdNoNt.AutoSize = true;
            this.lbPdNoNt.BackColor = System.Drawing.Color.White;
            this.lbPdNoNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdNoNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdNoNt.Location = new System.Drawing.Point(78, 14);
            this.lbPdNoNt.Name = "lbPdNoNt";
            this.lbPdNoNt.Size = new System.Drawing.Size(0, 13);
            this.lbPdNoNt.TabIndex = 11;
            this.lbPdNoNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdNoNt.Visible = false;
            // 
            // lbPdRangeTipsNt
            // 
            this.lbPdRangeTipsNt.AutoSize = true;
            this.lbPdRangeTipsNt.BackColor = System.Drawing.Color.White;
            this.lbPdRangeTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdRangeTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdRangeTipsNt.Location = new System.Drawing.Point(8, 50);
            this.lbPdRangeTipsNt.Name = "lbPdRangeTipsNt";
            this.lbPdRangeTipsNt.Size = new System.Drawing.Size(71, 13);
            this.lbPdRangeTipsNt.TabIndex = 10;
            this.lbPdRangeTipsNt.Text = "盘点范围:";
            this.lbPdRangeTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdRangeTipsNt.Visible = false;
            // 
            // lbPdRangeNt
            // 
            this.lbPdRangeNt.AutoSize = true;
            this.lbPdRangeNt.BackColor = System.Drawing.Color.White;
            this.lbPdRangeNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdRangeNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdRangeNt.Location = new System.Drawing.Point(78, 50);
            this.lbPdRangeNt.Name = "lbPdRangeNt";
            this.lbPdRangeNt.Size = new System.Drawing.Size(0, 13);
            this.lbPdRangeNt.TabIndex = 13;
            this.lbPdRangeNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdRangeNt.Visible = false;
            // 
            // lbPdStmTipsNt
            // 
            this.lbPdStmTipsNt.AutoSize = true;
            this.lbPdStmTipsNt.BackColor = System.Drawing.Color.White;
            this.lbPdStmTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdStmTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdStmTipsNt.Location = new System.Drawing.Point(8, 32);
            this.lbPdStmTipsNt.Name = "lbPdStmTipsNt";
            this.lbPdStmTipsNt.Size = new System.Drawing.Size(71, 13);
            this.lbPdStmTipsNt.TabIndex = 9;
            this.lbPdStmTipsNt.Text = "盘点仓库:";
            this.lbPdStmTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdStmTipsNt.Visible = false;
            // 
            // lbPdStmNt
            // 
            this.lbPdStmNt.AutoSize = true;
            this.lbPdStmNt.BackColor = System.Drawing.Color.White;
            this.lbPdStmNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdStmNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdStmNt.Location = new System.Drawing.Point(78, 32);
            this.lbPdStmNt.Name = "lbPdStmNt";
            this.lbPdStmNt.Size = new System.Drawing.Size(0, 13);
            this.lbPdStmNt.TabIndex = 12;
            this.lbPdStmNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdStmNt.Visible = false;
            // 
            // lbPdNoTipsNt
            // 
            this.lbPdNoTipsNt.AutoSize = true;
            this.lbPdNoTipsNt.BackColor = System.Drawing.Color.White;
            this.lbPdNoTipsNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdNoTipsNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbPdNoTipsNt.Location = new System.Drawing.Point(8, 14);
            this.lbPdNoTipsNt.Name = "lbPdNoTipsNt";
            this.lbPdNoTipsNt.Size = new System.Drawing.Size(71, 13);
            this.lbPdNoTipsNt.TabIndex = 7;
            this.lbPdNoTipsNt.Text = "盘点批号:";
            this.lbPdNoTipsNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPdNoTipsNt.Visible = false;
            // 
            // lbLastChgNt
            // 
            this.lbLastChgNt.BackColor = System.Drawing.Color.White;
            this.lbLastChgNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastChgNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.lbLastChgNt.Location = new System.Drawing.Point(186, 66);
            this.lbLastChgNt.Name = "lbLastChgNt";
            this.lbLastChgNt.Size = new System.Drawing.Size(41, 15);
            this.lbLastChgNt.TabIndex = 5;
            this.lbLastChgNt.Text = "找零";
            this.lbLastChgNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastAmtTextNt
            // 
            this.lbLastAmtTextNt.BackColor = System.Drawing.Color.White;
            this.lbLastAmtTextNt.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastAmtTextNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbLastAmtTextNt.Location = new System.Drawing.Point(87, 36);
            this.lbLastAmtTextNt.Name = "lbLastAmtTextNt";
            this.lbLastAmtTextNt.Size = new System.Drawing.Size(114, 24);
            this.lbLastAmtTextNt.TabIndex = 4;
            this.lbLastAmtTextNt.Text = "99999.99";
            this.lbLastAmtTextNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbLastAmtTextNt.Visible = false;
            // 
            // lbLastAmtNt
            // 
            this.lbLastAmtNt.BackColor = System.Drawing.Color.White;
            this.lbLastAmtNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastAmtNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.lbLastAmtNt.Location = new System.Drawing.Point(107, 66);
            this.lbLastAmtNt.Name = "lbLastAmtNt";
            this.lbLastAmtNt.Size = new System.Drawing.Size(41, 15);
            this.lbLastAmtNt.TabIndex = 3;
            this.lbLastAmtNt.Text = "实收";
            this.lbLastAmtNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastQtyTextNt
            // 
            this.lbLastQtyTextNt.BackColor = System.Drawing.Color.White;
            this.lbLastQtyTextNt.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastQtyTextNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(102)))), ((int)(((byte)(102)))));
            this.lbLastQtyTextNt.Location = new System.Drawing.Point(10, 36);
            this.lbLastQtyTextNt.Name = "lbLastQtyTextNt";
            this.lbLastQtyTextNt.Size = new System.Drawing.Size(88, 24);
            this.lbLastQtyTextNt.TabIndex = 2;
            this.lbLastQtyTextNt.Text = "999.99";
            this.lbLastQtyTextNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastQtyNt
            // 
            this.lbLastQtyNt.BackColor = System.Drawing.Color.White;
            this.lbLastQtyNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastQtyNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(134)))), ((int)(((byte)(134)))), ((int)(((byte)(134)))));
            this.lbLastQtyNt.Location = new System.Drawing.Point(25, 66);
            this.lbLastQtyNt.Name = "lbLastQtyNt";
            this.lbLastQtyNt.Size = new System.Drawing.Size(41, 15);
            this.lbLastQtyNt.TabIndex = 1;
            this.lbLastQtyNt.Text = "数量";
            this.lbLastQtyNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastSheetNt
            // 
            this.lbLastSheetNt.AutoSize = true;
            this.lbLastSheetNt.BackColor = System.Drawing.Color.White;
            this.lbLastSheetNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastSheetNt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbLastSheetNt.Location = new System.Drawing.Point(8, 13);
            this.lbLastSheetNt.Name = "lbLastSheetNt";
            this.lbLastSheetNt.Size = new System.Drawing.Size(49, 13);
            this.lbLastSheetNt.TabIndex = 0;
            this.lbLastSheetNt.Text = "上单：";
            this.lbLastSheetNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblVersion2
            // 
            this.lblVersion2.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion2.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.lblVersion2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(153)))), ((int)(((byte)(0)))));
            this.lblVersion2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblVersion2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblVersion2.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lblVersion2.DisableBorderColor = System.Drawing.Color.Gray;
            this.lblVersion2.DisableForeColor = System.Drawing.Color.Gray;
            this.lblVersion2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblVersion2.ForeColor = System.Drawing.Color.White;
            this.lblVersion2.Hover = false;
            this.lblVersion2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lblVersion2.ImageWidth = 30;
            this.lblVersion2.Location = new System.Drawing.Point(154, 1);
            this.lblVersion2.Name = "lblVersion2";
            this.lblVersion2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblVersion2.NextLineTxt = "";
            this.lblVersion2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.lblVersion2.Size = new System.Drawing.Size(54, 19);
            this.lblVersion2.TabIndex = 2;
            this.lblVersion2.Text = "演示版";
            this.lblVersion2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plinfo
            // 
            this.plinfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(160)))), ((int)(((byte)(232)))));
            this.plinfo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plinfo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plinfo.BorderType = System.Windows.Forms.DockStyle.None;
            this.plinfo.Controls.Add(this.plinfo_lbdown);
            this.plinfo.Controls.Add(this.plinfo_lbmes);
            this.plinfo.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.plinfo.IsFastTot = false;
            this.plinfo.Location = new System.Drawing.Point(253, 26);
            this.plinfo.Name = "plinfo";
            this.plinfo.RoundeStyle = eShop5POS.RoundStyle.None;
            this.plinfo.Size = new System.Drawing.Size(300, 120);
            this.plinfo.TabIndex = 11;
            this.plinfo.Visible = false;
            // 
            // plinfo_lbdown
            // 
            this.plinfo_lbdown.AutoSize = true;
            this.plinfo_lbdown.ForeColor = System.Drawing.Color.White;
            this.plinfo_lbdown.Location = new System.Drawing.Point(187, 97);
            this.plinfo_lbdown.Name = "plinfo_lbdown";
            this.plinfo_lbdown.Size = new System.Drawing.Size(107, 12);
            this.plinfo_lbdown.TabIndex = 1;
            this.plinfo_lbdown.Text = "5秒后提示自动关闭";
            // 
            // plinfo_lbmes
            // 
            this.plinfo_lbmes.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.plinfo_lbmes.ForeColor = System.Drawing.Color.White;
            this.plinfo_lbmes.Location = new System.Drawing.Point(7, 7);
            this.plinfo_lbmes.Name = "plinfo_lbmes";
            this.plinfo_lbmes.Size = new System.Drawing.Size(285, 74);
            this.plinfo_lbmes.TabIndex = 0;
            this.plinfo_lbmes.Text = "系统环境异常，存在数据被篡改风险，继续使用可能会有不可预测的错误，请确认并联系当地服务商！";
            // 
            // tableLayoutPanelEx1
            // 
            this.tableLayoutPanelEx1.BackColor = System.Drawing.Color.Maroon;
            this.tableLayoutPanelEx1.ColumnCount = 1;
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEx1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelEx1.Location = new System.Drawing.Point(3, 203);
            this.tableLayoutPanelEx1.Name = "tableLayoutPanelEx1";
            this.tableLayoutPanelEx1.RowCount = 1;
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.90909F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 89.09091F));
            this.tableLayoutPanelEx1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelEx1.Size = new System.Drawing.Size(292, 141);
            this.tableLayoutPanelEx1.TabIndex = 15;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(245)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.plTop);
            this.Controls.Add(this.tblMain);
            this.Controls.Add(this.plNotouch);
            this.Controls.Add(this.plOtherFunc);
            this.Controls.Add(this.plinfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "云帆烘焙e家门店销售系统";
            this.Activated += new System.EventHandler(this.FrmMain_Activated);
            this.Deactivate += new System.EventHandler(this.FrmMain_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmMain_FormClosed);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.Shown += new System.EventHandler(this.FrmMain_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.FrmMain_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmMain_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.picFuncPayEsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllcan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunAllDis)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunPayOther)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFungwq)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCek)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunCsc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picFunRmb)).EndInit();
            this.tableLayoutPanelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picFunCdt)).EndInit();
            this.plOtherFunc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSaleFlow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingPayFlow)).EndInit();
            this.plVersion.ResumeLayout(false);
            this.plVersion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblVersion)).EndInit();
            this.plTopShow.ResumeLayout(false);
            this.plTopShow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picGzOrderNt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrderNt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNoticeNt)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lblJalviNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlowNt)).EndInit();
            this.plNotouch.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plBottomShow.ResumeLayout(false);
            this.plBottomShow.PerformLayout();
            this.plSaleListNt.ResumeLayout(false);
            this.plSaleListNt.PerformLayout();
            this.plSaleTitleNt.ResumeLayout(false);
            this.plTop.ResumeLayout(false);
            this.plTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picWxOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picGZOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProduct)).EndInit();
            this.plMessage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picProductName)).EndInit();
            this.tblMain.ResumeLayout(false);
            this.plBaseMsg.ResumeLayout(false);
            this.plBaseMsg.PerformLayout();
            this.plMiddleLeft.ResumeLayout(false);
            this.plMiddleLeft.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSign)).EndInit();
            this.tblMiddleRight.ResumeLayout(false);
            this.pnlDP.ResumeLayout(false);
            this.tpItemMatch.ResumeLayout(false);
            this.tpItemMatch.PerformLayout();
            this.plBottom.ResumeLayout(false);
            this.plBottom.PerformLayout();
            this.tblBottom.ResumeLayout(false);
            this.tlCenter.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.tblMidderFastBtn.ResumeLayout(false);
            this.tblSale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GvSaleFlow)).EndInit();
            this.plSaleDown.ResumeLayout(false);
            this.plSaleDown.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleUp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonForPos1)).EndInit();
            this.panelVip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnVip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnItem)).EndInit();
            this.plvip.ResumeLayout(false);
            this.plvip.PerformLayout();
            this.plMsg.ResumeLayout(false);
            this.plMsg.PerformLayout();
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.plButton.ResumeLayout(false);
            this.tblClsAndItem.ResumeLayout(false);
            this.tblNum.ResumeLayout(false);
            this.plNumInput.ResumeLayout(false);
            this.tblKeyBoard.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumDiv)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumReset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumDot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNumEnter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSaleNum7)).EndInit();
            this.plItemPredict.ResumeLayout(false);
            this.plItemPredict.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSignKb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vipPlusSignNt)).EndInit();
            this.plSumNt.ResumeLayout(false);
            this.plSumNt.PerformLayout();
            this.plPrevNt.ResumeLayout(false);
            this.plPrevNt.PerformLayout();
            this.plinfo.ResumeLayout(false);
            this.plinfo.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
