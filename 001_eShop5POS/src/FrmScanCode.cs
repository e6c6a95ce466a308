/*
 * Reads a typed or scanned QR code in a small dialog and resolves it against a remote store
 * service. With OptState "SHP" the code is looked up as a discount voucher and parsed into dvr;
 * otherwise it is exchanged for a member number, and either result is exposed through StrCodeNo
 * before the form closes. Pressing Enter in the code box, or calling CheckSHPBy, drives the same
 * lookup. Static helpers mark a voucher as used, send a voucher refund, and upload lucky-draw
 * chances after checking a sale against the draw rules. Each endpoint is chosen the same way: a
 * configured local store URL first, otherwise the test or live prefix picked by the
 * member_code_test flag in the POS ini file, with EvmetorDES supplying the request encodings.
 */
using eShop5POS.MODEL.WOrder;
using eShop5POS.UI;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;
namespace eShop5POS
{
    public partial class FrmScanCode : FrmBase
    {

        /// <summary>
        /// Holds the lookup result: the scanned code itself in SHP mode, or the member number
        /// returned by the server otherwise. It is set only after the server has accepted the code.
        /// </summary>
        string _strCodeNo = string.Empty;
        public string StrCodeNo
        {
            get { return _strCodeNo; }
        }
        FrmMask _frmMask;

        /// <summary>
        /// Selects the lookup mode. Only the exact value "SHP" means voucher lookup; any other
        /// value, including the empty default, means a payment-code to member-number lookup. It
        /// must be set before the user presses Enter.
        /// </summary>
        public string OptState = string.Empty;
        /// <summary>
        /// Voucher details from the last SHP lookup. It starts as an empty object and is replaced
        /// by whatever the JSON reply deserializes to, which may be null.
        /// </summary>
        public DVResult dvr = new DVResult();

        public FrmScanCode()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the lookup only when Enter is pressed in the code box; other keys pass through. On
        /// any failure the form stays open with the text still entered, so the user can retry, and
        /// the helper methods have already shown the reason.
        /// </summary>
        private void txtCardId_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                var cardId = txtCodeNo.Text.Trim();
                // Input made only of whitespace is empty after Trim and is rejected here, so the
                // server is never called with a blank code.
                if (cardId == string.Empty)
                {
                    MessageBox.Show("请输入二维码！", RetailGlobal.AppTitle);
                    return;
                }

                if (OptState == "SHP")
                {
                    try
                    {
                        string info = string.Empty;
                        // info receives the full raw reply rather than the quote-stripped text,
                        // because the whole reply is parsed as JSON below.
                        if (!GetDiscountVoucherInfo(cardId, ref info))
                            return;

                        _strCodeNo = cardId;
                        dvr = JsonConvert.DeserializeObject<DVResult>(info);
                        if (dvr != null)
                        {
                            // Id is copied into voucherid only when Id is present, so a reply that
                            // fills voucherid without an Id keeps its own value.
                            if (!string.IsNullOrEmpty(dvr.Id))
                            {
                                dvr.voucherid = dvr.Id;  // 微商店传过来的是Id，为了兼容现有的逻辑，这里赋给voucherid
                            }
                            // Both ends of the validity window move forward by the same eight
                            // hours; for example, a start of 02:00 becomes 10:00.
                            dvr.starttime = dvr.starttime.AddHours(8);
                            dvr.endtime = dvr.endtime.AddHours(8);
                        }
                    }
                    catch (Exception ex)
                    {
                        // A reply that is not valid JSON for DVResult lands here. By this point
                        // _strCodeNo already holds the code.
                        MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                        return;
                    }
                }
                else
                {
                    string memberno = string.Empty;

                    // On success, the member number from the server, not the scanned code, becomes
                    // the result.
                    if (GetCodePayInfo(cardId, ref memberno))
                    {
                        _strCodeNo = memberno;
                    }
                    else
                        return;
                }


