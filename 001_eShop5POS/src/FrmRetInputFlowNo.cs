using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 输入单号(退货原单号、订金单号)：确定时 FlowNo 为输入的单号，IsCancel 为 true
    /// </summary>
    public partial class FrmRetInputFlowNo : FrmBase
    {
        private string _flowNo = string.Empty;
        private bool _isCancel;

        public FrmRetInputFlowNo()
        {
            InitializeComponent();
        }

        public string FlowNo
        {
            get { return _flowNo; }
        }

        /// <summary>
        /// 调用方以 true 表示已确定输入(取消时为 false)
        /// </summary>
        public bool IsCancel
        {
            get { return _isCancel; }
        }

        private void FrmRetInputFlowNo_Shown(object sender, EventArgs e)
        {
            txtFlowNo.Focus();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _flowNo = txtFlowNo.Text.Trim();
            _isCancel = true;
            DialogResult = DialogResult.OK;
        }
    }
}
