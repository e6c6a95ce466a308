namespace eShop5POS
{
    partial class FrmAgencyQuery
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
            this.lblKeyword = new System.Windows.Forms.Label();
            this.txtKeyword = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnOK = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(600, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "旅行社选择";
            // 
            // lblKeyword
            // 
            this.lblKeyword.Location = new System.Drawing.Point(20, 56);
            this.lblKeyword.Name = "lblKeyword";
            this.lblKeyword.AutoSize = true;
            this.lblKeyword.TabIndex = 1;
            this.lblKeyword.Text = "关键字[F1]：";
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(100, 52);
            this.txtKeyword.Size = new System.Drawing.Size(260, 21);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.TabIndex = 2;
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(370, 49);
            this.btnQuery.Size = new System.Drawing.Size(80, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 3;
            this.btnQuery.Text = "查询[F2]";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(20, 86);
            this.dgvList.Size = new System.Drawing.Size(560, 250);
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
            this.dgvList.TabIndex = 4;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(400, 346);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(500, 346);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmAgencyQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(600, 392);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtKeyword);
            this.Controls.Add(this.lblKeyword);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAgencyQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmAgencyQuery";
            this.Load += new System.EventHandler(this.FrmAgencyQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAgencyQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label lblKeyword;
        private TextBoxEx txtKeyword;
        private ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView dgvList;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
