
namespace eShop5POS
{
    partial class FrmBillQueryFlowNo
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBillQueryFlowNo));
            this.lbTitle = new LabelTitle(this.components);
            this.btnUp = new ButtonEx(this.components);
            this.btnDown = new ButtonEx(this.components);
            this.btnEsc = new ButtonEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.btnKeyPad = new ButtonEx(this.components);
            this.txtRdmNO = new TextBoxEx(this.components);
            this.btnSearch = new ButtonEx(this.components);
            this.txtFlowNO = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.btnPrint = new ButtonEx(this.components);
            this.btnRET = new ButtonEx(this.components);
            this.dgvFlowDetail = new MyDataGridView();
            this.column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column15 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column16 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemBarCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column17 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sale_man = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column18 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column19 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.column20 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgvFlowMaster = new MyDataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rdm_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lbTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(974, 50);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "交易查询";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnUp
            // 
            this.btnUp.ForeColor = System.Drawing.Color.Transparent;
            this.btnUp.Location = new System.Drawing.Point(527, 32);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(79, 40);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "上一单(F4)";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.ForeColor = System.Drawing.Color.Transparent;
            this.btnDown.Location = new System.Drawing.Point(611, 32);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(79, 40);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "下一单(F5)";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnEsc
            // 
            this.btnEsc.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnEsc.ForeColor = System.Drawing.Color.Transparent;
            this.btnEsc.Location = new System.Drawing.Point(777, 32);
            this.btnEsc.Name = "btnEsc";
            this.btnEsc.Size = new System.Drawing.Size(79, 40);
            this.btnEsc.TabIndex = 5;
            this.btnEsc.Text = "取消(ESC)";
            this.btnEsc.UseVisualStyleBackColor = true;
            this.btnEsc.Click += new System.EventHandler(this.btnEsc_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(15, 186, 255);
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(165, 172, 181);
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnKeyPad);
            this.panelEx1.Controls.Add(this.txtRdmNO);
            this.panelEx1.Controls.Add(this.btnSearch);
            this.panelEx1.Controls.Add(this.txtFlowNO);
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.btnUp);
            this.panelEx1.Controls.Add(this.btnDown);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.btnRET);
            this.panelEx1.Controls.Add(this.btnEsc);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 50);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(974, 107);
            this.panelEx1.TabIndex = 6;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(444, 32);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(79, 40);
            this.btnKeyPad.TabIndex = 10;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // txtRdmNO
            // 
            this.txtRdmNO.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtRdmNO.Location = new System.Drawing.Point(122, 38);
            this.txtRdmNO.Name = "txtRdmNO";
            this.txtRdmNO.Size = new System.Drawing.Size(226, 24);
            this.txtRdmNO.TabIndex = 9;
            this.txtRdmNO.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // btnSearch
            // 
            this.btnSearch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSearch.Location = new System.Drawing.Point(361, 32);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(79, 40);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "查询(F2)";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtFlowNO
            // 
            this.txtFlowNO.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtFlowNO.Location = new System.Drawing.Point(122, 38);
            this.txtFlowNO.Name = "txtFlowNO";
            this.txtFlowNO.Size = new System.Drawing.Size(226, 24);
            this.txtFlowNO.TabIndex = 7;
            this.txtFlowNO.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(17, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(99, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "流水号(F1)：";
            // 
            // btnPrint
            // 
            this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(694, 32);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(79, 40);
            this.btnPrint.TabIndex = 5;
            this.btnPrint.Text = "打印(F3)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnRET
            // 
            this.btnRET.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRET.ForeColor = System.Drawing.Color.Transparent;
            this.btnRET.Location = new System.Drawing.Point(861, 32);
            this.btnRET.Name = "btnRET";
            this.btnRET.Size = new System.Drawing.Size(79, 40);
            this.btnRET.TabIndex = 5;
            this.btnRET.Text = "退货(F7)";
            this.btnRET.UseVisualStyleBackColor = true;
            this.btnRET.Click += new System.EventHandler(this.btnRET_Click);
            // 
            // dgvFlowDetail
            // 
            this.dgvFlowDetail.AllowUserToAddRows = false;
            this.dgvFlowDetail.AllowUserToDeleteRows = false;
            this.dgvFlowDetail.AllowUserToOrderColumns = true;
            this.dgvFlowDetail.AllowUserToResizeRows = false;
            this.dgvFlowDetail.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowDetail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowDetail.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlowDetail.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowDetail.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.column12,
            this.column15,
            this.column16,
            this.ItemBarCode,
            this.column17,
            this.sale_man,
            this.column18,
            this.column19,
            this.column20});
            this.dgvFlowDetail.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowDetail.Location = new System.Drawing.Point(3, 332);
            this.dgvFlowDetail.MultiSelect = false;
            this.dgvFlowDetail.Name = "dgvFlowDetail";
            this.dgvFlowDetail.ReadOnly = true;
            this.dgvFlowDetail.RowHeadersVisible = false;
            this.dgvFlowDetail.RowTemplate.Height = 23;
            this.dgvFlowDetail.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowDetail.Size = new System.Drawing.Size(974, 148);
            this.dgvFlowDetail.TabIndex = 7;
            this.dgvFlowDetail.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBillQueryFlowNo_KeyDown);
            // 
            // column12
            // 
            this.column12.DataPropertyName = "flow_no";
            this.column12.HeaderText = "流水号";
            this.column12.Name = "column12";
            this.column12.ReadOnly = true;
            this.column12.Width = 130;
            // 
            // column15
            // 
            this.column15.DataPropertyName = "item_no";
            this.column15.HeaderText = "货号";
            this.column15.Name = "column15";
            this.column15.ReadOnly = true;
            this.column15.Width = 130;
            // 
            // column16
            // 
            this.column16.DataPropertyName = "item_name";
            this.column16.HeaderText = "品名";
            this.column16.Name = "column16";
            this.column16.ReadOnly = true;
            this.column16.Width = 190;
            // 
            // ItemBarCode
            // 
            this.ItemBarCode.DataPropertyName = "item_barcode";
            this.ItemBarCode.HeaderText = "批次号";
            this.ItemBarCode.Name = "ItemBarCode";
            this.ItemBarCode.ReadOnly = true;
            // 
            // column17
            // 
            this.column17.DataPropertyName = "source_price";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.column17.DefaultCellStyle = dataGridViewCellStyle2;
            this.column17.HeaderText = "原价";
            this.column17.Name = "column17";
            this.column17.ReadOnly = true;
            this.column17.Width = 90;
            // 
            // sale_man
            // 
            this.sale_man.DataPropertyName = "sale_man";
            this.sale_man.HeaderText = "营业员";
            this.sale_man.Name = "sale_man";
            this.sale_man.ReadOnly = true;
            this.sale_man.Width = 70;
            // 
            // column18
            // 
            this.column18.DataPropertyName = "sale_price";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.Format = "N2";
            this.column18.DefaultCellStyle = dataGridViewCellStyle3;
            this.column18.HeaderText = "售价";
            this.column18.Name = "column18";
            this.column18.ReadOnly = true;
            this.column18.Width = 70;
            // 
            // column19
            // 
            this.column19.DataPropertyName = "sale_qnty";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "N2";
            this.column19.DefaultCellStyle = dataGridViewCellStyle4;
            this.column19.HeaderText = "数量";
            this.column19.Name = "column19";
            this.column19.ReadOnly = true;
            this.column19.Width = 70;
            // 
            // column20
            // 
            this.column20.DataPropertyName = "sale_money";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "N2";
            this.column20.DefaultCellStyle = dataGridViewCellStyle5;
            this.column20.HeaderText = "金额";
            this.column20.Name = "column20";
            this.column20.ReadOnly = true;
            this.column20.Width = 110;
            // 
            // dgvFlowMaster
            // 
            this.dgvFlowMaster.AllowUserToAddRows = false;
            this.dgvFlowMaster.AllowUserToDeleteRows = false;
            this.dgvFlowMaster.AllowUserToOrderColumns = true;
            this.dgvFlowMaster.AllowUserToResizeRows = false;
            this.dgvFlowMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvFlowMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.rdm_no,
            this.Column2,
            this.Column3,
            this.card_no,
            this.vip_name,
            this.mobile,
            this.Column4,
            this.Column5,
            this.Column6});
            this.dgvFlowMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowMaster.Location = new System.Drawing.Point(3, 163);
            this.dgvFlowMaster.MultiSelect = false;
            this.dgvFlowMaster.Name = "dgvFlowMaster";
            this.dgvFlowMaster.ReadOnly = true;
            this.dgvFlowMaster.RowHeadersVisible = false;
            this.dgvFlowMaster.RowTemplate.Height = 23;
            this.dgvFlowMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowMaster.Size = new System.Drawing.Size(974, 159);
            this.dgvFlowMaster.TabIndex = 8;
            this.dgvFlowMaster.SelectionChanged += new System.EventHandler(this.dgvFlowMaster_SelectionChanged);
            this.dgvFlowMaster.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBillQueryFlowNo_KeyDown);
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "flow_no";
            this.Column1.FillWeight = 220F;
            this.Column1.HeaderText = "流水号";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 130;
            // 
            // rdm_no
            // 
            this.rdm_no.DataPropertyName = "rdm_no";
            this.rdm_no.FillWeight = 220F;
            this.rdm_no.HeaderText = "小票号";
            this.rdm_no.Name = "rdm_no";
            this.rdm_no.ReadOnly = true;
            this.rdm_no.Width = 130;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "oper_date";
            this.Column2.FillWeight = 200F;
            this.Column2.HeaderText = "操作时间";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 115;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "cashier_no";
            this.Column3.FillWeight = 200F;
            this.Column3.HeaderText = "收银员";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 70;
            // 
            // card_no
            // 
            this.card_no.DataPropertyName = "card_no";
            this.card_no.HeaderText = "会员卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            this.card_no.Width = 150;
            // 
            // vip_name
            // 
            this.vip_name.DataPropertyName = "vip_name";
            this.vip_name.HeaderText = "会员姓名";
            this.vip_name.Name = "vip_name";
            this.vip_name.ReadOnly = true;
            this.vip_name.Width = 80;
            // 
            // mobile
            // 
            this.mobile.DataPropertyName = "mobile";
            this.mobile.HeaderText = "手机号码";
            this.mobile.Name = "mobile";
            this.mobile.ReadOnly = true;
            this.mobile.Width = 80;
            // 
            // Column4
            // 
            this.Column4.DataPropertyName = "sale_amount";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "N2";
            this.Column4.DefaultCellStyle = dataGridViewCellStyle7;
            this.Column4.HeaderText = "单据金额";
            this.Column4.Name = "Column4";
            this.Column4.ReadOnly = true;
            // 
            // Column5
            // 
            this.Column5.DataPropertyName = "pay_name";
            this.Column5.HeaderText = "付款方式";
            this.Column5.Name = "Column5";
            this.Column5.ReadOnly = true;
            // 
            // Column6
            // 
            this.Column6.DataPropertyName = "pay_amount";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "N2";
            this.Column6.DefaultCellStyle = dataGridViewCellStyle8;
            this.Column6.HeaderText = "付款金额";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(226, 226, 226);
            this.panel3.Location = new System.Drawing.Point(2, 151);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(975, 10);
            this.panel3.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.dgvFlowMaster);
            this.panel1.Controls.Add(this.dgvFlowDetail);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(974, 480);
            this.panel1.TabIndex = 15;
            // 
            // FrmBillQueryFlowNo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.CancelButton = this.btnEsc;
            this.ClientSize = new System.Drawing.Size(992, 541);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmBillQueryFlowNo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBillQueryFlowNo_FormClosing);
            this.Load += new System.EventHandler(this.FrmBillQueryFlowNo_Load);
            this.Shown += new System.EventHandler(this.FrmBillQueryFlowNo_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmBillQueryFlowNo_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LabelTitle lbTitle;
        private ButtonEx btnUp;
        private ButtonEx btnDown;
        private ButtonEx btnEsc;
        private PanelEx panelEx1;
        private System.Windows.Forms.Label label1;
        private ButtonEx btnSearch;
        private MyDataGridView dgvFlowDetail;
        private MyDataGridView dgvFlowMaster;
        private ButtonEx btnPrint;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rdm_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private TextBoxEx txtRdmNO;
        public TextBoxEx txtFlowNO;
        private System.Windows.Forms.DataGridViewTextBoxColumn column12;
        private System.Windows.Forms.DataGridViewTextBoxColumn column15;
        private System.Windows.Forms.DataGridViewTextBoxColumn column16;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemBarCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn column17;
        private System.Windows.Forms.DataGridViewTextBoxColumn sale_man;
        private System.Windows.Forms.DataGridViewTextBoxColumn column18;
        private System.Windows.Forms.DataGridViewTextBoxColumn column19;
        private System.Windows.Forms.DataGridViewTextBoxColumn column20;
        private System.Windows.Forms.Panel panel1;
        private ButtonEx btnKeyPad;
        private ButtonEx btnRET;
    }
}
