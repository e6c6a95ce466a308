using System.IO;
using ICSharpCode.SharpZipLib.Zip;

namespace eShop5POS
{
    /// <summary>
    /// 解压缩 zip 文件
    /// </summary>
    public class UnZipClass
    {
        /// <summary>
        /// 把 zip 文件的全部内容解压到目标目录（覆盖同名文件）
        /// </summary>
        public static void UnZip(string zipFile, string targetDir, string password)
        {
            Directory.CreateDirectory(targetDir);
            using (ZipInputStream zis = new ZipInputStream(File.OpenRead(zipFile)))
            {
                zis.Password = password;
                ZipEntry entry;
                byte[] buffer = new byte[4096];
                while ((entry = zis.GetNextEntry()) != null)
                {
                    string dest = Path.Combine(targetDir, entry.Name);
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(dest);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    using (FileStream fs = File.Create(dest))
                    {
                        int n;
                        while ((n = zis.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fs.Write(buffer, 0, n);
                        }
                    }
                }
            }
        }
    }
}
