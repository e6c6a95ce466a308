using eShop5POS.Common;
using eShop5POS.Commen;

namespace eShop5POS
{
    partial class FrmTendRecharge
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSaleMan = new ButtonEx(this.components);
            this.tbSaleMan = new TextBoxEx(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.btnSerch = new ButtonEx(this.components);
            this.txtSearchKey = new TextBoxEx(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.lblApprove = new System.Windows.Forms.Label();
            this.cmbPayWay = new System.Windows.Forms.ComboBox();
            this.txtMemo = new TextBoxEx(this.components);
            this.txtCardName = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCardID = new TextBoxEx(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.txtSale = new TextBoxEx(this.components);
            this.txtSheetNO = new TextBoxEx(this.components);
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkprint = new System.Windows.Forms.CheckBox();
            this.btnCancel = new ButtonEx(this.components);
            this.btnPrint = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.chkContainOverdue = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.chkContainOverdue);
            this.groupBox1.Controls.Add(this.btnSaleMan);
            this.groupBox1.Controls.Add(this.tbSaleMan);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.btnSerch);
            this.groupBox1.Controls.Add(this.txtSearchKey);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.lblApprove);
            this.groupBox1.Controls.Add(this.cmbPayWay);
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.txtCardName);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txtCardID);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 50);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(874, 151);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // btnSaleMan
            // 
            this.btnSaleMan.ForeColor = System.Drawing.Color.Transparent;
            this.btnSaleMan.Location = new System.Drawing.Point(610, 47);
            this.btnSaleMan.Name = "btnSaleMan";
            this.btnSaleMan.Size = new System.Drawing.Size(66, 23);
            this.btnSaleMan.TabIndex = 5;
            this.btnSaleMan.Text = "选择(F8)";
            this.btnSaleMan.UseVisualStyleBackColor = true;
            this.btnSaleMan.Click += new System.EventHandler(this.btnSaleMan_Click);
            // 
            // tbSaleMan
            // 
            this.tbSaleMan.Enabled = false;
            this.tbSaleMan.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbSaleMan.Location = new System.Drawing.Point(459, 46);
            this.tbSaleMan.Name = "tbSaleMan";
            this.tbSaleMan.ReadOnly = true;
            this.tbSaleMan.Size = new System.Drawing.Size(145, 26);
            this.tbSaleMan.TabIndex = 4;
            this.tbSaleMan.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(395, 53);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 49;
            this.label8.Text = "营 业 员：";
            // 
            // btnSerch
            // 
            this.btnSerch.ForeColor = System.Drawing.Color.Transparent;
            this.btnSerch.Location = new System.Drawing.Point(770, 82);
            this.btnSerch.Name = "btnSerch";
            this.btnSerch.Size = new System.Drawing.Size(89, 44);
            this.btnSerch.TabIndex = 8;
            this.btnSerch.Text = "查询(F5)";
            this.btnSerch.UseVisualStyleBackColor = true;
            this.btnSerch.Click += new System.EventHandler(this.btnSerch_Click);
            // 
            // txtSearchKey
            // 
            this.txtSearchKey.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtSearchKey.ForeColor = System.Drawing.Color.Silver;
            this.txtSearchKey.Location = new System.Drawing.Point(103, 110);
            this.txtSearchKey.Name = "txtSearchKey";
            this.txtSearchKey.Size = new System.Drawing.Size(635, 21);
            this.txtSearchKey.TabIndex = 7;
            this.txtSearchKey.Text = "可输入货号、助记码、自编码、商品名、类别编码、品牌编码关键字进行查询";
            this.txtSearchKey.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSearchKey.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtSearchKey_MouseClick);
            this.txtSearchKey.Leave += new System.EventHandler(this.txtSearchKey_Leave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label7.Location = new System.Drawing.Point(20, 114);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 31;
            this.label7.Text = "关键字[F3]：";
            // 
            // lblApprove
            // 
            this.lblApprove.AutoSize = true;
            this.lblApprove.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblApprove.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblApprove.ForeColor = System.Drawing.Color.Red;
            this.lblApprove.Location = new System.Drawing.Point(696, 22);
            this.lblApprove.Name = "lblApprove";
            this.lblApprove.Size = new System.Drawing.Size(163, 41);
            this.lblApprove.TabIndex = 30;
            this.lblApprove.Text = "充值成功";
            this.lblApprove.Visible = false;
            // 
            // cmbPayWay
            // 
            this.cmbPayWay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPayWay.FormattingEnabled = true;
            this.cmbPayWay.Location = new System.Drawing.Point(103, 47);
            this.cmbPayWay.Name = "cmbPayWay";
            this.cmbPayWay.Size = new System.Drawing.Size(217, 20);
            this.cmbPayWay.TabIndex = 3;
            // 
            // txtMemo
            // 
            this.txtMemo.ByteCount = 60;
            this.txtMemo.Location = new System.Drawing.Point(103, 76);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(501, 21);
            this.txtMemo.TabIndex = 6;
            this.txtMemo.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // txtCardName
            // 
            this.txtCardName.Location = new System.Drawing.Point(459, 18);
            this.txtCardName.Name = "txtCardName";
            this.txtCardName.ReadOnly = true;
            this.txtCardName.Size = new System.Drawing.Size(217, 21);
            this.txtCardName.TabIndex = 2;
            this.txtCardName.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 85);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "备    注[F2]：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 51);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "付款方式[F1]：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(395, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 1;
            this.label5.Text = "会员名称：";
            // 
            // txtCardID
            // 
            this.txtCardID.Location = new System.Drawing.Point(103, 18);
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.ReadOnly = true;
            this.txtCardID.Size = new System.Drawing.Size(217, 21);
            this.txtCardID.TabIndex = 1;
            this.txtCardID.TextMargin = new System.Windows.Forms.Padding(0);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "会 员 号：";
            // 
            // txtSale
            // 
            this.txtSale.Location = new System.Drawing.Point(456, 27);
            this.txtSale.Name = "txtSale";
            this.txtSale.ReadOnly = true;
            this.txtSale.Size = new System.Drawing.Size(100, 21);
            this.txtSale.TabIndex = 8;
            this.txtSale.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSale.Visible = false;
            // 
            // txtSheetNO
            // 
            this.txtSheetNO.Location = new System.Drawing.Point(256, 24);
            this.txtSheetNO.Name = "txtSheetNO";
            this.txtSheetNO.ReadOnly = true;
            this.txtSheetNO.Size = new System.Drawing.Size(439, 21);
            this.txtSheetNO.TabIndex = 2;
            this.txtSheetNO.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtSheetNO.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(385, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "营 业 员：";
            this.label2.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(461, 36);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "单    号：";
            this.label6.Visible = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.chkprint);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnPrint);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtSale);
            this.panel1.Controls.Add(this.txtSheetNO);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 453);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(874, 66);
            this.panel1.TabIndex = 3;
            // 
            // chkprint
            // 
            this.chkprint.AutoSize = true;
            this.chkprint.Checked = true;
            this.chkprint.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkprint.Location = new System.Drawing.Point(29, 26);
            this.chkprint.Name = "chkprint";
            this.chkprint.Size = new System.Drawing.Size(120, 16);
            this.chkprint.TabIndex = 9;
            this.chkprint.Text = "自动打印小票[F4]";
            this.chkprint.UseVisualStyleBackColor = true;
            this.chkprint.CheckedChanged += new System.EventHandler(this.chkprint_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(771, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 44);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "退出(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendRecharge_KeyDown);
            // 
            // btnPrint
            // 
            this.btnPrint.Enabled = false;
            this.btnPrint.ForeColor = System.Drawing.Color.Transparent;
            this.btnPrint.Location = new System.Drawing.Point(558, 11);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(88, 44);
            this.btnPrint.TabIndex = 10;
            this.btnPrint.Text = "打印(P)";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            this.btnPrint.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendRecharge_KeyDown);
            // 
            // btnOk
            // 
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(666, 11);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(88, 44);
            this.btnOk.TabIndex = 11;
            this.btnOk.Text = "保存(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendRecharge_KeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.dataGridView1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(874, 453);
            this.panel2.TabIndex = 4;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(0, 207);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(874, 246);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.labelTitle1);
            this.panel3.Controls.Add(this.panel2);
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Location = new System.Drawing.Point(8, 8);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(874, 519);
            this.panel3.TabIndex = 5;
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
            this.labelTitle1.Size = new System.Drawing.Size(874, 50);
            this.labelTitle1.TabIndex = 52;
            this.labelTitle1.Text = "项目储值充值";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkContainOverdue
            // 
            this.chkContainOverdue.AutoSize = true;
            this.chkContainOverdue.Location = new System.Drawing.Point(610, 79);
            this.chkContainOverdue.Name = "chkContainOverdue";
            this.chkContainOverdue.Size = new System.Drawing.Size(96, 16);
            this.chkContainOverdue.TabIndex = 50;
            this.chkContainOverdue.Text = "包含过期[F6]";
            this.chkContainOverdue.UseVisualStyleBackColor = true;
            // 
            // FrmTendRecharge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(891, 534);
            this.Controls.Add(this.panel3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmTendRecharge";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "r";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmTendRecharge_FormClosing);
            this.Load += new System.EventHandler(this.FrmTendRecharge_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmTendRecharge_KeyDown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.Label label4;
        private TextBoxEx txtCardID;
        private TextBoxEx txtMemo;
        private TextBoxEx txtSale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbPayWay;
        private TextBoxEx txtCardName;
        private System.Windows.Forms.Label label5;
        private TextBoxEx txtSheetNO;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblApprove;
        private ButtonEx btnPrint;
        private System.Windows.Forms.CheckBox chkprint;
        private ButtonEx btnSerch;
        private TextBoxEx txtSearchKey;
        private System.Windows.Forms.Label label7;
        private ButtonEx btnSaleMan;
        private TextBoxEx tbSaleMan;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel3;
        private LabelTitle labelTitle1;
        private System.Windows.Forms.CheckBox chkContainOverdue;
    }
}
