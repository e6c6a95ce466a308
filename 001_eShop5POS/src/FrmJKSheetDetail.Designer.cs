namespace eShop5POS
{
    partial class FrmJKSheetDetail
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnUpdate = new SmartLabel();
            this.btnCancel = new SmartLabel();
            this.btnApprove = new SmartLabel();
            this.btnSave = new SmartLabel();
            this.btnDel = new SmartLabel();
            this.btnAdd = new SmartLabel();
            this.dgvList = new MyDataGridView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtApproveFlag = new System.Windows.Forms.TextBox();
            this.txtMemo = new TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.dateSell = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.datePayin = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.txtBranch = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtSheetNo = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblTitle = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panel1.Controls.Add(this.btnUpdate);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnApprove);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnDel);
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.dgvList);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(734, 534);
            this.panel1.TabIndex = 0;
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BaseColor = System.Drawing.Color.LightGray;
            this.btnUpdate.BorderColor = System.Drawing.Color.LightGray;
            this.btnUpdate.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnUpdate.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnUpdate.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnUpdate.Hover = false;
            this.btnUpdate.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnUpdate.ImageWidth = 30;
            this.btnUpdate.Location = new System.Drawing.Point(123, 491);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnUpdate.NextLineTxt = "";
            this.btnUpdate.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnUpdate.Size = new System.Drawing.Size(104, 30);
            this.btnUpdate.TabIndex = 43;
            this.btnUpdate.Text = "编辑记录[F8]";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.LightGray;
            this.btnCancel.BorderColor = System.Drawing.Color.LightGray;
            this.btnCancel.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnCancel.Hover = false;
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnCancel.ImageWidth = 30;
            this.btnCancel.Location = new System.Drawing.Point(617, 491);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.NextLineTxt = "";
            this.btnCancel.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnCancel.Size = new System.Drawing.Size(104, 30);
            this.btnCancel.TabIndex = 42;
            this.btnCancel.Text = "退出[Esc]";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnApprove
            // 
            this.btnApprove.BackColor = System.Drawing.Color.Transparent;
            this.btnApprove.BaseColor = System.Drawing.Color.LightGray;
            this.btnApprove.BorderColor = System.Drawing.Color.LightGray;
            this.btnApprove.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnApprove.Hover = false;
            this.btnApprove.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnApprove.ImageWidth = 30;
            this.btnApprove.Location = new System.Drawing.Point(507, 491);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnApprove.NextLineTxt = "";
            this.btnApprove.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnApprove.Size = new System.Drawing.Size(104, 30);
            this.btnApprove.TabIndex = 41;
            this.btnApprove.Text = "审核[F7]";
            this.btnApprove.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnApprove.Click += new System.EventHandler(this.btnApprove_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.LightGray;
            this.btnSave.BorderColor = System.Drawing.Color.LightGray;
            this.btnSave.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSave.Hover = false;
            this.btnSave.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnSave.ImageWidth = 30;
            this.btnSave.Location = new System.Drawing.Point(397, 491);
            this.btnSave.Name = "btnSave";
            this.btnSave.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnSave.NextLineTxt = "";
            this.btnSave.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnSave.Size = new System.Drawing.Size(104, 30);
            this.btnSave.TabIndex = 40;
            this.btnSave.Text = "保存[F6]";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.Color.Transparent;
            this.btnDel.BaseColor = System.Drawing.Color.LightGray;
            this.btnDel.BorderColor = System.Drawing.Color.LightGray;
            this.btnDel.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnDel.Hover = false;
            this.btnDel.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnDel.ImageWidth = 30;
            this.btnDel.Location = new System.Drawing.Point(233, 491);
            this.btnDel.Name = "btnDel";
            this.btnDel.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnDel.NextLineTxt = "";
            this.btnDel.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnDel.Size = new System.Drawing.Size(104, 30);
            this.btnDel.TabIndex = 39;
            this.btnDel.Text = "删除记录[Del]";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.Transparent;
            this.btnAdd.BaseColor = System.Drawing.Color.LightGray;
            this.btnAdd.BorderColor = System.Drawing.Color.LightGray;
            this.btnAdd.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnAdd.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnAdd.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnAdd.Hover = false;
            this.btnAdd.HoverColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnAdd.ImageWidth = 30;
            this.btnAdd.Location = new System.Drawing.Point(12, 491);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnAdd.NextLineTxt = "";
            this.btnAdd.SelectedColor = System.Drawing.Color.FromArgb(254, 245, 230);
            this.btnAdd.Size = new System.Drawing.Size(104, 30);
            this.btnAdd.TabIndex = 38;
            this.btnAdd.Text = "新增记录[F5]";
            this.btnAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // dgvList
            // 
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvList.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Location = new System.Drawing.Point(4, 158);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(726, 320);
            this.dgvList.TabIndex = 0;
            this.dgvList.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvList_CellBeginEdit);
            this.dgvList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellEndEdit);
            this.dgvList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellValueChanged);
            this.dgvList.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvList_DataError);
            this.dgvList.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvList_EditingControlShowing);
            this.dgvList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvList_KeyDown);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtApproveFlag);
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.dateSell);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.datePayin);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtBranch);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.txtSheetNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(4, 44);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(726, 108);
            this.groupBox1.TabIndex = 36;
            this.groupBox1.TabStop = false;
            // 
            // txtApproveFlag
            // 
            this.txtApproveFlag.Enabled = false;
            this.txtApproveFlag.Font = new System.Drawing.Font("宋体", 24F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtApproveFlag.ForeColor = System.Drawing.Color.Red;
            this.txtApproveFlag.Location = new System.Drawing.Point(579, 22);
            this.txtApproveFlag.Name = "txtApproveFlag";
            this.txtApproveFlag.Size = new System.Drawing.Size(135, 44);
            this.txtApproveFlag.TabIndex = 13;
            this.txtApproveFlag.Text = "未审核";
            this.txtApproveFlag.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(94, 78);
            this.txtMemo.MaxLength = 30;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(469, 21);
            this.txtMemo.TabIndex = 12;
            this.txtMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(31, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "备注[F3]：";
            // 
            // dateSell
            // 
            this.dateSell.CustomFormat = "yyyy-MM-dd";
            this.dateSell.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dateSell.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateSell.Location = new System.Drawing.Point(375, 46);
            this.dateSell.Name = "dateSell";
            this.dateSell.Size = new System.Drawing.Size(188, 24);
            this.dateSell.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(290, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "销售日期[F2]：";
            // 
            // datePayin
            // 
            this.datePayin.CustomFormat = "yyyy-MM-dd";
            this.datePayin.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.datePayin.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.datePayin.Location = new System.Drawing.Point(94, 46);
            this.datePayin.Name = "datePayin";
            this.datePayin.Size = new System.Drawing.Size(188, 24);
            this.datePayin.TabIndex = 8;
            this.datePayin.ValueChanged += new System.EventHandler(this.datePayin_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "缴费日期[F1]：";
            // 
            // txtBranch
            // 
            this.txtBranch.Enabled = false;
            this.txtBranch.Location = new System.Drawing.Point(375, 18);
            this.txtBranch.Name = "txtBranch";
            this.txtBranch.ReadOnly = true;
            this.txtBranch.Size = new System.Drawing.Size(188, 21);
            this.txtBranch.TabIndex = 3;
            this.txtBranch.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(338, 22);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "门店：";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Enabled = false;
            this.txtSheetNo.Location = new System.Drawing.Point(94, 18);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.ReadOnly = true;
            this.txtSheetNo.Size = new System.Drawing.Size(188, 21);
            this.txtSheetNo.TabIndex = 1;
            this.txtSheetNo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(55, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "单号：";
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
            this.lblTitle.Size = new System.Drawing.Size(734, 43);
            this.lblTitle.TabIndex = 35;
            this.lblTitle.Text = "缴款单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmJKSheetDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(750, 550);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmJKSheetDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJKSheetDetail";
            this.Load += new System.EventHandler(this.FrmJKSheetDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJKSheetDetail_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private LabelTitle lblTitle;
        private System.Windows.Forms.GroupBox groupBox1;
        private MyDataGridView dgvList;
        private TextBoxEx txtSheetNo;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtBranch;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker datePayin;
        private System.Windows.Forms.DateTimePicker dateSell;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtMemo;
        private SmartLabel btnAdd;
        private SmartLabel btnDel;
        private SmartLabel btnCancel;
        private SmartLabel btnApprove;
        private SmartLabel btnSave;
        private System.Windows.Forms.TextBox txtApproveFlag;
        private SmartLabel btnUpdate;
    }
}
