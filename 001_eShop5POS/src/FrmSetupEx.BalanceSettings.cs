/*
 * Loads and saves the settings of a barcode scale and a card reader on a setup form, and writes
 * the chosen scale items to a text file that a scale can import. GetBalanceSettings fills the
 * scale controls from local parameters, with sale parameters or fixed values as fallbacks, and
 * then binds the stored item table to dGVSpitem. That bound DataTable is the shared state: the
 * item buttons add, remove and renumber its rows, btnSavItem passes it to SaveBalance, and
 * btnGet_Click turns each row into one line of text. The first character of the scale type text
 * picks the header in writeTitle and the line layout in writeToLocal. The SpaceN helpers build the
 * fixed-width fields that several layouts use. The card reader settings go through four combo
 * boxes and the "vip" section of InitFile.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using EVMETOR.MODEL;
using eShop5POS.MODEL;
namespace eShop5POS
{
    public partial class FrmSetupEx : FrmBase
    {
        #region 数据初始化及保存
        /// <summary>
        /// 读取电子秤设置数据
        /// </summary>
        /// <returns></returns>
        private bool GetBalanceSettings()
        {
            // The download button starts hidden and disabled and is shown only when BcDownParm is
            // true.
            btnDown.Enabled = false;
            btnDown.Visible = false;
            if (RetailGlobal.BcDownParm == true)
            {
                btnDown.Enabled = true;
                btnDown.Visible = true;
            }
            String return_value, sysfresh_qty;
            int intvalue = 0;

            // The local value wins. The sale parameter is used only when the local value is empty
            // and the sale value is exactly two characters; otherwise the code falls back to "22".
            // For example, with no local value, a sale value of "21" gives "21", while a sale
            // value of "2" gives "22".
            sysfresh_qty = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshno", "");
            return_value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshno", "", RetailGlobal.BaSetting);
            if (string.IsNullOrEmpty(return_value) && sysfresh_qty.Length == 2)
                return_value = sysfresh_qty;
            tBxFreshno.Text = (return_value != "") ? return_value : "22";

            //称重条码金额长度
            intvalue = 0;
            // The sale parameter counts only if it parses to a positive integer and no local value
            // exists, and "2" is the last fallback. For example, an empty local value and a sale
            // value of "3" set nUDFreshamt to 3.
            sysfresh_qty = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshamt", "");
            int.TryParse(sysfresh_qty, out intvalue);
            return_value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshamt", "", RetailGlobal.BaSetting);
            if (intvalue > 0 && string.IsNullOrEmpty(return_value))
                return_value = intvalue.ToString();
            if (string.IsNullOrEmpty(return_value)) return_value = "2";
            { nUDFreshamt.Value = Convert.ToDecimal(return_value); }

            //称重条码重量长度
            intvalue = 0;
            // The same fallback order as the amount length applies here. The result sets
            // nUDDegLen, which SetBalanceSettings requires to be smaller than nUDWgtLen.
            sysfresh_qty = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_freshqty", "");
            int.TryParse(sysfresh_qty, out intvalue);
            return_value = Gfunc.GetLocalSysParam("app_env", "pos_plu_freshqty", "", RetailGlobal.BaSetting);
            if (intvalue > 0 && string.IsNullOrEmpty(return_value))
                return_value = intvalue.ToString();
            if (string.IsNullOrEmpty(return_value)) return_value = "2";
            { nUDDegLen.Value = Convert.ToDecimal(return_value); }
            //商品编码方式
            sysfresh_qty = Gfunc.GetDicValue(RetailGlobal.SaleParm, "pos_plu_id_format", "");
            // The stored form is "flag/length", the same string that SetBalanceSettings writes.
            // For example, "1/5" checks CBxCodefmt, enables nUDWgtLen and sets it to 5 from the
            // text after the first two characters. Values shorter than two characters are ignored.
            // A flag other than "1" leaves the checkbox in its current state.
            return_value = Gfunc.GetLocalSysParam("app_env", "pos_plu_id_format", "", RetailGlobal.BaSetting);
            if (sysfresh_qty.Length > 0 && string.IsNullOrEmpty(return_value))
                return_value = sysfresh_qty;
            if (!string.IsNullOrEmpty(return_value)
                && return_value.Length >= 2)
            {
                if (return_value.Substring(0, 1).Equals("1"))
                {
                    CBxCodefmt.Checked = true;
                    nUDWgtLen.Enabled = true;
                }
                // A length that does not convert is swallowed by the empty catch, so nUDWgtLen
                // keeps its previous value.
                try
                {
                    nUDWgtLen.Value = Convert.ToDecimal(return_value.Substring(2).ToString());
                }
                catch (Exception)
                {
                }
            }
            // Only the exact value "0" unchecks cBxPlu; any other stored text checks it.
            return_value = Gfunc.GetLocalSysParam("app_env", "bs_plu", "0", RetailGlobal.BaSetting);
            if (return_value.Equals("0"))
                cBxPlu.Checked = false;
            else
                cBxPlu.Checked = true;
            return_value = Gfunc.GetLocalSysParam("app_env", "bs_filename", "c:\\output.txt", RetailGlobal.BaSetting);
            tBxFilename.Text = return_value;

            // "1", which is also the default, selects the sub name for the scale. Any other value
            // selects the full name, and SetBalanceSettings writes "0" for the full name.
            return_value = Gfunc.GetLocalSysParam("app_env", "bs_itemname", "1", RetailGlobal.BaSetting);
            if (return_value.Equals("1"))
                rBnSubname.Checked = true;
            else
                rBnFullname.Checked = true;

            return_value = Gfunc.GetLocalSysParam("app_env", "bs_part", "22", RetailGlobal.BaSetting);
            cbBPartNo.Text = return_value;

            // The whole stored text is shown, but writeTitle and writeToLocal read only its first
            // character to choose a layout.
            return_value = Gfunc.GetLocalSysParam("app_env", "bs_type", "1:顶尖", RetailGlobal.BaSetting);
            cbBBarscale.Text = return_value;

            // cBxTh is disabled only when the stored text equals this exact type-7 entry. Nothing
            // here enables it again for other types.
            if (return_value.Equals("7:太航"))
                cBxTh.Enabled = false;
            tBxFreshno.Enabled = true;

            //取得门店设备件物单位
            _defaultUnit = Gfunc.GetLocalSysParam("app_env", "bs_weight_unit", "", RetailGlobal.BaSetting);
            // A missing unit is normalised to an empty string, so later users of _defaultUnit
            // never see null.
            if (string.IsNullOrEmpty(_defaultUnit))
                _defaultUnit = string.Empty;

            return_value = Gfunc.GetLocalSysParam("app_env", "plu_add_freshno", "0", RetailGlobal.BaSetting);
            if (return_value.Equals("1"))
                cBxFreshno.Checked = true;
            else
                cBxFreshno.Checked = false;

            return_value = Gfunc.GetLocalSysParam("app_env", "Th_txtformat", "0", RetailGlobal.BaSetting);
            if (return_value.Equals("1"))
                cBxTh.Checked = true;
            else
                cBxTh.Checked = false;

            //加载已经导出的称重商品数据
            DataTable dt = RetailGlobal.Bll.GetItemOfWgt();

            // Shared across rows: each row's promotion price is fetched into this variable and
            // replaces sale_price only when it is positive.
            decimal promotionPrice = 0;
            if (dt != null && dt.Rows.Count > 0)
            {
                int i = 0;
                // Rows are renumbered 1..n in table order. This makes flow match the grid order
                // regardless of the values that were stored.
                foreach(DataRow row in dt.Rows)
                {
                    row["flow"] = ++i;
                    // With cBxPlu checked, the scale's internal code becomes the trimmed item
                    // number. Otherwise the stored id is kept.
                    if (cBxPlu.Checked)
                    {
                        row["id"] = SIString.TryStr(row["item_no"]).Trim();
                    }
                    // The stored code "2" becomes the counted label and anything else becomes the
                    // weighed label. writeToLocal compares these labels, so the conversion must
                    // happen before any export.
                    if (row["weighing"].ToString() == "2")
                        row["weighing"] = "计数";
                    else
                        row["weighing"] = "计重";

                    //检查是否有促销价
                    promotionPrice = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(row["item_no"]).Trim());
                    if (promotionPrice > 0)
                    {
                        // The promotion price changes only the loaded table. It reaches the
                        // exported file and SaveBalance through that table.
                        row["sale_price"] = promotionPrice;
                    }
                }
            }
            // Binding happens after cBxPlu has been set above, so cBxPlu_CheckedChanged cannot
            // rewrite these ids during loading.
            dGVSpitem.DataSource = dt;
            return true;
        }

        /// <summary>
        /// 保存电子秤设置数据
        /// </summary>
        /// <returns></returns>
        private bool SetBalanceSettings()
        {
            // Every check runs before the first SetLocalSysParam call, so a failed check returns
            // false with no setting written.
            if (tBxFreshno.Text.Trim() == "")
            {
                MessageBox.Show("电子秤中的“电子秤条码标识”不能为空，默认值为“22”！", RetailGlobal.AppTitle);
                return false;
            }
            // The pattern also accepts an empty string, which is why the empty case is rejected
            // separately above.
            Regex re = new Regex("^[0-9]*$");
            if (!re.IsMatch(tBxFreshno.Text.Trim()))
            {
                MessageBox.Show("电子秤中的“电子秤条码标识”只能输入数字，请修改！", RetailGlobal.AppTitle);
                return false;
            }
            string c;

            // The weight length must be positive and greater than the precision length. For
            // example, 5 and 2 pass and produce "1/5", while 2 and 2 are rejected.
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
                c = "1" + "/" + nUDWgtLen.Value.ToString("0");
            }
            else
            {
                // When the code format is off, the current length is still kept behind a "0" flag,
                // for example "0/5".
                c = "0" + "/" + nUDWgtLen.Value.ToString("0");
            }
            Gfunc.SetLocalSysParam("app_env", "pos_plu_id_format", c, RetailGlobal.BaSetting);

            c = tBxFreshno.Text;
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshno", c, RetailGlobal.BaSetting);

            // ToString("0") stores the integer text that GetBalanceSettings parses back.
            decimal dValue = nUDFreshamt.Value;
            c = dValue.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshamt", c, RetailGlobal.BaSetting);

            c = nUDDegLen.Value.ToString("0");
            Gfunc.SetLocalSysParam("app_env", "pos_plu_freshqty", c, RetailGlobal.BaSetting);

            c = tBxFilename.Text;
            if (string.IsNullOrEmpty(c))
            {
                // A blank file name is replaced by the same default path that loading uses.
                c = "c:\\output.txt";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_filename", c, RetailGlobal.BaSetting);

            if (rBnFullname.Checked)
                c = "0";
            else
                c = "1";
            Gfunc.SetLocalSysParam("app_env", "bs_itemname", c, RetailGlobal.BaSetting);

            c = cbBPartNo.Text.Trim();
            if (string.IsNullOrEmpty(c))
            {
                // A blank part number is saved as "01", although loading falls back to "22".
                c = "01";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_part", c, RetailGlobal.BaSetting);

            c = cbBBarscale.Text.Trim();
            if (string.IsNullOrEmpty(c))
            {
                c = "1:顶尖";
            }
            Gfunc.SetLocalSysParam("app_env", "bs_type", c, RetailGlobal.BaSetting);

            // The three checkboxes are stored as "1" or "0", and loading treats "1" as checked.
            Gfunc.SetLocalSysParam("app_env", "bs_plu", cBxPlu.Checked ? "1" : "0", RetailGlobal.BaSetting);
            Gfunc.SetLocalSysParam("app_env", "plu_add_freshno", cBxFreshno.Checked ? "1" : "0", RetailGlobal.BaSetting);
            Gfunc.SetLocalSysParam("app_env", "Th_txtformat", cBxTh.Checked ? "1" : "0", RetailGlobal.BaSetting);
            return true;
        }
        #endregion

        #region 导出商品数据到指定位置
        private void btnGet_Click(object sender, EventArgs e)
        {
            // Export does nothing when the grid has no rows.
            if (dGVSpitem.Rows.Count <= 0) return;

            //打开文件流
            FileStream out_wgt_file = new FileStream(tBxFilename.Text.Trim(), FileMode.Create, FileAccess.Write);
            // FileMode.Create makes a new file or empties an existing one. Every line is then
            // written in the GB2312 code page.
            StreamWriter wgt_writer = new StreamWriter(out_wgt_file, Encoding.GetEncoding("gb2312"));

            string msg = string.Empty;
            DataTable dt = dGVSpitem.DataSource as DataTable;

            // A header is written only for the layouts that define one in writeTitle.
            msg = writeTitle();
            if (!string.IsNullOrEmpty(msg))
            {
                wgt_writer.WriteLine(msg);
                msg = "";
            }

            // Each row in the bound table becomes one line. Empty results are skipped, so an
            // unknown scale type leaves the file empty.
            foreach (DataRow row in dt.Rows)
            {
                msg = writeToLocal(row);
                if (!string.IsNullOrEmpty(msg))
                    wgt_writer.WriteLine(msg);
            }
            //关闭流
            wgt_writer.Close();
            out_wgt_file.Close();
            MessageBox.Show("成功导出文件至[" + tBxFilename.Text.Trim() + "]！", RetailGlobal.AppTitle);
        }

        /// <summary>
        /// 在文件中写入文件头部
        /// </summary>
        /// <returns></returns>
        private string writeTitle()
        {
            string msg = "";
            // The scale type text must not be empty, because Substring(0, 1) needs at least one
            // character.
            string scaletype = cbBBarscale.Text.Trim().Substring(0, 1);
            switch (scaletype)
            {
                // Type 3 has a comma-separated header that matches the twelve fields written by
                // writeToLocal.
                case "3"://アルパｽ文件
                    msg = "Plu_No,SalesMode,DateFlag,PosSelect,Posflag,Tare,ShelfLife,UnitPrice,ItemCode,PosCode,Font1,Desc1";
                    break;
                // Type 6 has a tab-separated header, ending with a tab like its data lines.
                case "6"://AdamiSoft文件头
                    msg = "plucoddr\tdepcod\tplunome\tspec\tunit\tprice\tkeepdays\t";
                    break;
                default:
                    break;
            }
            return msg;
        }


        /// <summary>
        /// Builds one export line from a grid row using the layout chosen by the first character of
        /// the scale type text. The name comes from full or sub name according to the radio
        /// buttons, and the id comes from item_no or from the id column according to cBxPlu. An
        /// unknown type returns an empty string.
        /// </summary>
        private string writeToLocal(DataRow row)
        {
            string scaletype = cbBBarscale.Text.Trim().Substring(0, 1);//称的类型

            //根据界面的选择，确定秤上显示的名称
            string item_name;
            if (rBnFullname.Checked)
                item_name = row["item_name"].ToString();
            else
                item_name = row["item_subname"].ToString();

            //根据界面的选择，确定秤上显示的秤内码
            string id;
            if (cBxPlu.Checked)
                id = row["item_no"].ToString();
            else
                id = row["id"].ToString();

            //条码格式化
            decimal price = Convert.ToDecimal(row["sale_price"].ToString());
            string msg = "";
            string msg_freshno = "";
            string msg_partno = "";
            string msg_feshwgtno = "";
            string msg_itemno = "";
            string xslb = "0";
            decimal txt_idout = 0;
            int intvalue = 0;
            string return_value = "";

            switch (scaletype)
            {
                case "1":
                    //顶尖条码格式
                    msg = "";
                    // Type 1 is a fixed-width line. Each field is right-aligned by SpaceN to its
                    // width, and a single space follows each field.
                    msg = msg + SpaceN(4, 4, row["flow"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(36, 36, item_name) + SpaceN(1);
                    msg = msg + SpaceN(6, 6, id) + SpaceN(1);
                    msg = msg + SpaceN(10, 10, row["item_no"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(2, 2, row["bartype"].ToString()) + SpaceN(1);
                    // The price becomes eight characters with no decimal point. For example, 12.5
                    // becomes 8 spaces plus "12.50", the point sits at index 10, and the line
                    // receives "    12" + "50", which is "    1250".
                    msg_feshwgtno = SpaceN(8) + price.ToString("0.00");
                    intvalue = msg_feshwgtno.IndexOf(".");
                    msg = msg + msg_feshwgtno.Substring(intvalue - 6, 6) + msg_feshwgtno.Substring(intvalue + 1, 2) + SpaceN(1);
                    if (row["weighing"].ToString() == "计数")
                    {
                        // return_value is still empty here, so counted items always get "A" and
                        // weighed items get "4".
                        if (return_value == "7")
                            msg = msg + "9" + SpaceN(1);
                        else
                            msg = msg + "A" + SpaceN(1);
                    }
                    else
                    {
                        if (return_value == "7")
                            msg = msg + "7" + SpaceN(1);
                        else
                            msg = msg + "4" + SpaceN(1);

                    }
                    msg = msg + SpaceN(2, 2, row["partno"].ToString()) + SpaceN(1);

                    if (string.IsNullOrEmpty(row["tare"].ToString()))
                        txt_idout = 0;
                    else
                        txt_idout = Convert.ToDecimal(row["tare"].ToString());
                    // The tare is padded and its last six characters are kept. For example, 0.5
                    // becomes " 0.500" and an empty tare becomes " 0.000".
                    msg_freshno = SpaceN(6) + txt_idout.ToString("0.000");
                    msg = msg + msg_freshno.Substring(msg_freshno.Length - 6, 6) + SpaceN(1);
                    msg = msg + SpaceN(3, 3, row["usedate"].ToString()) + SpaceN(1);
                    // Counted items always get "2" in this field, while weighed items take their
                    // packtype.
                    if (row["weighing"].ToString() == "计数")
                        msg = msg + "2" + SpaceN(1);
                    else
                        msg = msg + SpaceN(1, 1, row["packtype"].ToString()) + SpaceN(1);

                    if (string.IsNullOrEmpty(row["packweight"].ToString()))
                        txt_idout = 0;
                    else
                        txt_idout = Convert.ToDecimal(row["packweight"].ToString());
                    msg_freshno = SpaceN(6) + txt_idout.ToString("0.000");
                    msg = msg + msg_freshno.Substring(msg_freshno.Length - 6, 6) + SpaceN(1);
                    msg = msg + SpaceN(2, 2, row["packerror"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(3, 3, row["other1"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(3, 3, row["other2"].ToString()) + SpaceN(1);

                    msg = msg + SpaceN(10, 10, row["account"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(3, 3, row["other3"].ToString()) + SpaceN(1);
                    msg = msg + SpaceN(3, 3, row["other4"].ToString()) + SpaceN(1);
                    break;
                case "2":
                    //大和打情条码格式
                    msg = "";
                    // Type 2 is an unseparated line. The id is zero-padded to six digits, so "12"
                    // becomes "000012".
                    msg_itemno = "000000" + id.ToString();
                    msg = msg + msg_itemno.Substring(msg_itemno.Length - 6, 6);

                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb;
                    // The format "0000.00" gives four integer digits and two decimals. For
                    // example, 12.5 becomes "0012.50", and the line receives "001250".
                    msg_feshwgtno = price.ToString("0000.00");
                    msg = msg + msg_feshwgtno.Substring(0, 4) + msg_feshwgtno.Substring(5, 2);
                    // The part number is zero-padded to two digits, so "3" becomes "03".
                    msg_partno = "00" + row["partno"].ToString();
                    msg = msg + msg_partno.Substring(msg_partno.Length - 2, 2);
                    // The fresh code and the item number are right-padded with zeros and cut to 13
                    // characters. For example, "22" and "12345" become "2212345000000".
                    msg_itemno = tBxFreshno.Text.Trim() + row["item_no"].ToString() + "0000000000";
                    msg = msg + msg_itemno.Substring(0, 13);
                    // The shelf life is zero-padded to three digits, so "7" becomes "007".
                    msg_feshwgtno = "000" + row["usedate"].ToString();
                    msg = msg + msg_feshwgtno.Substring(msg_feshwgtno.Length - 3, 3);
                    msg = msg + item_name.ToString();
                    break;
                case "3"://アルパｽ条码格式
                    msg = "";
                    // Type 3 is comma-separated, and its fields follow the header from writeTitle
                    // in order.
                    msg = msg + id + ",";
                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb + ",";
                    msg_feshwgtno = row["other2"].ToString();
                    if (string.IsNullOrEmpty(msg_feshwgtno))
                        msg_feshwgtno = "0";
                    msg = msg + msg_feshwgtno + ",";
                    msg_feshwgtno = row["other1"].ToString();
                    if (string.IsNullOrEmpty(msg_feshwgtno))
                        msg_feshwgtno = "0";
                    msg = msg + msg_feshwgtno + ",";
                    msg = msg + tBxFreshno.Text.Trim() + ",";
                    msg = msg + row["tare"].ToString() + ",";
                    msg = msg + row["usedate"].ToString() + ",";
                    // The price uses the same six digits as type 2, for example "001250", in
                    // quotes.
                    msg_feshwgtno = price.ToString("0000.00");
                    msg = msg + "\"" + msg_feshwgtno.Substring(0, 4) + msg_feshwgtno.Substring(5, 2) + "\",";
                    msg = msg + "\"" + row["item_no"].ToString() + "\",";
                    msg = msg + "\"" + row["item_no"].ToString() + "\",";
                    msg = msg + "2" + ",";
                    msg = msg + "\"" + item_name + "\"";
                    break;
                case "4"://耐特条码格式
                    msg = "";
                    // Type 4 always uses the full item name, whatever the name radio buttons say.
                    msg = msg + id + ",";
                    msg = msg + row["item_no"].ToString() + ",0,";
                    msg_feshwgtno = price.ToString("0.00");
                    msg = msg + msg_feshwgtno + ",0,0,0," + row["usedate"].ToString() + ",0,0,";
                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb + ",";
                    msg = msg + "0,0,";
                    msg = msg + row["item_name"].ToString() + ",";
                    break;
                case "5"://uniscale条码格式
                    msg = "";
                    msg = msg + id;
                    msg = msg + "," + item_name;
                    // The spaces in this format are literal. For example, 12.5 becomes "   12.50",
                    // the point sits at index 5, and the integer part "12" plus "50" gives "1250".
                    msg_feshwgtno = price.ToString("   0.00");
                    intvalue = msg_feshwgtno.IndexOf(".");
                    msg = msg + "," + msg_feshwgtno.Substring(0, intvalue).Trim() + msg_feshwgtno.Substring(intvalue + 1, 2);
                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + "," + xslb;
                    msg = msg + "," + row["item_no"].ToString();
                    msg = msg + ",15";
                    msg_partno = "00" + row["partno"].ToString();
                    msg = msg + "," + msg_partno.Substring(msg_partno.Length - 2, 2);
                    msg = msg + "," + row["usedate"].ToString();
                    break;
                case "6"://AdamiSoft条码格式
                    msg = "";
                    // Type 6 is tab-separated with a fixed spec and unit text, and it matches the
                    // tab header from writeTitle.
                    msg = msg + row["item_no"].ToString().Trim() + "\t";
                    msg = msg + row["partno"].ToString().Trim() + "\t";
                    msg = msg + item_name.Trim() + "\t";
                    msg = msg + "散称" + "\t";
                    msg = msg + "kg" + "\t";
                    msg = msg + price.ToString("0.00") + "\t";
                    msg_freshno = row["usedate"].ToString();
                    if (string.IsNullOrEmpty(msg_freshno))
                        msg_freshno = "0";
                    msg = msg + row["usedate"].ToString() + "\t";
                    break;
                case "7":
                    msg = "";
                    // cBxTh picks between a comma-separated fixed-width layout and a
                    // space-separated layout for type 7.
                    if (cBxTh.Checked == true)
                    {
                        msg = msg + SpaceN(6, 6, id) + ",";
                        // The item number is cut to 12 characters and prefixed with the part
                        // number, and SpaceN then keeps only the rightmost 12. For example, "22"
                        // and "123456789012" give "123456789012", which drops the prefix.
                        msg_freshno = row["item_no"].ToString().Trim();
                        if (msg_freshno.Length > 12)
                            msg_freshno = msg_freshno.Substring(0, 12);
                        msg_freshno = row["partno"].ToString() + msg_freshno;
                        msg = msg + SpaceN(12, 12, msg_freshno) + ",";
                        msg = msg + SpaceN(24, 24, row["item_subname"].ToString()) + ",";
                        msg_feshwgtno = price.ToString("0.00");

                        // Prices longer than seven characters keep only their rightmost seven. For
                        // example, "12345678.90" becomes "5678.90".
                        if (msg_feshwgtno.Length > 7)
                            msg_feshwgtno = msg_feshwgtno.Substring(msg_feshwgtno.Length - 7, 7);

                        msg = msg + SpaceN(7, 7, msg_feshwgtno) + ",";
                        msg = msg + "4" + ",";
                        msg = msg + SpaceN(4, 4, row["usedate"].ToString()) + ",";
                        if (row["weighing"].ToString() == "计重")
                            xslb = "1";
                        else
                            xslb = "0";

                        msg = msg + xslb + ",";
                        msg = msg + SpaceN(4, 4, "0") + ",";
                        msg = msg + SpaceN(4, 4, row["tare"].ToString());
                        msg = msg + SpaceN(4, 4, row["partno"].ToString());
                        msg = msg + "   0,  0,0,    0,0";
                    }
                    else
                    {
                        // This layout is separated by spaces instead of commas and uses the same
                        // seven-character price rule as above.
                        msg_feshwgtno = price.ToString("0.00");
                        if (msg_feshwgtno.Length > 7)
                            msg_feshwgtno = msg_feshwgtno.Substring(msg_feshwgtno.Length - 7, 7);
                        msg = msg + SpaceN(6, 6, id) + SpaceN(1);
                        msg = msg + row["item_no"].ToString() + SpaceN(1);
                        msg = msg + SpaceN(24, 24, row["item_subname"].ToString()).Trim() + SpaceN(1);
                        msg = msg + msg_feshwgtno + SpaceN(1);
                        msg = msg + "0 4 ";
                        if (row["weighing"].ToString() == "计重")
                            xslb = "1";
                        else
                            xslb = "0";
                        msg = msg + row["usedate"].ToString() + SpaceN(1) + xslb + SpaceN(1);
                        msg = msg + row["tare"].ToString() + SpaceN(1);
                        msg = msg + row["partno"].ToString() + " 0 0 0 0 ";
                        msg = msg + "0";
                    }

                    break;
                case "8":
                    msg = "";
                    // Type 8 is comma-separated. With cBxFreshno checked, the fresh code is placed
                    // in front of the item number in the code field.
                    msg = msg + id + ",";
                    msg = msg + item_name + ",";
                    msg_feshwgtno = price.ToString("0.00");
                    msg = msg + msg_feshwgtno + ",";
                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb + ",";
                    if (cBxFreshno.Checked)
                    {
                        msg = msg + tBxFreshno.Text.Trim() + row["item_no"].ToString() + ",";
                    }
                    else
                    {
                        msg = msg + row["item_no"].ToString() + ",";
                    }
                    msg = msg + row["usedate"] + ",";
                    msg = msg + row["partno"];
                    break;
                case "9":
                    msg = "";
                    // Type 9 is an unseparated line. The id is zero-padded to four digits, so "3"
                    // becomes "0003", and the item number is zero-filled on the right to six
                    // characters, so "1234" becomes "123400".
                    msg_itemno = "0000" + id.ToString();
                    msg = msg + msg_itemno.Substring(msg_itemno.Length - 4, 4);
                    msg_itemno = row["item_no"].ToString() + "000000";
                    msg = msg + msg_itemno.Substring(0, 6);
                    // The price is written in cents with five digits. For example, 12.5 becomes
                    // 1250, which gives "01250".
                    txt_idout = price * 100;
                    msg_feshwgtno = txt_idout.ToString("#####0");
                    msg_feshwgtno = "00000" + System.Convert.ToInt32(msg_feshwgtno).ToString();
                    msg = msg + msg_feshwgtno.Substring(msg_feshwgtno.Length - 5, 5);

                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb;
                    msg_partno = "000" + row["usedate"].ToString();
                    msg = msg + msg_partno.Substring(msg_partno.Length - 3, 3);
                    // A one-character fresh code gets a leading zero, so "2" becomes "02". Longer
                    // codes are written as they are.
                    msg_partno = tBxFreshno.Text.Trim();
                    if (msg_partno.Length == 1)
                        msg_partno = '0' + msg_partno;
                    msg = msg + msg_partno;
                    msg_partno = "00000" + row["tare"].ToString();
                    msg = msg + msg_partno.Substring(msg_partno.Length - 5, 5);
                    msg = msg + "0";
                    // The name is prefixed with "A" and cut to 18 characters including that
                    // prefix. Trailing spaces are then trimmed and "B" closes the line.
                    msg_freshno = "A" + item_name + SpaceN(18);
                    msg = msg + msg_freshno.Substring(0, 18).Trim();
                    msg = msg + "B";
                    break;
                case "A"://浙大快威条码格式
                    msg = "";
                    // Type A is comma-separated. Its price is in cents with the decimals dropped,
                    // so 12.5 gives "1250".
                    msg = msg + id + ",";
                    if (row["weighing"].ToString() == "计重")
                        xslb = "1";
                    else
                        xslb = "0";
                    msg = msg + xslb + ",";
                    txt_idout = price * 100;
                    msg_feshwgtno = txt_idout.ToString("0.00");
                    intvalue = msg_feshwgtno.IndexOf(".");
                    if (intvalue > 0)
                    {
                        msg_feshwgtno = msg_feshwgtno.Substring(0, intvalue);
                    }
                    msg = msg + msg_feshwgtno.ToString() + ",";
                    msg = msg + row["tare"].ToString().Trim() + ",";
                    msg = msg + row["packweight"].ToString().Trim() + ",";
                    msg = msg + "1" + ",";
                    msg = msg + row["usedate"].ToString().Trim() + ",";
                    msg = msg + "11" + ",";
                    msg = msg + row["item_no"].ToString().Trim() + ",";
                    msg = msg + "1" + ",";
                    msg = msg + "4" + ",";
                    msg = msg + tBxFreshno.Text.Trim() + ",";
                    msg = msg + row["item_no"].ToString().Trim() + ",";
                    msg = msg + "15000" + ",";
                    msg = msg + "1" + ",";
                    msg = msg + "0" + ",";
                    msg = msg + "0" + ",";
                    msg = msg + item_name.Trim();
                    break;
                case "B":
                    //阳光shenshi条码格式
                    msg = "";
                    // Type B is comma-separated and opens with a fixed "0" field. It always uses
                    // the full item name.
                    msg = msg + "0,";
                    msg = msg + id + ",";
                    msg = msg + row["item_name"].ToString() + ",";

                    // The price is converted to cents, so 12.5 gives "1250". Weighed items get
                    // flag "0" with code "01", and counted items get flag "1" with code "02".
                    txt_idout = price * 100;
                    msg_feshwgtno = txt_idout.ToString("####0");
                    if (row["weighing"].ToString() == "计重")
                    {
                        xslb = "0";
                        msg_partno = "01";
                    }
                    else
                    {
                        xslb = "1";
                        msg_partno = "02";
                    }
                    msg = msg + msg_feshwgtno + ",";
                    // return_value is empty at this point, so this field is always "0".
                    if (return_value != "7" || return_value == "")
                        return_value = "0";
                    else
                        return_value = "6";
                    msg = msg + xslb + ",0," + return_value + ",0," + row["usedate"].ToString() + ",0," + msg_partno + ",0,0," + row["item_no"].ToString();
                    break;
                default:
                    break;
            }
            return msg;
        }

        /// <summary>
        /// Pads souceStr with nums leading spaces and keeps the rightmost characters, which
        /// right-aligns short text and cuts long text from the left. For example, (4, 4, "12")
        /// gives "  12", and (6, 6, "1234567") gives "234567".
        /// </summary>
        private string SpaceN(int nums, int cutNum, string souceStr)
        {
            string retStr = "";
            for (int i = 0; i < nums; i++)
            {
                retStr += " ";
            }
            retStr += souceStr;
            System.Text.Encoding.Default.GetByteCount(retStr);
            // b is the number of extra bytes that Encoding.Default needs for the whole padded
            // string beyond one byte per character. The kept tail shrinks by b characters, so text
            // with multibyte characters fills fewer character positions.
            int b = System.Text.Encoding.Default.GetByteCount(retStr) - retStr.Length;
            retStr = retStr.Substring(retStr.Length - cutNum + b, cutNum - b);
            return retStr;
        }

        /// <summary>
        /// Returns a string of exactly nums spaces, and an empty string for zero or a negative
        /// count.
        /// </summary>
        private string SpaceN(int nums)
        {
            string retStr = "";
            for (int i = 0; i < nums; i++)
            {
                retStr += " ";
            }
            return retStr;
        }
        #endregion

        #region 商品选择于明细表中的操作
        /// <summary>
        /// 选择商品
        /// </summary>
        private void btnItemSelect_Click(object sender, EventArgs e)
        {
            // New rows take their part number from bs_part in InitFile, with "22" as the default.
            string FreshPart = Gfunc.GetLocalSysParam("app_env", "bs_part", "22", RetailGlobal.InitFile);
            FrmItemSelect itemForm = new FrmItemSelect();
            itemForm.ShowDialog();

            //从商品选择窗体中返回ItemNoList，将其加入到datagridview中并加入序额
            DataRow dr;
            DataTable tab = new DataTable();
            tab = (DataTable)dGVSpitem.DataSource;
            decimal promotionPrice = 0;
            // The dialog's ItemNoList decides which items are added. An empty list leaves the
            // table unchanged.
            if (itemForm.ItemNoList.Count > 0)
            {
                // New flow numbers continue from the grid's current row count.
                int num = dGVSpitem.Rows.Count;
                foreach (string kvp in itemForm.ItemNoList)
                {
                    // Single quotes in the item number are doubled before it goes into the query
                    // text. An item is added only when the query returns exactly one record.
                    List<eShop5POS.MODEL.t_bd_item_info> retLst = RetailGlobal.Bll.GetItemInfoByOne(string.Format(" and A.item_no= '{0}'", kvp.Trim().Replace("'", "''")), 0);
                    if (retLst.Count == 1)
                    {
                        dr = tab.NewRow();
                        eShop5POS.MODEL.t_bd_item_info retval = retLst[0];
                        bool mark = true;
                        // Duplicates are found by comparing item_no with the existing rows. Each
                        // duplicate is reported and skipped, and the loop continues with the rest.
                        foreach (DataRow itemrow in tab.Rows)
                        {
                            if (itemrow["item_no"].ToString() == retval.item_no.Trim())
                            {
                                mark = false;
                                break;
                            }
                        }
                        if (!mark)
                        {
                            MessageBox.Show("已存在相同商品[" + retval.item_no + "]!", RetailGlobal.AppTitle);
                            continue;
                        }

                        // An empty measure flag stores the weighed label, as on load. In this
                        // form, only "2" means counted.
                        if (string.IsNullOrEmpty(retval.measure_flag))
                            dr["weighing"] = "计重";
                        else
                        {
                            if (retval.measure_flag == "2")
                                dr["weighing"] = "计数";
                            else
                                dr["weighing"] = "计重";
                        }
                        dr["item_no"] = retval.item_no;
                        dr["item_subno"] = retval.item_subno;
                        dr["unit"] = retval.unit_no;
                        dr["flow"] = ++num;
                        dr["partno"] = FreshPart;
                        dr["item_name"] = retval.item_name;
                        dr["item_subname"] = retval.item_subname;
                        dr["price"] = retval.price;
                        dr["base_price"] = retval.base_price;
                        dr["sale_price"] = retval.sale_price;
                        dr["price"] = retval.price;
                        // The id follows the same rule as cBxPlu_CheckedChanged: the item number
                        // when checked, or the flow number otherwise.
                        if (cBxPlu.Checked)
                        {
                            dr["id"] = retval.item_no;
                        }
                        else
                        {
                            dr["id"] = dr["flow"];
                        }
                        dr["usedate"] = retval.valid_days;
                        // Fixed defaults fill the export columns that the selection does not
                        // supply, so writeToLocal finds a value in each column it reads.
                        dr["bartype"] = "12";
                        dr["packtype"] = "0";

                        dr["tare"] = 0m;
                        dr["packweight"] = 0m;
                        dr["packerror"] = "0";
                        dr["account"] = "0";
                        dr["other1"] = "0";
                        dr["other2"] = "0";
                        dr["other3"] = "0";
                        dr["other4"] = "0";
                        dr["other5"] = "0";
                        dr["other6"] = "0";
                        dr["other7"] = "0";
                        dr["other8"] = "0";

                        //检查是否有促销价
                        promotionPrice = RetailGlobal.Bll.GetPromoteOfSpecPrice(RetailGlobal.BranchNo, SIString.TryStr(dr["item_no"]).Trim());
                        // As on load, a positive promotion price replaces the sale price before
                        // the row is added.
                        if(promotionPrice > 0)
                        {
                            dr["sale_price"] = promotionPrice;
                        }
                        tab.Rows.Add(dr);
                    }
                }
            }
        }


        /// <summary>
        /// 删除明细中的一行
        /// </summary>
        private void btnDelItem_Click(object sender, EventArgs e)
        {
            DataTable tab = dGVSpitem.DataSource as DataTable;
            if (dGVSpitem.CurrentRow != null)
            {
                // Rows.Remove takes the row out of the table entirely, so no row marked Deleted
                // stays behind for it.
                DataRowView drv = dGVSpitem.CurrentRow.DataBoundItem as DataRowView;
                if (drv != null)
                    tab.Rows.Remove(drv.Row);
            }
        }

        private void btnSavItem_Click(object sender, EventArgs e)
        {
            //check validation
            DataTable tab = new DataTable();
            tab = (DataTable)dGVSpitem.DataSource;
            // The check stops at the first row that has an empty flow or id, and nothing is saved
            // in that case.
            foreach (DataRow row in tab.Rows)
            {
                // Rows marked Deleted are skipped, because reading their current values would
                // throw.
                if (row.RowState != DataRowState.Deleted)
                {
                    if (string.IsNullOrEmpty(row["flow"].ToString()))
                    {
                        MessageBox.Show("商品[" + row["item_no"].ToString() + "]" + "的流水号不能为空！", RetailGlobal.AppTitle);
                        return;
                    }
                    if (string.IsNullOrEmpty(row["id"].ToString()))
                    {
                        MessageBox.Show("商品[" + row["item_no"].ToString() + "]" + "的商品称内码不能为空！", RetailGlobal.AppTitle);
                        return;
                    }
                }
            }
            // A success message is shown only when SaveBalance returns a positive count.
            if (RetailGlobal.Bll.SaveBalance(tab) > 0)
            {
                MessageBox.Show("保存成功！", RetailGlobal.AppTitle);
            }
        }

        private void cBxPlu_CheckedChanged(object sender, EventArgs e)
        {
            DataTable tab = new DataTable();
            tab = (DataTable)dGVSpitem.DataSource;
            // The table is null before any data is bound, and toggling the checkbox then does
            // nothing.
            if (tab == null) { return; }
            // Toggling the checkbox rewrites every row's id to either the item number or the flow
            // number, the same rule used on load and on selection.
            foreach (DataRow row in tab.Rows)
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
        #endregion

        #region 卡读写器

        private bool GetCardRWSettings()
        {

            //数据初始化
            string str_viptype = Gfunc.GetLocalSysParam("vip", "vip_viptype", "NONE", RetailGlobal.InitFile);
            // Each combo box takes the stored value only if that value is already one of its
            // items. Otherwise it uses a fixed fallback.
            if (combRWName.Items.Contains(str_viptype))
                combRWName.Text = str_viptype;
            else
                combRWName.Text = "NONE";

            str_viptype = Gfunc.GetLocalSysParam("vip", "vip_com", "NONE", RetailGlobal.InitFile);
            if (combRWPort.Items.Contains(str_viptype))
                combRWPort.Text = str_viptype;
            else
                combRWPort.Text = "NONE";

            str_viptype = Gfunc.GetLocalSysParam("vip", "vip_baud", "9600", RetailGlobal.InitFile);
            if (combRWBaudRate.Items.Contains(str_viptype))
                combRWBaudRate.Text = str_viptype;
            else
                combRWBaudRate.Text = "9600";

            str_viptype = Gfunc.GetLocalSysParam("vip", "vip_ictype", "M1", RetailGlobal.InitFile);
            // An unlisted IC type falls back to "NONE", not to the "M1" read default.
            if (combRWIcType.Items.Contains(str_viptype))
                combRWIcType.Text = str_viptype;
            else
                combRWIcType.Text = "NONE";

            return true;
        }

        //设置卡读写参数
        private bool SetCardRWSettings()
        {
            // The combo box texts are written back to the same keys in InitFile that
            // GetCardRWSettings reads, without any validation.
            Gfunc.SetLocalSysParam("vip", "vip_viptype", combRWName.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_com", combRWPort.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_baud", combRWBaudRate.Text, RetailGlobal.InitFile);
            Gfunc.SetLocalSysParam("vip", "vip_ictype", combRWIcType.Text, RetailGlobal.InitFile);
            return true;
        }


        #endregion
    }
}
