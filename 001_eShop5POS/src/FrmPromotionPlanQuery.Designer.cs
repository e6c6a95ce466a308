using Evmetor.UI.PosWindow;

namespace eShop5POS
{
    partial class FrmPromotionPlanQuery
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPromotionPlanQuery));
            this.dgItem = new MyDataGridView();
            this.btnCancel = new ButtonEx(this.components);
            this.panelEx1 = new PanelEx(this.components);
            this.pnlTop = new PanelEx(this.components);
            this.labelTitle1 = new LabelTitle(this.components);
            this.dateendDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.datebeginDate = new System.Windows.Forms.DateTimePicker();
            this.btnSerch = new ButtonEx(this.components);
            this.btnSelectBranch = new ButtonEx(this.components);
            this.txtbranch_no = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtitem_no = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.txtplan_no = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.pnlFill = new PanelEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeyPad = new ButtonEx(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgItem
            // 
            this.dgItem.AllowUserToAddRows = false;
            this.dgItem.AllowUserToDeleteRows = false;
            this.dgItem.AllowUserToResizeRows = false;
            this.dgItem.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgItem.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgItem.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgItem.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnF2;
            this.dgItem.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.dgItem.Location = new System.Drawing.Point(0, 0);
            this.dgItem.MultiSelect = false;
            this.dgItem.Name = "dgItem";
            this.dgItem.ReadOnly = true;
            this.dgItem.RowHeadersVisible = false;
            this.dgItem.RowTemplate.Height = 23;
            this.dgItem.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgItem.ShowCellErrors = false;
            this.dgItem.Size = new System.Drawing.Size(747, 298);
            this.dgItem.TabIndex = 5;
            this.dgItem.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgItem_DataError);
            this.dgItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgItem_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(646, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 44);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.DisplayBorder = DisplayBorder.Hide;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 423);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(747, 57);
            this.panelEx1.TabIndex = 20;
            // 
            // pnlTop
            // 
            this.pnlTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.pnlTop.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pnlTop.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlTop.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlTop.Controls.Add(this.btnKeyPad);
            this.pnlTop.Controls.Add(this.labelTitle1);
            this.pnlTop.Controls.Add(this.dateendDate);
            this.pnlTop.Controls.Add(this.label4);
            this.pnlTop.Controls.Add(this.datebeginDate);
            this.pnlTop.Controls.Add(this.btnSerch);
            this.pnlTop.Controls.Add(this.btnSelectBranch);
            this.pnlTop.Controls.Add(this.txtbranch_no);
            this.pnlTop.Controls.Add(this.label3);
            this.pnlTop.Controls.Add(this.txtitem_no);
            this.pnlTop.Controls.Add(this.label2);
            this.pnlTop.Controls.Add(this.txtplan_no);
            this.pnlTop.Controls.Add(this.label1);
            this.pnlTop.DisplayBorder = DisplayBorder.Hide;
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.IsFastTot = false;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.RoundeStyle = RoundStyle.None;
            this.pnlTop.Size = new System.Drawing.Size(747, 125);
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
            this.labelTitle1.Size = new System.Drawing.Size(747, 50);
            this.labelTitle1.TabIndex = 13;
            this.labelTitle1.Text = "商品促销查询";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateendDate
            // 
            this.dateendDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateendDate.Location = new System.Drawing.Point(178, 86);
            this.dateendDate.Name = "dateendDate";
            this.dateendDate.Size = new System.Drawing.Size(124, 21);
            this.dateendDate.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(155, 90);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 12;
            this.label4.Text = "到";
            // 
            // datebeginDate
            // 
            this.datebeginDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.datebeginDate.Location = new System.Drawing.Point(25, 86);
            this.datebeginDate.Name = "datebeginDate";
            this.datebeginDate.Size = new System.Drawing.Size(124, 21);
            this.datebeginDate.TabIndex = 3;
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(335, 82);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(89, 28);
            this.btnSerch.TabIndex = 5;
            this.btnSerch.Text = "查询(Enter)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // btnSelectBranch
            // 
            this.btnSelectBranch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSelectBranch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSelectBranch.Location = new System.Drawing.Point(574, 58);
            this.btnSelectBranch.Name = "btnSelectBranch";
            this.btnSelectBranch.Size = new System.Drawing.Size(40, 23);
            this.btnSelectBranch.TabIndex = 8;
            this.btnSelectBranch.Text = "(F3)";
            this.btnSelectBranch.UseVisualStyleBackColor = true;
            this.btnSelectBranch.Click += new System.EventHandler(this.btnSelectBranch_Click);
            // 
            // txtbranch_no
            // 
            this.txtbranch_no.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtbranch_no.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.txtbranch_no.Location = new System.Drawing.Point(490, 59);
            this.txtbranch_no.Name = "txtbranch_no";
            this.txtbranch_no.Size = new System.Drawing.Size(78, 21);
            this.txtbranch_no.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(431, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "门  店：";
            // 
            // txtitem_no
            // 
            this.txtitem_no.Location = new System.Drawing.Point(286, 59);
            this.txtitem_no.Name = "txtitem_no";
            this.txtitem_no.Size = new System.Drawing.Size(123, 21);
            this.txtitem_no.TabIndex = 1;
            this.txtitem_no.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(245, 63);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "货号:";
            // 
            // txtplan_no
            // 
            this.txtplan_no.Location = new System.Drawing.Point(88, 59);
            this.txtplan_no.Name = "txtplan_no";
            this.txtplan_no.Size = new System.Drawing.Size(123, 21);
            this.txtplan_no.TabIndex = 0;
            this.txtplan_no.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 63);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "方案编号:";
            // 
            // pnlFill
            // 
            this.pnlFill.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.pnlFill.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.pnlFill.BorderType = System.Windows.Forms.DockStyle.None;
            this.pnlFill.Controls.Add(this.dgItem);
            this.pnlFill.DisplayBorder = DisplayBorder.Hide;
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlFill.IsFastTot = false;
            this.pnlFill.Location = new System.Drawing.Point(0, 125);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.RoundeStyle = RoundStyle.None;
            this.pnlFill.Size = new System.Drawing.Size(747, 298);
            this.pnlFill.TabIndex = 23;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pnlFill);
            this.panel1.Controls.Add(this.pnlTop);
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(747, 480);
            this.panel1.TabIndex = 24;
            // 
            // btnKeyPad
            // 
            this.btnKeyPad.ForeColor = System.Drawing.Color.Transparent;
            this.btnKeyPad.Location = new System.Drawing.Point(433, 82);
            this.btnKeyPad.Name = "btnKeyPad";
            this.btnKeyPad.Size = new System.Drawing.Size(89, 28);
            this.btnKeyPad.TabIndex = 14;
            this.btnKeyPad.Text = "键盘(F10)";
            this.btnKeyPad.UseVisualStyleBackColor = true;
            this.btnKeyPad.Click += new System.EventHandler(this.btnKeyPad_Click);
            // 
            // FrmPromotionPlanQuery
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(763, 495);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.KeyPreview = true;
            this.Name = "FrmPromotionPlanQuery";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品促销查询";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPromotionPlanQuery_FormClosing);
            this.Load += new System.EventHandler(this.FrmPromotionPlanQuery_Load);
            this.Shown += new System.EventHandler(this.FrmPromotionPlanQuery_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPromotionPlanQuery_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgItem)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.pnlFill.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private MyDataGridView dgItem;
        private ButtonEx btnCancel;
        private PanelEx panelEx1;
        private PanelEx pnlTop;
        private PanelEx pnlFill;
        private System.Windows.Forms.Label label1;
        private TextBoxEx txtitem_no;
        private System.Windows.Forms.Label label2;
        private TextBoxEx txtplan_no;
        private ButtonEx btnSelectBranch;
        private System.Windows.Forms.TextBox txtbranch_no;
        private System.Windows.Forms.Label label3;
        private ButtonEx btnSerch;
        private System.Windows.Forms.DateTimePicker dateendDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker datebeginDate;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private ButtonEx btnKeyPad;
    }
}
