/*
 * Connects the POS to a remote member-and-voucher service over HTTP POST. It fetches the member
 * the service reports for this shop and POS, and loads that member's vouchers by face id into a
 * DataTable. It also reports vouchers used against sale lines, refunds vouchers, and finds or
 * creates a local VIP card by phone. Every call goes through QueryApiByParmas, which returns an
 * empty string on any exception, and callers treat an empty reply or a code other than 200 as
 * failure. GetGiftInfoDt returns the record and device ids through ref parameters, and
 * ProcGiftConsume refuses zeros, so vouchers must be fetched before they are consumed.
 */
using eShop5POS;
using FaceRecognition.Model;
using Newtonsoft.Json;
using EVMETOR.MODEL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace eShop5POS
{
	public class StorePlayFaceMarager
	{
		/// <summary>
		/// Returns null on every failure and sets a message in lbMsg. The exception is a reply that
		/// deserializes to null, which leaves lbMsg as it was. globalId and globalDeviceId are
		/// written only on success, and card_id is not sent to the service; it is only copied into
		/// each row.
		/// </summary>
		public static DataTable GetGiftInfoDt(ref string lbMsg, string card_id, ref int globalId, ref int globalDeviceId, string _vipFaceId)
		{
			bool flag = string.IsNullOrEmpty(_vipFaceId);
			if (flag)
			{
				lbMsg = "提示:会员人脸数据为空，请重新刷脸!";
				return null;
			}
			// Posted as a form field, with the face id inserted as is and not URL-encoded.
			string param = string.Format("faceId={0}", _vipFaceId);
			string url = StorePlayFaceMarager.urlGiftGetNew;
			string postResult = StorePlayFaceMarager.QueryApiByParmas(param, url, 0);
			bool flag2 = string.IsNullOrEmpty(postResult);
			DataTable result;
			if (flag2)
			{
				lbMsg = "提示:店播云服务器出现异常,请重试!";
				result = null;
			}
			else
			{
				StorePlayGetGiftInfoResponseDTO responseDTO = JsonConvert.DeserializeObject<StorePlayGetGiftInfoResponseDTO>(postResult);
				bool flag3 = responseDTO == null;
				if (flag3)
				{
					result = null;
				}
				else
				{
					bool flag4 = responseDTO.code == 200;
					if (flag4)
					{
						Gfunc.WriteErrorLog(string.Format("【店播云-礼券获取】接口返回:{0}", postResult));
						// The columns are added before the emptiness check, but the table is
						// returned only when at least one voucher exists.
						DataTable Dt = new DataTable("dtGiftInfo");
						Dt.Columns.Add(new DataColumn("flow_id", typeof(long)));
						Dt.Columns.Add(new DataColumn("card_id", typeof(string)));
						Dt.Columns.Add(new DataColumn("acc_num", typeof(decimal)));
						Dt.Columns.Add(new DataColumn("dec_num", typeof(decimal)));
						Dt.Columns.Add(new DataColumn("check_flag", typeof(string)));
						Dt.Columns.Add(new DataColumn("check_items", typeof(string)));
						Dt.Columns.Add(new DataColumn("remain_amt", typeof(decimal)));
						Dt.Columns.Add(new DataColumn("value_type", typeof(int)));
						Dt.Columns.Add(new DataColumn("check_flag_desc", typeof(string)));
						Dt.Columns.Add(new DataColumn("couponId", typeof(long)));
						// A missing data object or a missing or empty voucher list counts as a
						// failure and returns null, not an empty table.
						bool flag6 = responseDTO.data == null || responseDTO.data.couponRecordList == null || responseDTO.data.couponRecordList.Count <= 0;
						if (flag6)
						{
							lbMsg = "提示:当前并无可用礼券！请重试!";
							result = null;
						}
						else
						{
							using (List<CouponRecordList>.Enumerator enumerator = responseDTO.data.couponRecordList.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									CouponRecordList data = enumerator.Current;
									DataRow dr = Dt.NewRow();
									// flow_id holds the record id (data.id) and couponId keeps the
									// separate couponId field. Every row gets the fixed values
									// check_flag "I", value_type 0 and zero acc/dec amounts. For
									// example, two vouchers give two rows carrying the same
									// card_id, with each row's price as remain_amt.
									dr["flow_id"] = data.id;
									dr["card_id"] = card_id;
									dr["acc_num"] = 0;
									dr["dec_num"] = 0;
									dr["check_flag"] = "I";
									dr["check_items"] = data.itemNo;
									dr["remain_amt"] = data.price;
									dr["value_type"] = 0;
									dr["check_flag_desc"] = "商品";
									dr["couponId"] = data.couponId;
									Dt.Rows.Add(dr);
								}
							}
							// These come from the reply's data object rather than from any
							// voucher, and ProcGiftConsume needs them later.
							globalId = responseDTO.data.id;
							globalDeviceId = responseDTO.data.deviceId;
							Gfunc.WriteErrorLog(string.Format("【店播云-礼券获取】记录id-globalId:{0},deviceId-globalDeviceId:{1}", globalId, globalDeviceId));
							result = Dt;
						}
					}
					else
					{
						lbMsg = "提示:优惠券获取失败,请重试!";
						Gfunc.WriteErrorLog(string.Format("【店播云-礼券获取】会员id:{0},获取礼券信息失败:{1}", "", responseDTO.errorMsg));
						result = null;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns true only when the service answers with code 200. A non-200 code gives false.
		/// Any exception, including one from an unparsable reply, is logged and also gives false.
		/// lbMaxAmt and _savCardNo appear only in log lines.
		/// </summary>
		public static bool ProcGiftConsume(int globalId, int globalDeviceId, List<CouponRecordList> CouponIdList, List<t_rm_saleflow> _lstSaleFlow, string lbMaxAmt, string _savCardNo)
		{
			string CoinId = "";
			bool result;
			try
			{
				Gfunc.WriteErrorLog(string.Format("【店播云-礼券抵扣】记录id-globalId:{0},deviceId-globalDeviceId:{1}", globalId, globalDeviceId));
				CouponCheckRequestDTO reqDto = new CouponCheckRequestDTO();
				// Zero ids mean GetGiftInfoDt has not succeeded, so no request is sent.
				bool flag = globalId == 0 || globalDeviceId == 0;
				if (flag)
				{
					Gfunc.WriteErrorLog(string.Format("【店播云-礼券抵扣】会员id:{0},globalId异常:{1},globalDeviceId:{2}", "", globalId, globalDeviceId));
					result = false;
					return result;
				}
				else
				{
					reqDto.id = globalId;
					reqDto.deviceId = globalDeviceId;
					List<long> Ids = new List<long>();
					// Record ids are sent, not couponId. CoinId is used only for logging: ids 5
					// and 9 give "5,9,".
					foreach (CouponRecordList item in CouponIdList)
					{
						Ids.Add(item.id);
						CoinId = CoinId + item.id + ",";
					}
					reqDto.couponRecordIdList = Ids;
					List<ItemInfo> iteminfos = new List<ItemInfo>();
					ItemInfo item2 = new ItemInfo();
					// Every sale line is sent after trimming, repeated items included. A null
					// item_no, item_name or item_subno throws and ends in the catch block.
					foreach (t_rm_saleflow x in _lstSaleFlow)
					{
						item2 = new ItemInfo();
						item2.itemNo = x.item_no.Trim();
						item2.itemName = x.item_name.Trim();
						item2.itemSubno = x.item_subno.Trim();
						iteminfos.Add(item2);
					}
					reqDto.itemList = iteminfos;
					string jsonBody = JsonConvert.SerializeObject(reqDto);
					string url = StorePlayFaceMarager.urlGiftUse;
					// Type 1 posts the DTO as JSON, unlike the other calls here, which post form
					// fields.
					string postResult = StorePlayFaceMarager.QueryApiByParmas(jsonBody, url, 1);
					StorePlayGiftUseResponseDTO responseDTO = JsonConvert.DeserializeObject<StorePlayGiftUseResponseDTO>(postResult);
					bool flag2 = responseDTO.code == 200;
					if (flag2)
					{
						Gfunc.WriteErrorLog(string.Format("【店播云-礼券抵扣】消费成功,会员id:{0},礼券id:{1},金额:{2}", new object[]
						{
							_savCardNo,
							CoinId,
							lbMaxAmt
						}));
					}
					else
					{
						CouponIdList = new List<CouponRecordList>();
						Gfunc.WriteErrorLog(string.Format("【店播云-礼券抵扣】消费成功,会员id:{0},礼券id:{1},金额:{2},出现异常:{3}", new object[]
						{
							_savCardNo,
							CoinId,
							lbMaxAmt,
							responseDTO.msg
						}));
						result = false;
						return result;
					}
				}
			}
			catch (Exception ex)
			{
				Gfunc.WriteErrorLog(string.Format("【店播云-礼券抵扣】消费成功,会员id:{0},礼券id:{1},金额:{2},出现错误:{3}", new object[]
				{
					_savCardNo,
					CoinId,
					lbMaxAmt,
					ex.Message
				}));
				result = false;
				return result;
			}
			return true;
		}

		/// <summary>
		/// Refunds vouchers by record id, and only listIds reaches the service. The outcome follows
		/// ProcGiftConsume: true on code 200, false on any other code or on any exception.
		/// </summary>
		public static bool ProcGiftRet(List<long> listIds, List<CouponRecordList> CouponIdList, string lbMaxAmt, string _savCardNo)
		{
			string CoinId = "";
			bool result;
			try
			{
				CouponCheckRetDTO reqDto = new CouponCheckRetDTO();
				reqDto.couponRecordIdList = listIds;
				string param = "";
				// The ids go out as a repeated form key. [5, 9] gives
				// "couponRecordIdList=5&couponRecordIdList=9&", trailing ampersand included, and
				// an empty list posts an empty body.
				foreach (long id in listIds)
				{
					param = param + "couponRecordIdList=" + id + "&";
					CoinId = CoinId + id + ",";
				}
				string url = StorePlayFaceMarager.urlGiftRet;
				string postResult = StorePlayFaceMarager.QueryApiByParmas(param, url, 0);
				StorePlayGiftUseResponseDTO responseDTO = JsonConvert.DeserializeObject<StorePlayGiftUseResponseDTO>(postResult);
				bool flag = responseDTO.code == 200;
				if (flag)
				{
					Gfunc.WriteErrorLog(string.Format("【店播云-礼券退款】退款成功,会员id:{0},礼券id:{1},金额:{2}", new object[]
					{
						_savCardNo,
						CoinId,
						lbMaxAmt
					}));
				}
				else
				{
					CouponIdList = new List<CouponRecordList>();
					Gfunc.WriteErrorLog(string.Format("【店播云-礼券退款】退款成功,会员id:{0},礼券id:{1},金额:{2},出现异常:{3}", new object[]
					{
						_savCardNo,
						CoinId,
						lbMaxAmt,
						responseDTO.msg
					}));
					result = false;
					return result;
				}
			}
			catch (Exception ex)
			{
				Gfunc.WriteErrorLog(string.Format("【店播云-礼券退款】退款成功,会员id:{0},礼券id:{1},金额:{2},出现错误:{3}", new object[]
				{
					_savCardNo,
					CoinId,
					lbMaxAmt,
					ex.Message
				}));
				result = false;
				return result;
			}
			return true;
		}

		/// <summary>
		/// Asks the service which member it currently has for this shop and POS. It returns a
		/// FaceData holding only the trimmed faceId, or null. The ref parameter is overwritten with
		/// the parsed reply whenever a non-empty reply arrives, so the caller can still read name
		/// and phone when null is returned for an empty faceId.
		/// </summary>
		public static FaceData GetGiftVipInfo(ref StorePlayGetVipInfoResponseDTO<StorePlayVipInfoData> responseDTO)
		{
			string currenMsg = "";
			FaceData vipFaceInfo = new FaceData();
			string VIPFaceTableWMcode = Gfunc.GetLocalSysParam("dbset", "PosId", RetailGlobal.PosId, RetailGlobal.InitFile);
			string curBranchNo = Gfunc.GetLocalSysParam("dbset", "DBranchNo", RetailGlobal.BranchNo, RetailGlobal.InitFile);
			string posIdINI = Gfunc.GetLocalSysParam("dbset", "posIdINI", RetailGlobal.PosId, RetailGlobal.InitFile);
			string shopIdINI = Gfunc.GetLocalSysParam("dbset", "shopIdINI", RetailGlobal.BranchNo, RetailGlobal.InitFile);
			// Only PosId and DBranchNo are checked for emptiness, while the request itself sends
			// the posIdINI and shopIdINI values.
			bool flag = string.IsNullOrEmpty(VIPFaceTableWMcode);
			FaceData result;
			if (flag)
			{
				currenMsg = "【店播云-会员获取】提示:POS编号为空，请在前台设置-重新配置!";
				Gfunc.WriteErrorLog(currenMsg);
				result = null;
			}
			else
			{
				bool flag2 = string.IsNullOrEmpty(curBranchNo);
				if (flag2)
				{
					currenMsg = "【店播云-会员获取】提示:门店编码为空，请在前台设置-重新配置!";
					Gfunc.WriteErrorLog(currenMsg);
					result = null;
				}
				else
				{
					string param = string.Format("shopId={0}&posId={1}", shopIdINI, posIdINI);
					string url = StorePlayFaceMarager.urlGiftVipRec;
					string postResult = StorePlayFaceMarager.QueryApiByParmas(param, url, 0);
					bool flag3 = string.IsNullOrEmpty(postResult);
					if (flag3)
					{
						currenMsg = "【店播云-会员获取】提示:店播云服务器出现异常,请重试!";
						Gfunc.WriteErrorLog(currenMsg);
						result = null;
					}
					else
					{
						responseDTO = JsonConvert.DeserializeObject<StorePlayGetVipInfoResponseDTO<StorePlayVipInfoData>>(postResult);
						bool flag4 = responseDTO != null;
						if (flag4)
						{
							bool flag5 = responseDTO.code == 200;
							if (flag5)
							{
								bool flag6 = responseDTO.data == null;
								if (flag6)
								{
									currenMsg = "【店播云-会员获取】提示:当前并无可用会员！请重试!";
									Gfunc.WriteErrorLog(currenMsg);
									result = null;
								}
								else
								{
									bool flag7 = string.IsNullOrEmpty(responseDTO.data.faceId);
									if (flag7)
									{
										currenMsg = "【店播云-会员获取】提示:当前店播云返回的会员faceId数据为空！请重试!";
										Gfunc.WriteErrorLog(currenMsg);
										result = null;
									}
									else
									{
										vipFaceInfo.FaceID = responseDTO.data.faceId.Trim();
										Gfunc.WriteErrorLog(string.Format("【店播云-会员获取】状态:成功，name:{0}，phone:{1},faceid:{2}.headImageurl:{3}!", new object[]
										{
											responseDTO.data.name,
											responseDTO.data.phone,
											responseDTO.data.faceId,
											responseDTO.data.headImageurl
										}));
										result = vipFaceInfo;
									}
								}
							}
							else
							{
								// Only this failure shows a message box; the other failures are
								// only logged.
								currenMsg = "【店播云-会员获取】提示:会员获取失败,请重试!";
								Gfunc.WriteErrorLog(currenMsg);
								MessageBox.Show(currenMsg, RetailGlobal.AppTitle);
								result = null;
							}
						}
						else
						{
							// A reply that parses to null returns null without writing a log line.
							result = null;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the local VIP card for a phone number, or registers a new one that carries the
		/// face id. createCardID is filled only when a new card is saved with return code 0. When
		/// an existing card is found, createCardID stays unchanged while the method still returns
		/// true.
		/// </summary>
		public static bool GetStorePlayCardId(string faceId, string name, string phone, ref string createCardID)
		{
			int result = 0;
			int result2 = 0;
			string strCardId = phone;
			bool flag2 = string.IsNullOrEmpty(strCardId);
			bool result3;
			if (flag2)
			{
				MessageBox.Show("会员查询失败，请重试！", RetailGlobal.AppTitle);
				result3 = false;
			}
			else
			{
				strCardId = Commen.CommonMethod.GetCardNo(strCardId);
				DataTable dt_vip = RetailGlobal.ServerBll.GetListVipCard(strCardId, result, "", false, false);
				bool flag3 = dt_vip != null && dt_vip.Rows.Count > 0;
				if (flag3)
				{
					// With several matches, IsVipJZFirst lets GetVipInfoByRow choose the card.
					// Otherwise the row whose mobile equals the phone wins, and failing that, the
					// first row.
					bool flag4 = dt_vip.Rows.Count > 1;
					if (flag4)
					{
						t_rm_vip_info _sendVip = Commen.CommonMethod.GetVipInfoByRow(strCardId, dt_vip, false, true);
						bool flag5 = RetailGlobal.IsVipJZFirst && _sendVip != null;
						if (flag5)
						{
							strCardId = _sendVip.card_id;
						}
						else
						{
							// The phone is quoted in the filter expression, so Select compares it
							// as text.
							DataRow[] drs = dt_vip.Select(string.Format("mobile='{0}'", phone.Replace("'", "''")));
							bool flag6 = drs.Length > 0;
							if (flag6)
							{
								strCardId = drs[0]["card_id"].ToString().Trim();
							}
							else
							{
								strCardId = dt_vip.Rows[0]["card_id"].ToString().Trim();
							}
						}
					}
					else
					{
						// The single-match card id is not trimmed, unlike the ids chosen in the
						// multi-match branches.
						strCardId = dt_vip.Rows[0]["card_id"].ToString();
					}
					// Whichever card was chosen must resolve to a record with a non-empty card id,
					// or the call fails.
					t_rm_vip_info sendVip2 = Commen.CommonMethod.GetVipInfoByRow(strCardId, dt_vip, true, true);
					bool flag7 = sendVip2 == null || string.IsNullOrEmpty(sendVip2.card_id);
					if (flag7)
					{
						MessageBox.Show("会员信息faceID更新失败，请重试！", RetailGlobal.AppTitle);
						result3 = false;
						return result3;
					}
				}
				else
				{
					// A new card uses the phone as card id, card number, telephone and mobile. It
					// starts with zero balance and the face id, and is valid for three years from
					// now.
					WebServicePosInfo.t_rm_vip_info sendVip = new WebServicePosInfo.t_rm_vip_info
					{
						card_status = '0',
						residual_amt = Gfunc.Encrypt("0"),
						now_acc_num = new decimal?(0m),
						card_type = "0",
						card_id = phone,
						card_no = phone,
						vip_name = name,
						pass = "",
						sale_id = RetailGlobal.SaleMan,
						vip_tel = phone,
						mobile = phone,
						vip_email = "",
						vip_sex = "",
						vip_tax = new decimal?(0m),
						oper_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
						bth_flag = "",
						oper_id = RetailGlobal.CashierNo,
						branch_no = RetailGlobal.BranchNo,
						vip_start_date = new DateTime?(DateTime.Now),
						vip_end_date = new DateTime?(DateTime.Now.AddYears(3)),
						sav_start_date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
						sav_end_date = DateTime.Now.AddYears(3).ToString("yyyy-MM-dd HH:mm:ss"),
						com_flag = "",
						source_card_id = "",
						vip_add = "",
						blood_type = "A",
						vip_zip = "",
						modify_date = new DateTime?(RetailGlobal.DefDateTime),
						modify_oper = RetailGlobal.CashierNo,
						memo = "",
						vip_zjm = string.Empty,
						referrer_id = "",
						use_num = new int?(99999),
						face_id = faceId
					};
					DataTable _vipType = RetailGlobal.Bll.GetVipTypeList();
					// Prefers the first type with acc_flag and saving_flag both '1', and otherwise
					// takes the first type in the list.
					DataRow[] rowVipType = _vipType.Select("acc_flag='1' AND saving_flag='1'");
					bool flag8 = rowVipType.Length > 0;
					if (flag8)
					{
						sendVip.card_type = rowVipType[0]["type_id"].ToString();
					}
					else
					{
						sendVip.card_type = _vipType.Rows[0]["type_id"].ToString();
					}
					result2 = RetailGlobal.ServerBll.SendVipInfo(sendVip);
					flag3 = (result2 > 0);
					if (flag3)
					{
						// Codes 1 to 4 each reject with a message, and 0 is success. Any other
						// value, positive or negative, falls through to true with createCardID
						// unchanged.
						int num = result2;
						if (num != 1)
						{
							if (num != 2)
							{
								if (num != 3)
								{
									if (num == 4)
									{
										MessageBox.Show("证件号已注册过", RetailGlobal.AppTitle);
										result3 = false;
										return result3;
									}
								}
								else
								{
									MessageBox.Show("父卡号不存在", RetailGlobal.AppTitle);
									result3 = false;
									return result3;
								}
							}
							else
							{
								MessageBox.Show(string.Format("手机号{0}已注册过", sendVip.mobile), RetailGlobal.AppTitle);
								result3 = false;
								return result3;
							}
						}
						else
						{
							MessageBox.Show("卡号已存在！", RetailGlobal.AppTitle);
							result3 = false;
							return result3;
						}
					}
					else if (result2 == 0)
					{
						Gfunc.WriteErrorLog(string.Format("【店播云-会员更新】新会员{0}信息保存成功", sendVip.card_id));
						createCardID = sendVip.card_id.Trim();
					}
				}
				result3 = true;
			}
			return result3;
		}

		/// <summary>
		/// POSTs body to strUrl and returns the response text. Type 1 sends JSON, type 0 sends form
		/// fields, and any other value leaves ContentType unset. Any exception is logged with the
		/// URL and body and yields an empty string; this includes the WebException that GetResponse
		/// raises for an error HTTP status. As a result, callers cannot tell a network fault from
		/// an error status.
		/// </summary>
		public static string QueryApiByParmas(string body, string strUrl, int type = 0)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(strUrl);
				if (type == 1)
				{
					request.ContentType = "Application/json";
				}
				else if (type == 0)
				{
					request.ContentType = "application/x-www-form-urlencoded";
				}
				request.Method = "POST";
				// The timeout is 20000 ms, that is, 20 seconds.
				request.Timeout = 20000;
				// ContentLength is the UTF-8 byte count, not the character count; the two differ
				// for non-ASCII text such as Chinese names.
				byte[] bytes = Encoding.UTF8.GetBytes(body);
				request.ContentLength = bytes.Length;
				using (System.IO.Stream reqStream = request.GetRequestStream())
				{
					reqStream.Write(bytes, 0, bytes.Length);
				}
				using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
				using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
				{
					return sr.ReadToEnd();
				}
			}
			catch (Exception ex)
			{
				Gfunc.WriteErrorLog(string.Format("【店播云-接口】地址:{0},传入参数:{1},访问出现异常:{2}", new object[]
				{
					strUrl,
					body,
					ex.Message
				}));
			}
			return "";
		}

		/// <summary>
		/// These URLs are fixed when the class is first initialized, from whatever StorePlayBaseUrl
		/// holds at that moment, so later changes to the base URL are not picked up.
		/// </summary>
		public static readonly string urlGiftUse = RetailGlobal.StorePlayBaseUrl + "/api/external/coupon/use";

		public static readonly string urlGiftGet = RetailGlobal.StorePlayBaseUrl + "/api/external/coupon/synchro";

		public static readonly string urlGiftGetNew = RetailGlobal.StorePlayBaseUrl + "/api/external/coupon/synchro/faceId";

		public static readonly string urlGiftRet = RetailGlobal.StorePlayBaseUrl + "/api/external/coupon/refund";

		public static readonly string urlGiftVipRec = RetailGlobal.StorePlayBaseUrl + "/api/external/memberInfo/synchro";

		public static readonly string urlStorePlaySet = RetailGlobal.StorePlayBaseUrl + "/api/external/shop";
	}
}
