/*
 * A modal Windows Forms dialog for entering one payment sheet: an operator picked through
 * FrmOperInfo, a payment way picked through FrmPayInfo, an amount and a memo. The payment pick
 * supplies a rate, and the converted amount in txtRmb is kept as amount times rate, rounded to two
 * decimals, whenever either the rate or the amount changes. Saving copies every field as text into
 * SheetInfo and closes with DialogResult.OK, so callers read SheetInfo after ShowDialog returns
 * OK. Function keys F1–F5 and Esc mirror the on-screen buttons.
 */
namespace eShop5POS
{
    using EVMETOR.MODEL;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class FrmJKSheetInfo : Form
    {
        private SmartLabel btnCancel;
        private SmartLabel btnOper;
        private SmartLabel btnPay;
        private SmartLabel btnSave;
        private IContainer components;
        private GroupBox groupBox1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private LabelTitle lblTitle;
        private Panel panel1;
        /// <summary>
        /// Result of the dialog, created fresh in the Load handler, so any model a caller assigns
        /// before the form loads is replaced. It is only filled when Save passes validation.
        /// </summary>
        public JkSheetModel SheetInfo;
        private TextBoxEx textPayName;
        private TextBoxEx textPayType;
        private TextBoxEx txtMemo;
        private TextBoxEx txtOperName;
        private TextBoxEx txtOperNo;
        private TextBoxEx txtPayinAmt;
        private TextBoxEx txtRate;
        private TextBoxEx txtRmb;

        public FrmJKSheetInfo()
        {
            this.InitializeComponent();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Copies the picked item's key and value into the read-only operator fields; a cancelled
        /// pick or a null selection leaves the current values untouched.
        /// </summary>
        private void btnOper_Click(object sender, EventArgs e)
        {
            FrmOperInfo info = new FrmOperInfo();
            info.ShowDialog();
            if ((info.DialogResult == DialogResult.OK) && (info.SelectedItem != null))
            {
                this.txtOperNo.Text = info.SelectedItem.key;
                this.txtOperName.Text = info.SelectedItem.value;
            }
        }

        /// <summary>
        /// Besides filling the payment code and name, takes the picked item's hiddenObj as the rate
        /// and shows it in txtRate.
        /// </summary>
        private void btnPay_Click(object sender, EventArgs e)
        {
            FrmPayInfo info = new FrmPayInfo();
            info.ShowDialog();
            if ((info.DialogResult == DialogResult.OK) && (info.SelectedItem != null))
            {
                this.textPayType.Text = info.SelectedItem.key;
                this.textPayName.Text = info.SelectedItem.value;
                this.txtRate.Text = info.SelectedItem.hiddenObj.ToString();
                // Recomputes the converted amount at once when an amount was typed before the
                // payment way was chosen, e.g. amount 10 with rate 0.333 gives "3.33".
                // Convert.ToDecimal is expected to succeed because the TextChanged handler clears
                // any text that does not parse.
                if (!string.IsNullOrEmpty(this.txtPayinAmt.Text))
                {
                    string text = this.txtPayinAmt.Text;
                    string str2 = (Convert.ToDecimal(text) * info.SelectedItem.hiddenObj).ToString("0.00");
                    this.txtRmb.Text = str2;
                }
            }
        }

        /// <summary>
        /// Checks operator, payment way and amount in that order and reports only the first one
        /// missing; the rate and converted amount are not checked and may be saved empty.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(this.txtOperNo.Text))
            {
                MessageBox.Show("请选择收银员!", RetailGlobal.AppTitle);
            }
            else if (string.IsNullOrEmpty(this.textPayType.Text))
            {
                MessageBox.Show("请选择付款方式!", RetailGlobal.AppTitle);
            }
            else if (string.IsNullOrEmpty(this.txtPayinAmt.Text))
            {
                MessageBox.Show("请填写缴款金额!", RetailGlobal.AppTitle);
            }
            else
            {
                this.SheetInfo.oper_id = this.txtOperNo.Text;
                this.SheetInfo.oper_name = this.txtOperName.Text;
                this.SheetInfo.pay_way = this.textPayType.Text;
                this.SheetInfo.pay_name = this.textPayName.Text;
                this.SheetInfo.par_value = this.txtPayinAmt.Text;
                this.SheetInfo.rate = this.txtRate.Text;
                this.SheetInfo.rmb = this.txtRmb.Text;
                this.SheetInfo.memo = this.txtMemo.Text;
                // Setting DialogResult before Close lets the ShowDialog caller tell a save apart
                // from Esc or the cancel button.
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        /// <summary>
        /// Keeps the amount box either empty or parseable as a decimal, and refreshes txtRmb only
        /// once a rate is present.
        /// </summary>
        private void txtPayinAmt_TextChanged(object sender, EventArgs e)
        {
            decimal amount = 0M;
            if (decimal.TryParse(this.txtPayinAmt.Text, out amount))
            {
                if (!string.IsNullOrEmpty(this.txtRate.Text))
                {
                    string rate = this.txtRate.Text;
                    string str2 = (Convert.ToDecimal(this.txtPayinAmt.Text) * Convert.ToDecimal(rate)).ToString("0.00");
                    this.txtRmb.Text = str2;
                }
            }
            else
            {
                this.txtPayinAmt.Text = "";
            }
        }

        /// <summary>
        /// Fills the controls from an existing model for editing, but leaves SheetInfo alone; the
        /// edited values reach the caller only through a later save into the fresh model made on
        /// Load.
        /// </summary>
        public void EditSheetInfo(JkSheetModel model)
        {
            this.txtOperNo.Text = model.oper_id;
            this.txtOperName.Text = model.oper_name;
            this.textPayType.Text = model.pay_way;
            this.textPayName.Text = model.pay_name;
            this.txtPayinAmt.Text = model.par_value;
            this.txtRate.Text = model.rate;
            this.txtRmb.Text = model.rmb;
            this.txtMemo.Text = model.memo;
        }

        /// <summary>
        /// KeyPreview is enabled, so these shortcuts reach the form even while a text box has
        /// focus. The handlers are called with null arguments, which they do not use.
        /// </summary>
        private void FrmJKSheetInfo_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.F1:
                    this.btnOper_Click(null, null);
                    return;

                case Keys.F2:
                    this.btnPay_Click(null, null);
                    return;

                case Keys.F3:
                    this.txtPayinAmt.Focus();
                    return;

                case Keys.F4:
                    this.txtMemo.Focus();
                    return;

                case Keys.F5:
                    this.btnSave_Click(null, null);
                    return;

                case Keys.Escape:
                    this.btnCancel_Click(null, null);
                    return;
            }
        }

        private void FrmJKSheetInfo_Load(object sender, EventArgs e)
        {
            this.SheetInfo = new JkSheetModel();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the click, TextChanged, Load and KeyDown handlers. Operator,
        /// payment and rate boxes are disabled and read-only, so they change only through the
        /// pickers or EditSheetInfo.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.panel1 = new Panel();
            this.groupBox1 = new GroupBox();
            this.txtMemo = new TextBoxEx(this.components);
            this.label8 = new Label();
            this.txtRmb = new TextBoxEx(this.components);
            this.label7 = new Label();
            this.txtPayinAmt = new TextBoxEx(this.components);
            this.label6 = new Label();
            this.txtRate = new TextBoxEx(this.components);
            this.label5 = new Label();
            this.textPayName = new TextBoxEx(this.components);
            this.label4 = new Label();
            this.btnPay = new SmartLabel();
            this.textPayType = new TextBoxEx(this.components);
            this.label3 = new Label();
            this.txtOperName = new TextBoxEx(this.components);
            this.label2 = new Label();
            this.btnOper = new SmartLabel();
            this.txtOperNo = new TextBoxEx(this.components);
            this.label1 = new Label();
            this.lblTitle = new LabelTitle(this.components);
            this.btnSave = new SmartLabel();
            this.btnCancel = new SmartLabel();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            base.SuspendLayout();
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Location = new System.Drawing.Point(7, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(0x26e, 0x16f);
            this.panel1.TabIndex = 0;
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(0xee, 0xee, 0xee);
            this.groupBox1.Controls.Add(this.txtMemo);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.txtRmb);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txtPayinAmt);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txtRate);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.textPayName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.btnPay);
            this.groupBox1.Controls.Add(this.textPayType);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtOperName);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.btnOper);
            this.groupBox1.Controls.Add(this.txtOperNo);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(6, 0x2e);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x264, 0x130);
            this.groupBox1.TabIndex = 0x25;
            this.groupBox1.TabStop = false;
            this.txtMemo.Location = new System.Drawing.Point(0x62, 0xbc);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(0x1ef, 0x56);
            this.txtMemo.TabIndex = 7;
            this.txtMemo.TextMargin = new System.Windows.Forms.Padding(0);
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(0x1b, 0xbf);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(0x41, 12);
            this.label8.TabIndex = 0x37;
            this.label8.Text = "备注[F4]：";
            this.txtRmb.Enabled = false;
            this.txtRmb.Location = new System.Drawing.Point(0x62, 0x85);
            this.txtRmb.Name = "txtRmb";
            this.txtRmb.ReadOnly = true;
            this.txtRmb.Size = new System.Drawing.Size(0xbc, 0x15);
            this.txtRmb.TabIndex = 6;
            this.txtRmb.TextMargin = new System.Windows.Forms.Padding(0);
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 0x89);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(0x4d, 12);
            this.label7.TabIndex = 0x35;
            this.label7.Text = "人民币金额：";
            this.txtPayinAmt.Location = new System.Drawing.Point(0x195, 0x5d);
            this.txtPayinAmt.Name = "txtPayinAmt";
            this.txtPayinAmt.Size = new System.Drawing.Size(0xbc, 0x15);
            this.txtPayinAmt.TabIndex = 5;
            this.txtPayinAmt.TextMargin = new System.Windows.Forms.Padding(0);
            this.txtPayinAmt.TextChanged += new EventHandler(this.txtPayinAmt_TextChanged);
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(310, 0x61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(0x59, 12);
            this.label6.TabIndex = 0x33;
            this.label6.Text = "缴款金额[F3]：";
            this.txtRate.Enabled = false;
            this.txtRate.Location = new System.Drawing.Point(0x62, 0x5d);
            this.txtRate.Name = "txtRate";
            this.txtRate.ReadOnly = true;
            this.txtRate.Size = new System.Drawing.Size(0xbc, 0x15);
            this.txtRate.TabIndex = 4;
            this.txtRate.TextMargin = new System.Windows.Forms.Padding(0);
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(0x33, 0x61);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(0x29, 12);
            this.label5.TabIndex = 0x31;
            this.label5.Text = "税率：";
            this.textPayName.Enabled = false;
            this.textPayName.Location = new System.Drawing.Point(0x195, 0x35);
            this.textPayName.Name = "textPayName";
            this.textPayName.ReadOnly = true;
            this.textPayName.Size = new System.Drawing.Size(0xbc, 0x15);
            this.textPayName.TabIndex = 3;
            this.textPayName.TextMargin = new System.Windows.Forms.Padding(0);
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0x14e, 0x39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(0x41, 12);
            this.label4.TabIndex = 0x2f;
            this.label4.Text = "付款名称：";
            this.btnPay.BackColor = System.Drawing.Color.Transparent;
            this.btnPay.BaseColor = System.Drawing.Color.LightGray;
            this.btnPay.BorderColor = System.Drawing.Color.LightGray;
            this.btnPay.BottomRightFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnPay.CornerFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnPay.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnPay.Hover = false;
            this.btnPay.HoverColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPay.ImageWidth = 30;
            this.btnPay.Location = new System.Drawing.Point(0xdd, 0x35);
            this.btnPay.Name = "btnPay";
            this.btnPay.NextLineFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnPay.NextLineTxt = "";
            this.btnPay.SelectedColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnPay.Size = new System.Drawing.Size(80, 0x15);
            this.btnPay.TabIndex = 0x2e;
            this.btnPay.Text = "选择[F2]";
            this.btnPay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnPay.Click += new EventHandler(this.btnPay_Click);
            this.textPayType.Enabled = false;
            this.textPayType.Location = new System.Drawing.Point(0x62, 0x35);
            this.textPayType.Name = "textPayType";
            this.textPayType.ReadOnly = true;
            this.textPayType.Size = new System.Drawing.Size(0x75, 0x15);
            this.textPayType.TabIndex = 2;
            this.textPayType.TextMargin = new System.Windows.Forms.Padding(0);
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(0x1b, 0x39);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x41, 12);
            this.label3.TabIndex = 0x2c;
            this.label3.Text = "付款方式：";
            this.txtOperName.Enabled = false;
            this.txtOperName.Location = new System.Drawing.Point(0x195, 0x11);
            this.txtOperName.Name = "txtOperName";
            this.txtOperName.ReadOnly = true;
            this.txtOperName.Size = new System.Drawing.Size(0xbc, 0x15);
            this.txtOperName.TabIndex = 1;
            this.txtOperName.TextMargin = new System.Windows.Forms.Padding(0);
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(0x142, 0x15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(0x4d, 12);
            this.label2.TabIndex = 0x2a;
            this.label2.Text = "收银员名称：";
            this.btnOper.BackColor = System.Drawing.Color.Transparent;
            this.btnOper.BaseColor = System.Drawing.Color.LightGray;
            this.btnOper.BorderColor = System.Drawing.Color.LightGray;
            this.btnOper.BottomRightFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnOper.CornerFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnOper.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnOper.Hover = false;
            this.btnOper.HoverColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnOper.ImageWidth = 30;
            this.btnOper.Location = new System.Drawing.Point(0xdd, 0x11);
            this.btnOper.Name = "btnOper";
            this.btnOper.NextLineFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnOper.NextLineTxt = "";
            this.btnOper.SelectedColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnOper.Size = new System.Drawing.Size(80, 0x15);
            this.btnOper.TabIndex = 0x29;
            this.btnOper.Text = "选择[F1]";
            this.btnOper.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOper.Click += new EventHandler(this.btnOper_Click);
            this.txtOperNo.Enabled = false;
            this.txtOperNo.Location = new System.Drawing.Point(0x62, 0x11);
            this.txtOperNo.Name = "txtOperNo";
            this.txtOperNo.ReadOnly = true;
            this.txtOperNo.Size = new System.Drawing.Size(0x75, 0x15);
            this.txtOperNo.TabIndex = 0;
            this.txtOperNo.TextMargin = new System.Windows.Forms.Padding(0);
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 0x15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x4d, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "收银员编号：";
            this.lblTitle.BackColor = System.Drawing.Color.FromArgb(0x99, 0x99, 0x99);
            this.lblTitle.BorderStyle = BorderStyle.FixedSingle;
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Font = new System.Drawing.Font("宋体", 12f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0x86);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(0x26e, 0x2b);
            this.lblTitle.TabIndex = 0x24;
            this.lblTitle.Text = "缴款单";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.BackColor = System.Drawing.Color.Transparent;
            this.btnSave.BaseColor = System.Drawing.Color.LightGray;
            this.btnSave.BorderColor = System.Drawing.Color.LightGray;
            this.btnSave.BottomRightFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnSave.CornerFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnSave.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnSave.Hover = false;
            this.btnSave.HoverColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnSave.ImageWidth = 30;
            this.btnSave.Location = new System.Drawing.Point(0x17e, 380);
            this.btnSave.Name = "btnSave";
            this.btnSave.NextLineFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnSave.NextLineTxt = "";
            this.btnSave.SelectedColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnSave.Size = new System.Drawing.Size(0x68, 30);
            this.btnSave.TabIndex = 0x2c;
            this.btnSave.Text = "保存[F5]";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BaseColor = System.Drawing.Color.LightGray;
            this.btnCancel.BorderColor = System.Drawing.Color.LightGray;
            this.btnCancel.BottomRightFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnCancel.CornerFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnCancel.DisableBackgroundColor = System.Drawing.Color.Transparent;
            this.btnCancel.Hover = false;
            this.btnCancel.HoverColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnCancel.ImageWidth = 30;
            this.btnCancel.Location = new System.Drawing.Point(0x209, 380);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.NextLineFont = new System.Drawing.Font("宋体", 13f, System.Drawing.FontStyle.Bold);
            this.btnCancel.NextLineTxt = "";
            this.btnCancel.SelectedColor = System.Drawing.Color.FromArgb(0xfe, 0xf5, 230);
            this.btnCancel.Size = new System.Drawing.Size(0x68, 30);
            this.btnCancel.TabIndex = 0x2b;
            this.btnCancel.Text = "退出[Esc]";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0xe0, 0xe3, 0xe8);
            base.ClientSize = new System.Drawing.Size(0x27e, 0x1a3);
            base.Controls.Add(this.btnSave);
            base.Controls.Add(this.btnCancel);
            base.Controls.Add(this.panel1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.KeyPreview = true;
            base.Name = "FrmJKSheetInfo";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "FrmJKSheetInfo";
            base.Load += new EventHandler(this.FrmJKSheetInfo_Load);
            base.KeyDown += new KeyEventHandler(this.FrmJKSheetInfo_KeyDown);
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
