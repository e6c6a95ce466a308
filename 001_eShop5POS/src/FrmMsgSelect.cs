/*
 * Shows a small chooser with four actions, each triggered by its button or by F1–F4, while Escape
 * closes it. The notice and price-update actions open their own modal dialogs, and the two order
 * actions call back into the owner form given to the constructor. That owner form is asked for
 * orders from today's midnight up to now. Every action closes this chooser afterwards.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    public class FrmMsgSelect : Form
    {
        /// <summary>
        /// Each owner-taking constructor sets only one of these two fields. With the parameterless
        /// constructor both stay null, so F2 and F4 just close the form.
        /// </summary>
        FrmMain frm = null;
        FrmMainNew frmNew = null;
        private IContainer components = null;
        private ButtonForPos btnNotice;
        private ButtonForPos btnWeixin;
        private Label lblTip;
        private ButtonForPos btnChangePrice;
        private ButtonForPos btnCHOrder;
        string _startParth = Application.StartupPath;


        public FrmMsgSelect()
        {
            // This call must come first because it creates the buttons. Setting BaseColor before
            // it would dereference null.
            InitializeComponent();

            // When PosColorChoose is "0", TradeVersions decides the color. An explicit "2" or "6"
            // wins regardless of version. Any other combination keeps the designer's green.
            if ((RetailGlobal.TradeVersions=="2" && RetailGlobal.PosColorChoose == "0")|| RetailGlobal.PosColorChoose == "2")//标准
            {
                  btnNotice.BaseColor = Color.FromArgb(255, 0, 100);
                  btnWeixin.BaseColor = Color.FromArgb(255, 0, 100);
                  btnChangePrice.BaseColor = Color.FromArgb(255, 0, 100);
                  btnCHOrder.BaseColor = Color.FromArgb(255, 0, 100);
            }
            else if ((RetailGlobal.TradeVersions == "6" && RetailGlobal.PosColorChoose == "0") || RetailGlobal.PosColorChoose == "6")//简易
            {
                btnNotice.BaseColor = Color.FromArgb(10, 100, 200);
                btnWeixin.BaseColor = Color.FromArgb(10, 100, 200);
                btnChangePrice.BaseColor = Color.FromArgb(10, 100, 200);
                btnCHOrder.BaseColor = Color.FromArgb(10, 100, 200);
            }

        }
        public FrmMsgSelect(FrmMain  f)
        {
            InitializeComponent();
            frm = f;
        }
        public FrmMsgSelect(FrmMainNew f)
        {
            InitializeComponent();
            frmNew = f;
        }


        /// <summary>
        /// The button handlers ignore their arguments, so the KeyEventArgs can be passed straight
        /// through as EventArgs.
        /// </summary>
        private void FrmMsgSelect_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close();
                    break;
                case Keys.F1://公告
                    btnNotice_Click(sender, e);
                    break;
                case Keys.F2://当日微订单
                    btnWeixin_Click(sender, e);
                    break;
                case Keys.F3://更新促销或价格
                    btnChangePrice_Click(sender, e);
                    break;
                case Keys.F4://外卖单
                    btnCHOrder_Click(sender, e);
                    break;
            }

        }

        private void btnNotice_Click(object sender, EventArgs e)
        {
            FrmSysMsg frm = new FrmSysMsg();
            frm.ShowDialog();
            // Close runs only after the modal dialog returns, so the chooser stays open behind it
            // until then.
            this.Close();
        }

        private void btnWeixin_Click(object sender, EventArgs e)
        {
            if (frm != null)
            {
                // Formatting the date without its time and parsing it back gives midnight today,
                // under the current culture. For example, at 14:30 the range is today 00:00 to
                // 14:30.
                frm.FunKeyWRD(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            }
            if (frmNew != null)
            {
                frmNew.FunKeyWRD(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            }
            this.Close();
        }

        private void btnChangePrice_Click(object sender, EventArgs e)
        {
            FrmUpdatePrice frm = new FrmUpdatePrice(true, false);
            frm.ShowDialog();
            this.Close();
        }

        private void btnCHOrder_Click(object sender, EventArgs e)
        {
            if (frm != null)
            {
                frm.FunKeyCH(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            }
            if (frmNew != null)
            {
                frmNew.FunKeyCH(Convert.ToDateTime(DateTime.Now.ToString("yyyy-MM-dd")), DateTime.Now);
            }
            this.Close();
        }

        /// <summary>
        /// Frees the designer component container before the base form releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The green BaseColor set here is the default. The parameterless constructor overwrites it
        /// afterwards.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMsgSelect));
            this.lblTip = new Label();
            this.btnChangePrice = new ButtonForPos();
            this.btnWeixin = new ButtonForPos();
            this.btnNotice = new ButtonForPos();
            this.btnCHOrder = new ButtonForPos();
            ((ISupportInitialize)(this.btnChangePrice)).BeginInit();
            ((ISupportInitialize)(this.btnWeixin)).BeginInit();
            ((ISupportInitialize)(this.btnNotice)).BeginInit();
            ((ISupportInitialize)(this.btnCHOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(102, 95);
            this.lblTip.Name = "lblTip";
            this.lblTip.Size = new Size(0, 12);
            this.lblTip.TabIndex = 2;
            // 
            // btnChangePrice
            // 
            this.btnChangePrice.BackColor = Color.Transparent;
            this.btnChangePrice.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnChangePrice.Font = new Font("宋体", 15F, FontStyle.Bold);
            this.btnChangePrice.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnChangePrice.IsCls = false;
            this.btnChangePrice.IsGrass = false;
            this.btnChangePrice.IsItem = false;
            this.btnChangePrice.Location = new Point(186, 91);
            this.btnChangePrice.MyForeColor = Color.Empty;
            this.btnChangePrice.MyText = "更新促销或价格(F3)";
            this.btnChangePrice.Name = "btnChangePrice";
            this.btnChangePrice.SelfForeColor = Color.White;
            this.btnChangePrice.Size = new Size(197, 46);
            this.btnChangePrice.TabIndex = 3;
            this.btnChangePrice.TabStop = false;
            this.btnChangePrice.Click += new EventHandler(this.btnChangePrice_Click);
            // 
            // btnWeixin
            // 
            this.btnWeixin.BackColor = Color.Transparent;
            this.btnWeixin.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnWeixin.Font = new Font("宋体", 15F, FontStyle.Bold);
            this.btnWeixin.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnWeixin.IsCls = false;
            this.btnWeixin.IsGrass = false;
            this.btnWeixin.IsItem = false;
            this.btnWeixin.Location = new Point(186, 22);
            this.btnWeixin.MyForeColor = Color.Empty;
            this.btnWeixin.MyText = "微订单(F2)";
            this.btnWeixin.Name = "btnWeixin";
            this.btnWeixin.SelfForeColor = Color.White;
            this.btnWeixin.Size = new Size(197, 46);
            this.btnWeixin.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnWeixin.TabIndex = 1;
            this.btnWeixin.TabStop = false;
            this.btnWeixin.Click += new EventHandler(this.btnWeixin_Click);
            // 
            // btnNotice
            // 
            this.btnNotice.BackColor = Color.Transparent;
            this.btnNotice.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnNotice.Font = new Font("宋体", 15F, FontStyle.Bold);
            this.btnNotice.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnNotice.IsCls = false;
            this.btnNotice.IsGrass = false;
            this.btnNotice.IsItem = false;
            this.btnNotice.Location = new Point(12, 22);
            this.btnNotice.MyForeColor = Color.Empty;
            this.btnNotice.MyText = "公告(F1)";
            this.btnNotice.Name = "btnNotice";
            this.btnNotice.SelfForeColor = Color.White;
            this.btnNotice.Size = new Size(133, 46);
            this.btnNotice.TabIndex = 0;
            this.btnNotice.TabStop = false;
            this.btnNotice.Click += new EventHandler(this.btnNotice_Click);
            // 
            // btnCHOrder
            // 
            this.btnCHOrder.BackColor = Color.Transparent;
            this.btnCHOrder.BaseColor = Color.FromArgb(31, 135, 0);
            this.btnCHOrder.Font = new Font("宋体", 15F, FontStyle.Bold);
            this.btnCHOrder.ForeColor = Color.FromArgb(32, 32, 32);
            this.btnCHOrder.IsCls = false;
            this.btnCHOrder.IsGrass = false;
            this.btnCHOrder.IsItem = false;
            this.btnCHOrder.Location = new Point(12, 91);
            this.btnCHOrder.MyForeColor = Color.Empty;
            this.btnCHOrder.MyText = "外卖单(F4)";
            this.btnCHOrder.Name = "btnCHOrder";
            this.btnCHOrder.SelfForeColor = Color.White;
            this.btnCHOrder.Size = new Size(133, 46);
            this.btnCHOrder.SizeMode = PictureBoxSizeMode.CenterImage;
            this.btnCHOrder.TabIndex = 4;
            this.btnCHOrder.TabStop = false;
            this.btnCHOrder.Click += new EventHandler(this.btnCHOrder_Click);
            // 
            // FrmMsgSelect
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(238, 238, 238);
            this.ClientSize = new Size(404, 162);
            this.Controls.Add(this.btnCHOrder);
            this.Controls.Add(this.btnChangePrice);
            this.Controls.Add(this.lblTip);
            this.Controls.Add(this.btnWeixin);
            this.Controls.Add(this.btnNotice);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new Size(420, 200);
            this.MinimizeBox = false;
            this.Name = "FrmMsgSelect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "思迅eShop5门店销售系统";
            this.KeyDown += new KeyEventHandler(this.FrmMsgSelect_KeyDown);
            ((ISupportInitialize)(this.btnChangePrice)).EndInit();
            ((ISupportInitialize)(this.btnWeixin)).EndInit();
            ((ISupportInitialize)(this.btnNotice)).EndInit();
            ((ISupportInitialize)(this.btnCHOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
