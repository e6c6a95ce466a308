// Stands in for ThoughtWorks.QRCode (QRCodeEncoder), which is not served as a package: the members
// 004_ObneNex calls, handing the work on to ZXing.Net. ZXing picks the data mode from the content
// itself, so QRCodeEncodeMode is kept but not passed on.
using System.Drawing;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;

namespace ThoughtWorks.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ENCODE_MODE { ALPHA_NUMERIC, NUMERIC, BYTE }

        public enum ERROR_CORRECTION { L, M, Q, H }

        public ENCODE_MODE QRCodeEncodeMode { get; set; } = ENCODE_MODE.BYTE;
        public int QRCodeScale { get; set; } = 4;
        public int QRCodeVersion { get; set; } = 7;
        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; } = ERROR_CORRECTION.M;

        /// <summary>Draws the symbol, QRCodeScale pixels a module, with a two-module white border.</summary>
        public Bitmap Encode(string content)
        {
            QrCodeEncodingOptions options = new QrCodeEncodingOptions { Margin = 2 };
            options.ErrorCorrection = QRCodeErrorCorrect == ERROR_CORRECTION.L ? ErrorCorrectionLevel.L
                : QRCodeErrorCorrect == ERROR_CORRECTION.Q ? ErrorCorrectionLevel.Q
                : QRCodeErrorCorrect == ERROR_CORRECTION.H ? ErrorCorrectionLevel.H : ErrorCorrectionLevel.M;
            if (QRCodeVersion > 0)
            {
                options.QrVersion = QRCodeVersion;
            }
            ZXing.QrCode.Internal.QRCode code = Encoder.encode(content, options.ErrorCorrection, options.Hints);
            options.Width = options.Height = (code.Matrix.Width + 2 * options.Margin) * QRCodeScale;
            BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = options };
            return writer.Write(content);
        }
    }
}
