namespace eShop5POS
{
    partial class FrmSavFlowQuery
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEx2 = new eShop5POS.ButtonEx(this.components);
            this.buttonEx1 = new eShop5POS.ButtonEx(this.components);
            this.dgvFlowMaster = new eShop5POS.MyDataGridView();
            this.flow_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.card_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.vip_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ope_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.consum_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_des = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oper_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtflow_no = new eShop5POS.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtcard_id = new eShop5POS.TextBoxEx(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.endTimePicker = new System.Windows.Forms.DateTimePicker();
            this.startTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPrint = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).BeginInit();
            this.SuspendLayout();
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
            this.labelTitle1.Size = new System.Drawing.Size(788, 57);
            this.labelTitle1.TabIndex = 114;
            this.labelTitle1.Text = "储值卡流水";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.buttonEx2);
            this.panel1.Controls.Add(this.buttonEx1);
            this.panel1.Controls.Add(this.dgvFlowMaster);
            this.panel1.Controls.Add(this.txtflow_no);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.txtcard_id);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.endTimePicker);
            this.panel1.Controls.Add(this.startTimePicker);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Location = new System.Drawing.Point(12, 12);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 444);
            this.panel1.TabIndex = 115;
            // 
            // buttonEx2
            // 
            this.buttonEx2.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx2.Location = new System.Drawing.Point(625, 69);
            this.buttonEx2.Name = "buttonEx2";
            this.buttonEx2.Size = new System.Drawing.Size(71, 51);
            this.buttonEx2.TabIndex = 125;
            this.buttonEx2.Text = "退出(ESC)";
            this.buttonEx2.UseVisualStyleBackColor = true;
            this.buttonEx2.Click += new System.EventHandler(this.buttonEx2_Click);
            // 
            // buttonEx1
            // 
            this.buttonEx1.ForeColor = System.Drawing.Color.Transparent;
            this.buttonEx1.Location = new System.Drawing.Point(535, 69);
            this.buttonEx1.Name = "buttonEx1";
            this.buttonEx1.Size = new System.Drawing.Size(78, 51);
            this.buttonEx1.TabIndex = 124;
            this.buttonEx1.Text = "查询(Enter)";
            this.buttonEx1.UseVisualStyleBackColor = true;
            this.buttonEx1.Click += new System.EventHandler(this.buttonEx1_Click);
            // 
            // dgvFlowMaster
            // 
            this.dgvFlowMaster.AllowUserToAddRows = false;
            this.dgvFlowMaster.AllowUserToDeleteRows = false;
            this.dgvFlowMaster.AllowUserToOrderColumns = true;
            this.dgvFlowMaster.AllowUserToResizeRows = false;
            this.dgvFlowMaster.BackgroundColor = System.Drawing.Color.White;
            this.dgvFlowMaster.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvFlowMaster.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvFlowMaster.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFlowMaster.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.flow_no,
            this.card_id,
            this.card_no,
            this.vip_name,
            this.ope_date,
            this.consum_amt,
            this.oper_des,
            this.oper_id});
            this.dgvFlowMaster.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvFlowMaster.Location = new System.Drawing.Point(3, 136);
            this.dgvFlowMaster.MultiSelect = false;
            this.dgvFlowMaster.Name = "dgvFlowMaster";
            this.dgvFlowMaster.ReadOnly = true;
            this.dgvFlowMaster.RowHeadersVisible = false;
            this.dgvFlowMaster.RowTemplate.Height = 23;
            this.dgvFlowMaster.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvFlowMaster.Size = new System.Drawing.Size(775, 308);
            this.dgvFlowMaster.TabIndex = 123;
            // 
            // flow_no
            // 
            this.flow_no.DataPropertyName = "flow_no";
            this.flow_no.FillWeight = 220F;
            this.flow_no.HeaderText = "流水号";
            this.flow_no.Name = "flow_no";
            this.flow_no.ReadOnly = true;
            this.flow_no.Width = 130;
            // 
            // card_id
            // 
            this.card_id.DataPropertyName = "card_id";
            this.card_id.HeaderText = "会员ID";
            this.card_id.Name = "card_id";
            this.card_id.ReadOnly = true;
            this.card_id.Width = 80;
            // 
            // card_no
            // 
            this.card_no.DataPropertyName = "card_no";
            this.card_no.HeaderText = "会员卡号";
            this.card_no.Name = "card_no";
            this.card_no.ReadOnly = true;
            this.card_no.Width = 80;
            // 
            // vip_name
            // 
            this.vip_name.DataPropertyName = "vip_name";
            this.vip_name.HeaderText = "会员名称";
            this.vip_name.Name = "vip_name";
            this.vip_name.ReadOnly = true;
            this.vip_name.Width = 80;
            // 
            // ope_date
            // 
            this.ope_date.DataPropertyName = "ope_date";
            this.ope_date.FillWeight = 200F;
            this.ope_date.HeaderText = "操作时间";
            this.ope_date.Name = "ope_date";
            this.ope_date.ReadOnly = true;
            this.ope_date.Width = 120;
            // 
            // consum_amt
            // 
            this.consum_amt.DataPropertyName = "consum_amt";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.Format = "N2";
            this.consum_amt.DefaultCellStyle = dataGridViewCellStyle2;
            this.consum_amt.HeaderText = "单据金额";
            this.consum_amt.Name = "consum_amt";
            this.consum_amt.ReadOnly = true;
            this.consum_amt.Width = 80;
            // 
            // oper_des
            // 
            this.oper_des.DataPropertyName = "oper_des";
            this.oper_des.HeaderText = "操作说明";
            this.oper_des.Name = "oper_des";
            this.oper_des.ReadOnly = true;
            // 
            // oper_id
            // 
            this.oper_id.DataPropertyName = "oper_id";
            this.oper_id.FillWeight = 200F;
            this.oper_id.HeaderText = "收银员";
            this.oper_id.Name = "oper_id";
            this.oper_id.ReadOnly = true;
            this.oper_id.Width = 80;
            // 
            // txtflow_no
            // 
            this.txtflow_no.Location = new System.Drawing.Point(83, 104);
            this.txtflow_no.Name = "txtflow_no";
            this.txtflow_no.Size = new System.Drawing.Size(446, 21);
            this.txtflow_no.TabIndex = 121;
            this.txtflow_no.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(23, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 122;
            this.label1.Text = "流水号：";
            // 
            // txtcard_id
            // 
            this.txtcard_id.Location = new System.Drawing.Point(338, 69);
            this.txtcard_id.Name = "txtcard_id";
            this.txtcard_id.Size = new System.Drawing.Size(191, 21);
            this.txtcard_id.TabIndex = 119;
            this.txtcard_id.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Location = new System.Drawing.Point(283, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 120;
            this.label6.Text = "会员号：";
            // 
            // endTimePicker
            // 
            this.endTimePicker.Location = new System.Drawing.Point(170, 69);
            this.endTimePicker.Name = "endTimePicker";
            this.endTimePicker.Size = new System.Drawing.Size(91, 21);
            this.endTimePicker.TabIndex = 116;
            // 
            // startTimePicker
            // 
            this.startTimePicker.Location = new System.Drawing.Point(55, 69);
            this.startTimePicker.Name = "startTimePicker";
            this.startTimePicker.Size = new System.Drawing.Size(91, 21);
            this.startTimePicker.TabIndex = 115;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(23, 73);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 12);
            this.label2.TabIndex = 118;
            this.label2.Text = "时间：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(149, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(23, 12);
            this.label3.TabIndex = 117;
            this.label3.Text = " - ";
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(707, 69);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(71, 51);
            this.btnPrint.TabIndex = 126;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // FrmSavFlowQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(809, 468);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmSavFlowQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Load += new System.EventHandler(this.FrmSavFlowQuery_Load);
            this.Shown += new System.EventHandler(this.FrmSavFlowQuery_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmSavFlowQuery_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFlowMaster)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private LabelTitle labelTitle1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DateTimePicker endTimePicker;
        private System.Windows.Forms.DateTimePicker startTimePicker;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private TextBoxEx txtflow_no;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtcard_id;
        private System.Windows.Forms.Label label6;
        private MyDataGridView dgvFlowMaster;
        private ButtonEx buttonEx2;
        private ButtonEx buttonEx1;
        private System.Windows.Forms.DataGridViewTextBoxColumn flow_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn card_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn vip_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn ope_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn consum_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_des;
        private System.Windows.Forms.DataGridViewTextBoxColumn oper_id;
        private ButtonEx btnPrint;

    }
}
