using System;
using System.Drawing;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 付款界面的半透明遮罩：Load 时排队，待本窗体显示后以相同参数打开 FrmPayNew(其 ex 指回本窗体，显示后调用 setOpacity)，
    /// 付款窗体关闭后带回 ScanText 和 DialogResult 并关闭自己(同 FrmNoticeShowEx)
    /// </summary>
    public partial class FrmPayEx : Form
    {
        private readonly Func<FrmPayNew> _createPay;

        public FrmPayEx(FrmMainNew frmMain, bool bOnLoading, string payWay = "")
            : this(() => new FrmPayNew(frmMain, bOnLoading, payWay))
        {
        }

        public FrmPayEx(FrmMainNew frmMain, decimal sale_amt)
            : this(() => new FrmPayNew(frmMain, sale_amt))
        {
        }

        private FrmPayEx(Func<FrmPayNew> createPay)
        {
            InitializeComponent();
            _createPay = createPay;
            this.ShowInTaskbar = false;
            this.BackColor = Color.Black;
            this.Opacity = 0;
        }

        public string ScanText { get; set; }

        public void setOpacity()
        {
            this.Opacity = 0.7;
        }

        private void FrmPayEx_Load(object sender, EventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                DialogResult result;
                using (FrmPayNew frm = _createPay())
                {
                    frm.ex = this;
                    result = frm.ShowDialog();
                    ScanText = frm.ScanText;
                }
                this.DialogResult = result;
                this.Close();
            }));
        }
    }
}
