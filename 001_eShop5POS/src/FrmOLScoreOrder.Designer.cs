namespace eShop5POS
{
    partial class FrmOLScoreOrder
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
            this.txtFlowNo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtItemNo = new TextBoxEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.dgvList = new System.Windows.Forms.DataGridView();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(640, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "线上积分订单";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(20, 56);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "积分单号[F1]：";
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Location = new System.Drawing.Point(110, 52);
            this.txtFlowNo.Size = new System.Drawing.Size(200, 21);
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.TabIndex = 2;
            this.txtFlowNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(320, 56);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 3;
            this.label2.Text = "商品[F2]：";
            // 
            // txtItemNo
            // 
            this.txtItemNo.Location = new System.Drawing.Point(380, 52);
            this.txtItemNo.Size = new System.Drawing.Size(140, 21);
            this.txtItemNo.Name = "txtItemNo";
            this.txtItemNo.TabIndex = 4;
            this.txtItemNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtQuery_KeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.Location = new System.Drawing.Point(530, 49);
            this.btnQuery.Size = new System.Drawing.Size(90, 28);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.TabIndex = 5;
            this.btnQuery.Text = "查询[F3]";
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // dgvList
            // 
            this.dgvList.Location = new System.Drawing.Point(20, 86);
            this.dgvList.Size = new System.Drawing.Size(600, 250);
            this.dgvList.Name = "dgvList";
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.AllowUserToDeleteRows = false;
            this.dgvList.AllowUserToResizeRows = false;
            this.dgvList.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvList.MultiSelect = false;
            this.dgvList.RowHeadersVisible = false;
            this.dgvList.RowTemplate.Height = 23;
            this.dgvList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvList.ReadOnly = true;
            this.dgvList.TabIndex = 6;
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(20, 346);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.AutoSize = true;
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "";
            this.lblInfo.ForeColor = System.Drawing.Color.Blue;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(430, 370);
            this.btnOK.Size = new System.Drawing.Size(100, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确认发货[F5]";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(540, 370);
            this.btnCancel.Size = new System.Drawing.Size(80, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmOLScoreOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(640, 420);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.dgvList);
            this.Controls.Add(this.btnQuery);
            this.Controls.Add(this.txtItemNo);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFlowNo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmOLScoreOrder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmOLScoreOrder";
            this.Load += new System.EventHandler(this.FrmOLScoreOrder_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOLScoreOrder_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgvList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtFlowNo;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtItemNo;
        private ButtonEx btnQuery;
        private System.Windows.Forms.DataGridView dgvList;
        private System.Windows.Forms.Label lblInfo;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
