using System;
using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 输入备注：确定时 MemoValue 为输入内容，取消时 IsCancel 为 true
    /// </summary>
    public partial class FrmMemo : FrmBase
    {
        private bool _isCancel = true;
        private string _memoValue = string.Empty;

        public FrmMemo(string title) : this(title, string.Empty)
        {
        }

        public FrmMemo(string title, string memo)
        {
            InitializeComponent();
            lbTitle.Text = title;
            txtMemo.Text = memo ?? string.Empty;
        }

        public bool IsCancel
        {
            get { return _isCancel; }
        }

        public string MemoValue
        {
            get { return _memoValue; }
        }

        private void FrmMemo_Shown(object sender, EventArgs e)
        {
            txtMemo.Focus();
            txtMemo.SelectAll();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            _memoValue = txtMemo.Text;
            _isCancel = false;
            DialogResult = DialogResult.OK;
        }
    }
}
