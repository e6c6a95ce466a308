namespace eShop5POS
{
    partial class FrmNarratorQuery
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
            this.btnCancel = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.txtKeyword = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.dgvNarratorList = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNarratorList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(387, 277);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 44);
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "\u007F退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(252, 277);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(120, 44);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(373, 53);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(120, 44);
            this.btnQuery.TabIndex = 13;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // txtKeyword
            // 
            this.txtKeyword.Location = new System.Drawing.Point(122, 64);
            this.txtKeyword.Name = "txtKeyword";
            this.txtKeyword.Size = new System.Drawing.Size(245, 21);
            this.txtKeyword.TabIndex = 12;
            this.txtKeyword.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtKeyword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtKeyword_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(46, 68);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 11;
            this.label1.Text = "关键字[F1]：";
            // 
            // dgvNarratorList
            // 
            this.dgvNarratorList.AllowUserToAddRows = false;
            this.dgvNarratorList.AllowUserToDeleteRows = false;
            this.dgvNarratorList.AllowUserToResizeRows = false;
            this.dgvNarratorList.BackgroundColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.dgvNarratorList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvNarratorList.Location = new System.Drawing.Point(12, 103);
            this.dgvNarratorList.Name = "dgvNarratorList";
            this.dgvNarratorList.ReadOnly = true;
            this.dgvNarratorList.RowHeadersVisible = false;
            this.dgvNarratorList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.dgvNarratorList.RowTemplate.Height = 23;
            this.dgvNarratorList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvNarratorList.Size = new System.Drawing.Size(514, 157);
            this.dgvNarratorList.TabIndex = 10;
            this.dgvNarratorList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvNarratorList_CellDoubleClick);
            this.dgvNarratorList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvNarratorList_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.dgvNarratorList);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.txtKeyword);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(538, 331);
            this.panel1.TabIndex = 16;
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
            this.labelTitle1.Size = new System.Drawing.Size(538, 50);
            this.labelTitle1.TabIndex = 16;
            this.labelTitle1.Text = "解说员";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmNarratorQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(555, 347);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmNarratorQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmNarratorQuery";
            this.Load += new System.EventHandler(this.FrmNarratorQuery_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmNarratorQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvNarratorList)).EndInit();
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
        private System.Windows.Forms.DataGridView dgvNarratorList;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
    }
}
