using eShop5POS;
namespace eShop5POS
{
	partial class FrmPdNumImput
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows 窗体设计器生成的代码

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
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPdNumImput));
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlFill = new eShop5POS.PanelEx(this.components);
			this.txtRealQty = new eShop5POS.TextBoxEx(this.components);
			this.txtlargeQty = new eShop5POS.TextBoxEx(this.components);
			this.smartNumKeyBoard_64x641 = new eShop5POS.SmartNumKeyBoard_64x64();
			this.btnWeightContinue = new eShop5POS.ButtonEx(this.components);
			this.btnWeight = new eShop5POS.ButtonEx(this.components);
			this.labelEx6 = new eShop5POS.LabelEx(this.components);
			this.labelEx5 = new eShop5POS.LabelEx(this.components);
			this.lSpec = new eShop5POS.LabelEx(this.components);
			this.lItemName = new eShop5POS.LabelEx(this.components);
			this.lItemSubNo = new eShop5POS.LabelEx(this.components);
			this.lItemNo = new eShop5POS.LabelEx(this.components);
			this.lblSpec = new eShop5POS.LabelEx(this.components);
			this.lblItemName = new eShop5POS.LabelEx(this.components);
			this.lblSubNo = new eShop5POS.LabelEx(this.components);
			this.lblItemNo = new eShop5POS.LabelEx(this.components);
			this.pnlTop = new eShop5POS.PanelEx(this.components);
			this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
			this.panel1.SuspendLayout();
			this.pnlFill.SuspendLayout();
			this.pnlTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.pnlFill);
			this.panel1.Controls.Add(this.pnlTop);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(631, 396);
			this.panel1.TabIndex = 24;
			// 
			// pnlFill
			// 
			this.pnlFill.BackColor = System.Drawing.Color.White;
			this.pnlFill.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.pnlFill.BorderColor = System.Drawing.Color.White;
			this.pnlFill.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlFill.Controls.Add(this.txtRealQty);
			this.pnlFill.Controls.Add(this.txtlargeQty);
			this.pnlFill.Controls.Add(this.smartNumKeyBoard_64x641);
			this.pnlFill.Controls.Add(this.btnWeightContinue);
			this.pnlFill.Controls.Add(this.btnWeight);
			this.pnlFill.Controls.Add(this.labelEx6);
			this.pnlFill.Controls.Add(this.labelEx5);
			this.pnlFill.Controls.Add(this.lSpec);
			this.pnlFill.Controls.Add(this.lItemName);
			this.pnlFill.Controls.Add(this.lItemSubNo);
			this.pnlFill.Controls.Add(this.lItemNo);
			this.pnlFill.Controls.Add(this.lblSpec);
			this.pnlFill.Controls.Add(this.lblItemName);
			this.pnlFill.Controls.Add(this.lblSubNo);
			this.pnlFill.Controls.Add(this.lblItemNo);
			this.pnlFill.DisplayBorder = eShop5POS.DisplayBorder.Hide;
			this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlFill.IsFastTot = false;
			this.pnlFill.Location = new System.Drawing.Point(0, 51);
			this.pnlFill.Name = "pnlFill";
			this.pnlFill.RoundeStyle = eShop5POS.RoundStyle.None;
			this.pnlFill.Size = new System.Drawing.Size(631, 345);
			this.pnlFill.TabIndex = 23;
			// 
			// txtRealQty
			// 
			this.txtRealQty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtRealQty.Location = new System.Drawing.Point(102, 94);
			this.txtRealQty.MaxLength = 50;
			this.txtRealQty.Name = "txtRealQty";
			this.txtRealQty.Size = new System.Drawing.Size(192, 26);
			this.txtRealQty.TabIndex = 10;
			this.txtRealQty.TextMargin = new System.Windows.Forms.Padding(0);
			// 
			// txtlargeQty
			// 
			this.txtlargeQty.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.txtlargeQty.Location = new System.Drawing.Point(102, 52);
			this.txtlargeQty.MaxLength = 50;
			this.txtlargeQty.Name = "txtlargeQty";
			this.txtlargeQty.Size = new System.Drawing.Size(192, 26);
			this.txtlargeQty.TabIndex = 9;
			this.txtlargeQty.TextMargin = new System.Windows.Forms.Padding(0);
			// 
			// smartNumKeyBoard_64x641
			// 
			this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(336, 47);
			this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
			this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(282, 284);
			this.smartNumKeyBoard_64x641.TabIndex = 14;
			// 
			// btnWeightContinue
			// 
			this.btnWeightContinue.ForeColor = System.Drawing.Color.Transparent;
			this.btnWeightContinue.Location = new System.Drawing.Point(166, 143);
			this.btnWeightContinue.Name = "btnWeightContinue";
			this.btnWeightContinue.Size = new System.Drawing.Size(128, 45);
			this.btnWeightContinue.TabIndex = 13;
			this.btnWeightContinue.Text = "连续称重[F3]";
			this.btnWeightContinue.UseVisualStyleBackColor = true;
			this.btnWeightContinue.Click += new System.EventHandler(this.btnWeightContinue_Click);
			// 
			// btnWeight
			// 
			this.btnWeight.ForeColor = System.Drawing.Color.Transparent;
			this.btnWeight.Location = new System.Drawing.Point(30, 143);
			this.btnWeight.Name = "btnWeight";
			this.btnWeight.Size = new System.Drawing.Size(119, 45);
			this.btnWeight.TabIndex = 12;
			this.btnWeight.Text = "称重[F2]";
			this.btnWeight.UseVisualStyleBackColor = true;
			this.btnWeight.Click += new System.EventHandler(this.btnWeight_Click);
			// 
			// labelEx6
			// 
			this.labelEx6.AutoSize = true;
			this.labelEx6.BackColor = System.Drawing.Color.Transparent;
			this.labelEx6.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.labelEx6.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx6.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx6.IsMatchLbl = false;
			this.labelEx6.Location = new System.Drawing.Point(28, 97);
			this.labelEx6.Name = "labelEx6";
			this.labelEx6.RoundeStyle = eShop5POS.RoundStyle.None;
			this.labelEx6.Size = new System.Drawing.Size(77, 14);
			this.labelEx6.TabIndex = 11;
			this.labelEx6.Text = "数量[F6]：";
			this.labelEx6.UserProperty = "";
			// 
			// labelEx5
			// 
			this.labelEx5.AutoSize = true;
			this.labelEx5.BackColor = System.Drawing.Color.Transparent;
			this.labelEx5.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.labelEx5.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.labelEx5.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelEx5.IsMatchLbl = false;
			this.labelEx5.Location = new System.Drawing.Point(26, 55);
			this.labelEx5.Name = "labelEx5";
			this.labelEx5.RoundeStyle = eShop5POS.RoundStyle.None;
			this.labelEx5.Size = new System.Drawing.Size(77, 14);
			this.labelEx5.TabIndex = 8;
			this.labelEx5.Text = "箱数[F7]：";
			this.labelEx5.UserProperty = "";
			// 
			// lSpec
			// 
			this.lSpec.AutoSize = true;
			this.lSpec.BackColor = System.Drawing.Color.Transparent;
			this.lSpec.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lSpec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lSpec.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lSpec.IsMatchLbl = false;
			this.lSpec.Location = new System.Drawing.Point(384, 20);
			this.lSpec.Name = "lSpec";
			this.lSpec.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lSpec.Size = new System.Drawing.Size(0, 14);
			this.lSpec.TabIndex = 7;
			this.lSpec.UserProperty = "";
			// 
			// lItemName
			// 
			this.lItemName.AutoSize = true;
			this.lItemName.BackColor = System.Drawing.Color.Transparent;
			this.lItemName.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lItemName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lItemName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lItemName.IsMatchLbl = false;
			this.lItemName.Location = new System.Drawing.Point(450, 20);
			this.lItemName.Name = "lItemName";
			this.lItemName.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lItemName.Size = new System.Drawing.Size(0, 14);
			this.lItemName.TabIndex = 6;
			this.lItemName.UserProperty = "";
			// 
			// lItemSubNo
			// 
			this.lItemSubNo.AutoSize = true;
			this.lItemSubNo.BackColor = System.Drawing.Color.Transparent;
			this.lItemSubNo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lItemSubNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lItemSubNo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lItemSubNo.IsMatchLbl = false;
			this.lItemSubNo.Location = new System.Drawing.Point(224, 20);
			this.lItemSubNo.Name = "lItemSubNo";
			this.lItemSubNo.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lItemSubNo.Size = new System.Drawing.Size(0, 14);
			this.lItemSubNo.TabIndex = 5;
			this.lItemSubNo.UserProperty = "";
			// 
			// lItemNo
			// 
			this.lItemNo.AutoSize = true;
			this.lItemNo.BackColor = System.Drawing.Color.Transparent;
			this.lItemNo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lItemNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lItemNo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lItemNo.IsMatchLbl = false;
			this.lItemNo.Location = new System.Drawing.Point(60, 20);
			this.lItemNo.Name = "lItemNo";
			this.lItemNo.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lItemNo.Size = new System.Drawing.Size(0, 14);
			this.lItemNo.TabIndex = 4;
			this.lItemNo.UserProperty = "";
			// 
			// lblSpec
			// 
			this.lblSpec.AutoSize = true;
			this.lblSpec.BackColor = System.Drawing.Color.Transparent;
			this.lblSpec.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lblSpec.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblSpec.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSpec.IsMatchLbl = false;
			this.lblSpec.Location = new System.Drawing.Point(333, 20);
			this.lblSpec.Name = "lblSpec";
			this.lblSpec.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lblSpec.Size = new System.Drawing.Size(49, 14);
			this.lblSpec.TabIndex = 3;
			this.lblSpec.Text = "规格：";
			this.lblSpec.UserProperty = "";
			// 
			// lblItemName
			// 
			this.lblItemName.AutoSize = true;
			this.lblItemName.BackColor = System.Drawing.Color.Transparent;
			this.lblItemName.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lblItemName.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblItemName.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblItemName.IsMatchLbl = false;
			this.lblItemName.Location = new System.Drawing.Point(412, 20);
			this.lblItemName.Name = "lblItemName";
			this.lblItemName.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lblItemName.Size = new System.Drawing.Size(49, 14);
			this.lblItemName.TabIndex = 2;
			this.lblItemName.Text = "品名：";
			this.lblItemName.UserProperty = "";
			// 
			// lblSubNo
			// 
			this.lblSubNo.AutoSize = true;
			this.lblSubNo.BackColor = System.Drawing.Color.Transparent;
			this.lblSubNo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lblSubNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblSubNo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblSubNo.IsMatchLbl = false;
			this.lblSubNo.Location = new System.Drawing.Point(175, 20);
			this.lblSubNo.Name = "lblSubNo";
			this.lblSubNo.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lblSubNo.Size = new System.Drawing.Size(63, 14);
			this.lblSubNo.TabIndex = 1;
			this.lblSubNo.Text = "自编码：";
			this.lblSubNo.UserProperty = "";
			// 
			// lblItemNo
			// 
			this.lblItemNo.AutoSize = true;
			this.lblItemNo.BackColor = System.Drawing.Color.Transparent;
			this.lblItemNo.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.lblItemNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.lblItemNo.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.lblItemNo.IsMatchLbl = false;
			this.lblItemNo.Location = new System.Drawing.Point(24, 20);
			this.lblItemNo.Name = "lblItemNo";
			this.lblItemNo.RoundeStyle = eShop5POS.RoundStyle.None;
			this.lblItemNo.Size = new System.Drawing.Size(49, 14);
			this.lblItemNo.TabIndex = 0;
			this.lblItemNo.Text = "货号：";
			this.lblItemNo.UserProperty = "";
			// 
			// pnlTop
			// 
			this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.pnlTop.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
			this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
			this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
			this.pnlTop.Controls.Add(this.labelTitle1);
			this.pnlTop.DisplayBorder = eShop5POS.DisplayBorder.Hide;
			this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlTop.IsFastTot = false;
			this.pnlTop.Location = new System.Drawing.Point(0, 0);
			this.pnlTop.Name = "pnlTop";
			this.pnlTop.RoundeStyle = eShop5POS.RoundStyle.None;
			this.pnlTop.Size = new System.Drawing.Size(631, 51);
			this.pnlTop.TabIndex = 22;
			// 
			// labelTitle1
			// 
			this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(153)))), ((int)(((byte)(153)))));
			this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle1.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.labelTitle1.ForeColor = System.Drawing.Color.White;
			this.labelTitle1.Location = new System.Drawing.Point(0, 0);
			this.labelTitle1.Name = "labelTitle1";
			this.labelTitle1.Size = new System.Drawing.Size(631, 50);
			this.labelTitle1.TabIndex = 8;
			this.labelTitle1.Text = "盘点数量";
			this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FrmPdNumImput
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(645, 410);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = System.Windows.Forms.ImeMode.Off;
			this.KeyPreview = true;
			this.Name = "FrmPdNumImput";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FrmItemQuery";
			this.Activated += new System.EventHandler(this.FrmPdNumImput_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPdNumImput_FormClosing);
			this.Load += new System.EventHandler(this.FrmPdNumImput_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPdNumImput_KeyDown);
			this.panel1.ResumeLayout(false);
			this.pnlFill.ResumeLayout(false);
			this.pnlFill.PerformLayout();
			this.pnlTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.Panel panel1;
		private PanelEx pnlFill;
		private LabelTitle labelTitle1;
		private TextBoxEx txtlargeQty;
		private LabelEx labelEx5;
		private LabelEx lSpec;
		private LabelEx lItemName;
		private LabelEx lItemSubNo;
		private LabelEx lItemNo;
		private LabelEx lblSpec;
		private LabelEx lblItemName;
		private LabelEx lblSubNo;
		private LabelEx lblItemNo;
		private PanelEx pnlTop;
		private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
		private ButtonEx btnWeightContinue;
		private ButtonEx btnWeight;
		private LabelEx labelEx6;
		private TextBoxEx txtRealQty;

	}
}
