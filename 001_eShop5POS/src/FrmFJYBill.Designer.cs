namespace eShop5POS
{
    partial class FrmFJYBill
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
            this.rbIn = new System.Windows.Forms.RadioButton();
            this.rbOut = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMemo = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtAmt = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.btnOK = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(420, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "非交易收支";
            // 
            // rbIn
            // 
            this.rbIn.Location = new System.Drawing.Point(60, 56);
            this.rbIn.Size = new System.Drawing.Size(110, 24);
            this.rbIn.Name = "rbIn";
            this.rbIn.TabIndex = 1;
            this.rbIn.Text = "收入[F1]";
            this.rbIn.Checked = true;
            // 
            // rbOut
            // 
            this.rbOut.Location = new System.Drawing.Point(220, 56);
            this.rbOut.Size = new System.Drawing.Size(110, 24);
            this.rbOut.Name = "rbOut";
            this.rbOut.TabIndex = 2;
            this.rbOut.Text = "支出[F2]";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 100);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 3;
            this.label1.Text = "收支项目[F3]：";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(140, 96);
            this.txtMemo.Size = new System.Drawing.Size(240, 21);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(30, 136);
            this.label2.Name = "label2";
            this.label2.AutoSize = true;
            this.label2.TabIndex = 5;
            this.label2.Text = "金    额[F4]：";
            // 
            // txtAmt
            // 
            this.txtAmt.Location = new System.Drawing.Point(140, 132);
            this.txtAmt.Size = new System.Drawing.Size(140, 21);
            this.txtAmt.Name = "txtAmt";
            this.txtAmt.TabIndex = 6;
            this.txtAmt.TextType = 2;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(30, 172);
            this.label3.Name = "label3";
            this.label3.AutoSize = true;
            this.label3.TabIndex = 7;
            this.label3.Text = "付款方式：人民币";
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(220, 250);
            this.btnOK.Size = new System.Drawing.Size(90, 36);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(Enter)";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(320, 250);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmFJYBill
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 300);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtAmt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.rbOut);
            this.Controls.Add(this.rbIn);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFJYBill";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmFJYBill";
            this.Load += new System.EventHandler(this.FrmFJYBill_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmFJYBill_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.RadioButton rbIn;
        private System.Windows.Forms.RadioButton rbOut;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtMemo;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtAmt;
        private System.Windows.Forms.Label label3;
        private ButtonEx btnOK;
        private ButtonEx btnCancel;
    }
}
