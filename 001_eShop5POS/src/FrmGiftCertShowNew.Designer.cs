namespace eShop5POS
{
    partial class FrmGiftCertShowNew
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEx1 = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyPad = new ButtonEx(this.components);
            this.txtGiftNo = new TextBoxEx(this.components);
            this.labelEx1 = new LabelEx(this.components);
            this.lbTitle = new LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 51);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 40;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(865, 272);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            this.dataGridView1.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_ColumnHeaderMouseClick);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(767, 328);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(86, 40);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(668, 328);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 40);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // bindingSource1
            // 
            this.bindingSource1.AllowNew = false;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(6, 376);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(455, 18);
            this.label1.TabIndex = 10;
            this.label1.Text = "温馨提示：支持一次勾选多张代金券进行付款，代金券总金额不能大于应付金额";
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(576, 328);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(86, 40);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.Text = "手工录入(F1)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.txtGiftNo);
            this.panel1.Controls.Add(this.labelEx1);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Controls.Add(this.buttonEx1);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(869, 399);
            this.panel1.TabIndex = 12;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(358, 328);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(86, 40);
            this.btnKeyPad.TabIndex = 15;
            this.btnKeyPad.Text = "键盘(F11)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // txtGiftNo
            // 
            this.txtGiftNo.Location = new System.Drawing.Point(123, 339);
            this.txtGiftNo.Name = "txtGiftNo";
            this.txtGiftNo.Size = new System.Drawing.Size(229, 21);
            this.txtGiftNo.TabIndex = 14;
            this.txtGiftNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // labelEx1
            // 
            this.labelEx1.AutoSize = true;
            this.labelEx1.BackColor = System.Drawing.Color.Transparent;
            this.labelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.labelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.labelEx1.IsMatchLbl = false;
            this.labelEx1.Location = new System.Drawing.Point(4, 342);
            this.labelEx1.Name = "labelEx1";
            this.labelEx1.RoundeStyle = RoundStyle.None;
            this.labelEx1.Size = new System.Drawing.Size(113, 12);
            this.labelEx1.TabIndex = 13;
            this.labelEx1.Text = "快速录入券号(F2)：";
            this.labelEx1.UserProperty = "";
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
            this.lbTitle.Size = new System.Drawing.Size(869, 50);
            this.lbTitle.TabIndex = 12;
            this.lbTitle.Text = "礼券使用";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGiftCertShowNew
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(885, 419);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmGiftCertShowNew";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Load += new System.EventHandler(this.FrmGiftCertShowNew_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGiftCertShowNew_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.Label label1;
        private ButtonEx buttonEx1;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lbTitle;
        private LabelEx labelEx1;
        private TextBoxEx txtGiftNo;
        private ButtonEx btnKeyPad;
    }
}
