/*
 * Lets the user void a tax ticket by entering its document flow number. The void button first
 * requires a server connection and a non-empty trimmed number. It then passes the number to
 * TaxTicketBll.EvmetorDestroyTicket, which returns success as a bool and a failure reason through
 * a ref string. Enter and Esc are mapped to the void and cancel buttons, and F3 moves to the
 * number box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using eShop5POS.BLL;

namespace eShop5POS
{
    /// <summary>
    /// 发票作废
    /// </summary>
    public class lbFrmTaxTicketDestory : FrmBase
    {
        private System.ComponentModel.IContainer components;
        private TextBox txtFlowNo;
        private Label lbFlowNo;
        private ButtonEx btnCancel;
        private ButtonEx btnDestory;
        private Panel panel1;
        private LabelTitle labelTitle1;

        public lbFrmTaxTicketDestory()
        {
            InitializeComponent();
        }

        #region--事件处理

        //发票作废
        private void btnDestory_Click(object sender, EventArgs e)
        {
            try
            {
                // This check runs first, so no void call is attempted while offline.
                if (!RetailGlobal.IsConnectonServer)
                {
                    MessageBox.Show("断网状态,操作不可行", RetailGlobal.AppTitle);
                    return;
                }
                string flowNo = txtFlowNo.Text.Trim();
                if (string.IsNullOrEmpty(flowNo))
                {
                    MessageBox.Show("请填写单据号", RetailGlobal.AppTitle);
                    return;
                }
                string msg = string.Empty;
                TaxTicketBll ttBll = new TaxTicketBll();
                // msg starts empty and is only shown when the call returns false; if it comes back
                // null, an empty reason is printed.
                bool blResult = ttBll.EvmetorDestroyTicket(flowNo, ref msg);
                if (blResult == false)
                {
                    MessageBox.Show(string.Format("操作失败:{0}", msg ?? ""), RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show("操作成功", RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged under the TaxTicket category with its message, while the
                // user sees only a generic failure.
                RetailGlobal.Bll.WriteEvmetorPayLog(ex.Message,"TaxTicket");
                MessageBox.Show("操作失败", RetailGlobal.AppTitle);
            }
        }

        //取消
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }    

        #endregion

        private void lbFrmTaxTicketDestory_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F3:
                    // Selecting the existing text lets a new number be typed straight over it.
                    this.txtFlowNo.Focus();
                    this.txtFlowNo.SelectAll();
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtFlowNo = new TextBox();
            this.lbFlowNo = new Label();
            this.btnCancel = new ButtonEx(this.components);
            this.btnDestory = new ButtonEx(this.components);
            this.panel1 = new Panel();
            this.labelTitle1 = new LabelTitle(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFlowNo
            // 
            this.txtFlowNo.Location = new Point(107, 78);
            this.txtFlowNo.MaxLength = 50;
            this.txtFlowNo.Name = "txtFlowNo";
            this.txtFlowNo.Size = new Size(229, 21);
            this.txtFlowNo.TabIndex = 1;
            // 
            // lbFlowNo
            // 
            this.lbFlowNo.AutoSize = true;
            this.lbFlowNo.Location = new Point(30, 81);
            this.lbFlowNo.Name = "lbFlowNo";
            this.lbFlowNo.Size = new Size(71, 12);
            this.lbFlowNo.TabIndex = 79;
            this.lbFlowNo.Text = "单据号[F3]:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.ForeColor = Color.Transparent;
            this.btnCancel.Location = new Point(248, 127);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(88, 44);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.TabStop = false;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnDestory
            // 
            this.btnDestory.ForeColor = Color.Transparent;
            this.btnDestory.Location = new Point(142, 127);
            this.btnDestory.Name = "btnDestory";
            this.btnDestory.Size = new Size(90, 44);
            this.btnDestory.TabIndex = 2;
            this.btnDestory.TabStop = false;
            this.btnDestory.Text = "作废(Enter)";
            this.btnDestory.UseVisualStyleBackColor = true;
            this.btnDestory.Click += new EventHandler(this.btnDestory_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.txtFlowNo);
            this.panel1.Controls.Add(this.btnDestory);
            this.panel1.Controls.Add(this.lbFlowNo);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Location = new Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(377, 199);
            this.panel1.TabIndex = 80;
            // 
            // labelTitle1
            // 
            this.labelTitle1.BackColor = Color.FromArgb(153, 153, 153);
            this.labelTitle1.BorderStyle = BorderStyle.FixedSingle;
            this.labelTitle1.Dock = DockStyle.Top;
            this.labelTitle1.Font = new Font("宋体", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.labelTitle1.ForeColor = Color.White;
            this.labelTitle1.Location = new Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new Size(377, 50);
            this.labelTitle1.TabIndex = 80;
            this.labelTitle1.Text = "发票作废";
            this.labelTitle1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbFrmTaxTicketDestory
            // 
            this.AcceptButton = this.btnDestory;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(393, 215);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "lbFrmTaxTicketDestory";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "   [发票作废]";
            this.KeyDown += new KeyEventHandler(this.lbFrmTaxTicketDestory_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
