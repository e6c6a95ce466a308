namespace eShop5POS
{
    partial class FrmInputSaler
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtSaleMan = new eShop5POS.TextBoxEx(this.components);
            this.dgvSaleMan = new System.Windows.Forms.DataGridView();
            this.colSaleId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSaleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMan)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.dgvSaleMan);
            this.panel1.Controls.Add(this.txtSaleMan);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 424);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(462, 40);
            this.lbTitle.Text = "输入营业员";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label1.Location = new System.Drawing.Point(20, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 32);
            this.label1.Text = "营业员：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtSaleMan
            // 
            this.txtSaleMan.Font = new System.Drawing.Font("宋体", 14F);
            this.txtSaleMan.Location = new System.Drawing.Point(110, 56);
            this.txtSaleMan.MaxLength = 20;
            this.txtSaleMan.Name = "txtSaleMan";
            this.txtSaleMan.Size = new System.Drawing.Size(340, 32);
            this.txtSaleMan.TextChanged += new System.EventHandler(this.txtSaleMan_TextChanged);
            // 
            // dgvSaleMan
            // 
            this.dgvSaleMan.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSaleId,
            this.colSaleName});
            this.dgvSaleMan.AllowUserToAddRows = false;
            this.dgvSaleMan.AllowUserToDeleteRows = false;
            this.dgvSaleMan.AllowUserToResizeRows = false;
            this.dgvSaleMan.BackgroundColor = System.Drawing.Color.White;
            this.dgvSaleMan.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSaleMan.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dgvSaleMan.Location = new System.Drawing.Point(20, 100);
            this.dgvSaleMan.MultiSelect = false;
            this.dgvSaleMan.Name = "dgvSaleMan";
            this.dgvSaleMan.ReadOnly = true;
            this.dgvSaleMan.RowHeadersVisible = false;
            this.dgvSaleMan.RowTemplate.Height = 26;
            this.dgvSaleMan.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSaleMan.Size = new System.Drawing.Size(430, 250);
            this.dgvSaleMan.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSaleMan_CellDoubleClick);
            // 
            // colSaleId
            // 
            this.colSaleId.DataPropertyName = "sale_id";
            this.colSaleId.HeaderText = "编号";
            this.colSaleId.Width = 120;
            // 
            // colSaleName
            // 
            this.colSaleName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colSaleName.DataPropertyName = "sale_name";
            this.colSaleName.HeaderText = "姓名";
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnOk.Location = new System.Drawing.Point(106, 370);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 36);
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnCancel.Location = new System.Drawing.Point(246, 370);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 36);
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmInputSaler
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(480, 440);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmInputSaler";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "输入营业员";
            this.Shown += new System.EventHandler(this.FrmInputSaler_Shown);
            this.Load += new System.EventHandler(this.FrmInputSaler_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSaleMan)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle lbTitle;
        private System.Windows.Forms.Label label1;
        private eShop5POS.TextBoxEx txtSaleMan;
        private System.Windows.Forms.DataGridView dgvSaleMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaleId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSaleName;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
