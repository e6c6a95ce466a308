/*
 * Handles the main sales form's keyboard and its function-key buttons, and prints a delivery slip
 * for a micro-order (微订单). SetBtnKey reads the configured function-key rows from RetailGlobal.Bll
 * and puts a caption and a function code (Tag) on each shortcut button, falling back to
 * InitDefaultKey when nothing usable is configured. It then docks the lbWddNumFunc badge beside
 * whichever label carries the "wrd" tag. FrmMain_KeyDown is the single keyboard entry point: it
 * first settles the change (CHG) and lookup (LOOK) screens, then routes the key by code. Keys go
 * to system dialogs, to the popup function list, to configured function keys through CallKeyFunc,
 * or into the _inputText buffer, which is shared with the PLU and payment functions. WOrderPrint
 * builds header and body line lists and sends them to the POS printer between OpenPrinter and
 * ClosePrinter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using eShop5POS.MODEL;

using EVMETOR.ESHOP5.Kezhi;

namespace eShop5POS
{
    public partial class FrmMain:Form,IFrmMain
    {
        /// <summary>
        /// 设置快捷键菜单
        /// </summary>
        private void SetBtnKey()
        {
            // Declared outside the try so the catch below can fall back to defaults whatever step
            // failed.
            DataTable hotKeyDt;
            bool isHaveHot;
            try
            {
                hotKeyDt = RetailGlobal.Bll.GetFuncKeysDiyDt();
                // The custom layout is used only if at least one row fills slot "21" (btnFast1); a
                // table without that slot is treated as unconfigured.
                isHaveHot = hotKeyDt != null && hotKeyDt.Rows.OfType<DataRow>().ToList().Exists(x => SIString.TryStr(x["flow_id"]) == "21");
                // A null table, an empty table or one missing slot 21 all lead to the built-in
                // default key layout.
                if (hotKeyDt == null || hotKeyDt.Rows.Count <= 0 || !isHaveHot)
                {
                    InitDefaultKey();
                }
                else
                {
                    // Collects each distinct lower-cased func_id in table order; duplicates are
                    // added only once.
                    ArrayList tagList = new ArrayList();
                    for (int i = 0; i < hotKeyDt.Rows.Count; i++)
                    {
                        // These initial values are overwritten by the two reads below for every
                        // row.
                        string sortId = "1";
                        string funcId = "num";
                        sortId = SIString.TryStr(hotKeyDt.Rows[i]["flow_id"]);
                        // func_id is lower-cased so it matches the lower-case default codes and
                        // the "wrd" tag lookup further down.
                        funcId = SIString.TryStr(hotKeyDt.Rows[i]["func_id"]).ToLower();
                        if (!tagList.Contains(funcId))
                        {
                            tagList.Add(funcId);
                        }
                        // flow_id picks the button slot: "1" to "7" map to the
                        // btnFastNum…btnFastDou row and "21" to "29" map to btnFast1…btnFast9. A
                        // row with any other flow_id is silently skipped, and a later row with the
                        // same flow_id overwrites an earlier one.
                        switch (sortId)
                        {
                            case "1":
                                // The caption is the function name followed directly by its key,
                                // e.g. name "退货" with pos_key "/" gives "退货/". The Tag holds the
                                // function code, and the built-in code on the right is used only
                                // when func_id is empty.
                                btnFastNum.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastNum.Tag = string.IsNullOrEmpty(funcId) ? "ret" : funcId;
                                break;
                            case "2":
                                // Same pattern as slot 1: the caption comes from GetKeyFunc and
                                // the Tag falls back to a fixed code when func_id is empty.
                                btnFastCan.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastCan.Tag = string.IsNullOrEmpty(funcId) ? "vip" : funcId;
                                break;
                            case "3":
                                btnFastPrc.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastPrc.Tag = string.IsNullOrEmpty(funcId) ? "gdj" : funcId;
                                break;
                            case "4":
                                btnFastDct.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastDct.Tag = string.IsNullOrEmpty(funcId) ? "zjm" : funcId;
                                break;
                            case "5":
                                btnFastGdj.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastGdj.Tag = string.IsNullOrEmpty(funcId) ? "wrd" : funcId;
                                break;
                            case "6":
                                btnFastVip.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastVip.Tag = string.IsNullOrEmpty(funcId) ? "vipq" : funcId;
                                break;
                            case "7":
                                btnFastDou.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFastDou.Tag = string.IsNullOrEmpty(funcId) ? "lok" : funcId;
                                break;
                            case "21":
                                // Slot 21 is the one whose presence decides, above, that the
                                // custom layout is used at all.
                                btnFast1.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast1.Tag = string.IsNullOrEmpty(funcId) ? "num" : funcId;
                                break;
                            case "22":
                                btnFast2.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast2.Tag = string.IsNullOrEmpty(funcId) ? "can" : funcId;
                                break;
                            case "23":
                                btnFast3.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast3.Tag = string.IsNullOrEmpty(funcId) ? "prc" : funcId;
                                break;
                            case "24":
                                btnFast4.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast4.Tag = string.IsNullOrEmpty(funcId) ? "dct" : funcId;
                                break;
                            case "25":
                                btnFast5.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast5.Tag = string.IsNullOrEmpty(funcId) ? "giv" : funcId;
                                break;
                            case "26":
                                btnFast6.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast6.Tag = string.IsNullOrEmpty(funcId) ? "mmo" : funcId;
                                break;
                            case "27":
                                btnFast7.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast7.Tag = string.IsNullOrEmpty(funcId) ? "tchc" : funcId;
                                break;
                            case "28":
                                btnFast8.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast8.Tag = string.IsNullOrEmpty(funcId) ? "jc" : funcId;
                                break;
                            case "29":
                                btnFast9.Text = GetKeyFunc(funcId).func_name + GetKeyFunc(funcId).pos_key;
                                btnFast9.Tag = string.IsNullOrEmpty(funcId) ? "qh" : funcId;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure while reading or applying the custom layout discards it for the
                // default layout, and the exception is only logged, not rethrown.
                InitDefaultKey();
                RetailGlobal.Bll.WriteErrorLog("加载自定义快捷键异常：" + ex.ToString());
            }



            try
            {
                // The settle button always shows the key bound to the "tot" function, lower-cased,
                // after "结算". The "other" button uses whatever code is already in its Tag.
                btnFastTot.Text = string.Format("结算{0}", SIString.TryStr(GetKeyFunc(SIString.TryStr("tot")).pos_key).ToLower());
                btnFastOther.Text = string.Format("其它{0}", SIString.TryStr(GetKeyFunc(SIString.TryStr(this.btnFastOther.Tag)).pos_key).ToLower());

                // Looks for the micro-order function label in the middle button grid first; the
                // bottom grid is searched only if none is found there.
                var lists = tblMidderFastBtn.Controls.OfType<Label>().Where(x => x.Tag != null && x.Tag.ToString() == "wrd");
                if (lists != null && lists.Count() > 0)//如果是微订单
                {
                    var lb = lists.First();
                    // The badge is added to the label's grandparent container once; later calls
                    // only move it.
                    if (!lb.Parent.Parent.Contains(lbWddNumFunc))
                    {
                        lb.Parent.Parent.Controls.Add(lbWddNumFunc);
                        // Index 0 puts the badge at the front of the z-order, so it draws over the
                        // label and its cell.
                        lb.Parent.Parent.Controls.SetChildIndex(lbWddNumFunc, 0);
                    }
                    // The badge starts hidden and _isShowWddNum only records that a host label
                    // exists, so showing a count is left to other code.
                    lbWddNumFunc.Visible = false;
                    // Integer arithmetic: a label at Left 100 with Width 80 gives 100 + 320 / 5 =
                    // 164, so the badge sits over the right fifth of the label, 5 pixels below its
                    // top.
                    lbWddNumFunc.Left = lb.Left + lb.Width * 4 / 5;
                    lbWddNumFunc.Top = lb.Top + 5;
                    _isShowWddNum = true;
                }
                else
                {
                    // Fallback search in the bottom bar; unlike the middle-grid branch, this one
                    // also copies the label's font onto the badge.
                    lists = tblBottom.Controls.OfType<Label>().Where(x => x.Tag != null && x.Tag.ToString() == "wrd");
                    if (lists != null && lists.Count() > 0)
                    {
                        var lb = lists.First();
                        if (!lb.Parent.Parent.Contains(lbWddNumFunc))
                        {
                            lb.Parent.Parent.Controls.Add(lbWddNumFunc);
                            lb.Parent.Parent.Controls.SetChildIndex(lbWddNumFunc, 0);
                        }
                        lbWddNumFunc.Visible = false;
                        lbWddNumFunc.Left = lb.Left + lb.Width * 4 / 5;
                        lbWddNumFunc.Top = lb.Top + 5;
                        lbWddNumFunc.Font = lb.Font;
                        _isShowWddNum = true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Resets the two caption buttons to plain text before the exception is passed on
                // to SetBtnKey's caller.
                btnFastTot.NextLineTxt = "结算+";
                btnFastOther.Text = "其它";
                throw ex;
            }

            // The exit caption is fixed and not taken from the key configuration; it is reached
            // only when the caption block did not throw.
            btnFastExit.Text = "退出Esc";
        }
        #region 其它方法
        /// <summary>
        /// 补齐未配置的默认快捷键功能
        /// </summary>
        /// <param name="arr">已配置的功能编号</param>
        /// <returns>补充的功能编号</returns>
        public List<string> GetDefautVerHot(ArrayList arr)
        {
            // Candidate default function codes in priority order; the first missing ones are
            // chosen first.
            string[] srcList = new string[] { "num", "can", "prc", "dct", "giv", "mmo", "tchc", "jc", "qh", "ret", "vip", "gdj", "zjm", "wrd", "vipq", "lok" };
            List<string> tempList = new List<string>();
            var cnt = 0;
            // At most nine codes are added, one per pass, which matches the nine btnFast1…btnFast9
            // slots.
            for (int i = 0; i < 9; i++)
            {
                // Each pass resumes at cnt, the index of the last code added. That code is now in
                // arr, so it is skipped and the scan moves on. For example, with arr holding "num"
                // and "can", the passes add "prc", "dct", "giv", "mmo", "tchc", "jc", "qh", "ret",
                // "vip".
                for (int j = cnt; j < srcList.Length; j++)
                {
                    if (!arr.Contains(srcList[j]) && !tempList.Contains(srcList[j]))
                    {
                        // The caller's ArrayList is changed in place, so after the call it holds
                        // both configured and added codes. When fewer than nine codes are missing,
                        // the later passes find nothing and add nothing.
                        arr.Add(srcList[j]);
                        tempList.Add(srcList[j]);
                        cnt = j;
                        break;
                    }
                }
            }
            // Returns only the codes added here, in the order they were added.
            return tempList;
        }
        #endregion

        /// <summary>
        /// 处理用户按键消息，如收款、功能按键和单号录入等。
        /// </summary>
        /// <param name="sender">按键消息的接受者</param>
        /// <param name="e">按键信息</param>
        public void FrmMain_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Any key press resets the idle counter that timerIdle works with.
            _intIdle = 0;
            string cashierNo = RetailGlobal.CashierNo;

            try
            {
                //重打上一笔时，如果显示的支付页面没有完全打印完毕且打开了厨打设置时，不能重打，强制按ESC退回
                if (_posState == PosOpState.CHG)
                {
                    // With kitchen printing on, nothing may interrupt the change screen until
                    // _isPrintEnd is set.
                    if (!_isPrintEnd && RetailGlobal.Open_PrintKitchen)
                    {
                        return;
                    }

                    //当支付页面没有完全打印完毕（站在玩家的角度，没有完全展示完毕），就按下ESC时，也应该强制按ESC退回
                    //相当于重打出来之后可以马上按ESC退出，而不是等重打出来后还不能按ESC，需要等一会
                    if (!_isPayEnd)
                    {
                        // Holds keys until the payment display has finished, so a reprint cannot
                        // be cut off mid-way.
                        return;
                    }
                    _frmsale = 0;//重置前台收银交易步骤
                    // Clears the finished sale so the next key starts a fresh transaction.
                    ResetSaleState();
                    // If the numeric keypad is not showing (the class and item keyboard is up),
                    // the key only closes the change screen and is not processed further.
                    if (!tblNum.Visible)
                    {
                        return;
                    }
                }
                else if (_posState == PosOpState.LOOK)
                {
                    // The lookup screen is left silently; the key is then handled as normal input
                    // for the reset state.
                    ResetSaleState(false, false);
                }

                switch (e.KeyCode)
                {
                    #region Esc——切换到指定键盘（默认主键盘）或退出YG/ZPOS
                    case Keys.Escape:
                        // Escape quits only from the idle item-entry state; in every other state
                        // it does nothing here.
                        if (_posState == PosOpState.PLU)//新交易（初始状态）
                        {
                            //登录画面退出时，使得操作员编号为空，以便判断是退出还是非法跳出
                            RetailGlobal.SaleMan = "";

                            // Marks the login form so it knows control came back through a normal
                            // exit.
                            _frmLogin.LoginParm = "RETURN LOGIN";
                            _needSpecial = false;
                            // Clears the per-session coupon usage counts before the form closes.
                            certUseNum = new Dictionary<string, int>();
                            if (frmdouble != null)
                            {
                                // Closes the second (customer-facing) form before the main form,
                                // so it is not left open on its own.
                                frmdouble.Close();
                            }
                            Close();
                        }
                        break;
                    #endregion 

                    #region F1——帮助
                    case Keys.F1:
                        // An OK result from the help dialog minimizes the main window.
                        FrmHelpInfo frm = new FrmHelpInfo();
                        _needSpecial = false;
                        frm.ShowDialog();
                        if (frm.DialogResult == DialogResult.OK)
                        {
                            WindowState = FormWindowState.Minimized;
                        }
                        break;
                    #endregion 

                    #region F2——重复输入上一笔
                    case Keys.F2:
                        // Repeating the last entry is allowed only during manual item entry, not
                        // in self-checkout mode.
                        if (_posState != PosOpState.PLU || _autoPos)
                        {
                            return;
                        }
                        if (_listSaleFlow.Count <= 0)
                        {
                            ShowMessage(Language.GetString("#0522"));
                            return;
                        }
                        // Puts the last sale line's item number into the input buffer and runs the
                        // normal item-entry path. The result is the same as retyping that item
                        // number and pressing Enter.
                        _inputText = _listSaleFlow[_listSaleFlow.Count - 1].item_no.ToString();
                        FunKeyPLU(false);
                        break;
                    #endregion

                    #region F3~F12——系统快捷菜单
                    //系统按键功能
                    case Keys.F3:
                        // A local ini setting "windowskey" = "1" (default "0") disables minimizing
                        // with F3.
                        if (Gfunc.GetLocalSysParam("pos", "windowskey", "0", RetailGlobal.InitFile) == "1")
                        {
                            break;
                        }
                        WindowState = FormWindowState.Minimized;
                        break;

                    case Keys.F4:
                        this.VipQuery();
                        break;

                    case Keys.F5:
                        ItemQuery();
                        break;

                    case Keys.F6:
                        StockQuery(false);
                        break;

                    case Keys.F7:
                        ChangeStock();
                        break;

                    case Keys.F8:
                        CashAccount();
                        break;

                    case Keys.F9:
                        ChangePwd();
                        break;

                    case Keys.F10://公告
                        GetMsgHandler();
                        break;
                    case Keys.F11:
                        // Locking is refused while the sale has lines or the payment screen is
                        // open.
                        if (bindingSaleFlow.Count > 0)//正在交易时
                        {
                            ShowMessage(Language.GetString("#0360"));
                            break;
                        }
                        //支付页面执行退出操作可能会和支付插件冲突
                        else if (_posState == PosOpState.PAY)
                        {
                            ShowMessage(Language.GetString("#0022"));
                            return;
                        }

                        if (RetailGlobal.IsExitHangBill)//一个用户只能挂一笔单，不允许退出
                        {
                            // With IsExitHangBill on, a cashier who still has parked bills cannot
                            // lock; the count found is shown in the message.
                            int i = RetailGlobal.Bll.CheckOperIdHungFlow(RetailGlobal.CashierNo);
                            if (i > 0)//当前用户挂单未处理不能退出
                            {
                                _needSpecial = false;
                                MessageBox.Show(string.Format(Language.GetString("#0515"), i), RetailGlobal.AppTitle);
                                break;
                            }
                        }
                        FrmLoginLock locker = new FrmLoginLock();
                        locker.LoginParm = "LOCK";
                        _intIdle = 0;
                        // The idle timer is stopped while the lock dialog is modal and restarted
                        // when it closes, so the idle logic cannot fire behind the lock screen.
                        timerIdle.Enabled = false;
                        _needSpecial = false;
                        locker.ShowDialog();
                        timerIdle.Enabled = true;
                        break;
                    case Keys.F12://系统设置入口
                        SysSetUp();
                        break;
                    #endregion

                    #region 功能键
                    case Keys.Up:
                        // When a sales grid has focus it handles the arrow key itself, so the
                        // binding source is moved only when the grid is not focused.
                        if (GvSaleFlow.Focused || GvSaleFlowNt.Focused)
                        {
                            break;
                        }
                        bindingSaleFlow.MovePrevious();
                        break;
                    case Keys.Down:
                        if (GvSaleFlow.Focused || GvSaleFlowNt.Focused)
                        {
                            break;
                        }
                        bindingSaleFlow.MoveNext();
                        break;
                    case Keys.Back:
                        // Backspace on an empty buffer is ignored.
                        if (_inputText.Length < 1)
                        {
                            break;
                        }
                        // Drops the last character and refreshes the cursor display. The message
                        // shows the new length, and "0" when the buffer is empty.
                        _inputText = _inputText.Substring(0, _inputText.Length - 1);
                        SetCursorText();
                        if (_inputText.Length == 0)
                        {
                            ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                        }
                        else
                        {
                            ShowMessage(string.Format(Language.GetString("#0011"), _inputText.Length.ToString()));
                        }
                        break;
                    case Keys.Return:
                        //键盘出来后有回车事件
                        if (plOtherFunc.Visible == false)
                        {
                            if (_autoPos)
                            {
                                // In self-checkout mode the buffer is handed to the AutoPOS
                                // manager and cleared, unless a self-checkout is already being
                                // checked.
                                if (!_autoPosChecking)
                                {
                                    AutoPOS.AutoPOSManager.SendSaleData(_inputText);
                                    _inputText = "";
                                }
                                else
                                {
                                    ShowMessage("自助结算中,不录入商品");
                                }
                            }
                            else if (_posState == PosOpState.PLU)
                            {
                                //此处会受标准键盘切换大小写的影响，对正统的回车没有影响
                                t_rm_function fk = new t_rm_function();
                                fk.pos_key = "Enter";
                                fk.func_id = "plu";
                                fk.type = '1';
                                CallKeyFunc(fk);
                            }
                            else if (_posState == PosOpState.PAY)
                            {
                                // On the payment screen Enter pays with the "rmb" tender function.
                                t_rm_function fk = GetKeyFunc("rmb");
                                CallKeyFunc(fk);
                            }
                            // Returns so the popup-list handling below runs only when the list is
                            // visible.
                            return;
                        }

                        //滚动条菜单回车事件
                        t_rm_function fk1 = null;
                        // The popup list is hidden before its selection is carried out, whichever
                        // entry was picked.
                        plOtherFunc.Visible = false;
                        // Entries are matched by substring, and only the first match runs, so
                        // order matters when one caption contains another. Some entries open a
                        // form or routine directly; others only set fk1 so they go through
                        // CallKeyFunc below.
                        if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("会员查询"))
                        {
                            this.VipQuery();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("商品查询"))
                        {
                            ItemQuery();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("商品促销查询"))
                        {
                            PromotionPlanQuery();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("订金收取"))
                        {
                            DepositCollect();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("订金查询"))
                        {
                            DepositQuery();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("订金返还"))
                        {
                            DepositReturn();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("线上积分订单"))
                        {
                            OLScoreOrder();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("交易查询"))
                        {
                            fk1 = GetKeyFunc("lok");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("收银对账"))
                        {
                            CashAccount();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("库存查询"))
                        {
                            StockQuery(false);
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("项目储值"))
                        {
                            ValueTend();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("更改仓库"))
                        {
                            ChangeStock();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("更改密码"))
                        {
                            ChangePwd();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("项目储值"))
                        {
                            ValueTend();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("数据下载"))
                        {
                            FunKeyDWN();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("自编码"))
                        {
                            fk1 = GetKeyFunc("zbm");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("非 交 易"))
                        {
                            fk1 = GetKeyFunc("fjy");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("切换键盘"))
                        {
                            tblClsAndItem.Visible = !tblClsAndItem.Visible;
                            tblNum.Visible = !tblClsAndItem.Visible;
                            if (tblNum.Visible)
                            {
                                ResetSaleCursor();
                            }
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("蛋糕订货"))
                        {
                            ChangeCusOrderStatus();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("蛋糕取货"))
                        {
                            CusPickUp();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("换    货"))
                        {
                            fk1 = GetKeyFunc("cha");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("退    货"))
                        {
                            fk1 = GetKeyFunc("ret");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("取    重"))
                        {
                            fk1 = GetKeyFunc("wgt");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("连    称"))
                        {
                            FunKeyContiueWGT();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("赠    送"))
                        {
                            fk1 = GetKeyFunc("giv");
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("寄    存"))
                        {
                            FunKeyJCModeSelect();
                            // When SalesCtrlDB is set, the deposit flow assigns salesperson "9999"
                            // and refreshes the salesperson display.
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                SetSaleMan();
                            }
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("取    货"))
                        {
                            FunKeyJTH();
                            // The pickup flow assigns salesperson "9999" under the same condition
                            // as deposit.
                            if (RetailGlobal.SalesCtrlDB)
                            {
                                RetailGlobal.SaleMan = "9999";
                                SetSaleMan();
                            }
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("要 货 单"))
                        {
                            FunKeyDm();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("微 订 单"))
                        {
                            FunKeyWRD();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("挂账回款"))
                        {
                            FunKeyGsh();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("商品领取"))
                        {
                            GiftVipGoods(false);
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("批次修改"))
                        {
                            ItemBarCodeModify(CurSaleWay);
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("赠品领取"))
                        {
                            GiftVipCumalativeFullGiftGoods(false);
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("领用券"))
                        {
                            LeadingCertifiCate();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("计次充值"))
                        {
                            JiCiRecharge();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("计次消费"))
                        {
                            JiCiConsume();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("外卖单"))
                        {
                            FunKeyCH();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("预售单"))
                        {
                            FunKeyPdjFlow();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("核销"))
                        {
                            FunKeyCAVFlow();
                        }
                        else if (e.KeyCode == Keys.Return && lbxFunc.SelectedItem.ToString().Contains("绿地会员"))
                        {
                            FunKeyGaltevoVip();
                        }
                        // Entries that already ran a routine leave fk1 null and stop here.
                        if (fk1 == null)
                        {
                            break;
                        }
                        CallKeyFunc(fk1);
                        break;

                    // Page Up, Page Down, Left and Right are caught here so they never reach the
                    // default branch and its key-string parsing.
                    case Keys.Prior://Prior = PageUp
                        break;
                    case Keys.Next:
                        break;

                    case Keys.Left:
                        break;

                    case Keys.Right:
                        break;

                    #endregion

                    default:
                        // Turns the key and Shift state into the string used as a key in FunKeys
                        // and PluKeys; an empty result means the key has no mapping and is
                        // ignored.
                        string keyString = Gfunc.ParseKeyCode(e.Shift, e.KeyCode);//在Gfunc文件中
                        if (keyString.Length > 0)
                        {
                            // Any mapped key closes the popup function list.
                            plOtherFunc.Visible = false;
                            if (RetailGlobal.FunKeys.ContainsKey(keyString))
                            {
                                ShowMessage(string.Format(Language.GetString("#0011"), "0"));
                                if (keyString.Equals("."))
                                {
                                    // "." is kept for typing decimal numbers, so it can never
                                    // trigger a configured function.
                                    ShowMessage("小数点\".\"不允许使用该功能键，请更改POS功能键设置。");
                                    return;
                                }
                                // In cancel mode with an empty buffer, only num, plu, zbm and bul
                                // may run. Any other function ends cancel mode and clears the
                                // input.
                                if (_isCancel)
                                {
                                    string fu = RetailGlobal.FunKeys[keyString].func_id.ToLower();
                                    if ((fu != "num" && fu != "plu" && fu != "zbm" && fu != "bul") && InputText == "")
                                    {
                                        _isCancel = false;
                                        ShowMessage(Language.GetString("#0195"));
                                        ClearInput();
                                        return;
                                    }
                                }
                                else
                                {
                                    // "+" is refused when the sale is empty but there is typed
                                    // input; the message shows the buffer length instead.
                                    if (keyString.Equals("+"))
                                    {
                                        if (bindingSaleFlow.Count <= 0)
                                        {
                                            if (_inputText.Length > 0)
                                            {
                                                ShowMessage(string.Format(Language.GetString("#0011"), _inputText.Length.ToString()));
                                                return;
                                            }
                                        }
                                    }
                                    // A return can only be started on an empty sale.
                                    if (RetailGlobal.FunKeys[keyString].func_id.ToLower() == "ret")//"RET"为退货
                                    {
                                        if (bindingSaleFlow.Count > 0)
                                        {
                                            ShowMessage(Language.GetString("#0127"));
                                            return;
                                        }
                                    }
                                }
                                // The typed text is copied to GlobalNum before the call, so the
                                // function receives what was typed before it.
                                GlobalNum = _inputText;
                                CallKeyFunc(RetailGlobal.FunKeys[keyString]);
                            }
                            else if (keyString.Length == 1)//不存在与功能键匹配键值,符合单号规则
                            {
                                if (!RetailGlobal.IsUseKLDScanner)
                                {
                                    // Without the KLD scanner, only letters, digits, "." and "-"
                                    // are added to the buffer; any other single character is
                                    // dropped. With the scanner on, nothing is added here.
                                    Regex r = new Regex("[^A-Za-z0-9\\.-]");
                                    if (!r.IsMatch(keyString))
                                        _inputText += keyString;
                                }

                                // A single key bound to a product (PLU key) replaces the whole
                                // buffer with that item number.
                                if (RetailGlobal.PluKeys.Count > 0)
                                {
                                    foreach (KeyValuePair<string, t_sys_plukey> item in RetailGlobal.PluKeys)
                                    {
                                        t_sys_plukey items = item.Value;

                                        if (items.plu_key.ToString() == keyString)
                                        {
                                            _inputText = items.item_no;
                                            // Simulates Enter by calling this handler again, so
                                            // the item is entered through the same state-dependent
                                            // Enter path. Only the first matching PLU key is used.
                                            FrmMain_KeyDown(this, new System.Windows.Forms.KeyEventArgs(Keys.Return));
                                            break;
                                        }
                                    }
                                }
                                SetCursorText();
                                if (RetailGlobal.IsUseKLDScanner)
                                {
                                    // With the KLD scanner the message counts one more than the
                                    // buffer length.
                                    ShowMessage(string.Format(Language.GetString("#0011"), (_inputText.Length + 1).ToString()));
                                }
                                else
                                {
                                    ShowMessage(string.Format(Language.GetString("#0011"), _inputText.Length.ToString()));
                                }
                            }
                            else//匹配多个值
                            {
                                // A multi-character key string with no function bound to it only
                                // produces a message naming the key.
                                _msgString = string.Format(Language.GetString("#0012"), keyString);
                                ShowMessage(_msgString);
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception in key handling is reported in a dialog with its full text instead
                // of escaping the event handler. Cancel is the default button.
                _msgString = Language.GetString("#0013") + "\r\n\r\n" + ex.ToString();
                _needSpecial = false;
                MessageBox.Show(_msgString, RetailGlobal.AppTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2);
            }
        }

        /// <summary>
        /// 微订单打印
        /// </summary>
        public void WOrderPrint()
        {
            // Nothing is printed when IsVeilPrint is set.
            if (IsVeilPrint)
            {
                return;
            }
            // Detail lines for the current micro-order number _wSheetNo; an order with no lines
            // prints nothing.
            DataTable dt = RetailGlobal.Bll.GetWOrderNewDetail(_wSheetNo);
            if (dt.Rows.Count <= 0)
            {
                return;
            }
            string headerStr = "==========发货凭证==========";
            string wddLine = string.Format("微订单号:{0}", _wSheetNo.Trim());
            // Customer name, phone and address are read from the first detail row only.
            string nameLine = string.Format("客户姓名:{0}", dt.Rows[0]["orderman"].ToString().Trim());
            string telLine = string.Format("联系电话:{0}", dt.Rows[0]["ordertel"].ToString().Trim());
            string addressLine = string.Format("地    址:{0}", dt.Rows[0]["send_address"].ToString().Trim());
            // The print date comes from RetailGlobal.DefDateTime, not from the order data.
            string timeLine = string.Format("打单日期:{0}", RetailGlobal.DefDateTime.ToString("yyyy-MM-dd  HH:mm:ss"));
            string signLine = "签    收:";
            List<string> headList = new List<string>();
            headList.Add(headerStr);
            headList.Add(wddLine);
            headList.Add(nameLine);
            headList.Add(telLine);
            headList.Add(addressLine);
            headList.Add(timeLine);
            headList.Add(signLine);

            List<string> bodyList = new List<string>();
            // The quantity column takes half the width left after the item-name column, e.g.
            // PrtLen 32 and ItemLen 16 give (32 - 16) / 2 = 8 characters.
            int gwLength = (RetailGlobal.PrtLen - RetailGlobal.ItemLen) / 2;
            bodyList.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign("品名", RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign("数量", gwLength, TextAlign.Right)));
            foreach (DataRow row in dt.Rows)
            {
                string goodsName = SIString.TryStr(row["item_name"]);//商品名称
                decimal rqty = SIString.TryDec(row["real_qty"]);//实发数量
                // Each line is the left-aligned item name plus the right-aligned real quantity
                // with two decimals, e.g. 2 becomes "2.00".
                bodyList.Add(string.Format("{0}{1}", Gfunc.PrintStrAlign(goodsName, RetailGlobal.ItemLen, TextAlign.Left), Gfunc.PrintStrAlign(rqty.ToString("0.00"), gwLength, TextAlign.Right)));
            }

            // The printer is opened with the configured name and port and closed after the job is
            // sent.
            RetailGlobal.PosPrinter.OpenPrinter(RetailGlobal.PrinterName, RetailGlobal.PrinterPort);
            // Clears the shared print buffer first, so lines from a previous receipt are not
            // printed again.
            Gfunc.ListWinPrtStrClear();
            Gfunc.PrintHeader(string.Empty,false);
            // Header lines and item lines are written in one call and then sent out by
            // SendToPrint.
            Gfunc.PrintVipDecAtOnce(headList, bodyList);
            Gfunc.SendToPrint(true);
            RetailGlobal.PosPrinter.ClosePrinter();
        }

    }
}
