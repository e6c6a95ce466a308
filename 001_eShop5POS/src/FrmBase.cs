using System.Windows.Forms;

namespace eShop5POS
{
    /// <summary>
    /// 各业务窗体的基类
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
        }

        // A dialog shown with ShowDialog and never disposed is finalized later; Mono's Form.Dispose(false)
        // then leaves its owner on the finalizer thread and lays the owner out, which can throw and end the program.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                base.Dispose(disposing);
        }

        // The same for the message boxes shown over this form, which Mono keeps as its owned forms: they are
        // let go when it closes, so their finalizers no longer lay it out after it is gone.
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            foreach (Form owned in OwnedForms)
                owned.Owner = null;
        }
    }
}
