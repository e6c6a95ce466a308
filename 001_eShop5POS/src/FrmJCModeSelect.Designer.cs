namespace eShop5POS
{
    partial class FrmJCModeSelect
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
            this.btnOriFlow = new ButtonEx(this.components);
            this.btnAllItem = new ButtonEx(this.components);
            this.btnItemNo = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(360, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "寄存方式";
            // 
            // btnOriFlow
            // 
            this.btnOriFlow.Location = new System.Drawing.Point(60, 60);
            this.btnOriFlow.Size = new System.Drawing.Size(240, 42);
            this.btnOriFlow.Name = "btnOriFlow";
            this.btnOriFlow.TabIndex = 1;
            this.btnOriFlow.Text = "原单寄存[F1]";
            this.btnOriFlow.Click += new System.EventHandler(this.btnOriFlow_Click);
            // 
            // btnAllItem
            // 
            this.btnAllItem.Location = new System.Drawing.Point(60, 110);
            this.btnAllItem.Size = new System.Drawing.Size(240, 42);
            this.btnAllItem.Name = "btnAllItem";
            this.btnAllItem.TabIndex = 2;
            this.btnAllItem.Text = "整单寄存[F2]";
            this.btnAllItem.Click += new System.EventHandler(this.btnAllItem_Click);
            // 
            // btnItemNo
            // 
            this.btnItemNo.Location = new System.Drawing.Point(60, 160);
            this.btnItemNo.Size = new System.Drawing.Size(240, 42);
            this.btnItemNo.Name = "btnItemNo";
            this.btnItemNo.TabIndex = 3;
            this.btnItemNo.Text = "单品寄存[F3]";
            this.btnItemNo.Click += new System.EventHandler(this.btnItemNo_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 214);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmJCModeSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 260);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnItemNo);
            this.Controls.Add(this.btnAllItem);
            this.Controls.Add(this.btnOriFlow);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJCModeSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmJCModeSelect";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmJCModeSelect_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private ButtonEx btnOriFlow;
        private ButtonEx btnAllItem;
        private ButtonEx btnItemNo;
        private ButtonEx btnCancel;
    }
}
