namespace eShop5POS
{
    partial class FrmJiCiSheetList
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
            this.gvJiCiList = new MyDataGridView();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.sheet_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.server_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pay_way = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.server_type_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.stored_flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.memo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cust_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tel_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.server_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.code_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tot_num_zh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ret_num_abs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oneprice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tot_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sold_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tot_money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.real_money = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.valid_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.other = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.approve_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gvJiCiList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gvJiCiList
            // 
            this.gvJiCiList.AllowUserToAddRows = false;
            this.gvJiCiList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.gvJiCiList.BackgroundColor = System.Drawing.Color.White;
            this.gvJiCiList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gvJiCiList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.sheet_no,
            this.ret_amt,
            this.ret_num,
            this.sale_name,
            this.server_no,
            this.approve_flag,
            this.pay_way,
            this.server_type_code,
            this.stored_flag,
            this.memo,
            this.cust_no,
            this.cust_name,
            this.tel_no,
            this.server_name,
            this.code_name,
            this.tot_num_zh,
            this.ret_num_abs,
            this.oneprice,
            this.tot_num,
            this.sold_num,
            this.tot_money,
            this.real_money,
            this.valid_date,
            this.sale_man,
            this.send_num,
            this.card_id,
            this.other,
            this.approve_date,
            this.oper_date});
            this.gvJiCiList.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gvJiCiList.Location = new System.Drawing.Point(-1, 51);
            this.gvJiCiList.Name = "gvJiCiList";
            this.gvJiCiList.RowTemplate.Height = 23;
            this.gvJiCiList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvJiCiList.Size = new System.Drawing.Size(1019, 276);
            this.gvJiCiList.TabIndex = 0;
            this.gvJiCiList.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvJiCiList_CellMouseDoubleClick);
            this.gvJiCiList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gvJiCiList_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(521, 333);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 44);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(422, 333);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(83, 44);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.gvJiCiList);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1018, 384);
            this.panel1.TabIndex = 2;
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
            this.labelTitle1.Size = new System.Drawing.Size(1018, 50);
            this.labelTitle1.TabIndex = 2;
            this.labelTitle1.Text = "查询列表";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // sheet_no
            // 
            this.sheet_no.DataPropertyName = "sheet_no";
            this.sheet_no.HeaderText = "项目充值单号";
            this.sheet_no.MinimumWidth = 100;
            this.sheet_no.Name = "sheet_no";
            // 
            // ret_amt
            // 
            this.ret_amt.DataPropertyName = "ret_amt";
            this.ret_amt.HeaderText = "ret_amt";
            this.ret_amt.Name = "ret_amt";
            this.ret_amt.Visible = false;
            // 
            // ret_num
            // 
            this.ret_num.DataPropertyName = "ret_num";
            this.ret_num.HeaderText = "ret_num";
            this.ret_num.Name = "ret_num";
            this.ret_num.Visible = false;
            // 
            // sale_name
            // 
            this.sale_name.DataPropertyName = "sale_name";
            this.sale_name.HeaderText = "sale_name";
            this.sale_name.Name = "sale_name";
            this.sale_name.Visible = false;
            // 
            // server_no
            // 
            this.server_no.DataPropertyName = "server_no";
            this.server_no.HeaderText = "server_no";
            this.server_no.MinimumWidth = 100;
            this.server_no.Name = "server_no";
            this.server_no.Visible = false;
            // 
            // approve_flag
            // 
            this.approve_flag.DataPropertyName = "approve_flag";
            this.approve_flag.HeaderText = "approve_flag";
            this.approve_flag.Name = "approve_flag";
            this.approve_flag.Visible = false;
            // 
            // pay_way
            // 
            this.pay_way.DataPropertyName = "pay_way";
            this.pay_way.HeaderText = "pay_way";
            this.pay_way.MinimumWidth = 100;
            this.pay_way.Name = "pay_way";
            this.pay_way.Visible = false;
            // 
            // server_type_code
            // 
            this.server_type_code.DataPropertyName = "server_type_code";
            this.server_type_code.HeaderText = "server_type_code";
            this.server_type_code.MinimumWidth = 100;
            this.server_type_code.Name = "server_type_code";
            this.server_type_code.Visible = false;
            // 
            // stored_flag
            // 
            this.stored_flag.DataPropertyName = "stored_flag";
            this.stored_flag.HeaderText = "stored_flag";
            this.stored_flag.MinimumWidth = 100;
            this.stored_flag.Name = "stored_flag";
            this.stored_flag.Visible = false;
            // 
            // memo
            // 
            this.memo.DataPropertyName = "memo";
            this.memo.HeaderText = "memo";
            this.memo.MinimumWidth = 100;
            this.memo.Name = "memo";
            this.memo.Visible = false;
            // 
            // cust_no
            // 
            this.cust_no.DataPropertyName = "cust_no";
            this.cust_no.HeaderText = "客户号";
            this.cust_no.MinimumWidth = 100;
            this.cust_no.Name = "cust_no";
            // 
            // cust_name
            // 
            this.cust_name.DataPropertyName = "cust_name";
            this.cust_name.HeaderText = "客户名称";
            this.cust_name.MinimumWidth = 100;
            this.cust_name.Name = "cust_name";
            // 
            // tel_no
            // 
            this.tel_no.DataPropertyName = "tel_no";
            this.tel_no.HeaderText = "电话号";
            this.tel_no.MinimumWidth = 100;
            this.tel_no.Name = "tel_no";
            // 
            // server_name
            // 
            this.server_name.DataPropertyName = "server_name";
            this.server_name.HeaderText = "服务项目名称";
            this.server_name.MinimumWidth = 100;
            this.server_name.Name = "server_name";
            // 
            // code_name
            // 
            this.code_name.DataPropertyName = "code_name";
            this.code_name.HeaderText = "计次类型名称";
            this.code_name.MinimumWidth = 100;
            this.code_name.Name = "code_name";
            // 
            // tot_num_zh
            // 
            this.tot_num_zh.DataPropertyName = "tot_num_zh";
            this.tot_num_zh.HeaderText = "总次数";
            this.tot_num_zh.MinimumWidth = 100;
            this.tot_num_zh.Name = "tot_num_zh";
            // 
            // ret_num_abs
            // 
            this.ret_num_abs.DataPropertyName = "ret_num_abs";
            this.ret_num_abs.HeaderText = "剩余次数";
            this.ret_num_abs.Name = "ret_num_abs";
            // 
            // oneprice
            // 
            this.oneprice.DataPropertyName = "oneprice";
            this.oneprice.HeaderText = "均价";
            this.oneprice.Name = "oneprice";
            // 
            // tot_num
            // 
            this.tot_num.DataPropertyName = "tot_num";
            this.tot_num.HeaderText = "tot_num";
            this.tot_num.Name = "tot_num";
            this.tot_num.Visible = false;
            // 
            // sold_num
            // 
            this.sold_num.DataPropertyName = "sold_num";
            this.sold_num.HeaderText = "已消费次数";
            this.sold_num.Name = "sold_num";
            // 
            // tot_money
            // 
            this.tot_money.DataPropertyName = "tot_money";
            this.tot_money.HeaderText = "应收金额";
            this.tot_money.MinimumWidth = 100;
            this.tot_money.Name = "tot_money";
            // 
            // real_money
            // 
            this.real_money.DataPropertyName = "real_money";
            this.real_money.HeaderText = "实收金额";
            this.real_money.MinimumWidth = 100;
            this.real_money.Name = "real_money";
            // 
            // valid_date
            // 
            this.valid_date.DataPropertyName = "valid_date";
            this.valid_date.HeaderText = "有效日期";
            this.valid_date.MinimumWidth = 100;
            this.valid_date.Name = "valid_date";
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.MinimumWidth = 100;
            this.sale_man.Name = "sale_man";
            // 
            // send_num
            // 
            this.send_num.DataPropertyName = "send_num";
            this.send_num.HeaderText = "send_num";
            this.send_num.Name = "send_num";
            this.send_num.Visible = false;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "card_id";
            this.card_id.Name = "card_id";
            this.card_id.Visible = false;
            // 
            // other
            // 
            this.other.DataPropertyName = "other";
            this.other.HeaderText = "other";
            this.other.Name = "other";
            this.other.Visible = false;
            // 
            // approve_date
            // 
            this.approve_date.DataPropertyName = "approve_date";
            this.approve_date.HeaderText = "approve_date";
            this.approve_date.Name = "approve_date";
            this.approve_date.Visible = false;
            // 
            // oper_date
            // 
            this.oper_date.DataPropertyName = "oper_date";
            this.oper_date.HeaderText = "oper_date";
            this.oper_date.Name = "oper_date";
            this.oper_date.Visible = false;
            // 
            // FrmJiCiSheetList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(1034, 400);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmJiCiSheetList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJiCiQueryList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmJiCiSheetList_FormClosing);
            this.Load += new System.EventHandler(this.FrmJiCiSheetList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJiCiSheetList_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gvJiCiList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MyDataGridView gvJiCiList;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.DataGridViewTextBoxColumn sheet_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn server_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn approve_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn pay_way;
        private System.Windows.Forms.DataGridViewTextBoxColumn server_type_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn stored_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn memo;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn cust_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn tel_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn server_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn code_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn tot_num_zh;
        private System.Windows.Forms.DataGridViewTextBoxColumn ret_num_abs;
        private System.Windows.Forms.DataGridViewTextBoxColumn oneprice;
        private System.Windows.Forms.DataGridViewTextBoxColumn tot_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn sold_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn tot_money;
        private System.Windows.Forms.DataGridViewTextBoxColumn real_money;
        private System.Windows.Forms.DataGridViewTextBoxColumn valid_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn other;
        private System.Windows.Forms.DataGridViewTextBoxColumn approve_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_date;
    }
}
