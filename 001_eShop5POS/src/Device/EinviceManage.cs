/*
 * Issues an electronic invoice for a sale by passing caret-delimited text to the EvmeTor.Einvoice
 * assembly, which is loaded by reflection. The constructor finds the EvmetorEinviceManage type,
 * creates an instance and keeps it and its Main method in static fields, so every caller uses the
 * instance built most recently. GetTicketQrCodeUrl sends a fixed sequence of requests. SetRequest
 * formats one message per EinvoiceType, and CallTicketPrint serializes that message to JSON,
 * invokes Main and deserializes the JSON reply. SetLog stops the sequence at the first reply whose
 * code is not "1", and the data of the last reply becomes RetailGlobal.EinvoiceImgUrl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using eShop5POS.MODEL;
using Newtonsoft.Json;
using EVMETOR.MODEL;

namespace eShop5POS.Device
{
    public class EinviceManage
    {
        public Type typeTicket;
        public static object objTicket;
        public static MethodInfo meth;

        public EinviceManage()
        {
            // Assembly.Load throws if the assembly is not found; if no type matches, typeTicket
            // stays null and Activator.CreateInstance throws ArgumentNullException, so
            // construction fails.
            Assembly assembly = Assembly.Load("EvmeTor.Einvoice");
            Type[] types = assembly.GetTypes();
            foreach (Type type in types)
            {
                // Matches by substring, not equality, and the first match in GetTypes order is
                // used.
                if (type.FullName.Contains("EvmeTor.Einvoice.EvmetorEinviceManage"))
                {
                    typeTicket = type;
                    break;
                }
            }
            objTicket = Activator.CreateInstance(typeTicket);
            meth = typeTicket.GetMethod("Main");
        }

        /// <summary>
        /// 执行主业务逻辑
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public ResponseDTOTicketServer Main(string str)
        {
            object[] parametersArray = new object[] { str };
            // Looks up Main again if the shared static is null. Invoke passes one string argument,
            // and the result is cast to string as JSON text; a different signature or return type
            // throws.
            if (meth == null)
            {
                meth = typeTicket.GetMethod("Main");
            }
            string json = (string)meth.Invoke(objTicket, parametersArray);
            return Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseDTOTicketServer>(json);
        }

        /// <summary>
        /// 打印票据函数
        /// </summary>
        /// <returns></returns>
        public ResponseDTOTicketServer CallTicketPrint(RequestDTOTicketServer request)
        {
            string str = Newtonsoft.Json.JsonConvert.SerializeObject(request); 
            ResponseDTOTicketServer result = new ResponseDTOTicketServer();
            // Any exception from the call or from deserialization is swallowed and the empty
            // response is returned. Its code is null, so SetLog then throws
            // NullReferenceException, which GetTicketQrCodeUrl catches and reports through msg.
            try
            {
                result = Main(str);
                return result;
            }
            catch (Exception ex)
            {
                return result;
            }
        }

        public RequestDTOTicketServer SetRequest(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow, int id)
        {
            RequestDTOTicketServer request = new RequestDTOTicketServer();
            StringBuilder sb = new StringBuilder();
            string str = "";

            // Builds the payload for one EinvoiceType, with fields joined by '^' and each list
            // record ended by '|'. Types 1 and 9 and any unknown id leave Json null and set only
            // the type.
            switch (id)
            {
                case 0:
                    {
                        // Type 0 sends the system parameters EInvoice_KEY and EInvoice_VALUE,
                        // followed by the fixed field "1".
                        string key = RetailGlobal.Bll.GetSysParm("EInvoice_KEY");
                        string values = RetailGlobal.Bll.GetSysParm("EInvoice_VALUE");

                        string shanghuName = "1";
                        str = key + "^" + values + "^" + shanghuName;

                        request = new RequestDTOTicketServer();
                        request.Json = str;
                    }
                    
                    break;
                //订单
                case 2:        
                    // Takes the header from the first pay-flow row, so listPayFlow must not be
                    // empty. The amount is the sum of all pay_amount values, the discount is 0 and
                    // the operator is "0000". Payments of 30.00 and 20.50 end the text with
                    // "^0000^50.50^0^"; numbers use the current culture's formatting.
                    string branchno = RetailGlobal.BranchNo;
                    string posId = RetailGlobal.PosId;
                    string flowNo = listPayFlow[0].flow_no;                    
                    string operDate = listPayFlow[0].oper_date.ToString("yyyy-MM-dd HH:mm:ss.fff");
                    string operId = "0000";
                    decimal amt = listPayFlow.Sum(t => t.pay_amount);
                    decimal discAmt = 0;

                    str = branchno + "^" + posId + "^" + flowNo + "^" + operDate
                    + "^" + operId + "^" + amt + "^" + discAmt + "^";

                    request = new RequestDTOTicketServer();
                    request.Json = str;

                    break;
                //商品明细
                case 3:
                    // Type 3 adds one record per sale line with a fixed rate of 0.17, so two lines
                    // give "record1|record2|".
                    sb = new StringBuilder();
                    foreach (t_rm_saleflow sale in listSaleFlow)
                    {
                        int _flow_id = sale.flow_id;
                        string goodsCode = sale.item_no;
                        string goodsName = sale.item_name;
                        string deptcode = sale.item_clsno;
                        decimal goodsNum = sale.sale_qnty;
                        decimal goodsAmt = sale.sale_money;
                        string unit = sale.unit_no;
                        string modle = sale.item_size;
                        double taxrate = 0.17;

                        str = _flow_id + "^" + goodsCode + "^" + goodsName + "^" + deptcode + "^" + goodsNum + "^"
                            + goodsAmt + "^" + unit + "^" + modle + "^" + taxrate + "|";
                        sb.Append(str);
                    }
                    request = new RequestDTOTicketServer();
                    request.Json = sb.ToString();
                    break;
                //支付方式
                case 4:
                    sb = new StringBuilder();

                    // Type 4 adds one record per payment row, with flow_id cast to int.
                    foreach (t_rm_payflow payflow in listPayFlow)
                    {
                        int _flow_id = (int)payflow.flow_id;
                        string paymethod = payflow.pay_way;
                        string paymethodName = payflow.pay_name;
                        decimal payamt = payflow.pay_amount;

                        str = _flow_id + "^" + paymethod + "^" + paymethodName + "^" + payamt + "|";

                        sb.Append(str);
                    }

                    request = new RequestDTOTicketServer();
                    request.Json = sb.ToString();
                    break;
                //开票
                case 1:
                    break;
                //mail
                case 9:
                    break;
                default:
                    break;

            }

            request.EinvoiceType = id;

            return request;
        }


        public bool GetTicketQrCodeUrl(List<t_rm_payflow> listPayFlow, List<t_rm_saleflow> listSaleFlow, ref string msg)
        {
            try
            {
                // Cleared first, so a failure at any stage leaves no URL from an earlier sale.
                RetailGlobal.EinvoiceImgUrl = "";

                RequestDTOTicketServer reqDto = new RequestDTOTicketServer();
                ResponseDTOTicketServer resDto = new ResponseDTOTicketServer();
                //请求发票开发商

                reqDto = RetailGlobal.Einvoice.SetRequest(listPayFlow, listSaleFlow, 0);
                resDto = RetailGlobal.Einvoice.CallTicketPrint(reqDto);
                if (!SetLog(resDto))
                {
                    msg = "传入企业信息出现问题";
                    return false;
                }

                //结帐
                reqDto = RetailGlobal.Einvoice.SetRequest(listPayFlow, listSaleFlow, 2);
                resDto = RetailGlobal.Einvoice.CallTicketPrint(reqDto);
                if (!SetLog(resDto))
                {
                    msg = "传入结帐信息出现问题";
                    return false;
                }

                //点菜明细
                reqDto = RetailGlobal.Einvoice.SetRequest(listPayFlow, listSaleFlow, 3);
                resDto = RetailGlobal.Einvoice.CallTicketPrint(reqDto);
                if (!SetLog(resDto))
                {
                    msg = "传入点菜明细出现问题";
                    return false;
                }

                //结帐明细
                reqDto = RetailGlobal.Einvoice.SetRequest(listPayFlow, listSaleFlow, 4);
                resDto = RetailGlobal.Einvoice.CallTicketPrint(reqDto);
                if (!SetLog(resDto))
                {
                    msg = "传入结帐明细出现问题";
                    return false;
                }

                reqDto = RetailGlobal.Einvoice.SetRequest(listPayFlow, listSaleFlow, 9);
                resDto = RetailGlobal.Einvoice.CallTicketPrint(reqDto);
                if (!SetLog(resDto))
                {
                    msg = "开票出现问题";
                    return false;
                }


                // Only the data of the type 9 reply is kept, as the image URL.
                RetailGlobal.EinvoiceImgUrl = resDto.data;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return false;
            }

            return true;
        }

        public bool SetLog(ResponseDTOTicketServer resDto)
        {
            // The code is trimmed before the comparison, so " 1 " counts as success, while a null
            // code throws here.
            string code = resDto.code.Trim();
            if (code != "1")
            {
                Gfunc.WriteErrorLog("电子发票请求出现问题:" + resDto.message);
                return false;
            }

            return true;
        }
    }

    public class RequestDTOTicketServer
    {
        /// <summary>
        /// 1开发票 2消费明细 3消费商品 4消费支付 5失败补传 9获取小票二维码
        /// </summary>
        public int EinvoiceType { get; set; }

        public string Json { get; set; }

    }

    public class ResponseDTOTicketServer
    {
        /// <summary>
        /// 返回码  1:成功 其他:失败
        /// </summary>
        public string code { get; set; }

        /// <summary>
        /// 返回实际内容
        /// </summary>
        public string data { get; set; }
        /// <summary>
        /// 返回信息
        /// </summary>
        public string message { get; set; }

    }
}
