namespace eShop5POS
{
    partial class FrmPromotion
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPromotion));
            this.lbInfo = new System.Windows.Forms.Label();
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.dvList = new System.Windows.Forms.DataGridView();
            this.select_flag = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.rule_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.describle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rule_range = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rule_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbInfo.Location = new System.Drawing.Point(1, 351);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(179, 12);
            this.lbInfo.TabIndex = 17;
            this.lbInfo.Text = "注意：按F6进行促销选择或撤销 ";
            this.lbInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(442, 332);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 44);
            this.btnCancel.TabIndex = 19;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(346, 332);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(90, 44);
            this.btnOk.TabIndex = 18;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dvList
            // 
            this.dvList.AllowUserToAddRows = false;
            this.dvList.AllowUserToDeleteRows = false;
            this.dvList.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dvList.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dvList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dvList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.select_flag,
            this.rule_no,
            this.describle,
            this.rule_range,
            this.rule_name});
            this.dvList.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.dvList.Location = new System.Drawing.Point(0, 50);
            this.dvList.Name = "dvList";
            this.dvList.RowHeadersVisible = false;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            this.dvList.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dvList.RowTemplate.Height = 27;
            this.dvList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dvList.Size = new System.Drawing.Size(540, 275);
            this.dvList.TabIndex = 0;
            this.dvList.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dvList_CellClick);
            // 
            // select_flag
            // 
            this.select_flag.DataPropertyName = "select_flag";
            this.select_flag.HeaderText = "选择";
            this.select_flag.IndeterminateValue = "";
            this.select_flag.Name = "select_flag";
            this.select_flag.ReadOnly = true;
            // 
            // rule_no
            // 
            this.rule_no.DataPropertyName = "rule_no";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.rule_no.DefaultCellStyle = dataGridViewCellStyle4;
            this.rule_no.HeaderText = "促销名称";
            this.rule_no.Name = "rule_no";
            this.rule_no.ReadOnly = true;
            // 
            // describle
            // 
            this.describle.DataPropertyName = "describle";
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.describle.DefaultCellStyle = dataGridViewCellStyle5;
            this.describle.HeaderText = "促销描述";
            this.describle.Name = "describle";
            this.describle.ReadOnly = true;
            // 
            // rule_range
            // 
            this.rule_range.DataPropertyName = "rule_range";
            this.rule_range.HeaderText = "促销范围";
            this.rule_range.Name = "rule_range";
            this.rule_range.ReadOnly = true;
            this.rule_range.Visible = false;
            // 
            // rule_name
            // 
            this.rule_name.DataPropertyName = "rule_name";
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.rule_name.DefaultCellStyle = dataGridViewCellStyle1;
            this.rule_name.HeaderText = "促销规则";
            this.rule_name.Name = "rule_name";
            this.rule_name.ReadOnly = true;
            this.rule_name.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.dvList);
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(540, 384);
            this.panel1.TabIndex = 20;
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
            this.labelTitle1.Size = new System.Drawing.Size(540, 50);
            this.labelTitle1.TabIndex = 20;
            this.labelTitle1.Text = "促销提示：收银员请提醒顾客！";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmPromotion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(556, 399);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPromotion";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Activated += new System.EventHandler(this.FrmPromotion_Activated);
            this.Load += new System.EventHandler(this.FrmPromotion_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPromotion_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dvList)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbInfo;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.DataGridView dvList;
        private System.Windows.Forms.DataGridViewCheckBoxColumn select_flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn rule_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn describle;
        private System.Windows.Forms.DataGridViewTextBoxColumn rule_range;
        private System.Windows.Forms.DataGridViewTextBoxColumn rule_name;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;

    }
}
