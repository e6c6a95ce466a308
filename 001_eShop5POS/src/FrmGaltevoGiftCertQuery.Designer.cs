namespace eShop5POS
{
    partial class FrmGaltevoGiftCertQuery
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
            this.lblTitle = new LabelTitle(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtCouponNo = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.btnClear = new ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnCancel = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(640, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "绿地礼券查询";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 60);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "券号[F1]：";
            // 
            // txtCouponNo
            // 
            this.txtCouponNo.Location = new System.Drawing.Point(100, 56);
            this.txtCouponNo.Size = new System.Drawing.Size(220, 21);
            this.txtCouponNo.Name = "txtCouponNo";
            this.txtCouponNo.TabIndex = 2;
            this.txtCouponNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCouponNo_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(330, 52);
            this.btnQuery.Size = new System.Drawing.Size(100, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询(Enter)";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(440, 52);
            this.btnClear.Size = new System.Drawing.Size(90, 28);
            this.btnClear.Name = "btnClear";
            this.btnClear.TabIndex = 4;
            this.btnClear.Text = "清空[F2]";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(20, 90);
            this.dgvList.Size = new System.Drawing.Size(600, 270);
            this.dgvList.Name = "dgvList";
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.MultiSelect = false;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.ReadOnly = true;
            this.dgvList.TabIndex = 5;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(530, 372);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmGaltevoGiftCertQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtCouponNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGaltevoGiftCertQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGaltevoGiftCertQuery";
            this.Load += new System.EventHandler(this.FrmGaltevoGiftCertQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGaltevoGiftCertQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtCouponNo;
        private ButtonEx btnQuery;
        private ButtonEx btnClear;
        private System.Windows.Forms.DataGridView dgvList;
        private ButtonEx btnCancel;
    }
}
