/*
 * Connects the POS to a face-recognition device reached through RetailGlobal.father and keeps that
 * device's settings in the local init file. LoadHandler and SaveHandler read and write the device
 * type, IP address and port under the "pos" section, and InitHandler fills in requested named
 * values from RetailGlobal. Most JSF methods do nothing unless both RetailGlobal.IsOpenJsf and
 * RetailGlobal.IsJSFInitSuccess are true. They then make one device call on a background task and
 * swallow any exception. Several install SendKey as FaceManagerBase.OpenIdOrFaceCodeHandler, which
 * types the string it is given into the topmost open form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EVMETOR.MODEL;
using FaceRecognition;
using FaceRecognition.Model.WXFrog;
using EVMETOR.Common;
using FaceRecognition.Model;

namespace eShop5POS.Commen
{
    public class JalviNoJSFHelper
    {
        /// <summary>
        /// Channel passed to VipIdentify when face pay comes first and the shop number starts with
        /// "700".
        /// </summary>
        public const string PAY_CHANNEL_FUIOU = "FUIOU";

        /// <summary>
        /// True only when RetailGlobal.father exists and its FaceDeviceType is
        /// ModelTypeNew.AliDragonfly. It turns off the channel choice in JSFVipIdentify and
        /// JSFPayIdentity, and selects ali_face_id in JSFCreateNewVip.
        /// </summary>
        public static bool isDragonfly
        {
            get { return RetailGlobal.father != null && RetailGlobal.father.FaceDeviceType == ModelTypeNew.AliDragonfly; }
        }
        /// <summary>
        /// 加载配置
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        public static Dictionary<string, string> LoadHandler(List<string> param)
        {
            // Each key falls back to a default when the init file has no entry: the device type to
            // "AliDragonfly", and the IP address and port to empty.
            return new Dictionary<string, string>
            {
                { "DeviceType",Gfunc.GetLocalSysParam("pos","pos_jsf_DeviceType","AliDragonfly",RetailGlobal.InitFile)},
                { "ipAddress",Gfunc.GetLocalSysParam("pos","pos_jsf_ip",string.Empty,RetailGlobal.InitFile)},
                { "ComPort",Gfunc.GetLocalSysParam("pos","pos_jsf_port",string.Empty,RetailGlobal.InitFile)},
            };
        }
        /// <summary>
        /// 保存配置
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static bool SaveHandler(Dictionary<string, string> ipAddress)
        {
            // The indexer throws KeyNotFoundException if DeviceType is missing, and the later
            // cases also need ipAddress, or ipAddress and ComPort. Each case rewrites all three
            // settings and blanks the ones that device type does not use. An unrecognised type
            // writes nothing, yet true is still returned.
            switch (ipAddress["DeviceType"])
            {
                case "AliDragonfly":
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_DeviceType", "AliDragonfly", RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_ip", string.Empty, RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_port", string.Empty, RetailGlobal.InitFile);
                    break;
                case "WXFrog":
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_DeviceType", "WXFrog", RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_ip", ipAddress["ipAddress"], RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_port", string.Empty, RetailGlobal.InitFile);
                    break;
                case "Ejeton":
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_DeviceType", "Ejeton", RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_ip", ipAddress["ipAddress"], RetailGlobal.InitFile);
                    Gfunc.SetLocalSysParam("pos", "pos_jsf_port", ipAddress["ComPort"], RetailGlobal.InitFile);
                    break;
            }
            return true;
        }

        /// <summary>
        /// 初始化之前需要传入的值
        /// </summary>
        /// <param name="keyValue"></param>
        /// <returns></returns>
        public static Dictionary<string, string> InitHandler(List<string> keyValue)
        {
            // Builds a dictionary for the requested keys. Each known key maps to a global or fixed
            // value, and an unknown key still gets an entry with an empty string. A key requested
            // twice keeps its first entry. A null or empty list yields an empty dictionary.
            Dictionary<string, string> dicParam = new Dictionary<string, string>();
            //获取到的字段在这里赋值;例如:kv.add(“device_no”, "001")  keyValue是传入需要的几个字段
            if (keyValue != null && keyValue != null && keyValue.Count > 0)
            {
                string value = string.Empty;
                foreach (var item in keyValue)
                {
                    // Reset for every key so an unknown key is not given the previous key's value.
                    value = string.Empty;
                    switch (item)
                    {
                        case "wzf_appid":
                            value = RetailGlobal.WAppID;
                            break;
                        case "wzf_mch_id":
                            value = RetailGlobal.WMchID;
                            break;
                        case "wzf_sub_mch_id":
                            value = RetailGlobal.WSubMchID;
                            break;
                        case "evmetor_pay_id":
                            value = RetailGlobal.SPay_shopno;
                            break;
                        case "pay_sub_appid":
                            value = RetailGlobal.WSubAppID;
                            break;
                        case "wzf_paternerkey":
                            value = "";
                            break;
                        case "wzf_wxpay_serverip":
                            value = "pay.example:18916";
                            break;
                        case "branchNo":
                            value = RetailGlobal.BranchNo;
                            break;
                        case "branchName":
                            value = RetailGlobal.BranchName;
                            break;
                        case "posId":
                            value = RetailGlobal.PosId;
                            break;
                        case "dbHost":
                            value = "";
                            break;
                        case "dbPort":
                            value = "1433";
                            break;
                        case "dbName":
                            value = "";
                            break;
                        case "dbUser":
                            value = "sa";
                            break;
                        case "dbPwd":
                            value = "<db-password>";
                            break;
                        case "app_version":
                            value = "1.0.2";
                            break;
                        case "computer_name":
                            value = RetailGlobal.ComputerName;
                            break;
                        case "LockNum":
                            value = RetailGlobal.LockNo;
                            break;
                        case "GrantUser":
                            value = RetailGlobal.LockCustomer;
                            break;
                        default:
                            break;
                    }
                    if (!dicParam.ContainsKey(item))
                    {
                        dicParam.Add(item, value);
                    }
                }
            }
            return dicParam;
        }

        /// <summary>
        /// VIP验证
        /// </summary>
        public static void JSFVipIdentify()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                // Runs on a thread-pool thread through the delegate's BeginInvoke, so the caller
                // returns at once. A failure reported by the device is shown in a message box
                // raised from that background thread.
                new Action(() =>
                {
                    try
                    {
                        // For these three device types no keystroke handler is installed, so
                        // nothing is typed into the form. Every other type gets SendKey.
                        if (RetailGlobal.father.FaceDeviceType == ModelTypeNew.WXFrog || RetailGlobal.father.FaceDeviceType == ModelTypeNew.Ejeton || RetailGlobal.father.FaceDeviceType == ModelTypeNew.WXFrogNoCodeScanner)
                        {
                            FaceManagerBase.OpenIdOrFaceCodeHandler = null;
                        }
                        else
                        {
                            FaceManagerBase.OpenIdOrFaceCodeHandler = SendKey;
                        }
                        string channel = "";
                        // The channel is set only for a device other than the dragonfly type, with
                        // face pay first and a shop number starting with "700". Otherwise an empty
                        // channel is passed.
                        if (!isDragonfly && RetailGlobal.JalviNoPayFacespayFirst && !string.IsNullOrEmpty(RetailGlobal.SPay_shopno)&&RetailGlobal.SPay_shopno.StartsWith("700"))
                        {
                            channel = PAY_CHANNEL_FUIOU;
                        }
                        MainRefMsg<string> frogMsgRet = RetailGlobal.father.VipIdentify(channel);//VIP验证
                        if (!frogMsgRet.status)
                        {
                            MessageBox.Show("人脸识别失败：" + frogMsgRet.Msg);
                        }
                    }
                    catch
                    {
                    }
                }).BeginInvoke(null, null);
            }
        }

        /// <summary>
        /// 打开获取手机号
        /// </summary>
        public static void JSFGetPhoneNumber()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Installed before opening the phone query, so any string the device layer
                        // passes to OpenIdOrFaceCodeHandler is typed into the topmost form.
                        FaceManagerBase.OpenIdOrFaceCodeHandler = SendKey;
                        MainRefMsg<string> frogMsgRet = RetailGlobal.father.PhoneQueryOpen();
                        if (!frogMsgRet.status)
                        {
                            MessageBox.Show("获取手机号失败：" + frogMsgRet.Msg);
                        }
                    }
                    catch (Exception) 
                    {
                    }
                });
            }
        }

        /// <summary>
        /// 关闭手机号
        /// </summary>
        public static void JSFCancelGetPhoneNumber()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Only stops the phone query. OpenIdOrFaceCodeHandler keeps whatever value
                        // it last had.
                        RetailGlobal.father.PhoneQueryClose();//清屏暂停手机号识别
                    }
                    catch (Exception) 
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// 清除人脸ID
        /// </summary>
        public static void JSFClearFaceCode()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // Only the ModelTypeNew.WXFrogNoCodeScanner device has its face ID
                        // cleared. For any other type the task does nothing.
                        if (RetailGlobal.father.FaceDeviceType == ModelTypeNew.WXFrogNoCodeScanner)
                        {
                            RetailGlobal.father.FaceCodeClean();//人脸ID清除
                        }
                    }
                    catch
                    {

                    }
                    {
                        return;
                    }
                });

            }
        }
        /// <summary>
        /// 禁用识别
        /// </summary>
        public static void JSFFaceDisable()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        RetailGlobal.father.FaceDisable();//禁用识别
                    }
                    catch
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// 付款码开始识别
        /// </summary>
        public static void JSFPayIdentity(int payModel = 1, string channel = "")
        {
            //0手机支付弹框识别，1：PC弹框识别，用PC弹框识别效率更高0.5s左右
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        FaceManagerBase.OpenIdOrFaceCodeHandler = SendKey;
                        // When the device is not the dragonfly type, face pay comes first, a
                        // channel was supplied and the shop number does not start with "700", the
                        // channel is dropped and recognition switches to payModel 0. This
                        // shop-number test is the reverse of the one in JSFVipIdentify.
                        if (!isDragonfly && RetailGlobal.JalviNoPayFacespayFirst && !string.IsNullOrEmpty(channel) && !string.IsNullOrEmpty(RetailGlobal.SPay_shopno) && !RetailGlobal.SPay_shopno.StartsWith("700"))
                        {
                            payModel = 0;
                            channel = "";
                        }
                        RetailGlobal.father.PayIdentity(payModel, channel);//付款码开始识别
                    }
                    catch (Exception) 
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// Types para into the focused control of the last form in Application.OpenForms, then
        /// presses Enter. When called off that form's UI thread, it re-invokes itself on the form
        /// through Invoke and returns, so the keystrokes are sent from the form's thread. With no
        /// open forms nothing happens.
        /// </summary>
        static void SendKey(string para)
        {
            int winIndex = Application.OpenForms.Count - 1;
            if (winIndex >= 0)
            {
                var winControl = Application.OpenForms[winIndex];
                if (winControl != null && !winControl.IsDisposed && winControl.InvokeRequired)
                {
                    //跨线程
                    winControl.Invoke(new Action<string>(SendKey), para);
                    return;
                }
                SendKeys.Send(para);
                SendKeys.Send("{ENTER}");
            }
        }
        
        /// <summary>
        /// 人脸查询
        /// </summary>
        public static void JSFPayQuery(t_rm_vip_info vipinfo2)
        {
            // Runs without checking IsOpenJsf or IsJSFInitSuccess, so PayQuery is called even when
            // the device is switched off. A null father throws inside the task and is swallowed.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                try
                {
                    MainRefMsg<string> outStr = RetailGlobal.father.PayQuery();//人脸查询
                }
                catch (Exception) 
                {
                }
                {
                    return;
                }
            });
        }

        /// <summary>
        /// 清除数据
        /// </summary>
        public static void JSFClearData()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        RetailGlobal.father.ClearData();//清除数据
                    }
                    catch (Exception) 
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// 清除清单数据
        /// </summary>
        public static void JSFClearListData()
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        RetailGlobal.father.ClearListData();//清除清单数据
                    }
                    catch (Exception) 
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }
        /// <summary>
        /// 清空会员有关数据
        /// </summary>
        public static void JSFClearVipData()
        {

            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        RetailGlobal.father.ClearVipData();//清除会员有关数据
                    }
                    catch (Exception) 
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// 清单提交（结算后执行）
        /// </summary>
        /// <param name="listSaleFlow"></param>
        /// <param name="realAmt">实付金额特殊情况下输入</param>
        /// <param name="discountAmt">优惠金额特殊情况下输入</param>
        /// <param name="isReturn">是否退货</param>
        /// <param name="isTot">是否全单打折</param>
        public static void JSFItemCommit(List<t_rm_saleflow> listSaleFlow, decimal realAmt = 0, decimal discountAmt = 0, bool isReturn = false, bool isTot = false)
        {
            // A null list returns before the switches are checked. The list itself is read later
            // on the worker thread, after this method has returned.
            if (listSaleFlow == null)
            {
                return;
            }
            if (RetailGlobal.IsJSFInitSuccess && RetailGlobal.IsOpenJsf)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        FrogModelMain<FrogItemData> ItemCommitModel = new FrogModelMain<FrogItemData>();
                        FrogItemData ItemData = new FrogItemData();
                        ItemData.items = new List<FrogItemInfo>();
                        decimal realAmtTmp = 0;
                        decimal disAmtTmp = 0;
                        // Money and price are negated for a return but quantity is not, and
                        // real_amt sums the original sale_money, so it stays positive for a
                        // return. promotion_amt is the list-price total minus that sum. For
                        // example, one line with source_price 10, quantity 2 and sale_money 18
                        // gives real_amt 18 and promotion_amt 20 - 18 = 2.
                        foreach (var temp in listSaleFlow)
                        {
                            FrogItemInfo item1 = new FrogItemInfo();
                            item1.item_name = temp.item_name;
                            item1.item_no = temp.item_no;
                            item1.sale_money = isReturn ? -temp.sale_money : temp.sale_money;
                            item1.sale_price = isReturn ? -temp.sale_price : temp.sale_price;
                            item1.sale_qty = temp.sale_qnty;
                            ItemData.items.Add(item1);
                            realAmtTmp = realAmtTmp + temp.sale_money;
                            disAmtTmp = disAmtTmp + temp.source_price * temp.sale_qnty;
                        }
                        // The flow number is the branch number followed by the time to the second,
                        // so two commits within the same second share a number.
                        ItemData.flow_no = RetailGlobal.BranchNo + DateTime.Now.ToString("yyMMddHHmmss");
                        ItemData.real_amt = realAmtTmp;
                        ItemData.promotion_amt = disAmtTmp - realAmtTmp;
                        // For a whole-order discount the caller's realAmt and discountAmt replace
                        // the computed totals, including their default of 0 when they are not
                        // passed.
                        if (isTot)
                        {
                            ItemData.promotion_amt = discountAmt;
                            ItemData.real_amt = realAmt;
                        }

                        ItemCommitModel.Data = ItemData;
                        RetailGlobal.father.ItemCommit(ItemCommitModel);
                    }
                    catch
                    {
                    }
                });
            }
        }

        /// <summary>
        /// 会员录入
        /// </summary>
        public static void JSFVipCommit(t_rm_vip_info vip)
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        // A null vip throws inside the task and is swallowed, so nothing is sent.
                        VipCommitModel vipCommitModel = new VipCommitModel();
                        vipCommitModel.acc_flag = vip.acc_flag;
                        vipCommitModel.mobile = vip.mobile;
                        vipCommitModel.residual_amt = SIString.TryDec(vip.residual_amt);
                        vipCommitModel.saving_flag = vip.saving_flag;
                        // vip_accnum is sent as acc_num minus dec_num. use_num is replaced by 8888
                        // unless RetailGlobal.IsNewVip is set.
                        vipCommitModel.vip_accnum = vip.acc_num - vip.dec_num;
                        vipCommitModel.vip_name = vip.vip_name;
                        vipCommitModel.vip_no = vip.card_id;
                        vipCommitModel.use_num = RetailGlobal.IsNewVip ? vip.use_num : 8888;
                        vipCommitModel.coupons = new List<CouponInfo>();
                        // Coupons are fetched from the server by card ID. Each field goes through
                        // SIString.TryDec or TryStr with a default: 0 for face value, today for
                        // the effect date, one month ahead for expiry, and empty text for the
                        // descriptions.
                        DataTable dtSendCoupon = RetailGlobal.ServerBll.GetNewCardSendCouponInfo(vip.card_id);
                        foreach (DataRow drSendCoupon in dtSendCoupon.Rows)
                        {
                            CouponInfo couponinfo = new CouponInfo();
                            couponinfo.face_amt = SIString.TryDec(drSendCoupon["gift_money"].ToString(), 0);
                            couponinfo.effect_date = SIString.TryStr(drSendCoupon["effect_date"].ToString(), DateTime.Now.ToString("yyyy-MM-dd"));
                            couponinfo.expire_date = SIString.TryStr(drSendCoupon["expire_date"].ToString(), DateTime.Now.AddMonths(1).ToString("yyyy-MM-dd"));
                            couponinfo.desc_short = SIString.TryStr(drSendCoupon["desc_short"].ToString(), "");
                            couponinfo.desc_detail = SIString.TryStr(drSendCoupon["desc_detail"].ToString(), "");
                            couponinfo.condition_use = SIString.TryStr(drSendCoupon["condition_use"].ToString(), "");
                            vipCommitModel.coupons.Add(couponinfo);
                        }
                        vipCommitModel.coupon_num = vipCommitModel.coupons.Count;
                        RetailGlobal.father.VipCommit(vipCommitModel);//会员录入
                    }
                    catch
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }


        /// <summary>
        /// 会员充值操作
        /// </summary>
        public static void JSFVipCharge(FrogChargeInfo frogChargeInfo)
        {
            if (RetailGlobal.IsOpenJsf && RetailGlobal.IsJSFInitSuccess)
            {
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    try
                    {
                        RetailGlobal.father.VipCharge(frogChargeInfo);//会员充值操作
                    }
                    catch
                    {
                    }
                    {
                        return;
                    }
                });
            }
        }


        /// <summary>
        /// Ali新锐会员
        /// </summary>
        /// <param name="face_id"></param>
        /// <returns></returns>
        public static WebServicePosInfo.t_rm_vip_info JSFCreateNewVip(string face_id, string mobile)
        {
            // Builds a member record for a face ID and mobile number and returns it without
            // saving. Card ID, card number and name are all the current time as yyMMddHHmmss, so
            // records built in the same second share them. Both validity periods end two years
            // from now.
            WebServicePosInfo.t_rm_vip_info vip = new WebServicePosInfo.t_rm_vip_info();
            vip.card_type = "wx";
            vip.mobile = mobile;
            vip.card_id = DateTime.Now.ToString("yyMMddHHmmss");
            vip.card_no = DateTime.Now.ToString("yyMMddHHmmss");
            vip.card_status = '0';
            vip.vip_name = DateTime.Now.ToString("yyMMddHHmmss");
            vip.vip_start_date = DateTime.Now;
            vip.vip_end_date = DateTime.Now.AddYears(2);
            vip.sav_start_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            vip.sav_end_date = DateTime.Now.AddYears(2).ToString("yyyy-MM-dd HH:mm:ss");
            vip.oper_id = RetailGlobal.CashierNo;
            vip.oper_date = DateTime.Now.ToString();
            vip.modify_date = DateTime.Now;
            vip.bth_flag = "0";
            vip.com_flag = "0";
            vip.vip_sex = "男";
            vip.use_num = 999999;
            vip.branch_no = RetailGlobal.BranchNo;
            // The face ID goes into ali_face_id for the dragonfly device type and into wx_face_id
            // for any other.
            if (isDragonfly)
            {
                vip.ali_face_id = face_id;
            }
            else
            {
                vip.wx_face_id = face_id;
            }
            vip.memo = "人脸识别自动生成";
            // The starting balance of zero is stored through Gfunc.Encrypt rather than as plain
            // text.
            vip.residual_amt = Gfunc.Encrypt("0");
            vip.now_acc_num = 0;
            vip.modify_oper = RetailGlobal.CashierNo;
            return vip;
        }
    }
}
