using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace eShop5POS.Common
{
    /// <summary>
    /// 条形码图片
    /// </summary>
    public class BarCode
    {
        /// <summary>
        /// 生成条形码图片文件（保存格式随文件扩展名：.jpg为JPEG，.bmp为位图，其余为PNG）
        /// </summary>
        public static void CreateBarCode(string content, string filePath, int photoWidth, int photoHeight, BarcodeFormat format)
        {
            if (string.IsNullOrEmpty(content) || photoWidth <= 0 || photoHeight <= 0)
            {
                return;
            }
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = format;
            writer.Options = new EncodingOptions { Width = photoWidth, Height = photoHeight, Margin = 1 };
            using (var bmp = writer.Write(content))
            {
                string ext = System.IO.Path.GetExtension(filePath).ToLower();
                bmp.Save(filePath, ext == ".jpg" ? ImageFormat.Jpeg : ext == ".bmp" ? ImageFormat.Bmp : ImageFormat.Png);
            }
        }
    }
}
