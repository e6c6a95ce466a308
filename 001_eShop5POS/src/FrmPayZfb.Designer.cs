namespace eShop5POS
{
    partial class FrmPayZfb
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayZfb));
            this.lblMessage = new System.Windows.Forms.Label();
            this.keyBoard1 = new eShop5POS.KeyBoard();
            this.txtAmt = new System.Windows.Forms.TextBox();
            this.lbAmt = new System.Windows.Forms.Label();
            this.txtBarCode = new System.Windows.Forms.TextBox();
            this.lbMemo = new System.Windows.Forms.Label();
            this.txtPayMoney = new System.Windows.Forms.TextBox();
            this.lbInput = new System.Windows.Forms.Label();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("宋体", 9F);
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(0, 228);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(590, 34);
            this.lblMessage.TabIndex = 20;
            // 
            // keyBoard1
            // 
            this.keyBoard1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.keyBoard1.BackgroundImage = global::eShop5POS.Properties.Resources.touch_pay_keynew;
            this.keyBoard1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.keyBoard1.Location = new System.Drawing.Point(285, 53);
            this.keyBoard1.Name = "keyBoard1";
            this.keyBoard1.Size = new System.Drawing.Size(305, 164);
            this.keyBoard1.TabIndex = 18;
            // 
            // txtAmt
            // 
            this.txtAmt.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtAmt.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtAmt.Location = new System.Drawing.Point(118, 105);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.Size = new System.Drawing.Size(148, 22);
            this.txtAmt.TabIndex = 16;
            this.txtAmt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAmt_KeyPress);
            // 
            // lbAmt
            // 
            this.lbAmt.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbAmt.Location = new System.Drawing.Point(32, 105);
            this.lbAmt.Name = "lbAmt";
            this.lbAmt.Size = new System.Drawing.Size(80, 22);
            this.lbAmt.TabIndex = 17;
            this.lbAmt.Text = "金额(F1)：";
            this.lbAmt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBarCode
            // 
            this.txtBarCode.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarCode.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtBarCode.Location = new System.Drawing.Point(118, 143);
            this.txtBarCode.MaxLength = 40;
            this.txtBarCode.Name = "txtBarCode";
            this.txtBarCode.Size = new System.Drawing.Size(148, 22);
            this.txtBarCode.TabIndex = 13;
            this.txtBarCode.Tag = "备注";
            // 
            // lbMemo
            // 
            this.lbMemo.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMemo.Location = new System.Drawing.Point(9, 143);
            this.lbMemo.Name = "lbMemo";
            this.lbMemo.Size = new System.Drawing.Size(103, 22);
            this.lbMemo.TabIndex = 11;
            this.lbMemo.Text = "手机条码(F2)：";
            this.lbMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPayMoney
            // 
            this.txtPayMoney.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtPayMoney.Enabled = false;
            this.txtPayMoney.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtPayMoney.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtPayMoney.Location = new System.Drawing.Point(118, 64);
            this.txtPayMoney.MaxLength = 20;
            this.txtPayMoney.Name = "txtPayMoney";
            this.txtPayMoney.Size = new System.Drawing.Size(148, 22);
            this.txtPayMoney.TabIndex = 12;
            this.txtPayMoney.Tag = "券号";
            // 
            // lbInput
            // 
            this.lbInput.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInput.Location = new System.Drawing.Point(32, 64);
            this.lbInput.Name = "lbInput";
            this.lbInput.Size = new System.Drawing.Size(80, 22);
            this.lbInput.TabIndex = 10;
            this.lbInput.Text = "应付金额：";
            this.lbInput.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(166, 177);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 44);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(24, 177);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 44);
            this.btnOk.TabIndex = 14;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.keyBoard1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.txtAmt);
            this.panel1.Controls.Add(this.lbInput);
            this.panel1.Controls.Add(this.lbAmt);
            this.panel1.Controls.Add(this.txtPayMoney);
            this.panel1.Controls.Add(this.txtBarCode);
            this.panel1.Controls.Add(this.lbMemo);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(592, 262);
            this.panel1.TabIndex = 21;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(592, 50);
            this.lbTitle.TabIndex = 21;
            this.lbTitle.Text = "<支付宝>付款";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmPayZfb
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(608, 282);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPayZfb";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayZfb_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayZfb_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayZfb_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox txtAmt;
        private System.Windows.Forms.Label lbAmt;
        private System.Windows.Forms.TextBox txtBarCode;
        private System.Windows.Forms.Label lbMemo;
        private System.Windows.Forms.TextBox txtPayMoney;
        private System.Windows.Forms.Label lbInput;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private KeyBoard keyBoard1;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
    }
}
