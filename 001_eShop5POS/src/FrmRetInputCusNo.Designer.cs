namespace eShop5POS
{
    partial class FrmRetInputCusNo
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmRetInputCusNo));
            this.btnCancel = new ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.mtbxFlowNo = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckbWCS = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.smartNumKeyBoard1 = new eShop5POS.UI.SmartNumKeyBoard();
            this.lbTitle = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(254, 363);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 44);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(22, 66);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "单号[F3]：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mtbxFlowNo
            // 
            this.mtbxFlowNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.mtbxFlowNo.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.mtbxFlowNo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.mtbxFlowNo.Location = new System.Drawing.Point(106, 63);
            this.mtbxFlowNo.Name = "mtbxFlowNo";
            this.mtbxFlowNo.Size = new System.Drawing.Size(297, 24);
            this.mtbxFlowNo.TabIndex = 11;
            this.mtbxFlowNo.Tag = "手机号、寄存人名称、寄存人编码";
            this.mtbxFlowNo.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.mtbxFlowNo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.mtbxFlowNo_MouseClick);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(23, 101);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 13;
            // 
            // ckbWCS
            // 
            this.ckbWCS.AutoSize = true;
            this.ckbWCS.Location = new System.Drawing.Point(124, 97);
            this.ckbWCS.Name = "ckbWCS";
            this.ckbWCS.Size = new System.Drawing.Size(144, 16);
            this.ckbWCS.TabIndex = 14;
            this.ckbWCS.Text = "微商城电子会员卡[F4]";
            this.ckbWCS.UseVisualStyleBackColor = true;
            this.ckbWCS.Visible = false;
            this.ckbWCS.CheckedChanged += new System.EventHandler(this.ckbWCS_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.smartNumKeyBoard1);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.ckbWCS);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.mtbxFlowNo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(424, 340);
            this.panel1.TabIndex = 15;
            // 
            // smartNumKeyBoard1
            // 
            this.smartNumKeyBoard1.Location = new System.Drawing.Point(13, 116);
            this.smartNumKeyBoard1.Name = "smartNumKeyBoard1";
            this.smartNumKeyBoard1.Size = new System.Drawing.Size(398, 216);
            this.smartNumKeyBoard1.TabIndex = 16;
            this.smartNumKeyBoard1.Click += new System.EventHandler(this.smartNumKeyBoard1_Click);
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
            this.lbTitle.Size = new System.Drawing.Size(424, 50);
            this.lbTitle.TabIndex = 15;
            this.lbTitle.Text = "寄存";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmRetInputCusNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(438, 354);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmRetInputCusNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.FrmRetInputFlowNo_Activated);
            this.Load += new System.EventHandler(this.FrmRetInputCusNo_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRetInputCusNo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private ButtonEx btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.MaskedTextBox mtbxFlowNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckbWCS;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
        private eShop5POS.UI.SmartNumKeyBoard smartNumKeyBoard1;
    }
}
