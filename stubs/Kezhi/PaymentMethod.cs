// Stands in for the storage (寄存/取货) commands of the KeZhi member-pay SDK
// (KzMemberPay.Command.PaymentMethod), which work on the storage sheets the KeZhi cloud keeps
// (Stubs.Kezhi.KzCloud). A first StorageGoods call reserves a sheet and shows its goods; the call
// with the preview confirms it; ReturnStorageCard / ReturnPickUpGoods release the reservation.
using System.Collections.Generic;
using KzMemberPay.Model;
using Stubs.Kezhi;

namespace KzMemberPay.Command
{
    public class PaymentMethod
    {
        KzCloudStorage reserved;

        /// <summary>type "2" stores a sheet's goods, "3" picks them up; an empty code is asked for.</summary>
        public StorageCardRet StorageGoods(string type, string code)
        {
            if (string.IsNullOrWhiteSpace(code)) code = KzPrompt.Ask(type == "2" ? "客至寄存单号" : "客至取货单号");
            if (code == null) return new StorageCardRet { retCode = "1", msg = "已取消" };
            string from = type == "2" ? "new" : "stored";
            KzCloudStorage sheet = KzCloud.Data.Storages.Find(s => s.KzSheetCode == code.Trim() && s.State == from);
            if (sheet == null) return new StorageCardRet { retCode = "1", msg = string.Format("没有找到寄存单【{0}】", code) };
            sheet.State = type == "2" ? "storing" : "picking";
            KzCloud.Save();
            reserved = sheet;
            var info = new StorageGetOutInfo { KzSheetCode = sheet.KzSheetCode, GoodsList = KzCloud.Copy(sheet.GoodsList) };
            if (type != "2") info.PickUpcardList = sheet.GoodsList.ConvertAll(g => new PickUpGoodsModel());
            return new StorageCardRet { retCode = "0", result = info };
        }

        /// <summary>Confirms the sheet of an earlier preview.</summary>
        public StorageCardRet StorageGoods(string type, string code, StorageCardRet preview)
        {
            KzCloudStorage sheet = KzCloud.Data.Storages.Find(s => preview != null && preview.result != null && s.KzSheetCode == preview.result.KzSheetCode
                && s.State == (type == "2" ? "storing" : "picking"));
            if (sheet == null) return new StorageCardRet { retCode = "1", msg = "没有待确认的寄存单" };
            sheet.State = type == "2" ? "stored" : "picked";
            KzCloud.Save();
            reserved = null;
            return new StorageCardRet { retCode = "0", result = preview.result };
        }

        public StorageCardRet ReturnStorageCard(ConfirmStorageGoodsCardModel model, string code)
        {
            return Release("storing", "new");
        }

        public StorageCardRet ReturnPickUpGoods(PickUpGoods model, string code)
        {
            return Release("picking", "stored");
        }

        StorageCardRet Release(string from, string to)
        {
            if (reserved == null || reserved.State != from) return new StorageCardRet { retCode = "1", msg = "没有待回滚的寄存单" };
            reserved.State = to;
            KzCloud.Save();
            reserved = null;
            return new StorageCardRet { retCode = "0" };
        }
    }
}
