namespace eShop5POS
{
    partial class FrmSavCardSelect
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOK = new eShop5POS.ButtonEx(this.components);
            this.gvSavCardList = new System.Windows.Forms.DataGridView();
            this.bindingSavCardList = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gvSavCardList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSavCardList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(433, 276);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(101, 44);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(309, 276);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(101, 44);
            this.btnOK.TabIndex = 6;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gvSavCardList
            // 
            this.gvSavCardList.AllowUserToAddRows = false;
            this.gvSavCardList.AllowUserToDeleteRows = false;
            this.gvSavCardList.AllowUserToOrderColumns = true;
            this.gvSavCardList.AllowUserToResizeRows = false;
            this.gvSavCardList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvSavCardList.Location = new System.Drawing.Point(5, 52);
            this.gvSavCardList.Name = "gvSavCardList";
            this.gvSavCardList.RowTemplate.Height = 23;
            this.gvSavCardList.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.gvSavCardList.Size = new System.Drawing.Size(546, 213);
            this.gvSavCardList.TabIndex = 5;
            this.gvSavCardList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvSavCardList_CellMouseDoubleClick);
            this.gvSavCardList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvSavCardList_KeyDown);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.gvSavCardList);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(555, 332);
            this.panel1.TabIndex = 8;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(555, 50);
            this.labelTitle1.TabIndex = 8;
            this.labelTitle1.Text = "会员查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmSavCardSelect
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(570, 346);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSavCardSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmSavCardSelect";
            this.Load += new System.EventHandler(this.FrmSavCardSelect_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvSavCardList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSavCardList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private eShop5POS.ButtonEx btnCancel;
        private eShop5POS.ButtonEx btnOK;
        private System.Windows.Forms.DataGridView gvSavCardList;
        private System.Windows.Forms.BindingSource bindingSavCardList;
        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle labelTitle1;
    }
}