                // The form closes without setting DialogResult, so callers read the outcome from
                // StrCodeNo and dvr.
                this.Close();
            }
        }

        /// <summary>
        /// Exchanges a member payment code for a member number through the getpaycodeinfo
        /// operation. It returns true and fills memberno only for a non-empty reply other than
        /// "error". Each failure shows its own message box and leaves memberno unchanged.
        /// </summary>
        private bool GetCodePayInfo(string code, ref string memberno)
        {
            try
            {
                string url = string.Empty;

                string params1 = "getpaycodeinfo";
                string code2 = code;
                string shop_id = RetailGlobal.WxShopId;
                // The local store URL is appended to directly with no separator, so it must end in
                // a slash; the remote prefixes get a slash inserted. The shopid parameter is left
                // out when the shop id is empty.
                if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
                {
                    // 本地微信接口优先，POS中调用本地微信接口进行响应
                    url = RetailGlobal.WeiXinStoreUrl
                            + "OperAtion/C?operation=" + params1
                            + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                }
                else
                {
                    // 其次是正式线上微会员接口
                    string ini = Application.StartupPath + "\\sxebakPOS.ini";
                    // Only the exact lowercase string "true" picks the test prefix; a missing key
                    // falls back to "false".
                    string test = Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", ini);

                    if (test == "true")
                    {// 测试微会员接口
                        url = RetailGlobal.MicroStoreTestUrlprefix
                                + "/OperAtion/C?operation=" + params1
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                    else
                    {
                        url = RetailGlobal.MicroStoreUrlprefix
                                + "/OperAtion/C?operation=" + params1
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                }
                // The code is sent twice: once in the query string and once in this JSON body.
                string shopfrom = "{\"code\":\"" + code2 + "\"}";


                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string strtx = wc.UploadString(url, "POST", shopfrom);

                // Drops the first and last character of the reply, which strips the quotes of a
                // JSON string. For example, the six-character reply "8001" including its quotes
                // gives 8001. A blank or all-whitespace reply becomes empty and counts as a
                // failure.
                string txs = strtx.Trim() == "" ? "" : strtx.Substring(1, strtx.Length - 2);
                if (txs == "error" || string.IsNullOrEmpty(txs))
                {
                    MessageBox.Show("扫码获取会员卡号失败,付款码无效或过期,请在微会员上重新生成付款码进行扫码!", RetailGlobal.AppTitle);

                    return false;
                }
                else
                {
                    memberno = txs;
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Network and HTTP errors end up here and are shown to the user, and the method
                // then returns false.
                MessageBox.Show("会员扫码失败：" + ex.Message, RetailGlobal.AppTitle);
            }
            return false;
        }


        /// <summary>
        /// Looks up a voucher through getdiscountvoucherinfo with type=12. Unlike GetCodePayInfo,
        /// it hands back the untouched reply in info for the caller to parse. The stripped text is
        /// used only to detect an empty or "error" reply.
        /// </summary>
        private bool GetDiscountVoucherInfo(string code, ref string info)
        {
            try
            {
                string url = string.Empty;

                string params1 = "getdiscountvoucherinfo";
                string code2 = code;
                string shop_id = RetailGlobal.WxShopId;

                if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
                {
                    // 本地微信接口优先，POS中调用本地微信接口进行响应
                    url = RetailGlobal.WeiXinStoreUrl
                            + "OperAtion/C?operation=" + params1 + "&type=12"
                            + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                }
                else
                {
                    // 其次是正式线上微会员接口
                    string ini = Application.StartupPath + "\\sxebakPOS.ini";
                    string test = Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", ini);

                    if (test == "true")
                    {// 测试微会员接口
                        url = RetailGlobal.MicroStoreTestUrlprefix
                                + "/OperAtion/C?operation=" + params1 + "&type=12"
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                    else
                    {
                        url = RetailGlobal.MicroStoreUrlprefix
                                + "/OperAtion/C?operation=" + params1 + "&type=12"
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                }
                string shopfrom = "{\"code\":\"" + code2 + "\"}";


                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string strtx = wc.UploadString(url, "POST", shopfrom);

                string txs = strtx.Trim() == "" ? "" : strtx.Substring(1, strtx.Length - 2);
                if (txs == "error" || string.IsNullOrEmpty(txs))
                {
                    MessageBox.Show("扫码获取优惠券信息失败，或优惠券已失效，请重试!", RetailGlobal.AppTitle);
                    return false;
                }
                else
                {
                    // Returns strtx rather than txs, because stripping the outer characters would
                    // cut the braces off a JSON object.
                    info = strtx;
                    return true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("扫码失败：" + ex.Message, RetailGlobal.AppTitle);
            }
            return false;
        }

        /// <summary>
        /// Marks a voucher as used through usediscountvoucher, and is static so a sale can call it
        /// without opening the dialog. Success means the quote-stripped reply is exactly "ok". Any
        /// other reply returns false with a message in info but no dialog, while an exception both
        /// sets info and shows it.
        /// </summary>
        public static bool UseDiscountVoucherInfo(string code, ref string info)
        {
            try
            {
                string url = string.Empty;

                string params1 = "usediscountvoucher";
                string code2 = code;
                string shop_id = RetailGlobal.WxShopId;
                string ini = Application.StartupPath + "\\sxebakPOS.ini";
                // A fresh flow number from Gfunc.GetFlowNo is sent as orderno together with the
                // branch number. Because it is generated here, the caller cannot pass its own
                // order number.
                string tradeno = Gfunc.GetFlowNo();

                if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
                {
                    // 本地微信接口优先，POS中调用本地微信接口进行响应
                    url = RetailGlobal.WeiXinStoreUrl
                            + "OperAtion/C?operation=" + params1 + "&type=12"
                            + "&branchno=" + RetailGlobal.BranchNo + "&orderno=" + tradeno
                            + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                }
                else
                {
                    // 其次是正式线上微会员接口
                    string test = Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", ini);

                    if (test == "true")
                    {// 测试微会员接口
                        url = RetailGlobal.MicroStoreTestUrlprefix
                                + "/OperAtion/C?operation=" + params1 + "&type=12"
                                + "&branchno=" + RetailGlobal.BranchNo + "&orderno=" + tradeno
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                    else
                    {
                        url = RetailGlobal.MicroStoreUrlprefix
                                + "/OperAtion/C?operation=" + params1 + "&type=12"
                                + "&branchno=" + RetailGlobal.BranchNo + "&orderno=" + tradeno
                                + "&code=" + code2 + (shop_id == "" ? "" : ("&shopid=" + shop_id));
                    }
                }
                string postdata = "{\"code\":\"" + code2 + "\"}";


                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string strtx = wc.UploadString(url, "POST", postdata);

                string txs = strtx.Trim() == "" ? "" : strtx.Substring(1, strtx.Length - 2);
                // The comparison is exact and case-sensitive, so a reply of "OK" counts as a
                // failure.
                if (txs != "ok")
                {
                    info = "网络连接不稳定,使用优惠券时错误!";
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                info = "优惠券状态提交失败：" + ex.Message;
                MessageBox.Show(info, RetailGlobal.AppTitle);
            }

            return false;
        }


        /// <summary>
        /// 优惠券退回
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="giftCertNo"></param>
        /// <param name="voucherNo"></param>
        /// <param name="err"></param>
        /// <returns></returns>
        public static bool RefundDiscountVoucher(string cardId, string giftCertNo, string voucherNo, ref string err)
        {
            // Both the voucher id and the original order number are required before any request is
            // made; cardId is passed on even when it is empty.
            if (string.IsNullOrEmpty(giftCertNo))
            {
                err = "请提供vid";
                return false;
            }

            if (string.IsNullOrEmpty(voucherNo))
            {
                err = "请提供原单号";
                return false;
            }

            try
            {
                string url = string.Empty;

                string action = "refunddiscountvoucher";
                string code = string.Empty;
                string shop_id = RetailGlobal.WxShopId;

                // The three values are serialized to JSON and then turned into hex by simEncrypt.
                // The result holds only the digits 0-9 and A-F, so it can go into the query string
                // and the JSON body without escaping.
                code = Newtonsoft.Json.JsonConvert.SerializeObject(new RefundVoucherRequest
                {
                    cardid = cardId,
                    vid = giftCertNo,
                    orderno = voucherNo
                });
                code = EvmetorDES.simEncrypt(code);

                // Unlike the lookup methods, this one always appends shopid, even when the shop id
                // is empty.
                if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
                {
                    // 本地微信接口优先，POS中调用本地微信接口进行响应
                    url = string.Format("{0}OperAtion/C?operation={1}&code={2}&shopid={3}",
                         RetailGlobal.WeiXinStoreUrl, action, code, shop_id);
                }
                else
                {
                    // 其次是正式线上微会员接口
                    if (isTestEnv())
                    {// 测试微会员接口
                        url = string.Format(RetailGlobal.MicroStoreTestUrlprefix + "/OperAtion/C?operation={0}&code={1}&shopid={2}", action, code, shop_id);
                    }
                    else
                    {
                        url = string.Format(RetailGlobal.MicroStoreUrlprefix + "/OperAtion/C?operation={0}&code={1}&shopid={2}", action, code, shop_id);
                    }
                }
                string postdata = "{\"code\":\"" + code + "\"}";


                WebClient wc = new WebClient();
                wc.Headers["Content-Type"] = "application/json";
                wc.Encoding = Encoding.UTF8;
                string strtx = wc.UploadString(url, "POST", postdata);

                string txs = strtx.Trim() == "" ? "" : strtx.Substring(1, strtx.Length - 2);
                // Success is any reply whose stripped text contains the uppercase word SUCCESS;
                // otherwise that text is echoed in err.
                if (!txs.Contains("SUCCESS"))
                {
                    err = string.Format("退优惠券到线上时错误，线上调用失败!{0}", txs);
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                err = "退优惠券到线上时失败：" + ex.Message;
                MessageBox.Show(err, RetailGlobal.AppTitle);
            }

            return false;
        }

        /// <summary>
        /// Decides how many lucky-draw chances a sale earns and uploads them for the member openId.
        /// The draw rules come from the first row of the first table returned by GetDrawInfo, with
        /// participating items in an optional second table. A failure before the upload only sets
        /// err, while an upload exception also shows a dialog.
        /// </summary>
        public static bool UpdateAwardVipNum(string openId, List<string> saleItems, decimal payAmt, ref string err)
        {
            MODEL.t_wx_lottery_draw_info drawInfo = null;

            try
            {
                var ds = RetailGlobal.ServerBll.GetDrawInfo();
                // A missing table or row leaves drawInfo null, which is reported below as no draw
                // found. A DBNull in any numeric column makes Convert throw, and that is reported
                // as a load failure.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // 抽奖主表
                    var dt = ds.Tables[0];
                    var dr = dt.Rows[0];
                    drawInfo = new MODEL.t_wx_lottery_draw_info();
                    drawInfo.id = Convert.ToInt64(dr["id"]);
                    drawInfo.shopid = Convert.ToString(dr["shopid"]);
                    drawInfo.typeflag = Convert.ToString(dr["typeflag"]);
                    drawInfo.fullmoney = Convert.ToDecimal(dr["fullmoney"]);
                    drawInfo.fullmoney2 = Convert.ToDecimal(dr["fullmoney2"]);
                    drawInfo.fullmoney3 = Convert.ToDecimal(dr["fullmoney3"]);
                    drawInfo.fullmoney4 = Convert.ToDecimal(dr["fullmoney4"]);
                    drawInfo.fullmoney5 = Convert.ToDecimal(dr["fullmoney5"]);
                    drawInfo.fullmoney6 = Convert.ToDecimal(dr["fullmoney6"]);
                    drawInfo.num = Convert.ToInt32(dr["num"]);
                    drawInfo.num2 = Convert.ToInt32(dr["num2"]);
                    drawInfo.num3 = Convert.ToInt32(dr["num3"]);
                    drawInfo.num4 = Convert.ToInt32(dr["num4"]);
                    drawInfo.num5 = Convert.ToInt32(dr["num5"]);
                    drawInfo.num6 = Convert.ToInt32(dr["num6"]);
                    drawInfo.award_id = Convert.ToInt64(dr["award_id"]);
                    drawInfo.award_id2 = Convert.ToInt64(dr["award_id2"]);
                    drawInfo.award_id3 = Convert.ToInt64(dr["award_id3"]);
                    drawInfo.award_id4 = Convert.ToInt64(dr["award_id4"]);
                    drawInfo.award_id5 = Convert.ToInt64(dr["award_id5"]);
                    drawInfo.award_id6 = Convert.ToInt64(dr["award_id6"]);

                    //添加抽奖条件config
                    drawInfo.AddCondition(drawInfo.award_id, drawInfo.fullmoney, drawInfo.num);
                    drawInfo.AddCondition(drawInfo.award_id2, drawInfo.fullmoney2, drawInfo.num2);
                    drawInfo.AddCondition(drawInfo.award_id3, drawInfo.fullmoney3, drawInfo.num3);
                    drawInfo.AddCondition(drawInfo.award_id4, drawInfo.fullmoney4, drawInfo.num4);
                    drawInfo.AddCondition(drawInfo.award_id5, drawInfo.fullmoney5, drawInfo.num5);
                    drawInfo.AddCondition(drawInfo.award_id6, drawInfo.fullmoney6, drawInfo.num6);

                    if (ds.Tables.Count > 1)
                    {
                        // 抽奖参与商品
                        drawInfo.RefItems = new List<MODEL.t_wx_relevance_info>();

                        var dtRelevance = ds.Tables[1];
                        foreach (DataRow drr in dtRelevance.Rows)
                        {
                            drawInfo.RefItems.Add(new MODEL.t_wx_relevance_info()
                            {
                                item_no = Convert.ToString(drr["item_no"]),
                                awardorder_id = Convert.ToInt64(drr["awardorder_id"])
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                err = "获取抽奖活动失败：" + ex.Message;
                return false;
            }

            if (drawInfo == null)
            {
                err = "没有获取到抽奖活动";
                return false;
            }

            long awardId = -1;

            int num = 0;

            // A typeflag of "1" picks the whole-order amount rule; every other value, including
            // empty, picks the item rule.
            if (drawInfo.typeflag == "1")
            {
                // 按整单金额
                if (drawInfo.Conditions.Count == 0)
                {
                    err = "没有设置抽奖条件";
                    return false;
                }

                // Walks the tiers in Conditions order and keeps the last one whose Amount the
                // payment reaches, stopping at the first it does not reach. For example, with
                // amounts 100, 200 and 300 and a payAmt of 250, tiers one and two match and the
                // third breaks the loop, so the second tier's award and count win. With a payAmt
                // of 50 nothing matches and awardId stays -1.
                for (int i = 0; i < drawInfo.Conditions.Count; i++)
                {
                    if (payAmt < drawInfo.Conditions[i].Amount)
                        break;

                    awardId = drawInfo.Conditions[i].AwardId;
                    num = drawInfo.Conditions[i].Num;
                }
            }
            else
            {
                // 指定商品
                if (drawInfo.RefItems == null || drawInfo.RefItems.Count == 0)
                {
                    err = "没有设置参与活动的商品";
                    return false;
                }

                // Only item rows linked to this draw's id are counted.
                var items = drawInfo.RefItems.FindAll(t => t.awardorder_id == drawInfo.id);
                if (items.Count == 0)
                {
                    err = "没有设置参与活动的商品";
                    return false;
                }

                // Any one matching sold item is enough, and it always grants the first tier's
                // award and count, whatever the amount.
                foreach (string str in saleItems)
                {
                    if (items.FindAll(t => t.item_no == str).Count > 0)
                    {
                        awardId = (drawInfo.award_id);
                        num = (drawInfo.num);
                        break;
                    }
                }
            }

            // -1 marks that no tier or item matched. The message quotes the first tier's threshold
            // in both modes.
            if (awardId == -1)
            {
                err = string.Format("不符合抽奖条件,活动最低抽奖金额:{0:N2},本单销售金额:{1:N2}", drawInfo.fullmoney, payAmt);
                return false;
            }


            // This upload uses the /T endpoint with only the operation in the query; all the data
            // travels encrypted in the body.
            string url = string.Empty;
            string params1 = "UpdateAwardVipNum";
            string shopid = RetailGlobal.WxShopId;
            if (!string.IsNullOrEmpty(RetailGlobal.WeiXinStoreUrl))
            {
                // 本地微信接口优先，POS中调用本地微信接口进行响应
                url = string.Format("{0}OperAtion/T?operation={1}", RetailGlobal.WeiXinStoreUrl, params1);
            }
            else
            {
                // 其次是正式线上微会员接口
                if (isTestEnv())
                {// 测试微会员接口
                    url = string.Format(RetailGlobal.MicroStoreTestUrlprefix + "/OperAtion/T?operation={0}", params1);
                }
                else
                {
                    url = string.Format(RetailGlobal.MicroStoreUrlprefix + "/OperAtion/T?operation={0}", params1);
                }
            }

            // The values are logged before the request, so the attempted upload is recorded even
            // if it fails.
            Gfunc.WriteAwardStartEndLog(string.Format("抽奖参数:微商店店铺id{0},微会员id{1},活动id{2},转盘id{3},抽奖次数{4}",
                RetailGlobal.WxShopId, openId, drawInfo.id, awardId, num));
            try
            {
                using (var wc = new WebClient())
                {
                    wc.Headers["Content-Type"] = "application/text";
                    wc.Encoding = Encoding.UTF8;
                    // Six newline-separated fields in fixed order: shop id, an empty field,
                    // openId, draw id, award id and count. The fields are identified only by
                    // position, so reordering them changes what is sent.
                    var value = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}", RetailGlobal.WxShopId,
                        string.Empty, openId, drawInfo.id, awardId, num);
                    // TEncrypt turns the text into uppercase hex DES ciphertext, which is posted
                    // as a plain text body.
                    value = EvmetorDES.TEncrypt(value);
                    var retStr = wc.UploadString(url, "POST", value);
                    Gfunc.WriteAwardStartEndLog(string.Format("抽奖返回结果:{0}", retStr));
                    // Reads the reply by position rather than with a JSON parser. The status is
                    // the number between the first colon and the first comma, so
                    // {"code":1,"msg":"none",...} gives status 1. The message is the text after
                    // the last colon before the second comma with quotes removed, here none.
                    // Status 0 means success. A reply with no comma makes Remove throw, and that
                    // is reported as an upload failure.
                    var pos = retStr.IndexOf(",");
                    var error = retStr.Remove(pos);
                    var status = Convert.ToInt32(error.Substring(error.IndexOf(":") + 1));
                    if (status == 0) return true;
                    var pos2 = retStr.IndexOf(",", pos + 1);//第二个“,”
                    var error2 = retStr.Remove(pos2);
                    var msg = error2.Substring(error2.LastIndexOf(":") + 1).Replace("\"", string.Empty);
                    err = "上传抽奖次数失败：" + msg;
                    return false;
                }
            }
            catch (Exception ex)
            {
                err = "上传抽奖次数失败：" + ex.Message;
                MessageBox.Show(err, RetailGlobal.AppTitle);
            }

            return false;
        }

        /// <summary>
        /// The same member_code_test check that the lookup methods write out inline. It is true
        /// only for the exact string "true" and defaults to "false" when the key is absent.
        /// </summary>
        private static bool isTestEnv()
        {
            var ini = Application.StartupPath + "\\sxebakPOS.ini";
            var test = Gfunc.GetLocalSysParam("weixin", "member_code_test", "false", ini);
            return "true".Equals(test);
        }
        /// <summary>
        /// Returns focus to the code box after the on-screen keypad is clicked, so the next key
        /// presses, including Enter, reach txtCardId_KeyDown.
        /// </summary>
        private void keyBoard1_Click(object sender, EventArgs e)
        {
            txtCodeNo.Focus();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; StrCodeNo and dvr keep whatever they
            // held before.
            DialogResult = DialogResult.Cancel;
        }

        private void FrmScanCode_Load(object sender, EventArgs e)
        {
            // Focuses the code box when the form opens, so input goes straight into it without a
            // click.
            this.txtCodeNo.Focus();
        }
        /// <summary>
        /// Runs the same lookup as the Enter handler for a code supplied by the caller, with sate
        /// in place of OptState, and returns whether it succeeded. The code is not trimmed here, so
        /// only an exactly empty string is rejected. On success the form is closed.
        /// </summary>
        public bool CheckSHPBy(string code, string sate)
        {
            if (code == string.Empty)
            {
                MessageBox.Show("请输入二维码！", RetailGlobal.AppTitle);
                return false;
            }

            if (sate == "SHP")
            {
                try
                {
                    string info = string.Empty;
                    if (!GetDiscountVoucherInfo(code, ref info))
                        return false;

                    _strCodeNo = code;
                    dvr = JsonConvert.DeserializeObject<DVResult>(info);
                    if (dvr != null)
                    {
                        if (!string.IsNullOrEmpty(dvr.Id))
                        {
                            dvr.voucherid = dvr.Id;  // 微商店传过来的是Id，为了兼容现有的逻辑，这里赋给voucherid
                        }
                        dvr.starttime = dvr.starttime.AddHours(8);
                        dvr.endtime = dvr.endtime.AddHours(8);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, RetailGlobal.AppTitle);
                    return false;
                }
            }
            else
            {
                string memberno = string.Empty;

                if (GetCodePayInfo(code, ref memberno))
                {
                    _strCodeNo = memberno;
                }
                else
                    return false;
            }


            this.Close();
            return true;
        }

        private void FrmScanCode_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the mask form together with this dialog when one has been set.
            if (_frmMask != null)
            {
                _frmMask.Close();
            }
        }
    }

    /// <summary>
    /// 对称加密算法类
    /// </summary>
    public class EvmetorDES
    {
        /// <summary>
        /// 可逆加密算法
        /// </summary>
        /// <param name="Text"></param>
        /// <returns></returns>
        public static string TEncrypt(string Text)
        {
            // Delegates to the two-argument overload with the class's fixed key, so
            // UpdateAwardVipNum always encrypts with that same key.
            return TEncrypt(Text, "YOUR_DES_KEY");
        }

        /// <summary>
        /// 可逆加密算法
        /// </summary>
        /// <param name="Text"></param>
        /// <param name="sKey"></param>
        /// <returns></returns>
        public static string TEncrypt(string Text, string sKey)
        {
            System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
            byte[] inputByteArray;

            // The text is turned into bytes using the system's default code page, so the same text
            // can give different bytes on machines with different settings.
            inputByteArray = Encoding.Default.GetBytes(Text);
            // The key and the IV are the same 8 bytes: the first 8 characters of the uppercase hex
            // MD5 of sKey, read as ASCII. DES runs with the provider's default CBC mode and PKCS7
            // padding, so a 5-byte input becomes one 8-byte block.
            des.Key = System.Text.Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            des.IV = System.Text.Encoding.ASCII.GetBytes(System.Web.Security.FormsAuthentication.HashPasswordForStoringInConfigFile(sKey, "md5").Substring(0, 8));
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.Security.Cryptography.CryptoStream cs = new System.Security.Cryptography.CryptoStream(ms, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            cs.FlushFinalBlock();
            StringBuilder ret = new StringBuilder();

            // Each cipher byte becomes two uppercase hex digits, so one 8-byte block yields 16
            // characters.
            foreach (byte b in ms.ToArray())
            {
                ret.AppendFormat("{0:X2}", b);
            }
            return ret.ToString();
        }

        /// <summary>
        /// 加密
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static string simEncrypt(String strSource)
        {
            // Reverses the character order, encodes the result as GB2312 and writes each byte as
            // two uppercase hex digits. For example, "ab" becomes "ba", which is bytes 0x62 0x61
            // and output "6261". An empty string returns empty before any encoding.
            if (strSource.Length == 0) { return ""; }
            char[] chr = strSource.ToCharArray();//将字符编为新的字符数组
            for (int i = 0; i < chr.Length; i++)
            {
                // Only the first half of the positions swap with their mirror, and for odd lengths
                // the middle character stays put. A length of 5 swaps indexes 0 and 4, then 1 and
                // 3.
                if (i <= chr.Length / 2 - 1)
                {
                    Char Temp = chr[i];
                    chr[i] = chr[chr.Length - 1 - i];
                    chr[chr.Length - 1 - i] = Temp;
                }
            }
            StringBuilder sb = new StringBuilder();
            String tmp = new string(chr);
            byte[] strB = Encoding.GetEncoding("gb2312").GetBytes(tmp);
            for (int j = 0; j < strB.Length; j++)//循环将每位字母ASCII码 转为16进制字符
            {
                sb.AppendFormat("{0:X2}", strB[j]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 解密
        /// </summary>
        /// <param name="strSource"></param>
        /// <returns></returns>
        public static String simDecrypt(String strSource)
        {
            // Undoes simEncrypt: it reads hex pairs back into bytes, decodes them as GB2312 and
            // reverses the characters, so "6261" gives bytes 0x62 0x61, text "ba" and result "ab".
            // An odd-length input ignores its last digit because nLength rounds down, and a pair
            // that is not hex makes Convert throw.
            if (strSource.Length == 0) { return ""; }
            int nLength = strSource.Length;
            StringBuilder sb = new StringBuilder();
            nLength = strSource.Length / 2;
            byte[] strB = new byte[nLength];
            for (int j = 0; j < nLength; j++)//16进制数转为ASCII码
            {
                int tmp = Convert.ToInt32(strSource.Substring(j * 2, 2), 16);
                strB[j] = (byte)tmp;
            }
            char[] chr = Encoding.GetEncoding("gb2312").GetChars(strB);
            for (int j = 0; j < chr.Length; j++)  //将字符换位
            {
                if (j <= chr.Length / 2 - 1)
                {
                    Char Temp = chr[j];
                    chr[j] = chr[chr.Length - 1 - j];
                    chr[chr.Length - 1 - j] = Temp;
                }
            }
            return new String(chr);
        }
    }

}
