/*
 * Seeds the point-of-sale function-key table and answers lookups that returns and reprints need.
 * AddMostPosFuncKey builds a list of function records in a fixed order, adds one record per
 * payment method read through RetailGlobal.Bll, and passes each record whose id is not yet stored
 * to AddPosfuncKey. Existing rows and their keys are left as they are. SetLocalReadCard writes the
 * card-reader port and baud rate into t_sys_system. The lookups read t_rm_payflow and
 * t_rm_saleflow through dbPosSale and ask RetailGlobal.ServerBll when the local database has no
 * match; several filter by branch only when RetailGlobal.PosBackitemCrossBranch is false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SQLite;
using eShop5POS.MODEL;
using EVMETOR.MODEL;

namespace eShop5POS.DAL
{
    /// <summary>
    /// 收银系统库操作类
    /// </summary>
    public partial class PosDal : DalBase
    {
        #region 增加
        /// <summary>
        /// 功能
        /// </summary>
        /// <returns></returns>
        public bool AddPosfuncKey(t_rm_function funckey)
        {
            // These two statements run on every call, before the insert. They remove any 'cek' row
            // and set the name of an existing 'ord' row, so those rows are brought in line each
            // time a new key is added. Only func_name changes here; func_udname of an existing
            // 'ord' row keeps its stored value.
            dbPosItem.ExecuteSql("DELETE FROM t_rm_function where func_id = 'cek' ");
            dbPosItem.ExecuteSql("UPDATE t_rm_function SET func_name = '蛋糕订货' WHERE func_id = 'ord' ");
            // A plain insert with no check for an existing func_id, so a caller must test for the
            // id first, as AddMostPosFuncKey does with isExistPosFuncKey. Only the four listed
            // columns are written by this statement.
            string sql = @" insert into t_rm_function(func_id,func_name,func_udname,pos_key )
                               values (@func_id,@func_name,@func_udname,@pos_key) ";
            // Values are bound as named parameters, so names containing quotes or other SQL
            // characters are stored as plain text.
            int num = dbPosItem.ExecuteSql(sql, new SQLiteParameter[]{
                new SQLiteParameter("@func_id", funckey.func_id),
                new SQLiteParameter("@func_name", funckey.func_name),
                new SQLiteParameter("@func_udname", funckey.func_udname),
                new SQLiteParameter("@pos_key", funckey.pos_key)
            });
            // True when ExecuteSql reports one or more affected rows for the insert. The delete
            // and update above do not count toward this result.
            return num > 0;
        }

        /// <summary>
        /// 一次性 //功能配置
        /// </summary>
        /// <returns></returns>
        public bool AddMostPosFuncKey()
        {
            // Called before the try block, so anything it throws reaches the caller directly,
            // without the message-only wrapping below, and nothing is inserted.
            DeleteCustPayfuncKey(); //清空小键盘自定义付款方式

            try
            {
                // Every record is collected here first and inserted only in the loop at the end,
                // in the order of the list.Add calls. No row is written while the list is being
                // built.
                List<t_rm_function> list = new List<t_rm_function>();

                // Each record sets func_name and func_udname to the same text and gives pos_key
                // one key. Among the non-empty pos_key values in this list none repeats: each of
                // the 26 letters a to z appears once, together with "enter" and the keys * ; + , -
                // \ = ` / ] [.
                t_rm_function rcant = new t_rm_function();
                rcant.func_id = "plu";
                rcant.func_name = "PLU";
                rcant.func_udname = "PLU";
                // "enter" is the only pos_key in this list longer than one character.
                rcant.pos_key = "enter";
                list.Add(rcant);

                t_rm_function refc = new t_rm_function();
                refc.func_id = "can";
                refc.func_name = "删除";
                refc.func_udname = "删除";
                refc.pos_key = "u";
                list.Add(refc);

                t_rm_function reft = new t_rm_function();
                reft.func_id = "num";
                reft.func_name = "数量";
                reft.func_udname = "数量";
                reft.pos_key = "*";
                list.Add(reft);

                t_rm_function refb = new t_rm_function();
                refb.func_id = "prc";
                refb.func_name = "单价";
                refb.func_udname = "单价";
                refb.pos_key = "w";
                list.Add(refb);

                t_rm_function refa = new t_rm_function();
                refa.func_id = "dct";
                refa.func_name = "折扣";
                refa.func_udname = "折扣";
                refa.pos_key = "o";
                list.Add(refa);

                t_rm_function refe = new t_rm_function();
                refe.func_id = "zbm";//自编码
                refe.func_name = "自编码";
                refe.func_udname = "自编码";
                refe.pos_key = "r";
                list.Add(refe);

                t_rm_function refd = new t_rm_function();
                refd.func_id = "dou";//营业员
                refd.func_name = "营业员";
                refd.func_udname = "营业员";
                refd.pos_key = "l";
                list.Add(refd);

                t_rm_function refpro = new t_rm_function();
                refpro.func_id = "vip"; //会员
                refpro.func_name = "会员";
                refpro.func_udname = "会员";
                refpro.pos_key = "m";
                list.Add(refpro);                

                t_rm_function refrep = new t_rm_function();
                refrep.func_id = "gdj"; //挂单
                refrep.func_name = "挂单";
                refrep.func_udname = "挂单";
                refrep.pos_key = "p";
                list.Add(refrep);

                t_rm_function refevt = new t_rm_function();
                refevt.func_id = "ret";
                refevt.func_name = "退货";
                refevt.func_udname = "退货";
                refevt.pos_key = "a";
                list.Add(refevt);

                t_rm_function refcp = new t_rm_function();
                // AddPosfuncKey also writes this func_name onto an existing 'ord' row, so the
                // stored name matches this one whether or not the row is new.
                refcp.func_id = "ord";
                refcp.func_name = "蛋糕订货"; //2016/6/27预订变蛋糕订货
                refcp.func_udname = "蛋糕订货";
                refcp.pos_key = "k";
                list.Add(refcp);

                t_rm_function refass = new t_rm_function();
                refass.func_id = "cha";  //换货
                refass.func_name = "换货";
                refass.func_udname = "换货";
                refass.pos_key = "c";
                list.Add(refass);

                t_rm_function refrtemp = new t_rm_function();
                refrtemp.func_id = "giv";//赠送
                refrtemp.func_name = "赠送";
                refrtemp.func_udname = "赠送";
                refrtemp.pos_key = "s";
                list.Add(refrtemp);

                t_rm_function refltemp = new t_rm_function();
                refltemp.func_id = "lok";//交易查询
                refltemp.func_name = "交易查询";
                refltemp.func_udname = "交易查询";
                refltemp.pos_key = "v";
                list.Add(refltemp);

                t_rm_function refetemp = new t_rm_function();
                refetemp.func_id = "fjy"; //非交易
                refetemp.func_name = "非交易";
                refetemp.func_udname = "非交易";
                // Punctuation keys are stored as the raw character, the same way as the letters.
                refetemp.pos_key = ";";
                list.Add(refetemp);

                t_rm_function reftep = new t_rm_function();
                reftep.func_id = "dwn"; //数据下载
                reftep.func_name = "数据下载";
                reftep.func_udname = "数据下载";
                reftep.pos_key = "d";
                list.Add(reftep);

                t_rm_function refmp = new t_rm_function();
                refmp.func_id = "opd"; // 开钱箱
                refmp.func_name = "开钱箱";
                refmp.func_udname = "开钱箱";
                refmp.pos_key = "x";
                list.Add(refmp);

                t_rm_function refmtemp = new t_rm_function();
                refmtemp.func_id = "tot"; //结算
                refmtemp.func_name = "结算";
                refmtemp.func_udname = "结算";
                refmtemp.pos_key = "+";
                list.Add(refmtemp);

                t_rm_function refmm = new t_rm_function();
                refmm.func_id = "qt"; //其他
                refmm.func_name = "其他";
                refmm.func_udname = "其他";
                refmm.pos_key = "j";
                list.Add(refmm);

                t_rm_function refmemt = new t_rm_function();
                refmemt.func_id = "cfp";  
                refmemt.func_name = "项目储值";
                refmemt.func_udname = "项目储值";
                refmemt.pos_key = "b";
                list.Add(refmemt);

                t_rm_function refgod = new t_rm_function();
                refgod.func_id = "dy"; //要货单
                refgod.func_name = "要货单";
                refgod.func_udname = "要货单";
                refgod.pos_key = "i";
                list.Add(refgod);

                t_rm_function refego = new t_rm_function();
                refego.func_id = "jk";  //缴款
                refego.func_name = "缴款单";
                refego.func_udname = "缴款单";
                // 'jk' gets an empty pos_key even though the records around it all have key
                // characters.
                refego.pos_key = "";
                list.Add(refego);

                t_rm_function refetm = new t_rm_function();
                refetm.func_id = "jc";  //寄存 （库房寄存，库房取货）
                refetm.func_name = "寄存";
                refetm.func_udname = "寄存";
                refetm.pos_key = "t";
                list.Add(refetm);

                t_rm_function refrem = new t_rm_function();
                refrem.func_id = "qh"; //取货
                refrem.func_name = "取货";
                refrem.func_udname = "取货";
                refrem.pos_key = "h";
                list.Add(refrem);

                t_rm_function refmt = new t_rm_function();
                refmt.func_id = "fkf"; //付款方式
                refmt.func_name = "付款方式";
                refmt.func_udname = "付款方式";
                refmt.pos_key = ",";
                list.Add(refmt);

                t_rm_function refbl = new t_rm_function();
                refbl.func_id = "rmb"; //现金
                refbl.func_name = "人民币";
                refbl.func_udname = "人民币";
                refbl.pos_key = "-";
                list.Add(refbl);

                t_rm_function refbt = new t_rm_function();
                refbt.func_id = "csc"; //储值卡
                refbt.func_name = "储值卡";
                refbt.func_udname = "储值卡";
                // The C# escape "\\" stores a single backslash character.
                refbt.pos_key = "\\";
                list.Add(refbt);

                t_rm_function refbp = new t_rm_function();
                refbp.func_id = "sco"; //积分
                refbp.func_name = "积分付款";
                refbp.func_udname = "积分付款";
                refbp.pos_key = "f";
                list.Add(refbp);

                t_rm_function refbd = new t_rm_function();
                refbd.func_id = "cdt"; //银行卡
                refbd.func_name = "银行卡";
                refbd.func_udname = "银行卡";
                refbd.pos_key = "e";
                list.Add(refbd);

                t_rm_function refgwq = new t_rm_function();
                refgwq.func_id = "gwq"; //购物券
                refgwq.func_name = "购物券";
                refgwq.func_udname = "购物券";
                refgwq.pos_key = "=";
                list.Add(refgwq);

                t_rm_function reff = new t_rm_function();
                reff.func_id = "wgt";
                reff.func_name = "取重";
                reff.func_udname = "取重";
                reff.pos_key = "q";
                list.Add(reff);

                t_rm_function refg = new t_rm_function();
                refg.func_id = "vel";
                refg.func_name = "屏蔽打印";
                refg.func_udname = "屏蔽打印";
                // Its own key: p is 挂单's.
                refg.pos_key = "`";
                list.Add(refg);

                t_rm_function refh = new t_rm_function();
                refh.func_id = "wrd"; 
                refh.func_name = "微订单";
                refh.func_udname = "微订单";
                refh.pos_key = "y";
                list.Add(refh);

                t_rm_function refi = new t_rm_function();
                refi.func_id = "gua"; 
                refi.func_name = "挂账";
                refi.func_udname = "挂账";
                refi.pos_key = "z";
                list.Add(refi);

                t_rm_function refj = new t_rm_function();
                refj.func_id = "mem";
                refj.func_name = "商品备注";
                refj.func_udname = "商品备注";
                refj.pos_key = "g";
                list.Add(refj);

                t_rm_function refk = new t_rm_function();
                refk.func_id = "zfb"; //支付宝
                refk.func_name = "支付宝";
                refk.func_udname = "支付宝";
                refk.pos_key = "/";
                list.Add(refk);

                t_rm_function refl = new t_rm_function();
                refl.func_id = "wxf"; 
                refl.func_name = "微支付";
                refl.func_udname = "微支付";
                refl.pos_key = "n";
                list.Add(refl);

                t_rm_function refm = new t_rm_function();
                // From here on most records have an empty pos_key, apart from ']' here and '['
                // below.
                refm.func_id = "splq"; 
                refm.func_name = "商品领取";
                refm.func_udname = "商品领取";
                refm.pos_key = "]";
                list.Add(refm);

                t_rm_function refmss = new t_rm_function();
                refmss.func_id = "pcxg";
                refmss.func_name = "批次修改";
                refmss.func_udname = "批次修改";
                // 'pcxg' sits between two keyed records but is stored with no key.
                refmss.pos_key = "";
                list.Add(refmss);

                t_rm_function refmnn = new t_rm_function();
                refmnn.func_id = "zplq";
                refmnn.func_name = "赠品领取";
                refmnn.func_udname = "赠品领取";
                refmnn.pos_key = "[";
                list.Add(refmnn);

                t_rm_function refvip = new t_rm_function();
                refvip.func_id = "vipq";
                refvip.func_name = "会员查询";
                refvip.func_udname = "会员查询";
                refvip.pos_key = "";
                list.Add(refvip);

                t_rm_function refitq = new t_rm_function();
                refitq.func_id = "itq";
                refitq.func_name = "商品查询";
                refitq.func_udname = "商品查询";
                refitq.pos_key = "";
                list.Add(refitq);

                t_rm_function refkc = new t_rm_function();
                refkc.func_id = "caa";
                refkc.func_name = "收银对账";
                refkc.func_udname = "收银对账";
                refkc.pos_key = "";
                list.Add(refkc);

                t_rm_function refq = new t_rm_function();
                refq.func_id = "stq";
                refq.func_name = "库存查询";
                refq.func_udname = "库存查询";
                refq.pos_key = "";
                list.Add(refq);

                t_rm_function refw = new t_rm_function();
                refw.func_id = "chs";
                refw.func_name = "更改仓库";
                refw.func_udname = "更改仓库";
                refw.pos_key = "";
                list.Add(refw);

                t_rm_function refchp = new t_rm_function();
                refchp.func_id = "chp";
                refchp.func_name = "更改密码";
                refchp.func_udname = "更改密码";
                refchp.pos_key = "";
                list.Add(refchp);

                t_rm_function refr = new t_rm_function();
                refr.func_id = "gsh";
                refr.func_name = "挂账回款";
                refr.func_udname = "挂账回款";
                refr.pos_key = "";
                list.Add(refr);

                t_rm_function refslq = new t_rm_function();
                refslq.func_id = "slq";
                // The two spaces inside this name are stored exactly as written, so any code
                // comparing against the name must include them.
                refslq.func_name = "连  称";
                refslq.func_udname = "连  称";
                refslq.pos_key = "";
                list.Add(refslq);

                t_rm_function refy = new t_rm_function();
                refy.func_id = "chk";
                refy.func_name = "切换键盘";
                refy.func_udname = "切换键盘";
                refy.pos_key = "";
                list.Add(refy);

                t_rm_function refu = new t_rm_function();
                refu.func_id = "vsq";
                refu.func_name = "会员交易";
                refu.func_udname = "会员交易";
                refu.pos_key = "";
                list.Add(refu);

                t_rm_function refzkq = new t_rm_function();
                refzkq.func_id = "zkq";
                refzkq.func_name = "折扣券";
                refzkq.func_udname = "折扣券";
                refzkq.pos_key = "";
                list.Add(refzkq);

                t_rm_function refo = new t_rm_function();
                refo.func_id = "hfspsj";
                refo.func_name = "恢复商品售价";
                refo.func_udname = "恢复商品售价";
                refo.pos_key = "";
                list.Add(refo);

                t_rm_function refp = new t_rm_function();
                refp.func_id = "lyq";
                refp.func_name = "领用券";
                refp.func_udname = "领用券";
                refp.pos_key = "";
                list.Add(refp);

                t_rm_function refdzc = new t_rm_function();
                refdzc.func_id = "dzc";
                refdzc.func_name = "电子秤";
                refdzc.func_udname = "电子秤";
                refdzc.pos_key = "";
                list.Add(refdzc);

                t_rm_function refs = new t_rm_function();
                refs.func_id = "kzv";
                refs.func_name = "客至会员";
                refs.func_udname = "客至会员";
                refs.pos_key = "";
                list.Add(refs);

                t_rm_function refkzs = new t_rm_function();
                refkzs.func_id = "kzs";
                refkzs.func_name = "客至功能";
                refkzs.func_udname = "客至功能";
                refkzs.pos_key = "";
                list.Add(refkzs);

                t_rm_function refff = new t_rm_function();
                refff.func_id = "kzjc";
                refff.func_name = "客至寄存";
                refff.func_udname = "客至寄存";
                refff.pos_key = "";
                list.Add(refff);

                t_rm_function refkzqh = new t_rm_function();
                refkzqh.func_id = "kzqh";
                refkzqh.func_name = "客至取货";
                refkzqh.func_udname = "客至取货";
                refkzqh.pos_key = "";
                list.Add(refkzqh);

                t_rm_function refkzzt = new t_rm_function();
                refkzzt.func_id = "kzzt";
                refkzzt.func_name = "客至订单自提";
                refkzzt.func_udname = "客至订单自提";
                refkzzt.pos_key = "";
                list.Add(refkzzt);

                t_rm_function refth = new t_rm_function();
                refth.func_id = "kzth";
                refth.func_name = "客至自提退货";
                refth.func_udname = "客至自提退货";
                refth.pos_key = "";
                list.Add(refth);

                t_rm_function refkzp = new t_rm_function();
                refkzp.func_id = "kzp";
                refkzp.func_name = "客至支付";
                refkzp.func_udname = "客至支付";
                refkzp.pos_key = "";
                list.Add(refkzp);

                t_rm_function refresott = new t_rm_function();
                refresott.func_id = "food";
                refresott.func_name = "餐饮";
                refresott.func_udname = "餐饮";
                refresott.pos_key = "";
                list.Add(refresott);

                t_rm_function refnnin = new t_rm_function();
                refnnin.func_id = "reco";
                refnnin.func_name = "数据恢复";
                refnnin.func_udname = "数据恢复";
                refnnin.pos_key = "";
                list.Add(refnnin);

                t_rm_function refbin = new t_rm_function();
                refbin.func_id = "logq";
                refbin.func_name = "日志查询";
                refbin.func_udname = "日志查询";
                refbin.pos_key = "";
                list.Add(refbin);

                t_rm_function refvin = new t_rm_function();
                refvin.func_id = "faka";
                refvin.func_name = "发卡";
                refvin.func_udname = "发卡";
                // This record, refmin and refpin are built unconditionally but are added to the
                // list only inside the TradeVersions check below.
                refvin.pos_key = "";

                t_rm_function refmin = new t_rm_function();
                refmin.func_id = "bal";
                refmin.func_name = "会员余额";
                refmin.func_udname = "会员余额";
                refmin.pos_key = "";

                t_rm_function refpin = new t_rm_function();
                refpin.func_id = "ccd";
                refpin.func_name = "换卡";
                refpin.func_udname = "换卡";
                refpin.pos_key = "";
                // The parameter is trimmed before it is compared with "M". For any other value,
                // 'faka', 'bal' and 'ccd' are not inserted, and rows already stored for them stay,
                // because nothing in this method deletes them.
                if (RetailGlobal.Bll.GetSysParm("TradeVersions").Trim() == "M")
                {
                    list.Add(refvin); //发卡20200707修改为依赖于TradeVersions参数
                    list.Add(refmin);
                    list.Add(refpin); //换卡
                }
                

                // The records from here on are always added, whatever the TradeVersions value.
                t_rm_function refjin = new t_rm_function();
                refjin.func_id = "yzf";
                refjin.func_name = "翼支付";
                refjin.func_udname = "翼支付";
                refjin.pos_key = "";
                list.Add(refjin);

                t_rm_function refcint = new t_rm_function();
                refcint.func_id = "jccz";
                refcint.func_name = "计次充值";
                refcint.func_udname = "计次充值";
                refcint.pos_key = "";
                list.Add(refcint);

                t_rm_function refrint = new t_rm_function();
                refrint.func_id = "jcxf";
                refrint.func_name = "计次消费";
                refrint.func_udname = "计次消费";
                refrint.pos_key = "";
                list.Add(refrint);

                t_rm_function refmint = new t_rm_function();
                refmint.func_id = "certbs";
                refmint.func_name = "券包销售";
                refmint.func_udname = "券包销售";
                refmint.pos_key = "";
                list.Add(refmint);

                t_rm_function reftint = new t_rm_function();
                reftint.func_id = "zjm";
                reftint.func_name = "助记码";
                reftint.func_udname = "助记码";
                reftint.pos_key = "";
                list.Add(reftint);


                t_rm_function rexint = new t_rm_function();
                rexint.func_id = "chz";
                rexint.func_name = "充值";
                rexint.func_udname = "充值";
                rexint.pos_key = "";
                list.Add(rexint);


                t_rm_function refcdt = new t_rm_function();
                refcdt.func_id = "opu";
                refcdt.func_name = "蛋糕取货";
                refcdt.func_udname = "蛋糕取货";
                refcdt.pos_key = "";
                list.Add(refcdt);

                t_rm_function refudt = new t_rm_function();
                refudt.func_id = "chd";
                refudt.func_name = "外卖单";
                refudt.func_udname = "外卖单";
                refudt.pos_key = "";
                list.Add(refudt);

                t_rm_function refydt = new t_rm_function();
                refydt.func_id = "ysd";
                refydt.func_name = "预售单";
                refydt.func_udname = "预售单";
                refydt.pos_key = "";
                list.Add(refydt);

                t_rm_function refcav = new t_rm_function();
                refcav.func_id = "cav";
                refcav.func_name = "核销";
                refcav.func_udname = "核销";
                refcav.pos_key = "";
                list.Add(refcav);

                //增加领购券功能
                t_rm_function lgq = new t_rm_function();
                // Seeded with no key, like the other records in this part of the list.
                lgq.func_id = "lgq";
                lgq.func_name = "领购券";
                lgq.func_udname = "领购券";
                lgq.pos_key = "";
                list.Add(lgq);

                t_rm_function velrevia = new t_rm_function();
                velrevia.func_id = "velrevia";
                velrevia.func_name = "好友邦支付";
                velrevia.func_udname = "好友邦支付";
                velrevia.pos_key = "";
                list.Add(velrevia);

                t_rm_function spay = new t_rm_function();
                spay.func_id = "spay";
                spay.func_name = "扫码付";
                spay.func_udname = "扫码付";
                spay.pos_key = "";
                list.Add(spay);

                /*增加做法功能和自助收银功能*/
                t_rm_function zzsy = new t_rm_function();
                zzsy.func_id = "zzsy";
                zzsy.func_name = "自助收银";
                zzsy.func_udname = "自助收银";
                zzsy.pos_key = "";
                list.Add(zzsy);

                t_rm_function mmo = new t_rm_function();
                mmo.func_id = "mmo";
                mmo.func_name = "做法";
                mmo.func_udname = "做法";
                mmo.pos_key = "";
                list.Add(mmo);

                t_rm_function tchc = new t_rm_function();
                tchc.func_id = "tchc";
                tchc.func_name = "套餐换项";
                tchc.func_udname = "套餐换项";
                tchc.pos_key = "";
                list.Add(tchc);

                t_rm_function zzst = new t_rm_function();
                zzst.func_id = "zzst";
                zzst.func_name = "自助收银设置";
                zzst.func_udname = "自助收银设置";
                zzst.pos_key = "";
                list.Add(zzst);


                /*退出盘点功能权限必须添加否则不能退出盘点*/
                t_rm_function treft = new t_rm_function();
                // Keeps its place near the end of the fixed list; the payment-based records that
                // follow depend on table contents.
                treft.func_id = "qpd"; //退出盘点
                treft.func_name = "退出盘点";
                treft.func_udname = "退出盘点";
                treft.pos_key = "";
                list.Add(treft);


                //新增读取 配置中的付款方式 后续(扫码付款方式 命名规则为: 前缀 数字类型的 RX-101 )    
                string strWhere = " pay_flag = '0' and pay_way not in ('CFP','CHG','CHQ','CRD','DJF','DZ','GZH','HKD','JD','MT','RMB','SAV','SHC','SHP','USD','VIP','WXF','WZF','ZFB','VELREVIA') ";
                // GetPaymentInfo receives the text as a WHERE condition. The text here is a
                // constant and includes no caller input.
                List<t_bd_payment_info> listpay = RetailGlobal.Bll.GetPaymentInfo(strWhere);
                // An empty result adds nothing, so no '#' record is created.
                foreach (t_bd_payment_info pay_info in listpay)
                {
                    t_rm_function tt = new t_rm_function();
                    // Example: a payment whose pay_way is "RX-101" becomes func_id "#RX-101",
                    // named after its pay_name. The prefix keeps these ids apart from the
                    // lower-case ids of the fixed records.
                    tt.func_id = "#" + pay_info.pay_way;  // #代表小键盘
                    tt.func_name = pay_info.pay_name;
                    tt.func_udname = pay_info.pay_name;
                    tt.pos_key = "";
                    list.Add(tt);
                }

                //自定义的 付款方式的 功能#
                string custom = " pay_flag = '0' and pay_memo like '系统默认' ";
                // A payment that meets both conditions gets two records, one '#' id and one '!'
                // id, because the ids differ by prefix.
                List<t_bd_payment_info> listpayCustom = RetailGlobal.Bll.GetPaymentInfo(custom);
                foreach (t_bd_payment_info pay_info in listpayCustom)
                {
                    t_rm_function tt = new t_rm_function();
                    tt.func_id = "!" + pay_info.pay_way;  //!代表自定义
                    tt.func_name = pay_info.pay_name;
                    tt.func_udname = pay_info.pay_name;
                    tt.pos_key = "";
                    tt.type = '0';  //小键盘付款方式自定义添加键值 0：自定义；1：积分；2：沽清
                    list.Add(tt);
                }


                //批量导入功能
                foreach (t_rm_function funk in list)
                {
                    // The check runs once per id. Running this method again therefore inserts only
                    // new ids and leaves stored rows, including any changed pos_key, as they are.
                    // Each insert also repeats the 'cek' delete and 'ord' rename in AddPosfuncKey;
                    // when every id already exists, neither runs.
                    if (!isExistPosFuncKey(funk.func_id))
                    {
                        // The return value is not checked, so a failed insert does not change the
                        // true returned below.
                        AddPosfuncKey(funk);
                    }
                }
                // Reached once the loop has run through the whole list, even if no record was new.
                return true;
            }
            catch (Exception ex)
            {
                // Only the message is kept. The new Exception has no inner exception and not the
                // original type, so callers cannot tell a database error from a lookup error by
                // type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 设置读卡器在本地的参数
        /// </summary>
        /// <param name="rwPort">端口标识</param>
        /// <param name="rwBaudRate">波特率</param>
        public void SetLocalReadCard(string rwPort, string rwBaudRate)
        {
            try
            {
                // Two UPDATE statements in one command text, separated by a semicolon and sent in
                // one ExecuteSql call. If a sys_var_id row does not exist, its update changes
                // nothing and no row is created.
                string strSql = @"update t_sys_system set sys_var_value = @rwPort where sys_var_id = 'pos_save_Read_Coe';update t_sys_system set sys_var_value = @rwBaudRate where sys_var_id = 'pos_save_Read_s'";
                SQLiteParameter[] prames = new SQLiteParameter[]{
                    new SQLiteParameter("@rwPort",rwPort),
                    new SQLiteParameter("@rwBaudRate",rwBaudRate)};
                // The affected-row count is ignored, so the method gives no sign of whether either
                // setting was found.
                dbPosItem.ExecuteSql(strSql, prames);
                prames = null;
            }
            catch(Exception ex)
            {
                // The same message-only rethrow as in AddMostPosFuncKey.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 获取单据流水
        /// </summary>
        /// <param name="rdm_no">模糊单号</param>
        /// <param name="bf">是否模糊查询单号</param>
        /// <returns></returns>
        public string GetFlowNo(string rdm_no, bool bf)
        {
            // Resolves a number in one of two ways. With bf true, rdm_no is matched against the
            // rdm_no column and the row's flow_no is returned. With bf false, it is matched
            // against flow_no and the row's rdm_no is returned if set, else the flow_no.
            string flowNo = string.Empty;
            string sql = string.Empty;
            if (bf)
            {
                sql = @"select flow_no from t_rm_payflow a where rdm_no = @no limit 1";
            }
            else
            {
                // Example: for a row with flow_no 'A1' and rdm_no 'R9', input 'A1' gives 'R9'. If
                // that row's rdm_no is NULL or '', ifnull turns it into '' and 'A1' comes back.
                sql = @"select (case ifnull(rdm_no,'') when '' then flow_no else rdm_no end) as flow_no from t_rm_payflow a where flow_no = @no limit 1";
            }
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);
            // A null input is bound as '', so the query still runs and finds no row unless a
            // stored value is empty.
            command.Parameters.Add(new SQLiteParameter("@no", rdm_no ?? string.Empty));
            SQLiteDataReader dr = command.ExecuteReader();
            // Only a local miss reaches the server, and only after TestConnection succeeds;
            // otherwise flowNo stays empty.
            if (dr.HasRows)
            {
                // limit 1 means this loop reads at most one row.
                while (dr.Read())
                {
                    flowNo = dr["flow_no"].ToString();
                }
                dr.Close();
            }
            else if (RetailGlobal.ServerBll.TestConnection())
            {
                flowNo = RetailGlobal.ServerBll.GetFlowNo(rdm_no, bf);
            }     
            // Reached on every path, so the reader is closed whether or not rows were found. A
            // Close after the earlier one has no further effect.
            dr.Close();
            command.Dispose();
            // When neither source gives a value, the input itself is returned, so a null input
            // comes back as null.
            if(string.IsNullOrEmpty(flowNo))
            {
                flowNo = rdm_no;
            }
            return flowNo;
        }

        /// <summary>
        /// 获取单据机构
        /// </summary>
        /// <param name="voucher_no"></param>
        /// <returns></returns>
        public string GetFlowBranchNo(string voucher_no)
        {
            // Looks up the branch of a flow number, first locally and then on the server when
            // nothing is found locally and the connection test passes.
            string branchNo = string.Empty;
            string sql = @"select branch_no from t_rm_payflow a where flow_no = @no limit 1";
            SQLiteCommand command = new SQLiteCommand(sql, dbPosSale);
            command.Parameters.Add(new SQLiteParameter("@no", voucher_no ?? string.Empty));
            SQLiteDataReader dr = command.ExecuteReader();
            if (dr.HasRows)
            {
                while (dr.Read())
                {
                    branchNo = dr["branch_no"].ToString();
                }
                dr.Close();
            }
            else if(RetailGlobal.ServerBll.TestConnection())
            {
                branchNo = RetailGlobal.ServerBll.GetFlowBranchNo(voucher_no);
            }
            dr.Close();
            command.Dispose();
            // Returns "" when there is no local row and the server is unreachable, unlike
            // GetFlowNo, which falls back to its input.
            return branchNo;
        }

        /// <summary>
        /// 已退数量
        /// </summary>
        /// <param name="storeNO">门店</param>
        /// <param name="saleFlowNo">单号</param>
        /// <param name="itemNo">商品</param>
        /// <returns></returns>
        public decimal GetSaleQty(string storeNO, string saleFlowNo, string itemNo)
        {
            // Adds up sale_qnty over every local saleflow row with this flow number and item, so
            // several lines of the same item in one sale are summed. This method never asks the
            // server.
            StringBuilder sql = new StringBuilder();
            sql.Append("select SUM(sale_qnty) from t_rm_saleflow where flow_no=@flow_no and item_no=@item_no");
            // With cross-branch returns off, branch_no must start with storeNO: like @branch_no ||
            // '%' is a prefix match, so '01' matches '01' and '0102'. A % or _ inside storeNO also
            // acts as a wildcard.
            if(!RetailGlobal.PosBackitemCrossBranch)
                sql.Append(" and branch_no like @branch_no || '%' ");
            decimal qty = new decimal(0);
            SQLiteCommand command = new SQLiteCommand(sql.ToString(), dbPosSale);
            command.Parameters.Add(new SQLiteParameter("@flow_no", saleFlowNo ?? string.Empty));
            command.Parameters.Add(new SQLiteParameter("@item_no", itemNo ?? string.Empty));
            // Added under the same condition as the SQL text, so the parameters always match the
            // placeholders.
            if (!RetailGlobal.PosBackitemCrossBranch)
                command.Parameters.Add(new SQLiteParameter("@branch_no", storeNO ?? string.Empty));
            // SUM over no rows yields SQL NULL, which ExecuteScalar returns as DBNull rather than
            // null. It passes this check and is handed to SIString.TryDec.
            object obj = command.ExecuteScalar();
            if (obj != null)
            {
                qty = SIString.TryDec(obj);
            }
            command.Dispose();

            return qty;
        }

        /// <summary>
        /// 原交易售价
        /// </summary>
        /// <param name="branchNo">单号机构</param>
        /// <param name="flowNo">单号</param>
        /// <param name="itemNo">商品</param>
        /// <returns></returns>
        public decimal GetSalePrice(string branchNo, string flowNo, string itemNo)
        {
            // Returns the sale_price of the first row for this item in the flow. It reads the
            // local saleflow, or the server's rows for the whole flow when the local query finds
            // nothing. price stays 0 when neither has a match.
            decimal price = new decimal(0);
            try
            {
                StringBuilder sql = new StringBuilder();
                sql.Append("select item_no,sale_price from t_rm_saleflow a where flow_no = @flow_no and item_no=@item_no ");
                if (!RetailGlobal.PosBackitemCrossBranch)
                    sql.Append(" and branch_no like @branch_no || '%' ");
                SQLiteCommand command = new SQLiteCommand(sql.ToString(), dbPosSale);
                command.Parameters.Add(new SQLiteParameter("@flow_no", flowNo ?? string.Empty));
                command.Parameters.Add(new SQLiteParameter("@item_no", itemNo ?? string.Empty));
                if (!RetailGlobal.PosBackitemCrossBranch)
                    command.Parameters.Add(new SQLiteParameter("@branch_no", branchNo ?? string.Empty));
                SQLiteDataReader dr = command.ExecuteReader();
                if (dr.HasRows)
                {
                    while (dr.Read())
                    {
                        // The SQL already filters on item_no, so the first row read supplies the
                        // price and break ends the loop.
                        if (dr["item_no"].ToString() == itemNo)
                        {
                            price = SIString.TryDec(dr["sale_price"]);
                            break;
                        }
                    }
                    dr.Close();
                }
                else
                {
                    // Unlike the other fallbacks here, this one calls the server without
                    // TestConnection first. Any exception from the call or the loop is caught and
                    // ignored, and price stays 0.
                    try
                    {
                        // The server call takes only branch and flow, so the item is matched row
                        // by row below.
                        DataTable tb = RetailGlobal.ServerBll.GetListSaleFlow(branchNo, flowNo);
                        if (tb != null && tb.Rows.Count > 0)
                        {
                            //一单中可能会有多条同样的商品记录，但机构单号行是确定的
                            foreach (DataRow row in tb.Rows)
                            {
                                if (row["item_no"].ToString() == itemNo)
                                {
                                    price = SIString.TryDec(row["sale_price"]);
                                    break;
                                }
                            }
                            // Disposed only when rows came back; an empty or null table is not
                            // disposed.
                            tb.Dispose();
                            tb = null;
                        }
                    }
                    catch { }
                }
                dr.Close();
                command.Dispose();
            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception but resets its stack trace to this line.
                throw ex;
            }
            return price;
        }

        /// <summary>
        /// 退货状态的育流水
        /// </summary>
        /// <param name="branchNo">机构</param>
        /// <param name="flowNo">单号</param>
        /// <param name="itemNo">商品号</param>
        /// <returns></returns>
        public t_rm_saleflow GetReturnSaleFlow(string branchNo, string flowNo, string itemNo)
        {
            try
            {
                // Builds one t_rm_saleflow for the item from local rows, or from the server when
                // there are none locally. Returns null when neither source has a row.
                t_rm_saleflow saleflow = null;
                DataTable tb = new DataTable("t_rm_saleflow");
                StringBuilder sql = new StringBuilder();
                sql.Append("select * from t_rm_saleflow where flow_no = @flow_no and item_no=@item_no ");
                if (!RetailGlobal.PosBackitemCrossBranch)
                    sql.Append(" and branch_no like @branch_no || '%' ");
                SQLiteDataAdapter myCommand = new SQLiteDataAdapter(sql.ToString(), dbPosSale);
                myCommand.SelectCommand.Parameters.Add(new SQLiteParameter("@flow_no", flowNo ?? string.Empty));
                myCommand.SelectCommand.Parameters.Add(new SQLiteParameter("@item_no", itemNo ?? string.Empty));
                if (!RetailGlobal.PosBackitemCrossBranch)
                    myCommand.SelectCommand.Parameters.Add(new SQLiteParameter("@branch_no", branchNo ?? string.Empty));
                // Fill adds every matching row to tb. When the item appears on several lines, only
                // Rows[0] is used below.
                myCommand.Fill(tb);
                if (tb == null || tb.Rows.Count == 0)
                {
                    if (RetailGlobal.ServerBll.TestConnection())
                    {
                        // The server table replaces the empty local one only when TestConnection
                        // succeeds. A null or empty server result leaves saleflow null through the
                        // check below.
                        tb = RetailGlobal.ServerBll.GetReturnSaleFlow(branchNo, flowNo, itemNo);
                    }
                }
                if (tb != null && tb.Rows.Count > 0)
                {
                    saleflow = new t_rm_saleflow();
                    saleflow.flow_no = tb.Rows[0]["flow_no"].ToString();
                    saleflow.card_id = tb.Rows[0]["card_id"].ToString();
                    saleflow.card_no = tb.Rows[0]["card_no"].ToString();
                    saleflow.item_no = tb.Rows[0]["item_no"].ToString();
                    // The column read is item_sn although the property is Item_Sn_No. Both the
                    // local and the server table must have item_sn and the other columns read
                    // here, or the DataRow indexer throws.
                    saleflow.Item_Sn_No = tb.Rows[0]["item_sn"].ToString();
                    saleflow.sale_man = tb.Rows[0]["sale_man"].ToString();
                    // Only these nine fields are set; every other property keeps its default.
                    saleflow.source_price = SIString.TryDec(tb.Rows[0]["source_price"]);
                    saleflow.sale_qnty = SIString.TryDec(tb.Rows[0]["sale_qnty"]);
                    saleflow.sale_price = SIString.TryDec(tb.Rows[0]["sale_price"]);
                }
                return saleflow;
            }
            catch(Exception ex)
            {
                // Same rethrow as in GetSalePrice, with the stack trace reset here.
                throw ex;
            }
        }

        /// <summary>
        /// 读取挂单状态
        /// </summary>
        /// <param name="branchNo"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        public int GetGZHStauts(string branchNo, string billNo)
        {
            // The status comes only from the server. TestConnection decides between the server's
            // answer and -1, so -1 means the server could not be reached, and the initial 0 is
            // always replaced.
            int res = 0;
            if (RetailGlobal.ServerBll.TestConnection())
            {
                res = RetailGlobal.ServerBll.GetGZHStauts(branchNo, billNo);
            }
            else
            {
                res = -1;
            }        
            return res;
        }

        #endregion
    }
}
