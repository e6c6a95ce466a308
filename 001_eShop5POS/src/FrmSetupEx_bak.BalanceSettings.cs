/*
 * Handles the scale tab and the card-reader tab of a setup form. It loads and saves the scale
 * barcode and export settings, and keeps a grid of weighable items. It also writes those items to
 * a text file for a chosen scale model. GetBalanceSettings fills the controls from the local
 * settings store, falling back to RetailGlobal.SaleParm, and binds the item DataTable to
 * dGVSpitem. The grid handlers and the export all work on that bound table. The export sends each
 * row through writeToLocal, which switches on the first character of the model combo's text and
 * uses SpaceN to build fixed-width fields. The "weighing" column must hold the text labels set at
 * load or add time, because every export format compares against those labels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using eShop5POS.MODEL;



using EVMETOR.Common;

namespace eShop5POS
{
    public partial class FrmSetupEx_bak : FrmBase
    {
        /// <summary>
        /// Fills the scale controls and binds the item grid. It must run before the add, delete,
        /// save, export or PLU-toggle handlers, since they all cast dGVSpitem.DataSource to a
        /// DataTable. It always returns true.
        /// </summary>
        private bool GetBalanceSettings()
        {
            btnDown.Enabled = false;
            btnDown.Visible = false;
            // The download button is shown and enabled only when the global BcDownParm flag is
            // set; otherwise it stays hidden and disabled.
            if (RetailGlobal.BcDownParm)
            {
                btnDown.Enabled = true;
                btnDown.Visible = true;
            }
            
            string value,strRtn;
            int iRtn = 0;
            
            // The barcode flag comes from the local settings first. The SaleParm value is used
            // only when the local one is empty and the SaleParm value is exactly two characters
            // long. If neither applies, the field shows "22".
            strRtn = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshno", "");
            value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshno", "", RetailGlobal.BaSetting);
            if (String.IsNullOrEmpty(value) && strRtn.Length == 2)
            {
                value = strRtn;
            }
            tBxFreshno.Text =value !="" ? value : "22";

            iRtn = 0;
            strRtn = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshamt", "");
            // A SaleParm value that fails to parse leaves iRtn at 0, so only a positive integer
            // from SaleParm can stand in for an empty local value. The last fallback is "2".
            Int32.TryParse(strRtn,out iRtn);
            value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshamt", "", RetailGlobal.BaSetting);
            if (iRtn > 0 && string.IsNullOrEmpty(value))
            {
                value = iRtn.ToString();
            }
            if (string.IsNullOrEmpty(value))
            {
                value = "2";
            }
            // Convert.ToDecimal is applied to the stored text unchecked, so the local value is
            // expected to be a plain number that fits the NumericUpDown range.
            nUDFreshamt.Value = Convert.ToDecimal(value);
            
            iRtn = 0;
            strRtn = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshqty", "");
            // Same precedence as the amount above: local value first, then a positive SaleParm
            // integer, then "2". The result goes into the weight-precision control nUDDegLen.
            Int32.TryParse(strRtn, out iRtn);
            value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshqty", "", RetailGlobal.BaSetting);
            if (iRtn > 0 && string.IsNullOrEmpty(value))
            {
                value = iRtn.ToString();
            }
            if (string.IsNullOrEmpty(value))
            {
                value = "2";
            }
            nUDDegLen.Value = Convert.ToDecimal(value);
            
            
            // The format is stored by SetBalanceSettings as "flag/length", for example "1/5". Here
            // a SaleParm value fills in only when the local value is empty.
            strRtn = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_id_format", "");
            value = Gfunc.GetLocalSysParam("app_env", "pos_plu_id_format", "", RetailGlobal.BaSetting);
            if (strRtn.Length > 0 && string.IsNullOrEmpty(value))
            {
                value = strRtn;
            }
            // Values shorter than two characters are ignored and the controls keep their designer
            // state. A leading "1" ticks CBxCodefmt and enables the weight-length box; any other
            // flag leaves the checkbox as it was.
            if (!string.IsNullOrEmpty(value) && value.Length >= 2)
            {
                if (value.Substring(0, 1).Equals("1"))
                {
                    CBxCodefmt.Checked = true;
                    nUDWgtLen.Enabled = true;
                }
                try
                {
                    // Substring(2) skips the flag and the separator, so "1/5" gives 5. A
                    // non-numeric or out-of-range tail is swallowed and leaves nUDWgtLen
                    // unchanged.
                    nUDWgtLen.Value = Convert.ToDecimal(value.Substring(2).ToString());
                }
                catch (Exception)
                { 
                
                }
                
            }
            // Any stored value other than "0" counts as on. This is read before the grid loop
            // below, because the loop uses cBxPlu.Checked to decide the id column.
            value = Gfunc.GetLocalSysParam("app_env", "bs_plu","0", RetailGlobal.BaSetting);
            if (value.Equals("0"))
            {
                cBxPlu.Checked = false;
            }
            else
            {
                cBxPlu.Checked = true;
            }

            value = Gfunc.GetLocalSysParam("app_env", "bs_filename", "c:\\output.txt", RetailGlobal.BaSetting);
            tBxFilename.Text = value;
            
            // "1" selects the sub-name and anything else selects the full name. writeToLocal reads
            // these radio buttons to choose which name column to export.
            value= Gfunc.GetLocalSysParam("app_env", "bs_itemname","1", RetailGlobal.BaSetting);
            if (value.Equals("1"))
            {
                rBnSubname.Checked = true;
            }
            else
            {
                rBnFullname.Checked = true;
            }

            value=Gfunc.GetLocalSysParam("app_env", "bs_part","22", RetailGlobal.BaSetting);
            cbBPartNo.Text = value;
            // The model combo text is stored whole, code plus label. writeTitle and writeToLocal
            // use only its first character as the model code.
            value = Gfunc.GetLocalSysParam("app_env", "bs_type", "1:顶尖", RetailGlobal.BaSetting);
            cbBBarscale.Text = value;
            // When the stored model is the code-7 entry, the cBxTh checkbox is disabled. cBxTh is
            // what chooses between the two code-7 line layouts in writeToLocal.
            if (value.Equals("7:太航"))
            {
                cBxTh.Enabled = false;
            }
            tBxFreshno.Enabled = true;

            // A missing unit setting is normalised to an empty string, so _defaultUnit is never
            // null after loading.
            _defaultUnit = Gfunc.GetLocalSysParam("app_env", "bs_weight_unit", "", RetailGlobal.BaSetting);
            if (string.IsNullOrEmpty(_defaultUnit))
            {
                _defaultUnit = string.Empty;
            }
            
            value = Gfunc.GetLocalSysParam("app_env", "plu_add_freshno", "0", RetailGlobal.BaSetting);
            if (value.Equals("1"))
            {
                cBxFreshno.Checked= true;
            }
            else
            {
                cBxFreshno.Checked = false;
            }

            value = Gfunc.GetLocalSysParam("app_env", "Th_txtformat", "0", RetailGlobal.BaSetting);
            if (value.Equals("1"))
            {
                cBxTh.Checked = true;
            }
            else
            {
                cBxTh.Checked = false;
            }
            
            // Each row is renumbered in table order, so "flow" runs 1..n. With PLU mode on, "id"
            // is overwritten by the trimmed item number.
            DataTable dtItem = RetailGlobal.Bll.GetItemOfWgt();

            decimal PromotePrice = 0;
            if (dtItem != null && dtItem.Rows.Count > 0)
            {
                int i = 0;
                foreach (DataRow row in dtItem.Rows)
                {
                    row["flow"] = ++i;
                    if (cBxPlu.Checked)
                    {
                        row["id"] = SIString.TryStr(row["item_no"]).Trim();
                    }
                    // The numeric measure code is replaced by a text label: "2" becomes the
                    // counted label and every other value becomes the weighed label. The export
                    // and the add handler compare against these exact labels.
                    if (row["weighing"].ToString() == "2")
                    {
                        row["weighing"] = "计数";
                    }
                    else
                    {
                        row["weighing"] = "计重";
                    }
                    // A promotion price is looked up per item for the current branch. It replaces
                    // sale_price only when it is above zero, so the grid and the export carry the
                    // promotional price.
                    PromotePrice = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(row["item_no"]).Trim());
                    if (PromotePrice > 0)
                    {
                        row["sale_price"] = PromotePrice;
                    }
                }
            }
            dGVSpitem.DataSource = dtItem;

            return true;
        }

        /// <summary>
        /// Validates the scale inputs and writes them to the local settings store. It returns false
        /// after showing a message on the first failed check, and nothing is saved in that case.
        /// Otherwise it saves every key and returns true.
        /// </summary>
        private bool SetBalanceSettings()
        {
            if (tBxFreshno.Text.Trim() == "")
            {
                MessageBox.Show("电子秤中的“电子秤条码标识”不能为空，默认值为“22”！", RetailGlobal.AppTitle);
                return false;
            }

            // The pattern accepts digits only. An empty string would match it, which is why
            // emptiness is rejected separately above.
            Regex reg = new Regex(@"^[0-9]*$");
            if (!reg.IsMatch(tBxFreshno.Text.Trim()))
            {
                MessageBox.Show("电子秤中的“电子秤条码标识”只能输入数字，请修改！", RetailGlobal.AppTitle);
                return false;
            }
            // The length checks apply only when the weight-length barcode format is on. For
            // example, a length of 5 with a precision of 2 passes, while a length of 2 with a
            // precision of 2 is rejected.
            if (CBxCodefmt.Checked)
            {
                if (nUDWgtLen.Value <= 0)
                {
                    MessageBox.Show("秤条码中的“重量长度”必须大于零！", RetailGlobal.AppTitle);
                    return false;
                }
                if (nUDWgtLen.Value <= nUDDegLen.Value)
                {
                    MessageBox.Show("秤条码中的“重量精确度”必须小于“重量长度”！", RetailGlobal.AppTitle);
                    return false;
                }
            }

            string value;
            // The value is written as "flag/length", for example "1/5" or "0/5", which is the
            // shape GetBalanceSettings parses. The length is saved even when the flag is off.
            if (CBxCodefmt.Checked)
            {
                value = "1/" + nUDWgtLen.Value.ToString("0");
            }
            else
            {
                value = "0/" + nUDWgtLen.Value.ToString("0");
            }
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", value, RetailGlobal.BaSetting);

            value = this.tBxFreshno.Text;
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshno", value, RetailGlobal.BaSetting);

            decimal amt = nUDFreshamt.Value;
            // The "0" format rounds the NumericUpDown value to a whole number, so a value of 2.6
            // would be saved as "3".
            value = amt.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshamt", value, RetailGlobal.BaSetting);

            value = nUDDegLen.Value.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshqty", value, RetailGlobal.BaSetting);

            //本地文件配置时保存相关参数
            value = tBxFilename.Text;
            // An empty file name falls back to the same default path that GetBalanceSettings
            // shows, so the export never gets a blank path from the saved setting.
            if (String.IsNullOrEmpty(value))
	        {
                value = "c:\\output.txt";
	        }
            Gfunc.SetLocalSysParam("app_env", "bs_filename", value, RetailGlobal.BaSetting);
             
            // "0" means full name and "1" means sub-name, the reverse encoding of the load side,
            // which treats "1" as the sub-name.
            if (rBnFullname.Checked)
            {
                value = "0";
            }
            else
            {
                value = "1";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_itemname", value, RetailGlobal.BaSetting);

            // An empty group number is saved as "01", while loading with no stored value shows
            // "22". Either value reaches the export through the grid's "partno" column.
            value = cbBPartNo.Text.Trim();
            if (string.IsNullOrEmpty(value))
            {
                value = "01";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_part", value, RetailGlobal.BaSetting);

            // An empty model selection is saved as the code-1 entry, so the stored text always
            // starts with a model code character.
            value = cbBBarscale.Text.Trim();
            if (string.IsNullOrEmpty(value))
            {
                value = "1:顶尖";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_type", value, RetailGlobal.BaSetting);

            if (cBxPlu.Checked)
            {
                value = "1";
            }
            else
            {
                value = "0";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_plu", value, RetailGlobal.BaSetting);
            
            if (cBxFreshno.Checked)
            {
                value = "1";
            }
            else
            {
                value = "0";
            }
            Gfunc.SetLocalSysParam("app_env", "plu_add_freshno", value, RetailGlobal.BaSetting);
            
            if (cBxTh.Checked)
            {
                value = "1";
            }
            else
            {
                value = "0";
            }
            Gfunc.SetLocalSysParam("app_env", "Th_txtformat", value, RetailGlobal.BaSetting);
            return true;
        }

        /// <summary>
        /// Exports every row of the bound table to the file named in tBxFilename using GB2312 text.
        /// FileMode.Create replaces any existing file. Nothing is written when the grid has no
        /// rows.
        /// </summary>
        private void btnGet_Click(object sender, EventArgs e)
        {
            if (dGVSpitem.Rows.Count <= 0)
            {
                return;
            }
            FileStream fs = new FileStream(tBxFilename.Text.Trim(), FileMode.Create, FileAccess.Write);
            StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
            string writstr = string.Empty;

            DataTable dt = dGVSpitem.DataSource as DataTable;
            // A header line is written only for models whose writeTitle result is non-empty. Rows
            // whose formatted line comes back empty are skipped, which happens for any model code
            // not handled in writeToLocal.
            writstr=writeTitle();
            if (!string.IsNullOrEmpty(writstr))
            {
                sw.WriteLine(writstr);
                writstr = "";
            }
            foreach (DataRow iRow in dt.Rows)
            {
                writstr = writeToLocal(iRow);
                if (!string.IsNullOrEmpty(writstr))
                {
                    sw.WriteLine(writstr);
                }
            }
            // The writer is closed before the stream so that its buffered text is flushed to the
            // file.
            sw.Close();
            fs.Close();
            MessageBox.Show("成功导出文件至[" + tBxFilename.Text.Trim() + "]！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// Returns the header line for the selected model code: a comma list for code 3, a tab list
        /// for code 6, and an empty string for every other code.
        /// </summary>
        private string writeTitle()
        {
            string prestr = "";

            switch (cbBBarscale.Text.Trim().Substring(0, 1))
            {
                case "3":
                    prestr = "Plu_No,SalesMode,DateFlag,PosSelect,Posflag,Tare,ShelfLife,UnitPrice,ItemCode,PosCode,Font1,Desc1";
                    break;
                case "6":
                    prestr = "plucoddr\tdepcod\tplunome\tspec\tunit\tprice\tkeepdays\t";
                    break;
                default:
                    break;
            }
            return prestr;

        }
        /// <summary>
        /// Builds one export line for a grid row in the layout of the selected scale model, which
        /// is the first character of the model combo text. The name column follows the full-name
        /// and sub-name radios. The item code is item_no in PLU mode and the "id" column otherwise.
        /// </summary>
        private string writeToLocal(DataRow row)
        {
            string pBalanceModel = cbBBarscale.Text.Trim().Substring(0, 1);

            string itemName;
            if (rBnFullname.Checked)
            {
                itemName = row["item_name"].ToString();
            }
            else
            {
                itemName = row["item_subname"].ToString();
            }

            string itemNo;
            if (cBxPlu.Checked)
            {
                itemNo = row["item_no"].ToString();
            }
            else
            {
                itemNo = row["id"].ToString();
            }

            // sale_price may already hold a promotional price set at load or add time. It must be
            // convertible to decimal, or the conversion throws.
            decimal deciPrice = Convert.ToDecimal(row["sale_price"].ToString());

            string prestr = "";

            string tmpStr = "";
            string tmpStr2 = "";
            string pItemName = "";
            string pWeightFlg = "0";
            decimal pTare = 0; // 皮重
            int idotPosition = 0;
            string pbalancetype = "";
            string pFreshno=tBxFreshno.Text.Trim();

            string strModel = pBalanceModel;
            switch (strModel)
            {
                case "1":		// 顶尖
                    prestr = "";
                    // The code-1 layout is a run of fixed-width fields separated by single spaces.
                    // SpaceN right-aligns each value and cuts it to the width counted in
                    // default-encoding bytes.
                    prestr = prestr + SpaceN(4, 4, row["flow"].ToString()) + SpaceN(1);		// 流水号 
                    prestr = prestr + SpaceN(36, 36, itemName) + SpaceN(1);					// 输入名称
                    prestr = prestr + SpaceN(6, 6, itemNo) + SpaceN(1);						// 商品称内码
                    prestr = prestr + SpaceN(10, 10, row["item_no"].ToString()) + SpaceN(1);// PLU码
                    prestr = prestr + SpaceN(2, 2, row["bartype"].ToString()) + SpaceN(1);	// 条码类型 


                    //Price   13 7 6  6位为小数点前金额，后两为小数点后金额。 
                    tmpStr2 = "        " + deciPrice.ToString("0.00");
                    // The price is padded with eight leading spaces so that six characters always
                    // exist before the dot. For example, 12.5 becomes "        12.50", the dot
                    // sits at index 10, and the field becomes "    12" + "50" = "    1250".
                    idotPosition = tmpStr2.IndexOf(".");
                    prestr = prestr + tmpStr2.Substring(idotPosition - 6, 6) + tmpStr2.Substring(idotPosition + 1, 2) + SpaceN(1);// 单价 
                    // The scale unit code depends on the measure label: "A" for counted and "4"
                    // for weighed. pbalancetype stays empty throughout this method, so the code-7
                    // alternatives here are not reached.
                    if (row["weighing"].ToString() == "计数")
                    {
                        if (pbalancetype == "7")
                        {
                           prestr = prestr + "9" + SpaceN(1); //pos机指定太航7型上电子秤必须写成9
                        }
                        else
                        {
                            prestr = prestr + "A" + SpaceN(1);
                        }
                    }
                    else
                    {
                        if (pbalancetype == "7")
                        {
                            prestr = prestr + "7" + SpaceN(1);			// 重量单位，非必填
                        }
                        else
                        {
                            prestr = prestr + "4" + SpaceN(1);			// 重量单位，非必填
                        }
                    }
                    prestr = prestr + SpaceN(2,2, row["partno"].ToString()) + SpaceN(1); // 班组               

                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                    {
                        pTare = 0;
                    }
                    else
                    {
                        pTare = Convert.ToDecimal(row["tare"].ToString());
                    }
                    // The tare is formatted with three decimals and the last six characters are
                    // kept. For example, 0.15 becomes " 0.150".
                    tmpStr = SpaceN(6) + pTare.ToString("0.000");
                    prestr = prestr + tmpStr.Substring(tmpStr.Length - 6, 6) + SpaceN(1); // 皮重
                    prestr = prestr + SpaceN(3,3,row["usedate"].ToString()) + SpaceN(1); // 保鲜期

                    // Counted items always get pack type "2"; weighed items take the row's
                    // packtype, cut to one character.
                    if (row["weighing"].ToString() == "计数")
                    {
                        prestr = prestr + "2" + SpaceN(1);         // 包装包装类型，2代表计数
                    }
                    else
                    {
                        prestr = prestr + SpaceN(1,1,row["packtype"].ToString()) + SpaceN(1);     // 包装包装类型 
                    }
                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                    {
                        pTare = 0;
                    }
                    else
                    {
                        pTare = Convert.ToDecimal(row["packweight"].ToString());
                    }
                    tmpStr = SpaceN(6) + pTare.ToString("0.000");
                    prestr = prestr + tmpStr.Substring(tmpStr.Length - 6, 6) + SpaceN(1); // 包装重

                    prestr = prestr + SpaceN(2,2,row["packerror"].ToString()) + SpaceN(1);                 // 包装误差 
                    prestr = prestr + SpaceN(3,3,row["other1"].ToString()) + SpaceN(1);                    // 附加信息1，非必填 
                    prestr = prestr + SpaceN(3,3,row["other2"].ToString()) + SpaceN(1);                    // 附加信息2，非必填 
                    prestr = prestr + SpaceN(10,10,row["account"].ToString()) + SpaceN(1);                  // 金额 
                    prestr = prestr + SpaceN(3,3,row["other3"].ToString()) + SpaceN(1);                    // 附加信息，非必填 
                    prestr = prestr + SpaceN(3,3,row["other4"].ToString()) + SpaceN(1);                    // 附加信息，非必填 
                    break;
                case "2":		// 大和
                    prestr = "";
                    // Leading zeros pad the item code to six digits. For example, "123" becomes
                    // "000123".
                    tmpStr = "000000" + itemNo.ToString();		// 流水号
                    prestr += tmpStr.Substring(tmpStr.Length - 6, 6);

                    if (row["weighing"].ToString() == "计重")
                    {
                        pWeightFlg = "1";             
                    }
                    else
                       pWeightFlg = "0";

                    prestr += pWeightFlg; // 第1个字节 计量方式，0 按数量 1 按重量 

                    // The "0000.00" format yields four integer digits and two decimals. For
                    // example, 12.5 becomes "0012.50", and dropping the dot gives "001250".
                    tmpStr2 = deciPrice.ToString("0000.00");           // 第2-5 个字节 单价
                    prestr = prestr + tmpStr2.Substring(0, 4) + tmpStr2.Substring(5, 2);   // 第2-5 个字节 单价

                    tmpStr = "00" + row["partno"].ToString();     // 第6、7个字节 班组
                    prestr += tmpStr.Substring(tmpStr.Length - 2, 2);

                    // The barcode flag is put in front of the item number, the result is padded
                    // with trailing zeros, and the first 13 characters are kept. For example, "22"
                    // + "12345" gives "2212345000000".
                    tmpStr = (pFreshno + row["item_no"].ToString()) + "0000000000";             // 第8~20个字节 13位商品代码
                    prestr += tmpStr.Substring(0, 13);

                    tmpStr = "000" + row["usedate"].ToString();     // 第21~23个字节 保鲜期
                    prestr += tmpStr.Substring(tmpStr.Length - 3, 3);

                    prestr += itemName.ToString();              // 第24~...个字节 商品名称
                    break;
                case "3":		// 优利特
                    prestr = "";
                    // The code-3 layout is comma-separated to match its header from writeTitle.
                    // Empty other2 and other1 values default to "0", and the price and codes are
                    // wrapped in double quotes.
                    prestr = prestr + itemNo + ",";					// PLU号码
                    if (row["weighing"].ToString() == "计重")
                    {
                        pWeightFlg = "1"; //计重
                    }
                    else
                    {
                        pWeightFlg = "0"; //计数
                    }
                    prestr = prestr + pWeightFlg + ",";				// 销售方式 

                    tmpStr2 = row["other2"].ToString();           // 日期标记 
                    if (string.IsNullOrEmpty(tmpStr2))
                    {
                        tmpStr2 = "0";
                    }
                    prestr = prestr + tmpStr2 + ",";

                    tmpStr2 = row["other1"].ToString();           // PosSelect 
                    if (string.IsNullOrEmpty(tmpStr2))
                    {
                        tmpStr2 = "0";
                    }
                    prestr = prestr + tmpStr2 + ",";

                    prestr = prestr + pFreshno + ",";				// Posflag 
                    prestr = prestr + row["tare"].ToString() + ",";				// 皮重
                    prestr = prestr + row["usedate"].ToString() + ",";			// 保鲜期

                    tmpStr2 = deciPrice.ToString("0000.00");            //单价
                    // The price uses the same four-plus-two digit form as code 2, so 12.5 is
                    // written as "001250" inside quotes.
                    prestr = prestr + "\"" + tmpStr2.Substring(0, 4) + tmpStr2.Substring(5, 2) + "\",";
                    prestr = prestr + "\"" + row["item_no"].ToString() + "\",";           // ItemCode								
                    prestr = prestr + "\"" + row["item_no"].ToString() + "\",";           // PosCode								

                    prestr = prestr + "2" + ",";		// Font1

                    prestr = prestr + "\"" + itemName + "\"";
                    break;

                case "4":		// 中崎
                    prestr = "";
                    prestr = prestr + itemNo + ",";    // PLU 号
                    // The code-4 layout fixes several columns to literal zeros. It always uses the
                    // full item name, whatever the name radios say.
                    prestr = prestr + row["item_no"].ToString() + ",0,";//条码号

                    tmpStr2 = deciPrice.ToString("0.00");
                    prestr = prestr + tmpStr2 + ",0,0,0," + row["usedate"].ToString() + ",0,0,";//保鲜天数

                    if (row["weighing"].ToString() == "计重")
                    {
                        pWeightFlg = "1"; //计重
                    }
                    else
                    {
                        pWeightFlg = "0"; //计数
                    }
                    prestr = prestr + pWeightFlg + ",";
                    prestr += "0,0,";

                    prestr = prestr + row["item_name"].ToString() + ",";    // 商品名称

                    break;

                case "5":		// 凯立德
                    prestr = "";
                    prestr += itemNo;              // 商品编码
                    prestr = prestr + "," + itemName;         // 商品名称

                    // The spaces in this custom format are literal, so 12.5 becomes "   12.50".
                    // The digits before the dot are trimmed and joined with the two decimals,
                    // giving "1250".
                    tmpStr2 = deciPrice.ToString("   0.00");         // 原商品价格
                    idotPosition = tmpStr2.IndexOf(".");
                    prestr = prestr + "," + tmpStr2.Substring(0, idotPosition).Trim() + tmpStr2.Substring(idotPosition + 1, 2);

                    if (row["weighing"].ToString() == "计重")
                    {
                        pWeightFlg = "1"; //计重
                    }
                    else
                    {
                        pWeightFlg = "0"; //计数
                    }
                    prestr = prestr + "," + pWeightFlg;
                    prestr = prestr + "," + row["item_no"].ToString();
                    prestr = prestr + ",15";//条码长度
                    tmpStr = "00" + row["partno"].ToString();     // 班组
                    prestr = prestr + "," + tmpStr.Substring(tmpStr.Length - 2, 2);
                    prestr = prestr + "," + row["usedate"].ToString();
                    break;

                case "6":		// EM-1500E
                    prestr = "";
                    // The code-6 layout is tab-separated to match its header from writeTitle. The
                    // spec and unit columns are fixed texts, and an empty shelf life is written as
                    // "0".
                    prestr = prestr + row["item_no"].ToString().Trim() + "\t";
                    prestr = prestr + row["partno"].ToString().Trim() + "\t";
                    prestr = prestr + itemName.Trim() + "\t";
                    prestr += "散称\t";
                    prestr += "kg\t";
                    prestr = prestr + deciPrice.ToString("0.00") + "\t";
                    tmpStr = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(tmpStr))
                    {
                        tmpStr = "0";
                    }
                    prestr = prestr + tmpStr + "\t";
                    break;
                case "7":		// 太航

                    prestr = "";
                    // With cBxTh ticked, code 7 writes comma-separated fixed-width fields and
                    // leaves the switch here. Otherwise it falls through to the space-separated
                    // layout below.
                    if (cBxTh.Checked)
                    {
                        prestr = prestr + SpaceN(6, 6, itemNo) + ",";// 流水号
                        tmpStr2 = row["item_no"].ToString().Trim();
                        if (tmpStr2.Length > 12)
                        {
                            tmpStr2 = tmpStr2.Substring(0, 12);
                        }
                        // The group number is put in front of a code already cut to 12 characters.
                        // SpaceN keeps the rightmost 12 characters, so a longer combined value
                        // loses its leading characters.
                        tmpStr2 = row["partno"].ToString() + tmpStr2;      // 班组+商品代码

                        prestr = prestr + SpaceN(12,12,tmpStr2) + ",";
                        prestr = prestr + SpaceN(24,24, row["item_subname"].ToString()) + ",";

                        tmpStr2 = deciPrice.ToString("0.00");
                        // Only the rightmost seven characters of the price text are kept. For
                        // example, "12.50" stays as it is, while "12345.67" becomes "2345.67".
                        if (tmpStr2.Length > 7)
                            tmpStr2 = tmpStr2.Substring(tmpStr2.Length - 7, 7);     // 单价

                        prestr = prestr + SpaceN(7, 7, tmpStr2) + ",";
                        prestr += "4,";                                 // 计量单位，4 代表 kg

                        prestr = prestr + SpaceN(4,4,row["usedate"].ToString()) + ",";   // 保鲜期

                        if (row["weighing"].ToString() == "计重")
                            pWeightFlg = "1"; //计重
                        else
                            pWeightFlg = "0"; //计数

                        prestr = prestr + pWeightFlg + ",";             // 销售模式，0 计数，1 计重销售
                        prestr = prestr + SpaceN(4,4,"0") + ",";                        // 保留位
                        prestr += SpaceN(4, 4, row["tare"].ToString());                 // 皮重
                        prestr += SpaceN(4,4,row["partno"].ToString());                 // 班组
                        prestr += "   0,  0,0,    0,0";                          // 保留位

                        break;
                    }

                    tmpStr2 = deciPrice.ToString("0.00");
                    if (tmpStr2.Length > 7)
                        tmpStr2 = tmpStr2.Substring(tmpStr2.Length - 7, 7);     // 单价

                    prestr = prestr + SpaceN(6, 6, itemNo) + SpaceN(1);            // ItemCode
                    prestr = prestr + row["item_no"].ToString() + SpaceN(1);   // PosCode
                    // The sub-name is cut to 24 byte-counted characters by SpaceN, and the trim
                    // then removes the left padding, so a short name goes out unpadded.
                    prestr = prestr + SpaceN(24,24, row["item_subname"].ToString()).Trim() + SpaceN(1); // Dec1
                    prestr = prestr + tmpStr2 + SpaceN(1);        // UnitPrice, 单价
                    prestr = prestr + "0 4 ";
                   
                    if (row["weighing"].ToString() == "计重")
                        pWeightFlg = "1"; //计重
                    else
                        pWeightFlg = "0"; //计数

                    prestr = prestr + row["usedate"].ToString() + SpaceN(1) + pWeightFlg + SpaceN(1);  // 保鲜期 + 0 计数 1 计重销售
                    prestr = prestr + row["tare"].ToString() + SpaceN(1); // 皮重
                    prestr = prestr + row["partno"].ToString() + " 0 0 0 0 ";
                    prestr += "0";

                    break;
                case "8":		// 普润
                    prestr = "";
                    prestr = prestr + itemNo + ",";
                    prestr = prestr + itemName + ",";
                    tmpStr2 = deciPrice.ToString("0.00");    // 单价
                    prestr = prestr + tmpStr2 + ",";

                    if (row["weighing"].ToString() == "计重")
                        pWeightFlg = "1"; //计重
                    else
                        pWeightFlg = "0"; //计数

                    prestr = prestr + pWeightFlg + ",";
                    // With cBxFreshno ticked, the barcode flag text is put in front of the item
                    // number in the code column.
                    if (cBxFreshno.Checked)
                    {
                        prestr = prestr + tBxFreshno.Text.Trim() + row["item_no"].ToString() + ",";
                    }
                    else
                    {
                        prestr = prestr + row["item_no"].ToString() + ",";
                    }
                    prestr = prestr + row["usedate"] + ",";  // 保鲜期
                    prestr = prestr + row["partno"];   // 班组

                    break;
                case "9":		// 三角
                    prestr = "";
                    // The sequence number is zero-padded to four digits. The item number is
                    // right-padded with zeros and cut to six characters, so "123" becomes
                    // "123000".
                    tmpStr = "0000" + itemNo.ToString();		// 序号
                    prestr += tmpStr.Substring(tmpStr.Length - 4, 4);

                    tmpStr = row["item_no"].ToString() + "000000";    // 三角码
                    prestr += tmpStr.Substring(0, 6);

                    // The price is converted to whole cents and padded to five digits. For
                    // example, 12.5 gives 1250.00, then "1250", and finally "01250".
                    decimal pUnitPriceDec = deciPrice * 100;        // 单价

                    tmpStr = pUnitPriceDec.ToString("#####0");

                    tmpStr = "00000" + Convert.ToInt32(tmpStr).ToString();
                    prestr += tmpStr.Substring(tmpStr.Length - 5, 5);

                    if (row["weighing"].ToString() == "计重")
                        pWeightFlg = "1"; //计重
                    else
                        pWeightFlg = "0"; //计数

                    prestr += pWeightFlg;                                      // 计量方式
                    tmpStr = "000" + row["usedate"].ToString();     // 保鲜期
                    prestr += tmpStr.Substring(tmpStr.Length - 3, 3);
                    // A one-character barcode flag gets a leading zero, so "2" becomes "02".
                    // Longer flags are written as they are.
                    tmpStr = pFreshno;
                    if (tmpStr.Length == 1)
                        tmpStr = '0' + tmpStr;
                    prestr += tmpStr;                                     
                    tmpStr = "00000" + row["tare"].ToString();
                    prestr += tmpStr.Substring(tmpStr.Length - 5, 5);//皮重
                    prestr += "0";
                    // The name is wrapped between the markers "A" and "B". The leading "A" counts
                    // toward the 18-character cut, so at most 17 name characters remain, and any
                    // trailing spaces are trimmed.
                    pItemName = "A" + itemName + SpaceN(18);
                    prestr += pItemName.Substring(0, 18).Trim();
                    prestr += "B";
                    break;
                case "A":  // 中崎
                    prestr = "";
                    prestr = prestr + itemNo + ",";				    // PLU号码
                    if (row["weighing"].ToString() == "计重")
                        pWeightFlg = "1"; //计重
                    else
                        pWeightFlg = "0"; //计数

                    prestr = prestr + pWeightFlg + ",";				// 销售方式 

                    // The price is written in cents with the fraction dropped. For example, 12.5
                    // becomes "1250.00", and cutting at the dot leaves "1250".
                    decimal tmpUnitPriceDec = deciPrice * 100;        // 单价
                    tmpStr2 = tmpUnitPriceDec.ToString("0.00");

                    idotPosition = tmpStr2.IndexOf(".");
                    if (idotPosition > 0)
                    {
                        tmpStr2 = tmpStr2.Substring(0, idotPosition);
                    }
                    prestr = prestr + tmpStr2.ToString() + ",";        // 单价
                    prestr = prestr + row["tare"].ToString().Trim() + ",";			// 去皮重
                    prestr = prestr + (row["packweight"].ToString().Trim()) + ","; // 包装重量
                    prestr += "1,";                                                // 包装数量
                    prestr = prestr + row["usedate"].ToString().Trim() + ",";		// 保鲜期
                    prestr += "11,";
                    prestr = prestr + (row["item_no"].ToString().Trim()) + ","; // 商品条码
                    prestr += "1,"; // 是否找零
                    prestr += "4,";  // 条码精度 0=6位 1=7位 2=8位 3=9位 4=10位 5=11位 6=12位 7=13位 8=14位 15位整数

                    // The barcode flag is taken directly from the text box here, not from the
                    // pFreshno copy, though both hold the same trimmed text.
                    prestr = prestr + tBxFreshno.Text.Trim() + ",";  // 条码标识

                    prestr = prestr + (row["item_no"].ToString().Trim()) + ",";	  // 商品条码
                    prestr += "15000,";
                    prestr += "1,";
                    prestr += "0,";
                    prestr += "0,";
                    prestr += itemName.Trim();

                    break;
                case "B":
                    prestr = "";
                    prestr += "0,";
                    prestr = prestr + itemNo + ",";       // 商品代码
                    prestr = prestr + row["item_name"].ToString() + ",";     // 商品名称
                    // The "####0" format gives whole cents, so 12.5 becomes "1250". This layout
                    // reverses the flag convention of the others: weighed is "0" with "01", and
                    // counted is "1" with "02".
                    tmpStr2 = (deciPrice * 100).ToString("####0");        // 单价
                    if (row["weighing"].ToString() == "计重")
                    {
                        pWeightFlg = "0";             // 计量方式 0=散装称重 1=定量称重
                        tmpStr = "01";
                    }
                    else
                    {
                        pWeightFlg = "1";
                        tmpStr = "02";
                    }
                    prestr = prestr + tmpStr2 + ",";

                    // pbalancetype is empty at this point, so the first condition holds and the
                    // scale type is written as "0".
                    if (pbalancetype != "7"
                       || pbalancetype == "")
                    {
                        pbalancetype = "0"; //1=电子台秤 0=普通秤 6=太航蔬果秤
                    }
                    else
                    {
                        pbalancetype = "6";
                    }
                    prestr = prestr + pWeightFlg + "," + pbalancetype + ",0," + row["usedate"].ToString() + ",0," + tmpStr + ",0,0," + row["item_no"].ToString(); // 计量方式(0=散装称重 1=定量称重)+ 1=电子台秤 0=普通秤 6=太航蔬果秤 + 0 + 保鲜期 + 0 + 01 + 0 + 0 + 商品代码
                    break;
                default:
                    break;
            }
            return prestr;
        }

        /// <summary>
        /// Right-aligns souceStr in a field of cutNum default-encoding bytes, after padding it with
        /// nums spaces on the left. The difference between the byte count and the character count
        /// is the number of extra bytes used by wide characters. That many fewer characters are
        /// then kept from the right.
        /// </summary>
        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            string rtnStr = "";
            for (int i = 0; i < nums; i++)
            {
                rtnStr += " ";
            }
            rtnStr += souceStr;
            int bytenum=System.Text.Encoding.Default.GetByteCount(rtnStr);

            int cn =System.Text.Encoding.Default.GetByteCount(rtnStr) - rtnStr.Length;
            // For example, SpaceN(4, 4, "12") pads to "    12", cn is 0, and the last four
            // characters "  12" are kept. With a two-byte-per-character default encoding,
            // SpaceN(6, 6, "苹果") pads to eight characters, cn is 2, and four characters ("  苹果",
            // six bytes) are kept.
            rtnStr = rtnStr.Substring(rtnStr.Length - cutNum + cn, cutNum - cn);

            return rtnStr;
        }

        /// <summary>
        /// Returns a string of nums spaces; zero or a negative count gives an empty string.
        /// </summary>
        private string SpaceN(int nums)
        {
            string rtnStr = "";
            for (int i = 0; i < nums; i++)
            {
                rtnStr += " ";
            }
            return rtnStr;
        }

        /// <summary>
        /// Opens the item picker modally and appends each picked item to the bound grid table. An
        /// item is added only when its number matches exactly one record and is not already in the
        /// table. The new rows are filled the same way GetBalanceSettings fills loaded rows.
        /// </summary>
        private void btnItemSelect_Click(object sender, EventArgs e)
        {
            // The default group number is read from RetailGlobal.InitFile, not from the BaSetting
            // store that SetBalanceSettings writes "bs_part" to.
            string pPartNo = Gfunc.GetLocalSysParam("app_env", "bs_part", "22", RetailGlobal.InitFile);
            FrmItemSelect frmSli = new FrmItemSelect();
            frmSli.ShowDialog();
            DataTable dt = new DataTable();
            dt = (DataTable)dGVSpitem.DataSource;
            decimal PromotePrice = 0;
            if (frmSli.ItemNoList.Count>0)
            {
                // New flow numbers continue from the grid's current row count, so the first added
                // row gets count + 1.
                int j = dGVSpitem.Rows.Count;
                foreach (string iStrNo in frmSli.ItemNoList)
                {
                    // Single quotes in the picked number are doubled before it is placed inside
                    // the quoted filter text.
                    List<t_bd_item_info> list = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'",iStrNo.Trim().Replace("'", "''")), 0);
                    if (list.Count == 1)
                    {
                        DataRow dGVrow = dt.NewRow();
                        t_bd_item_info item = list[0];
                        bool chk = true;
                        // The duplicate check compares the item number against every existing row.
                        // A duplicate shows a message and skips only that item, so the rest of the
                        // picked list is still processed.
                        foreach (DataRow row in dt.Rows)
                        {
                            
                            if (row["item_no"].ToString() == item.item_no.Trim())
                            {
                                chk = false;
                                break;
                            }
                        }

                        if (!chk)
                        {
                            MessageBox.Show("已存在相同商品[" + item.item_no + "]!", RetailGlobal.AppTitle);
                            continue;
                        }
                        // An empty measure flag stores the weighed label, as on load.
                        if (string.IsNullOrEmpty(item.measure_flag))
                        {
                            dGVrow["weighing"] = "计重";
                        }
                        else if (item.measure_flag == "2")
                        {
                            dGVrow["weighing"] = "计数";
                        }
                        else
                        {
                            dGVrow["weighing"] = "计重";
                        }

                        dGVrow["item_no"] = item.item_no;
                        dGVrow["item_subno"] = item.item_subno;
                        dGVrow["unit"] = item.unit_no;
                        dGVrow["flow"] = ++j;
                        dGVrow["partno"] = pPartNo;     //班组

                        dGVrow["item_name"] = item.item_name;
                        dGVrow["item_subname"] = item.item_subname;
                        dGVrow["price"] = item.price;
                        dGVrow["base_price"] = item.base_price;
                        dGVrow["sale_price"] = item.sale_price;
                        dGVrow["price"] =item.price;
                        // The "id" column is set the same way cBxPlu_CheckedChanged sets it: item
                        // number in PLU mode, flow number otherwise.
                        if (cBxPlu.Checked)
                        {
                            dGVrow["id"] = item.item_no;         //称内码
                        }
                        else
                        {
                            dGVrow["id"] = dGVrow["flow"];
                        }
                        dGVrow["usedate"] = item.valid_days; //保鲜期
                        dGVrow["bartype"] = "12";     //条码类型
                        dGVrow["packtype"] = "0";     //包装类型
                        dGVrow["tare"] = 0;        //皮重
                        dGVrow["packweight"] = 0;      //包装重 
                        dGVrow["packerror"] = "0";      //包装误差
                        dGVrow["account"] = "0";      //金额
                        dGVrow["other1"] = "0";
                        dGVrow["other2"] = "0";
                        dGVrow["other3"] = "0";      //其它3
                        dGVrow["other4"] = "0";      //其它4
                        dGVrow["other5"] = "0";      //其它5
                        dGVrow["other6"] = "0";      //其它6
                        dGVrow["other7"] = "0";      //其它7
                        dGVrow["other8"] = "0";      //其它8
                        // The same positive-only promotion override as at load time is applied
                        // before the row joins the table.
                        PromotePrice = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(dGVrow["item_no"]).Trim());
                        if (PromotePrice > 0)
                        {
                            dGVrow["sale_price"] = PromotePrice;
                        }
                        dt.Rows.Add(dGVrow);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the DataRow behind the grid's current row from the bound table. Nothing happens
        /// when no row is current.
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            DataTable dt = dGVSpitem.DataSource as DataTable;
            if (dGVSpitem.CurrentRow != null)
            {
                dt.Rows.Remove(((DataRowView)this.dGVSpitem.CurrentRow.DataBoundItem).Row);
            }
        }

        /// <summary>
        /// Checks that every row that is not in the Deleted state has a flow number and an id. It
        /// stops at the first failure with a message, then hands the whole table to SaveBalance.
        /// </summary>
        private void btnSavItem_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt = (DataTable)dGVSpitem.DataSource;
            foreach (DataRow row in dt.Rows)
            {
                // Reading columns of a row in the Deleted state throws, so such rows are skipped
                // before the field checks.
                if (row.RowState == DataRowState.Deleted)
                {
                    continue;
                }
                if (string.IsNullOrEmpty(row["flow"].ToString()))
                {
                    MessageBox.Show("商品[" + row["item_no"].ToString() + "]的流水号不能为空！", RetailGlobal.AppTitle);
                    return;
                }
                if (string.IsNullOrEmpty(row["id"].ToString()))
                {
                    MessageBox.Show("商品[" + row["item_no"].ToString() + "]的商品称内码不能为空！", RetailGlobal.AppTitle);
                    return;
                }
            }
            // A success message is shown only when SaveBalance returns a positive count; any other
            // result shows nothing.
            if (RetailGlobal.Bll.SaveBalance(dt) > 0)
            {
                MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
            }
        }

        /// <summary>
        /// Keeps the "id" column in step with the PLU checkbox: item number when checked, flow
        /// number when unchecked. writeToLocal picks its item code by the same rule. The handler
        /// returns early if no table is bound yet, for example when the checkbox changes before the
        /// grid is filled.
        /// </summary>
        private void cBxPlu_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt = (DataTable)dGVSpitem.DataSource;
            if (dt == null)
            {
                return;
            }
            foreach (DataRow row in dt.Rows)
            {
                if (cBxPlu.Checked)
                {
                    row["id"] = row["item_no"];
                }
                else
                {
                    row["id"] = row["flow"];
                }
            }
        }
        /// <summary>
        /// Loads the four card-reader settings from RetailGlobal.InitFile. Each stored value is
        /// shown only if it is one of its combo's items; otherwise the combo gets a fixed fallback
        /// text. It always returns true.
        /// </summary>
        private bool GetCardRWSettings()
        {
            string pValue = Gfunc.GetLocalSysParam("vip", "vip_viptype", "NONE", RetailGlobal.InitFile);
            if (combRWName.Items.Contains(pValue))
            {
                combRWName.Text = pValue;
            }
            else
            {
                combRWName.Text = "NONE";
            }

            pValue = Gfunc.GetLocalSysParam("vip", "vip_com", "NONE", RetailGlobal.InitFile);
            if (combRWPort.Items.Contains(pValue))
            {
                combRWPort.Text = pValue;
            }
            else
            {
                combRWPort.Text = "NONE";
            }

            pValue = Gfunc.GetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
            if (combRWBaudRate.Items.Contains(pValue))
            {
                combRWBaudRate.Text = pValue;
            }
            else
            {
                combRWBaudRate.Text = "9600";
            }

            pValue = Gfunc.GetLocalSysParam("vip", "vip_ictype", "M1", RetailGlobal.InitFile);
            if (combRWIcType.Items.Contains(pValue))
            {
                combRWIcType.Text = pValue;
            }
            else
            {
                combRWIcType.Text = "NONE";
            }
            return true;
        }

        /// <summary>
        /// Writes the four card-reader combo texts back to RetailGlobal.InitFile as they are, with
        /// no validation, and always returns true.
        /// </summary>
        private bool SetCardRWSettings()
        {
            Gfunc.SetLocalSysParam("vip", "vip_viptype", combRWName.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_com", combRWPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_baud", combRWBaudRate.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_ictype", combRWIcType.Text, RetailGlobal.InitFile);
            return true;
        }

    }
}
