using Stubs.Devices;

namespace eShop5POS.Device
{
    /// <summary>
    /// 钱箱：接在小票打印机上时经打印机发开箱指令，否则单独占一个端口。
    /// 端口上的设备由 Stubs.Devices.PrinterPort 代替。
    /// </summary>
    public class CashBox
    {
        private byte[] _cmd = new byte[0];
        private PosPrint _printer;
        private PrinterPort _port;

        /// <summary>
        /// 设置开钱箱指令(如 "27,112,0,60,255")和端口；printer 不为空时钱箱接在该打印机上
        /// </summary>
        public bool Open(string drawerCmd, string port, PosPrint printer)
        {
            _cmd = PosPrint.Command(drawerCmd, null);
            _printer = printer;
            _port = printer == null ? PrinterPort.Open("CashBox", port) : null;
            return _cmd.Length > 0 && (_printer != null || _port != null);
        }

        public void OpenCashBox()
        {
            if (_cmd.Length == 0)
            {
                return;
            }
            if (_printer != null)
            {
                _printer.SendCommand(_cmd);
            }
            else if (_port != null)
            {
                _port.Write(_cmd);
            }
        }
    }
}
