using System;
using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// OS2X 串口秤；秤由 Stubs.Devices.ScalePort 代替。
    /// </summary>
    public class OS2X : BalanceBase
    {
        public override string GetName()
        {
            return "OS2X";
        }

        public override bool Open(string printerPort, int BaudRate, char cParity, byte ByteSize, byte StopBits1)
        {
            return ScalePort.Connect(printerPort);
        }

        public override void Close()
        {
        }

        public override bool GetData(ref decimal decValue, ref String retmsg)
        {
            string error;
            if (!ScalePort.Read(out decValue, out error))
            {
                retmsg = error;
                return false;
            }
            return true;
        }
    }
}
