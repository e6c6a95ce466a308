/*
 * Handles events on a settings form. A one-click preset writes printer, customer display, card
 * reader, cash drawer and paper-width settings for one device model into the database and the
 * local INI file, then reloads the matching combo boxes. Other handlers rebuild the second-screen
 * playlist and advertisement list from a web service while keeping locally added rows, start the
 * secondary-screen settings program, and import an older POS INI and balance INI before rereading
 * every settings tab. Product pictures can be synced from change records or against a full server
 * file list. Most handlers use RetailGlobal.InitFile as a key/value store, writing with
 * Gfunc.SetLocalSysParam and reading values back to drive the controls.
 */
namespace eShop5POS
{
    using eShop5POS.WebServiceDownload;
    using EVMETOR.Common;
    using EVMETOR.MODEL;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;

    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// Applies the fixed device preset after a Yes answer. Sections run in order: printer,
        /// display, card reader, drawer, paper width. If the printer or display database add fails,
        /// the handler returns, so the sections after it are not written. Settings already stored
        /// by earlier sections stay in place.
        /// </summary>
        private void btnTBOX_Click(object sender, EventArgs e)
        {
            string strMsg = "此设置将覆盖本地收银外设设置参数，请确保您的设备型号是【天宝】，确定要覆盖吗？";
            DialogResult dr = MessageBox.Show(strMsg, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == DialogResult.No)
            {
                return;
            }

            // Reused to read each INI value back after it is written, so the combo boxes show what
            // is actually stored.
            string tmpParamValue = string.Empty;

            #region 打印机
            MODEL.t_sys_pos_printer prt = new MODEL.t_sys_pos_printer();
            prt.dev_name = "天宝TBOX";
            prt.dev_std = 1;
            prt.port_type = "COM";
            prt.baudrate = 57600;
            // Indexing the literal and converting back gives the one-character string "n".
            prt.parity = "n"[0].ToString();
            prt.databit = Convert.ToInt16("8");
            prt.stopbit = Convert.ToInt16("1");
            prt.flag_dtr = 0;
            prt.flag_rts = 0;
            prt.printer_type = 1;
            prt.printer_hz = "0";
            prt.printer_init = "27,64";
            prt.printer_big = "27,33,16,27,20,1,d,27,33,0";
            prt.printer_cut = "";

            // The delete result is ignored. Only the result of the add that follows decides
            // whether the printer section succeeded.
            RetailGlobal.Bll.DelPosPrinter(prt);

            bool bFlag1 = RetailGlobal.Bll.AddPosPrinter(prt);
            if (bFlag1)
            {
                // The INI is written only after the database add succeeds. The name written here
                // matches dev_name, so the read-back below can find it in the reloaded combo
                // items.
                Gfunc.SetLocalSysParam("pos", "PrinterName", "天宝TBOX", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM4", RetailGlobal.InitFile);

                // Index 0 is selected first as a fallback. The read-back then replaces it only
                // when the combo already contains the stored value.
                GetListPrinter();
                combPrintName.SelectedIndex = 0;

                // The default "NONE" is returned only when the key is missing. The key was just
                // written, so the Contains check normally succeeds.
                tmpParamValue = Gfunc.GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
                if (combPrintName.Items.Contains(tmpParamValue))
                {
                    combPrintName.Text = tmpParamValue;
                }
                else
                {
                    combPrintName.SelectedIndex = 0;
                }

                tmpParamValue = Gfunc.GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
                if (combPrintPort.Items.Contains(tmpParamValue))
                {
                    combPrintPort.Text = tmpParamValue;
                }
                else
                {
                    combPrintPort.SelectedIndex = 0;
                }
            }
            else
            {
                // Returning here means the display, card, drawer and paper settings are left
                // unchanged.
                MessageBox.Show("设置天宝TBOX打印机失败，请重试！", RetailGlobal.AppTitle);
                return;
            }
            #endregion

            #region 客显
            // The display record goes through the same delete-then-add and read-back steps as the
            // printer, with its own port value.
            MODEL.t_sys_pos_display dsp = new MODEL.t_sys_pos_display();
            dsp.dev_name = "天宝TBOX";
            dsp.dev_std = 1;
            dsp.port_type = "COM";
            // The display's baud rate is set through a decimal conversion, unlike the printer's
            // integer literal.
            dsp.baudrate = Convert.ToDecimal("9600");
            dsp.parity = "n"[0].ToString().Trim();
            dsp.databit = Convert.ToInt16("8");
            dsp.stopbit = Convert.ToInt16("1");
            dsp.flag_dtr = 0;
            dsp.flag_rts = 0;
            dsp.disp_lang = "di";
            dsp.disp_length = Convert.ToInt16("8");
            dsp.disp_lines = Convert.ToInt16(1);
            dsp.init_cmd = "27,64"; //清屏
            dsp.disp_cmd_10 = "";
            dsp.disp_cmd_11 = "27,81,65,d,13";
            dsp.disp_cmd_12 = "";
            dsp.disp_cmd_20 = "";
            dsp.disp_cmd_21 = "27,81,66,d,13";
            dsp.disp_cmd_22 = "";
            dsp.disp_light = Convert.ToInt16(1);
            dsp.disp_black = "27,115,50";
            dsp.disp_price = "";
            dsp.disp_total = "27,115,50";
            dsp.disp_paid = "";
            dsp.disp_chge = "27,115,49";
            dsp.func_sound = 0;
            dsp.sound_cmd1 = "";
            dsp.sound_cmd2 = "";
            dsp.sound_cmd3 = "";
            // As with the printer, the delete result is ignored and only the add result is
            // checked.
            RetailGlobal.Bll.DelPosDisplayer(dsp);
            bool bFlag2 = RetailGlobal.Bll.AddPosDisplayer(dsp);
            if (bFlag2)
            {
                Gfunc.SetLocalSysParam("pos", "custdisp_name", "天宝TBOX", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "custdisp_port", "COM3", RetailGlobal.InitFile);

                GetListDisplay();
                combDisplayer.SelectedIndex = 0;

                tmpParamValue = Gfunc.GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
                if (combCustPort.Items.Contains(tmpParamValue))
                {
                    combCustPort.Text = tmpParamValue;
                }
                else
                {
                    combCustPort.SelectedIndex = 0;
                }

                tmpParamValue = Gfunc.GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
                if (combDisplayer.Items.Contains(tmpParamValue))
                {
                    combDisplayer.Text = tmpParamValue;
                }
                else
                {
                    combDisplayer.SelectedIndex = 0;
                }
            }
            else
            {
                // Returning here leaves the printer settings from the section above already saved.
                MessageBox.Show("设置天宝TBOX客显失败，请重试！", RetailGlobal.AppTitle);
                return;
            }
            #endregion

            #region 会员卡
            // The card reader has no database record. Only its INI keys are written, and the
            // reader tab is then reloaded from them.
            Gfunc.SetLocalSysParam("vip", "vip_viptype", "天宝TBOX", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_com", "USB", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_ictype", "M1", RetailGlobal.InitFile);

            // The IC-type combo is cut down to the single type just written. Its reload result
            // becomes bFlag3, which feeds the final message.
            combRWIcType.Items.Clear();
            combRWIcType.Items.Add("M1");
            bool bFlag3 = GetCardRWSettings();
            #endregion

            #region 钱箱
            // The drawer is set to the same COM port as the printer.
            Gfunc.SetLocalSysParam("pos", "drawer", "COM4", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord", "27,112,0,128,128", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);

            //钱箱端口
            tmpParamValue = Gfunc.GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
            // Unlike the other combos, this one has no index-0 fallback. If the port is not
            // listed, the previous selection stays.
            if (combDrawerPort.Items.Contains(tmpParamValue))
            {
                combDrawerPort.Text = tmpParamValue;
            }

            tmpParamValue = Gfunc.GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
            txtDrawerCommand.Text = tmpParamValue;
            // The default-command handler is called with null arguments only when the stored
            // command is empty. The command was just written as non-empty, so this is normally
            // skipped.
            if (txtDrawerCommand.Text == string.Empty)
            {
                btnDefautCMD_Click(null, null);
            }
            tmpParamValue = Gfunc.GetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);
            txtDrawerFile.Text = tmpParamValue;
            #endregion

            #region  打印纸张
            // The width is written as "32" and read back with default "32", so the first branch is
            // normally taken. The "50" and "100" branches pick a custom entry only when the
            // matching server parameter is "1".
            Gfunc.SetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile);
            tmpParamValue = Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile);
            if (tmpParamValue == "32")
            {
                combPrtWidth.Text = "32个字符(58mm)";
            }
            else if (tmpParamValue == "50")
            {
                // A stored width of 50 shows the first custom entry only when pos_open_sprint is
                // "1". Otherwise it shows the 40-character entry.
                string openSprint = RetailGlobal.Bll.GetSysParm("pos_open_sprint");
                if (openSprint == "1")
                {
                    combPrtWidth.Text = "自定义01";
                }
                else
                {
                    combPrtWidth.Text = "40个字符(大于70mm)";
                }
            }
            else if (tmpParamValue == "100")
            {
                string open = RetailGlobal.Bll.GetSysParm("pos_open_custprint");
                bool openCustPrint = open == "1" ? true : false;
                if (openCustPrint)
                {
                    combPrtWidth.Text = "自定义02";
                }
                else
                {
                    combPrtWidth.Text = "40个字符(大于70mm)";
                }
            }
            #endregion

