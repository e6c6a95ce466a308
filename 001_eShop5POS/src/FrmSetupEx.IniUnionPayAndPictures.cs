/*
 * Runs the setup screen's secondary-display launcher, bulk import of two ini files from a chosen
 * folder, local flags for card payment and automatic picture download, and product picture syncing
 * from the server. Picture paths arrive with "~" as a placeholder, replaced by the application
 * folder for local files and by the server URL for downloads. Every file write or delete goes
 * through IsUnderStartupPath first. The other handlers keep related checkboxes and panels
 * consistent, show scale-model hints and shortcut-key tips, and fill three lookup tables for the
 * return receipt layout.
 */
namespace eShop5POS
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;


    using System.Net;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Text;
    using System.Media;



    using System.Diagnostics;
    using System.Management;
    using Microsoft.Win32;
    using PubWShopForm;
    using System.Web.Services.Discovery;
    using System.Xml.Serialization;
    using System.Web.Services.Description;
    using System.IO.Compression;
    #endregion

    public partial class FrmSetupEx : FrmBase
    {
        #region 新双屏设置
        /// <summary>
        /// The button is disabled for the whole run so a second click cannot start the manager
        /// twice. The catch takes every exception, so the re-enable at the end is still reached
        /// after a failure.
        /// </summary>
        private void btnNewDoubleSet_Click(object sender, EventArgs e)
        {
            this.btnNewDoubleSet.Enabled = false;
            try
            {
                // The manager comes from a static getter. InitVice runs only when it is off, and
                // it gets the startup folder plus this process's id and name.
                ViceController.ViceManager pMgr = ViceController.ViceManager.GetViceManager();
                if (pMgr.IsOn == false)
                {
                    Process curProc = Process.GetCurrentProcess();
                    string err = string.Empty;
                    int iRtn = pMgr.InitVice(Application.StartupPath, "ESHOP5", "notNull", "notNull", "notNull", "notNull", "notNull", curProc.Id, curProc.ProcessName, out err, 0);


                    // The message text is picked for every return code, but it is shown only when
                    // iRtn is nonzero. Code 2 gets the not-found text and any other nonzero code
                    // gets the generic start failure. For example, iRtn 5 with err "timeout" shows
                    // the start-failure text followed by the reason label and "timeout".
                    StringBuilder sbErr = new StringBuilder();
                    if (iRtn == 2)
                    {
                        sbErr.Append("未找到副屏程序，请检查后重试！");
                    }
                    else
                    {
                        sbErr.Append("副屏设置程序启动失败，请退出系统后重试！");
                    }

                    if (iRtn != 0)
                    {
                        if (!string.IsNullOrEmpty(err))
                        {
                            sbErr.Append("原因：");
                            sbErr.Append(err);
                        }
                        MessageBox.Show(sbErr.ToString(), RetailGlobal.AppName);
                    }
                }
                // IsOn is read again instead of using an else branch. If InitVice switched the
                // manager on, the same click goes on to the settings step.
                if (pMgr.IsOn)
                {
                    // A status of 0 only shows a warning. The settings form is opened only for
                    // other statuses.
                    if (pMgr.ViceFromStatus == 0)
                    {
                        MessageBox.Show("副屏界面已经显示，禁止进行设置！", RetailGlobal.AppName);

                    }
                    else if (!pMgr.ShowSettingFrom())
                    {
                        MessageBox.Show("设置副屏程序失败！", RetailGlobal.AppName);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设置副屏程序失败！", RetailGlobal.AppName);
            }
            this.btnNewDoubleSet.Enabled = true;
        }
        #endregion

        #region 转移参数配置
        /// <summary>
        /// Only an OK result updates the path box, so Cancel leaves the previous folder in place.
        /// </summary>
        private void btnPOSini_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog path = new FolderBrowserDialog();
            path.Description = "请选择文件路径";
            if (path.ShowDialog() == DialogResult.OK)
            {
                string posini = path.SelectedPath;
                txtPOSini.Text = posini;
            }
        }
        /// <summary>
        /// The source folder is txtPOSini when rdoLocal is checked and txtCopyIni otherwise. Both
        /// files overwrite the current InitFile and BaSetting targets. The form's controls are then
        /// reloaded from those targets, so the change takes effect without saving.
        /// </summary>
        private void btnChangeIni_Click(object sender, EventArgs e)
        {
            if (rdoLocal.Checked)
            {
                if (string.IsNullOrEmpty(txtPOSini.Text))
                {
                    MessageBox.Show("请选择好eShop4路径！", RetailGlobal.AppTitle);
                    return;
                }
                else
                {
                    string iniPos = txtPOSini.Text + @"\eShop4POS.ini";
                    if (!File.Exists(iniPos))
                    {
                        MessageBox.Show("选择的eShop4路径有误，无法获取其配置！", RetailGlobal.AppTitle);
                        return;
                    }
                    try
                    {
                        // The POS ini is copied first and the balance ini second. If the second
                        // copy fails, the first one stays in place, and the catch reports the
                        // error and stops before the reload.
                        File.Copy(iniPos, RetailGlobal.InitFile, true);
                        iniPos = txtPOSini.Text + @"\eShop4Balance.ini";
                        File.Copy(iniPos, RetailGlobal.BaSetting, true);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("配置转移失败！" + ex.Message, RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            else
            {
                // In copy-folder mode only the POS ini is checked for existence. A missing balance
                // ini is reported by the catch.
                string iniPos = txtCopyIni.Text + @"\eShop4POS.ini";
                if (!File.Exists(iniPos))
                {
                    MessageBox.Show("配置文件不存在，无法获取其配置！", RetailGlobal.AppTitle);
                    return;
                }
                try
                {
                    File.Copy(iniPos, RetailGlobal.InitFile, true);
                    iniPos = txtCopyIni.Text + @"\eShop4Balance.ini";
                    File.Copy(iniPos, RetailGlobal.BaSetting, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("配置转移失败！" + ex.Message, RetailGlobal.AppTitle);
                    return;
                }
            }

            // For the POS settings type every tab is repopulated from the newly copied file,
            // including the key grids and the print preview. For the balance type only the balance
            // tab is reloaded.
            if (this._setType == (int)PosSetType.POSSetType)
            {
                if (RetailGlobal.Bll.GetSysParm("pos_show_wgt_dlg") == "1")
                {
                    chkShowWgt.Visible = true;
                }
                this.GetGeneralSettings();
                this.GetPosOtherSettings();
                this.GetPrintHeaderSettings();
                this.GetPrintDetailSettings();
                this.GetPrintFooterSettings();
                this.GetPrintOtherSettings();
                this.GetPosPrinterSettings();
                this.GetCardRWSettings();
                this.GetCalculatePriceSettings();
                this.InitDouble();
                this.GetCustomKeySettings();
                this.GetPluKeysSettings();
                this.GetSecuritySettings();
                this.GetPricingScaleSettings();
                Getdiykeysetting();
                Getdiypaykeysetting();

                InitPluKey();
                PrintView();
            }
            else if (this._setType == (int)PosSetType.BaSetType)
            {
                this.GetBalanceSettings();
            }

            // The success message is shown for any _setType, even one matched by neither branch,
            // where nothing was reloaded.
            MessageBox.Show("配置转移成功，无需保存重启程序即可！", RetailGlobal.AppTitle);
        }
        /// <summary>
        /// Both radio handlers fire on a switch, and each acts only when its own button becomes
        /// checked. The newly selected mode therefore sets the enabled state, while txtCopyIni is
        /// left untouched by either handler.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButton2.Checked)
            {
                this.btnPOSini.Enabled = false;
                this.txtPOSini.Enabled = false;
                this.btnOpenCopyDic.Enabled = true;
            }
        }

        private void rdoLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoLocal.Checked)
            {
                this.btnPOSini.Enabled = true;
                this.txtPOSini.Enabled = true;
                this.btnOpenCopyDic.Enabled = false;
            }
        }

        /// <summary>
        /// The folder is opened in the Windows shell only if it already exists. Nothing is created
        /// here.
        /// </summary>
        private void btnOpenCopyDic_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(txtCopyIni.Text))
            {
                MessageBox.Show("文件夹不存在，请手动创建！", RetailGlobal.AppTitle);
                return;
            }
            Process.Start(txtCopyIni.Text);
        }
        #endregion

        #region  小票打印机设置
        private void cbxSBPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The name field appears only when the port text is exactly "USB", compared
            // case-sensitively.
            this.lblSBPrinterName.Visible = cbxSBPort.Text.Equals("USB");
            this.txtSBPrinterName.Visible = cbxSBPort.Text.Equals("USB");
        }
        #endregion

        #region 礼券打印
        private void chkPrtGiftCert_CheckedChanged(object sender, EventArgs e)
        {
            // All gift-certificate sub-options follow the master checkbox. Unchecking it disables
            // them but keeps their own checked values, so those values can still be read and
            // saved.
            this.grCoupon.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftvailddate.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftweek.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftuseamt.Enabled = this.chkPrtGiftCert.Checked;
            this.chkPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
            this.txtPrtGiftmemo.Enabled = this.chkPrtGiftCert.Checked;
        }
        #endregion

        #region 银联
        /// <summary>
        /// Writes each flag as "1" or "0" to the pos section of InitFile. It returns true on
        /// success, and any failure is rethrown instead of returning false.
        /// </summary>
        private bool SaveUnionPaySet()
        {
            try
            {
                Gfunc.SetLocalSysParam("pos", "IsUseUnionPay", this.IsUnionPay.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "IsUnionPayPrint", this.IsUnionPayPrint.Checked ? "1" : "0", RetailGlobal.InitFile);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //获取银联数据
        private void GetUnionPayParam()
        {
            // The default is "0", so a missing key leaves the box unchecked. Only the exact text
            // "1" checks it.
            if (Gfunc.GetLocalSysParam("pos", "IsUseUnionPay", "0", RetailGlobal.InitFile) == "1")
            {
                IsUnionPay.Checked = true;
            }
            else
            {
                IsUnionPay.Checked = false;
            }
            if (Gfunc.GetLocalSysParam("pos", "IsUnionPayPrint", "0", RetailGlobal.InitFile) == "1")
            {
                IsUnionPayPrint.Checked = true;
            }
            else
            {
                IsUnionPayPrint.Checked = false;
            }
        }

        private void btnUnionPay_Click(object sender, EventArgs e)
        {
            // The dialog's result is not read, so anything it changes is handled inside that form.
            FrmUnionPaySettings FrmUnionPay = new FrmUnionPaySettings();
            FrmUnionPay.ShowDialog();
        }
        #endregion

        #region 图片下载
        /// <summary>
        /// Stores the auto-download flag as "1" or "0" in the pos section. Like SaveUnionPaySet, it
        /// never returns false because errors propagate to the caller.
        /// </summary>
        private bool SaveAutoDownPic()
        {
            try
            {
                Gfunc.SetLocalSysParam("pos", "IsAutoDownPic", this.IsAutoDownPic.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "IsAutoDownPic", this.IsAutoDownPic.Checked ? "1" : "0", RetailGlobal.InitFile);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private void GetAutoDownPic()
        {
            // The box is checked only when the stored value is exactly "1", and a missing key
            // reads as "0".
            if (Gfunc.GetLocalSysParam("pos", "IsAutoDownPic", "0", RetailGlobal.InitFile) == "1")
            {
                this.IsAutoDownPic.Checked = true;
            }
            else
            {
                this.IsAutoDownPic.Checked = false;
            }
        }
        public void IncPicDown_Click(object sender, EventArgs e)
        {
            // Only exceptions thrown out of IncByPicDown reach the failure message. A single
            // download that fails makes DownloadFile return false silently, so the success message
            // can still appear.
            try
            {
                IncByPicDown();
                MessageBox.Show("增量下载商品图片成功！", RetailGlobal.AppTitle);
            }
            catch (Exception)
            {
                MessageBox.Show("增量下载商品图片失败！", RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// Works through the change rows from the business layer. "D" rows delete the local copy,
        /// "I" rows download the picture, and any other change_type is ignored. For example,
        /// item_picture "~/pic/01/a.jpg" maps to StartupPath + "\pic\01\a.jpg" locally and to
        /// ServerUrl + "/pic/01/a.jpg" remotely. A null or empty table does nothing.
        /// </summary>
        public void IncByPicDown()
        {
            DataTable dtData = RetailGlobal.Bll.GetItemDataPic();
            if (dtData != null && dtData.Rows.Count > 0)
            {
                foreach (DataRow drItem in dtData.Rows)
                {
                    if (drItem["change_type"].ToString() == "D")
                    {
                        // Every "~" in the text is replaced, not only a leading one. The file is
                        // deleted only if it exists and resolves inside the application folder.
                        string fileName = drItem["item_picture"].ToString().Replace("~", Application.StartupPath).Replace("/", "\\");
                        FileInfo file = new FileInfo(fileName);
                        if (file.Exists && IsUnderStartupPath(fileName))
                        {
                            file.Delete();
                        }
                    }
                    if (drItem["change_type"].ToString() == "I")
                    {
                        string httpUrl = drItem["item_picture"].ToString().Replace("~", RetailGlobal.ServerBll.ServerUrl);
                        string localfile = drItem["item_picture"].ToString().Replace("~", Application.StartupPath).Replace("/", "\\");
                        DownloadFile(httpUrl, localfile);
                    }
                }
            }
        }
        /// <summary>
        /// With startup folder C:\Shop, "C:\Shop\pic\a.jpg" becomes "C:\Shop\pic\a.jpg\" and
        /// matches "C:\Shop\". "C:\Shop\..\a.jpg" resolves to "C:\a.jpg\" and fails. The startup
        /// folder itself counts as inside, and letter case is ignored.
        /// </summary>
        private static bool IsUnderStartupPath(string localPath)
        {
            try
            {
                // Both paths are normalised with GetFullPath and end with a separator, so ".."
                // segments are resolved first and a sibling folder such as "C:\Shop2" is not taken
                // as lying under "C:\Shop". Any path that cannot be resolved is treated as
                // outside.
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                string fullPath = Path.GetFullPath(localPath).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns false instead of throwing, both for a path outside the application folder and
        /// for any network or file error. FileMode.Create truncates an existing file, so a
        /// re-download replaces the old picture.
        /// </summary>
        private bool DownloadFile(string httpUrl, string localFile)
        {
            try
            {
                if (!IsUnderStartupPath(localFile))
                {
                    return false;
                }
                // The folder is the text before the last backslash. A path with no backslash makes
                // LastIndexOf return -1, Substring throws, and the catch returns false.
                string folderPath = localFile.Substring(0, localFile.ToString().LastIndexOf("\\"));
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                HttpWebRequest httpWebRequset = (HttpWebRequest)WebRequest.Create(httpUrl);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequset.GetResponse();
                long totalBytes = httpWebResponse.ContentLength;//获取远程文件大小
                Stream st = httpWebResponse.GetResponseStream();//获取返回流
                Stream so = new FileStream(localFile, FileMode.Create);//创建本地文件写入流
                long totalDownloadedByte = 0;
                byte[] by = new byte[1024];//定义缓冲区大小

                // The response is copied in 1024-byte chunks until Read returns 0. The byte
                // counter and ContentLength do not affect what is written or the result.
                int osize = st.Read(by, 0, by.Length);
                while (osize > 0)
                {
                    totalDownloadedByte = osize + totalDownloadedByte;

                    // Pumping the message loop between chunks keeps the form responsive during
                    // large downloads. It also lets other UI events, including button clicks, run
                    // before this download finishes.
                    Application.DoEvents();

                    so.Write(by, 0, osize);
                    osize = st.Read(by, 0, by.Length);
                }
                so.Close();
                st.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        private void AllPicDown_Click(object sender, EventArgs e)
        {
            try
            {
                // The web service returns one comma-separated string. Its first entry is the
                // picture root folder and the remaining entries are file paths. Stale files are
                // removed first, and missing files are downloaded second.
                string strAllPic = _ws.GetFileListByPic();
                DifferentByDel(strAllPic);
                DifferentByDownload(strAllPic);
                RetailGlobal.Bll.GetItemDataPic(); //更新已同步的商品图片信息
                MessageBox.Show("全部下载商品图片成功！", RetailGlobal.AppTitle);
            }
            catch (Exception)
            {
                MessageBox.Show("全部下载商品图片失败！", RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// Takes the root folder from the first list entry and creates it if needed. It then scans
        /// only the root's immediate subfolders, so files directly in the root or nested deeper are
        /// never deleted. It returns false when the root is outside the application folder. An
        /// empty list gives "" as the root, which GetFullPath rejects, so the method also returns
        /// false.
        /// </summary>
        private bool DifferentByDel(string fileStr)
        {
            string[] aryfolder = fileStr.Split(',');
            string folderpath = aryfolder[0].Replace("~", Application.StartupPath).Replace("/", "\\");
            if (!IsUnderStartupPath(folderpath))
            {
                return false;
            }
            if (!Directory.Exists(folderpath))
            {
                Directory.CreateDirectory(folderpath);
            }
            DirectoryInfo folder = new DirectoryInfo(folderpath);
            DirectoryInfo[] dics = folder.GetDirectories();
            foreach (DirectoryInfo dic in dics)
            {
                FileInfo[] files = dic.GetFiles();
                foreach (FileInfo f in files)
                {
                    // A file is kept if its name occurs anywhere in the raw list text. For
                    // example, with "~/pic,~/pic/01/a.jpg", pic\01\b.jpg is deleted and
                    // pic\01\a.jpg stays. Because this is a substring test, a name that is part of
                    // a longer entry is also kept.
                    if (!fileStr.Contains(f.Name))
                    {
                        f.Delete();
                    }
                }
            }
            return true;
        }
        private bool DifferentByDownload(string fileStr)
        {
            // Drops the root-folder entry by cutting at the first comma. If there is no comma,
            // IndexOf gives -1, the cut starts at 0, and the whole string is treated as one file
            // path.
            fileStr = fileStr.Substring(fileStr.IndexOf(',') + 1);
            string[] aryfolder = fileStr.Split(',');
            foreach (string m in aryfolder)
            {
                string localPath = m.Replace("~", Application.StartupPath).Replace("/", "\\");
                FileInfo f = new FileInfo(localPath);
                // Only missing files are fetched, so a picture that changed on the server but
                // already exists locally is not refreshed. DownloadFile's result is ignored, and
                // the method always returns true.
                if (!f.Exists)
                {
                    string url = m.Replace("~", RetailGlobal.ServerBll.ServerUrl);
                    this.DownloadFile(url, localPath);
                }
            }
            return true;
        }
        #endregion

        #region 计价秤设置
        private void combMachine_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The hint is cleared first, so a model without a case shows an empty label.
            this.lblVIVAMess.Text = "";
            switch (this.combMachine.SelectedItem.ToString())
            {
                case "托利多ACS-SY(VIVA)":
                    this.lblVIVAMess.Text = "取重模式：连续应答式； 协议类型：Dialog02/04.";
                    break;
                case "迪宝 G100":
                    this.lblVIVAMess.Text = "取重模式：应答式； 协议类型：DOLAR/SAMSUNG ESPAÑA.";
                    break;
                case "顶尖(PS1XD)":
                    // The text for this model depends on the global Isps1xdCom flag instead of the
                    // selection alone.
                    if (RetailGlobal.Isps1xdCom)
                        this.lblVIVAMess.Text = "取重模式：D3 模式.";
                    else
                        this.lblVIVAMess.Text = "取重模式：C2 或 D2 模式.";
                    break;
                case "顶尖(PS1X)":
                    this.lblVIVAMess.Text = "取重模式：C2 模式.";
                    break;
                case "大华ACS-15-Ab计价秤":
                    this.lblVIVAMess.Text = "通信模式：RS232-2；设置方式：同时按‘清除’和‘6’，再按‘2’，按‘累计’确认。";
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 共用方法
        /// <summary>
        /// The tabType string picks which tips label is updated, and an unknown value changes
        /// nothing. The colour is only ever set to red and never reset, so a label that turned red
        /// stays red for later non-red tips.
        /// </summary>
        private void showTips(string tabType, string strTips, bool isColorRed = false)
        {
            switch (tabType)
            {
                case "saleShortcutKey":
                    lblTips.Text = strTips;
                    if (isColorRed)
                    {
                        lblTips.ForeColor = Color.Red;
                    }
                    break;
                case "totShortcutKey":
                    lblTotTips.Text = strTips;
                    if (isColorRed)
                    {
                        lblTotTips.ForeColor = Color.Red;
                    }
                    break;
                case "generalShortcutKey":
                    lblGeneralTips.Text = strTips;
                    if (isColorRed)
                    {
                        lblGeneralTips.ForeColor = Color.Red;
                    }
                    break;
                default:
                    break;

            }
        }
        #endregion

        #region btnKeyPreviewKeyDown
        private void btnKeyPreviewKeyDown2Tot(object sender, PreviewKeyDownEventArgs e)
        {
            // Both handlers hand the key to SetKeys with the tab name used by showTips. The sender
            // must be a Button or the cast throws.
            SetKeys((Button)sender, e.KeyCode, "totShortcutKey");
        }

        private void btnKeyPreviewKeyDown2General(object sender, PreviewKeyDownEventArgs e)
        {
            SetKeys((Button)sender, e.KeyCode, "generalShortcutKey");
        }
        #endregion
        #region 其他复选按钮

        /// <summary>
        /// 销售价格 数量叠加 显示数量互斥
        /// </summary>
        private void chkSaleNumAdd_CheckedChanged(object sender, EventArgs e)
        {
            // When turned on, add-weight becomes available and show-quantity is disabled and
            // cleared. When turned off, add-weight is disabled and unchecked, and show-quantity is
            // re-enabled but not re-checked.
            this.chkAddWeight.Enabled = this.chkSaleNumAdd.Checked;
            this.chkShowNum.Enabled = !this.chkSaleNumAdd.Checked;
            if (!chkSaleNumAdd.Checked)
                this.chkAddWeight.Checked = chkSaleNumAdd.Checked;
            else
                this.chkShowNum.Checked = false;

        }

        /// <summary>
        /// 禁止Windows徽标快捷键 与 保留任务栏快捷键 两者只能二选一
        /// </summary>
        private void chk_windowskey_CheckedChanged(object sender, EventArgs e)
        {
            // Clearing the other box raises its CheckedChanged. That handler acts only when its
            // box is checked, so the two handlers do not loop.
            if (this.chk_windowskey.Checked)
                this.chk_IsKeepTaskbar.Checked = false;
        }

        /// <summary>
        /// 保留任务栏快捷键功能 与 禁止Windows徽标快捷键 两者只能二选一
        /// </summary>
        private void chk_IsKeepTaskbar_CheckedChanged(object sender, EventArgs e)
        {
            if (this.chk_IsKeepTaskbar.Checked)
                this.chk_windowskey.Checked = false;
        }

        private void cbxFlowNoBarcode_CheckedChanged(object sender, EventArgs e)
        {
            // Enabling the group selects the barcode option by default. Disabling it clears both
            // options, so neither is selected while the group is off.
            if (this.cbxFlowNoBarcode.Checked)
            {
                this.gbFlowNoBarcode.Enabled = true;
                this.rbBarCode.Checked = true;
            }
            else
            {
                this.gbFlowNoBarcode.Enabled = false;
                this.rbBarCode.Checked = false;
                this.rbQCode.Checked = false;
            }
        }
        #endregion
        private void AllPlayDown_Click(object sender, EventArgs e)
        {
            // Any exception from the download call shows the failure message, and otherwise
            // success is reported.
            try
            {
                Gfunc.DoubleDownloadData();
                MessageBox.Show("同步成功！", RetailGlobal.AppTitle);
            }
            catch (Exception)
            {
                MessageBox.Show("同步失败！", RetailGlobal.AppTitle);
            }
        }

        #region 退货打印
        /// <summary>
        /// Adds Value and Name columns to the three existing tables and fills them, so it must run
        /// only once per table instance. A second call would add duplicate column names and
        /// DataTable throws on that.
        /// </summary>
        public void TaxDdlInit()
        {
            // Item kinds are 1 for text and 2 for data, stored as Int64.
            dtTaxProperty.Columns.Add("Value", typeof(Int64));
            dtTaxProperty.Columns.Add("Name", typeof(string));//DataTable大类数据（数据集）
            DataRow drProperty = dtTaxProperty.NewRow();
            drProperty["Value"] = 1;
            drProperty["Name"] = "文字";
            dtTaxProperty.Rows.Add(drProperty);
            drProperty = dtTaxProperty.NewRow();
            drProperty["Value"] = 2;
            drProperty["Name"] = "数据";
            dtTaxProperty.Rows.Add(drProperty);


            // This table's Value column is a string, unlike the Int64 columns of the other two.
            // The first row has empty Value and Name, giving a blank choice ahead of the field
            // codes.
            dtTaxName.Columns.Add("Value", typeof(string));
            dtTaxName.Columns.Add("Name", typeof(string));//DataTable小类数据（数据集）
            DataRow drName = dtTaxName.NewRow();
            drName["Value"] = "";
            drName["Name"] = "";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "branch";
            drName["Name"] = "店号";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "clerno";
            drName["Name"] = "营业员号";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "locano";
            drName["Name"] = "柜台号";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "cashier";
            drName["Name"] = "收银员";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "flow_no";
            drName["Name"] = "流水号";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "stime";
            drName["Name"] = "时间";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "item_no";
            drName["Name"] = "货号";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "item_name";
            drName["Name"] = "品名";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "item_qty";
            drName["Name"] = "明细数量";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "item_prc";
            drName["Name"] = "单价";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "item_cnt";
            drName["Name"] = "小计";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "total_qty";
            drName["Name"] = "总数量";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "total_cnt";
            drName["Name"] = "页计";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "total_amt";
            drName["Name"] = "总计";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "source_amt";
            drName["Name"] = "原价";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "last_amt";
            drName["Name"] = "现价";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "change";
            drName["Name"] = "找零";
            dtTaxName.Rows.Add(drName);

            drName = dtTaxName.NewRow();
            drName["Value"] = "disamt";
            drName["Name"] = "折让";
            dtTaxName.Rows.Add(drName);


            // Alignment codes run from 1 to 3 for left, centre and right.
            dtTaxCenter.Columns.Add("Value", typeof(Int64));
            dtTaxCenter.Columns.Add("Name", typeof(string));//DataTable大类数据（数据集）
            DataRow drCenter = dtTaxCenter.NewRow();
            drCenter["Value"] = 1;
            drCenter["Name"] = "左对齐";
            dtTaxCenter.Rows.Add(drCenter);

            drCenter = dtTaxCenter.NewRow();
            drCenter["Value"] = 2;
            drCenter["Name"] = "居中";
            dtTaxCenter.Rows.Add(drCenter);

            drCenter = dtTaxCenter.NewRow();
            drCenter["Value"] = 3;
            drCenter["Name"] = "右对齐";
            dtTaxCenter.Rows.Add(drCenter);
        }
        #endregion

    }
}
