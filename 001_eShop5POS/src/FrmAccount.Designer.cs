namespace eShop5POS
{
    partial class FrmAccount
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
            this.lblCashier = new System.Windows.Forms.Label();
            this.lblPos = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.btnQuery = new eShop5POS.ButtonEx(this.components);
            this.dgvPay = new System.Windows.Forms.DataGridView();
            this.colPayName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSellWay = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMemo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAmount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblSale = new System.Windows.Forms.Label();
            this.lblReturn = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.btnPrint = new eShop5POS.ButtonEx(this.components);
            this.btnHandOver = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnHandOver);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.lblTotal);
            this.panel1.Controls.Add(this.lblReturn);
            this.panel1.Controls.Add(this.lblSale);
            this.panel1.Controls.Add(this.dgvPay);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.dtpEnd);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.dtpStart);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblPos);
            this.panel1.Controls.Add(this.lblCashier);
            this.panel1.Controls.Add(this.lbTitle);
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(684, 564);
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.White;
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(682, 40);
            this.lbTitle.Text = "收银对账";
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCashier
            // 
            this.lblCashier.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lblCashier.Location = new System.Drawing.Point(20, 56);
            this.lblCashier.Name = "lblCashier";
            this.lblCashier.Size = new System.Drawing.Size(320, 26);
            this.lblCashier.Text = "收银员：";
            this.lblCashier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblPos
            // 
            this.lblPos.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lblPos.Location = new System.Drawing.Point(360, 56);
            this.lblPos.Name = "lblPos";
            this.lblPos.Size = new System.Drawing.Size(300, 26);
            this.lblPos.Text = "POS机：";
            this.lblPos.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label1.Location = new System.Drawing.Point(20, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 26);
            this.label1.Text = "时间段：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpStart.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(90, 92);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.Size = new System.Drawing.Size(190, 24);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 10.5F);
            this.label2.Location = new System.Drawing.Point(288, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(24, 26);
            this.label2.Text = "至";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "yyyy-MM-dd HH:mm:ss";
            this.dtpEnd.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(316, 92);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.Size = new System.Drawing.Size(190, 24);
            // 
            // btnQuery
            // 
            this.btnQuery.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnQuery.Location = new System.Drawing.Point(540, 88);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(110, 36);
            this.btnQuery.Text = "查询(F5)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvPay
            // 
            this.dgvPay.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPayName,
            this.colSellWay,
            this.colMemo,
            this.colCount,
            this.colAmount});
            this.dgvPay.AllowUserToAddRows = false;
            this.dgvPay.AllowUserToDeleteRows = false;
            this.dgvPay.AllowUserToResizeRows = false;
            this.dgvPay.BackgroundColor = System.Drawing.Color.White;
            this.dgvPay.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPay.Font = new System.Drawing.Font("宋体", 10.5F);
            this.dgvPay.Location = new System.Drawing.Point(20, 128);
            this.dgvPay.MultiSelect = false;
            this.dgvPay.Name = "dgvPay";
            this.dgvPay.ReadOnly = true;
            this.dgvPay.RowHeadersVisible = false;
            this.dgvPay.RowTemplate.Height = 26;
            this.dgvPay.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPay.Size = new System.Drawing.Size(650, 290);
            // 
            // colPayName
            // 
            this.colPayName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPayName.DataPropertyName = "pay_name";
            this.colPayName.HeaderText = "付款方式";
            // 
            // colSellWay
            // 
            this.colSellWay.DataPropertyName = "sell_name";
            this.colSellWay.HeaderText = "类型";
            this.colSellWay.Width = 80;
            // 
            // colMemo
            // 
            this.colMemo.DataPropertyName = "memo_name";
            this.colMemo.HeaderText = "类别";
            this.colMemo.Width = 130;
            // 
            // colCount
            // 
            this.colCount.DataPropertyName = "count";
            this.colCount.HeaderText = "笔数";
            this.colCount.Width = 70;
            // 
            // colAmount
            // 
            this.colAmount.DataPropertyName = "amount";
            this.colAmount.HeaderText = "金额";
            this.colAmount.Width = 110;
            // 
            // lblSale
            // 
            this.lblSale.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lblSale.Location = new System.Drawing.Point(20, 428);
            this.lblSale.Name = "lblSale";
            this.lblSale.Size = new System.Drawing.Size(320, 26);
            this.lblSale.Text = "销售：";
            this.lblSale.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReturn
            // 
            this.lblReturn.Font = new System.Drawing.Font("宋体", 10.5F);
            this.lblReturn.Location = new System.Drawing.Point(360, 428);
            this.lblReturn.Name = "lblReturn";
            this.lblReturn.Size = new System.Drawing.Size(310, 26);
            this.lblReturn.Text = "退货：";
            this.lblReturn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblTotal
            // 
            this.lblTotal.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTotal.Location = new System.Drawing.Point(20, 458);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(650, 26);
            this.lblTotal.Text = "应交金额：";
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnPrint
            // 
            this.btnPrint.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnPrint.Location = new System.Drawing.Point(190, 500);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(110, 36);
            this.btnPrint.Text = "打印(F6)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnHandOver
            // 
            this.btnHandOver.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnHandOver.Location = new System.Drawing.Point(320, 500);
            this.btnHandOver.Name = "btnHandOver";
            this.btnHandOver.Size = new System.Drawing.Size(110, 36);
            this.btnHandOver.Text = "交班(F8)";
            this.btnHandOver.UseVisualStyleBackColor = true;
            this.btnHandOver.Click += new System.EventHandler(this.btnHandOver_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 10.5F);
            this.btnCancel.Location = new System.Drawing.Point(450, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 36);
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmAccount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(700, 580);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmAccount";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "收银对账";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmAccount_KeyDown);
            this.Load += new System.EventHandler(this.FrmAccount_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPay)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private eShop5POS.LabelTitle lbTitle;
        private System.Windows.Forms.Label lblCashier;
        private System.Windows.Forms.Label lblPos;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private eShop5POS.ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView dgvPay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPayName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSellWay;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMemo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCount;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAmount;
        private System.Windows.Forms.Label lblSale;
        private System.Windows.Forms.Label lblReturn;
        private System.Windows.Forms.Label lblTotal;
        private eShop5POS.ButtonEx btnPrint;
        private eShop5POS.ButtonEx btnHandOver;
        private eShop5POS.ButtonEx btnCancel;
    }
}
