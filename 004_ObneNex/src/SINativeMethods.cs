using System;
using System.Windows.Forms;

namespace ObneNex
{
    /// <summary>
    /// 查找并前置本程序的窗口。只在本进程打开的窗体中查找（按标题），所以在 Mono 下同样可用。
    /// </summary>
    public static class SINativeMethods
    {
        public static IntPtr FindWindow(string lpClassName, string lpWindowName)
        {
            foreach (Form f in Application.OpenForms)
            {
                if (f.Text == lpWindowName)
                {
                    return f.Handle;
                }
            }
            return IntPtr.Zero;
        }

        public static bool SetForegroundWindow(IntPtr hWnd)
        {
            Form f = Control.FromHandle(hWnd) as Form;
            if (f == null)
            {
                return false;
            }
            f.Activate();
            return true;
        }
    }
}
