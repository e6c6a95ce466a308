namespace EVMETOR.ESHOP5.Kezhi
{
    partial class FormMain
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

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.palMain = new System.Windows.Forms.Panel();
            this.palButtom = new System.Windows.Forms.Panel();
            this.ucKezhiBtnPrint = new EVMETOR.ESHOP5.Kezhi.Controls.UCKezhiButton();
            this.ucKezhiBtnExit = new EVMETOR.ESHOP5.Kezhi.Controls.UCKezhiButton();
            this.palMain.SuspendLayout();
            this.palButtom.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("宋体", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "客至测试";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // palMain
            // 
            this.palMain.Controls.Add(this.ucKezhiBtnPrint);
            this.palMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.palMain.Location = new System.Drawing.Point(0, 23);
            this.palMain.Margin = new System.Windows.Forms.Padding(0);
            this.palMain.Name = "palMain";
            this.palMain.Size = new System.Drawing.Size(129, 217);
            this.palMain.TabIndex = 1;
            // 
            // palButtom
            // 
            this.palButtom.Controls.Add(this.ucKezhiBtnExit);
            this.palButtom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.palButtom.Location = new System.Drawing.Point(0, 240);
            this.palButtom.Name = "palButtom";
            this.palButtom.Size = new System.Drawing.Size(129, 33);
            this.palButtom.TabIndex = 2;
            // 
            // ucKezhiBtnPrint
            // 
            this.ucKezhiBtnPrint.Dock = System.Windows.Forms.DockStyle.Top;
            this.ucKezhiBtnPrint.FlatAppearance.BorderSize = 0;
            this.ucKezhiBtnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ucKezhiBtnPrint.Location = new System.Drawing.Point(0, 0);
            this.ucKezhiBtnPrint.Margin = new System.Windows.Forms.Padding(0);
            this.ucKezhiBtnPrint.Name = "ucKezhiBtnPrint";
            this.ucKezhiBtnPrint.Size = new System.Drawing.Size(129, 23);
            this.ucKezhiBtnPrint.TabIndex = 0;
            this.ucKezhiBtnPrint.Text = "客至打印(商城自提)";
            this.ucKezhiBtnPrint.UseVisualStyleBackColor = true;
            this.ucKezhiBtnPrint.Click += new System.EventHandler(this.ucKezhiBtnPrint_Click);
            // 
            // ucKezhiBtnExit
            // 
            this.ucKezhiBtnExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucKezhiBtnExit.FlatAppearance.BorderSize = 0;
            this.ucKezhiBtnExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ucKezhiBtnExit.Location = new System.Drawing.Point(0, 0);
            this.ucKezhiBtnExit.Margin = new System.Windows.Forms.Padding(0);
            this.ucKezhiBtnExit.Name = "ucKezhiBtnExit";
            this.ucKezhiBtnExit.Size = new System.Drawing.Size(129, 33);
            this.ucKezhiBtnExit.TabIndex = 0;
            this.ucKezhiBtnExit.Text = "退出";
            this.ucKezhiBtnExit.UseVisualStyleBackColor = true;
            this.ucKezhiBtnExit.Click += new System.EventHandler(this.ucKezhiBtnExit_Click);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(129, 273);
            this.Controls.Add(this.palMain);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.palButtom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客至测试";
            this.palMain.ResumeLayout(false);
            this.palButtom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel palMain;
        private EVMETOR.ESHOP5.Kezhi.Controls.UCKezhiButton ucKezhiBtnPrint;
        private System.Windows.Forms.Panel palButtom;
        private EVMETOR.ESHOP5.Kezhi.Controls.UCKezhiButton ucKezhiBtnExit;
    }
}
