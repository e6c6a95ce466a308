namespace eShop5POS
{
    partial class FrmGuideInfo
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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtGuide = new TextBoxEx(this.components);
            this.txtOtherFee = new TextBoxEx(this.components);
            this.btnGuideQuery = new ButtonEx(this.components);
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(35, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "导游[F1]：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 78);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "临时费用[F2]：";
            // 
            // txtGuide
            // 
            this.txtGuide.Location = new System.Drawing.Point(97, 33);
            this.txtGuide.Name = "txtGuide";
            this.txtGuide.Size = new System.Drawing.Size(168, 21);
            this.txtGuide.TabIndex = 1;
            this.txtGuide.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtGuide.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtGuide_KeyDown);
            // 
            // txtOtherFee
            // 
            this.txtOtherFee.Location = new System.Drawing.Point(97, 75);
            this.txtOtherFee.Name = "txtOtherFee";
            this.txtOtherFee.Size = new System.Drawing.Size(168, 21);
            this.txtOtherFee.TabIndex = 3;
            this.txtOtherFee.Text = "0";
            this.txtOtherFee.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtOtherFee.TextType = 9;
            // 
            // btnGuideQuery
            // 
            this.btnGuideQuery.ForeColor = System.Drawing.Color.Transparent;
            this.btnGuideQuery.Location = new System.Drawing.Point(271, 32);
            this.btnGuideQuery.Name = "btnGuideQuery";
            this.btnGuideQuery.Size = new System.Drawing.Size(52, 23);
            this.btnGuideQuery.TabIndex = 2;
            this.btnGuideQuery.Text = "...";
            this.btnGuideQuery.UseVisualStyleBackColor = true;
            this.btnGuideQuery.Click += new System.EventHandler(this.btnGuideQuery_Click);
            // 
            // btnOK
            // 
            this.btnOK.ForeColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(169, 110);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(86, 40);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(261, 110);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 40);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // FrmGuideInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(351, 165);
            this.Controls.Add(this.txtOtherFee);
            this.Controls.Add(this.txtGuide);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnGuideQuery);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmGuideInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGuideInfo";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGuideInfo_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtGuide;
        private TextBoxEx txtOtherFee;
        private ButtonEx btnGuideQuery;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
