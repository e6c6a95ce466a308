using System;
using System.Windows.Forms;
using eShop5POS.Commen;

namespace eShop5POS
{
    /// <summary>
    /// 人脸识别：启动人脸设备的会员识别，设备把人脸码键入本窗体的输入框并回车
    /// </summary>
    public partial class FrmJsfFace : FrmBase
    {
        /// <summary>
        /// 识别到的人脸码
        /// </summary>
        public string InputText { get; private set; } = "";

        public FrmJsfFace()
        {
            InitializeComponent();
        }

        private void FrmJsfFace_Load(object sender, EventArgs e)
        {
            this.txtInput.Focus();
            JalviNoJSFHelper.JSFVipIdentify();
        }

        private void FrmJsfFace_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                btnOk_Click(null, null);
            else if (e.KeyCode == Keys.Escape)
                btnCancel_Click(null, null);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.txtInput.Text.Trim() == "")
            {
                this.txtInput.Focus();
                return;
            }
            this.InputText = this.txtInput.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            JalviNoJSFHelper.JSFFaceDisable();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
