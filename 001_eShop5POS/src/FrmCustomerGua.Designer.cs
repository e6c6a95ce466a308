namespace eShop5POS
{
    partial class FrmCustomerGua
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbTitle = new eShop5POS.LabelTitle(this.components);
            this.lblAmt = new System.Windows.Forms.Label();
            this.labelKey = new System.Windows.Forms.Label();
            this.txtKey = new eShop5POS.TextBoxEx(this.components);
            this.btnSearch = new eShop5POS.ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.colCustNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMan = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.txtName = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtMan = new eShop5POS.TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.txtTel = new eShop5POS.TextBoxEx(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.txtAddr = new eShop5POS.TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtOther1 = new eShop5POS.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.txtOther2 = new eShop5POS.TextBoxEx(this.components);
            this.btnNew = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnNew);
            this.panel1.Controls.Add(this.txtOther2);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtOther1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtAddr);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.txtTel);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtMan);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.txtName);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.dgvList);
            this.panel1.Controls.Add(this.btnSearch);
            this.panel1.Controls.Add(this.txtKey);
            this.panel1.Controls.Add(this.labelKey);
            this.panel1.Controls.Add(this.lblAmt);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 544);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(682, 40);
            this.lbTitle.Text = "挂账客户";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblAmt
            // 
            this.lblAmt.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAmt.Location = new System.Drawing.Point(20, 52);
            this.lblAmt.Name = "lblAmt";
            this.lblAmt.Size = new System.Drawing.Size(660, 26);
            this.lblAmt.Text = "挂账金额：";
            this.lblAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelKey
            // 
            this.labelKey.Font = new System.Drawing.Font("宋体", 10.5F);
            this.labelKey.Location = new System.Drawing.Point(20, 84);
            this.labelKey.Name = "labelKey";
            this.labelKey.Size = new System.Drawing.Size(70, 30);
            this.labelKey.Text = "查询：";
            this.labelKey.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtKey
            // 
            this.txtKey.Font = new System.Drawing.Font("宋体", 12F);
            this.txtKey.Location = new System.Drawing.Point(90, 84);
            this.txtKey.MaxLength = 40;
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(440, 30);
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnSearch.Location = new System.Drawing.Point(540, 82);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(110, 36);
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgvList
            // 
            this.dgvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCustNo,
            this.colName,
            this.colMan,
            this.colTel});
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.Color.White;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dgvList.Location = new System.Drawing.Point(20, 122);
            this.dgvList.MultiSelect = false;
            this.dgvList.Name = "dgvList";
            this.dgvList.ReadOnly = true;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 26;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.Size = new System.Drawing.Size(658, 200);
            this.dgvList.SelectionChanged += new System.EventHandler(this.dgvList_SelectionChanged);
            // 
            // colCustNo
            // 
            this.colCustNo.DataPropertyName = "temp_cust_no";
            this.colCustNo.HeaderText = "编号";
            this.colCustNo.Width = 100;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "cust_name";
            this.colName.HeaderText = "客户名称";
            // 
            // colMan
            // 
            this.colMan.DataPropertyName = "cust_man";
            this.colMan.HeaderText = "联系人";
            this.colMan.Width = 90;
            // 
            // colTel
            // 
            this.colTel.DataPropertyName = "cust_tel";
            this.colTel.HeaderText = "电话";
            this.colTel.Width = 120;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label1.Location = new System.Drawing.Point(20, 334);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 30);
            this.label1.Text = "客户名称：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("宋体", 11F);
            this.txtName.Location = new System.Drawing.Point(110, 334);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(230, 30);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label2.Location = new System.Drawing.Point(350, 334);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 30);
            this.label2.Text = "联系人：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtMan
            // 
            this.txtMan.Font = new System.Drawing.Font("宋体", 11F);
            this.txtMan.Location = new System.Drawing.Point(440, 334);
            this.txtMan.MaxLength = 50;
            this.txtMan.Name = "txtMan";
            this.txtMan.Size = new System.Drawing.Size(230, 30);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label3.Location = new System.Drawing.Point(20, 374);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(90, 30);
            this.label3.Text = "电话：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtTel
            // 
            this.txtTel.Font = new System.Drawing.Font("宋体", 11F);
            this.txtTel.Location = new System.Drawing.Point(110, 374);
            this.txtTel.MaxLength = 50;
            this.txtTel.Name = "txtTel";
            this.txtTel.Size = new System.Drawing.Size(230, 30);
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label4.Location = new System.Drawing.Point(350, 374);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(90, 30);
            this.label4.Text = "地址：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtAddr
            // 
            this.txtAddr.Font = new System.Drawing.Font("宋体", 11F);
            this.txtAddr.Location = new System.Drawing.Point(440, 374);
            this.txtAddr.MaxLength = 50;
            this.txtAddr.Name = "txtAddr";
            this.txtAddr.Size = new System.Drawing.Size(230, 30);
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label5.Location = new System.Drawing.Point(20, 414);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(90, 30);
            this.label5.Text = "备注1：";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOther1
            // 
            this.txtOther1.Font = new System.Drawing.Font("宋体", 11F);
            this.txtOther1.Location = new System.Drawing.Point(110, 414);
            this.txtOther1.MaxLength = 50;
            this.txtOther1.Name = "txtOther1";
            this.txtOther1.Size = new System.Drawing.Size(230, 30);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label6.Location = new System.Drawing.Point(350, 414);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(90, 30);
            this.label6.Text = "备注2：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOther2
            // 
            this.txtOther2.Font = new System.Drawing.Font("宋体", 11F);
            this.txtOther2.Location = new System.Drawing.Point(440, 414);
            this.txtOther2.MaxLength = 50;
            this.txtOther2.Name = "txtOther2";
            this.txtOther2.Size = new System.Drawing.Size(230, 30);
            // 
            // btnNew
            // 
            this.btnNew.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnNew.Location = new System.Drawing.Point(90, 474);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(130, 36);
            this.btnNew.Text = "新增客户(F3)";
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnOk.Location = new System.Drawing.Point(300, 474);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 36);
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnCancel.Location = new System.Drawing.Point(440, 474);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 36);
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmCustomerGua
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 560);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmCustomerGua";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "挂账客户";
            this.Shown += new System.EventHandler(this.FrmCustomerGua_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle lbTitle;
        private System.Windows.Forms.Label lblAmt;
        private System.Windows.Forms.Label labelKey;
        private eShop5POS.TextBoxEx txtKey;
        private eShop5POS.ButtonEx btnSearch;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCustNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMan;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTel;
        private System.Windows.Forms.Label label1;
        private eShop5POS.TextBoxEx txtName;
        private System.Windows.Forms.Label label2;
        private eShop5POS.TextBoxEx txtMan;
        private System.Windows.Forms.Label label3;
        private eShop5POS.TextBoxEx txtTel;
        private System.Windows.Forms.Label label4;
        private eShop5POS.TextBoxEx txtAddr;
        private System.Windows.Forms.Label label5;
        private eShop5POS.TextBoxEx txtOther1;
        private System.Windows.Forms.Label label6;
        private eShop5POS.TextBoxEx txtOther2;
        private eShop5POS.ButtonEx btnNew;
        private eShop5POS.ButtonEx btnOk;
        private eShop5POS.ButtonEx btnCancel;
    }
}
