/*
 * Issues, prints and voids tax invoices for a finished sale by calling an HTTP service on the
 * local machine, and records each result on the POS server through RetailGlobal.ServerBll.
 * EvmetorCreateTicket reads the sale lines and splits them into invoices of at most 13 lines. It
 * sends each invoice to the device through CreateTicket, then saves one record per issued invoice
 * in a single server call. Printing and voiding start from those saved records, looked up by the
 * sale's flow number, so they work only after creation has stored them. Each device call builds
 * its URL from the local host and a port read from an INI file, and any transport or parse failure
 * comes back as a reply whose succ is false, not as an exception.
 */
using System;
using System.Windows.Forms;
using eShop5POS.Common;
using eShop5POS.MODEL.TaxTicket;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Data;
using Newtonsoft.Json;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    public class TaxTicketBll
    {
        #region 私有变量
        /// <summary>
        /// 发票接口能够调用的服务地址
        /// </summary>
        readonly string domainUrl = "http://127.0.0.1";

        /// <summary>
        /// 读写金税盘信息的文件
        /// </summary>
        private string _initFile = Application.StartupPath + "\\sxebakPOS.ini";

        /// <summary>
        /// 发票开具支持的付款方式
        /// </summary>
        private string[] allowPayWay = { "RMB", "WYF" };

        public readonly int Ticketcategory = 41;
        #endregion

        /// <summary>
        /// Returns a failed result with a message when a rule is broken, otherwise the outcome of
        /// the server sync with the list of per-invoice records as data. The caller's ticket header
        /// is changed in place.
        /// </summary>
        public ExecuteResult EvmetorCreateTicket(Ticket ticket, WebServicePosInfo.RptTaxTicketMasterDTO dto)
        {
            // This appends rather than assigns, so calling twice with the same ticket object puts
            // the flow number into the remark twice.
            ticket.fpbz += ticket.djhm;//发票备注
            ticket.hysy = 0;//会员赊欠

            ticket.detail = new List<TicketDetail>();
            string msg = string.Empty;
            string card_id = string.Empty;
            List<WebServicePosInfo.RptTaxTicketMasterDTO> daos = new List<WebServicePosInfo.RptTaxTicketMasterDTO>();
            // Issuing again would produce duplicate invoices. Old ones must be voided first,
            // because EvmetorDestroyTicket clears the server record.
            if (RetailGlobal.ServerBll.TaxTicketCountByFlowNo(ticket.djhm, ref msg) > 0)
            {
                return ExecuteResult.Excute(false, "已开过发票,如需再次开票,请先作废");
            }

            DataTable dt = RetailGlobal.ServerBll.GetSaleFlow(ticket.djhm);
            if (dt == null || dt.Rows == null || dt.Rows.Count <= 0)
            {
                return ExecuteResult.Excute(false, "单据不存在");
            }

            List<TicketDetail> detail = new List<TicketDetail>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // A database NULL arrives as DBNull, whose ToString is empty, so the IsNullOrEmpty
                // test catches a missing tax code and stops the whole sale before anything is sent
                // to the device.
                if (dt.Rows[i]["tax_no"] == null || string.IsNullOrEmpty(dt.Rows[i]["tax_no"].ToString()))
                {
                    return ExecuteResult.Excute(false, string.Format("操作失败：{0}", string.Format("商品【{0}】税收编码未设置", dt.Rows[i]["item_no"].ToString())));
                }

                //付款方式判断
                var payWay = dt.Rows[i]["pay_way"] == null ? string.Empty : dt.Rows[i]["pay_way"].ToString();
                if (!allowPayWay.Contains<string>(payWay))
                {
                    return ExecuteResult.Excute(false, string.Format("操作失败：{0}", "只能对付款方式为现金和沃银付款的单据开票"));
                }

                // Specification, unit and tax fields are left unset here; CreateTicket fills the
                // tax amount and policy flags when it builds the XML.
                detail.Add(new TicketDetail()
                {
                    item_no = dt.Rows[i]["item_no"] != null ? dt.Rows[i]["item_no"].ToString() : string.Empty,
                    spmc = dt.Rows[i]["item_name"] != null ? dt.Rows[i]["item_name"].ToString() : string.Empty,
                    spsl = dt.Rows[i]["sale_qnty"] != null ? Convert.ToDouble(dt.Rows[i]["sale_qnty"].ToString()) : 0,
                    spdj = dt.Rows[i]["sale_price"] != null ? Convert.ToDouble(dt.Rows[i]["sale_price"].ToString()) : 0,
                    spje = dt.Rows[i]["sale_money"] != null ? Convert.ToDouble(dt.Rows[i]["sale_money"].ToString()) : 0,
                    flbm = dt.Rows[i]["tax_no"] != null ? dt.Rows[i]["tax_no"].ToString() : string.Empty
                });

                // The card comes from the first row with a non-blank card_id and is then kept, so
                // every invoice record of this sale gets the same value.
                if (string.IsNullOrWhiteSpace(card_id))
                {
                    card_id = dt.Rows[i]["card_id"] != null ? dt.Rows[i]["card_id"].ToString() : string.Empty;
                }
            }

            // This is the line count divided by 13, rounded up: 27 lines give 27 % 13 = 1, so 27 /
            // 13 + 1 = 3 invoices holding 13, 13 and 1 lines, while 26 lines give exactly 2.
            int page_count = detail.Count % 13 == 0 ? detail.Count / 13 : (detail.Count / 13) + 1;
            for (int i = 0; i < page_count; i++)
            {
                // The JSON round trip gives each invoice its own header object, so setting hsbz in
                // CreateTicket changes only this copy; the line objects put in just below are
                // still the same ones held in detail.
                Ticket tempMaster = JsonConvert.DeserializeObject<Ticket>(JsonConvert.SerializeObject(ticket));
                tempMaster.detail = new List<TicketDetail>();
                // Page i takes lines i*13 through i*13+12; for 27 lines, page 2 holds only the
                // line at index 26.
                tempMaster.detail = detail.Skip(i * 13).Take(13).ToList();
                JSTAXSStock jsonEntity = new TaxTicketBll().CreateTicket(tempMaster);
                Gfunc.WriteErrorLog("tempMaster的组成:" + JsonConvert.SerializeObject(ticket));
                // An earlier invoice in this loop may already have been issued on the device, so
                // the pages issued so far are recorded on the server before returning.
                if (!jsonEntity.succ)
                {
                    Gfunc.WriteErrorLog(string.Format("操作失败：{0}", jsonEntity.msg ?? ""));
                    if (daos.Count > 0)
                    {
                        RetailGlobal.ServerBll.TaxTicketCreate(daos.ToArray(), ref msg);
                    }
                    return ExecuteResult.Excute(false, string.Format("操作失败：{0}", jsonEntity.msg ?? ""));
                }

                // Each invoice gets its own copy of the caller's DTO, so the per-page fields set
                // below do not overwrite records already added to daos.
                WebServicePosInfo.RptTaxTicketMasterDTO tempDTO = JsonConvert.DeserializeObject<WebServicePosInfo.RptTaxTicketMasterDTO>(JsonConvert.SerializeObject(dto));
                tempDTO.branch_no = RetailGlobal.BranchNo;
                tempDTO.ticket_category = tempMaster.fpzl.ToString();
                tempDTO.card_id = card_id;
                // The amount covers only this invoice's lines, so the amounts of all records for
                // one sale add up to the sale's line total.
                tempDTO.amount = Convert.ToDecimal(tempMaster.detail.Sum(p => p.spje));
                // The device's fphm and fpdm are stored as ticket_no and ticket_code; this pair is
                // what printing and voiding later send back to the device.
                tempDTO.ticket_no = jsonEntity.fphm;
                tempDTO.ticket_code = jsonEntity.fpdm;
                tempDTO.oper_id = RetailGlobal.CashierNo;
                tempDTO.sale_man = RetailGlobal.SaleMan;
                tempDTO.item_nos = string.Join(",", tempMaster.detail.Select(p => p.item_no).ToArray());
                daos.Add(tempDTO);

            }

            //同步到发票平台
            RetailGlobal.Bll.WriteEvmetorPayLog("同步发票开始", "TaxTicket");
            // All invoices are saved in one server call, made only after every page succeeded; the
            // result carries this call's outcome, and daos is attached as data either way.
            bool result = RetailGlobal.ServerBll.TaxTicketCreate(daos.ToArray(), ref msg);
            return ExecuteResult.Excute(result, msg).SetData(daos);
        }

        /// <summary>
        /// Loads the saved records for a sale; if there are none, no invoice has been created yet,
        /// so printing is refused with a message.
        /// </summary>
        public bool EvmetorTicketPrintByFlowNo(string flow_no, ref string msg)
        {
            var entity = RetailGlobal.ServerBll.FindByFlowNo(flow_no);
            if (entity == null || entity.Count() <= 0)
            {
                msg = "请先开票";
                return false;
            }
            return EvmetorTicketPrintByDTO(entity.ToList(), ref msg);
        }

        /// <summary>
        /// msg gains a note starting with "-" for each skipped or failed invoice and is never
        /// cleared here. Returns true only when every record in the list was printed in this call,
        /// so a list holding one already printed invoice returns false; an empty list returns true
        /// because 0 equals 0.
        /// </summary>
        public bool EvmetorTicketPrintByDTO(List<WebServicePosInfo.RptTaxTicketMasterDTO> dtos, ref string msg)
        {
            int success = 0;
            string out_msg = string.Empty;
            foreach (var dto in dtos)
            {
                // A printed_times of 1 or more marks an earlier print; such records are skipped
                // without contacting the device.
                if (dto.printed_times != null && dto.printed_times >= 1 && dto.printed_times.HasValue)
                {
                    msg += string.Format("-发票:代码[{0}]号码[{1}]已打印过", dto.ticket_code, dto.ticket_no);
                    continue;
                }

                JSTAXSBase baseReturn = this.PrintTicket(dto.ticket_code, dto.ticket_no, dto.ticket_category);
                if (!baseReturn.succ)
                {
                    msg += string.Format("-发票:代码[{0}]号码[{1}]打印失败", dto.ticket_code, dto.ticket_no);
                    continue;
                }
                success += 1;
                // The server's print count is raised only after a successful device print; this
                // update reports through out_msg and does not change the return value.
                RetailGlobal.ServerBll.TaxTicketUpdatePrintTimes(dto.ticket_code, dto.ticket_no, ref out_msg);
                continue;
            }
            if (success != dtos.Count)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Voids on the device every record of the sale not already marked voided, then marks the
        /// sale voided on the server.
        /// </summary>
        public bool EvmetorDestroyTicket(string flow_no, ref string msg)
        {
            //检查单据是否开过票，为用户在开票之前界面未刷新的处理
            var entitys = RetailGlobal.ServerBll.FindByFlowNo(flow_no);
            if (entitys == null || entitys.Count() <= 0)
            {
                msg = "无此流水号的发票信息";
                return false;
            }

            foreach (var entity in entitys)
            {
                //已作废的不处理
                if (!string.IsNullOrWhiteSpace(entity.destroy) && entity.destroy == "1")
                {
                    continue;
                }
                // On the first device failure this returns at once without calling
                // TaxTicketDestroy, so records voided earlier in this loop are not marked on the
                // server by this call.
                JSTAXSBase result = DestroyTicket(entity.ticket_code, entity.ticket_no, entity.ticket_category);
                if (!result.succ)
                {
                    msg = "作废失败";
                    return false;
                }
            }

            // Runs only after every device void succeeded; on failure its message reaches the
            // caller through msg.
            if (!RetailGlobal.ServerBll.TaxTicketDestroy(flow_no, ref msg))
            {
                return false;
            }

            return true;
        }

        #region 调用金税盘服务
        /// <summary>
        /// 开票
        /// </summary>
        /// <returns></returns>
        private JSTAXSStock CreateTicket(Ticket entity)
        {
            try
            {
                Byte[] data;
                StringBuilder sb = new StringBuilder();
                if (entity != null)
                {
                    // hsbz is forced to 1 on every invoice built here, but it is not written into
                    // the XML below.
                    entity.hsbz = 1;
                    sb.Append(@"<?xml version=""1.0"" encoding=""GBK""?>");
                    sb.Append("<Fpxx>");
                    //幂等性处理
                    sb.Append("<Djh>" + entity.djhm + "</Djh>");
                    sb.Append("<Fpzl>" + entity.fpzl + "</Fpzl>");
                    sb.Append("<Gfmc>" + entity.gfmc + "</Gfmc>");
                    sb.Append("<Gfsh>" + entity.gfsh + "</Gfsh>");
                    sb.Append("<Gfyhzh>" + entity.gfyh + "</Gfyhzh>");
                    sb.Append("<Gfdzdh>" + entity.gfdz + "</Gfdzdh>");
                    sb.Append("<Xfdzdh>" + entity.xfdz + "</Xfdzdh>");
                    sb.Append("<Xfyhzh>" + entity.xfyh + "</Xfyhzh>");
                    sb.Append("<Bz>" + (entity.fpbz ?? "") + "</Bz>");
                    sb.Append("<Kpr>" + entity.kprm + "</Kpr>");
                    sb.Append("<Skr>" + entity.skrm + "</Skr>");
                    sb.Append("<Fhr>" + entity.fhrm + "</Fhr>");

                    if (entity.detail != null && entity.detail.Count > 0)
                    {
                        sb.Append("<Spxx>");
                        entity.detail.ForEach(p =>
                            {
                                // A positive rate gives policy flag "0" with an empty yhnr; a rate
                                // of zero or less gives "1" with the fixed exemption text.
                                p.yhzc = entity.fpsl > 0 ? "0" : "1";
                                //s优惠政策标识为1时该内容为必填 "免税" "不征税"
                                p.yhnr = p.yhzc != "1" ? string.Empty : "免税";
                                //以商品含税金额计算金额、税额,即以前的价税合并模式
                                p.spse = (p.spje / (1 + (entity.fpsl / 100f))) * (entity.fpsl / 100f);//含税金额/1.17（税率）*0.17（税率）
                                // The tax computed just above is taken out of the tax-inclusive
                                // amount: spje 117 at rate 17 gives 117 / 1.17 * 0.17 = 17, sent
                                // as Se, while Hsje stays 117.
                                sb.Append("<Sph>");
                                sb.Append("<Spmc>" + p.spmc + "</Spmc>");
                                sb.Append("<Ggxh>" + p.ggxh + "</Ggxh>");
                                sb.Append("<Jldw>" + p.jldw + "</Jldw>");
                                sb.Append("<Dj>" + p.spdj + "</Dj>");
                                sb.Append("<Sl>" + p.spsl + "</Sl>");
                                sb.Append("<Hsje>" + p.spje + "</Hsje>");
                                sb.Append("<Slv>" + entity.fpsl + "</Slv>");
                                sb.Append("<Se>" + p.spse + "</Se>");
                                sb.Append("<Flbm>" + p.flbm + "</Flbm>");//分类编码
                                //详单二维码对应的参数放发票
                                sb.Append("<GoodsNoVer>30.0</GoodsNoVer>");//固定值
                                sb.Append("<GoodsTaxNo>" + p.flbm + "</GoodsTaxNo>");//分类编码
                                //税率为零，赋值 优惠政策标识为 "3" 零税率无法识别时必填
                                if (entity.fpsl <= 0)
                                {
                                    p.lsbz = "3";
                                    sb.Append("<TaxPre>0</TaxPre>");
                                    sb.Append("<TaxPreCon>" + p.lsbz + "</TaxPreCon>");
                                }
                                sb.Append("</Sph>");
                            });
                        sb.Append("</Spxx>");
                    }
                    sb.Append("</Fpxx>");
                }
                // The XML is turned into UTF-8 bytes and then Base64, so the data value is plain
                // ASCII whatever the header declares. It is then URL-encoded because Base64 can
                // contain '+', '/' and '='.
                data = System.Text.Encoding.UTF8.GetBytes(sb.ToString());
                string str = Convert.ToBase64String(data);
                str = System.Web.HttpUtility.UrlEncode(str);
                // The port is read from the INI on every call, so a changed ht_port takes effect
                // without a restart.
                string url = string.Format("{0}:{1}/a", this.domainUrl, this.GetPort());
                string postData = @"cmd=FPKJ&data=" + str;
                // An empty reply, which is what HttpPost returns on failure, becomes a JSTAXSStock
                // with succ false in Convert.
                var response = HttpPost(url, postData);
                return JSTAXSStock.Convert(response);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("金税盘开具发票错误：{0}", ex.Message), "TaxTicket");
                return new JSTAXSStock(false);
            }
        }

        /// <summary>
        /// 打印发票
        /// </summary>
        /// <returns></returns>
        private JSTAXSBase PrintTicket(string FPDM, string FPHM, string fpzl)
        {
            try
            {
                string url = string.Format("{0}:{1}/a?cmd=FPDY&fpdm={2}&fphm={3}&fpzl={4}", this.domainUrl, GetPort(), FPDM, FPHM, fpzl);
                string resultStr = HttpPost(url, "");
                return JSTAXSBase.Convert(resultStr);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("金税盘打印错误：{0}", ex.Message), "TaxTicket");
                return new JSTAXSBase(false);
            }
        }

        /// <summary>
        /// 作废发票
        /// </summary>
        /// <returns></returns>
        private JSTAXSBase DestroyTicket(string fpdm, string fphm, string fpzl)
        {
            try
            {
                string url = string.Format("{0}:{1}/a?cmd=FPZF&fphm={2}&fpdm={3}&fpzl={4}", this.domainUrl, GetPort(), fphm, fpdm, fpzl);
                string resultStr = HttpPost(url, "");
                return JSTAXSBase.Convert(resultStr);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("金税盘发票作废错误：{0}", ex.Message), "TaxTicket");
                return new JSTAXSBase(false);
            }
        }

        /// <summary>
        /// 库存查询
        /// </summary>
        /// <returns></returns>
        public JSTAXSStock QueryTicket(string fpzl)
        {
            try
            {
                string url = string.Format("{0}:{1}/a?cmd=FPXX&fpzl={2}", this.domainUrl, GetPort(), fpzl);
                string resultStr = HttpPost(url, "");
                return JSTAXSStock.Convert(resultStr);
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("金税盘查询库存错误：{0}", ex.Message), "TaxTicket");
                return new JSTAXSStock(false);
            }
        }
        #endregion


        #region private
        /// <summary>
        /// Reads ht_port from the JSTAXS section of the INI; "80" is used when the key or the file
        /// is absent.
        /// </summary>
        private string GetPort()
        {
            return GetLocalSysParam("JSTAXS", "ht_port", "80", _initFile);
        }

        /// <summary>
        /// 本地系统参数
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="def"></param>
        /// <param name="filePath"></param>
        /// <returns></returns>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string strSection, string strKey, string strVal, string strFilePath);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(
            string strSection,
            string strKey,
            string strDef,
            StringBuilder retVal,
            int intSize,
            string strfilePath);

        /// <summary>
        /// Reads one INI value into a 255-character buffer and returns whatever the buffer holds; a
        /// longer value is cut short by the API.
        /// </summary>
        private string GetLocalSysParam(string section, string key, string def, string filePath)
        {
            StringBuilder temp = new StringBuilder(255);
            int i = GetPrivateProfileString(section, key, def, temp, 255, filePath);
            return temp.ToString();
        }

        /// <summary>
        /// 调用金税盘http服务
        /// </summary>
        /// <param name="Url"></param>
        /// <param name="postDataStr"></param>
        /// <returns></returns>
        private static string HttpPost(string Url, string postDataStr)
        {
            try
            {
                CookieContainer cookie = new CookieContainer();
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                if (!string.IsNullOrEmpty(postDataStr))
                {
                    //编码
                    postDataStr = Encoding.Default.GetString(Encoding.GetEncoding("gb2312").GetBytes(postDataStr));
                    //替换
                    postDataStr = postDataStr.Replace("%", "%25");//增加这个替换用于抓取http请求中的中文编码，服务器接收到是Gb2312编码的int类型数据,在非utf一8网页使用http请求时，如果包含了中文需要替换成%25
                }

                // The length is counted in gb2312, the same encoding the StreamWriter below writes
                // with, so the declared length matches the bytes sent.
                request.ContentLength = Encoding.GetEncoding("gb2312").GetByteCount(postDataStr);
                request.CookieContainer = cookie;
                Stream myRequestStream = request.GetRequestStream();
                StreamWriter myStreamWriter = new StreamWriter(myRequestStream, Encoding.GetEncoding("gb2312"));
                myStreamWriter.Write(postDataStr);
                myStreamWriter.Close();

                // GetResponse throws a WebException for an error status code, which ends in the
                // catch below.
                HttpWebResponse response = (System.Net.HttpWebResponse)request.GetResponse();
                response.Cookies = cookie.GetCookies(response.ResponseUri);
                Stream myResponseStream = response.GetResponseStream();
                StreamReader myStreamReader = new StreamReader(myResponseStream, Encoding.GetEncoding("utf-8"));
                string retString = myStreamReader.ReadToEnd();
                myStreamReader.Close();
                myResponseStream.Close();
                response.Close();
                return retString;
            }
            catch (Exception ex)
            {
                RetailGlobal.Bll.WriteEvmetorPayLog(string.Format("调用金税盘http服务失败：{0}", ex.Message), "TaxTicket");
                return string.Empty;
            }
        }
        #endregion

    }

    /// <summary>
    /// Common reply shape of the device service: command, success flag, message and payload.
    /// </summary>
    public class JSTAXSBase
    {
        public string cmd { get; set; }
        public bool succ { get; set; }
        public string msg { get; set; }
        public string data { get; set; }

        public JSTAXSBase(bool success)
        {
            this.succ = success;
        }

        /// <summary>
        /// A null or empty reply, or JSON that fails to parse, gives a new object with succ false
        /// instead of an exception.
        /// </summary>
        public static JSTAXSBase Convert(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return new JSTAXSBase(false);
                }
                return JsonConvert.DeserializeObject<JSTAXSBase>(data);
            }
            catch (Exception ex)
            {
                return new JSTAXSBase(false);
            }
        }
    }
    /// <summary>
    /// Adds invoice code, number and kc to the base reply; it is used both for issuing and for the
    /// stock query.
    /// </summary>
    public class JSTAXSStock : JSTAXSBase
    {
        public string fpdm { get; set; }
        public string fphm { get; set; }
        public string kc { get; set; }

        public JSTAXSStock(bool success) : base(success)
        {

        }
        /// <summary>
        /// Hides the base Convert so the extra fields are kept; the failure rules are the same as
        /// in the base.
        /// </summary>
        public new static JSTAXSStock Convert(string data)
        {
            try
            {
                if (string.IsNullOrEmpty(data))
                {
                    return new JSTAXSStock(false);
                }
                return JsonConvert.DeserializeObject<JSTAXSStock>(data);
            }
            catch (Exception ex)
            {
                return new JSTAXSStock(false);
            }
        }
    }


}
