namespace eShop5POS
{
    partial class FrmPayGWQ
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayGWQ));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbnBarcodeNo = new System.Windows.Forms.RadioButton();
            this.rbnGiftNo = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnOk = new SmartButton_OK();
            this.btnCancel = new SmartButton_Cancel();
            this.label3 = new System.Windows.Forms.Label();
            this.smartNumKeyBoard_64x641 = new SmartNumKeyBoard_64x64();
            this.labelTitle1 = new LabelTitle(this.components);
            this.cbLGQpay = new System.Windows.Forms.CheckBox();
            this.lbInput = new System.Windows.Forms.Label();
            this.tbxInput = new System.Windows.Forms.TextBox();
            this.tBxNeedPay = new TextBoxEx(this.components);
            this.lbMoney = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxMoney = new TextBoxEx(this.components);
            this.tbxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnHidOK = new System.Windows.Forms.Button();
            this.btnHidCancel = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.rbnBarcodeNo);
            this.panel1.Controls.Add(this.rbnGiftNo);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.smartNumKeyBoard_64x641);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.cbLGQpay);
            this.panel1.Controls.Add(this.lbInput);
            this.panel1.Controls.Add(this.tbxInput);
            this.panel1.Controls.Add(this.tBxNeedPay);
            this.panel1.Controls.Add(this.lbMoney);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.tbxMoney);
            this.panel1.Controls.Add(this.tbxMemo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnHidOK);
            this.panel1.Controls.Add(this.btnHidCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(585, 432);
            this.panel1.TabIndex = 29;
            // 
            // rbnBarcodeNo
            // 
            this.rbnBarcodeNo.AutoSize = true;
            this.rbnBarcodeNo.Location = new System.Drawing.Point(190, 70);
            this.rbnBarcodeNo.Name = "rbnBarcodeNo";
            this.rbnBarcodeNo.Size = new System.Drawing.Size(95, 16);
            this.rbnBarcodeNo.TabIndex = 36;
            this.rbnBarcodeNo.Text = "扫二维码(F2)";
            this.rbnBarcodeNo.UseVisualStyleBackColor = true;
            this.rbnBarcodeNo.CheckedChanged += new System.EventHandler(this.AllRadio_CheckedChanged);
            // 
            // rbnGiftNo
            // 
            this.rbnGiftNo.AutoSize = true;
            this.rbnGiftNo.Checked = true;
            this.rbnGiftNo.Location = new System.Drawing.Point(89, 70);
            this.rbnGiftNo.Name = "rbnGiftNo";
            this.rbnGiftNo.Size = new System.Drawing.Size(95, 16);
            this.rbnGiftNo.TabIndex = 35;
            this.rbnGiftNo.TabStop = true;
            this.rbnGiftNo.Text = "输入券号(F3)";
            this.rbnGiftNo.UseVisualStyleBackColor = true;
            this.rbnGiftNo.CheckedChanged += new System.EventHandler(this.AllRadio_CheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.btnOk);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 351);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(585, 81);
            this.panel2.TabIndex = 32;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(35, 25);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(236, 30);
            this.label4.TabIndex = 35;
            this.label4.Text = "扫二维码为线上优惠券支付，此付款方式确定以后不可撤销，请确认好后操作。";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOk.Location = new System.Drawing.Point(297, 16);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(120, 44);
            this.btnOk.TabIndex = 33;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Location = new System.Drawing.Point(446, 16);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(5, 32);
            this.label3.MaximumSize = new System.Drawing.Size(340, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(254, 0);
            this.label3.TabIndex = 22;
            this.label3.Text = "扫二维码为线上优惠券支付，此付款方式确定以后不可撤销，请确认好后操作。快捷键F2";
            // 
            // smartNumKeyBoard_64x641
            // 
            this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(299, 59);
            this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
            this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(281, 282);
            this.smartNumKeyBoard_64x641.TabIndex = 30;
            this.smartNumKeyBoard_64x641.Click += new System.EventHandler(this.keyBoard1_Click);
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
            this.labelTitle1.Size = new System.Drawing.Size(585, 50);
            this.labelTitle1.TabIndex = 29;
            this.labelTitle1.Text = "<购物券>付款";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbLGQpay
            // 
            this.cbLGQpay.AutoSize = true;
            this.cbLGQpay.Location = new System.Drawing.Point(37, 215);
            this.cbLGQpay.Name = "cbLGQpay";
            this.cbLGQpay.Size = new System.Drawing.Size(108, 16);
            this.cbLGQpay.TabIndex = 23;
            this.cbLGQpay.Text = "领购券付款[F9]";
            this.cbLGQpay.UseVisualStyleBackColor = true;
            this.cbLGQpay.Visible = false;
            // 
            // lbInput
            // 
            this.lbInput.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(16, 67);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(76, 22);
            this.lbInput.TabIndex = 0;
            this.lbInput.Text = "券号[F6]：";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbxInput
            // 
            this.tbxInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxInput.Font = new System.Drawing.Font("宋体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxInput.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInput.Location = new System.Drawing.Point(38, 96);
            this.tbxInput.MaxLength = 20;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(247, 32);
            this.tbxInput.TabIndex = 1;
            this.tbxInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxInput_KeyPress);
            this.tbxInput.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbxInput_keyUp);
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tBxNeedPay.Enabled = false;
            this.tBxNeedPay.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBxNeedPay.ForeColor = System.Drawing.Color.Blue;
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxNeedPay.Location = new System.Drawing.Point(190, 182);
            this.tBxNeedPay.MaxLength = 20;
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(73, 27);
            this.tBxNeedPay.TabIndex = 19;
            this.tBxNeedPay.Text = "139";
            this.tBxNeedPay.TextMargin = new System.Windows.Forms.Padding(0);
            this.tBxNeedPay.TextType = 2;
            this.tBxNeedPay.Visible = false;
            // 
            // lbMoney
            // 
            this.lbMoney.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMoney.Location = new System.Drawing.Point(34, 158);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(114, 18);
            this.lbMoney.TabIndex = 0;
            this.lbMoney.Text = "购物券面额[F7]：";
            this.lbMoney.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(187, 154);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 22);
            this.label2.TabIndex = 18;
            this.label2.Text = "待付：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label2.Visible = false;
            // 
            // tbxMoney
            // 
            this.tbxMoney.Font = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMoney.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(0)))));
            this.tbxMoney.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxMoney.Location = new System.Drawing.Point(37, 182);
            this.tbxMoney.MaxLength = 6;
            this.tbxMoney.Name = "tbxMoney";
            this.tbxMoney.Size = new System.Drawing.Size(111, 27);
            this.tbxMoney.TabIndex = 2;
            this.tbxMoney.Text = "0.00";
            this.tbxMoney.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxMoney.TextType = 2;
            this.tbxMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxMoney_KeyPress);
            // 
            // tbxMemo
            // 
            this.tbxMemo.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxMemo.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.HangulFull;
            this.tbxMemo.Location = new System.Drawing.Point(37, 263);
            this.tbxMemo.MaxLength = 20;
            this.tbxMemo.Multiline = true;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(234, 60);
            this.tbxMemo.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(34, 238);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 22);
            this.label1.TabIndex = 16;
            this.label1.Text = "备注[F8]：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnHidOK
            // 
            this.btnHidOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnHidOK.Location = new System.Drawing.Point(334, 157);
            this.btnHidOK.Name = "btnHidOK";
            this.btnHidOK.Size = new System.Drawing.Size(83, 19);
            this.btnHidOK.TabIndex = 34;
            this.btnHidOK.Text = "button1";
            this.btnHidOK.UseVisualStyleBackColor = true;
            this.btnHidOK.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnHidCancel
            // 
            this.btnHidCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnHidCancel.Location = new System.Drawing.Point(448, 153);
            this.btnHidCancel.Name = "btnHidCancel";
            this.btnHidCancel.Size = new System.Drawing.Size(75, 23);
            this.btnHidCancel.TabIndex = 33;
            this.btnHidCancel.Text = "button1";
            this.btnHidCancel.UseVisualStyleBackColor = true;
            this.btnHidCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPayGWQ
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPayGWQ";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmPayGWQ_Activated);
            this.Deactivate += new System.EventHandler(this.FrmPayGWQ_Deactivate);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayGWQ_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayGWQ_Load);
            this.Shown += new System.EventHandler(this.FrmPayGWQ_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayGWQ_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox tbxInput;
        private System.Windows.Forms.Label lbInput;
        private System.Windows.Forms.Label lbMoney;
        private TextBoxEx tbxMoney;
        private TextBoxEx tBxNeedPay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxMemo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cbLGQpay;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private SmartButton_Cancel btnCancel;
        private SmartButton_OK btnOk;
        private System.Windows.Forms.Panel panel2;
        private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnHidOK;
        private System.Windows.Forms.Button btnHidCancel;
        private System.Windows.Forms.RadioButton rbnBarcodeNo;
        private System.Windows.Forms.RadioButton rbnGiftNo;
    }
}
