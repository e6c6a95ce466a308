using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using EVMETOR.MODEL;
using eShop5POS.Common;
using eShop5POS.DAL;
using eShop5POS.Download;
using eShop5POS.MODEL;

namespace eShop5POS.BLL
{
    /// <summary>
    /// POS 前台业务层：本地库操作交 PosDal，日志、登录、口令及缓存在此
    /// </summary>
    public partial class PosBll : BllBase, IPosBll
    {
        #region 日志
        private static readonly object _logLock = new object();

        /// <summary>
        /// 追加一行到日志文件，目录不存在时建立；写日志失败不影响业务
        /// </summary>
        internal static void AppendLog(string fileName, string msg)
        {
            try
            {
                lock (_logLock)
                {
                    string dir = Path.GetDirectoryName(fileName);
                    if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) Directory.CreateDirectory(dir);
                    File.AppendAllText(fileName, msg + Environment.NewLine, Encoding.UTF8);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// log\类别yyyyMMdd.txt
        /// </summary>
        internal static string DayLogFile(string kind)
        {
            return Application.StartupPath + "\\log\\" + kind + DateTime.Today.ToString("yyyyMMdd") + ".txt";
        }

        internal static string Stamp(string msg)
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + msg;
        }

        public void WriteSysLog(string logFile, string logMsg, string descrip, int level = 1)
        {
            AppendLog(logFile, Stamp("[" + level + "]" + logMsg));
            if (string.IsNullOrEmpty(descrip)) return;
            try
            {
                _dal.AddSysLog(new t_rm_log
                {
                    Shift_no = RetailGlobal.ShiftNumber,
                    Cashier_id = RetailGlobal.CashierNo,
                    Cashier_name = RetailGlobal.CashierName,
                    Oper_date = RetailGlobal.DefDateTime,
                    Cash_no = RetailGlobal.PosId,
                    Flow_no = Gfunc.GetFlowNo(false),
                    Record_type = level.ToString(),
                    Record_descrip = descrip
                });
            }
            catch (Exception ex)
            {
                AppendLog(logFile, Stamp(ex.Message));
            }
        }

        public void WriteDownloadLog(string logFile, string msg) { AppendLog(logFile, msg); }
        public void WritePQLog(string logFile, string msg) { AppendLog(logFile, Stamp(msg)); }
        public void WriteDateLog(string logFile, string msg) { AppendLog(logFile, msg); }
        public void LogInfo(string msg) { AppendLog(DayLogFile("Info"), Stamp(msg)); }
        public void WriteInfoLog(string msg) { AppendLog(DayLogFile("Info"), Stamp(msg)); }
        public void WriteErrorLog(string msg) { AppendLog(DayLogFile("Error"), Stamp(msg)); }
        public void WriteOtherLog(string msg) { AppendLog(DayLogFile("Other"), Stamp(msg)); }
        public void WriteVIPTraceLog(string msg) { AppendLog(DayLogFile("VipTrace"), Stamp(msg)); }
        public void LogCheckout(string msg) { AppendLog(DayLogFile("Checkout"), Stamp(msg)); }
        public void WriteEvmetorPayLog(string msg, string flag) { AppendLog(DayLogFile("EvmetorPay"), Stamp("[" + flag + "]" + msg)); }

        /// <summary>
        /// 操作日志队列的写库处理(salelog.db)
        /// </summary>
        public void WriteRetailLog(LoggerModel log)
        {
            _dal.AddRetailLog(NewOperLog(log.sheetNo, log.operType, log.operDate, log.operId, log.money, log.strMemo, log.itemNo, log.salePrice));
        }

        /// <summary>
        /// 其他功能操作日志(sale.db，带卡号)
        /// </summary>
        public void WriteRetailLogOther(string operType, decimal money, string memo, string operId, string cardNo, int price, bool isGenFlowNo)
        {
            t_rm_operator_log log = NewOperLog(Gfunc.GetFlowNo(isGenFlowNo), operType, RetailGlobal.DefDateTime, operId, money, memo, "", price);
            log.Card_no = cardNo;
            _dal.AddRetailLogOther(log);
        }

        /// <summary>
        /// 断网记录(oper_type LOS)
        /// </summary>
        public void WriteLosLog()
        {
            _dal.AddLosLog(NewOperLog(Gfunc.GetFlowNo(false), "LOS", RetailGlobal.DefDateTime, RetailGlobal.CashierNo, 0, "断网", "", 0));
        }

        private static t_rm_operator_log NewOperLog(string sheetNo, string operType, DateTime operDate, string operId, decimal money, string memo, string itemNo, decimal price)
        {
            return new t_rm_operator_log
            {
                Sheet_no = sheetNo ?? "",
                Oper_type = operType ?? "",
                Oper_date = operDate,
                Cashier_no = operId ?? "",
                Money = money,
                Memo = memo ?? "",
                Item_no = itemNo ?? "",
                Price = price,
                Shift = RetailGlobal.ShiftNumber,
                Branch_No = RetailGlobal.BranchNo,
                Cash_no = RetailGlobal.PosId
            };
        }
        #endregion

        #region 收银员
        /// <summary>
        /// 登录校验：-1 无此收银员，-2 口令错，-3 屏保登录换了人，-4 已停用；1 通过
        /// </summary>
        public long UserLogin(string userNo, string userPwd, string posStatus)
        {
            if (posStatus == "屏保登录" && !string.IsNullOrEmpty(RetailGlobal.CashierNo) && RetailGlobal.CashierNo != userNo) return -3;
            t_sys_operator oper = _dal.GetCashierInfo(userNo, RetailGlobal.BranchNo);
            if (oper == null) return -1;
            if (oper.oper_status == "1") return -4;
            if ((oper.oper_pw ?? "").Trim() != (userPwd ?? "").Trim()) return -2;
            RetailGlobal.CashierName = oper.oper_name;
            return 1;
        }

        /// <summary>
        /// 解锁时校验口令：-1 不符，1 相符
        /// </summary>
        public int OperPwd(string operId, string pwd)
        {
            string stored = _dal.GetOperPwd(operId);
            return stored != null && stored == (pwd ?? "").Trim() ? 1 : -1;
        }

        public decimal GetCashierMaxDctAmt(string cashierId) => _dal.GetCashierDctAmt(cashierId);
        public decimal GetCashierMaxDctAllAmt(string cashierId) => _dal.GetCashierDctAllAmt(cashierId);
        #endregion

        #region 门店样式/业态
        private BranchStyle? _branchStyle;
        private List<string> _branchFormats;

        public void SetBranchCashierStyle() { _branchStyle = _dal.GetBranchStyle(); }
        public BranchStyle GetCashierStyle() { if (_branchStyle == null) SetBranchCashierStyle(); return _branchStyle.Value; }
        public void SetBranchFormatSupport() { _branchFormats = _dal.GetBranchFormatList(); }
        public List<string> GetBranchFormatList() { if (_branchFormats == null) SetBranchFormatSupport(); return _branchFormats; }
        #endregion

        #region 参数
        public string GetSystemVarValue(string sysVarId, string defstr)
        {
            string v = _dal.GetSystemVarValue(sysVarId);
            return string.IsNullOrEmpty(v) ? defstr : v;
        }

        /// <summary>
        /// 付款方式停用检查：acc_flag 为 1 即停用，返回false；payName 带回名称
        /// </summary>
        public bool IsPaymentAccFlag(string payWay, ref string payName)
        {
            DataTable dt = _dal.GetPaymentAccFlag(payWay);
            payName = dt.Rows.Count > 0 ? dt.Rows[0]["pay_name"].ToString().Trim() : payWay;
            return !dt.Rows.Cast<DataRow>().Any(r => r["acc_flag"].ToString().Trim() == "1");
        }

        public bool CheckItemLabelPrint(string itemNo) => _dal.CheckItemLablePrint(itemNo);
        public void ImportItemKitchenPrint(string sqliteFile, bool isGetAll) => _dal.ImportItemKitchenPrintInfo(sqliteFile, isGetAll);
        public List<EVMETOR.MODEL.t_rm_saleflow> GetHungBillSaleFlow(string flowNo) => _dal.GetHungBillSaleRow(flowNo);
        public string GetReturnSrcFlowNoByKezhiCode(string code) => _dal.GetReturnSrcFlowNoByKezhiCode(RetailGlobal.BranchNo, code);
        public DataTable getSaleManList(string branchNo) => _dal.getSaleManList(branchNo, "");
        public EVMETOR.MODEL.t_rm_saleflow GetItemInfoSale(string branchNo, string itemNo, decimal saleQnty, bool bFullName, string vipPriceType) => _dal.GetItemInfoSale(branchNo, itemNo, saleQnty, bFullName, vipPriceType, true);
        public void ImportItemInfo(string sqliteFile, bool isGetAll) => _dal.ImportItemInfo(sqliteFile, isGetAll, "");
        public List<EVMETOR.MODEL.t_rm_plan_master> GetPromoteMasterByPlanNo(List<string> planNoList) => PubPromotionFunc.PubPromotionMain.ToPlanMasters(_dal.GetPromoteMasterByPlanNo(planNoList));

        /// <summary>
        /// 套餐明细行：每件数量乘套餐数量，sellWay 为行的销售方式；withStock 时取门店库存到 stock_num；
        /// 明细商品不存在时行的名称为空
        /// </summary>
        public List<EVMETOR.MODEL.t_rm_saleflow> GetSuitItems(string itemNo, string branchNo, decimal qty, bool bFullName, bool withStock, string sellWay, bool useVipPrice)
        {
            var list = new List<EVMETOR.MODEL.t_rm_saleflow>();
            foreach (DataRow row in _dal.GetSuitItems(itemNo, branchNo).Rows)
            {
                string subNo = row["item_no"].ToString().Trim();
                decimal perQty = SIString.TryDec(row["item_qty"]);
                var s = (string.IsNullOrEmpty(row["item_name"].ToString()) ? null : _dal.GetItemInfo(branchNo, subNo, perQty * qty, bFullName, useVipPrice ? RetailGlobal.VipPriceType : "0"))
                    ?? new EVMETOR.MODEL.t_rm_saleflow { item_no = subNo };
                s.sale_qnty = perQty * qty;
                s.sell_way = string.IsNullOrEmpty(sellWay) ? 'A' : sellWay[0];
                s.suit_no = SIString.TryInt(row["sort_no"]);
                s.suit_item_no = itemNo;
                s.suit_item_qty = perQty;
                s.item_saleflag = row["sale_flag"].ToString().Trim();
                if (withStock && RetailGlobal.IsConnectonServer) s.stock_num = RetailGlobal.ServerBll.GetItemStockQty(branchNo, subNo);
                list.Add(s);
            }
            return list;
        }

        /// <summary>
        /// 销售列表显示的商品名称：名称为空时显示编码
        /// </summary>
        public string ItemNameFormat(string itemNo, string itemName)
        {
            return string.IsNullOrEmpty((itemName ?? "").Trim()) ? (itemNo ?? "").Trim() : itemName.Trim();
        }
        #endregion

        #region 商品内存缓存
        private static List<t_bd_item_info_complete> _cacheItems = new List<t_bd_item_info_complete>();

        /// <summary>
        /// 缓存本店商品；items 为 null 时从本地库读
        /// </summary>
        public void CacheItemsInMemory(List<t_bd_item_info_complete> items)
        {
            _cacheItems = items ?? _dal.GetBranchItems(RetailGlobal.BranchNo);
        }

        /// <summary>
        /// 同 GetItemsDTByInput：flag 0 货号，1 条码，2 自编码含输入
        /// </summary>
        public List<t_bd_item_info_complete> QueryItemsFromMemoryCache(string itemNo, bool blQueryItem)
        {
            string no = (itemNo ?? "").Trim().ToUpper();
            var hits = new List<t_bd_item_info_complete>();
            foreach (var g in _cacheItems.GroupBy(i => i.item_no))
            {
                var it = g.First();
                string sub = (it.item_subno ?? "").ToUpper();
                string flag = string.Equals(it.item_no, no, StringComparison.OrdinalIgnoreCase) ? "0"
                    : g.Any(i => string.Equals(i.item_barcode, no, StringComparison.OrdinalIgnoreCase)) ? "1"
                    : (blQueryItem ? sub == no : sub.Contains(no)) ? "2" : null;
                if (flag == null) continue;
                it.flag = flag;
                hits.Add(it);
            }
            return hits.OrderBy(i => i.flag).ToList();
        }

        /// <summary>
        /// 缓存中有此商品时取销售行
        /// </summary>
        public EVMETOR.MODEL.t_rm_saleflow GetItemFromMemoryCache(string branchNo, string itemNo, decimal saleQnty, bool bFullName, string vipPriceType, bool blJudgle)
        {
            if (!_cacheItems.Any(i => string.Equals(i.item_no, itemNo, StringComparison.OrdinalIgnoreCase))) return null;
            return _dal.GetItemInfoSale(branchNo, itemNo, saleQnty, bFullName, vipPriceType, blJudgle);
        }
        #endregion

        #region 条码
        /// <summary>
        /// 解析称重条码(13 或 18 位，前缀 freshNo，前缀加货号共7位)：
        /// 13 位后5位为重量(isWeight)或金额；18 位依次为金额5位、重量5位；末位校验。
        /// 重量原样带回(调用方按小数位换算)，金额按 amtRate 换算；非称重条码返回false
        /// </summary>
        public bool ParseBarcode(string code, string freshNo, bool checkEan13, bool isWeight, decimal amtRate, ref string itemNo, ref decimal qty, ref decimal amt, ref EnumBarcodeType barcodeType)
        {
            code = (code ?? "").Trim();
            if (string.IsNullOrEmpty(freshNo) || !code.StartsWith(freshNo) || (code.Length != 13 && code.Length != 18) || !code.All(char.IsDigit)) return false;
            if (checkEan13 && code.Length == 13)
            {
                int sum = 0;
                for (int i = 0; i < 12; i++) sum += (code[i] - '0') * (i % 2 == 0 ? 1 : 3);
                if ((10 - sum % 10) % 10 != code[12] - '0') throw new Exception("条码[" + code + "]校验位错误！");
            }
            itemNo = code.Substring(freshNo.Length, 7 - freshNo.Length);
            decimal first = decimal.Parse(code.Substring(7, 5));
            if (amtRate <= 0) amtRate = 100;
            if (code.Length == 18)
            {
                amt = first / amtRate;
                qty = decimal.Parse(code.Substring(12, 5));
                barcodeType = EnumBarcodeType.Weight;
            }
            else if (isWeight)
            {
                qty = first;
                amt = 0;
                barcodeType = EnumBarcodeType.ByWgQtyByAmt;
            }
            else
            {
                qty = 0;
                amt = first / amtRate;
                barcodeType = EnumBarcodeType.Amt;
            }
            return true;
        }
        #endregion

        #region 销售流水
        public EVMETOR.MODEL.t_rm_saleflow CopySaleFlow(EVMETOR.MODEL.t_rm_saleflow src)
        {
            return (EVMETOR.MODEL.t_rm_saleflow)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(src, null);
        }

        public List<EVMETOR.MODEL.t_rm_saleflow> GetSaleFlowInfo(string branchNo, string flowNo) => _dal.GetSaleFlowInfo(branchNo, flowNo);
        public List<t_rm_payflow> GetPayFlowInfo(string branchNo, string flowNo) => _dal.GetPayFlowInfo(branchNo, flowNo);
        public DataTable GetPayFlowDetailsByReturn(string branchNo, string flowNo) => _dal.GetPayFlowDetailsByReturn(branchNo, flowNo);
        public decimal GetPromoteOfSpecPrice(string branchNo, string itemNo) => _dal.GetPromoteOfSpecPrice(branchNo, itemNo);

        /// <summary>
        /// 断电保护：以剩余付款行重写付款中间表
        /// </summary>
        public void ModifyTempPayRow(List<t_rm_payflow> listPayFlow, string flowNo)
        {
            _dal.DeletePayFlowTempData();
            _dal.SaveTempPayRow(listPayFlow, flowNo);
        }

        /// <summary>
        /// 单据公共字段写入流水行
        /// </summary>
        private static void StampFlows(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            EVMETOR.MODEL.t_rm_vip_info vip, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            string cardId = vip == null ? "" : vip.card_id;
            string cardNo = vip == null ? "" : vip.card_flowno;
            foreach (var s in listSaleflow ?? new List<EVMETOR.MODEL.t_rm_saleflow>())
            {
                s.flow_no = flowNo; s.branch_no = stockNo; s.sale_man = salesMan; s.shift_no = shiftNo; s.posid = posId; s.oper_id = operId;
                if (string.IsNullOrEmpty(s.card_id)) { s.card_id = cardId; s.card_no = cardNo; }
            }
            foreach (var p in listPayflow ?? new List<t_rm_payflow>())
            {
                p.flow_no = flowNo; p.branch_no = stockNo; p.counter_no = counterNo; p.sale_man = salesMan; p.shift_no = shiftNo; p.posid = posId; p.oper_id = operId;
                if (string.IsNullOrEmpty(p.card_id)) p.card_id = cardId;
                if (string.IsNullOrEmpty(p.vip_no)) p.vip_no = cardNo;
            }
        }

        /// <summary>
        /// 保存一张小票的销售、付款流水(一个事务)
        /// </summary>
        public void SavePosBill(string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            EVMETOR.MODEL.t_rm_vip_info vip, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            StampFlows(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, vip, listSaleflow, listPayflow);
            using (var trans = _dal.dbPosSale.BeginTransaction())
            {
                _dal.SavePosBill(listSaleflow ?? new List<EVMETOR.MODEL.t_rm_saleflow>(), listPayflow ?? new List<t_rm_payflow>(), trans);
                trans.Commit();
            }
        }

        /// <summary>
        /// 按表结构把销售、付款流水填入 ds(Tables[0] 销售，Tables[1] 付款)
        /// </summary>
        public void FillSaleAndPayFlowData2Ds(DataSet ds, string flowNo, string stockNo, string counterNo, string salesMan, string shiftNo, string posId, string operId,
            EVMETOR.MODEL.t_rm_vip_info vip, List<EVMETOR.MODEL.t_rm_saleflow> listSaleflow, List<t_rm_payflow> listPayflow)
        {
            StampFlows(flowNo, stockNo, counterNo, salesMan, shiftNo, posId, operId, vip, listSaleflow, listPayflow);
            CopyToDataTable(ds.Tables[0], listSaleflow);
            CopyToDataTable(ds.Tables[1], listPayflow);
        }

        public void CopyPayFlowToDataTable(DataTable dt, List<t_rm_payflow> list) { CopyToDataTable(dt, list); }

        /// <summary>
        /// 对象列表按同名属性写入表；表无列时按属性建列
        /// </summary>
        private static void CopyToDataTable<T>(DataTable dt, List<T> list)
        {
            var props = typeof(T).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToList();
            if (dt.Columns.Count == 0)
            {
                foreach (var p in props)
                {
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    if (t.IsPrimitive || t == typeof(string) || t == typeof(decimal) || t == typeof(DateTime))
                        dt.Columns.Add(p.Name, t == typeof(char) ? typeof(string) : t);
                }
            }
            foreach (T item in list ?? new List<T>())
            {
                DataRow row = dt.NewRow();
                foreach (DataColumn col in dt.Columns)
                {
                    var p = props.FirstOrDefault(x => string.Equals(x.Name, col.ColumnName, StringComparison.OrdinalIgnoreCase));
                    object v = p == null ? null : p.GetValue(item, null);
                    if (v == null) continue;
                    try { row[col] = col.DataType == typeof(string) ? v.ToString() : Convert.ChangeType(v, col.DataType); }
                    catch (Exception) { }
                }
                dt.Rows.Add(row);
            }
        }
        #endregion

        #region 库存
        /// <summary>
        /// 库存检查：联网时取门店库存，已录数量 countQty 加本次 diffQty 超出库存时 msg 带回提示，
        /// 返回是否允许负库存销售；断网无库存数据时放行
        /// </summary>
        public bool CheckItemStockQtyKeyNum(decimal countQty, EVMETOR.MODEL.t_rm_saleflow saleflow, decimal diffQty, ref string msg)
        {
            msg = "";
            if (saleflow == null || !RetailGlobal.IsConnectonServer) return true;
            decimal stock = RetailGlobal.ServerBll.GetItemStockQty(RetailGlobal.BranchNo, saleflow.item_no);
            if (countQty + diffQty <= stock) return true;
            msg = string.Format("商品[{0}]库存{1}", saleflow.item_no, stock.ToString(RetailGlobal.PosSaleNumPoint));
            return RetailGlobal.IsNonStockSale;
        }
        #endregion

        #region 计价秤
        /// <summary>
        /// 托利多 VIVA 计价秤：把当前行单价(分，6位)下发到秤，无行时清零
        /// </summary>
        public void ShowPriceVIVA(EVMETOR.MODEL.t_rm_saleflow sale, Action<byte[]> send)
        {
            long fen = sale == null ? 0 : (long)Math.Round(sale.sale_price * 100);
            List<byte> frame = new List<byte> { 0x04, 0x02, (byte)'0', (byte)'1' };
            frame.AddRange(Encoding.ASCII.GetBytes(Math.Min(fen, 999999).ToString("D6")));
            frame.Add(0x03);
            send(frame.ToArray());
        }
        #endregion
    }
}
