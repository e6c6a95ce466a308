namespace eShop5POS
{
    partial class FrmPayScoreMulti
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lbRule;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lbScore;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxMemo;
        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label lbMaxAmt;
        private System.Windows.Forms.TextBox tBxNeedPay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lbMoney;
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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbRule = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lbScore = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbMaxAmt = new System.Windows.Forms.Label();
            this.tBxNeedPay = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lbMoney = new System.Windows.Forms.Label();
            this.btnCancel = new ButtonEx(this.components);
            this.btnOk = new ButtonEx(this.components);
            this.cbPay = new System.Windows.Forms.ComboBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbRule
            // 
            this.lbRule.AutoSize = true;
            this.lbRule.ForeColor = System.Drawing.Color.Blue;
            this.lbRule.Location = new System.Drawing.Point(130, 65);
            this.lbRule.Name = "lbRule";
            this.lbRule.Size = new System.Drawing.Size(89, 12);
            this.lbRule.TabIndex = 43;
            this.lbRule.Text = "多等级额度付款";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(42, 65);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(89, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "积分兑换规则：";
            // 
            // lbScore
            // 
            this.lbScore.AutoSize = true;
            this.lbScore.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbScore.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbScore.Location = new System.Drawing.Point(136, 99);
            this.lbScore.Name = "lbScore";
            this.lbScore.Size = new System.Drawing.Size(53, 20);
            this.lbScore.TabIndex = 39;
            this.lbScore.Text = "0.00";
            this.lbScore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(55, 99);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 22);
            this.label3.TabIndex = 38;
            this.label3.Text = "剩余积分：";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbxMemo
            // 
            this.tbxMemo.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tbxMemo.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tbxMemo.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tbxMemo.Location = new System.Drawing.Point(134, 185);
            this.tbxMemo.MaxLength = 20;
            this.tbxMemo.Name = "tbxMemo";
            this.tbxMemo.Size = new System.Drawing.Size(212, 22);
            this.tbxMemo.TabIndex = 32;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(52, 185);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(76, 22);
            this.label1.TabIndex = 37;
            this.label1.Text = "备注：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMaxAmt
            // 
            this.lbMaxAmt.AutoSize = true;
            this.lbMaxAmt.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMaxAmt.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.lbMaxAmt.Location = new System.Drawing.Point(337, 97);
            this.lbMaxAmt.Name = "lbMaxAmt";
            this.lbMaxAmt.Size = new System.Drawing.Size(85, 20);
            this.lbMaxAmt.TabIndex = 36;
            this.lbMaxAmt.Text = "0.00 元";
            this.lbMaxAmt.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbMaxAmt.Visible = false;
            // 
            // tBxNeedPay
            // 
            this.tBxNeedPay.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.tBxNeedPay.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tBxNeedPay.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.tBxNeedPay.Location = new System.Drawing.Point(133, 146);
            this.tBxNeedPay.MaxLength = 20;
            this.tBxNeedPay.Name = "tBxNeedPay";
            this.tBxNeedPay.Size = new System.Drawing.Size(213, 22);
            this.tBxNeedPay.TabIndex = 31;
            this.tBxNeedPay.Visible = false;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.Location = new System.Drawing.Point(53, 145);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 22);
            this.label2.TabIndex = 35;
            this.label2.Text = "付款额度：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lbMoney
            // 
            this.lbMoney.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbMoney.Location = new System.Drawing.Point(255, 97);
            this.lbMoney.Name = "lbMoney";
            this.lbMoney.Size = new System.Drawing.Size(76, 22);
            this.lbMoney.TabIndex = 29;
            this.lbMoney.Text = "应付金额：";
            this.lbMoney.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.lbMoney.Visible = false;
            // 
            // btnCancel
            // 
            this.btnCancel.ForeColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(224, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 44);
            this.btnCancel.TabIndex = 34;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.SystemColors.Control;
            this.btnOk.ForeColor = System.Drawing.Color.Transparent;
            this.btnOk.Location = new System.Drawing.Point(111, 232);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(86, 44);
            this.btnOk.TabIndex = 33;
            this.btnOk.TabStop = false;
            this.btnOk.Text = "确定(Enter)";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // cbPay
            // 
            this.cbPay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPay.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbPay.FormattingEnabled = true;
            this.cbPay.Location = new System.Drawing.Point(134, 145);
            this.cbPay.Name = "cbPay";
            this.cbPay.Size = new System.Drawing.Size(212, 23);
            this.cbPay.TabIndex = 44;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.lbRule);
            this.panel1.Controls.Add(this.tBxNeedPay);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.cbPay);
            this.panel1.Controls.Add(this.lbScore);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.tbxMemo);
            this.panel1.Controls.Add(this.lbMoney);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lbMaxAmt);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(423, 300);
            this.panel1.TabIndex = 45;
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
            this.labelTitle1.Size = new System.Drawing.Size(423, 50);
            this.labelTitle1.TabIndex = 45;
            this.labelTitle1.Text = "<积分>付款";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FrmPayScoreMulti
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.ClientSize = new System.Drawing.Size(439, 317);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.ImeMode = System.Windows.Forms.ImeMode.Close;
            this.KeyPreview = true;
            this.Name = "FrmPayScoreMulti";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "   [FrmBase]";
            this.Activated += new System.EventHandler(this.FrmPayScore_Activated);
            this.Load += new System.EventHandler(this.FrmPayScoreMulti_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmPayScoreMulti_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private ButtonEx btnCancel;
        private ButtonEx btnOk;
        private System.Windows.Forms.ComboBox cbPay;
        private System.Windows.Forms.Panel panel1;
        private LabelTitle labelTitle1;

    }
}
