namespace eShop5POS
{
    partial class FrmPayErrorReturn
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPayErrorReturn));
            this.bindingVipList = new System.Windows.Forms.BindingSource(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblTitle = new LabelTitle(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnQuery = new SmartLabel();
            this.tbxVipno = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.gvVipList = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.btnOK = new SmartButton_OK();
            this.btnCancel = new SmartButton_Cancel();
            ((System.ComponentModel.ISupportInitialize)(this.bindingVipList)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.gvVipList);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(836, 434);
            this.panel1.TabIndex = 6;
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(836, 50);
            this.lblTitle.TabIndex = 6;
            this.lblTitle.Text = "异常付款查询";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.tbxVipno);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(2, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(832, 62);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            // 
            // btnQuery
            // 
            this.btnQuery.BackColor = System.Drawing.Color.Transparent;
            this.btnQuery.BaseColor = System.Drawing.Color.Transparent;
            this.btnQuery.BorderColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.btnQuery.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnQuery.ForeColor = System.Drawing.Color.Black;
            this.btnQuery.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnQuery.ImageWidth = 30;
            this.btnQuery.Location = new System.Drawing.Point(635, 13);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnQuery.NextLineTxt = "";
            this.btnQuery.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnQuery.Size = new System.Drawing.Size(86, 44);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbxVipno
            // 
            this.tbxVipno.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxVipno.Location = new System.Drawing.Point(189, 25);
            this.tbxVipno.Name = "tbxVipno";
            this.tbxVipno.Size = new System.Drawing.Size(440, 21);
            this.tbxVipno.TabIndex = 1;
            this.tbxVipno.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxVipno.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxVipno_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(106, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "关键字[F3]：";
            // 
            // gvVipList
            // 
            this.gvVipList.AllowUserToAddRows = false;
            this.gvVipList.AllowUserToDeleteRows = false;
            this.gvVipList.AllowUserToOrderColumns = true;
            this.gvVipList.AllowUserToResizeRows = false;
            this.gvVipList.BackgroundColor = System.Drawing.Color.White;
            this.gvVipList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvVipList.Location = new System.Drawing.Point(0, 119);
            this.gvVipList.Name = "gvVipList";
            this.gvVipList.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToFirstHeader;
            this.gvVipList.RowTemplate.Height = 23;
            this.gvVipList.Size = new System.Drawing.Size(836, 238);
            this.gvVipList.TabIndex = 1;
            this.gvVipList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvVipList_CellMouseDoubleClick);
            this.gvVipList.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.gvVipList_RowStateChanged);
            this.gvVipList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvVipList_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.ForeColor = System.Drawing.Color.Gray;
            this.label1.Location = new System.Drawing.Point(18, 388);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(167, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "默认只查询匹配的前100条记录";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOK.ForeColor = System.Drawing.Color.White;
            this.btnOK.Location = new System.Drawing.Point(700, 370);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(110, 44);
            this.btnOK.Text = "退款";
            this.btnOK.TabIndex = 2;
            this.btnOK.TabStop = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(166, 166, 168);
            this.btnCancel.Location = new System.Drawing.Point(571, 370);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 44);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmPayErrorReturn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(851, 450);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FrmPayErrorReturn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmPayErrorReturn_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPayErrorReturn_FormClosing);
            this.Load += new System.EventHandler(this.FrmPayErrorReturn_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayErrorReturn_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.bindingVipList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gvVipList)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gvVipList;
        private System.Windows.Forms.BindingSource bindingVipList;
        private SmartButton_OK btnOK;
        private SmartButton_Cancel btnCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private SmartLabel btnQuery;
        private TextBoxEx tbxVipno;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle lblTitle;
    }
}
