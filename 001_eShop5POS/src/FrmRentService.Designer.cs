namespace eShop5POS
{
    partial class FrmRentService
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
            this.dgvRent = new System.Windows.Forms.DataGridView();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCusName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtCusTel = new TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.cboPayment = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCusAddr = new TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblAmt = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.txtRetFlowNo = new TextBoxEx(this.components);
            this.btnRetQuery = new ButtonEx(this.components);
            this.btnReturn = new ButtonEx(this.components);
            this.dgvReturn = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturn)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(700, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "租赁服务";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 50);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "租赁项目（录入租赁数量）：";
            // 
            // dgvRent
            // 
            this.dgvRent.Location = new System.Drawing.Point(20, 68);
            this.dgvRent.Size = new System.Drawing.Size(660, 180);
            this.dgvRent.Name = "dgvRent";
            this.dgvRent.AllowUserToAddRows = false;
            this.dgvRent.AllowUserToDeleteRows = false;
            this.dgvRent.AllowUserToResizeRows = false;
            this.dgvRent.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRent.MultiSelect = false;
            this.dgvRent.RowHeadersVisible = false;
            this.dgvRent.RowTemplate.Height = 23;
            this.dgvRent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRent.ReadOnly = false;
            this.dgvRent.TabIndex = 2;
            this.dgvRent.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRent_CellEndEdit);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(20, 262);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "客户姓名[F1]：";
            // 
            // txtCusName
            // 
            this.txtCusName.Location = new System.Drawing.Point(110, 258);
            this.txtCusName.Size = new System.Drawing.Size(150, 21);
            this.txtCusName.Name = "txtCusName";
            this.txtCusName.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(280, 262);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 5;
            this.label3.Text = "电话[F2]：";
            // 
            // txtCusTel
            // 
            this.txtCusTel.Location = new System.Drawing.Point(340, 258);
            this.txtCusTel.Size = new System.Drawing.Size(140, 21);
            this.txtCusTel.Name = "txtCusTel";
            this.txtCusTel.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(500, 262);
            this.label4.Name = "label4";
            this.label4.AutoSize = true;
            this.label4.TabIndex = 7;
            this.label4.Text = "付款方式：";
            // 
            // cboPayment
            // 
            this.cboPayment.Location = new System.Drawing.Point(570, 258);
            this.cboPayment.Size = new System.Drawing.Size(110, 20);
            this.cboPayment.Name = "cboPayment";
            this.cboPayment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPayment.TabIndex = 8;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(20, 292);
            this.label5.Name = "label5";
            this.label5.AutoSize = true;
            this.label5.TabIndex = 9;
            this.label5.Text = "地址[F3]：";
            // 
            // txtCusAddr
            // 
            this.txtCusAddr.Location = new System.Drawing.Point(110, 288);
            this.txtCusAddr.Size = new System.Drawing.Size(370, 21);
            this.txtCusAddr.Name = "txtCusAddr";
            this.txtCusAddr.TabIndex = 10;
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(500, 292);
            this.label6.Name = "label6";
            this.label6.AutoSize = true;
            this.label6.TabIndex = 11;
            this.label6.Text = "合计：";
            // 
            // lblAmt
            // 
            this.lblAmt.Location = new System.Drawing.Point(570, 292);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.AutoSize = true;
            this.lblAmt.TabIndex = 12;
            this.lblAmt.Text = "0.00";
            this.lblAmt.ForeColor = System.Drawing.Color.Red;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(20, 322);
            this.label7.Name = "label7";
            this.label7.AutoSize = true;
            this.label7.TabIndex = 13;
            this.label7.Text = "备注[F4]：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(110, 318);
            this.txtMemo.Size = new System.Drawing.Size(370, 21);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 14;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(500, 312);
            this.btnOK.Size = new System.Drawing.Size(90, 32);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 15;
            this.btnOK.Text = "租赁(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(600, 312);
            this.btnCancel.Size = new System.Drawing.Size(80, 32);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(20, 366);
            this.label8.Name = "label8";
            this.label8.AutoSize = true;
            this.label8.TabIndex = 17;
            this.label8.Text = "归还单号[F5]：";
            // 
            // txtRetFlowNo
            // 
            this.txtRetFlowNo.Location = new System.Drawing.Point(110, 362);
            this.txtRetFlowNo.Size = new System.Drawing.Size(200, 21);
            this.txtRetFlowNo.Name = "txtRetFlowNo";
            this.txtRetFlowNo.TabIndex = 18;
            this.txtRetFlowNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtRetFlowNo_KeyDown);
            // 
            // btnRetQuery
            // 
            this.btnRetQuery.Location = new System.Drawing.Point(320, 358);
            this.btnRetQuery.Size = new System.Drawing.Size(80, 28);
            this.btnRetQuery.Name = "btnRetQuery";
            this.btnRetQuery.TabIndex = 19;
            this.btnRetQuery.Text = "查询[F6]";
            this.btnRetQuery.Click += new System.EventHandler(this.btnRetQuery_Click);
            // 
            // btnReturn
            // 
            this.btnReturn.Location = new System.Drawing.Point(600, 358);
            this.btnReturn.Size = new System.Drawing.Size(80, 28);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.TabIndex = 20;
            this.btnReturn.Text = "归还[F7]";
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // dgvReturn
            // 
            this.dgvReturn.Location = new System.Drawing.Point(20, 392);
            this.dgvReturn.Size = new System.Drawing.Size(660, 150);
            this.dgvReturn.Name = "dgvReturn";
            this.dgvReturn.AllowUserToAddRows = false;
            this.dgvReturn.AllowUserToDeleteRows = false;
            this.dgvReturn.AllowUserToResizeRows = false;
            this.dgvReturn.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvReturn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReturn.MultiSelect = false;
            this.dgvReturn.RowHeadersVisible = false;
            this.dgvReturn.RowTemplate.Height = 23;
            this.dgvReturn.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReturn.ReadOnly = true;
            this.dgvReturn.TabIndex = 21;
            // 
            // FrmRentService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 560);
            this.Controls.Add(this.dgvReturn);
            this.Controls.Add(this.btnReturn);
            this.Controls.Add(this.btnRetQuery);
            this.Controls.Add(this.txtRetFlowNo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.lblAmt);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtCusAddr);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboPayment);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtCusTel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtCusName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dgvRent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRentService";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRentService";
            this.Load += new System.EventHandler(this.FrmRentService_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRentService_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReturn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvRent;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtCusName;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtCusTel;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cboPayment;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtCusAddr;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.Label label7;
        private TextBoxEx txtMemo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Label label8;
        private TextBoxEx txtRetFlowNo;
        private ButtonEx btnRetQuery;
        private ButtonEx btnReturn;
        private System.Windows.Forms.DataGridView dgvReturn;
    }
}
