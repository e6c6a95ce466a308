using System;
using System.Windows.Forms;
using System.Drawing;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.Common;
using System.ServiceModel;
using System.Web.Services.Description;
using System.Management;

using System.Web.Services;

using ViceController;
using EVMETOR.MODEL;
using System.Media;


namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Also starts timers at 1 s, 10 min (10*60*1000 = 600000 ms) and 1 h, leaving auto-print
        /// disabled. Controls placed at x=9000 fall outside their 442-wide panel and stay unseen.
        /// </summary>
        private void InitializeComponentPart2()
        {
            // 
            // lbVipNameNt
            // 
            this.lbVipNameNt.ForeColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.lbVipNameNt.Location = new System.Drawing.Point(65, 520);
            this.lbVipNameNt.Name = "lbVipNameNt";
            this.lbVipNameNt.Size = new System.Drawing.Size(91, 13);
            this.lbVipNameNt.TabIndex = 5;
            this.lbVipNameNt.Text = "未输入会员号";
            this.lbVipNameNt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbVipNameNt.TextChanged += new System.EventHandler(this.lbVipNameNt_TextChanged);
            // 
            // plSaleTitleNt
            // 
            this.plSaleTitleNt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.plSaleTitleNt.BackColor = System.Drawing.Color.White;
            this.plSaleTitleNt.Controls.Add(this.lblSumNt);
            this.plSaleTitleNt.Controls.Add(this.lblSalePriceNt);
            this.plSaleTitleNt.Controls.Add(this.lblSourcePriceNt);
            this.plSaleTitleNt.Controls.Add(this.lblItemQtyNt);
            this.plSaleTitleNt.Controls.Add(this.lblItemNameNt);
            this.plSaleTitleNt.Controls.Add(this.lblRowNoNt);
            this.plSaleTitleNt.Location = new System.Drawing.Point(4, 150);
            this.plSaleTitleNt.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.plSaleTitleNt.Name = "plSaleTitleNt";
            this.plSaleTitleNt.Size = new System.Drawing.Size(792, 39);
            this.plSaleTitleNt.TabIndex = 2;
            this.plSaleTitleNt.Paint += new System.Windows.Forms.PaintEventHandler(this.plSaleTitleNt_Paint);
            // 
            // lblSourcePriceNt
            // 
            this.lblSourcePriceNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblSourcePriceNt.Location = new System.Drawing.Point(437, 8);
            this.lblSourcePriceNt.Name = "lblSourcePriceNt";
            this.lblSourcePriceNt.Size = new System.Drawing.Size(43, 19);
            this.lblSourcePriceNt.TabIndex = 3;
            this.lblSourcePriceNt.Text = "原价";
            this.lblSourcePriceNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemQtyNt
            // 
            this.lblItemQtyNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblItemQtyNt.Location = new System.Drawing.Point(318, 8);
            this.lblItemQtyNt.Name = "lblItemQtyNt";
            this.lblItemQtyNt.Size = new System.Drawing.Size(43, 19);
            this.lblItemQtyNt.TabIndex = 2;
            this.lblItemQtyNt.Text = "数量";
            this.lblItemQtyNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblItemNameNt
            // 
            this.lblItemNameNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblItemNameNt.Location = new System.Drawing.Point(174, 8);
            this.lblItemNameNt.Name = "lblItemNameNt";
            this.lblItemNameNt.Size = new System.Drawing.Size(43, 19);
            this.lblItemNameNt.TabIndex = 1;
            this.lblItemNameNt.Text = "品名";
            this.lblItemNameNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblRowNoNt
            // 
            this.lblRowNoNt.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblRowNoNt.Location = new System.Drawing.Point(17, 8);
            this.lblRowNoNt.Name = "lblRowNoNt";
            this.lblRowNoNt.Size = new System.Drawing.Size(43, 19);
            this.lblRowNoNt.TabIndex = 0;
            this.lblRowNoNt.Text = "序号";
            this.lblRowNoNt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer_recepNo
            // 
            this.timer_recepNo.Enabled = true;
            this.timer_recepNo.Interval = 1000;
            this.timer_recepNo.Tick += new System.EventHandler(this.timer_recepNo_Tick);

            this.timer_changelocation.Enabled = true;
            this.timer_changelocation.Interval = 10*60*1000;
            this.timer_changelocation.Tick += new System.EventHandler(this.timer_changelocation_Tick);
            this.timer_changepaylocation.Enabled = true;
            this.timer_changepaylocation.Interval = 60 * 60 * 1000;
            this.timer_changepaylocation.Tick += new System.EventHandler(this.timer_changepaylocation_Tick);
            this.timer_AutoPrint.Interval = 5000;
            this.timer_AutoPrint.Tick += new System.EventHandler(this.timer_AutoPrint_Tick);

            // 
            // plTop
            // 
            this.plTop.BackColor = System.Drawing.Color.FromArgb(101, 173, 63);
            this.plTop.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plTop.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.plTop.Controls.Add(this.lbWddTopNum);
            this.plTop.Controls.Add(this.lbLockNoAndVer);
            this.plTop.Controls.Add(this.picNotice);
            this.plTop.Controls.Add(this.picWxOrder);
            this.plTop.Controls.Add(this.picGZOrder);
            this.plTop.Controls.Add(this.lblAuditUser);
            this.plTop.Controls.Add(this.picProduct);
            this.plTop.Controls.Add(this.lbMainVersionName);
            this.plTop.Controls.Add(this.plMessage);
            this.plTop.Controls.Add(this.picLogo);
            this.plTop.Controls.Add(this.picProductName);
            this.plTop.DisplayBorder = DisplayBorder.Hide;
            this.plTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTop.IsFastTot = false;
            this.plTop.Location = new System.Drawing.Point(0, 0);
            this.plTop.Margin = new System.Windows.Forms.Padding(0);
            this.plTop.Name = "plTop";
            this.plTop.RoundeStyle = RoundStyle.None;
            this.plTop.Size = new System.Drawing.Size(1024, 45);
            this.plTop.TabIndex = 5;
            // 
            // lbWddTopNum
            // 
            this.lbWddTopNum.AutoSize = true;
            this.lbWddTopNum.BackColor = System.Drawing.Color.Red;
            this.lbWddTopNum.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbWddTopNum.ForeColor = System.Drawing.Color.White;
            this.lbWddTopNum.Location = new System.Drawing.Point(246, 23);
            this.lbWddTopNum.Name = "lbWddTopNum";
            this.lbWddTopNum.Size = new System.Drawing.Size(12, 12);
            this.lbWddTopNum.TabIndex = 38;
            this.lbWddTopNum.Text = "1";
            this.lbWddTopNum.Visible = false;
            this.lbWddTopNum.Paint += new System.Windows.Forms.PaintEventHandler(this.lbWddNumFunc_Paint);
            // 
            // lbLockNoAndVer
            // 
            this.lbLockNoAndVer.AutoSize = true;
            this.lbLockNoAndVer.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold);
            this.lbLockNoAndVer.ForeColor = System.Drawing.Color.White;
            this.lbLockNoAndVer.Location = new System.Drawing.Point(285, 3);
            this.lbLockNoAndVer.Name = "lbLockNoAndVer";
            this.lbLockNoAndVer.Size = new System.Drawing.Size(95, 14);
            this.lbLockNoAndVer.TabIndex = 37;
            this.lbLockNoAndVer.Text = "DN:00000000";
            this.lbLockNoAndVer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // picNotice
            // 
            this.picNotice.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picNotice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picNotice.Image = global::eShop5POS.Properties.Resources.notice_no;
            this.picNotice.Location = new System.Drawing.Point(510, 20);
            this.picNotice.Name = "picNotice";
            this.picNotice.Size = new System.Drawing.Size(20, 20);
            this.picNotice.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picNotice.TabIndex = 35;
            this.picNotice.TabStop = false;
            this.picNotice.Click += new System.EventHandler(this.picNoticeNt_Click);
            this.picNotice.MouseHover += new System.EventHandler(this.picNoticeNt_MouseHover);
            // 
            // picWxOrder
            // 
            this.picWxOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picWxOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picWxOrder.Image = global::eShop5POS.Properties.Resources.wx_order_no;
            this.picWxOrder.Location = new System.Drawing.Point(502, 12);
            this.picWxOrder.Name = "picWxOrder";
            this.picWxOrder.Size = new System.Drawing.Size(20, 20);
            this.picWxOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picWxOrder.TabIndex = 34;
            this.picWxOrder.TabStop = false;
            this.picWxOrder.Click += new System.EventHandler(this.picWxOrderNt_Click);
            this.picWxOrder.MouseHover += new System.EventHandler(this.picWxOrderNt_MouseHover);
            // 
            // picGZOrder
            // 
            this.picGZOrder.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picGZOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picGZOrder.Image = global::eShop5POS.Properties.Resources.wx_order_no;
            this.picGZOrder.Location = new System.Drawing.Point(518, 28);
            this.picGZOrder.Name = "picGZOrder";
            this.picGZOrder.Size = new System.Drawing.Size(20, 20);
            this.picGZOrder.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picGZOrder.TabIndex = 36;
            this.picGZOrder.TabStop = false;
            this.picGZOrder.Click += new System.EventHandler(this.picGZOrder_Click);
            this.picGZOrder.MouseHover += new System.EventHandler(this.picGZOrder_MouseHover);


            // 
            // lblAuditUser
            // 
            this.lblAuditUser.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.lblAuditUser.AutoSize = true;
            this.lblAuditUser.BackColor = System.Drawing.Color.Transparent;
            this.lblAuditUser.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.lblAuditUser.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.lblAuditUser.ForeColor = System.Drawing.Color.White;
            this.lblAuditUser.IsMatchLbl = false;
            this.lblAuditUser.Location = new System.Drawing.Point(506, 17);
            this.lblAuditUser.Name = "lblAuditUser";
            this.lblAuditUser.RoundeStyle = RoundStyle.None;
            this.lblAuditUser.Size = new System.Drawing.Size(245, 12);
            this.lblAuditUser.TabIndex = 21;
            this.lblAuditUser.Text = "合法授权用户<示例科技有限公司>";
            this.lblAuditUser.UserProperty = "";
            // 
            // picProduct
            // 
            this.picProduct.BackgroundImage = global::eShop5POS.Properties.Resources.login_title;
            this.picProduct.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.picProduct.Location = new System.Drawing.Point(1, 9);
            this.picProduct.Name = "picProduct";
            this.picProduct.Size = new System.Drawing.Size(105, 28);
            this.picProduct.TabIndex = 22;
            this.picProduct.TabStop = false;
            // 
            // lbMainVersionName
            // 
            this.lbMainVersionName.AutoSize = true;
            this.lbMainVersionName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMainVersionName.ForeColor = System.Drawing.Color.White;
            this.lbMainVersionName.Location = new System.Drawing.Point(112, 16);
            this.lbMainVersionName.Name = "lbMainVersionName";
            this.lbMainVersionName.Size = new System.Drawing.Size(83, 12);
            this.lbMainVersionName.TabIndex = 21;
            this.lbMainVersionName.Text = "商业管理系统";
            // 
            // plMessage
            // 
            this.plMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.plMessage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.plMessage.Controls.Add(this.lbMsgInfo);
            this.plMessage.Location = new System.Drawing.Point(398, 0);
            this.plMessage.Name = "plMessage";
            this.plMessage.Size = new System.Drawing.Size(458, 45);
            this.plMessage.TabIndex = 20;
            // 
            // lbMsgInfo
            // 
            this.lbMsgInfo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMsgInfo.ForeColor = System.Drawing.Color.White;
            this.lbMsgInfo.Location = new System.Drawing.Point(173, 0);
            this.lbMsgInfo.Name = "lbMsgInfo";
            this.lbMsgInfo.Size = new System.Drawing.Size(300, 45);
            this.lbMsgInfo.TabIndex = 19;
            this.lbMsgInfo.Text = "你有新的公告，请注意查收！";
            this.lbMsgInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMsgInfo.Visible = false;
            this.lbMsgInfo.Click += new System.EventHandler(this.lbMsgInfo_Click);
            // 
            // picLogo
            // 
            this.picLogo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picLogo.BackColor = System.Drawing.Color.Transparent;
            this.picLogo.BackgroundImage = global::eShop5POS.Properties.Resources.evmetor_new;
            this.picLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLogo.Location = new System.Drawing.Point(853, 11);
            this.picLogo.Margin = new System.Windows.Forms.Padding(0);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(170, 23);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLogo.TabIndex = 18;
            this.picLogo.TabStop = false;
            // 
            // picProductName
            // 
            this.picProductName.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picProductName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picProductName.Location = new System.Drawing.Point(0, 0);
            this.picProductName.Name = "picProductName";
            this.picProductName.Size = new System.Drawing.Size(1024, 45);
            this.picProductName.TabIndex = 0;
            this.picProductName.TabStop = false;
            // 
            // tblMain
            // 
            this.tblMain.BackColor = System.Drawing.Color.FromArgb(217, 221, 226);
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.plBaseMsg, 0, 3);
            this.tblMain.Controls.Add(this.plMiddleLeft, 0, 1);
            this.tblMain.Controls.Add(this.tblMiddleRight, 1, 1);
            this.tblMain.Controls.Add(this.plBottom, 0, 4);
            this.tblMain.Controls.Add(this.tlCenter, 0, 2);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 5;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblMain.Size = new System.Drawing.Size(1024, 768);
            this.tblMain.TabIndex = 7;
            // 
            // plBaseMsg
            // 
            this.plBaseMsg.BackColor = System.Drawing.Color.White;
            this.plBaseMsg.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plBaseMsg.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plBaseMsg.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblMain.SetColumnSpan(this.plBaseMsg, 2);
            this.plBaseMsg.Controls.Add(this.lbRecepNo);
            this.plBaseMsg.Controls.Add(this.lbRecepNoTip);
            this.plBaseMsg.Controls.Add(this.lbSplit3);
            this.plBaseMsg.Controls.Add(this.lbSplit2);
            this.plBaseMsg.Controls.Add(this.lbSplit1);
            this.plBaseMsg.Controls.Add(this.lblBranchName);
            this.plBaseMsg.Controls.Add(this.lblStatus);
            this.plBaseMsg.Controls.Add(this.lbPosId);
            this.plBaseMsg.Controls.Add(this.lbTime);
            this.plBaseMsg.Controls.Add(this.lbPosTip);
            this.plBaseMsg.Controls.Add(this.lbCashier);
            this.plBaseMsg.Controls.Add(this.lbCashierTips);
            this.plBaseMsg.DisplayBorder = DisplayBorder.Hide;
            this.plBaseMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBaseMsg.IsFastTot = false;
            this.plBaseMsg.Location = new System.Drawing.Point(8, 663);
            this.plBaseMsg.Margin = new System.Windows.Forms.Padding(8, 0, 8, 5);
            this.plBaseMsg.Name = "plBaseMsg";
            this.plBaseMsg.RoundeStyle = RoundStyle.None;
            this.plBaseMsg.Size = new System.Drawing.Size(1008, 30);
            this.plBaseMsg.TabIndex = 16;
            // 
            // lbRecepNo
            // 
            this.lbRecepNo.AutoSize = true;
            this.lbRecepNo.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbRecepNo.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbRecepNo.Location = new System.Drawing.Point(261, 17);
            this.lbRecepNo.Name = "lbRecepNo";
            this.lbRecepNo.Size = new System.Drawing.Size(0, 13);
            this.lbRecepNo.TabIndex = 34;
            this.lbRecepNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbRecepNo.Visible = false;
            // 
            // lbRecepNoTip
            //
            this.lbRecepNoTip.AutoSize = true;
            this.lbRecepNoTip.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbRecepNoTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbRecepNoTip.Location = new System.Drawing.Point(253, 9);
            this.lbRecepNoTip.Name = "lbRecepNoTip";
            this.lbRecepNoTip.Size = new System.Drawing.Size(66, 13);
            this.lbRecepNoTip.TabIndex = 33;
            this.lbRecepNoTip.Text = "接待单号:";
            this.lbRecepNoTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbRecepNoTip.Visible = false;
            

            // 
            // lbSplit3
            // 
            this.lbSplit3.BackColor = System.Drawing.Color.FromArgb(217, 221, 226);
            this.lbSplit3.ForeColor = System.Drawing.Color.FromArgb(217, 221, 226);
            this.lbSplit3.Location = new System.Drawing.Point(549, -1);
            this.lbSplit3.Name = "lbSplit3";
            this.lbSplit3.Size = new System.Drawing.Size(2, 31);
            this.lbSplit3.TabIndex = 32;
            this.lbSplit3.Visible = false;
            // 
            // lbSplit2
            // 
            this.lbSplit2.BackColor = System.Drawing.Color.FromArgb(217, 221, 226);
            this.lbSplit2.Location = new System.Drawing.Point(471, -1);
            this.lbSplit2.Name = "lbSplit2";
            this.lbSplit2.Size = new System.Drawing.Size(2, 31);
            this.lbSplit2.TabIndex = 31;
            this.lbSplit2.Visible = false;
            // 
            // lbSplit1
            // 
            this.lbSplit1.BackColor = System.Drawing.Color.FromArgb(217, 221, 226);
            this.lbSplit1.Location = new System.Drawing.Point(136, -1);
            this.lbSplit1.Name = "lbSplit1";
            this.lbSplit1.Size = new System.Drawing.Size(2, 31);
            this.lbSplit1.TabIndex = 30;
            this.lbSplit1.Visible = false;
            // 
            // lblBranchName
            // 
            this.lblBranchName.AutoSize = true;
            this.lblBranchName.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblBranchName.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lblBranchName.Location = new System.Drawing.Point(10, 8);
            this.lblBranchName.Name = "lblBranchName";
            this.lblBranchName.Size = new System.Drawing.Size(33, 13);
            this.lblBranchName.TabIndex = 20;
            this.lblBranchName.Text = "总部";
            this.lblBranchName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.AutoSize = true;
            this.lblStatus.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblStatus.ForeColor = System.Drawing.Color.FromArgb(101, 173, 63);
            this.lblStatus.Location = new System.Drawing.Point(714, 7);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(40, 16);
            this.lblStatus.TabIndex = 27;
            this.lblStatus.Text = "联网";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStatus.Click += new System.EventHandler(this.lblStatus_Click);
            // 
            // lbPosId
            // 
            this.lbPosId.AutoSize = true;
            this.lbPosId.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPosId.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbPosId.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbPosId.Location = new System.Drawing.Point(132, 8);
            this.lbPosId.Name = "lbPosId";
            this.lbPosId.Size = new System.Drawing.Size(35, 13);
            this.lbPosId.TabIndex = 12;
            this.lbPosId.Text = "0001";
            this.lbPosId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbTime
            // 
            this.lbTime.AutoSize = true;
            this.lbTime.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbTime.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbTime.Location = new System.Drawing.Point(559, 8);
            this.lbTime.Name = "lbTime";
            this.lbTime.Size = new System.Drawing.Size(140, 13);
            this.lbTime.TabIndex = 26;
            this.lbTime.Text = "2013-06-14 14:49:25";
            this.lbTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbPosTip
            // 
            this.lbPosTip.AutoSize = true;
            this.lbPosTip.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPosTip.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbPosTip.Location = new System.Drawing.Point(73, 8);
            this.lbPosTip.Name = "lbPosTip";
            this.lbPosTip.Size = new System.Drawing.Size(53, 13);
            this.lbPosTip.TabIndex = 4;
            this.lbPosTip.Text = "收银台:";
            this.lbPosTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbCashier
            // 
            this.lbCashier.AutoSize = true;
            this.lbCashier.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbCashier.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbCashier.Location = new System.Drawing.Point(267, 8);
            this.lbCashier.Name = "lbCashier";
            this.lbCashier.Size = new System.Drawing.Size(88, 13);
            this.lbCashier.TabIndex = 17;
            this.lbCashier.Text = "1001(管理员)";
            this.lbCashier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbCashierTips
            // 
            this.lbCashierTips.AutoSize = true;
            this.lbCashierTips.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbCashierTips.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbCashierTips.Location = new System.Drawing.Point(203, 8);
            this.lbCashierTips.Name = "lbCashierTips";
            this.lbCashierTips.Size = new System.Drawing.Size(53, 13);
            this.lbCashierTips.TabIndex = 6;
            this.lbCashierTips.Text = "收银员:";
            this.lbCashierTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plMiddleLeft
            // 
            this.plMiddleLeft.BackColor = System.Drawing.Color.White;
            this.plMiddleLeft.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plMiddleLeft.BorderColor = System.Drawing.Color.White;
            this.plMiddleLeft.BorderType = System.Windows.Forms.DockStyle.Fill;
            this.plMiddleLeft.Controls.Add(this.lbSaleMan);
            this.plMiddleLeft.Controls.Add(this.lbPdCls);
            this.plMiddleLeft.Controls.Add(this.lbPdRange);
            this.plMiddleLeft.Controls.Add(this.lbPdStm);
            this.plMiddleLeft.Controls.Add(this.lbPdNo);
            this.plMiddleLeft.Controls.Add(this.lbPdClsTips);
            this.plMiddleLeft.Controls.Add(this.lbPdRangeTips);
            this.plMiddleLeft.Controls.Add(this.lbPdStmTips);
            this.plMiddleLeft.Controls.Add(this.lbPdNoTips);
            this.plMiddleLeft.Controls.Add(this.vipPlusSign);
            this.plMiddleLeft.Controls.Add(this.lbLastSheet);
            this.plMiddleLeft.Controls.Add(this.lbVipNameTips);
            this.plMiddleLeft.Controls.Add(this.lbSaleManTips);
            this.plMiddleLeft.Controls.Add(this.lbLastChgFlag);
            this.plMiddleLeft.Controls.Add(this.lbLastAmtFlag);
            this.plMiddleLeft.Controls.Add(this.lbLastChgText);
            this.plMiddleLeft.Controls.Add(this.lbVipRetAmt);
            this.plMiddleLeft.Controls.Add(this.lbVipName);
            this.plMiddleLeft.Controls.Add(this.lbLastAmtText);
            this.plMiddleLeft.Controls.Add(this.lblRemainNum);
            this.plMiddleLeft.Controls.Add(this.lbFoodCardTips);
            this.plMiddleLeft.Controls.Add(this.lbLastSheetText);
            this.plMiddleLeft.DisplayBorder = DisplayBorder.Hide;
            this.plMiddleLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMiddleLeft.DrawBorder = false;
            this.plMiddleLeft.IsFastTot = false;
            this.plMiddleLeft.Location = new System.Drawing.Point(8, 51);
            this.plMiddleLeft.Margin = new System.Windows.Forms.Padding(8, 6, 0, 6);
            this.plMiddleLeft.Name = "plMiddleLeft";
            this.plMiddleLeft.RoundeStyle = RoundStyle.All;
            this.plMiddleLeft.Size = new System.Drawing.Size(442, 93);
            this.plMiddleLeft.TabIndex = 0;
            this.plMiddleLeft.Tag = "销售信息区域";
            // 
            // lbSaleMan
            // 
            this.lbSaleMan.AutoSize = true;
            this.lbSaleMan.BackColor = System.Drawing.Color.White;
            this.lbSaleMan.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbSaleMan.Location = new System.Drawing.Point(302, 16);
            this.lbSaleMan.Name = "lbSaleMan";
            this.lbSaleMan.Size = new System.Drawing.Size(101, 12);
            this.lbSaleMan.TabIndex = 22;
            this.lbSaleMan.Text = "[9999]默认营业员";

            // 
            // lbPdCls
            // 
            this.lbPdCls.AutoSize = true;
            this.lbPdCls.BackColor = System.Drawing.Color.White;
            this.lbPdCls.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdCls.Location = new System.Drawing.Point(9000, 68);
            this.lbPdCls.Name = "lbPdCls";
            this.lbPdCls.Size = new System.Drawing.Size(17, 12);
            this.lbPdCls.TabIndex = 43;
            this.lbPdCls.Text = "01";
            // 
            // lbPdRange
            // 
            this.lbPdRange.BackColor = System.Drawing.Color.White;
            this.lbPdRange.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdRange.Location = new System.Drawing.Point(9000, 66);
            this.lbPdRange.Name = "lbPdRange";
            this.lbPdRange.Size = new System.Drawing.Size(59, 13);
            this.lbPdRange.TabIndex = 42;
            this.lbPdRange.Text = "全场盘点";
            this.lbPdRange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPdStm
            // 
            this.lbPdStm.BackColor = System.Drawing.Color.White;
            this.lbPdStm.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdStm.Location = new System.Drawing.Point(9000, 16);
            this.lbPdStm.Name = "lbPdStm";
            this.lbPdStm.Size = new System.Drawing.Size(65, 12);
            this.lbPdStm.TabIndex = 41;
            this.lbPdStm.Text = "罗湖店仓库";
            // 
            // lbPdNo
            // 
            this.lbPdNo.BackColor = System.Drawing.Color.White;
            this.lbPdNo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdNo.Location = new System.Drawing.Point(9000, 14);
            this.lbPdNo.Name = "lbPdNo";
            this.lbPdNo.Size = new System.Drawing.Size(116, 18);
            this.lbPdNo.TabIndex = 40;
            this.lbPdNo.Text = "PD00011907080001";
            this.lbPdNo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbPdClsTips
            // 
            this.lbPdClsTips.BackColor = System.Drawing.Color.Transparent;
            this.lbPdClsTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbPdClsTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdClsTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdClsTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbPdClsTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbPdClsTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbPdClsTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdClsTips.ForeColor = System.Drawing.Color.White;
            this.lbPdClsTips.Hover = false;
            this.lbPdClsTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdClsTips.ImageWidth = 30;
            this.lbPdClsTips.Location = new System.Drawing.Point(9000, 1000);
            this.lbPdClsTips.Name = "lbPdClsTips";
            this.lbPdClsTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdClsTips.NextLineTxt = "";
            this.lbPdClsTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdClsTips.Size = new System.Drawing.Size(54, 19);
            this.lbPdClsTips.TabIndex = 39;
            this.lbPdClsTips.Text = "类别品牌";
            this.lbPdClsTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPdRangeTips
            // 
            this.lbPdRangeTips.BackColor = System.Drawing.Color.Transparent;
            this.lbPdRangeTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbPdRangeTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdRangeTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdRangeTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbPdRangeTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbPdRangeTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbPdRangeTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdRangeTips.ForeColor = System.Drawing.Color.White;
            this.lbPdRangeTips.Hover = false;
            this.lbPdRangeTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdRangeTips.ImageWidth = 30;
            this.lbPdRangeTips.Location = new System.Drawing.Point(9000, 64);
            this.lbPdRangeTips.Name = "lbPdRangeTips";
            this.lbPdRangeTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdRangeTips.NextLineTxt = "";
            this.lbPdRangeTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdRangeTips.Size = new System.Drawing.Size(54, 19);
            this.lbPdRangeTips.TabIndex = 38;
            this.lbPdRangeTips.Text = "盘点范围";
            this.lbPdRangeTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPdStmTips
            // 
            this.lbPdStmTips.BackColor = System.Drawing.Color.Transparent;
            this.lbPdStmTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbPdStmTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdStmTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdStmTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbPdStmTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbPdStmTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbPdStmTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdStmTips.ForeColor = System.Drawing.Color.White;
            this.lbPdStmTips.Hover = false;
            this.lbPdStmTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdStmTips.ImageWidth = 30;
            this.lbPdStmTips.Location = new System.Drawing.Point(9000, 12);
            this.lbPdStmTips.Name = "lbPdStmTips";
            this.lbPdStmTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdStmTips.NextLineTxt = "";
            this.lbPdStmTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdStmTips.Size = new System.Drawing.Size(54, 19);
            this.lbPdStmTips.TabIndex = 37;
            this.lbPdStmTips.Text = "盘点仓库";
            this.lbPdStmTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbPdNoTips
            // 
            this.lbPdNoTips.BackColor = System.Drawing.Color.Transparent;
            this.lbPdNoTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbPdNoTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdNoTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdNoTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbPdNoTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbPdNoTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbPdNoTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbPdNoTips.ForeColor = System.Drawing.Color.White;
            this.lbPdNoTips.Hover = false;
            this.lbPdNoTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdNoTips.ImageWidth = 30;
            this.lbPdNoTips.Location = new System.Drawing.Point(9000, 14);
            this.lbPdNoTips.Name = "lbPdNoTips";
            this.lbPdNoTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbPdNoTips.NextLineTxt = "";
            this.lbPdNoTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbPdNoTips.Size = new System.Drawing.Size(54, 19);
            this.lbPdNoTips.TabIndex = 36;
            this.lbPdNoTips.Text = "盘点批号";
            this.lbPdNoTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // vipPlusSign
            // 
            this.vipPlusSign.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.vipPlusSign.Cursor = System.Windows.Forms.Cursors.Hand;
            this.vipPlusSign.Image = global::eShop5POS.Properties.Resources.vip_plus;
            this.vipPlusSign.Location = new System.Drawing.Point(236, 37);
            this.vipPlusSign.Name = "vipPlusSign";
            this.vipPlusSign.Size = new System.Drawing.Size(20, 18);
            this.vipPlusSign.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.vipPlusSign.TabIndex = 34;
            this.vipPlusSign.TabStop = false;
            // 
            // lbLastSheet
            // 
            this.lbLastSheet.BackColor = System.Drawing.Color.Transparent;
            this.lbLastSheet.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbLastSheet.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbLastSheet.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbLastSheet.DisableForeColor = System.Drawing.Color.Gray;
            this.lbLastSheet.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastSheet.ForeColor = System.Drawing.Color.White;
            this.lbLastSheet.Hover = false;
            this.lbLastSheet.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbLastSheet.ImageWidth = 30;
            this.lbLastSheet.Location = new System.Drawing.Point(11, 64);
            this.lbLastSheet.Name = "lbLastSheet";
            this.lbLastSheet.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbLastSheet.NextLineTxt = "";
            this.lbLastSheet.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbLastSheet.Size = new System.Drawing.Size(54, 19);
            this.lbLastSheet.TabIndex = 33;
            this.lbLastSheet.Text = "上一单";
            this.lbLastSheet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbVipNameTips
            // 
            this.lbVipNameTips.BackColor = System.Drawing.Color.Transparent;
            this.lbVipNameTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbVipNameTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbVipNameTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbVipNameTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbVipNameTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipNameTips.ForeColor = System.Drawing.Color.White;
            this.lbVipNameTips.Hover = false;
            this.lbVipNameTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbVipNameTips.ImageWidth = 30;
            this.lbVipNameTips.Location = new System.Drawing.Point(11, 13);
            this.lbVipNameTips.Name = "lbVipNameTips";
            this.lbVipNameTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbVipNameTips.NextLineTxt = "";
            this.lbVipNameTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbVipNameTips.Size = new System.Drawing.Size(54, 19);
            this.lbVipNameTips.TabIndex = 32;
            this.lbVipNameTips.Text = "现会员";
            this.lbVipNameTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbSaleManTips
            // 
            this.lbSaleManTips.BackColor = System.Drawing.Color.Transparent;
            this.lbSaleManTips.BaseColor = System.Drawing.Color.FromArgb(33, 137, 234);
            this.lbSaleManTips.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTips.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTips.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbSaleManTips.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbSaleManTips.DisableForeColor = System.Drawing.Color.Gray;
            this.lbSaleManTips.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbSaleManTips.ForeColor = System.Drawing.Color.White;
            this.lbSaleManTips.Hover = false;
            this.lbSaleManTips.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbSaleManTips.ImageWidth = 30;
            this.lbSaleManTips.Location = new System.Drawing.Point(244, 13);
            this.lbSaleManTips.Margin = new System.Windows.Forms.Padding(0);
            this.lbSaleManTips.Name = "lbSaleManTips";
            this.lbSaleManTips.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbSaleManTips.NextLineTxt = "";
            this.lbSaleManTips.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lbSaleManTips.Size = new System.Drawing.Size(54, 19);
            this.lbSaleManTips.TabIndex = 31;
            this.lbSaleManTips.Text = "营业员";
            this.lbSaleManTips.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbLastChgFlag
            // 
            this.lbLastChgFlag.AutoSize = true;
            this.lbLastChgFlag.BackColor = System.Drawing.Color.White;
            this.lbLastChgFlag.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastChgFlag.ForeColor = System.Drawing.Color.FromArgb(134, 134, 134);
            this.lbLastChgFlag.Location = new System.Drawing.Point(407, 70);
            this.lbLastChgFlag.Name = "lbLastChgFlag";
            this.lbLastChgFlag.Size = new System.Drawing.Size(29, 12);
            this.lbLastChgFlag.TabIndex = 30;
            this.lbLastChgFlag.Text = "(找)";
            this.lbLastChgFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastAmtFlag
            // 
            this.lbLastAmtFlag.AutoSize = true;
            this.lbLastAmtFlag.BackColor = System.Drawing.Color.White;
            this.lbLastAmtFlag.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastAmtFlag.ForeColor = System.Drawing.Color.FromArgb(134, 134, 134);
            this.lbLastAmtFlag.Location = new System.Drawing.Point(304, 70);
            this.lbLastAmtFlag.Name = "lbLastAmtFlag";
            this.lbLastAmtFlag.Size = new System.Drawing.Size(29, 12);
            this.lbLastAmtFlag.TabIndex = 29;
            this.lbLastAmtFlag.Text = "(实)";
            this.lbLastAmtFlag.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbLastChgText
            // 
            this.lbLastChgText.BackColor = System.Drawing.Color.White;
            this.lbLastChgText.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastChgText.ForeColor = System.Drawing.Color.FromArgb(204, 153, 0);
            this.lbLastChgText.Location = new System.Drawing.Point(329, 61);
            this.lbLastChgText.Name = "lbLastChgText";
            this.lbLastChgText.Size = new System.Drawing.Size(76, 24);
            this.lbLastChgText.TabIndex = 9;
            this.lbLastChgText.Text = "10.12";
            this.lbLastChgText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbVipRetAmt
            // 
            this.lbVipRetAmt.AutoSize = true;
            this.lbVipRetAmt.BackColor = System.Drawing.Color.White;
            this.lbVipRetAmt.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipRetAmt.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbVipRetAmt.Location = new System.Drawing.Point(157, 35);
            this.lbVipRetAmt.Name = "lbVipRetAmt";
            this.lbVipRetAmt.Size = new System.Drawing.Size(0, 12);
            this.lbVipRetAmt.TabIndex = 28;
            this.lbVipRetAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbVipName
            // 
            this.lbVipName.BackColor = System.Drawing.Color.White;
            this.lbVipName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipName.Location = new System.Drawing.Point(71, 13);
            this.lbVipName.Name = "lbVipName";
            this.lbVipName.Size = new System.Drawing.Size(142, 18);
            this.lbVipName.TabIndex = 25;
            this.lbVipName.Text = "[111111]王大锤";
            this.lbVipName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbVipName.TextChanged += new System.EventHandler(this.lbVipName_TextChanged);
            // 
            // lbLastAmtText
            // 
            this.lbLastAmtText.BackColor = System.Drawing.Color.White;
            this.lbLastAmtText.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastAmtText.ForeColor = System.Drawing.Color.FromArgb(102, 102, 102);
            this.lbLastAmtText.Location = new System.Drawing.Point(219, 61);
            this.lbLastAmtText.Name = "lbLastAmtText";
            this.lbLastAmtText.Size = new System.Drawing.Size(89, 24);
            this.lbLastAmtText.TabIndex = 3;
            this.lbLastAmtText.Text = "100000.12";
            this.lbLastAmtText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbLastAmtText.TextChanged += new System.EventHandler(this.lbLastAmtText_TextChanged);
            // 
            // lblRemainNum
            // 
            this.lblRemainNum.AutoSize = true;
            this.lblRemainNum.BackColor = System.Drawing.Color.White;
            this.lblRemainNum.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblRemainNum.Location = new System.Drawing.Point(71, 35);
            this.lblRemainNum.Name = "lblRemainNum";
            this.lblRemainNum.Size = new System.Drawing.Size(0, 12);
            this.lblRemainNum.TabIndex = 12;
            this.lblRemainNum.Tag = "积分：";
            this.lblRemainNum.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblRemainNum.TextChanged += new System.EventHandler(this.lblRemainNum_TextChanged);
            // 
            // lbFoodCardTips
            // 
            this.lbFoodCardTips.AutoSize = true;
            this.lbFoodCardTips.BackColor = System.Drawing.Color.White;
            this.lbFoodCardTips.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold);
            this.lbFoodCardTips.ForeColor = System.Drawing.Color.Red;
            this.lbFoodCardTips.Location = new System.Drawing.Point(240, 40);
            this.lbFoodCardTips.Name = "lbFoodCardTips";
            this.lbFoodCardTips.Size = new System.Drawing.Size(60, 16);
            this.lbFoodCardTips.TabIndex = 25;
            this.lbFoodCardTips.Text = "牌 号:";
            this.lbFoodCardTips.Visible = false;
            // 
            // lbLastSheetText
            // 
            this.lbLastSheetText.AutoSize = true;
            this.lbLastSheetText.BackColor = System.Drawing.Color.White;
            this.lbLastSheetText.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbLastSheetText.Location = new System.Drawing.Point(64, 68);
            this.lbLastSheetText.Name = "lbLastSheetText";
            this.lbLastSheetText.Size = new System.Drawing.Size(119, 13);
            this.lbLastSheetText.TabIndex = 1;
            this.lbLastSheetText.Text = "0001201507100004";
            this.lbLastSheetText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tblMiddleRight
            // 
            this.tblMiddleRight.BackColor = System.Drawing.Color.Transparent;
            this.tblMiddleRight.ColumnCount = 4;
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblMiddleRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tblMiddleRight.Controls.Add(this.lblcxmgess, 0, 0);
            this.tblMiddleRight.Controls.Add(this.pnlDP, 1, 0);
            this.tblMiddleRight.Controls.Add(this.btnFastTot, 2, 0);
            this.tblMiddleRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMiddleRight.Location = new System.Drawing.Point(458, 51);
            this.tblMiddleRight.Margin = new System.Windows.Forms.Padding(8, 6, 8, 6);
            this.tblMiddleRight.Name = "tblMiddleRight";
            this.tblMiddleRight.RowCount = 1;
            this.tblMiddleRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMiddleRight.Size = new System.Drawing.Size(558, 93);
            this.tblMiddleRight.TabIndex = 1;
            // 
            // lblcxmgess
            // 
            this.lblcxmgess.BackColor = System.Drawing.Color.Transparent;
            this.lblcxmgess.BaseColor = System.Drawing.Color.White;
            this.lblcxmgess.BorderColor = System.Drawing.Color.White;
            this.lblcxmgess.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lblcxmgess.DisableBorderColor = System.Drawing.Color.Gray;
            this.lblcxmgess.DisableForeColor = System.Drawing.Color.Gray;
            this.lblcxmgess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblcxmgess.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lblcxmgess.ForeColor = System.Drawing.Color.Black;
            this.lblcxmgess.Hover = false;
            this.lblcxmgess.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lblcxmgess.ImageWidth = 30;
            this.lblcxmgess.Location = new System.Drawing.Point(0, 0);
            this.lblcxmgess.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.lblcxmgess.Name = "lblcxmgess";
            this.lblcxmgess.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lblcxmgess.NextLineTxt = "";
            this.lblcxmgess.Padding = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.lblcxmgess.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.lblcxmgess.Size = new System.Drawing.Size(205, 93);
            this.lblcxmgess.TabIndex = 6;
            this.lblcxmgess.Tag = "促销：";
            this.lblcxmgess.Text = "促销：";
            this.lblcxmgess.TopLeftTxtColor = System.Drawing.Color.Black;
            this.lblcxmgess.TxtFullCover = true;
            // 
            // pnlDP
            // 
            this.pnlDP.BackColor = System.Drawing.Color.White;
            this.pnlDP.Controls.Add(this.tpItemMatch);
            this.pnlDP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDP.Location = new System.Drawing.Point(215, 0);
            this.pnlDP.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.pnlDP.Name = "pnlDP";
            this.pnlDP.Size = new System.Drawing.Size(205, 93);
            this.pnlDP.TabIndex = 7;
            // 
            // tpItemMatch
            // 
            this.tpItemMatch.ColumnCount = 1;
            this.tpItemMatch.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tpItemMatch.Controls.Add(this.lblTips, 0, 0);
            this.tpItemMatch.Controls.Add(this.lblDemo, 0, 2);
            this.tpItemMatch.Controls.Add(this.lblMatchItem, 0, 1);
            this.tpItemMatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tpItemMatch.Location = new System.Drawing.Point(0, 0);
            this.tpItemMatch.Name = "tpItemMatch";
            this.tpItemMatch.RowCount = 3;
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpItemMatch.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tpItemMatch.Size = new System.Drawing.Size(205, 93);
            this.tpItemMatch.TabIndex = 3;
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTips.Font = new System.Drawing.Font("微软雅黑", 11F);
            this.lblTips.ForeColor = System.Drawing.Color.Red;
            this.lblTips.Location = new System.Drawing.Point(3, 0);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(199, 25);
            this.lblTips.TabIndex = 0;
            this.lblTips.Text = "搭配建议：";
            this.lblTips.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDemo
            // 
            this.lblDemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblDemo.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblDemo.Location = new System.Drawing.Point(3, 59);
            this.lblDemo.Name = "lblDemo";
            this.lblDemo.Size = new System.Drawing.Size(199, 34);
            this.lblDemo.TabIndex = 2;
            this.lblDemo.Text = "123456789012345678901234567890123456789012345678901234567890 ";
            this.lblDemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblMatchItem
            // 
            this.lblMatchItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMatchItem.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.lblMatchItem.Location = new System.Drawing.Point(3, 25);
            this.lblMatchItem.Name = "lblMatchItem";
            this.lblMatchItem.Size = new System.Drawing.Size(199, 34);
            this.lblMatchItem.TabIndex = 1;
            this.lblMatchItem.Text = "123456789012345678901234567890";
            this.lblMatchItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnFastTot
            // 
            this.btnFastTot.BackColor = System.Drawing.Color.Transparent;
            this.btnFastTot.BaseColor = System.Drawing.Color.FromArgb(52, 102, 103);
            this.btnFastTot.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.tblMiddleRight.SetColumnSpan(this.btnFastTot, 2);
            this.btnFastTot.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnFastTot.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnFastTot.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnFastTot.DisableForeColor = System.Drawing.Color.Gray;
            this.btnFastTot.DrawBorder = false;
            this.btnFastTot.Font = new System.Drawing.Font("Arial", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.btnFastTot.ForeColor = System.Drawing.Color.Red;
            this.btnFastTot.Hover = false;
            this.btnFastTot.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnFastTot.ImageWidth = 30;
            this.btnFastTot.Location = new System.Drawing.Point(430, 0);
            this.btnFastTot.Margin = new System.Windows.Forms.Padding(0);
            this.btnFastTot.Name = "btnFastTot";
            this.btnFastTot.NextLineFont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.btnFastTot.NextLineTxt = "";
            this.btnFastTot.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnFastTot.Size = new System.Drawing.Size(128, 93);
            this.btnFastTot.TabIndex = 0;
            this.btnFastTot.Tag = "tot";
            this.btnFastTot.Text = "0.00";
            this.btnFastTot.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnFastTot.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // plBottom
            // 
            this.plBottom.BackColor = System.Drawing.Color.Gray;
            this.plBottom.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.plBottom.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.plBottom.BorderType = System.Windows.Forms.DockStyle.None;
            this.tblMain.SetColumnSpan(this.plBottom, 2);
            this.plBottom.Controls.Add(this.lbWddNumFunc);
            this.plBottom.Controls.Add(this.tblBottom);
            this.plBottom.DisplayBorder = DisplayBorder.Hide;
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plBottom.IsFastTot = false;
            this.plBottom.Location = new System.Drawing.Point(0, 698);
            this.plBottom.Margin = new System.Windows.Forms.Padding(0);
            this.plBottom.Name = "plBottom";
            this.plBottom.RoundeStyle = RoundStyle.None;
            this.plBottom.Size = new System.Drawing.Size(1024, 70);
            this.plBottom.TabIndex = 2;

			// 
            // lbWddNumFunc
            // 
            this.lbWddNumFunc.AutoSize = true;
            this.lbWddNumFunc.BackColor = System.Drawing.Color.Red;
            this.lbWddNumFunc.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lbWddNumFunc.ForeColor = System.Drawing.Color.White;
            this.lbWddNumFunc.Location = new System.Drawing.Point(480, 10);
            this.lbWddNumFunc.Name = "lbWddNumFunc";
            this.lbWddNumFunc.Size = new System.Drawing.Size(16, 15);
            this.lbWddNumFunc.TabIndex = 39;
            this.lbWddNumFunc.Text = "1";
            this.lbWddNumFunc.Visible = false;
            this.lbWddNumFunc.Paint += new System.Windows.Forms.PaintEventHandler(this.lbWddNumFunc_Paint);
			
            // 
            // tblBottom
            // 
            this.tblBottom.BackColor = System.Drawing.Color.FromArgb(101, 173, 63);
            this.tblBottom.ColumnCount = 10;
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tblBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblBottom.Controls.Add(this.btnFastPrc, 2, 0);
            this.tblBottom.Controls.Add(this.btnFastCan, 1, 0);
            this.tblBottom.Controls.Add(this.btnFastNum, 0, 0);
            this.tblBottom.Controls.Add(this.btnFastExit, 9, 0);
            this.tblBottom.Controls.Add(this.btnFastOther, 8, 0);
            this.tblBottom.Controls.Add(this.btnFuncItemPredict, 7, 0);
            this.tblBottom.Controls.Add(this.btnFastDou, 6, 0);
            this.tblBottom.Controls.Add(this.btnFastVip, 5, 0);
            this.tblBottom.Controls.Add(this.btnFastGdj, 4, 0);
            this.tblBottom.Controls.Add(this.btnFastDct, 3, 0);
            this.tblBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblBottom.Location = new System.Drawing.Point(0, 0);
            this.tblBottom.Margin = new System.Windows.Forms.Padding(0);
            this.tblBottom.Name = "tblBottom";
            this.tblBottom.RowCount = 1;
            this.tblBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tblBottom.Size = new System.Drawing.Size(1024, 70);
            this.tblBottom.TabIndex = 3;
            // 
            // btnFastPrc
            // 
            this.btnFastPrc.BackColor = System.Drawing.Color.Transparent;
            this.btnFastPrc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnFastPrc.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnFastPrc.ForeColor = System.Drawing.Color.White;
            this.btnFastPrc.Location = new System.Drawing.Point(204, 0);
            this.btnFastPrc.Margin = new System.Windows.Forms.Padding(0);


        }







        #endregion


    }
}
