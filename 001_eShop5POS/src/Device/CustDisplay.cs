/*
 * Drives a serial customer display for the POS. Open looks up the display's configuration row by
 * name, opens the COM port and sends the init sequence. It then parses the comma-separated decimal
 * byte lists into cached command arrays. Display builds each refresh from those arrays: a clear
 * command, then line templates with the text spliced in by ConvertCmd at the byte-100 placeholder,
 * then trailer commands, pausing 30 ms after each write. The text shown depends on the operation
 * state, the configured language and line count, the global money display mode, blShowSummaryInfo
 * and the flags GetResultField reads on every call. Open must succeed before Display does
 * anything, and Close or Dispose closes the port.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using eShop5POS.MODEL;
using System.Runtime.CompilerServices;
using ViceController;
using eShop5POS.Commen;
using System.Reflection;
using Newtonsoft.Json;

namespace eShop5POS.Device
{
    /// <summary>
    /// Holds one display's port, its configuration row and the command byte arrays parsed from that
    /// row. An array stays null when its configuration string is empty or the feature that uses it
    /// is disabled, and Display skips any null array.
    /// </summary>
    public class CustDisplay : IDisposable
    {
        #region 变量申明
        /// <summary>
        /// Set only by Open, after the name and port pass validation; holds a value such as "COM3".
        /// </summary>
        private string _port = "NONE";
        private PortCom _com = null;
        /// <summary>
        /// Configuration row returned by RetailGlobal.Bll.GetPosDisplay. It is null until Open
        /// finds it, and Display and IsStandard both treat null as not ready.
        /// </summary>
        private t_sys_pos_display _displayer = null;
        /// <summary>
        /// Milliseconds to sleep after each write, so the device can process one command before the
        /// next one arrives.
        /// </summary>
        private const int _cmd_sleep = 30;
        /// <summary>
        /// Written before the first line's text on each refresh, under the clear-display step in
        /// Display.
        /// </summary>
        private byte[] _cmd_line_10 = null;
        /// <summary>
        /// Template for the first line's text. A byte of 100, written as "d" or 100 in the
        /// configuration, marks where ConvertCmd inserts the text.
        /// </summary>
        private byte[] _cmd_line_11 = null;
        /// <summary>
        /// Written after the first line's text.
        /// </summary>
        private byte[] _cmd_line_12 = null;
        /// <summary>
        /// The 20/21/22 arrays mirror 10/11/12 for the second line and are filled only when the
        /// configuration has disp_lines == 2.
        /// </summary>
        private byte[] _cmd_line_20 = null;
        private byte[] _cmd_line_21 = null;
        private byte[] _cmd_line_22 = null;
        /// <summary>
        /// Light indicator commands, filled only when disp_light == 1. This one is written first on
        /// every "di" refresh, before the light command for the current state.
        /// </summary>
        private byte[] _cmd_light_black = null;
        private byte[] _cmd_light_price = null;
        private byte[] _cmd_light_total = null;
        private byte[] _cmd_light_paid = null;
        /// <summary>
        /// Light command used for the CHG state.
        /// </summary>
        private byte[] _cmd_light_chge = null;//公司补充的找零

        /// <summary>
        /// These four fields are overwritten by GetResultField on every Display call, whether or
        /// not its reflection succeeds.
        /// </summary>
        private int _showWarnTime = 200;
        /// <summary>
        /// Together with _isPluginOffline, makes Display replace non-empty amounts with 0.00.
        /// </summary>
        private bool _showWarnForm;
        private string _showWarnMsg = string.Empty;
        private bool _isPluginOffline;
        #endregion
        public CustDisplay()
        {

        }
        /// <summary>
        /// 判断是否是标准(原始)的客显
        /// </summary>
        public bool IsStandard
        {
            // True only when Open has loaded a configuration and that configuration's dev_std is
            // 1.
            get
            {
                if (_displayer == null)
                {
                    return false;
                }
                
                return _displayer.dev_std == 1;
            }
        }

        public void Dispose()
        {
            // Closes the port through Close; the cached configuration and command arrays are kept.
            Close();
        }
        /// <summary>
        /// 打开客显, 并获取客显使用的指令集 
        /// </summary>
        /// <param name="name">客显名称</param>
        /// <param name="port">客显所在端口</param>
        public bool Open(string name, string port)
        {
            // Rejects null or empty names and ports, and the "NONE" sentinel, before any field
            // changes, so a failed check leaves earlier state untouched.
            if (String.IsNullOrEmpty(name) || String.IsNullOrEmpty(port))
                return false;

            if (name == "NONE" || port == "NONE")
                return false;

            // Only COM ports are accepted, compared case-insensitively, so "com3" passes.
            if (!port.ToUpper().StartsWith("COM"))
                return false;

            _port = port;

            // If no configuration exists for the name, a localized message naming it is shown and
            // Open returns false, with _port already updated.
            _displayer = RetailGlobal.Bll.GetPosDisplay(name);
            if (_displayer == null)
            {
                MessageBox.Show(String.Format(Language.GetString("#0245"), name), RetailGlobal.AppTitle);
                return false;
            }

            // A new PortCom is created on every call. The port number is the text after the first
            // three characters, so "COM12" opens port 12; baud rate, parity, data bits and stop
            // bits come from the configuration row.
            _com = new PortCom();
            try
            {
                // A failed or throwing open only shows a message. Parsing continues and Open still
                // returns true, so whether the port is usable is known only from _com.Opened,
                // which Display checks.
                if (!_com.Open(Convert.ToInt32(_port.Substring(3)), Convert.ToInt32(_displayer.baudrate), Convert.ToChar(_displayer.parity), Convert.ToByte(_displayer.databit), Convert.ToByte(_displayer.stopbit)))
                {
                    MessageBox.Show(String.Format(Language.GetString("#0244"), _port), RetailGlobal.AppTitle);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
            }

            // The init sequence is sent once, right after opening, and is not cached. Each
            // comma-separated value is parsed as a decimal number and converted to a byte.
            if (!String.IsNullOrEmpty(_displayer.init_cmd))
            {
                string[] blocks = _displayer.init_cmd.Split(new char[] { ',' });
                if (blocks.Length > 0)
                {
                    // The array has one slot per comma-separated block, so empty blocks stay 0.
                    // For example "27,,64" becomes 27, 0, 64, and a trailing comma adds a 0 byte.
                    byte[] cmd = new byte[blocks.Length];

                    for (int i = 0; i < blocks.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(blocks[i]))
                        {
                            // Values outside 0–255 or non-numeric text throw from Convert. This
                            // parsing is outside the try block, so such an exception leaves Open.
                            cmd[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                        }
                    }
                    _com.Write(cmd);
                    Thread.Sleep(_cmd_sleep);
                }
            }

            // The line templates are parsed the same way. Only 11, 12, 21 and 22 accept the letter
            // "d"; 10 and 20 must be purely numeric.
            if (!String.IsNullOrEmpty(_displayer.disp_cmd_10))
            {
                string[] blocks = _displayer.disp_cmd_10.Split(new char[] { ',' });
                if (blocks.Length > 0)
                {
                    _cmd_line_10 = new byte[blocks.Length];
                    for (int i = 0; i < blocks.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(blocks[i]))
                        {
                            _cmd_line_10[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(_displayer.disp_cmd_11))
            {
                string[] blocks = _displayer.disp_cmd_11.Split(new char[] { ',' });
                if (blocks.Length > 0)
                {
                    _cmd_line_11 = new byte[blocks.Length];
                    for (int i = 0; i < blocks.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(blocks[i]))
                        {
                            // "d" in any case becomes 100, the placeholder byte ConvertCmd
                            // searches for. The search is by value, so a numeric 100 in the list
                            // also acts as a placeholder.
                            if (blocks[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_11[i] = 100;
                            }
                            else
                                _cmd_line_11[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                        }
                    }
                }
            }

            if (!String.IsNullOrEmpty(_displayer.disp_cmd_12))
            {
                string[] blocks = _displayer.disp_cmd_12.Split(new char[] { ',' });
                if (blocks.Length > 0)
                {
                    _cmd_line_12 = new byte[blocks.Length];
                    for (int i = 0; i < blocks.Length; i++)
                    {
                        if (!String.IsNullOrEmpty(blocks[i]))
                        {
                            if (blocks[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                            {
                                _cmd_line_12[i] = 100;
                            }
                            else
                                _cmd_line_12[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                        }
                    }
                }
            }

            // Second-line commands are read only for two-line displays, so on a one-line display
            // the 20/21/22 arrays stay null even if they are configured.
            if (_displayer.disp_lines == 2)
            {
                if (!String.IsNullOrEmpty(_displayer.disp_cmd_20))
                {
                    string[] blocks = _displayer.disp_cmd_20.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_line_20 = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_line_20[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(_displayer.disp_cmd_21))
                {
                    string[] blocks = _displayer.disp_cmd_21.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_line_21 = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                if (blocks[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _cmd_line_21[i] = 100;
                                }
                                else
                                    _cmd_line_21[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(_displayer.disp_cmd_22))
                {
                    string[] blocks = _displayer.disp_cmd_22.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_line_22 = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                if (blocks[i].Trim().Equals("d", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    _cmd_line_22[i] = 100;
                                }
                                else
                                    _cmd_line_22[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }
            }

            // Light commands are read only when the display is configured with lights. Otherwise
            // all five light arrays stay null and Display's "di" branch skips them.
            if (_displayer.disp_light == 1)
            {
                if (!String.IsNullOrEmpty(_displayer.disp_black))
                {
                    string[] blocks = _displayer.disp_black.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_light_black = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_light_black[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(_displayer.disp_price))
                {
                    string[] blocks = _displayer.disp_price.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_light_price = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_light_price[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(_displayer.disp_total))
                {
                    string[] blocks = _displayer.disp_total.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_light_total = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_light_total[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                if (!String.IsNullOrEmpty(_displayer.disp_paid))
                {
                    string[] blocks = _displayer.disp_paid.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_light_paid = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_light_paid[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }

                //公司补充start
                if (!String.IsNullOrEmpty(_displayer.disp_chge))
                {
                    string[] blocks = _displayer.disp_chge.Split(new char[] { ',' });
                    if (blocks.Length > 0)
                    {
                        _cmd_light_chge = new byte[blocks.Length];
                        for (int i = 0; i < blocks.Length; i++)
                        {
                            if (!String.IsNullOrEmpty(blocks[i]))
                            {
                                _cmd_light_chge[i] = Convert.ToByte(Convert.ToInt16(blocks[i].Trim()));
                            }
                        }
                    }
                }
                //公司补充end
            }

            // Reaching here returns true whether or not the port actually opened.
            return true;
        }
        /// <summary>
        /// 关闭客显
        /// </summary>
        public void Close()
        {
            // The port is closed but _com is not cleared, so a later Display call finds _com
            // non-null and returns at its Opened check.
            if (_com != null)
            {
                _com.Close();
            }
        }

        /// <summary>
        /// 判断是否显示客显汇总信息，即客户购买的笔数是否小于控制客显
        /// </summary>
        public bool blShowSummaryInfo()
        {
            // Returns false whenever an exception occurs. Examples are a null flow number, a
            // one-character flow number ending in "T", or a non-numeric ControlDisplayer.
            bool blShow = false;

            try
            {
                string strFno = Gfunc.GetFlowNo();
                int iCurValidCnt = 0;

                if (strFno.Length > 0)
                {
                    // The count comes from the last character of the flow number, or from the
                    // character before it when the last one is "T". For example "…4T" gives 4 and
                    // "…7" gives 7.
                    string strCur = strFno.Substring(strFno.Length - 1, 1);

                    if (strCur == "T")
                    {
                        strCur = strFno.Substring(strFno.Length - 2, 1);
                    }

                    // Only a single character is parsed, so the count is 0 to 9, and a non-digit
                    // leaves it at 0.
                    int.TryParse(strCur, out iCurValidCnt);
                }
                // Shows the summary when that count is below ControlDisplayer. With
                // ControlDisplayer 3, flow numbers ending in 2 show it and those ending in 3 do
                // not.
                if (iCurValidCnt < Convert.ToInt32(RetailGlobal.ControlDisplayer))
                {
                    blShow = true;
                }
            }
            catch
            {
            }
            return blShow;
        }
        #region 取客显窗体信息
        /// <summary>
        /// Reads warning and offline settings from SIEnvironment.Instance by reflection rather than
        /// by member name. It sorts the instance's non-public instance fields by attribute and by
        /// field type.
        /// </summary>
        private void GetResultField()
        {
            //结果显示时间
            int showTime = 200;
            //提示窗体是否显示
            bool warnFormBool = true;
            //提示信息
            string warnMsg = "系统异常!";
            //脱机状态
            bool isPluginOffline = false;
            // The locals start with defaults. If reflection fails, values read before the failure
            // are kept and the rest stay at their defaults. warnFormBool defaults to true, so a
            // failure makes Display mask amounts.
            try
            {
                var props = SIEnvironment.Instance.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                //获取使用JsonIgonreAttrbute属性标记的字段
                IEnumerable<FieldInfo> jsonProps = props.Where(t => t.GetCustomAttributesData().Any(a => typeof(JsonIgnoreAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
                //获取使用EvnInfoHelperAttribute属性标记的字段
                IEnumerable<FieldInfo> evnProps = props.Where(t => t.GetCustomAttributesData().Any(a => typeof(EvnInfoHelperAttribute).IsAssignableFrom(a.Constructor.DeclaringType)));
                // Among the JsonIgnore-marked fields, the field type picks the target: an int sets
                // the time, a string the message, a bool the offline flag. When several fields
                // share a type, the last one enumerated wins.
                foreach (var item in jsonProps)
                {
                    if (item.FieldType.Name.Equals("Int32"))
                    {
                        showTime = (int)item.GetValue(SIEnvironment.Instance);
                    }
                    else if (item.FieldType.Name.Equals("String"))
                    {
                        warnMsg = (string)item.GetValue(SIEnvironment.Instance);
                    }
                    else if (item.FieldType.Name.Equals("Boolean"))
                    {
                        isPluginOffline = (bool)item.GetValue(SIEnvironment.Instance);
                    }

                }
                // Only bool fields marked with EvnInfoHelperAttribute set the warning form flag; a
                // field marked with both attributes is read by both loops.
                foreach (var item in evnProps)
                {
                    if (item.FieldType.Name.Equals("Boolean"))
                    {
                        warnFormBool = (bool)item.GetValue(SIEnvironment.Instance);
                    }

                }
            }
            catch {
            }
            // Copied to the fields after the try, so every call resets all four fields, even when
            // nothing could be read.
            _showWarnTime = showTime;
            _showWarnForm = warnFormBool;
            _showWarnMsg = warnMsg;
            _isPluginOffline = isPluginOffline;
        }
        #endregion
        /// <summary>
        /// 发送显示商品名称金额命令，该函数为刷新显示函数
        /// </summary>
        /// <param name="state">操作状态</param>
        /// <param name="itemName">商品名称</param>
        /// <param name="itemQty">商品数量</param>
        /// <param name="line1">合计/现金产生额</param>
        /// <param name="line2">实收/现金余额</param>
        public void Display(PosOpState state, string itemName, string itemQty, string line1, string line2)
        {
            // Does nothing until Open has loaded a configuration and created a port. It also
            // returns when the vice manager reports status 0 or when the port is not open.
            if (_com == null || _displayer == null)
                return;

            if (ViceManager.GetViceManager().ViceFromStatus == 0)
            {
                return;
            }
            if (!_com.Opened)
                return;
            byte[] data = null;
            //数据
            GetResultField();
            // GetResultField has just refreshed these flags, so a change in offline or warning
            // state applies on the next call. Any non-empty value, null included, becomes 0.00; an
            // empty string stays empty, so blank lines stay blank.
            if (_isPluginOffline || _showWarnForm)
            {
                if (line1 != "")
                {
                    line1 = "0.00";
                }
                if (line2 != "")
                {
                    line2 = "0.00";
                }
            }
            // In CMD state, line1 is sent as raw text with no clear, template or trailer, and
            // line2 is ignored. Encoding.Default converts the text, so the bytes depend on the
            // system code page.
            if (state == PosOpState.CMD)
            {
                if (line1 != null && line1 != "")
                    RandomAmtToShower();
                _com.Write(Encoding.Default.GetBytes(line1));
                Thread.Sleep(_cmd_sleep);
                return;
            }
            // The "di" branch drives the light indicators and sends each amount alone, with no
            // text label. The other languages build labelled, padded text instead.
            if (_displayer.disp_lang.Equals("di"))
            {
                if (_displayer.disp_light == 1)
                {
                    if (_cmd_light_black != null)
                    {
                        _com.Write(_cmd_light_black);
                        Thread.Sleep(_cmd_sleep);
                    }

                    // PAY lights the total indicator and CHG the change indicator. Other states
                    // pick total when MoneyDispWay is "0" and price otherwise. The sleep runs even
                    // when the chosen command is missing.
                    switch (state)
                    {
                        case PosOpState.PAY:
                            if (_cmd_light_total != null)
                            {
                                _com.Write(_cmd_light_total);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        case PosOpState.CHG://公司补充
                            if (_cmd_light_chge != null)
                            {
                                _com.Write(_cmd_light_chge);
                            }
                            Thread.Sleep(_cmd_sleep);
                            break;
                        default:
                            if (RetailGlobal.MoneyDispWay.Equals("0"))// 0:依展示合计,1:依品项
                            {
                                if (_cmd_light_total != null)
                                {
                                    _com.Write(_cmd_light_total);
                                }
                                Thread.Sleep(_cmd_sleep);
                            }
                            else
                            {
                                if (_cmd_light_price != null)
                                {
                                    _com.Write(_cmd_light_price);
                                }
                                Thread.Sleep(_cmd_sleep);
                            }
                            break;
                    }


                }
                //清除显示
                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }
                #region 第1行.写金额
                if (_cmd_line_11 != null)
                {
                    // On two-line displays, the first line shows line1, except in PAY and CHG.
                    // Those states insert empty text, so only the template bytes are sent.
                    if (_displayer.disp_lines == 2)//双行
                    {
                        if (state == PosOpState.PAY || state == PosOpState.CHG)
                        {
                            data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(""));
                        }
                        else
                        {
                            data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                    }
                    else
                    {
                        // On one-line displays, item mode ("1") outside PAY and CHG shows line1.
                        // Every other case shows line2, which becomes 0.00 unless the state is CHG
                        // or blShowSummaryInfo allows it.
                        if (RetailGlobal.MoneyDispWay.Equals("1") && (state != PosOpState.PAY && state != PosOpState.CHG))
                        {
                            data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line1));
                        }
                        else
                        {
                            if (state != PosOpState.CHG)
                            {
                                if (!blShowSummaryInfo())//找零不控制
                                {
                                    line2 = "0.00";
                                }
                            }
                            data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(line2));
                        }
                    }
                    // ConvertCmd returns null only for an empty template, and the write is skipped
                    // in that case.
                    if (data != null)
                        RandomAmtToShower();
                    //向客显发送数据
                    if (data != null)
                        _com.Write(data);
                    Thread.Sleep(_cmd_sleep);
                }
                #endregion

                if (_cmd_line_12 != null)
                {
                    _com.Write(_cmd_line_12);
                    Thread.Sleep(_cmd_sleep);
                }

                if (_displayer.disp_lines == 2)
                {
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }

                    // The second line shows line2 for CHG regardless of the summary rule. Other
                    // states show line2 only when blShowSummaryInfo allows it, and 0.00 otherwise.
                    if (_cmd_line_21 != null)
                    {
                        if (state == PosOpState.CHG)
                        {
                            data = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));
                        }
                        else if (blShowSummaryInfo())
                        {
                            data = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(line2));
                        }
                        else
                        {
                            data = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes("0.00"));
                        }

                        if (data != null)
                            _com.Write(data);
                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
            }
            else
            {
                //初始化
                string szTmp1 = "";
                // szTmp2 holds a line's label and szTmp1 the finished text that goes into the
                // template.
                string szTmp2 = "";
                //清除显示
                if (_cmd_line_10 != null)
                {
                    _com.Write(_cmd_line_10);
                    Thread.Sleep(_cmd_sleep);
                }

                #region 单行
                // One-line displays show a single label plus amount. "en" gives English labels;
                // any other language value gives Chinese ones.
                if (_displayer.disp_lines == 1)
                {
                    if (_displayer.disp_lang.Equals("en"))
                    {
                        if (state == PosOpState.PAY)
                        {
                            szTmp2 = "TOT:";
                        }
                        else if (state == PosOpState.CHG)
                        {
                            szTmp2 = "CHG:";
                        }
                        else
                        {
                            // Outside PAY and CHG, MoneyDispWay "1" labels the amount as a
                            // subtotal; any other value labels it as a total.
                            if (RetailGlobal.MoneyDispWay == "1")
                            {
                                szTmp2 = "SUB:";
                            }
                            else
                            {
                                szTmp2 = "TOT:";
                            }
                        }
                    }
                    else
                    {
                        if (state == PosOpState.PAY)
                        {
                            szTmp2 = "合计:";
                        }
                        else if (state == PosOpState.CHG)
                        {
                            szTmp2 = "找零:";
                        }
                        else
                        {
                            if (RetailGlobal.MoneyDispWay == "1")
                            {
                                szTmp2 = "小计:";
                            }
                            else
                            {
                                szTmp2 = "合计:";
                            }
                        }
                    }//if (m_display.disp_lang.Equals("en"))

                    // Only amounts under a total label follow the summary rule; subtotal and
                    // change amounts are never replaced here.
                    if (szTmp2 == "合计:" || szTmp2 == "TOT:")
                    {
                        if (!blShowSummaryInfo())
                        {
                            line2 = "0.00";
                        }
                    }

                    // Item mode shows line1 only in PLU state. PAY and CHG still use line2.
                    if (RetailGlobal.MoneyDispWay.Equals("1") && state == PosOpState.PLU) //依品项
                    {
                        // Right-aligns the amount to disp_length by padding the label. With
                        // disp_length 20, "TOT:" and "12.50" give "TOT:", 11 spaces, then "12.50",
                        // 20 characters in all. If label and amount already fill the width, they
                        // are joined without padding. Widths count characters, not encoded bytes.
                        if ((szTmp2.Length + line1.Length) >= _displayer.disp_length)
                        {
                            szTmp1 = szTmp2 + line1;
                        }
                        else
                        {
                            int zero = Convert.ToInt32(_displayer.disp_length) - line1.Length;
                            szTmp1 = szTmp2.PadRight(zero < 0 ? 0 : zero) + line1;
                        }
                    }
                    else
                    {
                        if ((szTmp2.Length + line2.Length) >= _displayer.disp_length)
                        {
                            szTmp1 = szTmp2 + line2;
                        }
                        else
                        {
                            int zero = Convert.ToInt32(_displayer.disp_length) - line2.Length;
                            szTmp1 = szTmp2.PadRight(zero < 0 ? 0 : zero) + line2;
                        }
                    }

                    // The finished text is spliced into the first-line template; with no template,
                    // the text is not written at all.
                    if (_cmd_line_11 != null)
                    {
                        data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(szTmp1));
                        if (data != null)
                            _com.Write(data);
                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
                else //双行
                {
                    // On two-line displays, only PLU puts a label on the first line: the Chinese
                    // one for "cn", the English one for any other value.
                    if (_displayer.disp_lang.Equals("cn"))
                    {
                        if (state == PosOpState.PLU)
                        {
                            szTmp2 = "小计:";
                        }
                    }
                    else //英文
                    {
                        if (state == PosOpState.PLU)
                        {
                            szTmp2 = "SUB:";
                        }
                    }

                    // Line 1 carries the subtotal only in PLU state and is blanked otherwise.
                    // line1 must not be null here.
                    if (state == PosOpState.PLU)
                    {
                        // Padded the same way as on one-line displays, so the subtotal ends at
                        // column disp_length.
                        if ((szTmp2.Length + line1.Length) >= _displayer.disp_length)
                        {
                            szTmp1 = szTmp2 + line1;
                        }
                        else
                        {
                            int zero = Convert.ToInt32(_displayer.disp_length) - line1.Length;
                            szTmp1 = szTmp2.PadRight(zero < 0 ? 0 : zero) + line1;
                        }
                    }
                    else
                    {
                        // In other states, the first line is sent blank through the template,
                        // which still writes the template's surrounding bytes.
                        szTmp1 = "";
                    }

                    if (_cmd_line_11 != null)
                    {
                        data = ConvertCmd(_cmd_line_11, Encoding.Default.GetBytes(szTmp1));
                        if (data != null)
                            _com.Write(data);
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_12 != null)
                    {
                        _com.Write(_cmd_line_12);
                        Thread.Sleep(_cmd_sleep);
                    }
                    if (_cmd_line_20 != null)
                    {
                        _com.Write(_cmd_line_20);
                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_21 != null)
                    {
                        // The second line always has a label: change for CHG, total otherwise. It
                        // is Chinese for "cn" and English for any other value.
                        if (_displayer.disp_lang.Equals("cn"))
                        {
                            if (state == PosOpState.CHG)
                            {
                                szTmp2 = "找零:";
                            }
                            else
                            {
                                szTmp2 = "合计:";
                            }
                        }
                        else
                        {
                            if (state == PosOpState.CHG)//公司补充
                            {
                                szTmp2 = "CHG:";
                            }
                            else
                            {
                                szTmp2 = "TOT:";
                            }
                        }//if (m_display.disp_lang.Equals("cn"))

                        // The total becomes 0.00 when blShowSummaryInfo returns false; the change
                        // amount is always shown.
                        if (szTmp2 == "合计:" || szTmp2 == "TOT:")
                        {
                            if (!blShowSummaryInfo())
                            {
                                line2 = "0.00";
                            }
                        }

                        if ((szTmp2.Length + line2.Length) >= _displayer.disp_length)
                        {
                            szTmp1 = szTmp2 + line2;
                        }
                        else
                        {
                            int zero = Convert.ToInt32(_displayer.disp_length) - line2.Length;
                            szTmp1 = szTmp2.PadRight(zero < 0 ? 0 : zero) + line2;
                        }

                        // _cmd_line_21 is checked above, so ConvertCmd always receives a template
                        // here.
                        data = ConvertCmd(_cmd_line_21, Encoding.Default.GetBytes(szTmp1));
                        if (data != null)
                            _com.Write(data);
                        Thread.Sleep(_cmd_sleep);
                    }

                    if (_cmd_line_22 != null)
                    {
                        _com.Write(_cmd_line_22);
                        Thread.Sleep(_cmd_sleep);
                    }
                }
                #endregion
            }
        }

        public void RandomAmtToShower()
        {
        }
        public void SendClearCmd(PosOpState state)
        {
            try
            {
                
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Splices data into cmd at the first byte equal to 100, replacing that byte. With no
        /// placeholder, it returns a copy of cmd, or null when cmd is empty, and data is ignored.
        /// </summary>
        private byte[] ConvertCmd(byte[] cmd, byte[] data)
        {
            int pos = -1;

            byte[] result = null;

            for (int i = 0; i < cmd.Length; i++)
            {
                if (cmd[i] == 100)
                {
                    pos = i;
                    break;
                }
            }

            if (pos == -1)
            {
                if (cmd.Length > 0)
                {
                    result = new byte[cmd.Length];
                    Array.Copy(cmd, 0, result, 0, cmd.Length);
                }

                return result;
            }

            // The placeholder byte is dropped, hence the minus one. For example, cmd {27, 81, 65,
            // 100, 13} with data "5.00" gives 8 bytes: 27, 81, 65, '5', '.', '0', '0', 13.
            result = new byte[cmd.Length + data.Length - 1];

            if (pos > 0)
            {
                Array.Copy(cmd, 0, result, 0, pos);
            }

            if (data.Length > 0)
            {
                Array.Copy(data, 0, result, pos, data.Length);
            }

            if (pos < cmd.Length)
            {
                // Copies the bytes after the placeholder so they follow the inserted data; when
                // the placeholder is the last byte, this copies zero bytes.
                Array.Copy(cmd, pos + 1, result, pos + data.Length, cmd.Length - pos - 1);
            }

            return result;
        }
    }
}
