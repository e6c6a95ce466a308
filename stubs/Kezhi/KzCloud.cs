// Stands in for the KeZhi member cloud, the server behind the KeZhi SDK: it keeps the members,
// the stored goods (寄存), the trades and the mall orders (自提) it is given in a JSON file beside
// the program (KezhiCloud.json), so later calls see what earlier ones did.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using KzMemberPay.Model;
using SIXUN.KeZhi.Model.BO;

namespace Stubs.Kezhi
{
    public class KzCloud
    {
        public List<KMember> Members = new List<KMember>();
        public List<KzCloudTrade> Trades = new List<KzCloudTrade>();
        public List<KzCloudOrder> MallOrders = new List<KzCloudOrder>();
        public List<KzCloudStorage> Storages = new List<KzCloudStorage>();

        static string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "KezhiCloud.json");
        static KzCloud data;

        /// <summary>Setting another file drops what was read from the old one.</summary>
        public static string FilePath
        {
            get { return filePath; }
            set { filePath = value; data = null; }
        }

        public static KzCloud Data
        {
            get
            {
                if (data == null)
                {
                    data = File.Exists(filePath) ? JsonConvert.DeserializeObject<KzCloud>(File.ReadAllText(filePath)) : null;
                    if (data == null) data = new KzCloud();
                }
                return data;
            }
        }

        public static void Save()
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(Data, Formatting.Indented));
        }

        /// <summary>By member id, mobile or second mobile.</summary>
        public static KMember FindMember(string code)
        {
            if (string.IsNullOrWhiteSpace(code)) return null;
            code = code.Trim();
            return Data.Members.Find(m => m.MemberId == code || m.Mobile == code || m.Mobile2 == code);
        }

        public static T Copy<T>(T obj)
        {
            return obj == null ? obj : JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(obj));
        }

        public static string NewKzNo()
        {
            return "KZ" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
        }
    }

    /// <summary>A trade the cloud has taken: State "paid" (paid, not yet submitted), "submitted" or "cancelled".</summary>
    public class KzCloudTrade : KTrade
    {
        public List<KPayment> PayList { get; set; }
        public string State { get; set; }
        public bool IsMallOrder { get; set; }
        public decimal Refunded { get; set; }
    }

    /// <summary>A mall order waiting for pickup: State "" (waiting), "delivered" or "returned".</summary>
    public class KzCloudOrder : KDeliveryResult
    {
        public string State { get; set; }
    }

    /// <summary>A storage sheet: State "new", "storing", "stored", "picking" or "picked".</summary>
    public class KzCloudStorage
    {
        public string KzSheetCode { get; set; }
        public string Mobile { get; set; }
        public string State { get; set; }
        public List<ConfirmStorageGoods> GoodsList { get; set; }
    }
}
