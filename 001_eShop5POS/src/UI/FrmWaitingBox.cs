using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace eShop5POS.UI
{
    /// <summary>
    /// 在后台线程执行耗时操作，期间显示等待提示，完成后自动关闭
    /// </summary>
    public partial class FrmWaitingBox : FrmBase
    {
        private readonly EventHandler<EventArgs> _work;
        private readonly BackgroundWorker _worker = new BackgroundWorker();
        private Exception _error;

        public FrmWaitingBox(EventHandler<EventArgs> work, string message) : this(work, true, true)
        {
            lblMsg.Text = message;
        }

        /// <param name="showMessage">为false时不显示提示文字</param>
        /// <param name="showProgress">为false时不显示进度条</param>
        public FrmWaitingBox(EventHandler<EventArgs> work, bool showMessage, bool showProgress)
        {
            InitializeComponent();
            _work = work;
            lblMsg.Visible = showMessage;
            progressBar1.Visible = showProgress;
            _worker.DoWork += delegate { _work(this, EventArgs.Empty); };
            _worker.RunWorkerCompleted += Worker_RunWorkerCompleted;
        }

        private void FrmWaitingBox_Shown(object sender, EventArgs e)
        {
            _worker.RunWorkerAsync();
        }

        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _error = e.Error;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 操作中抛出的异常在这里交回调用方，如同直接调用一样
        /// </summary>
        public new DialogResult ShowDialog(IWin32Window owner)
        {
            DialogResult dr = base.ShowDialog(owner);
            if (_error != null)
            {
                throw new Exception(_error.Message, _error);
            }
            return dr;
        }

        private void FrmWaitingBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 操作完成前不能关闭
            if (_worker.IsBusy)
            {
                e.Cancel = true;
            }
        }
    }
}
