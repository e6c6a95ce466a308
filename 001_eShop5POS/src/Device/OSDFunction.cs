/*
 * Builds sale and payment text and sends it to a character-overlay camera through the shared
 * writer held in RetailGlobal.DevOSDWriter. InitOSDParameters reads the pos section of the local
 * init file, creates one of two writer types by its configured name, and then runs Init followed
 * by Check with the configured address, port and serial. The sending method assumes that writer
 * has been set. SetSale2OSD formats one item row and SetPay2OSD formats the payment totals, and
 * SendData2OSD sends such text, prefixed by a caption chosen by operation code. GetSubString and
 * RoundSub are the byte-length and truncation helpers used while formatting.
 */
using System;
using System.Text;
using EVMETOR.MODEL;

namespace eShop5POS.Device
{
    public class OSDFunction
    {
        /// <summary>
        /// Maps a camera type name to a new writer; any other name, including an empty one, falls
        /// back to the same type as the first case. Neither Init nor Check is called here.
        /// </summary>
        public static OSDWriter GetOSD(string oper_name)
        {
            OSDWriter osd;
            switch (oper_name)
            {
                case "上海畅奇网络高清字符叠加摄像机":
                    osd = new OSDWriter_WF();
                    break;
                case "无锡迪杰网络高清字符叠加摄像机":
                    osd = new OSDWriter_DJ();
                    break;
                default:
                    osd = new OSDWriter_WF();
                    break;
            }
            return osd;
        }

        /// <summary>
        /// 初始化电视墙所用信息
        /// </summary>
        public static void InitOSDParameters()
        {
            // Cleared first so that no writer from an earlier call survives when the overlay is
            // disabled or the configured type matches neither name.
            RetailGlobal.DevOSDWriter = null;
            string vision_used = Gfunc.GetLocalSysParam("pos", "pos_OSD_used", "0", RetailGlobal.InitFile);
            // Any value other than "1" leaves the writer null.
            if (vision_used.Equals("1"))
            {
                string vision_OSD_type = Gfunc.GetLocalSysParam("pos", "pos_OSD_type", "", RetailGlobal.InitFile);
                if (vision_OSD_type.Equals("上海畅奇网络高清字符叠加摄像机"))
                {
                    RetailGlobal.DevOSDWriter = new OSDWriter_WF();
                    RetailGlobal.DevOSDWriter.Init();

                    string vision_spk_ip = Gfunc.GetLocalSysParam("pos", "pos_OSD_ip", "", RetailGlobal.InitFile);
                    string vision_spk_port = Gfunc.GetLocalSysParam("pos", "pos_OSD_prot", "", RetailGlobal.InitFile);
                    int port = 0;
                    // A missing or non-numeric port becomes 0 instead of raising an error.
                    if (!Int32.TryParse(vision_spk_port,out port))
                    {
                        port = 0;
                    }

                    string vision_spk_serial = Gfunc.GetLocalSysParam("pos", "pos_OSD_sn", "", RetailGlobal.InitFile);
                    // Init must run before Check, which receives the address, the parsed port and
                    // the serial.
                    RetailGlobal.DevOSDWriter.Check(vision_spk_ip, port, vision_spk_serial);
                }
                else if(vision_OSD_type.Equals("无锡迪杰网络高清字符叠加摄像机"))
                {
                    RetailGlobal.DevOSDWriter = new OSDWriter_DJ();
                    RetailGlobal.DevOSDWriter.Init();

                    string vision_spk_ip = Gfunc.GetLocalSysParam("pos", "pos_OSD_ip", "", RetailGlobal.InitFile);
                    string vision_spk_port = Gfunc.GetLocalSysParam("pos", "pos_OSD_prot", "", RetailGlobal.InitFile);
                    int port = 0;
                    if (!Int32.TryParse(vision_spk_port, out port))
                    {
                        port = 0;
                    }

                    string vision_spk_serial = Gfunc.GetLocalSysParam("pos", "pos_OSD_sn", "", RetailGlobal.InitFile);
                    RetailGlobal.DevOSDWriter.Check(vision_spk_ip, port, vision_spk_serial);
                }
            }
        }
        /// <summary>
        /// 计算多字节字符的串长！
        /// </summary>
        /// <param name="mText">字符串</param>
        /// <param name="startIndex">截取的起始点</param>
        /// <param name="byteCount">截取的长度</param>
        /// <returns></returns>
        public static string GetSubString(string mText, int startIndex, int byteCount)
        {
            if (byteCount < 1)//如果需要截取的byte为小于1的数，则返回空的字符串
            {
                return string.Empty;
            }
            // Lengths are counted in Encoding.Default bytes, so a character that takes two bytes
            // there uses up two of byteCount.
            if (System.Text.Encoding.Default.GetByteCount(mText) <= byteCount)//如果需要截取的byte数大于等于总byte数，则直接返回原来的字符串
            {
                return mText;
            }
            if (startIndex == 0)//如果起始字节为0
            {
                byte[] bytes = System.Text.Encoding.Default.GetBytes(mText);//已默认的编码方式获取字节数组

                byte[] tmp = new byte[byteCount];//新建新的字节数组
                for (int i = 0; i < byteCount; i++)//循环赋值
                {
                    // Copying a fixed byte count can stop partway through a multi-byte character;
                    // the decoded result then depends on how Encoding.Default handles the partial
                    // sequence.
                    tmp[i] = bytes[i];
                }
                return System.Text.Encoding.Default.GetString(tmp);//返回拼接之后的字符串
            }
            else
            {
                // Worked trace for "abcdef" with startIndex 3 and byteCount 2: p is the first 2
                // bytes, "ab"; the text becomes "cdef"; the result is "cd". A startIndex of 1 asks
                // for a zero-byte prefix, so extraction starts at the first character.
                string p = GetSubString(mText, 0, startIndex - 1);//获取起始位置之前的字符串
                mText = mText.Substring(p.Length);//获取起始位置之后的字符串

                return GetSubString(mText, 0, byteCount);//获取要截取的部分字符串
            }

        }

