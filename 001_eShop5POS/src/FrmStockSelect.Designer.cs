namespace eShop5POS
{
    partial class FrmStockSelect
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmStockSelect));
            this.plSaleMan = new System.Windows.Forms.Panel();
            this.lblStockInfo = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btn_Cancel = new eShop5POS.SmartButton_Cancel();
            this.btn_Enter = new eShop5POS.SmartButton_OK();
            this.btn2 = new eShop5POS.SmartLabel();
            this.btn5 = new eShop5POS.SmartLabel();
            this.btn7 = new eShop5POS.SmartLabel();
            this.btn9 = new eShop5POS.SmartLabel();
            this.btn13 = new eShop5POS.SmartLabel();
            this.btnPageUp = new eShop5POS.SmartLabel();
            this.btnPageDown = new eShop5POS.SmartLabel();
            this.btn3 = new eShop5POS.SmartLabel();
            this.btn4 = new eShop5POS.SmartLabel();
            this.btn6 = new eShop5POS.SmartLabel();
            this.btn8 = new eShop5POS.SmartLabel();
            this.btn10 = new eShop5POS.SmartLabel();
            this.btn14 = new eShop5POS.SmartLabel();
            this.btn12 = new eShop5POS.SmartLabel();
            this.btn11 = new eShop5POS.SmartLabel();
            this.btn1 = new eShop5POS.SmartLabel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.plFooter = new System.Windows.Forms.Panel();
            this.plSaleMan.SuspendLayout();
            this.plFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // plSaleMan
            // 
            this.plSaleMan.BackColor = System.Drawing.Color.White;
            this.plSaleMan.Controls.Add(this.plFooter);
            this.plSaleMan.Controls.Add(this.btn2);
            this.plSaleMan.Controls.Add(this.btn5);
            this.plSaleMan.Controls.Add(this.btn7);
            this.plSaleMan.Controls.Add(this.btn9);
            this.plSaleMan.Controls.Add(this.btn13);
            this.plSaleMan.Controls.Add(this.btnPageUp);
            this.plSaleMan.Controls.Add(this.btnPageDown);
            this.plSaleMan.Controls.Add(this.btn3);
            this.plSaleMan.Controls.Add(this.btn4);
            this.plSaleMan.Controls.Add(this.btn6);
            this.plSaleMan.Controls.Add(this.btn8);
            this.plSaleMan.Controls.Add(this.btn10);
            this.plSaleMan.Controls.Add(this.btn14);
            this.plSaleMan.Controls.Add(this.btn12);
            this.plSaleMan.Controls.Add(this.btn11);
            this.plSaleMan.Controls.Add(this.btn1);
            this.plSaleMan.Controls.Add(this.labelTitle1);
            this.plSaleMan.Font = new System.Drawing.Font("宋体", 11F);
            this.plSaleMan.Location = new System.Drawing.Point(8, 9);
            this.plSaleMan.Name = "plSaleMan";
            this.plSaleMan.Size = new System.Drawing.Size(584, 432);
            this.plSaleMan.TabIndex = 36;
            // 
            // lblStockInfo
            // 
            this.lblStockInfo.AutoSize = true;
            this.lblStockInfo.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.lblStockInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.lblStockInfo.Location = new System.Drawing.Point(54, 33);
            this.lblStockInfo.Name = "lblStockInfo";
            this.lblStockInfo.Size = new System.Drawing.Size(143, 15);
            this.lblStockInfo.TabIndex = 8;
            this.lblStockInfo.Text = "[000101]默认仓库";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(28, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "当前交易仓库：";
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.ForeColor = System.Drawing.Color.White;
            this.btn_Cancel.Location = new System.Drawing.Point(442, 14);
            this.btn_Cancel.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(118, 40);
            this.btn_Cancel.TabIndex = 6;
            this.btn_Cancel.TabStop = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_Enter
            // 
            this.btn_Enter.BackColor = System.Drawing.Color.Transparent;
            this.btn_Enter.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btn_Enter.ForeColor = System.Drawing.Color.White;
            this.btn_Enter.Location = new System.Drawing.Point(305, 14);
            this.btn_Enter.Margin = new System.Windows.Forms.Padding(0);
            this.btn_Enter.Name = "btn_Enter";
            this.btn_Enter.Size = new System.Drawing.Size(118, 40);
            this.btn_Enter.TabIndex = 5;
            this.btn_Enter.TabStop = true;
            this.btn_Enter.Click += new System.EventHandler(this.btn_Enter_Click);
            // 
            // btn2
            // 
            this.btn2.BackColor = System.Drawing.Color.Transparent;
            this.btn2.BaseColor = System.Drawing.Color.White;
            this.btn2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn2.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn2.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn2.Font = new System.Drawing.Font("宋体", 11F);
            this.btn2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn2.ImageWidth = 30;
            this.btn2.Location = new System.Drawing.Point(165, 61);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn2.NextLineTxt = "默认仓库";
            this.btn2.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn2.Size = new System.Drawing.Size(121, 65);
            this.btn2.TabIndex = 51;
            this.btn2.Text = "[000101]";
            this.btn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn2.TopRightText = "b";
            this.btn2.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn5
            // 
            this.btn5.BackColor = System.Drawing.Color.Transparent;
            this.btn5.BaseColor = System.Drawing.Color.White;
            this.btn5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn5.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn5.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn5.Font = new System.Drawing.Font("宋体", 11F);
            this.btn5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn5.ImageWidth = 30;
            this.btn5.Location = new System.Drawing.Point(28, 134);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn5.NextLineTxt = "默认仓库";
            this.btn5.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn5.Size = new System.Drawing.Size(121, 65);
            this.btn5.TabIndex = 50;
            this.btn5.Text = "[000101]";
            this.btn5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn5.TopRightText = "e";
            this.btn5.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn7
            // 
            this.btn7.BackColor = System.Drawing.Color.Transparent;
            this.btn7.BaseColor = System.Drawing.Color.White;
            this.btn7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn7.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn7.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn7.Font = new System.Drawing.Font("宋体", 11F);
            this.btn7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn7.ImageWidth = 30;
            this.btn7.Location = new System.Drawing.Point(302, 134);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn7.NextLineTxt = "默认仓库";
            this.btn7.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn7.Size = new System.Drawing.Size(121, 65);
            this.btn7.TabIndex = 49;
            this.btn7.Text = "[000101]";
            this.btn7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn7.TopRightText = "g";
            this.btn7.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn9
            // 
            this.btn9.BackColor = System.Drawing.Color.Transparent;
            this.btn9.BaseColor = System.Drawing.Color.White;
            this.btn9.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn9.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn9.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn9.Font = new System.Drawing.Font("宋体", 11F);
            this.btn9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn9.ImageWidth = 30;
            this.btn9.Location = new System.Drawing.Point(28, 211);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn9.NextLineTxt = "默认仓库";
            this.btn9.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn9.Size = new System.Drawing.Size(121, 65);
            this.btn9.TabIndex = 48;
            this.btn9.Text = "[000101]";
            this.btn9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn9.TopRightText = "i";
            this.btn9.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn13
            // 
            this.btn13.BackColor = System.Drawing.Color.Transparent;
            this.btn13.BaseColor = System.Drawing.Color.White;
            this.btn13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn13.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn13.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn13.Font = new System.Drawing.Font("宋体", 11F);
            this.btn13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn13.ImageWidth = 30;
            this.btn13.Location = new System.Drawing.Point(28, 288);
            this.btn13.Name = "btn13";
            this.btn13.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn13.NextLineTxt = "默认仓库";
            this.btn13.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn13.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn13.Size = new System.Drawing.Size(121, 65);
            this.btn13.TabIndex = 47;
            this.btn13.Text = "[000101]";
            this.btn13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn13.TopRightText = "m";
            this.btn13.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnPageUp
            // 
            this.btnPageUp.BackColor = System.Drawing.Color.Transparent;
            this.btnPageUp.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnPageUp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnPageUp.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageUp.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageUp.Font = new System.Drawing.Font("宋体", 11F);
            this.btnPageUp.ForeColor = System.Drawing.Color.White;
            this.btnPageUp.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.ImageWidth = 30;
            this.btnPageUp.Location = new System.Drawing.Point(302, 288);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new System.Drawing.Font("Arial", 9F);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.Size = new System.Drawing.Size(121, 65);
            this.btnPageUp.TabIndex = 46;
            this.btnPageUp.Text = "<< 上一页(F2)";
            this.btnPageUp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageUp.Click += new System.EventHandler(this.btn_Click);
            // 
            // btnPageDown
            // 
            this.btnPageDown.BackColor = System.Drawing.Color.Transparent;
            this.btnPageDown.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnPageDown.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btnPageDown.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnPageDown.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPageDown.Font = new System.Drawing.Font("宋体", 11F);
            this.btnPageDown.ForeColor = System.Drawing.Color.White;
            this.btnPageDown.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.ImageWidth = 30;
            this.btnPageDown.Location = new System.Drawing.Point(439, 288);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new System.Drawing.Font("Arial", 9F);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.Size = new System.Drawing.Size(121, 65);
            this.btnPageDown.TabIndex = 45;
            this.btnPageDown.Text = "下一页(F3) >>";
            this.btnPageDown.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPageDown.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn3
            // 
            this.btn3.BackColor = System.Drawing.Color.Transparent;
            this.btn3.BaseColor = System.Drawing.Color.White;
            this.btn3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn3.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn3.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn3.Font = new System.Drawing.Font("宋体", 11F);
            this.btn3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn3.ImageWidth = 30;
            this.btn3.Location = new System.Drawing.Point(302, 61);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn3.NextLineTxt = "默认仓库";
            this.btn3.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn3.Size = new System.Drawing.Size(121, 65);
            this.btn3.TabIndex = 44;
            this.btn3.Text = "[000101]";
            this.btn3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn3.TopRightText = "c";
            this.btn3.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn4
            // 
            this.btn4.BackColor = System.Drawing.Color.Transparent;
            this.btn4.BaseColor = System.Drawing.Color.White;
            this.btn4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn4.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn4.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn4.Font = new System.Drawing.Font("宋体", 11F);
            this.btn4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn4.ImageWidth = 30;
            this.btn4.Location = new System.Drawing.Point(439, 61);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn4.NextLineTxt = "默认仓库";
            this.btn4.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn4.Size = new System.Drawing.Size(121, 65);
            this.btn4.TabIndex = 43;
            this.btn4.Text = "[000101]";
            this.btn4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn4.TopRightText = "d";
            this.btn4.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn6
            // 
            this.btn6.BackColor = System.Drawing.Color.Transparent;
            this.btn6.BaseColor = System.Drawing.Color.White;
            this.btn6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn6.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn6.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn6.Font = new System.Drawing.Font("宋体", 11F);
            this.btn6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn6.ImageWidth = 30;
            this.btn6.Location = new System.Drawing.Point(165, 134);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn6.NextLineTxt = "默认仓库";
            this.btn6.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn6.Size = new System.Drawing.Size(121, 65);
            this.btn6.TabIndex = 42;
            this.btn6.Text = "[000101]";
            this.btn6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn6.TopRightText = "f";
            this.btn6.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn8
            // 
            this.btn8.BackColor = System.Drawing.Color.Transparent;
            this.btn8.BaseColor = System.Drawing.Color.White;
            this.btn8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn8.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn8.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn8.Font = new System.Drawing.Font("宋体", 11F);
            this.btn8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn8.ImageWidth = 30;
            this.btn8.Location = new System.Drawing.Point(439, 134);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn8.NextLineTxt = "默认仓库";
            this.btn8.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn8.Size = new System.Drawing.Size(121, 65);
            this.btn8.TabIndex = 41;
            this.btn8.Text = "[000101]";
            this.btn8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn8.TopRightText = "h";
            this.btn8.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn10
            // 
            this.btn10.BackColor = System.Drawing.Color.Transparent;
            this.btn10.BaseColor = System.Drawing.Color.White;
            this.btn10.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn10.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn10.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn10.Font = new System.Drawing.Font("宋体", 11F);
            this.btn10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn10.ImageWidth = 30;
            this.btn10.Location = new System.Drawing.Point(165, 211);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn10.NextLineTxt = "默认仓库";
            this.btn10.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn10.Size = new System.Drawing.Size(121, 65);
            this.btn10.TabIndex = 40;
            this.btn10.Text = "[000101]";
            this.btn10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn10.TopRightText = "j";
            this.btn10.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn14
            // 
            this.btn14.BackColor = System.Drawing.Color.Transparent;
            this.btn14.BaseColor = System.Drawing.Color.White;
            this.btn14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn14.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn14.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn14.Font = new System.Drawing.Font("宋体", 11F);
            this.btn14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn14.ImageWidth = 30;
            this.btn14.Location = new System.Drawing.Point(165, 288);
            this.btn14.Name = "btn14";
            this.btn14.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn14.NextLineTxt = "默认仓库";
            this.btn14.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn14.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn14.Size = new System.Drawing.Size(121, 65);
            this.btn14.TabIndex = 39;
            this.btn14.Text = "[000101]";
            this.btn14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn14.TopRightText = "n";
            this.btn14.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn12
            // 
            this.btn12.BackColor = System.Drawing.Color.Transparent;
            this.btn12.BaseColor = System.Drawing.Color.White;
            this.btn12.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn12.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn12.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn12.Font = new System.Drawing.Font("宋体", 11F);
            this.btn12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn12.ImageWidth = 30;
            this.btn12.Location = new System.Drawing.Point(439, 211);
            this.btn12.Name = "btn12";
            this.btn12.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn12.NextLineTxt = "默认仓库";
            this.btn12.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn12.Size = new System.Drawing.Size(121, 65);
            this.btn12.TabIndex = 38;
            this.btn12.Text = "[000101]";
            this.btn12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn12.TopRightText = "l";
            this.btn12.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn11
            // 
            this.btn11.BackColor = System.Drawing.Color.Transparent;
            this.btn11.BaseColor = System.Drawing.Color.White;
            this.btn11.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn11.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn11.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn11.Font = new System.Drawing.Font("宋体", 11F);
            this.btn11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn11.ImageWidth = 30;
            this.btn11.Location = new System.Drawing.Point(302, 211);
            this.btn11.Name = "btn11";
            this.btn11.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn11.NextLineTxt = "默认仓库";
            this.btn11.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn11.Size = new System.Drawing.Size(121, 65);
            this.btn11.TabIndex = 37;
            this.btn11.Text = "[000101]";
            this.btn11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn11.TopRightText = "k";
            this.btn11.Click += new System.EventHandler(this.btn_Click);
            // 
            // btn1
            // 
            this.btn1.BackColor = System.Drawing.Color.Transparent;
            this.btn1.BaseColor = System.Drawing.Color.White;
            this.btn1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.btn1.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btn1.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btn1.Font = new System.Drawing.Font("宋体", 12F);
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn1.ImageWidth = 30;
            this.btn1.Location = new System.Drawing.Point(28, 61);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new System.Drawing.Font("宋体", 11F);
            this.btn1.NextLineTxt = "默认仓库";
            this.btn1.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn1.Size = new System.Drawing.Size(121, 65);
            this.btn1.TabIndex = 36;
            this.btn1.Text = "[000101]";
            this.btn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btn1.TopRightText = "a";
            this.btn1.Click += new System.EventHandler(this.btn_Click);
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
            this.labelTitle1.TabIndex = 35;
            this.labelTitle1.Text = "更改当前交易单仓库";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // plFooter
            // 
            this.plFooter.Controls.Add(this.label1);
            this.plFooter.Controls.Add(this.lblStockInfo);
            this.plFooter.Controls.Add(this.btn_Cancel);
            this.plFooter.Controls.Add(this.btn_Enter);
            this.plFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plFooter.Location = new System.Drawing.Point(0, 366);
            this.plFooter.Name = "plFooter";
            this.plFooter.Size = new System.Drawing.Size(584, 66);
            this.plFooter.TabIndex = 52;
            this.plFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.plFooter_Paint);
            // 
            // FrmStockSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.plSaleMan);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmStockSelect";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "更改交易仓库";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStockSelect_FormClosing);
            this.Load += new System.EventHandler(this.FrmStockSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmStockSelect_KeyDown);
            this.plSaleMan.ResumeLayout(false);
            this.plFooter.ResumeLayout(false);
            this.plFooter.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        
        private System.Windows.Forms.Panel plSaleMan;
        private SmartButton_Cancel btn_Cancel;
        private SmartButton_OK btn_Enter;
        private SmartLabel btn2;
        private SmartLabel btn5;
        private SmartLabel btn7;
        private SmartLabel btn9;
        private SmartLabel btn13;
        private SmartLabel btnPageUp;
        private SmartLabel btnPageDown;
        private SmartLabel btn3;
        private SmartLabel btn4;
        private SmartLabel btn6;
        private SmartLabel btn8;
        private SmartLabel btn10;
        private SmartLabel btn14;
        private SmartLabel btn12;
        private SmartLabel btn11;
        private SmartLabel btn1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Label lblStockInfo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel plFooter;
    }
}
