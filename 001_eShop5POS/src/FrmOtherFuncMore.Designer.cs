namespace eShop5POS
{
    partial class FrmOtherFuncMore
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblHead = new System.Windows.Forms.Label();
            this.panelEx1 = new PanelEx(this.components);
            this.btnCancel = new SmartLabel();
            this.plFunc = new PanelEx(this.components);
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblHead
            // 
            this.lblHead.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
            this.lblHead.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHead.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHead.ForeColor = System.Drawing.Color.White;
            this.lblHead.Location = new System.Drawing.Point(0, 0);
            this.lblHead.Margin = new System.Windows.Forms.Padding(0);
            this.lblHead.Name = "lblHead";
            this.lblHead.Size = new System.Drawing.Size(600, 50);
            this.lblHead.TabIndex = 1;
            this.lblHead.Text = "更多";
            this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 406);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(600, 44);
            this.panelEx1.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(159)))), ((int)(((byte)(120)))));
            this.btnCancel.BottomRightFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.DrawBorder = false;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Hover = false;
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnCancel.ImageWidth = 30;
            this.btnCancel.Location = new System.Drawing.Point(461, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NextLineFont = new System.Drawing.Font("宋体", 13F, System.Drawing.FontStyle.Bold);
            this.btnCancel.NextLineTxt = "";
            this.btnCancel.SelectedColor = System.Drawing.Color.FromArgb(((int)(((byte)(254)))), ((int)(((byte)(245)))), ((int)(((byte)(230)))));
            this.btnCancel.Size = new System.Drawing.Size(120, 35);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // plFunc
            // 
            this.plFunc.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.plFunc.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.plFunc.BorderType = System.Windows.Forms.DockStyle.None;
            this.plFunc.DisplayBorder = DisplayBorder.Hide;
            this.plFunc.Dock = System.Windows.Forms.DockStyle.Top;
            this.plFunc.IsFastTot = false;
            this.plFunc.Location = new System.Drawing.Point(0, 50);
            this.plFunc.Name = "plFunc";
            this.plFunc.RoundeStyle = RoundStyle.None;
            this.plFunc.Size = new System.Drawing.Size(600, 358);
            this.plFunc.TabIndex = 2;
            // 
            // FrmOtherFuncMore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.plFunc);
            this.Controls.Add(this.lblHead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "FrmOtherFuncMore";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmOtherFuncMore";
            this.Load += new System.EventHandler(this.FrmOtherFuncMore_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmOtherFuncMore_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private PanelEx plFunc;
        private PanelEx panelEx1;
        private SmartLabel btnCancel;
        public System.Windows.Forms.Label lblHead;
    }
}
