namespace eShop5POS
{
    partial class FrmPriceInput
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPriceInput));
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTip = new System.Windows.Forms.Label();
            this.smartNumKeyBoard1 = new eShop5POS.UI.SmartNumKeyBoard();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.lbl3 = new System.Windows.Forms.Label();
            this.tbxInput = new eShop5POS.TextBoxEx(this.components);
            this.lbText = new System.Windows.Forms.Label();
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(325, 312);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "button1";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.lblTip);
            this.panel1.Controls.Add(this.smartNumKeyBoard1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Controls.Add(this.lbl3);
            this.panel1.Controls.Add(this.tbxInput);
            this.panel1.Controls.Add(this.lbText);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(603, 428);
            this.panel1.TabIndex = 12;
            // 
            // lblTip
            // 
            this.lblTip.Font = new System.Drawing.Font("宋体", 10F);
            this.lblTip.Location = new System.Drawing.Point(21, 391);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new System.Drawing.Size(567, 23);
            this.lblTip.TabIndex = 12;
            this.lblTip.Text = "喜乐活力草莓 [6912616000012]     原价：12.90";
            this.lblTip.Visible = false;
            // 
            // smartNumKeyBoard1
            // 
            this.smartNumKeyBoard1.Location = new System.Drawing.Point(107, 148);
            this.smartNumKeyBoard1.Name = "smartNumKeyBoard1";
            this.smartNumKeyBoard1.Size = new System.Drawing.Size(398, 216);
            this.smartNumKeyBoard1.TabIndex = 8;
            this.smartNumKeyBoard1.Click += new System.EventHandler(this.keyBoard1_Click);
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
            this.lbTitle.Size = new System.Drawing.Size(603, 50);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "label1";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbl3
            // 
            this.lbl3.AutoSize = true;
            this.lbl3.Font = new System.Drawing.Font("宋体", 10F);
            this.lbl3.Location = new System.Drawing.Point(468, 91);
            this.lbl3.Name = "lbl3";
            this.lbl3.Size = new System.Drawing.Size(49, 14);
            this.lbl3.TabIndex = 7;
            this.lbl3.Tag = " ";
            this.lbl3.Text = "(1-99)";
            this.lbl3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbl3.Visible = false;
            // 
            // tbxInput
            // 
            this.tbxInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxInput.Font = new System.Drawing.Font("宋体", 24F);
            this.tbxInput.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxInput.Location = new System.Drawing.Point(216, 79);
            this.tbxInput.MaxLength = 20;
            this.tbxInput.Multiline = true;
            this.tbxInput.Name = "tbxInput";
            this.tbxInput.Size = new System.Drawing.Size(246, 40);
            this.tbxInput.TabIndex = 6;
            this.tbxInput.Text = "0.00";
            this.tbxInput.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxInput.TextType = 2;
            this.tbxInput.Enter += new System.EventHandler(this.tbxInput_Enter);
            this.tbxInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxInput_KeyDown);
            this.tbxInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxInput_KeyPress);
            // 
            // lbText
            // 
            this.lbText.Font = new System.Drawing.Font("宋体", 10F);
            this.lbText.Location = new System.Drawing.Point(122, 87);
            this.lbText.Name = "lbText";
            this.lbText.Size = new System.Drawing.Size(102, 23);
            this.lbText.TabIndex = 5;
            this.lbText.Text = "折扣值[F6]:";
            this.lbText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(225, 230);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(101, 29);
            this.btnOk.TabIndex = 9;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // FrmPriceInput
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(620, 444);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPriceInput";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmPriceInput_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPriceInput_FormClosing);
            this.Load += new System.EventHandler(this.FrmPriceInput_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPriceInput_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TextBoxEx tbxInput;
        private System.Windows.Forms.Label lbText;
        private ButtonEx btnOk;
        private System.Windows.Forms.Label lbl3;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
        private eShop5POS.UI.SmartNumKeyBoard smartNumKeyBoard1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblTip;
    }
}
