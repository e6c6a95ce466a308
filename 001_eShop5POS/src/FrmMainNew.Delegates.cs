/*
 * Declares four delegate types on the form: two take no arguments, one takes a decimal, one takes
 * a string.
 */
using System.Windows.Forms;
using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmMainNew : Form, IFrmMain
    {
        public delegate void UpConStatus();
        public delegate void UpMsg();
        public delegate void dlgDisplayWgt(decimal wgt);
        public delegate void dlgDisplayErr(string msg);
    }

}
