namespace eShop5POS
{
    partial class FrmDepositQuery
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtkeywords = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new eShop5POS.LabelTitle(this.components);
            this.buttonEx3 = new eShop5POS.ButtonEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.buttonEx2 = new eShop5POS.ButtonEx(this.components);
            this.dgItem = new eShop5POS.MyDataGridView();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rdm_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.temp_cust_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_addr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_tel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_other2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonEx1 = new eShop5POS.ButtonEx(this.components);
            this.btnKeyPad = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnKeyPad);
            this.panel1.Controls.Add(this.txtkeywords);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.buttonEx3);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.buttonEx2);
            this.panel1.Controls.Add(this.dgItem);
            this.panel1.Controls.Add(this.buttonEx1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(650, 416);
            this.panel1.TabIndex = 9;
            // 
            // txtkeywords
            // 
            this.txtkeywords.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtkeywords.Location = new System.Drawing.Point(114, 64);
            this.txtkeywords.Name = "txtkeywords";
            this.txtkeywords.Size = new System.Drawing.Size(338, 24);
            this.txtkeywords.TabIndex = 1;
            this.txtkeywords.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtkeywords.Enter += new System.EventHandler(this.txtkeywords_Enter);
            this.txtkeywords.Leave += new System.EventHandler(this.txtkeywords_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Dock = System.Windows.Forms.DockStyle.Top;
            this.label2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(650, 50);
            this.label2.TabIndex = 9;
            this.label2.Text = "订金查询";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonEx3
            // 
            this.buttonEx3.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx3.Location = new System.Drawing.Point(518, 366);
            this.buttonEx3.Name = "buttonEx3";
            this.buttonEx3.Size = new System.Drawing.Size(120, 40);
            this.buttonEx3.TabIndex = 5;
            this.buttonEx3.Text = "退出(Esc)";
            this.buttonEx3.UseVisualStyleBackColor = true;
            this.buttonEx3.Click += new System.EventHandler(this.buttonEx3_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(20, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "关键字[F1]：";
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(392, 366);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(120, 40);
            this.buttonEx2.TabIndex = 4;
            this.buttonEx2.Text = "确定(Enter)";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // dgItem
            // 
            this.dgItem.AllowUserToAddRows = false;
            this.dgItem.AllowUserToDeleteRows = false;
            this.dgItem.AllowUserToResizeRows = false;
            this.dgItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItem.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow_no,
            this.pay_amt,
            this.ret_amt,
            this.rdm_no,
            this.oper_date,
            this.oper_id,
            this.sale_amt,
            this.temp_cust_no,
            this.cust_name,
            this.cust_man,
            this.cust_addr,
            this.cust_tel,
            this.cust_other1,
            this.cust_other2});
            this.dgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgItem.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgItem.Location = new System.Drawing.Point(5, 103);
            this.dgItem.MultiSelect = false;
            this.dgItem.Name = "dgItem";
            this.dgItem.ReadOnly = true;
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.ShowCellErrors = false;
            this.dgItem.Size = new System.Drawing.Size(630, 251);
            this.dgItem.TabIndex = 3;
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.HeaderText = "单号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 150;
            // 
            // pay_amt
            // 
            this.pay_amt.DataPropertyName = "pay_amt";
            this.pay_amt.HeaderText = "订金已付";
            this.pay_amt.Name = "pay_amt";
            this.pay_amt.ReadOnly = true;
            this.pay_amt.Visible = false;
            // 
            // ret_amt
            // 
            this.ret_amt.DataPropertyName = "ret_amt";
            this.ret_amt.HeaderText = "ret_amt";
            this.ret_amt.Name = "ret_amt";
            this.ret_amt.ReadOnly = true;
            this.ret_amt.Visible = false;
            // 
            // rdm_no
            // 
            this.rdm_no.DataPropertyName = "rdm_no";
            this.rdm_no.HeaderText = "随机小票号";
            this.rdm_no.Name = "rdm_no";
            this.rdm_no.ReadOnly = true;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "销售日期";
            this.oper_date.Name = "oper_date";
            this.oper_date.ReadOnly = true;
            this.oper_date.Width = 150;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.HeaderText = "收银员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            // 
            // sale_amt
            // 
            this.sale_amt.DataPropertyName = "sale_amt";
            this.sale_amt.HeaderText = "总金额";
            this.sale_amt.Name = "sale_amt";
            this.sale_amt.ReadOnly = true;
            // 
            // temp_cust_no
            // 
            this.temp_cust_no.DataPropertyName = "temp_cust_no";
            this.temp_cust_no.HeaderText = "客户编码";
            this.temp_cust_no.Name = "temp_cust_no";
            this.temp_cust_no.ReadOnly = true;
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户名称";
            this.cust_name.Name = "cust_name";
            this.cust_name.ReadOnly = true;
            // 
            // cust_man
            // 
            this.cust_man.DataPropertyName = "cust_man";
            this.cust_man.HeaderText = "联系人";
            this.cust_man.Name = "cust_man";
            this.cust_man.ReadOnly = true;
            // 
            // cust_addr
            // 
            this.cust_addr.DataPropertyName = "cust_addr";
            this.cust_addr.HeaderText = "客户地址";
            this.cust_addr.Name = "cust_addr";
            this.cust_addr.ReadOnly = true;
            // 
            // cust_tel
            // 
            this.cust_tel.DataPropertyName = "cust_tel";
            this.cust_tel.HeaderText = "客户电话";
            this.cust_tel.Name = "cust_tel";
            this.cust_tel.ReadOnly = true;
            // 
            // cust_other1
            // 
            this.cust_other1.DataPropertyName = "cust_other1";
            this.cust_other1.HeaderText = "客户备注1";
            this.cust_other1.Name = "cust_other1";
            this.cust_other1.ReadOnly = true;
            // 
            // cust_other2
            // 
            this.cust_other2.DataPropertyName = "cust_other2";
            this.cust_other2.HeaderText = "客户备注2";
            this.cust_other2.Name = "cust_other2";
            this.cust_other2.ReadOnly = true;
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(459, 56);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(97, 40);
            this.buttonEx1.TabIndex = 2;
            this.buttonEx1.Text = "查询[F2]";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(562, 56);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(76, 40);
            this.btnKeyPad.TabIndex = 10;
            this.btnKeyPad.Text = "键盘[F10]";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // FrmDepositQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(667, 433);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmDepositQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "订金查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDepositQuery_FormClosing);
            this.Load += new System.EventHandler(this.FrmDepositQuery_Load);
            this.Shown += new System.EventHandler(this.FrmDepositQuery_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmDepositQuery_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private TextBoxEx txtkeywords;
        private ButtonEx buttonEx1;
        private MyDataGridView dgItem;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx3;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn rdm_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn temp_cust_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_addr;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_tel;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_other1;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_other2;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle label2;
        private ButtonEx btnKeyPad;
    }
}
