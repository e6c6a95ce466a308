namespace eShop5POS
{
    partial class FrmVipValueCard
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox1;
        private ButtonEx btnQuery;
        private TextBoxEx tbxVipno;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label card_status;
        private System.Windows.Forms.Label vip_name;
        private System.Windows.Forms.Label card_type;
        private System.Windows.Forms.Label card_flowno;
        private System.Windows.Forms.Label card_id;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView dgGoods;
        private System.Windows.Forms.Label end_date;
        private System.Windows.Forms.Label lbtips;
        private ButtonEx btnReadIC;
        private ButtonEx btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn item_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_price;
        private System.Windows.Forms.DataGridViewTextBoxColumn leave_qty;
        private System.Windows.Forms.DataGridViewTextBoxColumn comments;
        private System.Windows.Forms.DataGridViewTextBoxColumn date_begin;
        private System.Windows.Forms.DataGridViewTextBoxColumn date_end;
        private ButtonEx btnDel;
        private ButtonEx btnItem;
        private ButtonEx btnSave;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Panel panel2;
        private LabelTitle labelTitle1;
        private ButtonEx btnKeyBoard;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.CheckBox chkExpired;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmVipValueCard));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnKeyBoard = new ButtonEx(this.components);
            this.btnReadIC = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.tbxVipno = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.card_status = new System.Windows.Forms.Label();
            this.vip_name = new System.Windows.Forms.Label();
            this.card_type = new System.Windows.Forms.Label();
            this.end_date = new System.Windows.Forms.Label();
            this.card_flowno = new System.Windows.Forms.Label();
            this.card_id = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.dgGoods = new System.Windows.Forms.DataGridView();
            this.lbtips = new System.Windows.Forms.Label();
            this.btnCancel = new ButtonEx(this.components);
            this.btnDel = new ButtonEx(this.components);
            this.btnItem = new ButtonEx(this.components);
            this.btnSave = new ButtonEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.labInfo = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.chkExpired = new System.Windows.Forms.CheckBox();
            this.item_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.item_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.leave_qty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.comments = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date_begin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.date_end = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkExpired);
            this.groupBox1.Controls.Add(this.btnKeyBoard);
            this.groupBox1.Controls.Add(this.btnReadIC);
            this.groupBox1.Controls.Add(this.btnQuery);
            this.groupBox1.Controls.Add(this.tbxVipno);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 45);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(886, 62);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // btnKeyBoard
            // 
            this.btnKeyBoard.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyBoard.Location = new System.Drawing.Point(792, 13);
            this.btnKeyBoard.Name = "btnKeyBoard";
            this.btnKeyBoard.Size = new System.Drawing.Size(86, 44);
            this.btnKeyBoard.TabIndex = 8;
            this.btnKeyBoard.Text = "键盘(F10)";
            this.btnKeyBoard.UseVisualStyleBackColor = true;
            this.btnKeyBoard.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // btnReadIC
            // 
            this.btnReadIC.ForeColor = System.Drawing.Color.Transparent;
            this.btnReadIC.Location = new System.Drawing.Point(700, 13);
            this.btnReadIC.Name = "btnReadIC";
            this.btnReadIC.Size = new System.Drawing.Size(86, 44);
            this.btnReadIC.TabIndex = 7;
            this.btnReadIC.Text = "读卡(F1)";
            this.btnReadIC.UseVisualStyleBackColor = true;
            this.btnReadIC.Click += new System.EventHandler(this.btnReadIC_Click);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(608, 13);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(86, 44);
            this.btnQuery.TabIndex = 2;
            this.btnQuery.Text = "查询(F2)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // tbxVipno
            // 
            this.tbxVipno.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxVipno.Location = new System.Drawing.Point(84, 25);
            this.tbxVipno.Name = "tbxVipno";
            this.tbxVipno.Size = new System.Drawing.Size(440, 21);
            this.tbxVipno.TabIndex = 1;
            this.tbxVipno.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "会员号[F1]：";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.card_status);
            this.panel1.Controls.Add(this.vip_name);
            this.panel1.Controls.Add(this.card_type);
            this.panel1.Controls.Add(this.end_date);
            this.panel1.Controls.Add(this.card_flowno);
            this.panel1.Controls.Add(this.card_id);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Location = new System.Drawing.Point(14, 119);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(884, 145);
            this.panel1.TabIndex = 8;
            // 
            // card_status
            // 
            this.card_status.AutoSize = true;
            this.card_status.Location = new System.Drawing.Point(279, 89);
            this.card_status.Name = "card_status";
            this.card_status.Size = new System.Drawing.Size(47, 12);
            this.card_status.TabIndex = 26;
            this.card_status.Text = "label10";
            // 
            // vip_name
            // 
            this.vip_name.AutoSize = true;
            this.vip_name.Location = new System.Drawing.Point(279, 61);
            this.vip_name.Name = "vip_name";
            this.vip_name.Size = new System.Drawing.Size(47, 12);
            this.vip_name.TabIndex = 24;
            this.vip_name.Text = "label10";
            // 
            // card_type
            // 
            this.card_type.AutoSize = true;
            this.card_type.Location = new System.Drawing.Point(279, 33);
            this.card_type.Name = "card_type";
            this.card_type.Size = new System.Drawing.Size(47, 12);
            this.card_type.TabIndex = 23;
            this.card_type.Text = "label10";
            // 
            // end_date
            // 
            this.end_date.AutoSize = true;
            this.end_date.Location = new System.Drawing.Point(96, 89);
            this.end_date.Name = "end_date";
            this.end_date.Size = new System.Drawing.Size(47, 12);
            this.end_date.TabIndex = 21;
            this.end_date.Text = "label10";
            // 
            // card_flowno
            // 
            this.card_flowno.AutoSize = true;
            this.card_flowno.Location = new System.Drawing.Point(95, 61);
            this.card_flowno.Name = "card_flowno";
            this.card_flowno.Size = new System.Drawing.Size(47, 12);
            this.card_flowno.TabIndex = 19;
            this.card_flowno.Text = "label10";
            // 
            // card_id
            // 
            this.card_id.AutoSize = true;
            this.card_id.Location = new System.Drawing.Point(96, 33);
            this.card_id.Name = "card_id";
            this.card_id.Size = new System.Drawing.Size(47, 12);
            this.card_id.TabIndex = 18;
            this.card_id.Text = "label10";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "卡面卡号：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(232, 89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "状态：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 89);
            this.label8.Name ="label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 3;
            this.label8.Text = "有效期至：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(208, 33);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "会员等级：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(232, 61);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 1;
            this.label4.Text = "姓名：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(48, 33);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "卡号：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(13, 271);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(281, 12);
            this.label10.TabIndex = 9;
            this.label10.Text = "项目列表：                                    ";
            // 
            // dgGoods
            // 
            this.dgGoods.AllowUserToAddRows = false;
            this.dgGoods.AllowUserToDeleteRows = false;
            this.dgGoods.AllowUserToResizeRows = false;
            this.dgGoods.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgGoods.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgGoods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgGoods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.item_no,
            this.item_name,
            this.sale_price,
            this.leave_qty,
            this.comments,
            this.date_begin,
            this.date_end});
            this.dgGoods.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.dgGoods.Location = new System.Drawing.Point(14, 286);
            this.dgGoods.Name = "dgGoods";
            this.dgGoods.RowHeadersVisible = false;
            this.dgGoods.RowTemplate.Height = 23;
            this.dgGoods.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgGoods.Size = new System.Drawing.Size(884, 148);
            this.dgGoods.TabIndex = 10;
            this.dgGoods.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGoods_CellEndEdit);
            this.dgGoods.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgGoods_CellFormatting);
            this.dgGoods.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgGoods_CellLeave);
            this.dgGoods.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgGoods_CellValidating);
            // 
            // lbtips
            // 
            this.lbtips.AutoSize = true;
            this.lbtips.Location = new System.Drawing.Point(2, 454);
            this.lbtips.Name = "lbtips";
            this.lbtips.Size = new System.Drawing.Size(209, 12);
            this.lbtips.TabIndex = 14;
            this.lbtips.Text = "如果卡类型为IC卡，请按F1读取卡号！";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(714, 439);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(92, 44);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnDel
            // 
            this.btnDel.ForeColor = System.Drawing.Color.Transparent;
            this.btnDel.Location = new System.Drawing.Point(215, 440);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(92, 44);
            this.btnDel.TabIndex = 20;
            this.btnDel.Text = "删除(F3)";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnItem
            // 
            this.btnItem.ForeColor = System.Drawing.Color.Transparent;
            this.btnItem.Location = new System.Drawing.Point(307, 440);
            this.btnItem.Name = "btnItem";
            this.btnItem.Size = new System.Drawing.Size(92, 44);
            this.btnItem.TabIndex = 21;
            this.btnItem.Text = "商品选择(F5)";
            this.btnItem.UseVisualStyleBackColor = true;
            this.btnItem.Click += new System.EventHandler(this.btnItem_Click);
            // 
            // btnSave
            // 
            this.btnSave.ForeColor = System.Drawing.Color.Transparent;
            this.btnSave.Location = new System.Drawing.Point(399, 440);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(92, 44);
            this.btnSave.TabIndex = 22;
            this.btnSave.Text = "保存(F6)";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.labelTitle1);
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.groupBox1);
            this.panel2.Controls.Add(this.btnItem);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Controls.Add(this.btnDel);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.dgGoods);
            this.panel2.Controls.Add(this.lbtips);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(906, 490);
            this.panel2.TabIndex = 23;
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
            this.labelTitle1.Size = new System.Drawing.Size(906, 50);
            this.labelTitle1.TabIndex = 23;
            this.labelTitle1.Text = "会员储值项目";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.ForeColor = System.Drawing.Color.Blue;
            this.labInfo.Location = new System.Drawing.Point(507, 427);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(17, 12);
            this.labInfo.TabIndex = 23;
            this.labInfo.Text = "  ";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chkExpired
            // 
            this.chkExpired.AutoSize = true;
            this.chkExpired.Checked = true;
            this.chkExpired.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkExpired.Location = new System.Drawing.Point(531, 27);
            this.chkExpired.Name = "chkExpired";
            this.chkExpired.Size = new System.Drawing.Size(72, 16);
            this.chkExpired.TabIndex = 9;
            this.chkExpired.Text = "包含过期";
            this.chkExpired.UseVisualStyleBackColor = true;
            // 
            // item_no
            // 
            this.item_no.DataPropertyName = "item_no";
            this.item_no.HeaderText = "充值项目";
            this.item_no.Name = "item_no";
            this.item_no.ReadOnly = true;
            this.item_no.Width = 150;
            // 
            // item_name
            // 
            this.item_name.DataPropertyName = "item_name";
            this.item_name.HeaderText = "品名";
            this.item_name.Name = "item_name";
            this.item_name.ReadOnly = true;
            this.item_name.Width = 150;
            // 
            // sale_price
            // 
            this.sale_price.DataPropertyName = "sale_price";
            this.sale_price.HeaderText = "零售价";
            this.sale_price.Name = "sale_price";
            this.sale_price.ReadOnly = true;
            // 
            // leave_qty
            // 
            this.leave_qty.DataPropertyName = "leave_qty";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            dataGridViewCellStyle2.NullValue = "0";
            this.leave_qty.DefaultCellStyle = dataGridViewCellStyle2;
            this.leave_qty.HeaderText = "剩余数量";
            this.leave_qty.MaxInputLength = 4;
            this.leave_qty.Name = "leave_qty";
            this.leave_qty.ReadOnly = true;
            this.leave_qty.Width = 150;
            // 
            // comments
            // 
            this.comments.DataPropertyName = "comments";
            this.comments.HeaderText = "备注";
            this.comments.Name = "comments";
            // 
            // date_begin
            // 
            this.date_begin.DataPropertyName = "date_begin";
            dataGridViewCellStyle3.Format = "yyyy-MM-dd";
            dataGridViewCellStyle3.NullValue = null;
            this.date_begin.DefaultCellStyle = dataGridViewCellStyle3;
            this.date_begin.HeaderText = "有效开始时间";
            this.date_begin.Name = "date_begin";
            this.date_begin.Width = 115;
            // 
            // date_end
            // 
            this.date_end.DataPropertyName = "date_end";
            dataGridViewCellStyle4.Format = "yyyy-MM-dd";
            dataGridViewCellStyle4.NullValue = null;
            this.date_end.DefaultCellStyle = dataGridViewCellStyle4;
            this.date_end.HeaderText = "有效结束时间";
            this.date_end.Name = "date_end";
            this.date_end.Width = 115;
            // 
            // FrmVipValueCard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(919, 504);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.labInfo);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmVipValueCard";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipValueCard";
            this.Activated += new System.EventHandler(this.FrmVipValueCard_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipValueCard_FormClosing);
            this.Load += new System.EventHandler(this.FrmVipValueCard_Load);
            this.Shown += new System.EventHandler(this.FrmVipValueCard_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipValueCard_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgGoods)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
