namespace eShop5POS
{
    partial class FrmRechargeSelect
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
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.btnOk = new eShop5POS.SmartButton_OK();
            this.btnCancel = new eShop5POS.SmartButton_Cancel();
            this.dgItem = new eShop5POS.MyDataGridView();
            this.start_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Send_Cert_code = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Send_cert_perqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Send_cert_cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_amt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_acc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.begin_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.end_date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.branch_no = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_certbag_remark = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_certbag_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_certbag_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_certbag_perqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.send_certbag_cnt = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.dgItem);
            this.panel1.Location = new System.Drawing.Point(5, 7);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(919, 396);
            this.panel1.TabIndex = 34;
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
            this.labelTitle1.Size = new System.Drawing.Size(919, 50);
            this.labelTitle1.TabIndex = 34;
            this.labelTitle1.Text = "充值优惠选择";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.Transparent;
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnOk.ForeColor = System.Drawing.Color.White;
            this.btnOk.Location = new System.Drawing.Point(352, 342);
            this.btnOk.Margin = new System.Windows.Forms.Padding(0);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(110, 41);
            this.btnOk.TabIndex = 32;
            this.btnOk.TabStop = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(491, 342);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 41);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.TabStop = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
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
            this.start_amt,
            this.Send_Cert_code,
            this.Send_cert_perqty,
            this.Send_cert_cnt,
            this.send_amt,
            this.send_cnt,
            this.send_acc,
            this.begin_date,
            this.end_date,
            this.branch_no,
            this.send_certbag_remark,
            this.send_certbag_id,
            this.send_certbag_name,
            this.send_certbag_perqty,
            this.send_certbag_cnt});
            this.dgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgItem.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgItem.Location = new System.Drawing.Point(0, 51);
            this.dgItem.MultiSelect = false;
            this.dgItem.Name = "dgItem";
            this.dgItem.ReadOnly = true;
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.ShowCellErrors = false;
            this.dgItem.Size = new System.Drawing.Size(917, 285);
            this.dgItem.TabIndex = 31;
            this.dgItem.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgItem_CellMouseDoubleClick);
            this.dgItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgItem_KeyDown);
            // 
            // start_amt
            // 
            this.start_amt.DataPropertyName = "start_amt";
            this.start_amt.HeaderText = "充值金额";
            this.start_amt.Name = "start_amt";
            this.start_amt.ReadOnly = true;
            this.start_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Send_Cert_code
            // 
            this.Send_Cert_code.DataPropertyName = "Send_Cert_code";
            this.Send_Cert_code.FillWeight = 120F;
            this.Send_Cert_code.HeaderText = "赠送礼券类型";
            this.Send_Cert_code.Name = "Send_Cert_code";
            this.Send_Cert_code.ReadOnly = true;
            this.Send_Cert_code.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Send_Cert_code.Width = 120;
            // 
            // Send_cert_perqty
            // 
            this.Send_cert_perqty.DataPropertyName = "Send_cert_perqty";
            this.Send_cert_perqty.FillWeight = 120F;
            this.Send_cert_perqty.HeaderText = "每次赠送张数";
            this.Send_cert_perqty.Name = "Send_cert_perqty";
            this.Send_cert_perqty.ReadOnly = true;
            this.Send_cert_perqty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Send_cert_perqty.Width = 120;
            // 
            // Send_cert_cnt
            // 
            this.Send_cert_cnt.DataPropertyName = "Send_cert_cnt";
            this.Send_cert_cnt.FillWeight = 120F;
            this.Send_cert_cnt.HeaderText = "礼券赠送总期数";
            this.Send_cert_cnt.Name = "Send_cert_cnt";
            this.Send_cert_cnt.ReadOnly = true;
            this.Send_cert_cnt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.Send_cert_cnt.Width = 120;
            // 
            // send_amt
            // 
            this.send_amt.DataPropertyName = "send_amt";
            this.send_amt.HeaderText = "赠送金额";
            this.send_amt.Name = "send_amt";
            this.send_amt.ReadOnly = true;
            this.send_amt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // send_cnt
            // 
            this.send_cnt.DataPropertyName = "send_cnt";
            this.send_cnt.HeaderText = "赠送期数";
            this.send_cnt.Name = "send_cnt";
            this.send_cnt.ReadOnly = true;
            this.send_cnt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // send_acc
            // 
            this.send_acc.DataPropertyName = "send_acc";
            this.send_acc.HeaderText = "积分/比率";
            this.send_acc.Name = "send_acc";
            this.send_acc.ReadOnly = true;
            this.send_acc.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // begin_date
            // 
            this.begin_date.DataPropertyName = "begin_date";
            this.begin_date.HeaderText = "开始日期";
            this.begin_date.Name = "begin_date";
            this.begin_date.ReadOnly = true;
            this.begin_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // end_date
            // 
            this.end_date.DataPropertyName = "end_date";
            this.end_date.HeaderText = "结束日期";
            this.end_date.Name = "end_date";
            this.end_date.ReadOnly = true;
            this.end_date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // branch_no
            // 
            this.branch_no.DataPropertyName = "branch_no";
            this.branch_no.HeaderText = "使用门店";
            this.branch_no.Name = "branch_no";
            this.branch_no.ReadOnly = true;
            this.branch_no.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.branch_no.Width = 200;
            // 
            // send_certbag_remark
            // 
            this.send_certbag_remark.DataPropertyName = "send_certbag_remark";
            this.send_certbag_remark.FillWeight = 120F;
            this.send_certbag_remark.HeaderText = "赠送券包";
            this.send_certbag_remark.Name = "send_certbag_remark";
            this.send_certbag_remark.ReadOnly = true;
            this.send_certbag_remark.Width = 120;
            // 
            // send_certbag_id
            // 
            this.send_certbag_id.DataPropertyName = "send_certbag_id";
            this.send_certbag_id.HeaderText = "send_certbag_id";
            this.send_certbag_id.Name = "send_certbag_id";
            this.send_certbag_id.ReadOnly = true;
            this.send_certbag_id.Visible = false;
            // 
            // send_certbag_name
            // 
            this.send_certbag_name.DataPropertyName = "send_certbag_name";
            this.send_certbag_name.HeaderText = "send_certbag_name";
            this.send_certbag_name.Name = "send_certbag_name";
            this.send_certbag_name.ReadOnly = true;
            this.send_certbag_name.Visible = false;
            // 
            // send_certbag_perqty
            // 
            this.send_certbag_perqty.DataPropertyName = "send_certbag_perqty";
            this.send_certbag_perqty.FillWeight = 120F;
            this.send_certbag_perqty.HeaderText = "每期赠送券包数";
            this.send_certbag_perqty.Name = "send_certbag_perqty";
            this.send_certbag_perqty.ReadOnly = true;
            this.send_certbag_perqty.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.send_certbag_perqty.Width = 120;
            // 
            // send_certbag_cnt
            // 
            this.send_certbag_cnt.DataPropertyName = "send_certbag_cnt";
            this.send_certbag_cnt.FillWeight = 120F;
            this.send_certbag_cnt.HeaderText = "券包赠送总期数";
            this.send_certbag_cnt.Name = "send_certbag_cnt";
            this.send_certbag_cnt.ReadOnly = true;
            this.send_certbag_cnt.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.send_certbag_cnt.Width = 120;
            // 
            // FrmRechargeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(930, 410);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmRechargeSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmRechargeSelect";
            this.Load += new System.EventHandler(this.FrmRechargeSelect_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmRechargeSelect_KeyDown);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private MyDataGridView dgItem;
        private SmartButton_OK btnOk;
        private SmartButton_Cancel btnCancel;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.DataGridViewTextBoxColumn start_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn Send_Cert_code;
        private System.Windows.Forms.DataGridViewTextBoxColumn Send_cert_perqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn Send_cert_cnt;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_amt;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_cnt;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_acc;
        private System.Windows.Forms.DataGridViewTextBoxColumn begin_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn end_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn branch_no;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_certbag_remark;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_certbag_id;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_certbag_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_certbag_perqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn send_certbag_cnt;
    }
}
