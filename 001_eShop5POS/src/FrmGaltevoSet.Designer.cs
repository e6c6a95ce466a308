namespace eShop5POS
{
    partial class FrmGaltevoSet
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
            this.txtUrl = new TextBoxEx(this.components);
            this.lblResult = new System.Windows.Forms.Label();
            this.btnTest = new ButtonEx(this.components);
            this.btnCancel = new ButtonEx(this.components);
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(153, 153, 153);
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Size = new System.Drawing.Size(460, 40);
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "绿地接口设置";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(30, 64);
            this.label1.Name = "label1";
            this.label1.AutoSize = true;
            this.label1.TabIndex = 1;
            this.label1.Text = "礼券接口地址：";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(130, 60);
            this.txtUrl.Size = new System.Drawing.Size(300, 21);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.TabIndex = 2;
            this.txtUrl.ReadOnly = true;
            // 
            // lblResult
            // 
            this.lblResult.Location = new System.Drawing.Point(30, 104);
            this.lblResult.Size = new System.Drawing.Size(400, 50);
            this.lblResult.Name = "lblResult";
            this.lblResult.TabIndex = 3;
            this.lblResult.Text = "";
            // 
            // btnTest
            // 
            this.btnTest.Location = new System.Drawing.Point(200, 190);
            this.btnTest.Size = new System.Drawing.Size(130, 36);
            this.btnTest.Name = "btnTest";
            this.btnTest.TabIndex = 4;
            this.btnTest.Text = "测试连接(Enter)";
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(340, 190);
            this.btnCancel.Size = new System.Drawing.Size(90, 36);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmGaltevoSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 240);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.lblResult);
            this.Controls.Add(this.txtUrl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGaltevoSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGaltevoSet";
            this.Load += new System.EventHandler(this.FrmGaltevoSet_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGaltevoSet_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtUrl;
        private System.Windows.Forms.Label lblResult;
        private ButtonEx btnTest;
        private ButtonEx btnCancel;
    }
}
