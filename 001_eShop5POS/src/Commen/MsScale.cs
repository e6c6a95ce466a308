using System.Globalization;
using Stubs.Devices;

namespace eShop5POS.Commen
{
    /// <summary>
    /// MS1300/MS1500 秤的SDK(由 Stubs.Devices.PcScale 代替)。返回 0 为成功。
    /// </summary>
    public static class MsScale
    {
        private static bool _isOpen;

        /// <summary>
        /// type：1 MS1500，2 MS1300；port 为从 0 起的串口号
        /// </summary>
        public static int OpenDeviceEx(int type, int port, int baudRate)
        {
            _isOpen = (type == 1 || type == 2) && port >= 0;
            return _isOpen ? 0 : -1;
        }

        /// <summary>
        /// weight 为净重(kg)；status 0 稳定，1 过载
        /// </summary>
        public static int ReadWeight(ref double weight, ref int status)
        {
            byte[] frame = new byte[32];
            decimal net, tare;
            string flags;
            if (!_isOpen || PcScale.ReadStandard(frame) != PcScale.Ok || !PcScale.ParseStandard(frame, out net, out tare, out flags))
            {
                return -1;
            }
            weight = (double)net;
            status = flags.Contains("O") ? 1 : 0;
            return 0;
        }
    }
}
