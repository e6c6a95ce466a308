namespace eShop5POS
{
    partial class FrmDmSheetDetail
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
            this.lblSheetNo = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtItem = new TextBoxEx(this.components);
            this.btnStock = new ButtonEx(this.components);
            this.btnPlan = new ButtonEx(this.components);
            this.btnDel = new ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.btnSave = new ButtonEx(this.components);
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
            this.lblTitle.Size = new System.Drawing.Size(720, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "要货单";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 54);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "单号：";
            // 
            // lblSheetNo
            // 
            this.lblSheetNo.Location = new System.Drawing.Point(70, 54);
            this.lblSheetNo.Name = "lblSheetNo";
            this.lblSheetNo.AutoSize = true;
            this.lblSheetNo.TabIndex = 2;
            this.lblSheetNo.Text = "(新单)";
            this.lblSheetNo.ForeColor = System.Drawing.Color.Blue;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(280, 54);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "状态：";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(330, 54);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.AutoSize = true;
            this.lblStatus.TabIndex = 4;
            this.lblStatus.Text = "未审核";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(420, 54);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "备注[F1]：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(490, 50);
            this.txtMemo.Size = new System.Drawing.Size(210, 21);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(20, 86);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "商品[F2]：";
            // 
            // txtItem
            // 
            this.txtItem.Location = new System.Drawing.Point(90, 82);
            this.txtItem.Size = new System.Drawing.Size(200, 21);
            this.txtItem.Name = "txtItem";
            this.txtItem.TabIndex = 8;
            this.txtItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtItem_KeyDown);
            // 
            // btnStock
            // 
            this.btnStock.Location = new System.Drawing.Point(300, 78);
            this.btnStock.Size = new System.Drawing.Size(100, 28);
            this.btnStock.Name = "btnStock";
            this.btnStock.TabIndex = 9;
            this.btnStock.Text = "商品查询[F5]";
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            // 
            // btnPlan
            // 
            this.btnPlan.Location = new System.Drawing.Point(410, 78);
            this.btnPlan.Size = new System.Drawing.Size(100, 28);
            this.btnPlan.Name = "btnPlan";
            this.btnPlan.TabIndex = 10;
            this.btnPlan.Text = "促销查询[F6]";
            this.btnPlan.Click += new System.EventHandler(this.btnPlan_Click);
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(520, 78);
            this.btnDel.Size = new System.Drawing.Size(90, 28);
            this.btnDel.Name = "btnDel";
            this.btnDel.TabIndex = 11;
            this.btnDel.Text = "删除行[F7]";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(20, 114);
            this.dgvList.Size = new System.Drawing.Size(680, 320);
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
            this.dgvList.ReadOnly = false;
            this.dgvList.TabIndex = 12;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(510, 446);
            this.btnSave.Size = new System.Drawing.Size(90, 36);
            this.btnSave.Name = "btnSave";
            this.btnSave.TabIndex = 13;
            this.btnSave.Text = "保存[F8]";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(610, 446);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 14;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmDmSheetDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(720, 500);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnPlan);
            this.Controls.Add(this.btnStock);
            this.Controls.Add(this.txtItem);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblSheetNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmDmSheetDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmDmSheetDetail";
            this.Load += new System.EventHandler(this.FrmDmSheetDetail_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDmSheetDetail_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSheetNo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtMemo;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtItem;
        private ButtonEx btnStock;
        private ButtonEx btnPlan;
        private ButtonEx btnDel;
        private System.Windows.Forms.DataGridView dgvList;
        private ButtonEx btnSave;
        private ButtonEx btnCancel;
    }
}
