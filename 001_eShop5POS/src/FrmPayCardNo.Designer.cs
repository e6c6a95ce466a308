namespace eShop5POS
{
    partial class FrmPayCardNo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayCardNo));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelExt1 = new eShop5POS.PanelExt(this.components);
            this.pictureBoxEx4 = new eShop5POS.PictureBoxEx(this.components);
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.btnOk = new eShop5POS.SmartButton_OK();
            this.smartNumKeyBoard_64x641 = new eShop5POS.SmartNumKeyBoard_64x64();
            this.lbInput = new System.Windows.Forms.Label();
            this.tBxAmt = new System.Windows.Forms.TextBox();
            this.tbxInput = new eShop5POS.TextBoxEx(this.components);
            this.lbAmt = new System.Windows.Forms.Label();
            this.lbMemo = new System.Windows.Forms.Label();
            this.tbxMemo = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.panelExt1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelExt1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.smartNumKeyBoard_64x641);
            this.panel1.Controls.Add(this.lbInput);
            this.panel1.Controls.Add(this.tBxAmt);
            this.panel1.Controls.Add(this.tbxInput);
            this.panel1.Controls.Add(this.lbAmt);
            this.panel1.Controls.Add(this.lbMemo);
            this.panel1.Controls.Add(this.tbxMemo);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(586, 434);
            this.panel1.TabIndex = 9;
            // 
            // panelExt1
            // 
            this.panelExt1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.panelExt1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelExt1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelExt1.Controls.Add(this.pictureBoxEx4);
            this.panelExt1.Controls.Add(this.lbTitle);
            this.panelExt1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelExt1.Location = new System.Drawing.Point(0, 0);
            this.panelExt1.Name = "panelExt1";
            this.panelExt1.Size = new System.Drawing.Size(586, 54);
            this.panelExt1.TabIndex = 12;
            // 
            // pictureBoxEx4
            // 
            this.pictureBoxEx4.BackgroundImage = global::eShop5POS.Properties.Resources.newpay_sixunpaylogo;
            this.pictureBoxEx4.Location = new System.Drawing.Point(4, 17);
            this.pictureBoxEx4.Name = "pictureBoxEx4";
            this.pictureBoxEx4.Size = new System.Drawing.Size(85, 20);
            this.pictureBoxEx4.TabIndex = 1;
            this.pictureBoxEx4.TabStop = false;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(586, 54);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "<卡(券)>付款";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(0, 357);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(586, 1);
            this.label1.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(450, 372);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(309, 372);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 44);
            this.btnOk.TabIndex = 8;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // smartNumKeyBoard_64x641
            // 
            this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(300, 60);
            this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
            this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(280, 284);
            this.smartNumKeyBoard_64x641.TabIndex = 7;
            this.smartNumKeyBoard_64x641.Click += new System.EventHandler(this.keyBoard1_Click);
            // 
            // lbInput
            // 
            this.lbInput.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(13, 60);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(77, 22);
            this.lbInput.TabIndex = 1;
            this.lbInput.Text = "券号[F6]：";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tBxAmt
            // 
            this.tBxAmt.Font = new System.Drawing.Font("宋体", 28F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBxAmt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tBxAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxAmt.Location = new System.Drawing.Point(42, 174);
            this.tBxAmt.Name = "tBxAmt";
            this.tBxAmt.Size = new System.Drawing.Size(231, 50);
            this.tBxAmt.TabIndex = 4;
            this.tBxAmt.Text = "139.00";
            this.tBxAmt.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tBxAmt_MouseClick);
            this.tBxAmt.Enter += new System.EventHandler(this.tBxAmt_Enter);
            this.tBxAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tBxAmt_KeyPress);
            // 
            // tbxInput
            // 
            this.tbxInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxInput.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxInput.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInput.Location = new System.Drawing.Point(42, 85);
            this.tbxInput.MaxLength = 60;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(231, 35);
            this.tbxInput.TabIndex = 2;
            this.tbxInput.Tag = "券号";
            this.tbxInput.Text = "1233333333333333";
            this.tbxInput.TextMargin = new System.Windows.Forms.Padding(0, -6, 0, 0);
            // 
            // lbAmt
            // 
            this.lbAmt.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.Location = new System.Drawing.Point(13, 149);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(77, 22);
            this.lbAmt.TabIndex = 3;
            this.lbAmt.Text = "金额[F8]：";
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lbMemo
            // 
            this.lbMemo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(13, 245);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(77, 22);
            this.lbMemo.TabIndex = 5;
            this.lbMemo.Text = "备注[F9]：";
            this.lbMemo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxMemo
            // 
            this.tbxMemo.Font = new System.Drawing.Font("宋体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxMemo.Location = new System.Drawing.Point(42, 270);
            this.tbxMemo.MaxLength = 40;
            this.tbxMemo.Multiline = true;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(231, 60);
            this.tbxMemo.TabIndex = 6;
            this.tbxMemo.Tag = "备注";
            // 
            // FrmPayCardNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPayCardNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmPayCardNo_Activated);
            this.Deactivate += new System.EventHandler(this.FrmPayCardNo_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayCardNo_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayCardNo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayCardNo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelExt1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEx4)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private TextBoxEx tbxInput;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.Label lbInput;
        private System.Windows.Forms.Label lbMemo;
        private System.Windows.Forms.TextBox tbxMemo;
        private System.Windows.Forms.TextBox tBxAmt;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
        private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
        private System.Windows.Forms.Label label1;
        private PanelExt panelExt1;
        private PictureBoxEx pictureBoxEx4;
    }
}
