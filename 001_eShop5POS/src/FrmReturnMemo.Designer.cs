namespace eShop5POS
{
    partial class FrmReturnMemo
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReturnMemo));
            this.btnCancel = new SmartButton_Cancel();
            this.btnOk = new SmartButton_OK();
            this.combPayway = new System.Windows.Forms.ComboBox();
            this.lbPayway = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn2 = new SmartLabel();
            this.btn5 = new SmartLabel();
            this.btn7 = new SmartLabel();
            this.btn9 = new SmartLabel();
            this.btn13 = new SmartLabel();
            this.btnPageUp = new SmartLabel();
            this.btnPageDown = new SmartLabel();
            this.btn3 = new SmartLabel();
            this.btn4 = new SmartLabel();
            this.btn6 = new SmartLabel();
            this.btn8 = new SmartLabel();
            this.btn10 = new SmartLabel();
            this.btn14 = new SmartLabel();
            this.btn12 = new SmartLabel();
            this.btn11 = new SmartLabel();
            this.btn1 = new SmartLabel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(439, 384);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(307, 384);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 44);
            this.btnOk.TabIndex = 3;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // combPayway
            // 
            this.combPayway.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.combPayway.FormattingEnabled = true;
            this.combPayway.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.combPayway.Location = new System.Drawing.Point(151, 374);
            this.combPayway.Name = "combPayway";
            this.combPayway.Size = new System.Drawing.Size(139, 21);
            this.combPayway.TabIndex = 2;
            // 
            // lbPayway
            // 
            this.lbPayway.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbPayway.Location = new System.Drawing.Point(36, 372);
            this.lbPayway.Name = "lbPayway";
            this.lbPayway.Size = new System.Drawing.Size(97, 23);
            this.lbPayway.TabIndex = 6;
            this.lbPayway.Text = "付款方式：";
            this.lbPayway.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btn2);
            this.panel1.Controls.Add(this.btn5);
            this.panel1.Controls.Add(this.btn7);
            this.panel1.Controls.Add(this.btn9);
            this.panel1.Controls.Add(this.btn13);
            this.panel1.Controls.Add(this.btnPageUp);
            this.panel1.Controls.Add(this.btnPageDown);
            this.panel1.Controls.Add(this.btn3);
            this.panel1.Controls.Add(this.btn4);
            this.panel1.Controls.Add(this.btn6);
            this.panel1.Controls.Add(this.btn8);
            this.panel1.Controls.Add(this.btn10);
            this.panel1.Controls.Add(this.btn14);
            this.panel1.Controls.Add(this.btn12);
            this.panel1.Controls.Add(this.btn11);
            this.panel1.Controls.Add(this.btn1);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 349);
            this.panel1.TabIndex = 7;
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
            this.btn2.Location = new System.Drawing.Point(167, 71);
            this.btn2.Name = "btn2";
            this.btn2.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn2.NextLineTxt = "";
            this.btn2.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn2.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn2.Size = new System.Drawing.Size(120, 40);
            this.btn2.TabIndex = 67;
            this.btn2.Text = "正常退货";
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
            this.btn5.Location = new System.Drawing.Point(35, 144);
            this.btn5.Name = "btn5";
            this.btn5.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn5.NextLineTxt = "";
            this.btn5.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn5.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn5.Size = new System.Drawing.Size(120, 40);
            this.btn5.TabIndex = 66;
            this.btn5.Text = "正常退货";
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
            this.btn7.Location = new System.Drawing.Point(299, 144);
            this.btn7.Name = "btn7";
            this.btn7.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn7.NextLineTxt = "";
            this.btn7.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn7.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn7.Size = new System.Drawing.Size(120, 40);
            this.btn7.TabIndex = 65;
            this.btn7.Text = "正常退货";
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
            this.btn9.Location = new System.Drawing.Point(35, 221);
            this.btn9.Name = "btn9";
            this.btn9.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn9.NextLineTxt = "";
            this.btn9.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn9.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn9.Size = new System.Drawing.Size(120, 40);
            this.btn9.TabIndex = 64;
            this.btn9.Text = "正常退货";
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
            this.btn13.Location = new System.Drawing.Point(35, 298);
            this.btn13.Name = "btn13";
            this.btn13.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn13.NextLineTxt = "";
            this.btn13.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn13.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn13.Size = new System.Drawing.Size(120, 40);
            this.btn13.TabIndex = 63;
            this.btn13.Text = "正常退货";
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
            this.btnPageUp.Location = new System.Drawing.Point(299, 298);
            this.btnPageUp.Name = "btnPageUp";
            this.btnPageUp.NextLineFont = new System.Drawing.Font("Arial", 9F);
            this.btnPageUp.NextLineTxt = "";
            this.btnPageUp.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btnPageUp.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageUp.Size = new System.Drawing.Size(120, 40);
            this.btnPageUp.TabIndex = 62;
            this.btnPageUp.Text = "上一页(F2)";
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
            this.btnPageDown.Location = new System.Drawing.Point(431, 298);
            this.btnPageDown.Name = "btnPageDown";
            this.btnPageDown.NextLineFont = new System.Drawing.Font("Arial", 9F);
            this.btnPageDown.NextLineTxt = "";
            this.btnPageDown.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btnPageDown.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnPageDown.Size = new System.Drawing.Size(120, 40);
            this.btnPageDown.TabIndex = 61;
            this.btnPageDown.Text = "下一页(F3)";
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
            this.btn3.Location = new System.Drawing.Point(299, 71);
            this.btn3.Name = "btn3";
            this.btn3.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn3.NextLineTxt = "";
            this.btn3.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn3.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn3.Size = new System.Drawing.Size(120, 40);
            this.btn3.TabIndex = 60;
            this.btn3.Text = "正常退货";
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
            this.btn4.Location = new System.Drawing.Point(431, 71);
            this.btn4.Name = "btn4";
            this.btn4.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn4.NextLineTxt = "";
            this.btn4.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn4.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn4.Size = new System.Drawing.Size(120, 40);
            this.btn4.TabIndex = 59;
            this.btn4.Text = "正常退货";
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
            this.btn6.Location = new System.Drawing.Point(167, 144);
            this.btn6.Name = "btn6";
            this.btn6.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn6.NextLineTxt = "";
            this.btn6.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn6.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn6.Size = new System.Drawing.Size(120, 40);
            this.btn6.TabIndex = 58;
            this.btn6.Text = "正常退货";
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
            this.btn8.Location = new System.Drawing.Point(431, 144);
            this.btn8.Name = "btn8";
            this.btn8.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn8.NextLineTxt = "";
            this.btn8.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn8.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn8.Size = new System.Drawing.Size(120, 40);
            this.btn8.TabIndex = 57;
            this.btn8.Text = "正常退货";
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
            this.btn10.Location = new System.Drawing.Point(167, 221);
            this.btn10.Name = "btn10";
            this.btn10.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn10.NextLineTxt = "";
            this.btn10.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn10.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn10.Size = new System.Drawing.Size(120, 40);
            this.btn10.TabIndex = 56;
            this.btn10.Text = "正常退货";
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
            this.btn14.Location = new System.Drawing.Point(167, 298);
            this.btn14.Name = "btn14";
            this.btn14.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn14.NextLineTxt = "";
            this.btn14.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn14.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn14.Size = new System.Drawing.Size(120, 40);
            this.btn14.TabIndex = 55;
            this.btn14.Text = "正常退货";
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
            this.btn12.Location = new System.Drawing.Point(431, 221);
            this.btn12.Name = "btn12";
            this.btn12.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn12.NextLineTxt = "";
            this.btn12.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn12.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn12.Size = new System.Drawing.Size(120, 40);
            this.btn12.TabIndex = 54;
            this.btn12.Text = "正常退货";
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
            this.btn11.Location = new System.Drawing.Point(299, 221);
            this.btn11.Name = "btn11";
            this.btn11.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn11.NextLineTxt = "";
            this.btn11.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn11.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn11.Size = new System.Drawing.Size(120, 40);
            this.btn11.TabIndex = 53;
            this.btn11.Text = "正常退货";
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
            this.btn1.Font = new System.Drawing.Font("宋体", 11F);
            this.btn1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn1.ImageWidth = 30;
            this.btn1.Location = new System.Drawing.Point(35, 71);
            this.btn1.Name = "btn1";
            this.btn1.NextLineFont = new System.Drawing.Font("宋体", 9F);
            this.btn1.NextLineTxt = "";
            this.btn1.NextLineTxtColor = System.Drawing.SystemColors.ControlText;
            this.btn1.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btn1.Size = new System.Drawing.Size(120, 40);
            this.btn1.TabIndex = 52;
            this.btn1.Text = "正常退货";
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
            this.labelTitle1.TabIndex = 7;
            this.labelTitle1.Text = "请选择退货原因";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.label2.Location = new System.Drawing.Point(19, 401);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(227, 12);
            this.label2.TabIndex = 8;
            this.label2.Text = "说明：可使用Tab键、方向键选择退货原因";
            // 
            // label3
            // 
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(8, 367);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(584, 1);
            this.label3.TabIndex = 9;
            // 
            // FrmReturnMemo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lbPayway);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.combPayway);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmReturnMemo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReturnMemo_FormClosing);
            this.Load += new System.EventHandler(this.FrmReturnMemo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmReturnMemo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.ComboBox combPayway;
        private System.Windows.Forms.Label lbPayway;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.Label label2;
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
        private System.Windows.Forms.Label label3;
    }
}
