namespace eShop5POS
{
    partial class FrmCustOrderPayWay
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTitle = new eShop5POS.LabelTitle(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.plPayWay = new System.Windows.Forms.Panel();
            this.btnPageUp = new eShop5POS.SmartLabel();
            this.btnPageDown = new eShop5POS.SmartLabel();
            this.btn10 = new eShop5POS.SmartLabel();
            this.btn11 = new eShop5POS.SmartLabel();
            this.btn12 = new eShop5POS.SmartLabel();
            this.btn13 = new eShop5POS.SmartLabel();
            this.btn14 = new eShop5POS.SmartLabel();
            this.btn9 = new eShop5POS.SmartLabel();
            this.btn2 = new eShop5POS.SmartLabel();
            this.btn3 = new eShop5POS.SmartLabel();
            this.btn4 = new eShop5POS.SmartLabel();
            this.btn5 = new eShop5POS.SmartLabel();
            this.btn6 = new eShop5POS.SmartLabel();
            this.btn7 = new eShop5POS.SmartLabel();
            this.btn8 = new eShop5POS.SmartLabel();
            this.btn1 = new eShop5POS.SmartLabel();
            this.groupBox_orderAmt = new System.Windows.Forms.GroupBox();
            this.txtOrderAmt = new eShop5POS.TextBoxEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnOK = new eShop5POS.SmartButton_OK();
            this.groupBox1.SuspendLayout();
            this.plPayWay.SuspendLayout();
            this.groupBox_orderAmt.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(586, 50);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "订金付款";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.plPayWay);
            this.groupBox1.Location = new System.Drawing.Point(12, 106);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(562, 269);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "付款方式";
            // 
            // plPayWay
            // 
            this.plPayWay.BackColor = System.Drawing.Color.White;
            this.plPayWay.Controls.Add(this.btnPageUp);
            this.plPayWay.Controls.Add(this.btnPageDown);
            this.plPayWay.Controls.Add(this.btn10);
            this.plPayWay.Controls.Add(this.btn11);
            this.plPayWay.Controls.Add(this.btn12);
            this.plPayWay.Controls.Add(this.btn13);
            this.plPayWay.Controls.Add(this.btn14);
            this.plPayWay.Controls.Add(this.btn9);
            this.plPayWay.Controls.Add(this.btn2);
            this.plPayWay.Controls.Add(this.btn3);
            this.plPayWay.Controls.Add(this.btn4);
            this.plPayWay.Controls.Add(this.btn5);
            this.plPayWay.Controls.Add(this.btn6);
            this.plPayWay.Controls.Add(this.btn7);
            this.plPayWay.Controls.Add(this.btn8);
            this.plPayWay.Controls.Add(this.btn1);
            this.plPayWay.Location = new System.Drawing.Point(3, 17);
            this.plPayWay.Margin = new System.Windows.Forms.Padding(0);
            this.plPayWay.Name = "plPayWay";
            this.plPayWay.Size = new System.Drawing.Size(556, 248);
            this.plPayWay.TabIndex = 0;
            this.plPayWay.TabStop = true;
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.btnPageUp.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageUp.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageUp.DrawBorder = false;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageUp.ForeColor = System.Drawing.Color.Black;
            this.btnPageUp.Hover = false;
            this.btnPageUp.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new System.Drawing.Point(287, 195);
            this.btnPageUp.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.Size = new System.Drawing.Size(120, 40);
            this.btnPageUp.TabIndex = 18;
            this.btnPageUp.Text = "上一页(F2)";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageUp.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(228)))), ((int)(((byte)(228)))), ((int)(((byte)(228)))));
            this.btnPageDown.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnPageDown.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageDown.DrawBorder = false;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPageDown.ForeColor = System.Drawing.Color.Black;
            this.btnPageDown.Hover = false;
            this.btnPageDown.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new System.Drawing.Point(425, 195);
            this.btnPageDown.Margin = new System.Windows.Forms.Padding(0);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.Size = new System.Drawing.Size(120, 40);
            this.btnPageDown.TabIndex = 19;
            this.btnPageDown.Text = "下一页(F3)";
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn10
            // 
            this.btn10.BackColor = System.Drawing.Color.Transparent;
            this.btn10.BaseColor = System.Drawing.Color.Transparent;
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn10.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn10.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn10.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn10.ImageWidth = 30;
            this.btn10.Location = new System.Drawing.Point(149, 135);
            this.btn10.Margin = new System.Windows.Forms.Padding(0);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.NextLineTxt = "";
            this.btn10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn10.Size = new System.Drawing.Size(120, 40);
            this.btn10.TabIndex = 9;
            this.btn10.Tag = "";
            this.btn10.Text = "购物券";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.TopRightText = "j";
            this.btn10.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn11
            // 
            this.btn11.BackColor = System.Drawing.Color.Transparent;
            this.btn11.BaseColor = System.Drawing.Color.Transparent;
            this.btn11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn11.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn11.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn11.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn11.ImageWidth = 30;
            this.btn11.Location = new System.Drawing.Point(287, 135);
            this.btn11.Margin = new System.Windows.Forms.Padding(0);
            this.btn11.Name = "btn11";
            this.btn11.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.NextLineTxt = "";
            this.btn11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn11.Size = new System.Drawing.Size(120, 40);
            this.btn11.TabIndex = 10;
            this.btn11.Tag = "";
            this.btn11.Text = "储值卡";
            this.btn11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn11.TopRightText = "k";
            this.btn11.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn12
            // 
            this.btn12.BackColor = System.Drawing.Color.Transparent;
            this.btn12.BaseColor = System.Drawing.Color.Transparent;
            this.btn12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn12.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn12.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn12.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn12.ImageWidth = 30;
            this.btn12.Location = new System.Drawing.Point(425, 135);
            this.btn12.Margin = new System.Windows.Forms.Padding(0);
            this.btn12.Name = "btn12";
            this.btn12.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.NextLineTxt = "";
            this.btn12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn12.Size = new System.Drawing.Size(120, 40);
            this.btn12.TabIndex = 11;
            this.btn12.Tag = "";
            this.btn12.Text = "定金付款";
            this.btn12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn12.TopRightText = "l";
            this.btn12.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn13
            // 
            this.btn13.BackColor = System.Drawing.Color.Transparent;
            this.btn13.BaseColor = System.Drawing.Color.Transparent;
            this.btn13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn13.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn13.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn13.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn13.ImageWidth = 30;
            this.btn13.Location = new System.Drawing.Point(11, 195);
            this.btn13.Margin = new System.Windows.Forms.Padding(0);
            this.btn13.Name = "btn13";
            this.btn13.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.NextLineTxt = "";
            this.btn13.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn13.Size = new System.Drawing.Size(120, 40);
            this.btn13.TabIndex = 12;
            this.btn13.Tag = "";
            this.btn13.Text = "定金付款";
            this.btn13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn13.TopRightText = "m";
            this.btn13.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn14
            // 
            this.btn14.BackColor = System.Drawing.Color.Transparent;
            this.btn14.BaseColor = System.Drawing.Color.Transparent;
            this.btn14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn14.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn14.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn14.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn14.ImageWidth = 30;
            this.btn14.Location = new System.Drawing.Point(149, 195);
            this.btn14.Margin = new System.Windows.Forms.Padding(0);
            this.btn14.Name = "btn14";
            this.btn14.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.NextLineTxt = "";
            this.btn14.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn14.Size = new System.Drawing.Size(120, 40);
            this.btn14.TabIndex = 13;
            this.btn14.Tag = "";
            this.btn14.Text = "定金付款";
            this.btn14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn14.TopRightText = "n";
            this.btn14.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.Color.Transparent;
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn9.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn9.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn9.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn9.ImageWidth = 30;
            this.btn9.Location = new System.Drawing.Point(11, 135);
            this.btn9.Margin = new System.Windows.Forms.Padding(0);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.NextLineTxt = "";
            this.btn9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn9.Size = new System.Drawing.Size(120, 40);
            this.btn9.TabIndex = 8;
            this.btn9.Tag = "";
            this.btn9.Text = "饿了么";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.TopRightText = "i";
            this.btn9.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.Color.Transparent;
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn2.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn2.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn2.ImageWidth = 30;
            this.btn2.Location = new System.Drawing.Point(149, 15);
            this.btn2.Margin = new System.Windows.Forms.Padding(0);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.NextLineTxt = "";
            this.btn2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn2.Size = new System.Drawing.Size(120, 40);
            this.btn2.TabIndex = 1;
            this.btn2.Tag = "";
            this.btn2.Text = "百度支付";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.TopRightText = "b";
            this.btn2.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.Color.Transparent;
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn3.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn3.ImageWidth = 30;
            this.btn3.Location = new System.Drawing.Point(287, 15);
            this.btn3.Margin = new System.Windows.Forms.Padding(0);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.NextLineTxt = "";
            this.btn3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn3.Size = new System.Drawing.Size(120, 40);
            this.btn3.TabIndex = 2;
            this.btn3.Tag = "";
            this.btn3.Text = "人民币支票";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.TopRightText = "c";
            this.btn3.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.Color.Transparent;
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn4.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn4.ImageWidth = 30;
            this.btn4.Location = new System.Drawing.Point(425, 15);
            this.btn4.Margin = new System.Windows.Forms.Padding(0);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.NextLineTxt = "";
            this.btn4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn4.Size = new System.Drawing.Size(120, 40);
            this.btn4.TabIndex = 3;
            this.btn4.Tag = "";
            this.btn4.Text = "定金付款";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.TopRightText = "d";
            this.btn4.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.Color.Transparent;
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn5.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn5.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn5.ImageWidth = 30;
            this.btn5.Location = new System.Drawing.Point(11, 75);
            this.btn5.Margin = new System.Windows.Forms.Padding(0);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.NextLineTxt = "";
            this.btn5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn5.Size = new System.Drawing.Size(120, 40);
            this.btn5.TabIndex = 4;
            this.btn5.Tag = "";
            this.btn5.Text = "定金付款";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.TopRightText = "e";
            this.btn5.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.Color.Transparent;
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn6.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn6.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn6.ImageWidth = 30;
            this.btn6.Location = new System.Drawing.Point(149, 75);
            this.btn6.Margin = new System.Windows.Forms.Padding(0);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.NextLineTxt = "";
            this.btn6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn6.Size = new System.Drawing.Size(120, 40);
            this.btn6.TabIndex = 5;
            this.btn6.Tag = "";
            this.btn6.Text = "大众点评";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.TopRightText = "f";
            this.btn6.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.Color.Transparent;
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn7.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn7.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn7.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn7.ImageWidth = 30;
            this.btn7.Location = new System.Drawing.Point(287, 75);
            this.btn7.Margin = new System.Windows.Forms.Padding(0);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.NextLineTxt = "";
            this.btn7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn7.Size = new System.Drawing.Size(120, 40);
            this.btn7.TabIndex = 6;
            this.btn7.Tag = "";
            this.btn7.Text = "美团支付";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.TopRightText = "g";
            this.btn7.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.Color.Transparent;
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn8.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn8.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn8.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn8.ImageWidth = 30;
            this.btn8.Location = new System.Drawing.Point(425, 75);
            this.btn8.Margin = new System.Windows.Forms.Padding(0);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.NextLineTxt = "";
            this.btn8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn8.Size = new System.Drawing.Size(120, 40);
            this.btn8.TabIndex = 7;
            this.btn8.Tag = "";
            this.btn8.Text = "定金付款";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.TopRightText = "h";
            this.btn8.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.Transparent;
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.BottomRightTxtColor = System.Drawing.Color.Red;
            this.btn1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn1.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn1.ImageWidth = 100;
            this.btn1.Location = new System.Drawing.Point(11, 15);
            this.btn1.Margin = new System.Windows.Forms.Padding(0);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.NextLineTxt = "";
            this.btn1.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btn1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.btn1.Size = new System.Drawing.Size(120, 40);
            this.btn1.TabIndex = 0;
            this.btn1.Tag = "";
            this.btn1.Text = "会员积分";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.TopRightText = "a";
            this.btn1.Click += new System.EventHandler(this.btn_Click);
            // 
            // groupBox_orderAmt
            // 
            this.groupBox_orderAmt.Controls.Add(this.txtOrderAmt);
            this.groupBox_orderAmt.Location = new System.Drawing.Point(12, 53);
            this.groupBox_orderAmt.Name = "groupBox_orderAmt";
            this.groupBox_orderAmt.Size = new System.Drawing.Size(562, 50);
            this.groupBox_orderAmt.TabIndex = 1;
            this.groupBox_orderAmt.TabStop = false;
            this.groupBox_orderAmt.Text = "订金金额[F2]";
            // 
            // txtOrderAmt
            // 
            this.txtOrderAmt.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtOrderAmt.Location = new System.Drawing.Point(84, 16);
            this.txtOrderAmt.Name = "txtOrderAmt";
            this.txtOrderAmt.Size = new System.Drawing.Size(411, 24);
            this.txtOrderAmt.TabIndex = 0;
            this.txtOrderAmt.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnOK);
            this.panel2.Controls.Add(this.lblTitle);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.groupBox_orderAmt);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(586, 436);
            this.panel2.TabIndex = 14;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(440, 382);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(302, 382);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 44);
            this.btnOK.TabIndex = 3;
            this.btnOK.TabStop = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FrmCustOrderPayWay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCustOrderPayWay";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCustOrderPayWay_FormClosing);
            this.Load += new System.EventHandler(this.FrmCustOrderPayWay_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmCustOrderPayWay_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.plPayWay.ResumeLayout(false);
            this.groupBox_orderAmt.ResumeLayout(false);
            this.groupBox_orderAmt.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private LabelTitle lblTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox_orderAmt;
        private TextBoxEx txtOrderAmt;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel plPayWay;
        private SmartLabel btnPageUp;
        private SmartLabel btnPageDown;
        private SmartLabel btn10;
        private SmartLabel btn11;
        private SmartLabel btn12;
        private SmartLabel btn13;
        private SmartLabel btn14;
        private SmartLabel btn9;
        private SmartLabel btn2;
        private SmartLabel btn3;
        private SmartLabel btn4;
        private SmartLabel btn5;
        private SmartLabel btn6;
        private SmartLabel btn7;
        private SmartLabel btn8;
        private SmartLabel btn1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOK;
    }
}