        #region 保留小数

        /// <summary>
        /// Truncates toward zero instead of rounding, keeping the number of decimals named by a
        /// format string from "F0" to "F4"; any other string returns val unchanged. Example:
        /// 12.3456 with "F2" becomes 1234.56, is cast to 1234, and ends as 12.34; -1.239 becomes
        /// -1.23. The scaled value passes through an int cast and, for F1 to F4, a double division
        /// before it returns to decimal.
        /// </summary>
        public static decimal RoundSub(decimal val, string digit)
        {
            switch (digit)
            {
                case "F0":
                    val = (Convert.ToDecimal((int)(val)));
                    break;
                case "F1":
                    val = (Convert.ToDecimal((int)(val * 10) / 10.0));
                    break;
                case "F2":
                    val = (Convert.ToDecimal((int)(val * 100) / 100.0));
                    break;
                case "F3":
                    val = (Convert.ToDecimal((int)(val * 1000) / 1000.0));
                    break;
                case "F4":
                    val = (Convert.ToDecimal((int)(val * 10000) / 10000.0));
                    break;
            }

            return val;
        }
        #endregion

        /// <summary>
        /// 生成商品销售行的OSD文本
        /// </summary>
        public static string SetSale2OSD(t_rm_saleflow saleItem, PosSaleWay CurSaleWay)
        {
            // For a return, only the quantity and the amount get the minus sign; the unit price
            // stays unsigned.
            string sign = CurSaleWay == PosSaleWay.Return ? "-" : "";

            // Column widths 20, 18, 8, 8 and 10 match the header row that SendData2OSD sends for
            // operation 1. The name is cut to 18 bytes and followed by two spaces so that it fills
            // its 20-wide column.
            string itemName = Gfunc.PrintStrAlign(GetSubString(saleItem.item_name, 0, 18) + "  ", 20, TextAlign.Left);
            string itemNo = Gfunc.PrintStrAlign(saleItem.item_no, 18, TextAlign.Left);
            string price = Gfunc.PrintStrAlign(saleItem.sale_price.ToString(RetailGlobal.PosSalePrcPoint), 8, TextAlign.Right);
            string qty = Gfunc.PrintStrAlign(sign + saleItem.sale_qnty.ToString(), 8, TextAlign.Right);
            // The amount is truncated by RoundSub with the same format string used to print it, so
            // the displayed digits are cut off rather than rounded by ToString.
            string amount = Gfunc.PrintStrAlign(sign + RoundSub(saleItem.sale_money, RetailGlobal.PosSalePrcPoint).ToString(RetailGlobal.PosSalePrcPoint), 10, TextAlign.Right);

            return itemName + itemNo + price + qty + amount;
        }

        /// <summary>
        /// 生成结算信息的OSD文本
        /// </summary>
        public static string SetPay2OSD(string lbTotalAmt, string lbSaleTotalAmt, string lbLastChgText)
        {
            // The three values follow their captions directly, with no separators between the
            // parts.
            string sendstr = "应收:" + lbTotalAmt;
            sendstr += "实收:" + lbSaleTotalAmt;
            sendstr += "找零:" + lbLastChgText;
            return sendstr;
        }

        /// <summary>
        /// 键盘输入到OSD的操作
        /// </summary>
        /// <param name="opertype"></param>
        /// <param name="operdata"></param>
        public static void SendData2OSD(int opertype,string operdata,bool plufrist)
        {
            // Requires a writer in RetailGlobal.DevOSDWriter, and each Send is a separate call to
            // it. Code 1 sends an item row, preceded by a newline and the column header when
            // plufrist is true. Codes 2 to 4 and 6 to 9 send a caption and then operdata. Code 5
            // sends only its caption and ignores operdata. Any other code sends operdata alone.
            string sendstr = string.Empty;

            switch (opertype)
            {
                case 1:
                    if (plufrist)
                    {
                        sendstr = "\n";
                        RetailGlobal.DevOSDWriter.Send(sendstr);
                        sendstr = Gfunc.PrintStrAlign("品名", 20, TextAlign.Left) + Gfunc.PrintStrAlign("条码", 18, TextAlign.Left) + Gfunc.PrintStrAlign("单价", 8, TextAlign.Right) + Gfunc.PrintStrAlign("数量", 8, TextAlign.Right) + Gfunc.PrintStrAlign("小计", 10, TextAlign.Right);
                        RetailGlobal.DevOSDWriter.Send(sendstr);
                    }
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 2:
                    sendstr = "修改数量";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 3:
                    sendstr = "删除";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 4:
                    sendstr = "结算";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 5:
                    sendstr = "整单取消";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    break;
                case 6:
                    sendstr = "修改单价";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 7:
                    sendstr = "整单改价";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 8:
                    sendstr = "修改折扣";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;
                case 9:
                    sendstr = "整单折扣";
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    RetailGlobal.DevOSDWriter.Send(operdata);
                    break;

                default:
                    sendstr = operdata;
                    RetailGlobal.DevOSDWriter.Send(sendstr);
                    break;
            }
            
        }
    }
}
