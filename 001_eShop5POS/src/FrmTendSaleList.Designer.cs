namespace eShop5POS
{
    partial class FrmTendSaleList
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new eShop5POS.PanelEx(this.components);
            this.chkprint = new System.Windows.Forms.CheckBox();
            this.btnPrint = new eShop5POS.ButtonEx(this.components);
            this.btnCancel = new eShop5POS.ButtonEx(this.components);
            this.btnOk = new eShop5POS.ButtonEx(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.txtCardName = new eShop5POS.TextBoxEx(this.components);
            this.label5 = new System.Windows.Forms.Label();
            this.txtCardID = new eShop5POS.TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtSearchKey = new eShop5POS.TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.btnSerch = new eShop5POS.ButtonEx(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new eShop5POS.LabelTitle(this.components);
            this.chkContainOverdue = new System.Windows.Forms.CheckBox();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(15)))), ((int)(((byte)(186)))), ((int)(((byte)(255)))));
            this.panelEx1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(165)))), ((int)(((byte)(172)))), ((int)(((byte)(181)))));
            this.panelEx1.BorderType = System.Windows.Forms.DockStyle.None;
            this.panelEx1.Controls.Add(this.chkprint);
            this.panelEx1.Controls.Add(this.btnPrint);
            this.panelEx1.Controls.Add(this.btnCancel);
            this.panelEx1.Controls.Add(this.btnOk);
            this.panelEx1.DisplayBorder = eShop5POS.DisplayBorder.Hide;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.IsFastTot = false;
            this.panelEx1.Location = new System.Drawing.Point(0, 370);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.RoundeStyle = eShop5POS.RoundStyle.None;
            this.panelEx1.Size = new System.Drawing.Size(647, 58);
            this.panelEx1.TabIndex = 2;
            // 
            // chkprint
            // 
            this.chkprint.AutoSize = true;
            this.chkprint.Checked = true;
            this.chkprint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkprint.Location = new System.Drawing.Point(23, 21);
            this.chkprint.Name = "chkprint";
            this.chkprint.Size = new System.Drawing.Size(120, 16);
            this.chkprint.TabIndex = 6;
            this.chkprint.Text = "自动打印小票[F2]";
            this.chkprint.UseVisualStyleBackColor = true;
            this.chkprint.CheckedChanged += new System.EventHandler(this.chkprint_CheckedChanged);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(143, 6);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(88, 44);
            this.btnPrint.TabIndex = 7;
            this.btnPrint.Text = "打印(P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(539, 6);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 44);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(436, 6);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 44);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 119);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(646, 245);
            this.dataGridView1.TabIndex = 5;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // txtCardName
            // 
            this.txtCardName.Location = new System.Drawing.Point(290, 60);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(140, 21);
            this.txtCardName.TabIndex = 2;
            this.txtCardName.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(224, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "会员名称：";
            // 
            // txtCardID
            // 
            this.txtCardID.Location = new System.Drawing.Point(82, 60);
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.ReadOnly = true;
            this.txtCardID.Size = new System.Drawing.Size(140, 21);
            this.txtCardID.TabIndex = 1;
            this.txtCardID.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "会员号：";
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.Color.Silver;
            this.txtSearchKey.Location = new System.Drawing.Point(82, 93);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(442, 21);
            this.txtSearchKey.TabIndex = 3;
            this.txtSearchKey.Text = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(8, 97);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 13;
            this.label2.Text = "关键字[F1]：";
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(538, 60);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(89, 54);
            this.btnSerch.TabIndex = 4;
            this.btnSerch.Text = "查询(F5)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkContainOverdue);
            this.panel1.Controls.Add(this.txtCardID);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnSerch);
            this.panel1.Controls.Add(this.panelEx1);
            this.panel1.Controls.Add(this.txtSearchKey);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.txtCardName);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(647, 428);
            this.panel1.TabIndex = 16;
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
            this.labelTitle1.Size = new System.Drawing.Size(647, 50);
            this.labelTitle1.TabIndex = 16;
            this.labelTitle1.Text = "项目储值消费";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkContainOverdue
            // 
            this.chkContainOverdue.AutoSize = true;
            this.chkContainOverdue.Location = new System.Drawing.Point(435, 64);
            this.chkContainOverdue.Name = "chkContainOverdue";
            this.chkContainOverdue.Size = new System.Drawing.Size(96, 16);
            this.chkContainOverdue.TabIndex = 17;
            this.chkContainOverdue.Text = "包含过期[F3]";
            this.chkContainOverdue.UseVisualStyleBackColor = true;
            // 
            // FrmTendSaleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 442);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTendSaleList";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTendSaleList_FormClosing);
            this.Load += new System.EventHandler(this.FrmTendList_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendSaleList_KeyDown);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private PanelEx panelEx1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private eShop5POS.ButtonEx btnCancel;
        private eShop5POS.ButtonEx btnOk;
        private System.Windows.Forms.BindingSource bindingSource1;
        private ButtonEx btnPrint;
        private TextBoxEx txtCardName;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtCardID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkprint;
        private TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label2;
        private ButtonEx btnSerch;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.CheckBox chkContainOverdue;

    }
}
