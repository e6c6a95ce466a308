/*
 * Handles the settings form's function-key, best-seller, server-sync and scale-export actions.
 * Function-key buttons keep their chosen function id in Tag; setDiykeySettings reads those tags,
 * fills in defaults, rejects duplicates and saves the result through RetailGlobal.Bll, with
 * GetKeyFunc resolving ids against RetailGlobal.FunKeys. The best-seller grid dgvItem is bound to
 * a DataTable (DtSource) that the add, select, delete, load and cell-edit handlers change
 * directly, and SetPluKeyItem turns its rows into records. The upload and download handlers move
 * the settings file and key tables between the local store and RetailGlobal.ServerBll, with
 * _setType choosing the POS file or the balance file, and reload the form's controls after a
 * download.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using eShop5POS.MODEL;
using eShop5POS.Commen;
namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        #region 功能自定义按钮事件
        /// <summary>
        /// 按键定制零售界面快捷键按钮点击事件
        /// </summary>
        private void buttonForPos1_Click(object sender, EventArgs e)
        {
            string retrun_key;//函数返回的按键值
            FrmkeyDiy frmkdiy = new FrmkeyDiy();
            DialogResult result = frmkdiy.ShowDialog();
            // Nothing changes unless the key dialog returns OK with a non-empty key.
            if (result == DialogResult.OK)
            {
                retrun_key = frmkdiy.retrun_key;
                if (!string.IsNullOrEmpty(retrun_key))
                {
                    // GetKeyFunc returns a single-space pos_key for "&&" entries, which counts as
                    // non-empty here. Such a button therefore shows the function name followed by
                    // a space.
                    if (!string.IsNullOrEmpty(GetKeyFunc(retrun_key).pos_key)) //按键表存在数据
                    {
                        ((ButtonForPos)sender).MyText = GetKeyFunc(retrun_key).func_name + GetKeyFunc(retrun_key).pos_key;   //获取按键表里对应的功能和键

                        ((ButtonForPos)sender).Tag = string.IsNullOrEmpty(retrun_key) ? "tot" : retrun_key;
                    }
                    else //没有
                    {
                        ((ButtonForPos)sender).MyText = GetKeyFunc(retrun_key).func_name;  //获取按键表里对应的功能

                        ((ButtonForPos)sender).Tag = string.IsNullOrEmpty(retrun_key) ? "tot" : retrun_key;
                    }
                }
            }
        }

        /// <summary>
        /// 设置按键界面的设置
        /// </summary>
        /// <returns></returns>
        private bool setDiykeySettings()
        {
            List<MODEL.t_rm_function_diy> fd = new List<MODEL.t_rm_function_diy>();
            MODEL.t_rm_function_diy tg;
            // Only flow ids 30–34 (the five buttonForPos buttons) and 40–49 (the ten btnVerHot
            // buttons) produce records. The default branch skips 35–39 and 50, so 15 records are
            // built.
            for (int i = 30; i <= 50; i++)
            {
                tg = new MODEL.t_rm_function_diy();
                tg.flow_id = SIString.TryStr(i);
                string keytag = "num";//默认为数量
                switch (i)
                {
                    case 30:
                        // An empty tag falls back to a fixed default id for that slot. Tags are
                        // lower-cased so the duplicate check and the GetKeyFunc lookup both
                        // compare in lower case.
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos1.Tag).ToLower()) ? "lok" : SIString.TryStr(this.buttonForPos1.Tag).ToLower();
                        break;
                    case 31:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos2.Tag).ToLower()) ? "vipq" : SIString.TryStr(this.buttonForPos2.Tag).ToLower();
                        break;
                    case 32:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos3.Tag).ToLower()) ? "dwn" : SIString.TryStr(this.buttonForPos3.Tag).ToLower();
                        break;
                    case 33:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos4.Tag).ToLower()) ? "caa" : SIString.TryStr(this.buttonForPos4.Tag).ToLower();
                        break;
                    case 34:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.buttonForPos5.Tag).ToLower()) ? "stq" : SIString.TryStr(this.buttonForPos5.Tag).ToLower();
                        break;
                    case 40:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot1.Tag).ToLower()) ? "num" : SIString.TryStr(this.btnVerHot1.Tag).ToLower();
                        break;
                    case 41:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot2.Tag).ToLower()) ? "can" : SIString.TryStr(this.btnVerHot2.Tag).ToLower();
                        break;
                    case 42:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot3.Tag).ToLower()) ? "prc" : SIString.TryStr(this.btnVerHot3.Tag).ToLower();
                        break;
                    case 43:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot4.Tag).ToLower()) ? "dct" : SIString.TryStr(this.btnVerHot4.Tag).ToLower();
                        break;
                    case 44:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot5.Tag).ToLower()) ? "giv" : SIString.TryStr(this.btnVerHot5.Tag).ToLower();
                        break;
                    case 45:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot6.Tag).ToLower()) ? "mmo" : SIString.TryStr(this.btnVerHot6.Tag).ToLower();
                        break;
                    case 46:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot7.Tag).ToLower()) ? "tchc" : SIString.TryStr(this.btnVerHot7.Tag).ToLower();
                        break;
                    case 47:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot8.Tag).ToLower()) ? "gdj" : SIString.TryStr(this.btnVerHot8.Tag).ToLower();
                        break;
                    case 48:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot9.Tag).ToLower()) ? "ord" : SIString.TryStr(this.btnVerHot9.Tag).ToLower();
                        break;
                    case 49:
                        keytag = string.IsNullOrEmpty(SIString.TryStr(this.btnVerHot10.Tag).ToLower()) ? "opu" : SIString.TryStr(this.btnVerHot10.Tag).ToLower();
                        break;
                    default:
                        continue;
                }
                tg.func_id = keytag.Trim();
                tg.func_name = GetKeyFunc(keytag).func_name;
                tg.pos_key = GetKeyFunc(keytag).pos_key;
                // Duplicates are found by func_id after trim and lower-casing. Example:
                // buttonForPos1.Tag "NUM" becomes "num", and an empty btnVerHot1 also defaults to
                // "num", so slot 40 finds slot 30's record and the method stops.
                MODEL.t_rm_function_diy t1 = fd.Find(o => o.func_id == keytag.Trim());
                if (t1 != null)
                {
                    MessageBox.Show("功能键【" + tg.func_name + "】设置重复，请重新设置！", RetailGlobal.AppTitle);
                    // The return comes before SetDiyKey, so a duplicate leaves the stored keys and
                    // the ini flag unchanged.
                    return false;


                }
                fd.Add(tg);
            }

            // Every slot has been checked before this point, so the whole set is saved in one
            // call.
            RetailGlobal.Bll.SetDiyKey(fd);

            //设置Ini文件为手工设置快捷菜单
            SIIniFile.SetLocalSysParam("pos", "is_manually_edit_sales_shortcuts", "1", System.Windows.Forms.Application.StartupPath + "\\sxebakPOS.ini");
            return true;
        }


        #endregion





        #region     SetPluKeyItem 设置畅销商品
        /// <summary>
        /// 设置畅销商品
        /// </summary>
        public bool SetPluKeyItem()
        {
            List<MODEL.t_sys_plukey_item> pk = new List<MODEL.t_sys_plukey_item>();

            foreach (DataGridViewRow dvr in dgvItem.Rows)
            {
                string itemno = SIString.TryStr(dvr.Cells["item_no"].Value).Trim();
                string itemname = SIString.TryStr(dvr.Cells["item_name"].Value).Trim();
                string memo = SIString.TryStr(dvr.Cells["memo"].Value).Trim();
                if (itemno == string.Empty || itemname == string.Empty)
                {
                    continue;
                }
                MODEL.t_sys_plukey_item tg = new MODEL.t_sys_plukey_item();

                tg.item_no = itemno;
                tg.item_name = itemname;
                tg.memo = memo;
                // Each record is stamped with the current store number, so the saved list belongs
                // to that store.
                tg.branch_no = RetailGlobal.StoreNo;

                pk.Add(tg);
            }
            RetailGlobal.Bll.SetPluKeyItem(pk);
            return true;

        }

        #endregion

        #region 获取功能按钮信息
        /// <summary>
        /// 获取功能按钮信息
        /// </summary>
        /// <param name="funcName"></param>
        /// <returns></returns>
        private MODEL.t_rm_function GetKeyFunc(string funcName)
        {
            foreach (KeyValuePair<string, MODEL.t_rm_function> keyKp in RetailGlobal.FunKeys)
            {
                if (SIString.TryStr(keyKp.Value.func_id).Trim().ToLower() == funcName.ToLower())//找到对应的功能按键
                {
                    // When the dictionary key contains "&&", a new object is returned with pos_key
                    // set to one space and the other fields copied. Otherwise the stored object
                    // itself is returned.
                    return keyKp.Key.Contains("&&") ? new MODEL.t_rm_function { func_id = funcName, func_name = keyKp.Value.func_name, func_udname = keyKp.Value.func_udname, pos_key = " " } : keyKp.Value;//如果键值对里面的key包含了&&，则占位为空格
                }
            }
            return null;
        }
        #endregion


       


        /// <summary>
        /// Handling this event shows the grid's data error as a message box in place of the
        /// DataGridView's default error dialog.
        /// </summary>
        private void dGVplukeys_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, RetailGlobal.AppTitle);
        }
        private void btnVouchers_Click(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Pushes this POS's settings file to the server, tagged with branch, POS and cashier. For
        /// POS settings it also pushes the best-seller and function-key tables.
        /// </summary>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确定要将当前设置上传到服务器吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Save runs first so the file read below holds the form's current values.
                Save();//防止未保存，需要先进行保存
                // && binds tighter than ||, so this reads as (POS type with no InitFile) or
                // (balance type with no BaSetting).
                if (!File.Exists(RetailGlobal.InitFile) && _setType == Convert.ToInt32(PosSetType.POSSetType) || !File.Exists(RetailGlobal.BaSetting) && _setType == Convert.ToInt32(PosSetType.BaSetType))
                {
                    MessageBox.Show("请先保存", RetailGlobal.AppTitle);
                    return;
                }

                // Any _setType other than the POS type reads the balance settings file.
                string filePath = _setType == Convert.ToInt32(PosSetType.POSSetType) ? RetailGlobal.InitFile : RetailGlobal.BaSetting;

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {

                    string errInfo = "";
                    // The buffer is sized to the whole file and filled with a single Read call.
                    byte[] bys = new byte[fs.Length];
                    fs.Read(bys, 0, bys.Length);


                    bool ret = RetailGlobal.ServerBll.UploadPosSettings(RetailGlobal.BranchNo, RetailGlobal.PosId, bys, _setType, RetailGlobal.CashierNo);
                    // A failed settings upload only records an error message; the key tables below
                    // are still uploaded.
                    if (!ret)
                    {
                        errInfo = "参数设置失败！";
                    }

                    if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                    {
                        // The server key is branch number followed by POS id, the same string
                        // btnDownload_Click later splits back apart.
                        string posKey = RetailGlobal.BranchNo + RetailGlobal.PosId;
                        //上传快捷键设置
                        try
                        {
                            DataTable dt = RetailGlobal.Bll.GetPluKeyDt();
                            dt.TableName = "t_sys_plukey";
                            // Empty tables are not sent. The TableName assignments above name each
                            // table before it is handed to the server call.
                            if (dt.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosPluKey(dt, posKey);
                            }

                            DataTable dt1 = RetailGlobal.Bll.GetFuncKeysDt();
                            dt1.TableName = "t_rm_function";
                            if (dt1.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosFuncKey(dt1, posKey);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures are appended to errInfo, so one final message can report
                            // both the settings failure and the key failure.
                            errInfo += "\n快捷键设置失败：" + ex.Message;
                        }
                    }

                    if (string.IsNullOrEmpty(errInfo))
                    {
                        MessageBox.Show("设置成功", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(errInfo, RetailGlobal.AppTitle);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the settings stored on the server, lets the user pick one, then overwrites the
        /// local POS settings file and key tables and reloads the form.
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            DataTable dt = RetailGlobal.ServerBll.GetPosInfoList(RetailGlobal.PosId, "");

            if (dt == null || dt.Rows.Count <= 0)
            {
                MessageBox.Show("当前暂无设置信息", RetailGlobal.AppTitle);
                return;
            }

            FrmPosSelect frm = new FrmPosSelect(dt);
            frm.ShowDialog();

            // An empty PosId from the selection form means nothing was chosen, and nothing is
            // changed.
            if (!string.IsNullOrEmpty(frm.PosId))
            {
                if (MessageBox.Show("获取将覆盖本地设置,确定要从服务器获取设置吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // The selected id is read as four characters of branch number followed by four
                    // of POS id, e.g. "00010002" gives branch "0001" and POS "0002". An id shorter
                    // than eight characters makes Substring throw.
                    string branchNo = frm.PosId.Substring(0, 4);
                    string posId = frm.PosId.Substring(4, 4);


                    byte[] bys = RetailGlobal.ServerBll.GetPosSetting(branchNo, posId);

                    // FileMode.Create truncates any existing InitFile, so the downloaded bytes
                    // replace it completely. This handler always writes InitFile, whatever
                    // _setType is.
                    using (FileStream fs = new FileStream(RetailGlobal.InitFile, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bys, 0, bys.Length);
                        fs.Flush();
                    }
                    //下载快捷键设置
                    try
                    {
                        DataTable funcDt = RetailGlobal.ServerBll.GetPosFuncKey(branchNo + posId);
                        // Local key tables are replaced only when the server returns rows, so an
                        // empty server table leaves the local keys as they were.
                        if (funcDt != null && funcDt.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetFuncKeys(funcDt);//设置快捷键
                        }

                        DataTable pukDt = RetailGlobal.ServerBll.GetPosPluKey(branchNo + posId);
                        if (pukDt != null && pukDt.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetPluKeys(pukDt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("服务获取数据出错：" + ex.Message, RetailGlobal.AppTitle);
                        // By this point the settings file has already been overwritten; returning
                        // here skips the reload and the success message.
                        return;
                    }

                    //初始化界面
                    GetGeneralSettings();
                    // These calls reload every settings section from the newly written data, so
                    // the controls show the downloaded values and not the ones in memory.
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

                    InitKitchenPrinter();

                    InitLabelPrintFormatOfYBZ();
                    InitLabelPrinterSetting();
                    InitLabelPrintFormat();
                    InitKitchenDetailFormat();


                    MessageBox.Show("获取设置信息成功！", RetailGlobal.AppTitle);
                }
            }
        }
        //设置服务器默认值
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            // Like btnUpload_Click, but it uses the upload overloads that take no cashier and no
            // branch/POS key for the tables, and it does not call Save first. An unsaved form
            // therefore uploads whatever file is already on disk.
            if (MessageBox.Show("确定要将当前设置为服务器默认值吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // && binds tighter than ||: the user is stopped only when the file for the current
                // _setType is missing.
                if (!File.Exists(RetailGlobal.InitFile) && _setType == Convert.ToInt32(PosSetType.POSSetType) || !File.Exists(RetailGlobal.BaSetting) && _setType == Convert.ToInt32(PosSetType.BaSetType))//根据设置类型判断,用posset.sxe还是basetting.sxe文件
                {
                    MessageBox.Show("请先保存", RetailGlobal.AppTitle);
                    return;
                }

                string filePath = _setType == Convert.ToInt32(PosSetType.POSSetType) ? RetailGlobal.InitFile : RetailGlobal.BaSetting;

                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))//将文件从本地读出来，从流转换成数组
                {

                    string errInfo = "";
                    byte[] bys = new byte[fs.Length];
                    fs.Read(bys, 0, bys.Length);


                    // A failure is recorded but does not stop the key-table uploads that follow.
                    bool ret = RetailGlobal.ServerBll.UploadPosSetting(RetailGlobal.BranchNo, RetailGlobal.PosId, bys, _setType);
                    if (!ret)
                    {
                        errInfo = "参数设置失败！";
                    }

                    if (_setType == Convert.ToInt32(PosSetType.POSSetType))//如果是POS参数信息设置
                    {
                        //上传快捷键设置
                        try
                        {
                            DataTable dt = RetailGlobal.Bll.GetPluKeyDt();
                            dt.TableName = "t_sys_plukey";
                            if (dt.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosPluKey(dt);
                            }

                            DataTable dt1 = RetailGlobal.Bll.GetFuncKeysDt();
                            dt1.TableName = "t_rm_function";
                            if (dt1.Rows.Count > 0)
                            {
                                RetailGlobal.ServerBll.UploadPosFuncKey(dt1);
                            }
                        }
                        catch (Exception ex)
                        {
                            errInfo += "\n快捷键设置失败：" + ex.Message;
                        }
                    }

                    if (string.IsNullOrEmpty(errInfo))
                    {
                        MessageBox.Show("设置成功", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(errInfo, RetailGlobal.AppTitle);
                    }
                }


            }

        }


        //获取服务器默认值
        private void btnGetDefault_Click(object sender, EventArgs e)
        {
            // Downloads the server's default settings for the current _setType, overwrites the
            // matching local file and reloads the affected controls.
            if (MessageBox.Show("获取将覆盖本地设置,确定要从服务器获取默认值吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                {
                    #region POS设置
                    // The POS branch writes InitFile, replaces both key tables and reloads the POS
                    // sections. The balance branch below writes only BaSetting and reloads the
                    // balance section.
                    byte[] bys = RetailGlobal.ServerBll.GetPosSetting(Convert.ToInt32(PosSetType.POSSetType));

                    using (FileStream fs = new FileStream(RetailGlobal.InitFile, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bys, 0, bys.Length);
                        fs.Flush();
                    }

                    //下载快捷键设置
                    try
                    {
                        DataTable dt = RetailGlobal.ServerBll.GetPosFuncKey();
                        // Each key table is replaced only when the server returns rows.
                        if (dt != null && dt.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetFuncKeys(dt);
                        }

                        DataTable pukDt = RetailGlobal.ServerBll.GetPosPluKey();
                        if (pukDt != null && pukDt.Rows.Count > 0)
                        {
                            RetailGlobal.Bll.SetPluKeys(pukDt);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("服务获取数据出错：" + ex.Message, RetailGlobal.AppTitle);
                        // Any error while downloading the keys ends the handler after InitFile has
                        // already been rewritten; the reload and the success message are skipped.
                        return;
                    }


                    //初始化界面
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
                    //将账户密码信息加载到界面上
                    GetSecuritySettings();
                    GetPricingScaleSettings();
                    #endregion
                }
                else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
                {
                    // Only the settings bytes are downloaded for the balance type; no key tables
                    // apply.
                    byte[] bys = RetailGlobal.ServerBll.GetPosSetting(Convert.ToInt32(PosSetType.BaSetType));

                    using (FileStream fs = new FileStream(RetailGlobal.BaSetting, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(bys, 0, bys.Length);
                        fs.Flush();
                    }

                    GetBalanceSettings();
                    
                }

                MessageBox.Show("获取成功", RetailGlobal.AppTitle);
            }
        }

        //生成秤条码文件，并下传电子秤
        private void btnDown_Click(object sender, EventArgs e)
        {
            #region
            // The scale type is taken from the first character of the combo text, and only "B"
            // proceeds. Empty text makes Substring throw.
            string mCode = cbBBarscale.Text.Trim().Substring(0, 1);
            if (mCode != "B")
            {
                MessageBox.Show("目前只支持碧彩电子秤下传功能！", RetailGlobal.AppTitle);
                return;
            }
            // An empty grid produces no file and opens no download form.
            if (dGVSpitem.Rows.Count <= 0)
            {
                return;
            }
            string path = Application.StartupPath + "\\PLUIN.txt";
            FileStream FUSList = new FileStream(path, FileMode.Create, FileAccess.Write);
            // The file is written in GB2312 encoding to PLUIN.txt in the application folder;
            // FileMode.Create replaces any earlier export.
            StreamWriter fwList = new StreamWriter(FUSList, Encoding.GetEncoding("GB2312"));
            string context = string.Empty;
            DataTable dt = dGVSpitem.DataSource as DataTable;            
            // A header line from writeTitle comes first, then one line per DataTable row from
            // writeToLocal. Empty results are skipped, so they leave no blank lines.
            context =writeTitle();
            if (!string.IsNullOrEmpty(context))
            {
                fwList.WriteLine(context);
                context = "";
            }
            // The loop walks the bound DataTable's rows, not the grid's visible rows.
            foreach (DataRow row in dt.Rows)
            {
                context = writeToLocal(row);
                if (!string.IsNullOrEmpty(context))
                {
                    fwList.WriteLine(context);                    
                }
            
            }
            // Both streams are closed before FrmDownLoad opens, so the file is complete on disk
            // when the scale download starts.
            fwList.Close();
            FUSList.Close();            
                FrmDownLoad downLoad = new FrmDownLoad(mCode);
                downLoad.ShowDialog();
            #endregion
        }

        private void combRWName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReSetRWType();
        }

        /// <summary>
        /// Rebuilds the card-type list each time the reader name changes. The selection always
        /// returns to "M1", and "M12" is listed only when RetailGlobal.MHM12Rewrite is set.
        /// </summary>
        private void ReSetRWType()
        {
            combRWIcType.Items.Clear();
            combRWIcType.Items.Add("M1");
            if (RetailGlobal.MHM12Rewrite)
            {
                combRWIcType.Items.Add("M12");
            }
            combRWIcType.Items.Add("SLE4442");
            combRWIcType.Items.Add("SLE4428");
            combRWIcType.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows a warning only when the option is turned on; turning it off says nothing.
        /// </summary>
        private void chkPrintMorePage_CheckedChanged(object sender, EventArgs e)
        {
            if (chkPrintMorePage.Checked)
            {
                MessageBox.Show("该参数仅支持联纸打印机，普通打印机请勿选择！", RetailGlobal.AppTitle);
            }
        }
        /// <summary>
        /// 选择Logo图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLogo_Click(object sender, EventArgs e)
        {
            // Any file type can be picked. The path goes to the text box and the picture box loads
            // the image from that same path.
            OpenFileDialog openLogo = new OpenFileDialog();
            openLogo.Multiselect = false;
            DialogResult res = openLogo.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtLogoAddr.Text = openLogo.FileName;
                pbLogo.ImageLocation = openLogo.FileName;
            }

        }

        /// <summary>
        /// 选择底部图片
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog openLogo = new OpenFileDialog();
            openLogo.Multiselect = false;
            DialogResult res = openLogo.ShowDialog();
            if (res == DialogResult.OK)
            {
                txtBImageAddr.Text = openLogo.FileName;
                pbBImage.ImageLocation = openLogo.FileName;
            }
        }

        private void chbVIVA8217_CheckedChanged(object sender, EventArgs e)
        {
            // The label only describes the weighing mode and protocol that go with the checkbox
            // state.
            if (chbVIVA8217.Checked)
            {
                lblVIVAMess.Text = "取重模式：8217 模式；  协议类型：8217 Mettler Toledo";
            }
            else
            {
                lblVIVAMess.Text = "取重模式：连续应答式；  协议类型：Dialog02/04";
            }
        }

        /// <summary>
        /// Either checkbox clears the other on any change, so at most one can be checked. A
        /// CheckBox raises CheckedChanged only when its value changes, so setting an
        /// already-cleared box to false triggers nothing further.
        /// </summary>
        private void chkChooseDisPrcWay_CheckedChanged(object sender, EventArgs e)
        {
            chkChooseDisPrcWay2.Checked = false;
        }

        private void chkChooseDisPrcWay2_CheckedChanged(object sender, EventArgs e)
        {
            chkChooseDisPrcWay.Checked = false;
        }


        /// <summary>
        /// Continuous weighing turns off and disables chkShowWgt. Only the checked case is handled,
        /// so chkShowWgt stays disabled after chkContinuity is cleared.
        /// </summary>
        private void chkContinuity_CheckedChanged(object sender, EventArgs e)
        {
            if (chkContinuity.Checked)
            {
                chkShowWgt.Checked = false;
                chkShowWgt.Enabled = false;
            }
        }

        /// <summary>
        /// chkContinuity is usable only while automatic mode is on; clearing automatic mode also
        /// clears and disables it.
        /// </summary>
        private void chkIsAuto_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIsAuto.Checked)
            {
                chkContinuity.Enabled = true;
            }
            else
            {
                chkContinuity.Checked = false;
                chkContinuity.Enabled = false;
            }
        }

        private void btnDrawerFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog openDialog = new OpenFileDialog();

            // The picker is limited to .exe files, since the drawer option takes a driver
            // executable.
            openDialog.Filter = "exe文件(*.exe)|*.exe";

            if (openDialog.ShowDialog() == DialogResult.OK)
            {
                txtDrawerFile.Text = openDialog.FileName;
            }
        }

        /// <summary>
        /// The "钱箱驱动文件" entry switches the drawer to the driver-file path, enabling the file box
        /// and browse button and disabling the command text. Every other port reverses this.
        /// </summary>
        private void combDrawerPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (combDrawerPort.Text == "钱箱驱动文件")
            {
                txtDrawerFile.Enabled = true;
                btnDrawerFile.Enabled = true;
                txtDrawerCommand.Enabled = false;
            }
            else
            {
                txtDrawerFile.Enabled = false;
                btnDrawerFile.Enabled = false;
                txtDrawerCommand.Enabled = true;
            }
        }



        private void btnKeyDelete_Click(object sender, EventArgs e)
        {
            DataTable dt = dgvItem.DataSource as DataTable;
            if (dgvItem.CurrentRow != null)
            {
                // The row is found through the item bound to the grid's current row, so the grid
                // order need not match the DataTable row order.
                dt.Rows.Remove(((DataRowView)dgvItem.CurrentRow.DataBoundItem).Row);
            }
        }

        /// <summary>
        /// The column definitions are set and applied before the store's best-seller data is bound,
        /// so the bound table shows through those columns. Always returns true.
        /// </summary>
        public bool InitPluKey()
        {
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            DataTable dt = RetailGlobal.Bll.GetPluKeyItem(RetailGlobal.StoreNo);
            dgvItem.DtSource = dt;
            dgvItem.DataBind();
            return true;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // AddNew on the table's DefaultView followed by EndEdit commits a blank row to
            // DtSource. Blank rows are later skipped by SetPluKeyItem.
            DataRowView row = dgvItem.DtSource.DefaultView.AddNew();
            row.EndEdit();
        }

        /// <summary>
        /// Loads the store's best sellers from the server, using the day count and top-N limit
        /// typed in, and merges them into the grid. Invalid numbers and server errors are caught
        /// and shown as a message.
        /// </summary>
        private void btnKeyAdd_Click(object sender, EventArgs e)
        {
            try
            {
                string strMsg = "新加载的畅销商品将会覆盖原有畅销商品，是否覆盖？";
                DialogResult result = MessageBox.Show(strMsg, RetailGlobal.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Answering Yes clears the grid first. Answering No keeps the existing rows and
                // only adds server items not already listed.
                if (result == DialogResult.Yes && dgvItem.Rows.Count > 0)
                {
                    int curRow = dgvItem.Rows.Count;
                    // Rows are removed from the last index down, so each RemoveAt index stays
                    // valid as the table shrinks. The count is taken from the grid, which shows
                    // the same bound table.
                    for (int i = curRow - 1; i >= 0; i--)
                    {
                        dgvItem.DtSource.Rows.RemoveAt(i);
                        dgvItem.DtSource.AcceptChanges();
                    }
                }

                DataTable dt1 = RetailGlobal.ServerBll.GetCXItem(RetailGlobal.StoreNo, Convert.ToInt32(txtDays.Text), Convert.ToInt32(upTop.Value));
                if (dt1 != null)
                {
                    foreach (DataRow dr in dt1.Rows)
                    {
                        // An item is imported only if no row with the same item_no exists yet.
                        // Single quotes are doubled so the number is a valid literal in the Select
                        // filter.
                        if (dgvItem.DtSource.Select(string.Format("item_no='{0}' ", SIString.TryStr(dr["item_no"]).Trim().Replace("'", "''"))).Length <= 0)
                        {
                            dgvItem.DtSource.ImportRow(dr);
                        }
                    }
                }
                // AcceptChanges marks the imported rows unchanged before the grid is rebound.
                dgvItem.DtSource.AcceptChanges();
                dgvItem.DataBind();
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载异常：" + ex.Message, RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Runs only for edits to the item_no column. Row -1 (the header) is ignored.
        /// </summary>
        private void dgvItem_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridViewColumn curColumn = dgvItem.Columns[e.ColumnIndex];
            // The row is taken from the table's DefaultView at the grid's row index, so the grid
            // rows must be in the same order as the view.
            DataRowView rowView = ((dgvItem).DataSource as DataTable).DefaultView[e.RowIndex];
            switch (curColumn.Name)
            {
                case "item_no":
                    #region  判断货号是否存在
                    string itemNo = SIString.TryStr(rowView[curColumn.Name]).Trim();
                    // Clearing the item number also clears the name and memo, so the row becomes a
                    // blank row that SetPluKeyItem skips.
                    if (itemNo == string.Empty)
                    {
                        rowView["item_no"] = string.Empty;
                        rowView["item_name"] = string.Empty;
                        rowView["memo"] = string.Empty;
                        rowView.EndEdit();
                        return;
                    }
                    // The item is looked up by exact number, with quotes doubled for the SQL
                    // filter. The results are copied into a small table only to reach the first
                    // match's name.
                    List<MODEL.t_bd_item_info> items = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'", itemNo.Trim().Replace("'", "''")), 0);
                    DataTable dt = new DataTable();
                    dt.Columns.Add("item_no");
                    dt.Columns.Add("item_name");
                    foreach (MODEL.t_bd_item_info item in items)
                    {
                        DataRow r = dt.NewRow();
                        r["item_no"] = item.item_no;
                        r["item_name"] = item.item_name;
                        dt.Rows.Add(r);
                    }


                    if (dt.Rows.Count > 0)
                    {
                        DataRow dataRow = dt.Rows[0];
                        string retMsg = string.Empty;
                        // FindSameItem returns true when no other row holds this number; only then
                        // are the name and an empty memo written.
                        if (FindSameItem(itemNo, e.RowIndex, ref retMsg))
                        {
                            rowView["item_no"] = itemNo;
                            rowView["item_name"] = dataRow["item_name"];
                            rowView["memo"] = string.Empty;
                            rowView.EndEdit();
                            return;
                        }

                        // The duplicate number is cleared from the cell, and the row-number
                        // message is shown.
                        rowView[curColumn.Name] = string.Empty;
                        if (!string.IsNullOrEmpty(retMsg))
                        {
                            MessageBox.Show(retMsg, RetailGlobal.AppTitle);
                        }
                    }
                    else
                    {
                        // An unknown number is cleared directly through the grid cell before the
                        // warning is shown.
                        dgvItem[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        MessageBox.Show("该商品不存在!", RetailGlobal.AppTitle);
                    }
                    #endregion
                    break;
            }
        }      

        /// <summary>
        /// 判断货品相关字段是否已经存在列表中
        /// </summary>
        /// <returns></returns>
        protected bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            int rowId = 0;

            if (FindItemNoFromList(dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
            {
                retMsg = "第" + (rowId + 1).ToString() + "行存在相同项[" + itemNo.Trim() + "]，单据不允许重复项，请重新输入！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 在货品列表中根据货号查找是否存在该货品行
        /// </summary>
        /// <param name="itemNo">货号</param>
        /// <param name="curRow">当前行</param>
        /// <returns>存在返回true，并通过rowId返回所在行号</returns>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            if (string.IsNullOrEmpty(itemNo))
            {
                return false;
            }

            for (int i = 0; i < TBindingData.Count; i++)
            {
                string compareItemNo = TBindingData[i]["item_no"].ToString().Trim();
                if (string.IsNullOrEmpty(compareItemNo))
                {
                    compareItemNo = string.Empty;
                }
                // Both sides are upper-cased, so "ab01" and "AB01" count as the same item.
                if (compareItemNo.ToUpper() == itemNo.ToUpper() && curRow != i)
                {
                    rowId = i;
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Defines the grid's three columns: an editable item number 150 wide, a read-only name 250
        /// wide and a memo 100 wide. InitPluKey applies them to dgvItem.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> list = new List<object>();
            DataColumnParm colItemNo = new DataColumnParm();
            colItemNo.ColumnName = "item_no";
            colItemNo.HeadText = "货号";
            colItemNo.Width = 150;
            colItemNo.IsReadonly = false;

            DataColumnParm colItemName = new DataColumnParm();
            colItemName.ColumnName = "item_name";
            colItemName.HeadText = "品名";
            colItemName.Width = 250;
            colItemName.IsReadonly = true;

            DataColumnParm colMemo = new DataColumnParm();
            colMemo.ColumnName = "memo";
            colMemo.HeadText = "备注";
            colMemo.Width = 100;
            colItemNo.IsReadonly = false;

            list.Add(colItemNo);
            list.Add(colItemName);
            list.Add(colMemo);
            return list;
        }

        /// <summary>
        /// Adds each item picked in FrmItemSelect that resolves to exactly one item record. Numbers
        /// with no match, or with several, are skipped silently.
        /// </summary>
        private void btnKeySelect_Click(object sender, EventArgs e)
        {
            FrmItemSelect frm = new FrmItemSelect();
            frm.ShowDialog();

            DataTable dt = new DataTable();
            dt = (DataTable)dgvItem.DataSource;
            if (frm.ItemNoList.Count > 0)
            {
                foreach (string itemNo in frm.ItemNoList)
                {

                    List<MODEL.t_bd_item_info> itemList = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no = '{0}'", itemNo.Trim().Replace("'", "''")), 0);
                    if (itemList.Count == 1)
                    {
                        DataRow dr = dt.NewRow();
                        MODEL.t_bd_item_info item = itemList[0];
                        bool chkRepeat = true;
                        // This duplicate check is an exact, case-sensitive string compare against
                        // the stored item_no. It is stricter than FindItemNoFromList, which
                        // ignores case and trims both sides.
                        foreach (DataRow dr1 in dt.Rows)
                        {
                            if (dr1["item_no"].ToString() == item.item_no.Trim())
                            {
                                chkRepeat = false;
                                break;
                            }
                        }

                        if (!chkRepeat)
                        {
                            MessageBox.Show("已存在相同商品[" + item.item_no + "]!", RetailGlobal.AppTitle);
                        }
                        else
                        {
                            dr["item_no"] = item.item_no;
                            dr["item_name"] = item.item_name;
                            dt.Rows.Add(dr);

                            // Each added row is accepted and the grid rebound at once, so later
                            // picks in the same loop see it in the duplicate check.
                            dgvItem.DtSource.AcceptChanges();
                            dgvItem.DataBind();
                        }
                    }
                }
            }
        }


    }



}
