/*
 * Encodes text as QR code PNG files with ZXing and System.Drawing, and renders text into a new
 * bitmap. The plain overload encodes UTF-8 content at a given size. The logo overload encodes at
 * the highest error-correction level and pastes a scaled-down image on a white patch at the
 * centre. When no image is given, it falls back to the plain overload. DrawText measures the
 * string first so the bitmap can be sized to fit it.
 */
namespace eShop5POS.Common
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;
    using ZXing;
    using System.Drawing.Drawing2D;
    using ZXing.Common;

    public class QrCode
    {
        /// <summary>
        /// 普通二维码（支持中文）
        /// </summary>
        /// <param name="content">二维码具体内容</param>
        /// <param name="filePath">二维码文件保存路径</param>
        /// <param name="photoWidth">二维码图片宽度</param>
        /// <param name="photoHeight">二维码图片高度</param>
        public static void CreateQrCode(string content, string filePath, int photoWidth, int photoHeight)
        {
            // Empty content or a non-positive width or height returns without writing any file.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            if (photoWidth <= 0 || photoHeight <= 0)
            {
                return;
            }

            var writer = new BarcodeWriter();
            //指定编码方式为二维码
            writer.Format = BarcodeFormat.QR_CODE;
            var options = new ZXing.QrCode.QrCodeEncodingOptions();
            //不进行 ECI 编码
            options.DisableECI = true;
            options.CharacterSet = "UTF-8";
            //设置图片宽度
            options.Width = photoWidth;
            //设置图片高度
            options.Height = photoHeight;
            //设置白边
            options.Margin = 1;
            writer.Options = options;
            //生成二维码图片
            var formatQrCode = writer.Write(content);
            //指定保存目录的文件名
            var path = filePath;
            //保存成 png格式
            formatQrCode.Save(path, ImageFormat.Png);
            formatQrCode.Dispose();
        }
        /// <summary>
        /// 带图带文字的二维码
        /// </summary>
        /// <param name="content">二维码内容</param>
        /// <param name="filePath">二维码文件保存路径</param>
        /// <param name="middleImg">中间logo图</param>
        /// <param name="photoWidth">图片宽度</param>
        /// <param name="photoHeight">图片高度</param>
        public static void CreateQrCode(string content, string filePath, Image middleImg = null, int? photoWidth = null, int? photoHeight = null)
        {
            if (string.IsNullOrEmpty(content))
            {
                return;
            }

            if (middleImg == null)
            {
                // With no logo, both photoWidth and photoHeight must have values, because .Value
                // on an empty nullable throws InvalidOperationException before anything is drawn.
                CreateQrCode(content, filePath, photoWidth.Value, photoHeight.Value);
                return;
            }
            //1、生成二维码
            //1.1 生成特定信息的二维码
            MultiFormatWriter writer = new MultiFormatWriter();
            var hint = new Dictionary<EncodeHintType, object>();
            //设置编码，防止中文乱码
            hint.Add(EncodeHintType.CHARACTER_SET, "UTF-8");
            //字符串我们可能要往这里面额外的添加图片，括不能错，所以这里把容错率调到最高
            hint.Add(EncodeHintType.ERROR_CORRECTION, ZXing.QrCode.Internal.ErrorCorrectionLevel.H);
            //生成最简单二维码：由于要生成带图片的二维码
            //所以我们不能把白边区域完全抹去不留，会导致二维码无法贴近中间图片,
            //二维码的白边不要贴太紧
            BitMatrix bitMatrix = writer.encode(content, BarcodeFormat.QR_CODE, photoWidth.GetValueOrDefault(), photoHeight.GetValueOrDefault(), hint);
            //1.2 把生产的特定的信息二维码转换为成图片
            BarcodeWriter barcodewrite = new BarcodeWriter();
            // A null width or height reaches encode above as 0 through GetValueOrDefault. The
            // resulting BitMatrix is then rendered to the bitmap used below.
            var codeImage = barcodewrite.Write(bitMatrix);

            //2、在二维码图片中心画上指定的中间图片
            //2.1 计算黑白矩阵的边界点：
            //获取生成出来的二维码的黑色区域边界。
            //获取的边界值将参与绘制中间图片的计算.返回整数数组:[左边开始点，上边开始点，宽度，高度]
            int[] rec = bitMatrix.getEnclosingRectangle();
            //2.2 计算中间图片的尺寸
            //由于中间图片不能太大，太大会顶替掉二维码的外边白边
            //二维码上天图片的宽度和高度尽量不超过黑色区域，这样会避免替代白证区域导致二维码出现问题
            int imgWidth = Math.Min((int)(rec[2] / 3.5), middleImg.Width);
            // Each side of the logo is capped at the dark area's size divided by 3.5 and at the
            // logo's own size, so a small logo is never enlarged. For example, an enclosing width
            // of 280 gives 280 / 3.5 = 80: a 100-pixel logo is drawn 80 wide, while a 60-pixel one
            // stays 60.
            int imgHeight = Math.Min((int)(rec[3] / 3.5), middleImg.Height);
            //2.3 制作一张空白图片，其大小正好是二维码尺寸
            int startX = (codeImage.Width - imgWidth) / 2;
            // The patch is centred on the full code image, margins included. A 300-pixel image and
            // an 80-pixel logo give startX = (300 - 80) / 2 = 110, and integer division drops any
            // half pixel.
            int startY = (codeImage.Height - imgHeight) / 2;
            // A fresh 32-bit ARGB canvas the size of the code image receives the code and then the
            // logo, so codeImage itself is left unchanged.
            var bmpWihtTextAndImg = new Bitmap(codeImage.Width, codeImage.Height, PixelFormat.Format32bppArgb);
            using (var gWihtImg = Graphics.FromImage(bmpWihtTextAndImg))
            {
                gWihtImg.InterpolationMode = InterpolationMode.HighQualityBicubic; //设置图像的插值模式。
                gWihtImg.SmoothingMode = SmoothingMode.HighQuality;
                gWihtImg.CompositingQuality = CompositingQuality.HighQuality;//呈现所绘制图形的质量
                //2.4 画出二维码
                gWihtImg.DrawImage(codeImage, 0, 0);
            }
            //2.5 画出要在图片中心显示的图片
            using (var gWihtImg = Graphics.FromImage(bmpWihtTextAndImg))
            {
                //重新在白框区绘制一个白色区域，因为codeImage原图的这个区域是用黑点白点组成的图案绘制的.
                gWihtImg.FillRectangle(Brushes.White, startX, startY, imgWidth, imgHeight);
                //把中间图片绘制上去
                gWihtImg.DrawImage(middleImg, startX, startY, imgWidth, imgHeight);

                //指定保存目录的文件名
                var path = filePath;
                //保存成 png格式
                bmpWihtTextAndImg.Save(path, ImageFormat.Png);
                // The canvas is disposed inside the second Graphics block, after Save has written
                // the PNG. The Graphics object is disposed when the using block ends.
                bmpWihtTextAndImg.Dispose();
            }
        }
        /// <summary>
        /// 生成图片并写文字（直接返回Image对象，并可以自动调节图片大小）
        /// </summary>
        /// <param name="text"></param>
        /// <param name="font"></param>
        /// <param name="textColor"></param>
        /// <param name="backColor"></param>
        /// <param name="imgWidth"></param>
        /// <param name="imgHeight"></param>
        /// <returns></returns>
        public static Image DrawText(string text, Font font, Color textColor, Color backColor, int? imgWidth = null, int? imgHeight = null)
        {
            //计算绘制文本的实际大小（如果绘制的图片大小为空，使用这个大小）
            Image img = new Bitmap(1, 1);//初始图片大小
            // A throwaway 1x1 bitmap exists only to obtain a Graphics for MeasureString, and it is
            // disposed before the real bitmap is created.
            var drawing = Graphics.FromImage(img);
            SizeF textSize = drawing.MeasureString(text, font);
            img.Dispose();
            drawing.Dispose();
            // The given sizes are used only when both are supplied. If either is null, the
            // measured text size is used, truncated to whole pixels, so 123.7 x 18.4 becomes 123 x
            // 18.
            if (imgWidth != null && imgHeight != null)
            {
                img = new Bitmap((int)imgWidth, (int)imgHeight);
            }
            else
            {
                img = new Bitmap((int)textSize.Width, (int)textSize.Height);
            }
            drawing = Graphics.FromImage(img);
            // Clear fills the whole bitmap with backColor. The text is then drawn from the
            // top-left corner with no wrapping, so text larger than a supplied size is cut off at
            // the edges.
            drawing.Clear(backColor);
            Brush textBrush = new SolidBrush(textColor);
            drawing.DrawString(text, font, textBrush, 0, 0);
            // Graphics.Save records the graphics state and returns a token, which is discarded
            // here. It does not write an image anywhere.
            drawing.Save();
            textBrush.Dispose();
            drawing.Dispose();
            // The caller owns the returned bitmap and is responsible for disposing it.
            return img;
        }

    }
}
