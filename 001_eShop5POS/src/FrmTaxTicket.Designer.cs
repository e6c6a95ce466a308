namespace eShop5POS
{
    partial class FrmTaxTicket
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
            this.btnPrint = new ButtonEx(this.components);
            this.btnDestory = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnCreate = new ButtonEx(this.components);
            this.btnStock = new ButtonEx(this.components);
            this.btnQuery = new ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnPrint
            // 
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(150, 67);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(90, 90);
            this.btnPrint.TabIndex = 2;
            this.btnPrint.TabStop = false;
            this.btnPrint.Tag = "2";
            this.btnPrint.Text = "打印发票(D)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnPrint_PreviewKeyDown);
            // 
            // btnDestory
            // 
            this.btnDestory.ForeColor = System.Drawing.Color.Transparent;
            this.btnDestory.Location = new System.Drawing.Point(284, 67);
            this.btnDestory.Name = "btnDestory";
            this.btnDestory.Size = new System.Drawing.Size(90, 90);
            this.btnDestory.TabIndex = 3;
            this.btnDestory.TabStop = false;
            this.btnDestory.Tag = "3";
            this.btnDestory.Text = "发票作废(Z)";
            this.btnDestory.UseVisualStyleBackColor = true;
            this.btnDestory.Click += new System.EventHandler(this.btnDestory_Click);
            this.btnDestory.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnDestory_PreviewKeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(284, 199);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(90, 90);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.TabStop = false;
            this.btnCancel.Tag = "5";
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(8, 184);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0, 12);
            this.label2.TabIndex = 19;
            this.label2.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCreate
            // 
            this.btnCreate.ForeColor = System.Drawing.Color.Transparent;
            this.btnCreate.Location = new System.Drawing.Point(29, 67);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(90, 90);
            this.btnCreate.TabIndex = 1;
            this.btnCreate.TabStop = false;
            this.btnCreate.Tag = "1";
            this.btnCreate.Text = "发票开具(O)";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            this.btnCreate.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnCreate_PreviewKeyDown);
            // 
            // btnStock
            // 
            this.btnStock.ForeColor = System.Drawing.Color.Transparent;
            this.btnStock.Location = new System.Drawing.Point(29, 199);
            this.btnStock.Name = "btnStock";
            this.btnStock.Size = new System.Drawing.Size(90, 90);
            this.btnStock.TabIndex = 4;
            this.btnStock.TabStop = false;
            this.btnStock.Tag = "4";
            this.btnStock.Text = "发票库存(C)";
            this.btnStock.UseVisualStyleBackColor = true;
            this.btnStock.Click += new System.EventHandler(this.btnStock_Click);
            this.btnStock.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.btnStock_PreviewKeyDown);
            // 
            // btnQuery
            // 
            this.btnQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnQuery.Location = new System.Drawing.Point(150, 199);
            this.btnQuery.Name = "btnQuery";
            this.btnQuery.Size = new System.Drawing.Size(90, 90);
            this.btnQuery.TabIndex = 5;
            this.btnQuery.TabStop = false;
            this.btnQuery.Tag = "2";
            this.btnQuery.Text = "发票查询(Q)";
            this.btnQuery.UseVisualStyleBackColor = true;
            this.btnQuery.Click += new System.EventHandler(this.btnQuery_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnQuery);
            this.panel1.Controls.Add(this.btnCreate);
            this.panel1.Controls.Add(this.btnStock);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnDestory);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(395, 311);
            this.panel1.TabIndex = 20;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(395, 50);
            this.labelTitle1.TabIndex = 7;
            this.labelTitle1.Text = "发票信息";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmTaxTicket
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(411, 327);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.Name = "FrmTaxTicket";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [发票信息]";
            this.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.FrmTaxTicket_PreviewKeyDown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private ButtonEx btnPrint;
        private ButtonEx btnDestory;
        private ButtonEx btnCancel;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnCreate;
        private ButtonEx btnStock;
        private ButtonEx btnQuery;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
    }
}
