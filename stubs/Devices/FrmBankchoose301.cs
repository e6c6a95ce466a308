// Stands in for the HePay (和包) bank SDK's channel-choice window (dotNetPOS.FrmBankchoose301): the
// cashier types the channel code the SDK would offer; closing it without one leaves bankNo empty.
using System.Windows.Forms;
using Stubs.Devices;

namespace dotNetPOS
{
    public class FrmBankchoose301 : Form
    {
        public string bankNo { get; private set; } = "";

        public new DialogResult ShowDialog()
        {
            bankNo = DevicePrompt.Ask("和包交易方式", "ESHOP5POS_HBCHANNEL") ?? "";
            return bankNo == "" ? DialogResult.Cancel : DialogResult.OK;
        }
    }
}
