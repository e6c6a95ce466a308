/*
 * A test window whose print button sends a fixed print request to the host window in FrmMain,
 * shows an error message through it if printing fails, and logs the result through Instace. Print
 * does nothing until FrmMain is assigned.
 */
using System;
using System.Windows.Forms;

namespace EVMETOR.ESHOP5.Kezhi
{
    /// <summary>
    /// 主窗体。
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// 主窗体。
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
        }

        private void ucKezhiBtnPrint_Click(object sender, EventArgs e)
        {
            if (this.FrmMain != null)
            {
                // The same request object is passed to printing, read for Message after a failure,
                // and then handed to the log.
                var gen = new KezhiPrinterDTO()
                {
                    FlowNo = "6001600118122000031",//接单打印
                    PringFlag = KezhiPrinterFlag.IsKezhiDelivery
                };

                bool blnRst = this.FrmMain.PrintPayInfo(gen);
                if (!blnRst)
                {
                    this.FrmMain.ShowMessage(string.Format("打印失败，错误信息:{0}",gen.Message));
                }
                // The log is written whether printing succeeded or failed.
                this.Instace.WriteLogByResult(gen, blnRst, "Test.DeliveryHandlerGoods.PrintPayInfo");
            }
        }

        /// <summary>
        /// 获取或设置主窗体。
        /// </summary>
        public IFrmMain FrmMain { get; set; }

        /// <summary>
        /// 初始话当前类的实例化对象。
        /// </summary>
        public IKzMember Instace { get; set; }

        private void ucKezhiBtnExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
