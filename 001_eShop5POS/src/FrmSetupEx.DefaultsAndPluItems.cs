/*
 * Keeps this setup form's local settings and the server's defaults in step, and edits the
 * best-seller item list and device presets. The upload and download handlers pick either the POS
 * settings file or the balance settings file from `_setType`. In POS mode they also move the PLU
 * and function key tables. The item-list handlers edit `dgvItem.DtSource` in place and rebind the
 * grid, using `FindItemNoFromList` to keep item numbers unique. The remaining handlers write keys
 * to `RetailGlobal.InitFile` through `Gfunc.SetLocalSysParam` and then read them back into the
 * combo boxes, so each control shows what the file actually holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Text;
using eShop5POS.MODEL;

namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        //设置为默认
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            // Uploads the saved settings file as the server default for this branch and POS. In
            // POS mode it also uploads the PLU key and function key tables. Nothing happens unless
            // the user answers Yes.
            if (MessageBox.Show("确定要将当前设置为服务器默认值吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // `&&` binds tighter than `||`, so this reads as (POS mode and no init file) or
                // (balance mode and no balance file). The user must save first, because the upload
                // sends the file on disk and not the form's current values.
                if (!File.Exists(RetailGlobal.InitFile) && _setType == Convert.ToInt32(PosSetType.POSSetType)
                    || !File.Exists(RetailGlobal.BaSetting) && _setType == Convert.ToInt32(PosSetType.BaSetType))    
                {
                    MessageBox.Show("请先保存", RetailGlobal.AppTitle);
                    return;
                }

                // Any `_setType` other than POS mode falls through to the balance settings file.
                string tempfile = (_setType == Convert.ToInt32(PosSetType.POSSetType)) ? RetailGlobal.InitFile : RetailGlobal.BaSetting;
                using (FileStream fs = new FileStream(tempfile, FileMode.Open, FileAccess.Read))
                {
                    string mess = "";
                    // The whole file is read into one buffer sized from the stream length, and
                    // that buffer is sent as the setting payload.
                    byte[] b = new byte[fs.Length];
                    fs.Read(b, 0, b.Length);
                    bool ret = RetailGlobal.ServerBll.UploadPosSetting(RetailGlobal.BranchNo, RetailGlobal.PosId, b, _setType);
                    // A failed settings upload only records a message. The key tables below are
                    // still uploaded, and both outcomes are reported together at the end.
                    if (!ret) { mess = "参数设置失败！"; }

                    // Key tables exist only for the POS setting type. Balance mode uploads the
                    // file alone.
                    if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                    {
                        try
                        {

                            #region 快捷菜单设置上传
                            DataTable dtPluKeys = RetailGlobal.Bll.GetPluKeyDt();//获取设置数据表
                            // The table is renamed before upload because the server maps rows by
                            // this table name.
                            dtPluKeys.TableName = "t_sys_plukey";//设置表名,加前缀的目的是映射服务器数据
                            // An empty table is skipped, so a terminal with no PLU keys leaves the
                            // server's copy unchanged.
                            if (dtPluKeys.Rows.Count > 0)
                            {
                                //上传快捷菜单到服务器
                                RetailGlobal.ServerBll.UploadPosPluKey(dtPluKeys);
                            }
                            #endregion

                            #region  功能快捷键设置上传
                            DataTable dtFuncKeys = RetailGlobal.Bll.GetFuncKeysDt();//获取设置数据表
                            dtFuncKeys.TableName = "t_rm_function";//设置表名,加前缀的目的是映射服务器数据
                            if (dtFuncKeys.Rows.Count > 0)
                            {
                                //上传功能快捷键到服务器
                                RetailGlobal.ServerBll.UploadPosFuncKey(dtFuncKeys);
                            }
                            #endregion
                        }
                        catch (Exception ex)
                        {
                            // Key upload errors are appended to any settings failure text, so one
                            // message box can list both.
                            mess = mess + "\n快捷键设置失败：" + ex.Message;
                        }
                    }
                    // An empty message means both steps succeeded.
                    if (string.IsNullOrEmpty(mess))
                    {
                        MessageBox.Show("设置成功", RetailGlobal.AppTitle);
                    }
                    else
                    {
                        MessageBox.Show(mess, RetailGlobal.AppTitle);
                    }
                }
            }
        }

        //从服务获取默认值
        private void btnGetDefault_Click(object sender, EventArgs e)
        {
            // Overwrites the local settings with the server default for the current type, then
            // refreshes the form. The settings file is replaced before anything else is fetched.
            if (MessageBox.Show("获取将覆盖本地设置,确定要从服务器获取默认值吗？", RetailGlobal.AppTitle, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                if (_setType == Convert.ToInt32(PosSetType.POSSetType))
                {
                    byte[] TempData = RetailGlobal.ServerBll.GetPosSetting(Convert.ToInt32(PosSetType.POSSetType));

                    // `FileMode.Create` truncates an existing file, so the server bytes replace
                    // the local file completely rather than being merged into it.
                    using (FileStream fs = new FileStream(RetailGlobal.InitFile, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(TempData, 0, TempData.Length);
                        fs.Flush();
                    }

                    //从服务器获取快捷键设置
                    #region 从服务器获取快捷键设置
                    try
                    {
                        DataTable dtFkeys  = RetailGlobal.ServerBll.GetPosFuncKey();//从服务器拿到功能键
                        // A null or empty key table from the server leaves the local keys as they
                        // are. Only a non-empty result replaces them.
                        if (dtFkeys != null && dtFkeys.Rows.Count > 0)
                        { 
                            //放到本地参数文件中
                            RetailGlobal.Bll.SetFuncKeys(dtFkeys);
                        }

                        DataTable dtCkeys  = RetailGlobal.ServerBll.GetPosPluKey();//从服务器拿到快捷菜单
                        if (dtCkeys != null && dtCkeys.Rows.Count > 0)
                        { 
                            //放到本地参数文件中
                            RetailGlobal.Bll.SetPluKeys(dtCkeys);
                        }

                    }
                    catch (Exception ex)
                    {
                        // At this point the settings file has already been rewritten. Returning
                        // here skips the control refresh below and the success message.
                        MessageBox.Show("服务获取数据出错：" + ex.Message, RetailGlobal.AppTitle);
                        return;
                    }
                    #endregion
                    // These loaders run only after the file and both key tables are stored, so
                    // they run against the downloaded data. The order matches the form's tabs;
                    // `InitDouble` sits between the price and custom-key loaders.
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
                }
                else if (_setType == Convert.ToInt32(PosSetType.BaSetType))
                {
                    // Balance mode downloads and writes only the balance settings file, and
                    // refreshes only the balance controls.
                    byte[] TempData = RetailGlobal.ServerBll.GetPosSetting(Convert.ToInt32(PosSetType.BaSetType));

                    using (FileStream fs = new FileStream(RetailGlobal.BaSetting, FileMode.Create, FileAccess.Write))
                    {
                        fs.Write(TempData, 0, TempData.Length);
                        fs.Flush();
                    }
                    GetBalanceSettings();
                }

                MessageBox.Show("获取成功", RetailGlobal.AppTitle);
            }
        }

        private void btnDown_Click(object sender, EventArgs e) 
        {
            // The scale type is the first character of the trimmed combo text. Only type "B" may
            // continue. An empty selection makes `Substring` throw before the check is reached.
            string scaleType = cbBBarscale.Text.Trim().Substring(0, 1);
            if (scaleType != "B")
            {
                MessageBox.Show("目前只支持碧彩电子秤下传功能！", RetailGlobal.AppTitle);
                return;
            }
            // With no item rows nothing is written and the download dialog is not opened.
            if (dGVSpitem.Rows.Count <= 0)
            { 
                return;
            }
            // The PLU file is always rebuilt from scratch in the application folder,
            // GB2312-encoded, for the download dialog to send.
            string FilePath = Application.StartupPath + @"\PLUIN.txt";
            FileStream fs = new FileStream(FilePath, FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("gb2312"));
            string stT_ZL="";
            DataTable dt = dGVSpitem.DataSource as DataTable;
            // An optional header line comes first, then one line per grid row. Rows for which
            // `writeToLocal` returns an empty string are left out.
            stT_ZL = writeTitle();
            if (!string.IsNullOrEmpty(stT_ZL))
            { 
                sw.WriteLine(stT_ZL);
                stT_ZL = "";
            }
            foreach (DataRow dr in dt.Rows)
            {
                stT_ZL = writeToLocal(dr);
                if (!string.IsNullOrEmpty(stT_ZL))
                {
                    sw.WriteLine(stT_ZL);
                }
            }
            // The writer and stream are closed before the dialog opens, so the file is flushed and
            // complete when the download form uses it.
            sw.Close();
            fs.Close();
            {
                FrmDownLoad frmfram = new FrmDownLoad(scaleType);
                frmfram.ShowDialog();

            }

        }

        //ReSet RW Type
        private void combRWName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReSetRWType();
        }
        private void ReSetRWType()
        {
            // Rebuilds the IC card type list each time the reader changes. "M12" appears only when
            // `RetailGlobal.MHM12Rewrite` is set, and the selection always returns to the first
            // entry, "M1".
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

        //连续打印
        private void chkPrintMorePage_CheckedChanged(object sender, EventArgs e)
        {
            // Only shows a warning when the box is checked. It does not prevent the choice.
            if (chkPrintMorePage.Checked)
            {
                MessageBox.Show("该参数仅支持联纸打印机，普通打印机请勿选择！", RetailGlobal.AppTitle);
            }
        }

        //LOGO图片
        private void btnLogo_Click(object sender, EventArgs e)
        {
            // Single-file pick. The chosen path goes both to the text box and to the preview
            // image, and a cancelled dialog changes neither.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            DialogResult dialogResult = fileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                txtLogoAddr.Text = fileDialog.FileName;
                pbLogo.ImageLocation = fileDialog.FileName;
            }
        }

        //底部LOGO图片
        private void btnBImage_Click(object sender, EventArgs e)
        {
            // Same flow as the top logo, but for the bottom image controls.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            DialogResult dialogResult = fileDialog.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                txtBImageAddr.Text = fileDialog.FileName;
                pbBImage.ImageLocation = fileDialog.FileName;
            }
        }

        //VIV8217取重模式
        private void chbVIVA8217_CheckedChanged(object sender, EventArgs e)
        {
            // Only the explanatory label changes here. The mode itself is read from the checkbox
            // elsewhere.
            if (chbVIVA8217.Checked)
            {
                lblVIVAMess.Text = @"取重模式：8217 模式；  协议类型：8217 Mettler Toledo";
            }
            else
            {
                lblVIVAMess.Text = @"取重模式：连续应答式；  协议类型：Dialog02/04";
            }
        }

        //两种折扣计算方式只能选其一
        private void chkChooseDisPrcWay_CheckedChanged(object sender, EventArgs e)
        {
            // Clears the other discount-method box whenever this one changes, whether it was
            // checked or unchecked.
            chkChooseDisPrcWay2.Checked = false;
        }

        //两种折扣计算方式只能选其一
        private void chkChooseDisPrcWay2_CheckedChanged(object sender, EventArgs e)
        {
            // Mirror of the handler above, clearing the first discount-method box.
            chkChooseDisPrcWay.Checked = false;
        }

        //从电子秤连续接收数据
        private void chkContinuity_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous receiving turns off and locks the weight display box. Unchecking does not
            // unlock it again.
            if (chkContinuity.Checked)
            {
                chkShowWgt.Checked = false;
                chkShowWgt.Enabled = false;
            }
        }

        private void chkIsAuto_CheckedChanged(object sender, EventArgs e)
        {
            // Continuous receiving can only be chosen while automatic mode is on. Turning
            // automatic off also clears it.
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

        //钱箱驱动文件
        private void btnDrawerFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            // Only `.exe` files can be picked as the cash drawer driver.
            fileDialog.Filter = "exe文件(*.exe)|*.exe";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                txtDrawerFile.Text = fileDialog.FileName;
            }
        }

        //选择钱箱接口
        private void combDrawerPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Driver-file mode enables the file path and browse button and disables the raw
            // command. Any other port selection does the reverse.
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
                
        #region 单品折扣

        private void btnKeyDelete_Click(object sender, EventArgs e)
        { 
            // Removes the underlying `DataRow` of the selected grid row from the bound table. With
            // no current row nothing happens.
            DataTable dt = dgvItem.DataSource as DataTable;
            if (dgvItem.CurrentRow != null)
            { 
                dt.Rows.Remove(((DataRowView)dgvItem.CurrentRow.DataBoundItem).Row);
            
            }        
        }

        public bool InitPluKey()
        { 
            // Column layout must be applied before binding, so the store's PLU items are shown
            // with these headers and widths. Always returns true.
            dgvItem.ListColumn = GetSelectItemColums();
            dgvItem.SetDataGridViewColumns();
            
            DataTable dt = RetailGlobal.Bll.GetPluKeyItem(RetailGlobal.StoreNo);
            dgvItem.DtSource = dt;
            dgvItem.DataBind();
            return true;
        } 

        private void btnAdd_Click(object sender, EventArgs e)
        { 
			// `AddNew` followed by `EndEdit` commits an empty row straight away, ready for an item
			// number to be typed in.
			DataRowView drv = dgvItem.DtSource.DefaultView.AddNew();
			drv.EndEdit();
        }

        /// <summary>
        /// Loads best-selling items from the server for the store, using the day count and top-N
        /// values. Parse or server errors are caught and shown.
        /// </summary>
        private void btnKeyAdd_Click(object sender, EventArgs e)
        {
            try
            {
                DataTable curdt = dgvItem.DataSource as DataTable;
                string prompt = "新加载的畅销商品将会覆盖原有畅销商品，是否覆盖？";
                DialogResult ret = MessageBox.Show(prompt, RetailGlobal.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // On Yes, existing rows are removed from the end backwards so the remaining
                // indexes stay valid. On No they are kept and the new items are merged in.
                if (ret == DialogResult.Yes && dgvItem.Rows.Count > 0)
                {
                    int rCount = dgvItem.Rows.Count;
                    for (int i = rCount-1; i >= 0; i--)
                    {
                        dgvItem.DtSource.Rows.RemoveAt(i);
                        dgvItem.DtSource.AcceptChanges();
                    }
                }
                // `Convert.ToInt32` throws on a non-numeric day count, which lands in the catch
                // below.
                DataTable dt = RetailGlobal.ServerBll.GetCXItem(RetailGlobal.StoreNo,Convert.ToInt32(txtDays.Text),Convert.ToInt32(upTop.Value));
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        // A server row is imported only if its trimmed item number is not already
                        // in the table. This prevents duplicates when existing rows were kept.
                        if (dgvItem.DtSource.Select(string.Format("item_no='{0}' ", SIString.TryStr(dr["item_no"]).Trim())).Length <= 0)
                        {
                            dgvItem.DtSource.ImportRow(dr); 
                        }
                    }                                        
                }
                // Accepting changes marks the imported rows as unchanged before the grid is
                // rebound.
                dgvItem.DtSource.AcceptChanges();
                dgvItem.DataBind();               
            }
            catch (Exception ex)
            {
                MessageBox.Show("加载异常："  + ex.Message, RetailGlobal.AppTitle);
            }
        }

        private void dgvItem_CellEndEdit(object sender, DataGridViewCellEventArgs e) 
        {
            // Header-row events (index -1) are ignored. Only the `item_no` column triggers a
            // lookup.
            if (e.RowIndex < 0)
            { 
                return;
            }
            DataGridViewColumn col = dgvItem.Columns[e.ColumnIndex];
            DataTable dt = ((DataGridView)sender).DataSource as DataTable;
            DataRowView drv = dt.DefaultView[e.RowIndex];
            switch (col.Name)
            { 
                case "item_no":
                    string itno = SIString.TryStr(drv[col.Name]).Trim();
                    // Clearing the item number also clears the name and memo, leaving the row
                    // blank rather than half filled.
                    if (itno == string.Empty)
                    {
                        drv["item_no"] = string.Empty;
                        drv["item_name"] = string.Empty;
                        drv["memo"] = string.Empty;
                        drv.EndEdit();
                        return;
                    }
                     
                    // Single quotes are doubled before the number is put into the query fragment.
                    // The second argument is passed as 0.
                    List<t_bd_item_info> ii = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'", itno.Trim().Replace("'", "''")), 0);
                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("item_no");
                    dt2.Columns.Add("item_name");
                    foreach (t_bd_item_info item in ii)
                    {
                        DataRow dr2 = dt2.NewRow();
                        dr2["item_no"] = item.item_no;
                        dr2["item_name"] = item.item_name;
                        dt2.Rows.Add(dr2);
                    }
                    // Only the first match is used. Its name is copied into the row once the
                    // number is known not to be used elsewhere.
                    if (dt2.Rows.Count > 0)
                    {
                        DataRow dr = dt2.Rows[0];
                        string err = string.Empty;
                        // `FindSameItem` returns true when no other row has this number. For
                        // example, typing "A01" on row 2 while row 0 holds "a01" returns false
                        // with the message "第1行…".
                        if (FindSameItem(itno, e.RowIndex, ref err))
                        {
                            drv["item_no"] = itno;
                            drv["item_name"] = dr["item_name"];
                            drv["memo"] = string.Empty;
                            drv.EndEdit();
                            return;
                        }
                        // A duplicate clears the typed number and shows the row message.
                        drv[col.Name] = string.Empty;
                        if (!string.IsNullOrEmpty(err))
                        {
                            MessageBox.Show(err, RetailGlobal.AppTitle);
                            return;
                        }
                    }
                    else
                    {
                        // An unknown item number is cleared directly in the grid cell before the
                        // warning is shown.
                        this.dgvItem[e.ColumnIndex, e.RowIndex].Value = string.Empty;
                        MessageBox.Show("该商品不存在!", RetailGlobal.AppTitle);
                    }
                     
                    break;
                default:
                    break;
            }        
        }

        /// <summary>
        /// Returns true when `itemNo` is unique in the grid view, ignoring `curRow`. On false,
        /// `retMsg` holds the 1-based row of the clash.
        /// </summary>
        protected bool FindSameItem(string itemNo, int curRow, ref string retMsg)
        {
            //查看是否有相同的项
            int rowId = 0;
            if (FindItemNoFromList(dgvItem.DtSource.DefaultView, itemNo.Trim(), curRow, ref rowId))
            {                
                retMsg = "第" + (rowId + 1) + "行存在相同项[" + itemNo.Trim() + "]，单据不允许重复项，请重新输入！";
                return false;
            }
            return true;
        }

        /// <summary>
        /// 查看是否存在相同编号的商品
        /// </summary>
        private bool FindItemNoFromList(DataView TBindingData, string itemNo, int curRow, ref int rowId)
        {
            // An empty number never counts as a duplicate, so blank rows may repeat.
            if (string.IsNullOrEmpty(itemNo))
            {
                return false;
            }
            string itemNo2;
            for (int i = 0; i < TBindingData.Count; i++)
            {
                itemNo2 = TBindingData[i]["item_no"].ToString().Trim();
                if (string.IsNullOrEmpty(itemNo2))
                {
                    itemNo2 = string.Empty;
                }
                // The comparison is trimmed and case-insensitive. Indexes are positions in the
                // `DataView`, the same ones `CellEndEdit` uses through `DefaultView[e.RowIndex]`.
                if (itemNo2.ToUpper() == itemNo.ToUpper() && curRow != i)
                {
                    rowId = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Describes the three grid columns: item number, item name and memo, at widths 150, 250
        /// and 100. The name column is read-only because it comes from the lookup.
        /// </summary>
        public List<object> GetSelectItemColums()
        {
            List<object> Columns = new List<object>();
            DataColumnParm d1 = new DataColumnParm();
            d1.ColumnName = "item_no";
            d1.HeadText = "货号";
            d1.Width = 150;
            d1.IsReadonly = false;
            DataColumnParm d2 = new DataColumnParm();
            d2.ColumnName = "item_name";
            d2.HeadText = "品名";
            d2.Width = 250;
            d2.IsReadonly = true;

            DataColumnParm d3 = new DataColumnParm();
            d3.ColumnName = "memo";
            d3.HeadText = "备注";
            d3.Width =100;
            d1.IsReadonly = false;
            Columns.Add(d1);
            Columns.Add(d2);
            Columns.Add(d3);
            return Columns;    
        }

        //商品选择按钮
        private void btnKeySelect_Click(object sender, EventArgs e)
        {
            // The selection dialog is modal, so `ItemNoList` is read only after it closes.
            FrmItemSelect frmSelect = new FrmItemSelect();
            frmSelect.ShowDialog();

            DataTable dtOrigin = new DataTable();
            dtOrigin = (DataTable)dgvItem.DataSource;

            bool itemExist=false;

            if (frmSelect.ItemNoList.Count > 0)
            {
                //记录老行数，以便进行相同商品检查
                int originalRowsCount = dgvItem.Rows.Count;
                foreach (string itemNo in frmSelect.ItemNoList)
                {
                    // Each chosen item is looked up on its own. Codes that return no match or more
                    // than one are skipped silently.
                    List<t_bd_item_info> ii = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no = '{0}'", itemNo.Trim().Replace("'", "''")), 0);
                    if(ii.Count==1)
                    {
                    DataRow dr = dtOrigin.NewRow();
                    t_bd_item_info ioi = ii[0];
                    itemExist=true;
                    // `itemExist` starts true and turns false on an exact, case-sensitive match,
                    // so true here means the item is not in the table yet.
                    for(int i=0;i<dtOrigin.Rows.Count;i++)
                    { 
                       if(dtOrigin.Rows[i]["item_no"].ToString()==ioi.item_no.Trim())
                       {
                           itemExist=false;
                           break;
                       }
                        
                    }
                    // Each duplicate gets its own message, while the other selected items are
                    // still added.
                    if (!itemExist)
                    {
                        MessageBox.Show("已存在相同商品[" + ioi.item_no +"]!", RetailGlobal.AppTitle);
                    }
                    else
                    { 
                        dr["item_no"] = ioi.item_no;
                        dr["item_name"] = ioi.item_name;
                        dtOrigin.Rows.Add(dr);
                        // The grid is rebound after each row is added, so the rows appear as they
                        // are processed.
                        dgvItem.DtSource.AcceptChanges();
                        dgvItem.DataBind();
                    }
                   }
                }
                          
            }                     
        }
        #endregion

        /// <summary>
        /// 一键设置天宝参数(打印机、客显、读卡器、钱箱)
        /// </summary>
        private void btnTBOX_Click(object sender, EventArgs e)
        {
            // Applies a fixed peripheral preset for printer, customer display, card reader and
            // drawer after confirmation. Anything other than Yes leaves every setting untouched.
            string msg = "此设置将覆盖本地收银外设设置参数，请确保您的设备型号是【天宝】，确定要覆盖吗？";
            DialogResult dr = MessageBox.Show(msg, RetailGlobal.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            string myName = string.Empty;
            //小票打印机设置
            t_sys_pos_printer oModel = new t_sys_pos_printer();
            oModel.dev_name = "天宝TBOX";
            oModel.dev_std = 1;
            oModel.port_type = "COM";
            oModel.baudrate = 57600;
            oModel.parity = "n".ToCharArray()[0].ToString();
            oModel.databit = Convert.ToInt16("8");
            oModel.stopbit = Convert.ToInt16("1");
            oModel.flag_dtr = 0;
            oModel.flag_rts = 0;
            oModel.printer_type = 1;
            oModel.printer_hz = "0";
            oModel.printer_init = "27,64";
            oModel.printer_big = "27,33,16,27,20,1,d,27,33,0";
            oModel.printer_cut = "";
            // The record is deleted before it is added, so running the preset again replaces the
            // printer entry instead of duplicating it.
            RetailGlobal.Bll.DelPosPrinter(oModel);
            bool bln = RetailGlobal.Bll.AddPosPrinter(oModel);

            if (bln)
            {
                // The name and port are written to the init file and then read back into the
                // combos. A value missing from a list falls back to its first entry.
                Gfunc.SetLocalSysParam("pos", "PrinterName", "天宝TBOX", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM4", RetailGlobal.InitFile);

                GetListPrinter();
                combPrintName.SelectedIndex = 0;

                myName = Gfunc.GetLocalSysParam("pos", "PrinterName", "NONE", RetailGlobal.InitFile);
                if (combPrintName.Items.Contains(myName))
                {
                    combPrintName.Text = myName;
                }
                else
                {
                    combPrintName.SelectedIndex = 0;
                }
                myName = Gfunc.GetLocalSysParam("pos", "PrinterPort", "NONE", RetailGlobal.InitFile);
                if (combPrintPort.Items.Contains(myName))
                {
                    combPrintPort.Text = myName;
                }
                else
                {
                    combPrintPort.SelectedIndex = 0;
                }
            }
            else
            {
                // A failed printer insert stops here, before the display, card reader and drawer
                // are touched.
                MessageBox.Show("设置天宝TBOX打印机失败，请重试！", RetailGlobal.AppTitle);
                return;
            }

            //客显设置
            t_sys_pos_display DispMod = new t_sys_pos_display();
            DispMod.dev_name = "天宝TBOX";
            DispMod.dev_std = 1;
            DispMod.port_type = "COM";
            DispMod.baudrate = Convert.ToDecimal("9600");
            DispMod.parity = "n".ToCharArray()[0].ToString().Trim();
            DispMod.databit = Convert.ToInt16("8");
            DispMod.stopbit = Convert.ToInt16("1");
            DispMod.flag_dtr = 0;
            DispMod.flag_rts = 0;
            DispMod.disp_lang = "di";
            DispMod.disp_length = Convert.ToInt16("8");
            DispMod.disp_lines = Convert.ToInt16(1);
            DispMod.init_cmd = "27,64";
            DispMod.disp_cmd_10 = "";
            DispMod.disp_cmd_11 = "27,81,65,d,13";
            DispMod.disp_cmd_12 = "";
            DispMod.disp_cmd_20 = "";
            DispMod.disp_cmd_21 = "27,81,66,d,13";
            DispMod.disp_cmd_22 = "";
            DispMod.disp_light = 1;
            DispMod.disp_black = "27,115,50";
            DispMod.disp_price = "";
            DispMod.disp_total = "27,115,50";
            DispMod.disp_paid = "";
            DispMod.disp_chge = "27,115,49";
            DispMod.func_sound = 0;
            DispMod.sound_cmd1 = "";
            DispMod.sound_cmd2 = "";
            DispMod.sound_cmd3 = "";
            // Uses the same delete-then-add replacement as the printer. The display is set to
            // COM3, while the printer and drawer use COM4.
            RetailGlobal.Bll.DelPosDisplayer(DispMod);
            bool bln2 = RetailGlobal.Bll.AddPosDisplayer(DispMod);

            if (bln2)
            {
                Gfunc.SetLocalSysParam("pos", "custdisp_name", "天宝TBOX", RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "custdisp_port", "COM3", RetailGlobal.InitFile);

                GetListDisplay();
                combDisplayer.SelectedIndex = 0;
                myName = Gfunc.GetLocalSysParam("pos", "custdisp_port", "NONE", RetailGlobal.InitFile);
                if (combCustPort.Items.Contains(myName))
                {
                    combCustPort.Text = myName;
                }
                else
                {
                    combCustPort.SelectedIndex = 0;
                }

                myName = Gfunc.GetLocalSysParam("pos", "custdisp_name", "NONE", RetailGlobal.InitFile);
                if (combDisplayer.Items.Contains(myName))
                {
                    combDisplayer.Text = myName;
                }
                else
                {
                    combDisplayer.SelectedIndex = 0;
                }
            }
            else
            {
                // A failed display insert stops here, leaving the card reader and drawer
                // unchanged.
                MessageBox.Show("设置天宝TBOX客显失败，请重试！", RetailGlobal.AppTitle);
                return;
            }

            //会员卡设置
            Gfunc.SetLocalSysParam("vip", "vip_viptype", "天宝TBOX", RetailGlobal.InitFile);
            // The card reader keys are written first. The IC type list is then cut to "M1" alone
            // before `GetCardRWSettings` reloads it, and its result is kept for the final check.
            Gfunc.SetLocalSysParam("vip", "vip_com", "USB", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_ictype", "M1", RetailGlobal.InitFile);
            combRWIcType.Items.Clear();
            combRWIcType.Items.Add("M1");
            bool bln3 = GetCardRWSettings();

            //钱箱设置
            Gfunc.SetLocalSysParam("pos", "drawer", "COM4", RetailGlobal.InitFile);
            // The drawer command is written as given and the driver file path is cleared, so the
            // drawer works by command rather than by external file.
            Gfunc.SetLocalSysParam("pos", "drawer_ord", "27,112,0,128,128", RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);

                myName = Gfunc.GetLocalSysParam("pos", "drawer", "NONE", RetailGlobal.InitFile);
                if (combDrawerPort.Items.Contains(myName))
                {
                    combDrawerPort.Text = myName;
                }
                myName = Gfunc.GetLocalSysParam("pos", "drawer_ord", "", RetailGlobal.InitFile);
                txtDrawerCommand.Text = myName;
                if (txtDrawerCommand.Text == string.Empty)
                {
                    // An empty command falls back to the default-command handler, called directly
                    // with null arguments.
                    btnDefautCMD_Click(null, null);
                }
                myName = Gfunc.GetLocalSysParam("pos", "drawer_ord_file", "", RetailGlobal.InitFile);
                txtDrawerFile.Text = myName;

                //小票打印设置
                Gfunc.SetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile);
                // The width is written as "32" and read back, so in this flow only the 58mm branch
                // is taken. The 50 and 100 branches map other stored widths, depending on the
                // print system parameters.
                myName = Gfunc.GetLocalSysParam("pos", "xp_prt_len", "32", RetailGlobal.InitFile);
                if (myName == "32")
                {
                    combPrtWidth.Text = "32个字符(58mm)";
                }
                else if (myName == "50")
                {
                    if (RetailGlobal.Bll.GetSysParm("pos_open_sprint") == "1")
                    {
                        combPrtWidth.Text = "自定义01";
                    }
                    else
                    {
                        combPrtWidth.Text = "40个字符(大于70mm)";
                    }
                }
                else if (myName == "100")
                {
                    bool bln4 = RetailGlobal.Bll.GetSysParm("pos_open_custprint") == "1";
                    if (bln4)
                    {
                        combPrtWidth.Text = "自定义02";
                    }
                    else
                    {
                        combPrtWidth.Text = "40个字符(大于70mm)";
                    }
                }
                // Success needs the printer, display and card reader steps to have succeeded. The
                // drawer and width writes are not part of this check.
                if (bln && bln2 && bln3)
                {
                    MessageBox.Show("打印机、客显、读卡器、钱箱参数已设置为天宝型号！", RetailGlobal.AppTitle);
                }
                else
                {
                    MessageBox.Show("一键设置天宝参数失败，请重试！", RetailGlobal.AppTitle);
                    return;
                }
            
        }

        /// <summary>
        /// 更新播放列表
        /// </summary>
        private void buttonExBUpdate_Click(object sender, EventArgs e)
        {
            // Stops with a message when the server is unreachable, before the update dialog opens.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            FrnAdvertisementUpdate fItem = new FrnAdvertisementUpdate("1");
            fItem.ShowDialog();
            // The playlist is rebuilt only if the update dialog reports success.
            if (fItem._isSucces)
            {
                string mylist = string.Empty;
                List<DataGridViewRow> list = new List<DataGridViewRow>();
                if (dgvB.Rows.Count > 0)
                {
                    foreach (DataGridViewRow item in dgvB.Rows)
                    {
                        // Rows not marked "是" are kept, and their file names go into the list with
                        // the "[bd]&" suffix. Rows marked "是" are collected for removal.
                        if (item.Cells["hdManageList"].Value.ToString() != "是")
                        {
                            mylist = mylist + item.Cells["filename"].Value.ToString() + "[bd]&";
                        }
                        else
                        {
                            list.Add(item);
                        }
                    }
                }
                // Marked rows are removed after the loop, so the row collection is not changed
                // while it is being enumerated.
                if (list.Count > 0)
                {
                    foreach (DataGridViewRow item in list)
                    {
                        dgvB.Rows.Remove(item);
                    }
                }

                string myDownFileBList = _ws.GetBFNameInfoOther("1", RetailGlobal.BranchNo);
                string myDownFileBComno = _ws.GetComnoInfoOther("1", RetailGlobal.BranchNo);
                // The server list is '&'-separated, and empty pieces such as the one after a
                // trailing '&' are skipped. For example, "a.mp4&b.jpg&" adds two rows under
                // `DoubleScreenFiles`.
                string[] cc1 = myDownFileBList.Split('&');
                foreach (string s in cc1)
                {
                    if (s != "")
                    {
                        string fileB = Application.StartupPath + @"\DoubleScreenFiles\" + s.ToString();
                        mylist = mylist + fileB + "[hd]&";
                        // The first cell gets the current row count as its index, and each server
                        // entry is marked "是".
                        string[] d = { dgvB.RowCount.ToString(), fileB, "是" };
                        this.dgvB.Rows.Add(d);
                    }
                }
                // The combined list and its server number are saved, so the kept local entries and
                // the new server entries persist together.
                Gfunc.SetLocalSysParam("pos", "player_list", mylist, RetailGlobal.InitFile);
                Gfunc.SetLocalSysParam("pos", "player_list_comno", myDownFileBComno, RetailGlobal.InitFile);
                MessageBox.Show("播放列表更新成功！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// 更新广告列表
        /// </summary>
        private void buttonExGUpdate_Click(object sender, EventArgs e)
        {
            // Same flow as the playlist update, but with source "2" and no dialog step. The list
            // is always replaced after the connection check.
            if (!RetailGlobal.ServerBll.TestConnection())
            {
                MessageBox.Show(Language.GetString("#0111"), RetailGlobal.AppTitle);
                return;
            }
            string mylist = string.Empty;
            List<DataGridViewRow> list = new List<DataGridViewRow>();
            if (dgvG.Rows.Count > 0)
            {
                foreach (DataGridViewRow item in dgvG.Rows)
                {
                    // Kept rows contribute their `filepath` cell, while rows marked "是" are
                    // collected and removed after the loop.
                    if (item.Cells["hdManageAd"].Value.ToString() != "是")
                    {
                        mylist = mylist + item.Cells["filepath"].Value.ToString() + "[bd]&";
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
            }
            if (list.Count > 0)
            {
                foreach (DataGridViewRow item in list)
                {
                    dgvG.Rows.Remove(item);
                }
            }

            string myDownFileGList = _ws.GetBFNameInfoOther("2", RetailGlobal.BranchNo);
            string myDownFileGComno = _ws.GetComnoInfoOther("2", RetailGlobal.BranchNo);
            string[] cc1 = myDownFileGList.Split('&');
            foreach (string s in cc1)
            {
                if (s != "")
                {
                    // Server entries are stored as received, without the startup-folder prefix the
                    // playlist uses.
                    mylist = mylist + s + "[hd]&";
                    string[] d = { dgvG.RowCount.ToString(), s, "是" };
                    this.dgvG.Rows.Add(d);
                }
            }
            // The saved keys `adp_list` and `adp_list_comno` are separate from the playlist keys.
            Gfunc.SetLocalSysParam("pos", "adp_list", mylist, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("pos", "adp_list_comno", myDownFileGComno, RetailGlobal.InitFile);
            MessageBox.Show("广告列表更新成功！", RetailGlobal.AppTitle);
        }

        private void dgvB_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // When advertising is set centrally, edits to column 1 are cancelled for rows that
            // have a `flow_id` and are marked "是". Local rows stay editable.
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                if (e.ColumnIndex == 1)
                {
                    int i = e.RowIndex;
                    if (SIString.TryStr(dgvB.Rows[i].Cells["flow_id"].Value) != ""
                        && SIString.TryStr(dgvB.Rows[i].Cells["hdManageList"].Value) == "是")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void dgvG_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Same rule for the ad grid, keyed on `flow_no` and `hdManageAd`.
            if (RetailGlobal.IsUnifySetAdvertise)
            {
                if (e.ColumnIndex == 1)
                {
                    int i = e.RowIndex;
                    if (SIString.TryStr(dgvG.Rows[i].Cells["flow_no"].Value) != ""
                        && SIString.TryStr(dgvG.Rows[i].Cells["hdManageAd"].Value) == "是")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }  

    }
}