            // bFlag1 and bFlag2 are always true at this point, because their failures returned
            // earlier. The final message therefore depends only on bFlag3 from the card-reader
            // reload.
            if (bFlag1 && bFlag2 && bFlag3)
            {
                MessageBox.Show("打印机、客显、读卡器、钱箱参数已设置为天宝型号！", RetailGlobal.AppTitle);
            }
            else
            {
                MessageBox.Show("一键设置天宝参数失败，请重试！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Needs a server connection. It then opens the update dialog for list type "1" and
        /// rebuilds the playlist only if that dialog reports success. Local rows are kept;
        /// server-managed rows are replaced by the server's current list.
        /// </summary>
        private void buttonExBUpdate_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            
            FrnAdvertisementUpdate frnAdvertisementUpdate = new FrnAdvertisementUpdate("1");
            frnAdvertisementUpdate.ShowDialog();
            if (frnAdvertisementUpdate._isSucces)
            {
                // Built as a chain of entries, each tagged with its source. Example: local a.mp4
                // plus server b.jpg gives "a.mp4[bd]&<startup>\DoubleScreenFiles\b.jpg[hd]&".
                string tmpStr = string.Empty;
                // Server-managed rows are collected first and removed after the loop. Removing
                // them while enumerating dgvB.Rows would change the collection during the foreach.
                List<DataGridViewRow> list = new List<DataGridViewRow>();
                if (dgvB.Rows.Count > 0)
                {
                    foreach (DataGridViewRow r in dgvB.Rows)
                    {
                        if (r.Cells["hdManageList"].Value.ToString() != "是")
                        { //本地列表
                            tmpStr = tmpStr + r.Cells["filename"].Value.ToString() + "[bd]&";
                        }
                        else
                        { //主动列表
                            list.Add(r);
                        }
                    }
                }
                if (list.Count > 0)
                {
                    foreach (DataGridViewRow dvr in list)
                    {
                        dgvB.Rows.Remove(dvr);
                    }
                }
                // The server value is an '&'-separated list of file names. Empty pieces, such as
                // one after a trailing '&', are skipped below.
                string server_value = _ws.GetBFNameInfoOther("1", RetailGlobal.BranchNo);
                string server_comno = _ws.GetComnoInfoOther("1", RetailGlobal.BranchNo);
                string[] list_temp = server_value.Split('&');
                foreach (string str in list_temp)
                {
                    if (str != "")
                    {
                        // Server file names are stored as full paths under the DoubleScreenFiles
                        // folder next to the executable.
                        string path = Application.StartupPath + "\\DoubleScreenFiles\\" + str.ToString();
                        tmpStr = tmpStr + path + "[hd]&";
                        // The first cell takes RowCount before the add, so new rows are numbered
                        // after the existing ones.
                        dgvB.Rows.Add(new string[3] { dgvB.RowCount.ToString(), path, "是" });
                    }
                }
                // The company number from the server is stored next to the list it came with.
                Gfunc.SetLocalSysParam("pos", "player_list", tmpStr, RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "player_list_comno", server_comno, RetailGlobal.InitFile);
                MessageBox.Show("播放列表更新成功！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Works the same way as the playlist update, but for list type "2" and without an update
        /// dialog. Server entries are stored exactly as returned, with no folder prefix added.
        /// </summary>
        private void buttonExGUpdate_Click(object sender, EventArgs e)
        {
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }

            string tmpStr = string.Empty;
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            // Local rows keep their filepath value with the "[bd]&" tag. Server-managed rows are
            // removed after the loop and rebuilt from the server list.
            if (dgvG.Rows.Count > 0)
            {
                foreach (DataGridViewRow r in dgvG.Rows)
                {
                    if (r.Cells["hdManageAd"].Value.ToString() != "是")
                    { //本地列表
                        tmpStr = tmpStr + r.Cells["filepath"].Value.ToString() + "[bd]&";
                    }
                    else { //主动列表
                        list.Add(r);
                    }
                }
            }
            if (list.Count > 0)
            {
                foreach (DataGridViewRow dvr in list)
                {
                    dgvG.Rows.Remove(dvr);
                }
            }
            string server_value = _ws.GetBFNameInfoOther("2", RetailGlobal.BranchNo);
            string server_comno = _ws.GetComnoInfoOther("2", RetailGlobal.BranchNo);
            string[] list_temp = server_value.Split('&');
            foreach (string str in list_temp)
            {
                if (str != "")
                {
                    tmpStr = tmpStr + str + "[hd]&";
                    dgvG.Rows.Add(new string[3] { dgvG.RowCount.ToString(), str, "是" });
                }
            }
            Gfunc.SetLocalSysParam("pos", "adp_list", tmpStr, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "adp_list_comno", server_comno, RetailGlobal.InitFile);
            MessageBox.Show("广告列表更新成功！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// When advertising is set centrally, column 1 cannot be edited on rows that have a flow_id
        /// and are marked as server-managed. All other cells and rows stay editable.
        /// </summary>
        private void dgvB_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                if (e.ColumnIndex == 1)
                {
                    int k = e.RowIndex;
                    if (SIString.TryStr(dgvB.Rows[k].Cells["flow_id"].Value) != "" && SIString.TryStr(dgvB.Rows[k].Cells["hdManageList"].Value) == "是")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same lock as the playlist grid, applied to the advertisement grid's flow_no and
        /// hdManageAd columns.
        /// </summary>
        private void dgvG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                if (e.ColumnIndex == 1)
                {
                    int k = e.RowIndex;
                    if (SIString.TryStr(dgvG.Rows[k].Cells["flow_no"].Value) != "" && SIString.TryStr(dgvG.Rows[k].Cells["hdManageAd"].Value) == "是")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Starts the secondary-screen program if it is not running, then asks it to show its
        /// settings form. The button is disabled for the duration. Because the catch does not
        /// rethrow, it is re-enabled even after an exception.
        /// </summary>
        private void btnNewDoubleSet_Click(object sender, EventArgs e)
        {
            this.btnNewDoubleSet.Enabled = false;
            try 
            {
                //副屏程序设置
                ViceController.ViceManager viceManager = ViceController.ViceManager.GetViceManager();
                if (!viceManager.IsOn)
                {
                    //主程序信息传递到副屏程序
                    Process p = Process.GetCurrentProcess();
                    string strMsg;
                    // Passes the startup path, an application tag, five placeholder strings, and
                    // the current process id and name. A return of 0 means the program started;
                    // any other value is reported below.
                    int rt = viceManager.InitVice(
                                Application.StartupPath,
                                "ESHOP5",
                                "notNull",
                                "notNull",
                                "notNull",
                                "notNull",
                                "notNull",
                                p.Id,
                                p.ProcessName,
                                out strMsg,
                                0);

                    StringBuilder viceError = new StringBuilder();
                    // Code 2 gets the not-found message and every other code gets the generic
                    // failure text. The message is built first but shown only when rt is non-zero.
                    if (rt == 2)
                    {
                        viceError.Append("未找到副屏程序，请检查后重试！");
                    }
                    else
                    {
                        viceError.Append("副屏设置程序启动失败，请退出系统后重试！");
                    }

                    if (rt != 0)
                    {
                        // The reason text from the call is appended only when it is not empty.
                        if (!string.IsNullOrEmpty(strMsg))
                        {
                            viceError.Append("原因：");
                            viceError.Append(strMsg);
                        }

                        MessageBox.Show(viceError.ToString(), RetailGlobal.AppName);
                    }
                }

                //显示设置界面
                if (viceManager.IsOn)
                {
                    // Status 0 shows a warning, and the settings form is opened only for other statuses.
                    if (viceManager.ViceFromStatus == 0)
                    {
                        MessageBox.Show("副屏界面已经显示，禁止进行设置！", RetailGlobal.AppName);
                    }
                    //显示副屏程序界面
                    else if (!viceManager.ShowSettingFrom())
                    {
                        MessageBox.Show("设置副屏程序失败！", RetailGlobal.AppName);
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("设置副屏程序失败！", RetailGlobal.AppName);
            }
            // Because the catch swallows the exception, this line also runs after a failure.
            this.btnNewDoubleSet.Enabled = true;
        }

        /// <summary>
        /// Fills the path box only when the user confirms a folder. Cancelling leaves the existing
        /// text.
        /// </summary>
        private void btnPOSini_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();
            folder.Description = "请选择文件路径";
            if (folder.ShowDialog() == DialogResult.OK)
            {
                string filepath = folder.SelectedPath;
                this.txtPOSini.Text = filepath;
            }
        }

        /// <summary>
        /// Copies a POS INI and a balance INI from the chosen folder over the current files, then
        /// rereads the settings. rdoLocal selects the browsed folder, which is checked for
        /// emptiness and for the POS INI. Otherwise the fixed copy folder is used and only the POS
        /// INI is checked.
        /// </summary>
        private void btnChangeIni_Click(object sender, EventArgs e)
        {
            if (this.rdoLocal.Checked)
            {
                if (string.IsNullOrEmpty(this.txtPOSini.Text))
                {
                    MessageBox.Show("请选择好eShop4路径！", RetailGlobal.AppTitle);
                    return;
                }
                string filepath = this.txtPOSini.Text + "\\eShop4POS.ini";
                if (!File.Exists(filepath))
                {
                    MessageBox.Show("选择的eShop4路径有误，无法获取其配置！", RetailGlobal.AppTitle);
                    return;
                }
                try
                {
                    // The old POS INI replaces the current one outright. A missing balance INI, or
                    // any other copy error, is reported by the catch, which stops before the reload.
                    File.Copy(filepath, RetailGlobal.InitFile, true);

                    filepath = this.txtPOSini.Text + "\\eShop4Balance.ini";
                    File.Copy(filepath, RetailGlobal.BaSetting, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("配置转移失败！" + ex.Message, RetailGlobal.AppTitle);
                    return;
                }
            }
            else
            {
                // Same copy order as the local branch: the POS INI first, then the balance INI.
                string filepath = this.txtCopyIni.Text + "\\eShop4POS.ini";
                if (!File.Exists(filepath))
                {
                    MessageBox.Show("配置文件不存在，无法获取其配置！", RetailGlobal.AppTitle);
                    return;
                }
                try
                {
                    File.Copy(filepath, RetailGlobal.InitFile, true);

                    filepath = this.txtCopyIni.Text + "\\eShop4Balance.ini";
                    File.Copy(filepath, RetailGlobal.BaSetting, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("配置转移失败！" + ex.Message, RetailGlobal.AppTitle);
                    return;
                }
            }

            // Once both copies succeed, the form rereads its controls from the replaced files.
            // Which loaders run depends on _setType: the POS type reloads every tab, and the
            // balance type reloads only the balance settings.
            if (_setType == Convert.ToInt32(PosSetType.POSSetType))
            {
                // The weight checkbox is made visible only when the server parameter is "1". It is
                // never hidden here.
                if (RetailGlobal.Bll.GetSysParm("pos_show_wgt_dlg") == "1")
                {
                    chkShowWgt.Visible = true;
                }

                GetGeneralSettings();
                GetPosOtherSettings();
                GetPrintHeaderSettings();
                GetPrintDetailSettings();
                GetPrintFooterSettings();
                GetPrintOtherSettings();
                GetPosPrinterSettings();
                GetCardRWSettings();
                GetCalculatePriceSettings();
                InitDouble();
                GetCustomKeySettings();
                GetPluKeysSettings();
                GetSecuritySettings();
                GetPricingScaleSettings();
                Getdiykeysetting();
                Getdiypaykeysetting();

                // Runs after the loaders, so the PLU keys and the print preview use the values
                // just reread.
                InitPluKey();
                PrintView();
            }
            else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
            {
                GetBalanceSettings();
            }
            MessageBox.Show("配置转移成功，无需保存重启程序即可！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// Acts only when this button becomes checked. It disables the browse controls and enables
        /// opening the copy folder. The matching rdoLocal handler does the reverse, so each
        /// unchecking event changes nothing.
        /// </summary>
        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButton2.Checked)
            {
                this.btnPOSini.Enabled = false;
                this.txtPOSini.Enabled = false;
                this.btnOpenCopyDic.Enabled = true;
            }
        }

        private void rdoLocal_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rdoLocal.Checked)
            {
                this.btnPOSini.Enabled = true;
                this.txtPOSini.Enabled = true;
                this.btnOpenCopyDic.Enabled = false;
            }
        }
        /// <summary>
        /// Process.Start with a folder path opens it in the shell. A missing folder is reported,
        /// not created.
        /// </summary>
        private void btnOpenCopyDic_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(this.txtCopyIni.Text))
            {
                MessageBox.Show("文件夹不存在，请手动创建！", RetailGlobal.AppTitle);
                return;
            }
            Process.Start(this.txtCopyIni.Text);
        }

        /// <summary>
        /// The printer-name label and box appear only when the port text is exactly "USB". The
        /// comparison is case-sensitive.
        /// </summary>
        private void cbxSBPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblSBPrinterName.Visible = cbxSBPort.Text.Equals("USB");
            txtSBPrinterName.Visible = cbxSBPort.Text.Equals("USB");
        }

        /// <summary>
        /// Every gift-certificate sub-option follows the main checkbox, so none can be edited while
        /// it is unchecked.
        /// </summary>
        private void chkPrtGiftCert_CheckedChanged(object sender, EventArgs e)
        {
            grCoupon.Enabled = chkPrtGiftCert.Checked;
            chkPrtGiftvailddate.Enabled = chkPrtGiftCert.Checked;
            chkPrtGiftweek.Enabled = chkPrtGiftCert.Checked;
            chkPrtGiftuseamt.Enabled = chkPrtGiftCert.Checked;
            chkPrtGiftmemo.Enabled = chkPrtGiftCert.Checked;
            txtPrtGiftmemo.Enabled = chkPrtGiftCert.Checked;
        }

        /// <summary>
        /// Stores both UnionPay flags as "1" or "0". Any exception from the INI write reaches the
        /// caller, so a return value is always true.
        /// </summary>
        private bool SaveUnionPaySet()
        {
            try
            {
                Gfunc.SetLocalSysParam("pos", "IsUseUnionPay", IsUnionPay.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "IsUnionPayPrint", IsUnionPayPrint.Checked ? "1" : "0", RetailGlobal.InitFile);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// A flag is checked only for the exact value "1". A missing key reads as "0", which leaves
        /// the box unchecked.
        /// </summary>
        private void GetUnionPayParam()
        {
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

        /// <summary>
        /// Opens the UnionPay settings dialog modally. Nothing is read back from it here.
        /// </summary>
        private void btnUnionPay_Click(object sender, EventArgs e)
        {
            FrmUnionPaySettings frmSetup = new FrmUnionPaySettings();
            frmSetup.ShowDialog();
        }

        /// <summary>
        /// Stores the auto-download flag as "1" or "0". As in SaveUnionPaySet, failures reach the
        /// caller as exceptions, so a return value is always true.
        /// </summary>
        private bool SaveAutoDownPic()
        {
            try
            {
                Gfunc.SetLocalSysParam("pos", "IsAutoDownPic", IsAutoDownPic.Checked ? "1" : "0", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "IsAutoDownPic", IsAutoDownPic.Checked ? "1" : "0", RetailGlobal.InitFile);
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// The box is checked only when the stored value is exactly "1". A missing key defaults to
        /// "0".
        /// </summary>
        private void GetAutoDownPic()
        {
            if (Gfunc.GetLocalSysParam("pos", "IsAutoDownPic", "0", RetailGlobal.InitFile) == "1")
            {
                IsAutoDownPic.Checked = true;
            }
            else
            {
                IsAutoDownPic.Checked = false;
            }
        }

        /// <summary>
        /// Only exceptions reach the catch. DownloadFile reports its own failures through a false
        /// return, which is not checked here.
        /// </summary>
        public void IncPicDown_Click(object sender, EventArgs e)
        {
            try
            {
                IncByPicDown();
                MessageBox.Show("增量下载商品图片成功！", RetailGlobal.AppTitle);
            }
            catch (Exception )
            {
                MessageBox.Show("增量下载商品图片失败！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Applies picture change records. Rows with change_type "D" delete the local file and rows
        /// with "I" download it, while other types are ignored. A null or empty table does nothing.
        /// </summary>
        public void IncByPicDown()
        {
            DataTable dt = RetailGlobal.Bll.GetItemDataPic();
            if (dt != null && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    if (dr["change_type"].ToString() == "D")
                    {
                        // "~" marks the application root. Example: with startup C:\App,
                        // "~/pic/01/a.jpg" becomes C:\App\pic\01\a.jpg.
                        string delpathFile = dr["item_picture"].ToString().Replace("~", Application.StartupPath).Replace("/", "\\");
                        // Records whose resolved path falls outside the application folder are
                        // skipped, not deleted.
                        if (!IsUnderStartupPath(delpathFile))
                        {
                            continue;
                        }
                        FileInfo fileInfo = new FileInfo(delpathFile);
                        if (fileInfo.Exists)
                        {
                            fileInfo.Delete();
                        }
                    }
                    if (dr["change_type"].ToString() == "I")
                    {
                        // The URL keeps the forward slashes; only the local path is converted.
                        // Example: "~/pic/01/a.jpg" becomes ServerUrl + "/pic/01/a.jpg".
                        string url = dr["item_picture"].ToString().Replace("~", RetailGlobal.ServerBll.ServerUrl);
                        string _localFile = dr["item_picture"].ToString().Replace("~", Application.StartupPath).Replace("/", "\\");
                        DownloadFile(url, _localFile);
                    }
                }
            }

        }

        /// <summary>
        /// GetFullPath folds ".." segments, so C:\App\..\Windows\a.jpg resolves to C:\Windows\a.jpg
        /// and fails the test. The added trailing backslash stops C:\App2\x from matching C:\App.
        /// The startup folder itself also fails, since "C:\App" does not start with "C:\App\". Any
        /// exception, such as invalid path characters, returns false.
        /// </summary>
        private static bool IsUnderStartupPath(string path)
        {
            try
            {
                string basePath = Path.GetFullPath(Application.StartupPath).TrimEnd('\\') + "\\";
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns false without touching disk when the target is outside the application folder.
        /// Otherwise it creates the target folder, streams the response into the file in 1024-byte
        /// chunks, and turns any exception into false.
        /// </summary>
        private bool DownloadFile(string httpUrl, string localFile)
        {
            try
            {
                if (!IsUnderStartupPath(localFile))
                {
                    return false;
                }

                // Takes everything before the last backslash. Example: C:\App\pic\01\a.jpg gives
                // C:\App\pic\01. With no backslash, Substring throws and the method returns false.
                string localFolder = localFile.Substring(0, localFile.ToString().LastIndexOf("\\"));
                if (!Directory.Exists(localFolder))
                {
                    Directory.CreateDirectory(localFolder);
                }

                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(httpUrl);
                HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                long totalLength = httpWebResponse.ContentLength;
                Stream stream = httpWebResponse.GetResponseStream();

                // FileMode.Create replaces any existing file of the same name.
                Stream stream2 = new FileStream(localFile, FileMode.Create);

                long totalLengthTmp = 0;
                byte[] bytes = new byte[1024];
                int length = stream.Read(bytes, 0, bytes.Length);
                while (length > 0)
                {
                    totalLengthTmp += length;
                    // Processes pending window messages between chunks, so the form keeps
                    // repainting during a large download.
                    Application.DoEvents();
                    stream2.Write(bytes, 0, length);
                    length = stream.Read(bytes, 0, bytes.Length);
                }

                stream2.Close();
                stream.Close();

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Full sync: fetches the server file list, deletes local files that are not in it, then
        /// downloads the listed files that are missing locally. Deletion runs first on the same
        /// list text.
        /// </summary>
        private void AllPicDown_Click(object sender, EventArgs e)
        {
            try
            {
                string fileInfo = _ws.GetFileListByPic();

                DifferentByDel(fileInfo);

                DifferentByDownload(fileInfo);

                DataTable dt = RetailGlobal.Bll.GetItemDataPic();
                MessageBox.Show("全部下载商品图片成功！", RetailGlobal.AppTitle);
            }
            catch (Exception)
            {
                MessageBox.Show("全部下载商品图片失败！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// The first comma-separated item is the picture root and the rest are files. Files in each
        /// direct subfolder of the root are deleted when their name appears nowhere in the list.
        /// Files directly in the root and in deeper folders are not examined. Example: with
        /// "~/pic,~/pic/01/a.jpg", pic\01\b.jpg is deleted and a.jpg is kept.
        /// </summary>
        private bool DifferentByDel(string fileStr)
        {

            string[] localFiles = fileStr.Split(',');
            string fileServerPath = localFiles[0].Replace("~", Application.StartupPath).Replace("/", "\\");

            // Nothing is created or deleted when the root resolves outside the application folder.
            if (!IsUnderStartupPath(fileServerPath))
            {
                return false;
            }

            if (!Directory.Exists(fileServerPath))
            {
                Directory.CreateDirectory(fileServerPath);
            }

            DirectoryInfo di = new DirectoryInfo(fileServerPath);
            DirectoryInfo[] folders = di.GetDirectories();
            foreach (DirectoryInfo d in folders)
            {
                FileInfo[] files = d.GetFiles();
                foreach (FileInfo f in files)
                {
                    // This is a case-sensitive substring test on the whole list text, not a
                    // comparison against each entry.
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
            //去掉服务器中保存的路径
            fileStr = fileStr.Substring((fileStr.IndexOf(',') + 1));
            string[] localFiles = fileStr.Split(',');
            foreach (string item in localFiles)
            {
                string _localFile = item.Replace("~", Application.StartupPath).Replace("/", "\\");
                FileInfo fileInfo = new FileInfo(_localFile);
                // Only missing files are downloaded. An existing file is kept whatever its
                // content.
                if (!fileInfo.Exists)
                {
                    string _OriginalFile = item.Replace("~", RetailGlobal.ServerBll.ServerUrl);
                    DownloadFile(_OriginalFile, _localFile);
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the weighing-mode hint for the selected scale model. The label is cleared first,
        /// so models without a case show no text.
        /// </summary>
        private void combMachine_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblVIVAMess.Text = "";
            switch (combMachine.SelectedItem.ToString())
            {
                case "托利多ACS-SY(VIVA)":
                    lblVIVAMess.Text = "取重模式：连续应答式； 协议类型：Dialog02/04.";
                    break;
                case "迪宝 G100":
                    lblVIVAMess.Text = "取重模式：应答式； 协议类型：DOLAR/SAMSUNG ESPAÑA.";
                    break;

                case "顶尖(PS1XD)":
                    // This model's hint depends on RetailGlobal.Isps1xdCom.
                    if (RetailGlobal.Isps1xdCom)
                    {
                        lblVIVAMess.Text = "取重模式：D3 模式.";
                    }
                    else
                    {
                        lblVIVAMess.Text = "取重模式：C2 或 D2 模式.";
                    }
                    break;

                case "顶尖(PS1X)":
                    lblVIVAMess.Text = "取重模式：C2 模式.";
                    break;

                case "大华ACS-15-Ab计价秤":
                    lblVIVAMess.Text = "通信模式：RS232-2；设置方式：同时按‘清除’和‘6’，再按‘2’，按‘累计’确认。";
                    break;
            }
        }

        /// <summary>
        /// Chooses the label from the tab key and sets its text. Red is applied only when asked and
        /// is never reset here. An unknown tab key changes nothing.
        /// </summary>
        private void showTips(string tabType, string strTips,bool isColorRed=false)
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
            }
        }

        /// <summary>
        /// Passes the pressed key and its button to SetKeys, tagged for the totals shortcut tab.
        /// </summary>
        private void btnKeyPreviewKeyDown2Tot(object sender, PreviewKeyDownEventArgs e)
        {
            SetKeys((Button)sender, e.KeyCode, "totShortcutKey");
            return;
        }

        /// <summary>
        /// Same as the totals handler, but tagged for the general shortcut tab.
        /// </summary>
        private void btnKeyPreviewKeyDown2General(object sender, PreviewKeyDownEventArgs e)
        {
            SetKeys((Button)sender, e.KeyCode, "generalShortcutKey");
            return;
        }

        /// <summary>
        /// Adding sale quantities and showing the quantity exclude each other. Checking this box
        /// clears chkShowNum, and unchecking it also clears and disables chkAddWeight.
        /// </summary>
        private void chkSaleNumAdd_CheckedChanged(object sender, EventArgs e)
        {
            chkAddWeight.Enabled=chkSaleNumAdd.Checked;

            chkShowNum.Enabled = !chkSaleNumAdd.Checked;
            if (!chkSaleNumAdd.Checked)
            {
                chkAddWeight.Checked = chkSaleNumAdd.Checked;
            }
            else
            {
                chkShowNum.Checked = false;
            }
        }

        /// <summary>
        /// Clearing the other box re-enters its handler, which does nothing because that box is now
        /// unchecked, so the two handlers do not loop.
        /// </summary>
        private void chk_windowskey_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_windowskey.Checked)
            {
                chk_IsKeepTaskbar.Checked = false;
            }
        }

        private void chk_IsKeepTaskbar_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_IsKeepTaskbar.Checked)
            {
                chk_windowskey.Checked = false;
            }
        }

        /// <summary>
        /// Enabling the flow-number code defaults to the barcode option. Disabling it clears both
        /// options.
        /// </summary>
        private void cbxFlowNoBarcode_CheckedChanged(object sender, EventArgs e)
        {
            if (cbxFlowNoBarcode.Checked)
            {
                gbFlowNoBarcode.Enabled = true;
                rbBarCode.Checked = true;
            }
            else
            {
                gbFlowNoBarcode.Enabled = false;
                rbBarCode.Checked = false;
                rbQCode.Checked = false;
            }
        }

        /// <summary>
        /// The success or failure message depends only on whether Gfunc.DoubleDownloadData throws.
        /// </summary>
        private void AllPlayDown_Click(object sender, EventArgs e)
        {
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
    }
}
