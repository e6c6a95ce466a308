namespace eShop5POS
{
    partial class FrmGaltevoVip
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
            this.btn1 = new ButtonEx(this.components);
            this.btn2 = new ButtonEx(this.components);
            this.btn3 = new ButtonEx(this.components);
            this.btn4 = new ButtonEx(this.components);
            this.btn6 = new ButtonEx(this.components);
            this.btn9 = new ButtonEx(this.components);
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
            this.lblTitle.Text = "绿地会员";
            // 
            // btn1
            // 
            this.btn1.Location = new System.Drawing.Point(60, 56);
            this.btn1.Size = new System.Drawing.Size(240, 42);
            this.btn1.Name = "btn1";
            this.btn1.TabIndex = 1;
            this.btn1.Text = "会员查询[F1]";
            this.btn1.Tag = "1";
            this.btn1.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btn2
            // 
            this.btn2.Location = new System.Drawing.Point(60, 104);
            this.btn2.Size = new System.Drawing.Size(240, 42);
            this.btn2.Name = "btn2";
            this.btn2.TabIndex = 2;
            this.btn2.Text = "会员积分查询[F2]";
            this.btn2.Tag = "2";
            this.btn2.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btn3
            // 
            this.btn3.Location = new System.Drawing.Point(60, 152);
            this.btn3.Size = new System.Drawing.Size(240, 42);
            this.btn3.Name = "btn3";
            this.btn3.TabIndex = 3;
            this.btn3.Text = "礼券查询[F3]";
            this.btn3.Tag = "3";
            this.btn3.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btn4
            // 
            this.btn4.Location = new System.Drawing.Point(60, 200);
            this.btn4.Size = new System.Drawing.Size(240, 42);
            this.btn4.Name = "btn4";
            this.btn4.TabIndex = 4;
            this.btn4.Text = "礼券明细[F4]";
            this.btn4.Tag = "4";
            this.btn4.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btn6
            // 
            this.btn6.Location = new System.Drawing.Point(60, 248);
            this.btn6.Size = new System.Drawing.Size(240, 42);
            this.btn6.Name = "btn6";
            this.btn6.TabIndex = 5;
            this.btn6.Text = "会员注册[F5]";
            this.btn6.Tag = "6";
            this.btn6.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btn9
            // 
            this.btn9.Location = new System.Drawing.Point(60, 296);
            this.btn9.Size = new System.Drawing.Size(240, 42);
            this.btn9.Name = "btn9";
            this.btn9.TabIndex = 6;
            this.btn9.Text = "设置[F6]";
            this.btn9.Tag = "9";
            this.btn9.Click += new System.EventHandler(this.btnType_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(210, 342);
            this.btnCancel.Size = new System.Drawing.Size(90, 30);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // 
            // FrmGaltevoVip
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(360, 380);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btn9);
            this.Controls.Add(this.btn6);
            this.Controls.Add(this.btn4);
            this.Controls.Add(this.btn3);
            this.Controls.Add(this.btn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGaltevoVip";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmGaltevoVip";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmGaltevoVip_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private LabelTitle lblTitle;
        private ButtonEx btn1;
        private ButtonEx btn2;
        private ButtonEx btn3;
        private ButtonEx btn4;
        private ButtonEx btn6;
        private ButtonEx btn9;
        private ButtonEx btnCancel;
    }
}
