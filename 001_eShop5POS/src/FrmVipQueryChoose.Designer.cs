namespace eShop5POS
{
	partial class FrmVipQueryChoose
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows Form Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(eShop5POS.FrmVipQueryChoose));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnOK = new eShop5POS.SmartButton_OK();
            this.lblMemo = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.button12 = new eShop5POS.SmartLabel();
            this.button11 = new eShop5POS.SmartLabel();
            this.button2 = new eShop5POS.SmartLabel();
            this.button3 = new eShop5POS.SmartLabel();
            this.button4 = new eShop5POS.SmartLabel();
            this.button5 = new eShop5POS.SmartLabel();
            this.button6 = new eShop5POS.SmartLabel();
            this.button7 = new eShop5POS.SmartLabel();
            this.button8 = new eShop5POS.SmartLabel();
            this.button9 = new eShop5POS.SmartLabel();
            this.button10 = new eShop5POS.SmartLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.smartLabel1 = new eShop5POS.SmartLabel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.lblMemo);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 434);
            this.panel1.TabIndex = 0;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(442, 372);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 25;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(304, 372);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 44);
            this.btnOK.TabIndex = 24;
            this.btnOK.TabStop = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblMemo
            // 
            this.lblMemo.AutoSize = true;
            this.lblMemo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblMemo.ForeColor = System.Drawing.Color.DimGray;
            this.lblMemo.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lblMemo.Location = new System.Drawing.Point(21, 391);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(149, 12);
            this.lblMemo.TabIndex = 23;
            this.lblMemo.Text = "说明:Tab键、方向键可切换";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.smartLabel1);
            this.panel2.Controls.Add(this.button12);
            this.panel2.Controls.Add(this.button11);
            this.panel2.Controls.Add(this.button2);
            this.panel2.Controls.Add(this.button3);
            this.panel2.Controls.Add(this.button4);
            this.panel2.Controls.Add(this.button5);
            this.panel2.Controls.Add(this.button6);
            this.panel2.Controls.Add(this.button7);
            this.panel2.Controls.Add(this.button8);
            this.panel2.Controls.Add(this.button9);
            this.panel2.Controls.Add(this.button10);
            this.panel2.Location = new System.Drawing.Point(4, 53);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(573, 295);
            this.panel2.TabIndex = 0;
            // 
            // button12
            // 
            this.button12.BackColor = System.Drawing.Color.Transparent;
            this.button12.BaseColor = System.Drawing.Color.White;
            this.button12.BorderColor = System.Drawing.Color.Silver;
            this.button12.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button12.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button12.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button12.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button12.ImageWidth = 30;
            this.button12.Location = new System.Drawing.Point(201, 223);
            this.button12.Name = "button12";
            this.button12.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button12.NextLineTxt = "";
            this.button12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button12.Size = new System.Drawing.Size(172, 44);
            this.button12.TabIndex = 9;
            this.button12.Text = "购买PLUS会员(F12)";
            this.button12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button12.Click += new System.EventHandler(this.button11_Click);
            // 
            // button11
            // 
            this.button11.BackColor = System.Drawing.Color.Transparent;
            this.button11.BaseColor = System.Drawing.Color.White;
            this.button11.BorderColor = System.Drawing.Color.Silver;
            this.button11.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button11.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button11.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button11.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button11.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button11.ImageWidth = 30;
            this.button11.Location = new System.Drawing.Point(16, 222);
            this.button11.Name = "button11";
            this.button11.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button11.NextLineTxt = "";
            this.button11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button11.Size = new System.Drawing.Size(172, 44);
            this.button11.TabIndex = 9;
            this.button11.Text = "储值卡反冲(F11)";
            this.button11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button11.Click += new System.EventHandler(this.button10_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.Transparent;
            this.button2.BaseColor = System.Drawing.Color.White;
            this.button2.BorderColor = System.Drawing.Color.Silver;
            this.button2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button2.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button2.ImageWidth = 30;
            this.button2.Location = new System.Drawing.Point(16, 16);
            this.button2.Name = "button2";
            this.button2.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button2.NextLineTxt = "";
            this.button2.Selected = true;
            this.button2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button2.Size = new System.Drawing.Size(172, 44);
            this.button2.TabIndex = 0;
            this.button2.Text = "查询会员卡信息(F2)";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button2.Click += new System.EventHandler(this.button10_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.Transparent;
            this.button3.BaseColor = System.Drawing.Color.White;
            this.button3.BorderColor = System.Drawing.Color.Silver;
            this.button3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button3.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button3.ImageWidth = 30;
            this.button3.Location = new System.Drawing.Point(201, 16);
            this.button3.Name = "button3";
            this.button3.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button3.NextLineTxt = "";
            this.button3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button3.Size = new System.Drawing.Size(172, 44);
            this.button3.TabIndex = 1;
            this.button3.Text = "查询储值卡信息(F3)";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.Click += new System.EventHandler(this.button10_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.Transparent;
            this.button4.BaseColor = System.Drawing.Color.White;
            this.button4.BorderColor = System.Drawing.Color.Silver;
            this.button4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button4.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button4.ImageWidth = 30;
            this.button4.Location = new System.Drawing.Point(386, 16);
            this.button4.Name = "button4";
            this.button4.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button4.NextLineTxt = "";
            this.button4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button4.Size = new System.Drawing.Size(172, 44);
            this.button4.TabIndex = 2;
            this.button4.Text = "会员冲减积分(F4)";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button4.Click += new System.EventHandler(this.button10_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.Transparent;
            this.button5.BaseColor = System.Drawing.Color.White;
            this.button5.BorderColor = System.Drawing.Color.Silver;
            this.button5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button5.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button5.ImageWidth = 30;
            this.button5.Location = new System.Drawing.Point(16, 83);
            this.button5.Name = "button5";
            this.button5.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button5.NextLineTxt = "";
            this.button5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button5.Size = new System.Drawing.Size(172, 44);
            this.button5.TabIndex = 3;
            this.button5.Text = "储值卡充值(F5)";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button5.Click += new System.EventHandler(this.button10_Click);
            // 
            // button6
            // 
            this.button6.BackColor = System.Drawing.Color.Transparent;
            this.button6.BaseColor = System.Drawing.Color.White;
            this.button6.BorderColor = System.Drawing.Color.Silver;
            this.button6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button6.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button6.ImageWidth = 30;
            this.button6.Location = new System.Drawing.Point(201, 83);
            this.button6.Name = "button6";
            this.button6.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button6.NextLineTxt = "";
            this.button6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button6.Size = new System.Drawing.Size(172, 44);
            this.button6.TabIndex = 4;
            this.button6.Text = "发卡(F6)";
            this.button6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button6.Click += new System.EventHandler(this.button10_Click);
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Transparent;
            this.button7.BaseColor = System.Drawing.Color.White;
            this.button7.BorderColor = System.Drawing.Color.Silver;
            this.button7.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button7.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button7.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button7.ImageWidth = 30;
            this.button7.Location = new System.Drawing.Point(386, 83);
            this.button7.Name = "button7";
            this.button7.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button7.NextLineTxt = "";
            this.button7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button7.Size = new System.Drawing.Size(172, 44);
            this.button7.TabIndex = 5;
            this.button7.Text = "查询项目储值信息(F7)";
            this.button7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button7.Click += new System.EventHandler(this.button10_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.Transparent;
            this.button8.BaseColor = System.Drawing.Color.White;
            this.button8.BorderColor = System.Drawing.Color.Silver;
            this.button8.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button8.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button8.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button8.ImageWidth = 30;
            this.button8.Location = new System.Drawing.Point(16, 153);
            this.button8.Name = "button8";
            this.button8.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button8.NextLineTxt = "";
            this.button8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button8.Size = new System.Drawing.Size(172, 44);
            this.button8.TabIndex = 6;
            this.button8.Text = "会员积分奖励(F8)";
            this.button8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button8.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.BackColor = System.Drawing.Color.Transparent;
            this.button9.BaseColor = System.Drawing.Color.White;
            this.button9.BorderColor = System.Drawing.Color.Silver;
            this.button9.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button9.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button9.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button9.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button9.ImageWidth = 30;
            this.button9.Location = new System.Drawing.Point(201, 153);
            this.button9.Name = "button9";
            this.button9.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button9.NextLineTxt = "";
            this.button9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button9.Size = new System.Drawing.Size(172, 44);
            this.button9.TabIndex = 7;
            this.button9.Text = "会员健康信息(F9)";
            this.button9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button9.Click += new System.EventHandler(this.button10_Click);
            // 
            // button10
            // 
            this.button10.BackColor = System.Drawing.Color.Transparent;
            this.button10.BaseColor = System.Drawing.Color.White;
            this.button10.BorderColor = System.Drawing.Color.Silver;
            this.button10.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button10.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button10.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.button10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button10.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.button10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button10.ImageWidth = 30;
            this.button10.Location = new System.Drawing.Point(386, 153);
            this.button10.Name = "button10";
            this.button10.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.button10.NextLineTxt = "";
            this.button10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.button10.Size = new System.Drawing.Size(172, 44);
            this.button10.TabIndex = 8;
            this.button10.Text = "换卡(F10)";
            this.button10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(0, 355);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(584, 1);
            this.label2.TabIndex = 20;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(584, 50);
            this.labelTitle1.TabIndex = 1;
            this.labelTitle1.Text = "会员查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // smartLabel1
            // 
            this.smartLabel1.BackColor = System.Drawing.Color.Transparent;
            this.smartLabel1.BaseColor = System.Drawing.Color.White;
            this.smartLabel1.BorderColor = System.Drawing.Color.Silver;
            this.smartLabel1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.smartLabel1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.smartLabel1.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.smartLabel1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel1.ImageWidth = 30;
            this.smartLabel1.Location = new System.Drawing.Point(386, 223);
            this.smartLabel1.Name = "smartLabel1";
            this.smartLabel1.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.smartLabel1.NextLineTxt = "";
            this.smartLabel1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.smartLabel1.Size = new System.Drawing.Size(172, 44);
            this.smartLabel1.TabIndex = 10;
            this.smartLabel1.Text = "储值卡流水(F1)";
            this.smartLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.smartLabel1.Click += new System.EventHandler(this.smartLabel1_Click);
            // 
            // FrmVipQueryChoose
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmVipQueryChoose";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipQueryChoose";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipQueryChoose_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipQueryChoose_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipQueryChoose_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Label label2;
        private SmartLabel button10;
        private SmartLabel button8;
        private SmartLabel button7;
        private SmartLabel button6;
        private SmartLabel button5;
        private SmartLabel button4;
        private SmartLabel button3;
        private SmartLabel button2;
        private System.Windows.Forms.Panel panel2;
        private SmartLabel button9;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOK;
        private System.Windows.Forms.Label lblMemo;
        private SmartLabel button12;
        private SmartLabel button11;
        private SmartLabel smartLabel1;
	}
}
