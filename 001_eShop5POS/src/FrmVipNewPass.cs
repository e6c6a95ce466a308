/*
 * Lets a cashier set a new password for a member or stored-value card. The constructor builds the
 * controls and then stores the card number, member name, member id and old password. Load copies
 * these into the labels and the disabled card-number box. btnOK_Click can be reached from the
 * button, from F8, or from Enter in the confirm box. It checks the cashier's GModVipPass grant and
 * requires a non-empty new password that matches the confirmation. It then asks
 * RetailGlobal.ServerBll.SavCardNewUpdatePass to change the password. For IC-type cards it also
 * writes the password to the card through CardReadWirter. KeyPreview is on, so the form's KeyDown
 * sees the keys before the focused box does.
 */
namespace eShop5POS
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmVipNewPass : FrmBase
    {
        private FrmMask _frmMask;
        private string _oldPass;
        private string _savCardId;
        private string _vipId;
        private string _vipName;
        private IContainer components;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private LabelTitle labelTitle1;
        private Label lbId;
        private Label lbName;
        private Panel panel1;
        private Panel plFooter;
        private SmartNumKeyBoard_64x64 smartNumKeyBoard_64x641;
        private TextBoxEx tbxCardNo;
        private TextBoxEx tbxNew222;
        private TextBoxEx tbxNewPass;

        /// <summary>
        /// The fields are set to "" first and filled from the arguments after InitializeComponent;
        /// they reach the screen only when Load runs.
        /// </summary>
        public FrmVipNewPass(string cardNo, string vipName, string vipId, string oldPass)
        {
            this._savCardId = "";
            this._vipName = "";
            this._vipId = "";
            this._oldPass = "";
            this.InitializeComponent();
            this._savCardId = cardNo;
            this._vipName = vipName;
            this._vipId = vipId;
            this._oldPass = oldPass;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it. Esc also lands here because
            // btnCancel is the form's CancelButton.
            base.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// The checks run in order, and the first failure shows its message and stops. The grant
        /// check reports its reason through info, which is shown as is.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string cashierNo = RetailGlobal.CashierNo;
            string info = string.Empty;
            if (!Gfunc.PosCheckGrant(ref cashierNo, PosGrant.GModVipPass, ref info))
            {
                MessageBox.Show(info, RetailGlobal.AppTitle);
            }
            else if (this.tbxNewPass.Text.Trim() == "")
            {
                MessageBox.Show(Language.GetString("#0444"), RetailGlobal.AppTitle);
                this.tbxNewPass.Focus();
            }
            else if (this.tbxNewPass.Text.Trim() != this.tbxNew222.Text.Trim())
            {
                MessageBox.Show(Language.GetString("#0443"), RetailGlobal.AppTitle);
                this.tbxNew222.Focus();
            }
            else
            {
                string vipOrSavCardNO = this.tbxCardNo.Text.Trim();
                string str4 = this._oldPass.Trim();
                try
                {
                    string message = "";
                    // Sends the text box card number together with the SavCardId property. On
                    // failure, message holds the server's text, which is appended to the #0445
                    // string.
                    if (RetailGlobal.ServerBll.SavCardNewUpdatePass(vipOrSavCardNO, this.SavCardId, this.tbxNewPass.Text, ref message))
                    {
                        // The inner try keeps a card-write error from hiding success. The server
                        // update has already gone through, so #0446 is still shown after the error
                        // box.
                        try
                        {
                            if (RetailGlobal.VipSavCardType == "IC卡")
                            {
                                RetailGlobal.CardReadWirter.SetCardPass(vipOrSavCardNO, this.tbxNewPass.Text.Trim());
                            }
                        }
                        catch (Exception exception)
                        {
                            MessageBox.Show(exception.Message, RetailGlobal.AppTitle);
                        }
                        MessageBox.Show(Language.GetString("#0446"), RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(Language.GetString("#0445") + message, RetailGlobal.AppTitle);
                    }
                }
                catch (Exception exception2)
                {
                    MessageBox.Show(Language.GetString("#0445") + "\r\n\r\n" + exception2.Message, RetailGlobal.AppTitle);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmVipNewPass_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this._frmMask != null)
            {
                this._frmMask.Close();
            }
        }

        private void FrmVipNewPass_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter does nothing while the card box has focus. From the new password it moves
                // to the confirm box. From the confirm box it submits.
                case Keys.Return:
                    if (!this.tbxCardNo.Focused)
                    {
                        if (this.tbxNew222.Focused)
                        {
                            this.btnOK_Click(null, null);
                            // The card box is already disabled by the designer, so this keeps it
                            // locked after a submit through Enter.
                            this.tbxCardNo.Enabled = false;
                        }
                        else if (this.tbxNewPass.Focused)
                        {
                            this.tbxNew222.Focus();
                        }
                    }
                    break;

                case Keys.F8:
                    this.btnOK_Click(null, null);
                    break;

                case Keys.F1:
                    this.tbxCardNo.SelectAll();
                    this.tbxCardNo.Focus();
                    break;

                case Keys.F2:
                    this.tbxNewPass.SelectAll();
                    this.tbxNewPass.Focus();
                    break;

                case Keys.F3:
                    this.tbxNew222.SelectAll();
                    this.tbxNew222.Focus();
                    break;
            }
        }

        /// <summary>
        /// Runs after the constructor has stored the values, so the labels get the caller's data
        /// and not the initial empty strings.
        /// </summary>
        private void FrmVipNewPass_Load(object sender, EventArgs e)
        {
            this.lbName.Text = this._vipName;
            this.lbId.Text = this._vipId;
            this.tbxCardNo.Text = this._savCardId;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plFooter = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.lbId = new System.Windows.Forms.Label();
            this.lbName = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.smartNumKeyBoard_64x641 = new SmartNumKeyBoard_64x64();
            this.tbxNew222 = new TextBoxEx(this.components);
            this.tbxNewPass = new TextBoxEx(this.components);
            this.tbxCardNo = new TextBoxEx(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelTitle1 = new LabelTitle(this.components);
            this.btnOK = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.plFooter.SuspendLayout();
            base.SuspendLayout();
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(0x14c, 0xb7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "取消(Esc)";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.plFooter);
            this.panel1.Controls.Add(this.lbId);
            this.panel1.Controls.Add(this.lbName);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.smartNumKeyBoard_64x641);
            this.panel1.Controls.Add(this.tbxNew222);
            this.panel1.Controls.Add(this.tbxNewPass);
            this.panel1.Controls.Add(this.tbxCardNo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.labelTitle1);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x24b, 0x1b4);
            this.panel1.TabIndex = 0;
            this.plFooter.Controls.Add(this.label6);
            this.plFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plFooter.Location = new System.Drawing.Point(0, 0x16c);
            this.plFooter.Name = "plFooter";
            this.plFooter.Size = new System.Drawing.Size(0x24b, 0x48);
            this.plFooter.TabIndex = 12;
            this.plFooter.Paint += new System.Windows.Forms.PaintEventHandler(this.plFooter_Paint);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(0x1a, 0x1f);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x107, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "F8：确认储值卡付款；ESC：取消修改会员卡密码";
            this.lbId.AutoSize = true;
            this.lbId.Location = new System.Drawing.Point(0x57, 0x147);
            this.lbId.Name = "lbId";
            this.lbId.Size = new System.Drawing.Size(0, 12);
            this.lbId.TabIndex = 11;
            this.lbName.AutoSize = true;
            this.lbName.Location = new System.Drawing.Point(0x4a, 0x135);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(0, 12);
            this.lbName.TabIndex = 10;
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x1c, 0x147);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x35, 12);
            this.label5.TabIndex = 9;
            this.label5.Text = "证件号：";
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0x1b, 0x135);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x29, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "姓名：";
            this.smartNumKeyBoard_64x641.Location = new System.Drawing.Point(290, 0x3e);
            this.smartNumKeyBoard_64x641.Name = "smartNumKeyBoard_64x641";
            this.smartNumKeyBoard_64x641.Size = new System.Drawing.Size(280, 0x11c);
            this.smartNumKeyBoard_64x641.TabIndex = 7;
            this.smartNumKeyBoard_64x641.Click += new System.EventHandler(this.smartNumKeyBoard_64x641_Click);
            this.tbxNew222.Font = new System.Drawing.Font("宋体", 14.25f);
            this.tbxNew222.Location = new System.Drawing.Point(30, 0xf3);
            this.tbxNew222.Name = "tbxNew222";
            this.tbxNew222.PasswordChar = '*';
            this.tbxNew222.Size = new System.Drawing.Size(240, 0x1d);
            this.tbxNew222.TabIndex = 6;
            this.tbxNew222.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxNewPass.Font = new System.Drawing.Font("宋体", 14.25f);
            this.tbxNewPass.Location = new System.Drawing.Point(30, 0xa3);
            this.tbxNewPass.Name = "tbxNewPass";
            this.tbxNewPass.PasswordChar = '*';
            this.tbxNewPass.Size = new System.Drawing.Size(240, 0x1d);
            this.tbxNewPass.TabIndex = 5;
            this.tbxNewPass.TextMargin = new System.Windows.Forms.Padding(0);
            this.tbxCardNo.Enabled = false;
            this.tbxCardNo.Font = new System.Drawing.Font("宋体", 14.25f);
            this.tbxCardNo.Location = new System.Drawing.Point(0x1d, 0x57);
            this.tbxCardNo.Name = "tbxCardNo";
            this.tbxCardNo.Size = new System.Drawing.Size(240, 0x1d);
            this.tbxCardNo.TabIndex = 4;
            this.tbxCardNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x1b, 0xe1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x59, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "确认密码[F3]：";
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x1b, 0x91);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x4d, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "新密码[F2]：";
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0x1b, 0x48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x41, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "卡号[F1]：";
            this.labelTitle1.BackColor = System.Drawing.Color.FromArgb(0x99, 0x99, 0x99);
            this.labelTitle1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTitle1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTitle1.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.labelTitle1.ForeColor = System.Drawing.Color.White;
            this.labelTitle1.Location = new System.Drawing.Point(0, 0);
            this.labelTitle1.Name = "labelTitle1";
            this.labelTitle1.Size = new System.Drawing.Size(0x24b, 50);
            this.labelTitle1.TabIndex = 0;
            this.labelTitle1.Text = "修改会员卡密码";
            this.labelTitle1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOK.Location = new System.Drawing.Point(0x191, 220);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(80, 0x17);
            this.btnOK.TabIndex = 14;
            this.btnOK.Text = "确定(F8)";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.btnCancel;
            base.ClientSize = new System.Drawing.Size(600, 450);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            base.KeyPreview = true;
            this.Name = "FrmVipNewPass";
            base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FrmVipNewPass";
            base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmVipNewPass_FormClosing);
            base.Load += new System.EventHandler(this.FrmVipNewPass_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FrmVipNewPass_KeyDown);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plFooter.ResumeLayout(false);
            this.plFooter.PerformLayout();
            base.ResumeLayout(false);
        }

        private void plFooter_Paint(object sender, PaintEventArgs e)
        {
            // Draws only a one-pixel gray top edge. The left and bottom widths are 0 and the right
            // edge is transparent, so the line works as a separator above the footer.
            System.Windows.Forms.ControlPaint.DrawBorder(e.Graphics, this.plFooter.ClientRectangle, Color.Transparent, 0, System.Windows.Forms.ButtonBorderStyle.Solid, Color.FromArgb(0x99, 0x99, 0x99), 1, System.Windows.Forms.ButtonBorderStyle.Solid, Color.Transparent, 1, System.Windows.Forms.ButtonBorderStyle.Solid, Color.Transparent, 0, System.Windows.Forms.ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Clicking the on-screen keypad moves focus back to the card-number box.
        /// </summary>
        private void smartNumKeyBoard_64x641_Click(object sender, EventArgs e)
        {
            this.tbxCardNo.Focus();
        }

        /// <summary>
        /// Starts as the card number passed to the constructor, and btnOK_Click sends it to the
        /// server. Setting it before OK changes which card id is used.
        /// </summary>
        public string SavCardId
        {
            get
            {
                return this._savCardId;
            }
            set
            {
                this._savCardId = value;
            }
        }
    }
}
