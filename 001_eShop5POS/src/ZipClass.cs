using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    /// <summary>
    /// 压缩文件为 zip
    /// </summary>
    public class ZipClass
    {
        /// <summary>
        /// 把一个文件压缩为 zip 文件（带密码）
        /// </summary>
        public static void ZipFile(string fileToZip, string zipFile, string password)
        {
            string name = fileToZip.Substring(fileToZip.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            using (ZipOutputStream zos = new ZipOutputStream(File.Create(zipFile)))
            {
                zos.Password = password;
                zos.SetLevel(6);
                ZipEntry entry = new ZipEntry(name);
                entry.DateTime = File.GetLastWriteTime(fileToZip);
                zos.PutNextEntry(entry);
                using (FileStream fs = File.OpenRead(fileToZip))
                {
                    fs.CopyTo(zos);
                }
                zos.CloseEntry();
            }
        }
    }
}
