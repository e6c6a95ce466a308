namespace eShop5POS
{
    partial class FrmDmSheet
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
            this.txtSheetNo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.cboStatus = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnAdd = new ButtonEx(this.components);
            this.btnOpen = new ButtonEx(this.components);
            this.btnDelete = new ButtonEx(this.components);
            this.btnApprove = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(820, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "要货单";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 56);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "单号[F1]：";
            // 
            // txtSheetNo
            // 
            this.txtSheetNo.Location = new System.Drawing.Point(90, 52);
            this.txtSheetNo.Size = new System.Drawing.Size(150, 21);
            this.txtSheetNo.Name = "txtSheetNo";
            this.txtSheetNo.TabIndex = 2;
            this.txtSheetNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSheetNo_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(256, 56);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "审核状态：";
            // 
            // cboStatus
            // 
            this.cboStatus.Location = new System.Drawing.Point(326, 52);
            this.cboStatus.Size = new System.Drawing.Size(90, 20);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStatus.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(430, 56);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "日期：";
            // 
            // dtpFrom
            // 
            this.dtpFrom.Location = new System.Drawing.Point(470, 52);
            this.dtpFrom.Size = new System.Drawing.Size(110, 21);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.TabIndex = 6;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(586, 56);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "至";
            // 
            // dtpTo
            // 
            this.dtpTo.Location = new System.Drawing.Point(606, 52);
            this.dtpTo.Size = new System.Drawing.Size(110, 21);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.TabIndex = 8;
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(726, 49);
            this.btnQuery.Size = new System.Drawing.Size(74, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 9;
            this.btnQuery.Text = "查询[F2]";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(20, 86);
            this.dgvList.Size = new System.Drawing.Size(780, 320);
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
            this.dgvList.TabIndex = 10;
            this.dgvList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvList_CellDoubleClick);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(20, 416);
            this.btnAdd.Size = new System.Drawing.Size(90, 36);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.TabIndex = 11;
            this.btnAdd.Text = "新增[F3]";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(120, 416);
            this.btnOpen.Size = new System.Drawing.Size(90, 36);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.TabIndex = 12;
            this.btnOpen.Text = "查看(Enter)";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(220, 416);
            this.btnDelete.Size = new System.Drawing.Size(90, 36);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.TabIndex = 13;
            this.btnDelete.Text = "删除[F4]";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnApprove
            // 
            this.btnApprove.Location = new System.Drawing.Point(320, 416);
            this.btnApprove.Size = new System.Drawing.Size(90, 36);
            this.btnApprove.Name = "btnApprove";
            this.btnApprove.TabIndex = 14;
            this.btnApprove.Text = "审核[F5]";
            this.btnApprove.Click += new System.EventHandler(this.btnApprove_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(710, 416);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 15;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmDmSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(820, 464);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnApprove);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.dtpTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dtpFrom);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtSheetNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmSheet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmDmSheet";
            this.Load += new System.EventHandler(this.FrmDmSheet_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDmSheet_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtSheetNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboStatus;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView dgvList;
        private ButtonEx btnAdd;
        private ButtonEx btnOpen;
        private ButtonEx btnDelete;
        private ButtonEx btnApprove;
        private ButtonEx btnCancel;
    }
}
