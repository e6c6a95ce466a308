namespace eShop5POS
{
    partial class FrmSend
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
            this.lblPlan = new System.Windows.Forms.Label();
            this.lblKeyword = new System.Windows.Forms.Label();
            this.txtKeyword = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.lblLimit = new System.Windows.Forms.Label();
            this.dgvItem = new System.Windows.Forms.DataGridView();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).BeginInit();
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
            this.lblTitle.Text = "选择赠品";
            // 
            // lblPlan
            // 
            this.lblPlan.Location = new System.Drawing.Point(20, 50);
            this.lblPlan.Name = "lblPlan";
            this.lblPlan.AutoSize = true;
            this.lblPlan.TabIndex = 1;
            this.lblPlan.Text = "";
            this.lblPlan.ForeColor = System.Drawing.Color.Blue;
            // 
            // lblKeyword
            // 
            this.lblKeyword.Location = new System.Drawing.Point(20, 76);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.TabIndex = 2;
            this.lblKeyword.Text = "商品[F1]：";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(90, 72);
            this.txtKeyword.Size = new System.Drawing.Size(220, 21);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.TabIndex = 3;
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(320, 69);
            this.btnQuery.Size = new System.Drawing.Size(80, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 4;
            this.btnQuery.Text = "查询[F2]";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // lblLimit
            // 
            this.lblLimit.Location = new System.Drawing.Point(420, 76);
            this.lblLimit.Name = "lblLimit";
            this.lblLimit.AutoSize = true;
            this.lblLimit.TabIndex = 5;
            this.lblLimit.Text = "";
            this.lblLimit.ForeColor = System.Drawing.Color.Red;
            // 
            // dgvItem
            // 
            this.dgvItem.Location = new System.Drawing.Point(20, 104);
            this.dgvItem.Size = new System.Drawing.Size(600, 250);
            this.dgvItem.Name = "dgvItem";
            this.dgvItem.AllowUserToAddRows = false;
            this.dgvItem.AllowUserToDeleteRows = false;
            this.dgvItem.AllowUserToResizeRows = false;
            this.dgvItem.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvItem.MultiSelect = false;
            this.dgvItem.RowHeadersVisible = false;
            this.dgvItem.RowTemplate.Height = 23;
            this.dgvItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvItem.ReadOnly = false;
            this.dgvItem.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(440, 370);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(540, 370);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmSend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvItem);
            this.Controls.Add(this.lblLimit);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.lblKeyword);
            this.Controls.Add(this.lblPlan);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmSend";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSend";
            this.Load += new System.EventHandler(this.FrmSend_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSend_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label lblPlan;
        private System.Windows.Forms.Label lblKeyword;
        private TextBoxEx txtKeyword;
        private ButtonEx btnQuery;
        private System.Windows.Forms.Label lblLimit;
        private System.Windows.Forms.DataGridView dgvItem;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
