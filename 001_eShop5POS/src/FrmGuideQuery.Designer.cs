namespace eShop5POS
{
    partial class FrmGuideQuery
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
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.txtKeyword = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dgvGuideList = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuideList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(462, 262);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "\u007F退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(375, 262);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(81, 40);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(398, 59);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(75, 23);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询[F2]";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(147, 60);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(245, 21);
            this.txtKeyword.TabIndex = 4;
            this.txtKeyword.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(72, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 17;
            this.label1.Text = "关键字[F1]：";
            // 
            // dgvGuideList
            // 
            this.dgvGuideList.AllowUserToAddRows = false;
            this.dgvGuideList.AllowUserToDeleteRows = false;
            this.dgvGuideList.AllowUserToResizeRows = false;
            this.dgvGuideList.BackgroundColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dgvGuideList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGuideList.Location = new System.Drawing.Point(23, 99);
            this.dgvGuideList.MultiSelect = false;
            this.dgvGuideList.Name = "dgvGuideList";
            this.dgvGuideList.ReadOnly = true;
            this.dgvGuideList.RowHeadersVisible = false;
            this.dgvGuideList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvGuideList.RowTemplate.Height = 23;
            this.dgvGuideList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGuideList.Size = new System.Drawing.Size(514, 157);
            this.dgvGuideList.TabIndex = 3;
            this.dgvGuideList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvGuideList_CellDoubleClick);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.txtKeyword);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.dgvGuideList);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(555, 307);
            this.panel1.TabIndex = 22;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(555, 50);
            this.labelTitle1.TabIndex = 22;
            this.labelTitle1.Text = "导游";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmGuideQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 323);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmGuideQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGuideQuery";
            this.Load += new System.EventHandler(this.FrmGuideQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGuideQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGuideList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private ButtonEx btnCancel;
        private ButtonEx btnOK;
        private ButtonEx btnQuery;
        private TextBoxEx txtKeyword;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvGuideList;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
    }
}
