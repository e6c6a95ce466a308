using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using EVMETOR.Common;
using EVMETOR.ESHOP5.Kezhi;
using EVMETOR.MODEL;
using System.Net.NetworkInformation;

namespace eShop5POS
{
    public partial class FrmMain : Form, IFrmMain
    {
        /// <summary>
        /// Keypad keys share one handler keyed by Tag; reset and enter use Click.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.lblItemName.AutoSize = true;
            this.lblItemName.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.lblItemName.Location = new System.Drawing.Point(6, 29);
            this.lblItemName.Name = "lblItemName";
            this.lblItemName.Size = new System.Drawing.Size(56, 14);
            this.lblItemName.TabIndex = 1;
            this.lblItemName.Tag = "品  名:";
            this.lblItemName.Text = "品  名:";
            // 
            // lblItemNo
            // 
            this.lblItemNo.AutoSize = true;
            this.lblItemNo.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.lblItemNo.Location = new System.Drawing.Point(6, 9);
            this.lblItemNo.Name = "lblItemNo";
            this.lblItemNo.Size = new System.Drawing.Size(56, 14);
            this.lblItemNo.TabIndex = 0;
            this.lblItemNo.Tag = "货  号:";
            this.lblItemNo.Text = "货  号:";
            //
            // panelEx2
            // 
            this.panelEx2.BackColor = Color.FromArgb(250, 250, 250);
            this.panelEx2.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.panelEx2.BorderColor = Color.FromArgb(165, 172, 181);
            this.panelEx2.BorderType = DockStyle.None;
            this.panelEx2.Controls.Add(this.lblmoney2);
            this.panelEx2.Controls.Add(this.lblWgt2);
            this.panelEx2.Controls.Add(this.lbSaleTotalQty);
            this.panelEx2.Controls.Add(this.lbSaleTotalAmt);
            this.panelEx2.Controls.Add(this.lblMoney);
            this.panelEx2.Controls.Add(this.lblWeight);
            this.panelEx2.DisplayBorder = DisplayBorder.Hide;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.IsFastTot = false;
            this.panelEx2.Location = new System.Drawing.Point(0, 360);
            this.panelEx2.Margin = new System.Windows.Forms.Padding(0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.RoundeStyle = RoundStyle.None;
            this.panelEx2.Size = new System.Drawing.Size(442, 32);
            this.panelEx2.TabIndex = 6;
            this.panelEx2.Paint += new PaintEventHandler(this.plSaleDown_Paint);
            // 
            // lblmoney2
            // 
            this.lblmoney2.AutoSize = true;
            this.lblmoney2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.lblmoney2.ForeColor = System.Drawing.Color.Red;
            this.lblmoney2.Location = new System.Drawing.Point(303, 6);
            this.lblmoney2.Name = "lblmoney2";
            this.lblmoney2.Size = new System.Drawing.Size(42, 14);
            this.lblmoney2.TabIndex = 18;
            this.lblmoney2.Tag = "金额:";
            this.lblmoney2.Text = "金额:";
            this.lblmoney2.Visible = false;
            // 
            // lblWgt2
            // 
            this.lblWgt2.AutoSize = true;
            this.lblWgt2.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.lblWgt2.ForeColor = System.Drawing.Color.Red;
            this.lblWgt2.Location = new System.Drawing.Point(188, 11);
            this.lblWgt2.Name = "lblWgt2";
            this.lblWgt2.Size = new System.Drawing.Size(42, 14);
            this.lblWgt2.TabIndex = 17;
            this.lblWgt2.Tag = "重量:";
            this.lblWgt2.Text = "重量:";
            this.lblWgt2.Visible = false;
            // 
            // lbSaleTotalQty
            // 
            this.lbSaleTotalQty.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lbSaleTotalQty.Location = new System.Drawing.Point(225, 5);
            this.lbSaleTotalQty.Name = "lbSaleTotalQty";
            this.lbSaleTotalQty.Size = new System.Drawing.Size(81, 24);
            this.lbSaleTotalQty.TabIndex = 7;
            this.lbSaleTotalQty.Text = "9999.99";
            this.lbSaleTotalQty.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSaleTotalQty.Visible = false;
            // 
            // lbSaleTotalAmt
            // 
            this.lbSaleTotalAmt.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.lbSaleTotalAmt.Location = new System.Drawing.Point(333, 4);
            this.lbSaleTotalAmt.Name = "lbSaleTotalAmt";
            this.lbSaleTotalAmt.Size = new System.Drawing.Size(93, 24);
            this.lbSaleTotalAmt.TabIndex = 16;
            this.lbSaleTotalAmt.Text = "9999.99";
            this.lbSaleTotalAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbSaleTotalAmt.Visible = false;
            // 
            // lblMoney
            // 
            this.lblMoney.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.lblMoney.AutoSize = true;
            this.lblMoney.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblMoney.ForeColor = System.Drawing.Color.Red;
            this.lblMoney.Location = new System.Drawing.Point(60, 11);
            this.lblMoney.Name = "lblMoney";
            this.lblMoney.Size = new System.Drawing.Size(52, 14);
            this.lblMoney.TabIndex = 7;
            this.lblMoney.Tag = "金额：";
            this.lblMoney.Text = "金额：";
            this.lblMoney.Visible = false;
            // 
            // lblWeight
            // 
            this.lblWeight.Anchor = ((AnchorStyles)((AnchorStyles.Right)));
            this.lblWeight.AutoSize = true;
            this.lblWeight.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.lblWeight.ForeColor = System.Drawing.Color.Red;
            this.lblWeight.Location = new System.Drawing.Point(165, 11);
            this.lblWeight.Name = "lblWeight";
            this.lblWeight.Size = new System.Drawing.Size(52, 14);
            this.lblWeight.TabIndex = 6;
            this.lblWeight.Tag = "重量：";
            this.lblWeight.Text = "重量：";
            this.lblWeight.Visible = false;
            //
            // plButton
            // 
            this.plButton.BackColor = Color.FromArgb(217, 221, 226);
            this.plButton.BackgroundColor = Color.FromArgb(228, 228, 228);
            this.plButton.BorderColor = Color.FromArgb(165, 172, 181);
            this.plButton.BorderType = DockStyle.None;
            this.plButton.Controls.Add(this.tblClsAndItem);
            this.plButton.Controls.Add(this.tblNum);
            this.plButton.DisplayBorder = DisplayBorder.Hide;
            this.plButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plButton.IsFastTot = false;
            this.plButton.Location = new System.Drawing.Point(542, 0);
            this.plButton.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            this.plButton.Name = "plButton";
            this.plButton.Padding = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.plButton.RoundeStyle = RoundStyle.None;
            this.plButton.Size = new System.Drawing.Size(474, 513);
            this.plButton.TabIndex = 6;
            //
            // tblClsAndItem
            // 
            this.tblClsAndItem.BackColor = Color.FromArgb(217, 221, 226);
            this.tblClsAndItem.ColumnCount = 5;
            this.tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            this.tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            this.tblClsAndItem.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tblClsAndItem.Controls.Add(this.btnClsSmallUp, 0, 0);
            this.tblClsAndItem.Controls.Add(this.plCxMessage, 0, 4);
            this.tblClsAndItem.Controls.Add(this.plItem, 0, 2);
            this.tblClsAndItem.Controls.Add(this.plClsBig, 1, 0);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallRight, 4, 1);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallLeft, 0, 1);
            this.tblClsAndItem.Controls.Add(this.plClsSmall, 1, 1);
            this.tblClsAndItem.Controls.Add(this.btnClsSmallDown, 4, 0);
            this.tblClsAndItem.Location = new System.Drawing.Point(2, 1);
            this.tblClsAndItem.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.tblClsAndItem.Name = "tblClsAndItem";
            this.tblClsAndItem.RowCount = 5;
            this.tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 60F));
            this.tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblClsAndItem.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tblClsAndItem.Size = new System.Drawing.Size(168, 345);
            this.tblClsAndItem.TabIndex = 0;
            // 
            // btnClsSmallUp
            // 
            this.btnClsSmallUp.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallUp.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallUp.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnClsSmallUp.Location = new System.Drawing.Point(6, 2);
            this.btnClsSmallUp.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.btnClsSmallUp.Name = "btnClsSmallUp";
            this.btnClsSmallUp.Size = new System.Drawing.Size(44, 58);
            this.btnClsSmallUp.TabIndex = 3;
            this.btnClsSmallUp.Tag = "BigCls&PriorPage";
            this.btnClsSmallUp.Text = "<";
            this.btnClsSmallUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsSmallUp.Click += new System.EventHandler(this.btnTouchScreenForBigCls_Click);
            this.btnClsSmallUp.Paint += new PaintEventHandler(btnClsSmallLeft_Paint);
            // 
            // plCxMessage
            // 
            this.plCxMessage.BackColor = Color.FromArgb(255, 255, 238);
            this.plCxMessage.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.plCxMessage.BorderColor = Color.FromArgb(165, 172, 181);
            this.plCxMessage.BorderType = DockStyle.None;
            this.tblClsAndItem.SetColumnSpan(this.plCxMessage, 5);
            this.plCxMessage.DisplayBorder = DisplayBorder.Hide;
            this.plCxMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plCxMessage.IsFastTot = false;
            this.plCxMessage.Location = new System.Drawing.Point(0, 346);
            this.plCxMessage.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.plCxMessage.Name = "plCxMessage";
            this.plCxMessage.RoundeStyle = RoundStyle.None;
            this.plCxMessage.Size = new System.Drawing.Size(168, 1);
            this.plCxMessage.TabIndex = 1;
            // 
            // plItem
            // 
            this.plItem.BackColor = Color.FromArgb(217, 221, 226);
            this.plItem.BackgroundColor = Color.FromArgb(228, 228, 228);
            this.plItem.BorderColor = Color.FromArgb(165, 172, 181);
            this.plItem.BorderType = DockStyle.None;
            this.tblClsAndItem.SetColumnSpan(this.plItem, 5);
            this.plItem.DisplayBorder = DisplayBorder.Hide;
            this.plItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plItem.IsFastTot = false;
            this.plItem.Location = new System.Drawing.Point(0, 120);
            this.plItem.Margin = new System.Windows.Forms.Padding(0);
            this.plItem.Name = "plItem";
            this.plItem.RoundeStyle = RoundStyle.None;
            this.tblClsAndItem.SetRowSpan(this.plItem, 2);
            this.plItem.Size = new System.Drawing.Size(168, 225);
            this.plItem.TabIndex = 6;
            // 
            // plClsBig
            // 
            this.plClsBig.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.plClsBig.BorderColor = Color.FromArgb(165, 172, 181);
            this.plClsBig.BorderType = DockStyle.None;
            this.plClsBig.DisplayBorder = DisplayBorder.Hide;
            this.plClsBig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsBig.IsFastTot = false;
            this.plClsBig.Location = new System.Drawing.Point(50, 2);
            this.plClsBig.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.plClsBig.Name = "plClsBig";
            this.plClsBig.RoundeStyle = RoundStyle.None;
            this.plClsBig.Size = new System.Drawing.Size(38, 58);
            this.plClsBig.TabIndex = 8;
            // 
            // btnClsSmallRight
            // 
            this.btnClsSmallRight.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallRight.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallRight.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnClsSmallRight.Location = new System.Drawing.Point(88, 62);
            this.btnClsSmallRight.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnClsSmallRight.Name = "btnClsSmallRight";
            this.btnClsSmallRight.Size = new System.Drawing.Size(80, 58);
            this.btnClsSmallRight.TabIndex = 2;
            this.btnClsSmallRight.Tag = "SmallCls&NextPage";
            this.btnClsSmallRight.Text = ">";
            this.btnClsSmallRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsSmallRight.Click += new System.EventHandler(this.btnTouchScreenForSmallCls_Click);
            // 
            // btnClsSmallLeft
            // 
            this.btnClsSmallLeft.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallLeft.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallLeft.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnClsSmallLeft.Location = new System.Drawing.Point(6, 62);
            this.btnClsSmallLeft.Margin = new System.Windows.Forms.Padding(6, 2, 0, 0);
            this.btnClsSmallLeft.Name = "btnClsSmallLeft";
            this.btnClsSmallLeft.Size = new System.Drawing.Size(44, 58);
            this.btnClsSmallLeft.TabIndex = 0;
            this.btnClsSmallLeft.Tag = "SmallCls&PriorPage";
            this.btnClsSmallLeft.Text = "<";
            this.btnClsSmallLeft.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsSmallLeft.Click += new System.EventHandler(this.btnTouchScreenForSmallCls_Click);
            this.btnClsSmallLeft.Paint += new PaintEventHandler(btnClsSmallLeft_Paint);
            // 
            // plClsSmall
            // 
            this.plClsSmall.BackColor = Color.FromArgb(80, 255, 255);
            this.plClsSmall.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.plClsSmall.BorderColor = Color.FromArgb(165, 172, 181);
            this.plClsSmall.BorderType = DockStyle.None;
            this.plClsSmall.DisplayBorder = DisplayBorder.Hide;
            this.plClsSmall.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plClsSmall.IsFastTot = false;
            this.plClsSmall.Location = new System.Drawing.Point(50, 62);
            this.plClsSmall.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.plClsSmall.Name = "plClsSmall";
            this.plClsSmall.RoundeStyle = RoundStyle.None;
            this.plClsSmall.Size = new System.Drawing.Size(38, 58);
            this.plClsSmall.TabIndex = 7;
            this.plClsSmall.Paint += new PaintEventHandler(plClsSmall_Paint);
            // 
            // btnClsSmallDown
            // 
            this.btnClsSmallDown.BackColor = System.Drawing.Color.Transparent;
            this.btnClsSmallDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnClsSmallDown.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold);
            this.btnClsSmallDown.ForeColor = System.Drawing.Color.FromArgb(32, 32, 32);
            this.btnClsSmallDown.Location = new System.Drawing.Point(88, 2);
            this.btnClsSmallDown.Margin = new System.Windows.Forms.Padding(0, 2, 0, 0);
            this.btnClsSmallDown.Name = "btnClsSmallDown";
            this.btnClsSmallDown.Size = new System.Drawing.Size(80, 58);
            this.btnClsSmallDown.TabIndex = 4;
            this.btnClsSmallDown.Tag = "BigCls&NextPage";
            this.btnClsSmallDown.Text = ">";
            this.btnClsSmallDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClsSmallDown.Click += new System.EventHandler(this.btnTouchScreenForBigCls_Click);
            //
            // tblNum
            // 
            this.tblNum.BackColor = Color.FromArgb(217, 221, 226);
            this.tblNum.ColumnCount = 4;
            this.tblNum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblNum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblNum.Controls.Add(this.plNumInput, 0, 1);
            this.tblNum.Controls.Add(this.plItemPredict, 0, 0);
            this.tblNum.Location = new System.Drawing.Point(170, 0);
            this.tblNum.Margin = new System.Windows.Forms.Padding(6, 2, 0, 2);
            this.tblNum.Name = "tblNum";
            this.tblNum.RowCount = 2;
            this.tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, 43.4574F));
            this.tblNum.RowStyles.Add(new RowStyle(SizeType.Percent, 56.5426F));
            this.tblNum.Size = new System.Drawing.Size(299, 345);
            this.tblNum.TabIndex = 0;
            this.tblNum.Visible = false;
            // 
            // plNumInput
            // 
            this.plNumInput.BackColor = Color.White;
            this.plNumInput.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.plNumInput.BorderColor = Color.White;
            this.plNumInput.BorderType = DockStyle.Fill;
            this.tblNum.SetColumnSpan(this.plNumInput, 4);
            this.plNumInput.Controls.Add(this.lbCursor);
            this.plNumInput.Controls.Add(this.tblKeyBoard);
            this.plNumInput.Controls.Add(this.lbInput);
            this.plNumInput.DisplayBorder = DisplayBorder.Hide;
            this.plNumInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plNumInput.DrawBorder = false;
            this.plNumInput.IsFastTot = false;
            this.plNumInput.Location = new System.Drawing.Point(6, 149);
            this.plNumInput.Margin = new System.Windows.Forms.Padding(6, 0, 0, 6);
            this.plNumInput.Name = "plNumInput";
            this.plNumInput.RoundeStyle = RoundStyle.All;
            this.plNumInput.Size = new System.Drawing.Size(293, 190);
            this.plNumInput.TabIndex = 0;
            // 
            // lbCursor
            // 
            this.lbCursor.BackColor = Color.Black;
            this.lbCursor.Font = new System.Drawing.Font("宋体", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbCursor.Location = new System.Drawing.Point(100, 9);
            this.lbCursor.Name = "lbCursor";
            this.lbCursor.Size = new System.Drawing.Size(3, 50);
            this.lbCursor.TabIndex = 1;
            // 
            // tblKeyBoard
            // 
            this.tblKeyBoard.BackColor = Color.White;
            this.tblKeyBoard.ColumnCount = 4;
            this.tblKeyBoard.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.Controls.Add(this.btnSaleNum0, 1, 3);
            this.tblKeyBoard.Controls.Add(this.btnSaleNumDiv, 0, 3);
            this.tblKeyBoard.Controls.Add(this.btnSaleNumBack, 3, 0);
            this.tblKeyBoard.Controls.Add(this.btnSaleNumReset, 3, 1);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum6, 2, 1);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum5, 1, 1);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum4, 0, 1);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum2, 1, 2);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum3, 2, 2);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum9, 2, 0);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum1, 0, 2);
            this.tblKeyBoard.Controls.Add(this.btnSaleNumDot, 2, 3);
            this.tblKeyBoard.Controls.Add(this.btnSaleNumEnter, 3, 2);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum8, 1, 0);
            this.tblKeyBoard.Controls.Add(this.btnSaleNum7, 0, 0);
            this.tblKeyBoard.Location = new System.Drawing.Point(0, 55);
            this.tblKeyBoard.Name = "tblKeyBoard";
            this.tblKeyBoard.RowCount = 4;
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblKeyBoard.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tblKeyBoard.Size = new System.Drawing.Size(293, 135);
            this.tblKeyBoard.TabIndex = 2;
            // 
            // btnSaleNum0
            // 
            this.btnSaleNum0.BackColor = Color.Transparent;
            this.btnSaleNum0.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum0.DrawBorder = true;
            this.btnSaleNum0.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum0.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum0.IsCls = false;
            this.btnSaleNum0.IsGrass = false;
            this.btnSaleNum0.IsItem = false;
            this.btnSaleNum0.IsUpDown = false;
            this.btnSaleNum0.Location = new System.Drawing.Point(77, 100);
            this.btnSaleNum0.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum0.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum0.MyText = "0";
            this.btnSaleNum0.Name = "btnSaleNum0";
            this.btnSaleNum0.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum0.Size = new System.Drawing.Size(65, 31);
            this.btnSaleNum0.TabIndex = 22;
            this.btnSaleNum0.TabStop = false;
            this.btnSaleNum0.Tag = "0";
            this.btnSaleNum0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumDiv
            // 
            this.btnSaleNumDiv.BackColor = Color.Transparent;
            this.btnSaleNumDiv.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNumDiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumDiv.DrawBorder = true;
            this.btnSaleNumDiv.Font = new System.Drawing.Font("宋体", 30F, System.Drawing.FontStyle.Bold);
            this.btnSaleNumDiv.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNumDiv.IsCls = false;
            this.btnSaleNumDiv.IsGrass = false;
            this.btnSaleNumDiv.IsItem = false;
            this.btnSaleNumDiv.IsUpDown = false;
            this.btnSaleNumDiv.Location = new System.Drawing.Point(6, 100);
            this.btnSaleNumDiv.Margin = new System.Windows.Forms.Padding(6, 1, 4, 4);
            this.btnSaleNumDiv.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNumDiv.MyText = "00";
            this.btnSaleNumDiv.Name = "btnSaleNumDiv";
            this.btnSaleNumDiv.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNumDiv.Size = new System.Drawing.Size(63, 31);
            this.btnSaleNumDiv.TabIndex = 25;
            this.btnSaleNumDiv.TabStop = false;
            this.btnSaleNumDiv.Tag = "div";
            this.btnSaleNumDiv.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumBack
            // 
            this.btnSaleNumBack.BackColor = Color.Transparent;
            this.btnSaleNumBack.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNumBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumBack.DrawBorder = true;
            this.btnSaleNumBack.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnSaleNumBack.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNumBack.IsCls = false;
            this.btnSaleNumBack.IsGrass = false;
            this.btnSaleNumBack.IsItem = false;
            this.btnSaleNumBack.IsUpDown = false;
            this.btnSaleNumBack.Location = new System.Drawing.Point(223, 1);
            this.btnSaleNumBack.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.btnSaleNumBack.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNumBack.MyText = "退格";
            this.btnSaleNumBack.Name = "btnSaleNumBack";
            this.btnSaleNumBack.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNumBack.Size = new System.Drawing.Size(70, 28);
            this.btnSaleNumBack.TabIndex = 24;
            this.btnSaleNumBack.TabStop = false;
            this.btnSaleNumBack.Tag = "backspace";
            this.btnSaleNumBack.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumReset
            // 
            this.btnSaleNumReset.BackColor = Color.Transparent;
            this.btnSaleNumReset.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNumReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumReset.DrawBorder = true;
            this.btnSaleNumReset.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnSaleNumReset.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNumReset.IsCls = false;
            this.btnSaleNumReset.IsGrass = false;
            this.btnSaleNumReset.IsItem = false;
            this.btnSaleNumReset.IsUpDown = false;
            this.btnSaleNumReset.Location = new System.Drawing.Point(223, 34);
            this.btnSaleNumReset.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.btnSaleNumReset.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNumReset.MyText = "取消";
            this.btnSaleNumReset.Name = "btnSaleNumReset";
            this.btnSaleNumReset.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNumReset.Size = new System.Drawing.Size(70, 28);
            this.btnSaleNumReset.TabIndex = 23;
            this.btnSaleNumReset.TabStop = false;
            this.btnSaleNumReset.Tag = "reset";
            this.btnSaleNumReset.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum6
            // 
            this.btnSaleNum6.BackColor = Color.Transparent;
            this.btnSaleNum6.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum6.DrawBorder = true;
            this.btnSaleNum6.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum6.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum6.IsCls = false;
            this.btnSaleNum6.IsGrass = false;
            this.btnSaleNum6.IsItem = false;
            this.btnSaleNum6.IsUpDown = false;
            this.btnSaleNum6.Location = new System.Drawing.Point(150, 34);
            this.btnSaleNum6.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum6.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum6.MyText = "6";
            this.btnSaleNum6.Name = "btnSaleNum6";
            this.btnSaleNum6.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum6.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum6.TabIndex = 16;
            this.btnSaleNum6.TabStop = false;
            this.btnSaleNum6.Tag = "6";
            this.btnSaleNum6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum5
            // 
            this.btnSaleNum5.BackColor = Color.Transparent;
            this.btnSaleNum5.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum5.DrawBorder = true;
            this.btnSaleNum5.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum5.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum5.IsCls = false;
            this.btnSaleNum5.IsGrass = false;
            this.btnSaleNum5.IsItem = false;
            this.btnSaleNum5.IsUpDown = false;
            this.btnSaleNum5.Location = new System.Drawing.Point(77, 34);
            this.btnSaleNum5.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum5.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum5.MyText = "5";
            this.btnSaleNum5.Name = "btnSaleNum5";
            this.btnSaleNum5.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum5.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum5.TabIndex = 15;
            this.btnSaleNum5.TabStop = false;
            this.btnSaleNum5.Tag = "5";
            this.btnSaleNum5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum4
            // 
            this.btnSaleNum4.BackColor = Color.Transparent;
            this.btnSaleNum4.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum4.DrawBorder = true;
            this.btnSaleNum4.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum4.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum4.IsCls = false;
            this.btnSaleNum4.IsGrass = false;
            this.btnSaleNum4.IsItem = false;
            this.btnSaleNum4.IsUpDown = false;
            this.btnSaleNum4.Location = new System.Drawing.Point(6, 34);
            this.btnSaleNum4.Margin = new System.Windows.Forms.Padding(6, 1, 4, 4);
            this.btnSaleNum4.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum4.MyText = "4";
            this.btnSaleNum4.Name = "btnSaleNum4";
            this.btnSaleNum4.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum4.Size = new System.Drawing.Size(63, 28);
            this.btnSaleNum4.TabIndex = 12;
            this.btnSaleNum4.TabStop = false;
            this.btnSaleNum4.Tag = "4";
            this.btnSaleNum4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum2
            // 
            this.btnSaleNum2.BackColor = Color.Transparent;
            this.btnSaleNum2.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum2.DrawBorder = true;
            this.btnSaleNum2.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum2.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum2.IsCls = false;
            this.btnSaleNum2.IsGrass = false;
            this.btnSaleNum2.IsItem = false;
            this.btnSaleNum2.IsUpDown = false;
            this.btnSaleNum2.Location = new System.Drawing.Point(77, 67);
            this.btnSaleNum2.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum2.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum2.MyText = "2";
            this.btnSaleNum2.Name = "btnSaleNum2";
            this.btnSaleNum2.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum2.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum2.TabIndex = 20;
            this.btnSaleNum2.TabStop = false;
            this.btnSaleNum2.Tag = "2";
            this.btnSaleNum2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum3
            // 
            this.btnSaleNum3.BackColor = Color.Transparent;
            this.btnSaleNum3.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum3.DrawBorder = true;
            this.btnSaleNum3.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum3.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum3.IsCls = false;
            this.btnSaleNum3.IsGrass = false;
            this.btnSaleNum3.IsItem = false;
            this.btnSaleNum3.IsUpDown = false;
            this.btnSaleNum3.Location = new System.Drawing.Point(150, 67);
            this.btnSaleNum3.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum3.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum3.MyText = "3";
            this.btnSaleNum3.Name = "btnSaleNum3";
            this.btnSaleNum3.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum3.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum3.TabIndex = 19;
            this.btnSaleNum3.TabStop = false;
            this.btnSaleNum3.Tag = "3";
            this.btnSaleNum3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum9
            // 
            this.btnSaleNum9.BackColor = Color.Transparent;
            this.btnSaleNum9.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum9.DrawBorder = true;
            this.btnSaleNum9.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum9.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum9.IsCls = false;
            this.btnSaleNum9.IsGrass = false;
            this.btnSaleNum9.IsItem = false;
            this.btnSaleNum9.IsUpDown = false;
            this.btnSaleNum9.Location = new System.Drawing.Point(150, 1);
            this.btnSaleNum9.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum9.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum9.MyText = "9";
            this.btnSaleNum9.Name = "btnSaleNum9";
            this.btnSaleNum9.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum9.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum9.TabIndex = 11;
            this.btnSaleNum9.TabStop = false;
            this.btnSaleNum9.Tag = "9";
            this.btnSaleNum9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum1
            // 
            this.btnSaleNum1.BackColor = Color.Transparent;
            this.btnSaleNum1.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum1.DrawBorder = true;
            this.btnSaleNum1.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum1.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum1.IsCls = false;
            this.btnSaleNum1.IsGrass = false;
            this.btnSaleNum1.IsItem = false;
            this.btnSaleNum1.IsUpDown = false;
            this.btnSaleNum1.Location = new System.Drawing.Point(6, 67);
            this.btnSaleNum1.Margin = new System.Windows.Forms.Padding(6, 1, 4, 4);
            this.btnSaleNum1.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum1.MyText = "1";
            this.btnSaleNum1.Name = "btnSaleNum1";
            this.btnSaleNum1.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum1.Size = new System.Drawing.Size(63, 28);
            this.btnSaleNum1.TabIndex = 17;
            this.btnSaleNum1.TabStop = false;
            this.btnSaleNum1.Tag = "1";
            this.btnSaleNum1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumDot
            // 
            this.btnSaleNumDot.BackColor = Color.Transparent;
            this.btnSaleNumDot.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNumDot.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumDot.DrawBorder = true;
            this.btnSaleNumDot.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNumDot.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNumDot.IsCls = false;
            this.btnSaleNumDot.IsGrass = false;
            this.btnSaleNumDot.IsItem = false;
            this.btnSaleNumDot.IsUpDown = false;
            this.btnSaleNumDot.Location = new System.Drawing.Point(150, 100);
            this.btnSaleNumDot.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNumDot.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNumDot.MyText = ".";
            this.btnSaleNumDot.Name = "btnSaleNumDot";
            this.btnSaleNumDot.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNumDot.Size = new System.Drawing.Size(65, 31);
            this.btnSaleNumDot.TabIndex = 18;
            this.btnSaleNumDot.TabStop = false;
            this.btnSaleNumDot.Tag = "dot";
            this.btnSaleNumDot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNumEnter
            // 
            this.btnSaleNumEnter.BackColor = Color.Transparent;
            this.btnSaleNumEnter.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNumEnter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNumEnter.DrawBorder = true;
            this.btnSaleNumEnter.Font = new System.Drawing.Font("宋体", 20F, System.Drawing.FontStyle.Bold);
            this.btnSaleNumEnter.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNumEnter.IsCls = false;
            this.btnSaleNumEnter.IsGrass = false;
            this.btnSaleNumEnter.IsItem = false;
            this.btnSaleNumEnter.IsUpDown = false;
            this.btnSaleNumEnter.Location = new System.Drawing.Point(223, 67);
            this.btnSaleNumEnter.Margin = new System.Windows.Forms.Padding(4, 1, 0, 4);
            this.btnSaleNumEnter.MyForeColor = System.Drawing.Color.White;
            this.btnSaleNumEnter.MyText = "确定";
            this.btnSaleNumEnter.Name = "btnSaleNumEnter";
            this.tblKeyBoard.SetRowSpan(this.btnSaleNumEnter, 2);
            this.btnSaleNumEnter.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNumEnter.Size = new System.Drawing.Size(70, 64);
            this.btnSaleNumEnter.TabIndex = 21;
            this.btnSaleNumEnter.TabStop = false;
            this.btnSaleNumEnter.Tag = "enter";
            this.btnSaleNumEnter.Click += new System.EventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum8
            // 
            this.btnSaleNum8.BackColor = Color.Transparent;
            this.btnSaleNum8.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum8.DrawBorder = true;
            this.btnSaleNum8.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum8.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum8.IsCls = false;
            this.btnSaleNum8.IsGrass = false;
            this.btnSaleNum8.IsItem = false;
            this.btnSaleNum8.IsUpDown = false;
            this.btnSaleNum8.Location = new System.Drawing.Point(77, 1);
            this.btnSaleNum8.Margin = new System.Windows.Forms.Padding(4, 1, 4, 4);
            this.btnSaleNum8.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum8.MyText = "8";
            this.btnSaleNum8.Name = "btnSaleNum8";
            this.btnSaleNum8.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum8.Size = new System.Drawing.Size(65, 28);
            this.btnSaleNum8.TabIndex = 14;
            this.btnSaleNum8.TabStop = false;
            this.btnSaleNum8.Tag = "8";
            this.btnSaleNum8.Text = "8";
            this.btnSaleNum8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // btnSaleNum7
            // 
            this.btnSaleNum7.BackColor = Color.Transparent;
            this.btnSaleNum7.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnSaleNum7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnSaleNum7.DrawBorder = true;
            this.btnSaleNum7.Font = new System.Drawing.Font("宋体", 35F, System.Drawing.FontStyle.Bold);
            this.btnSaleNum7.ForeColor = Color.FromArgb(255, 255, 255);
            this.btnSaleNum7.IsCls = false;
            this.btnSaleNum7.IsGrass = false;
            this.btnSaleNum7.IsItem = false;
            this.btnSaleNum7.IsUpDown = false;
            this.btnSaleNum7.Location = new System.Drawing.Point(6, 1);
            this.btnSaleNum7.Margin = new System.Windows.Forms.Padding(6, 1, 4, 4);
            this.btnSaleNum7.MyForeColor = System.Drawing.Color.Empty;
            this.btnSaleNum7.MyText = "7";
            this.btnSaleNum7.Name = "btnSaleNum7";
            this.btnSaleNum7.SelfForeColor = Color.FromArgb(51, 51, 51);
            this.btnSaleNum7.Size = new System.Drawing.Size(63, 28);
            this.btnSaleNum7.TabIndex = 13;
            this.btnSaleNum7.TabStop = false;
            this.btnSaleNum7.Tag = "7";
            this.btnSaleNum7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picSaleFunc_Click);
            // 
            // lbInput
            // 
            this.lbInput.BackColor = System.Drawing.Color.Transparent;
            this.lbInput.BaseColor = System.Drawing.Color.Transparent;
            this.lbInput.BorderColor = Color.FromArgb(204, 204, 204);
            this.lbInput.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInput.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInput.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbInput.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbInput.DisableForeColor = System.Drawing.Color.Gray;
            this.lbInput.Font = new System.Drawing.Font("Arial", 36F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbInput.ForeColor = Color.FromArgb(51, 51, 51);
            this.lbInput.Hover = false;
            this.lbInput.HoverColor = Color.FromArgb(254, 245, 230);
            this.lbInput.ImageWidth = 30;
            this.lbInput.Location = new System.Drawing.Point(0, 0);
            this.lbInput.Margin = new System.Windows.Forms.Padding(6);
            this.lbInput.Name = "lbInput";
            this.lbInput.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInput.NextLineTxt = "";
            this.lbInput.SelectedColor = Color.FromArgb(254, 245, 230);
            this.lbInput.Size = new System.Drawing.Size(293, 55);
            this.lbInput.TabIndex = 3;
            this.lbInput.Text = "1234567890123";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // plItemPredict
            // 
            this.plItemPredict.BackColor = Color.White;
            this.plItemPredict.BackgroundColor = Color.FromArgb(15, 186, 255);
            this.plItemPredict.BorderColor = Color.White;
            this.plItemPredict.BorderType = DockStyle.None;
            this.tblNum.SetColumnSpan(this.plItemPredict, 4);
            this.plItemPredict.Controls.Add(this.vipPlusSignKb);
            this.plItemPredict.Controls.Add(this.btnJcInfo);
            this.plItemPredict.Controls.Add(this.btnOftenItem);
            this.plItemPredict.Controls.Add(this.btnOftenBrand);
            this.plItemPredict.Controls.Add(this.btnRecentBuy);
            this.plItemPredict.Controls.Add(this.lbLastPayDate);
            this.plItemPredict.Controls.Add(this.lbVipCDate);
            this.plItemPredict.Controls.Add(this.lbVipRetAmtKb);
            this.plItemPredict.Controls.Add(this.lblRemainNumKb);
            this.plItemPredict.Controls.Add(this.lbVipNameKb);
            this.plItemPredict.Controls.Add(this.lbVipTipsKb);
            this.plItemPredict.Controls.Add(this.lblCardType);
            this.plItemPredict.DisplayBorder = DisplayBorder.Hide;
            this.plItemPredict.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plItemPredict.IsFastTot = false;
            this.plItemPredict.Location = new System.Drawing.Point(7, 2);
            this.plItemPredict.Margin = new System.Windows.Forms.Padding(7, 2, 0, 6);
            this.plItemPredict.Name = "plItemPredict";
            this.plItemPredict.RoundeStyle = RoundStyle.None;
            this.plItemPredict.Size = new System.Drawing.Size(292, 141);
            this.plItemPredict.TabIndex = 26;
            this.plItemPredict.Paint += new PaintEventHandler(plItemPredict_Paint);
            // 
            // vipPlusSignKb
            // 
            this.vipPlusSignKb.Anchor = ((AnchorStyles)((AnchorStyles.None)));
            this.vipPlusSignKb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.vipPlusSignKb.Image = global::eShop5POS.Properties.Resources.vip_plus;
            this.vipPlusSignKb.Location = new System.Drawing.Point(136, 61);
            this.vipPlusSignKb.Name = "vipPlusSignKb";
            this.vipPlusSignKb.Size = new System.Drawing.Size(20, 18);
            this.vipPlusSignKb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.vipPlusSignKb.TabIndex = 35;
            this.vipPlusSignKb.TabStop = false;
            // 
            // btnJcInfo
            // 
            this.btnJcInfo.BackColor = System.Drawing.Color.Transparent;
            this.btnJcInfo.BaseColor = System.Drawing.Color.Transparent;
            this.btnJcInfo.BorderColor = Color.FromArgb(204, 204, 204);
            this.btnJcInfo.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnJcInfo.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnJcInfo.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnJcInfo.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnJcInfo.DisableForeColor = System.Drawing.Color.Gray;
            this.btnJcInfo.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnJcInfo.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnJcInfo.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnJcInfo.ImageWidth = 30;
            this.btnJcInfo.Location = new System.Drawing.Point(73, 101);
            this.btnJcInfo.Name = "btnJcInfo";
            this.btnJcInfo.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnJcInfo.NextLineTxt = "";
            this.btnJcInfo.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnJcInfo.Size = new System.Drawing.Size(100, 44);
            this.btnJcInfo.TabIndex = 12;
            this.btnJcInfo.Text = "计次信息";
            this.btnJcInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJcInfo.Click += new System.EventHandler(this.btnRecentBuy_Click);
            // 
            // btnOftenItem
            // 
            this.btnOftenItem.BackColor = System.Drawing.Color.Transparent;
            this.btnOftenItem.BaseColor = System.Drawing.Color.Transparent;
            this.btnOftenItem.BorderColor = Color.FromArgb(204, 204, 204);
            this.btnOftenItem.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenItem.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenItem.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnOftenItem.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnOftenItem.DisableForeColor = System.Drawing.Color.Gray;
            this.btnOftenItem.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnOftenItem.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnOftenItem.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnOftenItem.ImageWidth = 30;
            this.btnOftenItem.Location = new System.Drawing.Point(64, 77);
            this.btnOftenItem.Name = "btnOftenItem";
            this.btnOftenItem.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenItem.NextLineTxt = "";
            this.btnOftenItem.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnOftenItem.Size = new System.Drawing.Size(100, 44);
            this.btnOftenItem.TabIndex = 11;
            this.btnOftenItem.Text = "常购商品";
            this.btnOftenItem.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOftenItem.Click += new System.EventHandler(this.btnRecentBuy_Click);
            // 
            // btnOftenBrand
            // 
            this.btnOftenBrand.BackColor = System.Drawing.Color.Transparent;
            this.btnOftenBrand.BaseColor = System.Drawing.Color.Transparent;
            this.btnOftenBrand.BorderColor = Color.FromArgb(204, 204, 204);
            this.btnOftenBrand.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenBrand.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenBrand.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnOftenBrand.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnOftenBrand.DisableForeColor = System.Drawing.Color.Gray;
            this.btnOftenBrand.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnOftenBrand.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnOftenBrand.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnOftenBrand.ImageWidth = 30;
            this.btnOftenBrand.Location = new System.Drawing.Point(62, 48);
            this.btnOftenBrand.Name = "btnOftenBrand";
            this.btnOftenBrand.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnOftenBrand.NextLineTxt = "";
            this.btnOftenBrand.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnOftenBrand.Size = new System.Drawing.Size(100, 44);
            this.btnOftenBrand.TabIndex = 10;
            this.btnOftenBrand.Text = "常购品牌";
            this.btnOftenBrand.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOftenBrand.Click += new System.EventHandler(this.btnRecentBuy_Click);
            // 
            // btnRecentBuy
            // 
            this.btnRecentBuy.BackColor = System.Drawing.Color.Transparent;
            this.btnRecentBuy.BaseColor = System.Drawing.Color.Transparent;
            this.btnRecentBuy.BorderColor = Color.FromArgb(204, 204, 204);
            this.btnRecentBuy.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnRecentBuy.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnRecentBuy.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.btnRecentBuy.DisableBorderColor = System.Drawing.Color.Gray;
            this.btnRecentBuy.DisableForeColor = System.Drawing.Color.Gray;
            this.btnRecentBuy.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnRecentBuy.ForeColor = Color.FromArgb(51, 51, 51);
            this.btnRecentBuy.HoverColor = Color.FromArgb(254, 245, 230);
            this.btnRecentBuy.ImageWidth = 30;
            this.btnRecentBuy.Location = new System.Drawing.Point(3, 101);
            this.btnRecentBuy.Name = "btnRecentBuy";
            this.btnRecentBuy.NextLineFont = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnRecentBuy.NextLineTxt = "";
            this.btnRecentBuy.NextLineTxtColor = System.Drawing.Color.Maroon;
            this.btnRecentBuy.SelectedColor = Color.FromArgb(254, 245, 230);
            this.btnRecentBuy.Size = new System.Drawing.Size(100, 44);
            this.btnRecentBuy.TabIndex = 9;
            this.btnRecentBuy.Text = "近期购买";
            this.btnRecentBuy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnRecentBuy.Click += new System.EventHandler(this.btnRecentBuy_Click);
            // 
            // lbLastPayDate
            // 
            this.lbLastPayDate.AutoSize = true;
            this.lbLastPayDate.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World,
                ((byte)(134)));
            this.lbLastPayDate.ForeColor = Color.FromArgb(107, 107, 107);
            this.lbLastPayDate.Location = new System.Drawing.Point(83, 30);
            this.lbLastPayDate.Name = "lbLastPayDate";
            this.lbLastPayDate.Size = new System.Drawing.Size(105, 14);
            this.lbLastPayDate.TabIndex = 8;
            this.lbLastPayDate.Tag = "最近消费时间：";
            this.lbLastPayDate.Text = "最近消费时间：";
            // 
            // lbVipCDate
            // 
            this.lbVipCDate.AutoSize = true;
            this.lbVipCDate.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World,
                ((byte)(134)));
            this.lbVipCDate.ForeColor = Color.FromArgb(107, 107, 107);
            this.lbVipCDate.Location = new System.Drawing.Point(90, 89);
            this.lbVipCDate.Name = "lbVipCDate";
            this.lbVipCDate.Size = new System.Drawing.Size(77, 14);
            this.lbVipCDate.TabIndex = 7;
            this.lbVipCDate.Tag = "入会时间：";
            this.lbVipCDate.Text = "入会时间：";
            // 
            // lbVipRetAmtKb
            // 
            this.lbVipRetAmtKb.AutoSize = true;
            this.lbVipRetAmtKb.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World,
                ((byte)(134)));
            this.lbVipRetAmtKb.ForeColor = Color.FromArgb(107, 107, 107);
            this.lbVipRetAmtKb.Location = new System.Drawing.Point(124, 48);
            this.lbVipRetAmtKb.Name = "lbVipRetAmtKb";
            this.lbVipRetAmtKb.Size = new System.Drawing.Size(49, 14);
            this.lbVipRetAmtKb.TabIndex = 3;
            this.lbVipRetAmtKb.Text = "余额：";
            // 
            // lblRemainNumKb
            // 
            this.lblRemainNumKb.AutoSize = true;
            this.lblRemainNumKb.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World,
                ((byte)(134)));
            this.lblRemainNumKb.ForeColor = Color.FromArgb(107, 107, 107);
            this.lblRemainNumKb.Location = new System.Drawing.Point(90, 48);
            this.lblRemainNumKb.Name = "lblRemainNumKb";
            this.lblRemainNumKb.Size = new System.Drawing.Size(49, 14);
            this.lblRemainNumKb.TabIndex = 2;
            this.lblRemainNumKb.Text = "积分：";
            // 
            // lbVipNameKb
            // 
            this.lbVipNameKb.AutoSize = true;
            this.lbVipNameKb.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipNameKb.Location = new System.Drawing.Point(20, 48);
            this.lbVipNameKb.Name = "lbVipNameKb";
            this.lbVipNameKb.Size = new System.Drawing.Size(67, 14);
            this.lbVipNameKb.TabIndex = 1;
            this.lbVipNameKb.Text = "未填姓名";
            this.lbVipNameKb.TextChanged += new System.EventHandler(this.lbVipNameKb_TextChanged);
            // 
            // lbVipTipsKb
            // 
            this.lbVipTipsKb.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbVipTipsKb.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbVipTipsKb.Location = new System.Drawing.Point(0, 0);
            this.lbVipTipsKb.Name = "lbVipTipsKb";
            this.lbVipTipsKb.Size = new System.Drawing.Size(292, 44);
            this.lbVipTipsKb.TabIndex = 0;
            this.lbVipTipsKb.Text = "会员信息";
            this.lbVipTipsKb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbVipTipsKb.Paint += new PaintEventHandler(lbVipTipsKb_Paint);
            // 
            // lblCardType
            // 
            this.lblCardType.AutoSize = true;
            this.lblCardType.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World,
                ((byte)(134)));
            this.lblCardType.ForeColor = Color.FromArgb(107, 107, 107);
            this.lblCardType.Location = new System.Drawing.Point(20, 87);
            this.lblCardType.Name = "lblCardType";
            this.lblCardType.Size = new System.Drawing.Size(0, 14);
            this.lblCardType.TabIndex = 6;
            this.lblCardType.Tag = "";
            // 
            // lbMessageNt
            // 
            this.lbMessageNt.BackColor = System.Drawing.Color.Transparent;
            this.lbMessageNt.BaseColor = System.Drawing.Color.White;
            this.lbMessageNt.BorderColor = System.Drawing.Color.White;
            this.lbMessageNt.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbMessageNt.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbMessageNt.CornerRadius = 10;
            this.lbMessageNt.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbMessageNt.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbMessageNt.DisableForeColor = System.Drawing.Color.Gray;
            this.lbMessageNt.Dock = DockStyle.Fill;
            this.lbMessageNt.Font = new System.Drawing.Font("Arial", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.lbMessageNt.ForeColor = Color.FromArgb(51, 51, 51);
            this.lbMessageNt.Hover = false;
            this.lbMessageNt.HoverColor = Color.FromArgb(254, 245, 230);
            this.lbMessageNt.ImageWidth = 30;
            this.lbMessageNt.IsMessage = true;
            this.lbMessageNt.Location = new System.Drawing.Point(0, 0);
            this.lbMessageNt.Name = "lbMessageNt";
            this.lbMessageNt.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbMessageNt.NextLineTxt = "";
            this.lbMessageNt.Padding = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.lbMessageNt.SelectedColor = Color.FromArgb(254, 245, 230);
            this.lbMessageNt.Size = new System.Drawing.Size(480, 48);
            this.lbMessageNt.TabIndex = 4;
            this.lbMessageNt.Text = "提示：";
            //
            // lbInputNt
            // 
            this.lbInputNt.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.lbInputNt.BackColor = System.Drawing.Color.Transparent;
            this.lbInputNt.BaseColor = System.Drawing.Color.White;
            this.lbInputNt.BorderColor = System.Drawing.Color.White;
            this.lbInputNt.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInputNt.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.lbInputNt.CornerRadius = 10;
            this.lbInputNt.DisableBackgroundColor = System.Drawing.Color.Gray;
            this.lbInputNt.DisableBorderColor = System.Drawing.Color.Gray;
            this.lbInputNt.DisableForeColor = System.Drawing.Color.Gray;
            this.lbInputNt.Font = new System.Drawing.Font("Arial", 46F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
        }
    }
}
