/*
 * Decides from a sale line's Item_Sn_Flag and global settings whether an Sn must be captured, and
 * captures it in a modal FrmSnFlag. The IsItemSnFlagAs* predicates test for a trimmed flag of "1"
 * combined with RetailGlobal.IsSumItem, IsMustItemSn, the form's IsOpenCusOrderFlow and the line's
 * IsJC. Each SnDialogBy* method checks one predicate first and returns DialogResult.None without a
 * form when it is false. The looping dialogs reopen the form until the user answers No or enters
 * an accepted value, which is then written to Item_Sn_No. Under IsMustItemSn the checks are a
 * duplicate search of the sale-flow list and a server lookup.
 */
namespace eShop5POS.BLL
{
    using eShop5POS;
    using EVMETOR.MODEL;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    public class ItemSnBLL
    {
        /// <summary>
        /// True only when Item_Sn_Flag trims to "1" and RetailGlobal.IsMustItemSn is on. Unlike the
        /// other predicates, IsSumItem plays no part, and with IsMustItemSn off the result is false
        /// whatever the flag.
        /// </summary>
        public static bool IsItemSnFlagAsPLU(t_rm_saleflow saleflow)
        {
            bool flag = false;
            flag = SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1";
            if (!RetailGlobal.IsMustItemSn)
            {
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Rule used by SnDialogByPLU. With IsMustItemSn off it needs a flag of "1", IsSumItem off,
        /// _main.IsOpenCusOrderFlow false and the line's IsJC false. With IsMustItemSn on, the same
        /// test is recomputed without IsSumItem. Example: flag " 1 ", IsSumItem on and the other
        /// conditions clear gives false with IsMustItemSn off and true with it on.
        /// </summary>
        public static bool IsItemSnFlagAsNotJc(FrmMain _main, t_rm_saleflow saleflow)
        {
            bool flag = false;
            flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!RetailGlobal.IsSumItem && (!_main.IsOpenCusOrderFlow && !saleflow.IsJC))) ? true : false;
            // This second assignment replaces the first result entirely, so IsSumItem no longer
            // matters once IsMustItemSn is set.
            if (RetailGlobal.IsMustItemSn)
            {
                // This branch also reads Item_Sn_Flag through TryStr, so a null
                // flag here yields false.
                flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!_main.IsOpenCusOrderFlow && !saleflow.IsJC)) ? true : false;
            }
            return flag;
        }

        /// <summary>
        /// Same rule as the FrmMain overload, reading IsOpenCusOrderFlow from a FrmMainNew.
        /// </summary>
        public static bool IsItemSnFlagAsNotJc(FrmMainNew _main, t_rm_saleflow saleflow)
        {
            bool flag = false;
            flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!RetailGlobal.IsSumItem && (!_main.IsOpenCusOrderFlow && !saleflow.IsJC))) ? true : false;
            if (RetailGlobal.IsMustItemSn)
            {
                flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!_main.IsOpenCusOrderFlow && !saleflow.IsJC)) ? true : false;
            }
            return flag;
        }

        /// <summary>
        /// Rule used by SnDialogByJc. No form state or IsJC is consulted, so it needs a flag of "1"
        /// with IsSumItem off, or just the flag when IsMustItemSn is on.
        /// </summary>
        public static bool IsItemSnFlagAsJc(t_rm_saleflow item)
        {
            bool flag = false;
            flag = (SIString.TryStr(item.Item_Sn_Flag).Trim() == "1") && !RetailGlobal.IsSumItem;
            if (RetailGlobal.IsMustItemSn)
            {
                flag = SIString.TryStr(item.Item_Sn_Flag).Trim() == "1";
            }
            return flag;
        }

        /// <summary>
        /// Rule used by the CHA, RET and Customer dialogs. It matches IsItemSnFlagAsNotJc but drops
        /// the IsJC test, so a line with IsJC set can still qualify.
        /// </summary>
        public static bool IsItemSnFlagAsItem(FrmMain _main, t_rm_saleflow saleflow)
        {
            bool flag = false;
            flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!RetailGlobal.IsSumItem && !_main.IsOpenCusOrderFlow)) ? true : false;
            if (RetailGlobal.IsMustItemSn)
            {
                flag = (SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && !_main.IsOpenCusOrderFlow;
            }
            return flag;
        }

        /// <summary>
        /// FrmMainNew twin of the rule above, with the same conditions.
        /// </summary>
        public static bool IsItemSnFlagAsItem(FrmMainNew _main, t_rm_saleflow saleflow)
        {
            bool flag = false;
            flag = ((SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && (!RetailGlobal.IsSumItem && !_main.IsOpenCusOrderFlow)) ? true : false;
            if (RetailGlobal.IsMustItemSn)
            {
                flag = (SIString.TryStr(saleflow.Item_Sn_Flag).Trim() == "1") && !_main.IsOpenCusOrderFlow;
            }
            return flag;
        }

        /// <summary>
        /// Captures the Sn for a line that passes IsItemSnFlagAsNotJc. It returns None when the
        /// line does not pass and No when the user declines. Otherwise it returns OK after storing
        /// the accepted value in item.Item_Sn_No; the loop has no other exit.
        /// </summary>
        public static DialogResult SnDialogByPLU(FrmMain _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsNotJc(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                // A fresh form is built on every pass from the item and from _main's sale way and
                // ReturnSrcFlowNo.
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                // _needSpecial is cleared before each showing, whatever the user then chooses.
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                // No ends the call with Item_Sn_No untouched; any other non-OK result, such as
                // Cancel, reopens the form.
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                // With IsMustItemSn off, the entered value skips every check below and is stored
                // as it is.
                if (RetailGlobal.IsMustItemSn)
                {
                    List<t_rm_saleflow> tempListSaleFlow = _main._listSaleFlow;
                    // A null or empty sale-flow list skips the duplicate test.
                    if ((tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                    {
                        // The duplicate test needs both item_no and Item_Sn_No to match, so the
                        // same Sn under a different item number passes.
                        if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                            return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                        }))
                        {
                            MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                    PosSaleWay curSaleWay = _main.CurSaleWay;
                    bool isReturnBySheet = _main._IsReturnBySheet;
                    // The server lookup runs only for a return by sheet; sales, and returns
                    // without a sheet, accept the value once the duplicate test passes.
                    if (curSaleWay == PosSaleWay.Return)
                    {
                        if (isReturnBySheet)
                        {
                            string mess = string.Empty;
                            // A true result from the server accepts the value at once.
                            if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                            {
                                item.Item_Sn_No = itemSn;
                                return dialogResult;
                            }
                            // A false result with a message shows that message with OK and Cancel.
                            // OK accepts the value anyway, and Cancel reopens the Sn form.
                            if (!string.IsNullOrEmpty(mess))
                            {
                                DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                                if (result2 != DialogResult.OK)
                                {
                                    continue;
                                }
                                item.Item_Sn_No = itemSn;
                                return dialogResult;
                            }
                            // A false result with no message tells the user and reopens the form.
                            MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                }
                // Reached when IsMustItemSn is off or no server check applied; dialogResult is
                // always OK here.
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// Same loop as the FrmMain overload, reading the sale-flow list, sale way, return flags
        /// and _needSpecial from a FrmMainNew.
        /// </summary>
        public static DialogResult SnDialogByPLU(FrmMainNew _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsNotJc(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn)
                {
                    List<t_rm_saleflow> tempListSaleFlow = _main._listSaleFlow;
                    if ((tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                    {
                        if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                            return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                        }))
                        {
                            MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                    PosSaleWay curSaleWay = _main.CurSaleWay;
                    bool isReturnBySheet = _main._IsReturnBySheet;
                    if (curSaleWay == PosSaleWay.Return)
                    {
                        if (isReturnBySheet)
                        {
                            string mess = string.Empty;
                            if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                            {
                                item.Item_Sn_No = itemSn;
                                return dialogResult;
                            }
                            if (!string.IsNullOrEmpty(mess))
                            {
                                DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                                if (result2 != DialogResult.OK)
                                {
                                    continue;
                                }
                                item.Item_Sn_No = itemSn;
                                return dialogResult;
                            }
                            MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// Gated by IsItemSnFlagAsItem. Under IsMustItemSn it skips the sale-flow duplicate test
        /// and runs the server lookup with ReturnSrcFlowNo whatever the sale way. A value is
        /// accepted only on a true result or on OK to the server's message.
        /// </summary>
        public static DialogResult SnDialogByCHA(FrmMain _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn)
                {
                    string mess = string.Empty;
                    // Unlike SnDialogByPLU, this lookup is not limited to returns by sheet.
                    if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                    {
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    if (!string.IsNullOrEmpty(mess))
                    {
                        DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                        if (result2 != DialogResult.OK)
                        {
                            continue;
                        }
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                    continue;
                }
                // Only reached with IsMustItemSn off, so the value is stored without checks.
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// FrmMainNew twin of the method above, with the same flow.
        /// </summary>
        public static DialogResult SnDialogByCHA(FrmMainNew _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn)
                {
                    string mess = string.Empty;
                    if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                    {
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    if (!string.IsNullOrEmpty(mess))
                    {
                        DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                        if (result2 != DialogResult.OK)
                        {
                            continue;
                        }
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                    continue;
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// Gated by IsItemSnFlagAsItem. Under IsMustItemSn it runs both checks: first the sale-flow
        /// duplicate test, then the server lookup with ReturnSrcFlowNo, for any sale way.
        /// </summary>
        public static DialogResult SnDialogByRET(FrmMain _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn)
                {
                    List<t_rm_saleflow> tempListSaleFlow = _main._listSaleFlow;
                    if ((tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                    {
                        if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                            return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                        }))
                        {
                            MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                    string mess = string.Empty;
                    // Reached only when no line in _listSaleFlow already holds this item_no with
                    // this Sn.
                    if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                    {
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    if (!string.IsNullOrEmpty(mess))
                    {
                        DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                        if (result2 != DialogResult.OK)
                        {
                            continue;
                        }
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                    continue;
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// FrmMainNew twin of the method above, with the same flow.
        /// </summary>
        public static DialogResult SnDialogByRET(FrmMainNew _main, t_rm_saleflow item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, _main.ReturnSrcFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn)
                {
                    List<t_rm_saleflow> tempListSaleFlow = _main._listSaleFlow;
                    if ((tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                    {
                        if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                            return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                        }))
                        {
                            MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                            continue;
                        }
                    }
                    string mess = string.Empty;
                    if (IsExistItemSnForReturn(_main.ReturnSrcFlowNo, item.item_no, itemSn, ref mess))
                    {
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    if (!string.IsNullOrEmpty(mess))
                    {
                        DialogResult result2 = MessageBox.Show(mess, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel);
                        if (result2 != DialogResult.OK)
                        {
                            continue;
                        }
                        item.Item_Sn_No = itemSn;
                        return dialogResult;
                    }
                    MessageBox.Show("该序列号不存在，请重新输入！", RetailGlobal.AppTitle);
                    continue;
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// Takes the list to search and the form's flow number from the caller instead of from
        /// _main. Only the duplicate test applies, with no server lookup. With IsMustItemSn on, any
        /// value not already in tempListSaleFlow for this item_no is accepted, and a null or empty
        /// list accepts anything.
        /// </summary>
        public static DialogResult SnDialogByCustomer(FrmMain _main, List<t_rm_saleflow> tempListSaleFlow, t_rm_saleflow item, string OldFlowNo)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                // OldFlowNo takes the place of _main.ReturnSrcFlowNo as the form's flow number.
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, OldFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                // The IsMustItemSn, null and empty tests share one condition, so with IsMustItemSn
                // off no check runs at all.
                if (RetailGlobal.IsMustItemSn && (tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                {
                    if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                        return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                    }))
                    {
                        MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                        continue;
                    }
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// FrmMainNew twin of the method above, with the same flow.
        /// </summary>
        public static DialogResult SnDialogByCustomer(FrmMainNew _main, List<t_rm_saleflow> tempListSaleFlow, t_rm_saleflow item, string OldFlowNo)
        {
            DialogResult dialogResult = DialogResult.None;
            if (!IsItemSnFlagAsItem(_main, item))
            {
                return dialogResult;
            }
            while (true)
            {
                FrmSnFlag frmSnFlag = new FrmSnFlag(item.item_no, item.item_name, _main.CurSaleWay, OldFlowNo);
                _main._needSpecial = false;
                dialogResult = frmSnFlag.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    if (dialogResult == DialogResult.No)
                    {
                        return dialogResult;
                    }
                    continue;
                }
                string itemSn = frmSnFlag.ItemSn;
                if (RetailGlobal.IsMustItemSn && (tempListSaleFlow != null) && (tempListSaleFlow.Count > 0))
                {
                    if (tempListSaleFlow.Exists(delegate (t_rm_saleflow t) {
                        return t.item_no == item.item_no && t.Item_Sn_No == itemSn;
                    }))
                    {
                        MessageBox.Show(string.Format("序列号【{0}】在单据中已存在，请重新输入!", itemSn), RetailGlobal.AppTitle);
                        continue;
                    }
                }
                item.Item_Sn_No = itemSn;
                return dialogResult;
            }
        }

        /// <summary>
        /// Shows the form at most once, as a sale with an empty flow number, for a line passing
        /// IsItemSnFlagAsJc. There is no retry loop. No, Cancel or any other non-OK result is
        /// returned with nothing stored, and None means no form was shown.
        /// </summary>
        public static DialogResult SnDialogByJc(t_rm_saleflow_jc item)
        {
            DialogResult dialogResult = DialogResult.None;
            if (IsItemSnFlagAsJc(item))
            {
                // The line is read through its t_rm_saleflow type, the same type IsItemSnFlagAsJc
                // accepts, to get item_no and item_name.
                FrmSnFlag flag = new FrmSnFlag(((t_rm_saleflow)item).item_no, ((t_rm_saleflow)item).item_name, PosSaleWay.Sale, "");
                dialogResult = flag.ShowDialog();
                if (dialogResult == DialogResult.OK)
                {
                    // The value goes to item_sn on this line type, not to Item_Sn_No as in the
                    // other dialogs.
                    item.item_sn = flag.ItemSn;
                    return dialogResult;
                }
                if (dialogResult == DialogResult.No)
                {
                    return dialogResult;
                }
            }
            return dialogResult;
        }

        /// <summary>
        /// Forwards to the server BLL, whose parameter order is item number, Sn, then flow number.
        /// mess is passed by ref, so whatever the server sets reaches the caller; the dialogs show
        /// it when the result is false.
        /// </summary>
        public static bool IsExistItemSnForReturn(string flowNo, string itemNo, string itemSn, ref string mess)
        {
            return RetailGlobal.ServerBll.IsExistItemSnForReturn(itemNo, itemSn, flowNo, ref mess);
        }

        /// <summary>
        /// Makes the same server call, in the same argument order, as IsExistItemSnForReturn, so
        /// both methods return the same result for the same input.
        /// </summary>
        public static bool IsExistItemSn(string flowNo, string itemNo, string itemSn, ref string mess)
        {
            return RetailGlobal.ServerBll.IsExistItemSnForReturn(itemNo, itemSn, flowNo, ref mess);
        }
    }
}
