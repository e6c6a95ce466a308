/*
 * Checks at startup, on a background thread, that the listed program files are loaded and match
 * MD5 hashes taken from a signed, encrypted list, and ends the application on any failure.
 * SelfVerifyTrust first uses types from three of the listed assemblies so they are loaded, then
 * runs VerifyTrustWork. That method reads bakbscheck.dat, verifies its RSA signature and decrypts
 * it into a map from file name to hash. It then compares each entry with GetMd5Hash of the file on
 * disk. Each failure is thrown as an ApplicationException with a bracketed code, then logged,
 * shown over the first open form and followed by Application.Exit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;

namespace eShop5POS.Common
{
    public class SignAuthentication
    {
        /// <summary>
        /// Returns the file's MD5 as 32 uppercase hex characters: BitConverter gives hyphenated
        /// uppercase pairs, and the hyphens are removed. Any error while opening or reading the
        /// file yields an empty string instead of an exception.
        /// </summary>
        private string GetMd5Hash(string pathName)
        {
            string strResult = "";
            string strHashData = "";

            //读文件求出md5值 
            byte[] arrbytHashValue;
            System.IO.FileStream oFileStream = null;
            System.Security.Cryptography.MD5CryptoServiceProvider oMD5Hasher = new System.Security.Cryptography.MD5CryptoServiceProvider();
            try
            {
                // FileShare.Read lets other readers keep the file open while it is being hashed.
                oFileStream = new System.IO.FileStream(pathName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                arrbytHashValue = oMD5Hasher.ComputeHash(oFileStream);//计算指定Stream 对象的哈希值 
                oFileStream.Close();
                //由以连字符分隔的十六进制对构成的String，其中每一对表示value 中对应的元素；例如“F-2C-4A” 
                strHashData = System.BitConverter.ToString(arrbytHashValue);
                //替换-
                strHashData = strHashData.Replace("-", "");
                strResult = strHashData;
            }
            catch { }
            return strResult;
        }

        public void SelfVerifyTrust()
        {
            try
            {
                // Creating these instances uses types from three of the listed assemblies, which
                // makes the runtime load them before the check looks for them among loaded
                // assemblies. The field values themselves are not used.
                var item1  = new ObneNex.AlipayV2PayInfo();
                item1.store_id = string.Empty;
                item1.app_name = string.Empty;
                var item = new EvmetorPayCore.EvmetorPayInfo();
                item.app_name = string.Empty;
                item.appid= string.Empty;
                var item3= new EvmetorWxpayCore.WxPayInfo();
                item3.app_name = string.Empty;
                item3.appid = string.Empty;

                // The check runs on a background thread so startup can continue. Being a
                // background thread, it does not keep the process alive when the application
                // exits.
                Thread thread = new Thread(() =>
                {
                    try
                    {
                        VerifyTrustWork();
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the check, including the coded ApplicationExceptions,
                        // is logged in full, shown by its message, and ends the application.
                        Gfunc.WriteStartLog(ex.ToString());
                        ShowMsgBox(ex.Message??ex.ToString());
                        System.Windows.Forms.Application.Exit();
                    }
                });
                thread.IsBackground = true;
                thread.Start();
            }
            catch(Exception ex)
            {
                // This handler covers failures on the calling thread, that is, while creating the
                // instances above or starting the thread.
                Gfunc.WriteStartLog(ex.Message);
                ShowMsgBox(ex.Message);
                System.Windows.Forms.Application.Exit();
            }
        }

        private void ShowMsgBox(string msg)
        {
            try
            {
                // With no open form, the message is skipped silently. Otherwise Invoke runs
                // MessageBox on the first form's UI thread, because the caller may be the
                // background check thread.
                if(Application.OpenForms.Count>0)
                {
                    Form mainForm = Application.OpenForms[0];
                    mainForm.Invoke(new Action<string>(s =>
                    {
                        MessageBox.Show(s, RetailGlobal.AppTitle);
                    }), msg);
                }
            }
            catch
            {
            }
        }


        private void VerifyTrustWork()
        {
            // Maps each file name, relative to the base directory, to its expected hash. It stays
            // empty if the data file cannot be read or parsed, or if its signature check fails.
            var dictList = new Hashtable();
            //assemblyName列表声明 
            var singinAssemblyFileList = new List<string>();
            singinAssemblyFileList.Add("ObneNex.dll");
            singinAssemblyFileList.Add("EvmetorPayCore.dll");
            singinAssemblyFileList.Add("EvmetorWxpayCore.dll");
            // Each name listed here must be loaded from the base directory and must also have an
            // entry in the signed list.
            singinAssemblyFileList.Add("POS.net.exe");


            var bscheckdatPath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bakbscheck.dat");
            // A missing data file throws at once. An unreadable one only leaves the map empty,
            // which then fails the first required file's check with code 6032.
            if (System.IO.File.Exists(bscheckdatPath))
            {
                var c = string.Empty; var s = string.Empty;
                try
                {
                    var info = System.IO.File.ReadAllText(bscheckdatPath);
                    if (!string.IsNullOrEmpty(info))
                    {
                        var item = Newtonsoft.Json.JsonConvert.DeserializeObject<AppFileMd5SignInfo>(info);
                        c = item.Content;
                        s = item.Sign;
                    }
                }
                catch
                {
                }
                if (!string.IsNullOrEmpty(c) && !string.IsNullOrEmpty(s))
                {
                    #region 验签，

                    var puk = @"MIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQDlc0ir41FSuCJfbUNNzsHMLL9r";
                    puk += "isQ4YbF2B2K3ZfVqHGwyIfdHRIbWh8vHf2+9YGdczQlHYMEEFnpe5WCg0Jln6D1T";
                    puk += "6Y0crsgGUGQ2ug+wRsimuRjd2VituTS8yCV/F8WmQQmvsbAX+e9rH8Ds6XJa7uM/";
                    puk += "2BtKWctJ3Op5PXA2hwIDAQAB";

                    // Verifies Sign against the still-encrypted Content with the embedded public
                    // key, using RSA2 and UTF-8, so decryption happens only for a verified
                    // payload.
                    var c2 = eShop5POS.Common.CryptoUtil.SignatureTool.RSACheckContent(c, s,
                    puk,
                    "UTF-8",
                    "RSA2",
                    false);
                    if (c2)
                    {
                        var strArray = default(string[]);
 #region
                        var key = "<AES_KEY>";
                        var iv = "<AES_IV>";
                        c = eShop5POS.Common.CryptoUtil.SignatureTool.AESDecrypt(c, "UTF-8", key, iv);
                        // The decrypted text must consist of lines of the form name, tab, hash.
                        // Any line that does not split into exactly two parts, an empty line
                        // included, clears the whole map and stops parsing, so one bad line fails
                        // every file.
                        strArray = c.Split('\n');
                        if (strArray != null && strArray.Length > 0)
                        {
                            foreach (var sinfo in strArray)
                            {
                                var tryarr = sinfo.Split('\t');
                                if (tryarr.Length != 2)
                                {
                                    dictList.Clear();
                                    break;
                                }
                                // Keys and values are trimmed, and if a name repeats, its last
                                // hash wins.
                                dictList[tryarr[0].Trim()] = tryarr[1].Trim();
                            }
                        }
#endregion
                    }
                    #endregion
                }
            }
            else
            {
                throw new ApplicationException("[6030]文件缺失：bakbscheck.dat"); ;
            }


            #region 程序完整性检查
            #region 检查配置文件列表的文件是否已加载到程序Assembly中
            // Takes a snapshot of the assemblies loaded at this moment. An assembly counts only if
            // its manifest module's full path equals the base-directory path, compared
            // case-insensitively.
            var assemblies = AppDomain.CurrentDomain.GetAssemblies();
            foreach (var assemblyName in singinAssemblyFileList)
            {
                bool isAssemblyLoad = false;
                var filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName);
                foreach (Assembly assembly in assemblies)
                {
                    if (assembly.ManifestModule.FullyQualifiedName.Equals(filename, StringComparison.CurrentCultureIgnoreCase))
                    {
                        isAssemblyLoad = true;
                        break;
                    }
                }
                if (!isAssemblyLoad)
                {
                    throw new ApplicationException($"[6031]程序文件未正确加载: {assemblyName}");
                }
                #region 检查配置文件列表的文件是否已有验证数据

                // The same flag is reused for the second test: each required file must also appear
                // in the map, compared as full base-directory paths.
                isAssemblyLoad = false;
                foreach (string dictkey in dictList.Keys)
                {
                    if (filename.Equals(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dictkey), StringComparison.CurrentCultureIgnoreCase))
                    {
                        isAssemblyLoad = true;
                        break;
                    }
                }
                if (!isAssemblyLoad)
                {
                    throw new ApplicationException($"[6032]程序文件缺少验证数据: {assemblyName}");
                }
                #endregion
            }

            #endregion


            #region 验证签名文件列表 
            // Every entry in the map is hashed, not only the four required files, so the list can
            // cover extra files. The first mismatch throws code 6029.
            foreach (string dictkey in dictList.Keys)
            {
                var filename = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dictkey);
                var str = GetMd5Hash(filename);
                var obj = dictList[dictkey] as string;
                // The comparison is case-insensitive, so stored hashes may be lower-case even
                // though GetMd5Hash returns upper-case.
                if (!str.Equals(obj, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new ApplicationException($"[6029]程序文件MD5验证失败：{dictkey}");
                }
            }
            #endregion

            #endregion 
        }
    }

    /// <summary>
    /// The JSON shape of bakbscheck.dat: Content holds the encrypted list and Sign holds its
    /// signature.
    /// </summary>
    public class AppFileMd5SignInfo
    {
        public string Content { get; set; }
        public string Sign { get; set; }

    }

}
