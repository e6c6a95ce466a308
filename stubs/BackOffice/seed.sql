-- The data every run of the back-office stand-in begins from (loaded into a new database only).
-- Branch 0001 with POS 01 (the sample Application.xml), operators 1001 (manager, every grant) and
-- 1002 (cashier), both with password 123; three item classes, five items with barcodes and branch
-- prices; pay ways RMB (cash), CHG (change), CRD, SAV (stored value), ZFB, WXF, GWQ; member card
-- 88000001 (mobile 13800000001) with 500.00 stored value; one plan rule; and below, the count cards,
-- stored value, on-account, tour-group and online-order data the other jobs begin from.
insert into t_sys_system(sys_var_id,sys_var_value) values
 ('DataBase_Version','1.0.0.0'),('sys_company','测试门店'),('BigDataTrans','启用');
insert into t_sys_branch_option(branch_no,var_id,var_value) values
 ('0001','pos_max_qty','9999'),('0001','pos_max_change','100');
insert into t_bd_branch_info(branch_no,branch_name,branch_man,property,branch_clsno,address,branch_tel,trade_type,branch_header,com_grant) values
 ('0000','总部','admin','0','00','','','0','0000','1'),
 ('0001','测试门店','store','1','01','测试路1号','010-00000001','1','0000','1');
insert into t_sys_pos_status(flow_id,branch_no,pos_id,pos_desc,pos_store,status) values (1,'0001','01','收银机01','0001','0');
insert into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,branch_no,cashier_flag,data_grant,cashier_grant,limit_discount,save_discount,price_grant,cashier_dct_one,cashier_dct_all,discount_rate) values
 ('1001','店长','123','0','1','0001','1','1','1111111111111111111111111111111111111111111111111111111111111111',0.5,0.5,'11111',1000,1000,0.5),
 ('1002','收银员','123','0','2','0001','1','0','1100001101000000000000000000000000000000000000000000000010000000',1,1,'00000',0,0,1);
insert into t_rm_saleman(branch_no,sale_id,sale_name,sale_status,return_rate,sale_duty_rate) values ('0001','0001','营业员一','0',0,0);
insert into t_sys_oper_data_grant(oper_id,data_type,data_no,data_grant) values ('1001','1','0001','1'),('1002','1','0001','1');
insert into t_bd_base_code(type_no,code_id,code_name,code_type) values ('01','01','退货原因：质量','RT'),('02','01','赠送原因：促销','GV');
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values
 ('RMB','0','人民币',1,0,'0','1','现金','1'),('CHG','0','找零',1,0,'0','1','找零','1'),
 ('CRD','0','银行卡',1,0,'0','1','','0'),('SAV','0','储值卡',1,0,'0','1','','0'),
 ('ZFB','0','支付宝',1,0,'0','1','','0'),('WXF','0','微信',1,0,'0','1','','0'),('GWQ','0','购物券',1,0,'0','0','','0');
insert into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,item_order) values
 ('01','面包','0','','1',1),('02','蛋糕','0','','1',2),('03','饮料','0','','1',3);
insert into t_bd_item_brand(item_brand,item_brandname,item_flag,display_flag) values ('01','自制','0','1');
insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean) values
 ('000001','1','全麦面包','01','01','自制','个','200g',3.5,3.5,8,7.5,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,8,'0'),
 ('000002','2','牛角包','01','01','自制','个','80g',2,2,6,5.5,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,6,'0'),
 ('000003','3','奶油蛋糕','02','01','自制','个','6寸',40,40,98,88,'0','0','1','0','1','1','1','0','2024-01-01 00:00:00','1',1,98,'0'),
 ('000004','4','矿泉水','03','01','自制','瓶','550ml',1,1,2,2,'0','0','1','0','1','0','0','0','2024-01-01 00:00:00','1',1,2,'0'),
 ('000005','5','称重饼干','01','01','自制','kg','',20,20,48,45,'0','1','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,48,'0');
insert into t_bd_item_barcode(item_no,item_barcode) values
 ('000001','6900000000011'),('000002','6900000000028'),('000003','6900000000035'),('000004','6900000000042'),('000005','6900000000059');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values
 ('0001','000001',3.5,3.5,8,7.5,8,0,0,0,0,'','0'),('0001','000002',2,2,6,5.5,6,0,0,0,0,'','0'),
 ('0001','000003',40,40,98,88,98,0,0,0,0,'','0'),('0001','000004',1,1,2,2,2,0,0,0,0,'','0'),
 ('0001','000005',20,20,48,45,48,0,0,0,0,'','0');
insert into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) values ('01','A','全场折扣','','折扣','0');
insert into t_rm_vip_type(type_id,type_name,sale_way,branch_clsno,discount,oper_id,oper_date,acc_flag,acc_amt,sale_amt,limit_times,card_type,ic_type,saving_flag,memo,price_type,item_flag,update_acc,update_amt) values
 ('01','普通会员','1','ALL',0.95,'1001','2024-01-01 00:00:00','1',1,0,0,'0','0','1','',1,'1',0,0);
insert into t_rm_vip_discount(vip_type,acc_num,acc_disc) values ('01',0,0.95),('01',5000,0.9);
insert into t_rm_vip_info(card_id,card_no,card_type,vip_name,vip_sex,mobile,vip_tel,birthday,bth_flag,vip_start_date,vip_end_date,sav_start_date,sav_end_date,use_num,save_amt,residual_amt,consum_amt,consum_count,card_status,now_acc_num,acc_num,dec_num,branch_no,oper_date,pass,oper_id,isKZ,change_amt,GWQAmt) values
 ('88000001','88000001','01','张三','男','13800000001','','1990-05-01 00:00:00','0','2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00','2099-12-31 00:00:00',9999,500,'500.00',0,0,'0',120,120,0,'0001','2024-01-01 00:00:00','123456','1001','0',0,0);
insert into t_sys_branch_cashierstyle(branch_no,style_no,oper_date,oper_id) values ('0001',1,'2024-01-01 00:00:00','1001');
insert into t_sys_branch_formatsupport(branch_no,format_no,oper_date,oper_id) values ('0001',1,'2024-01-01 00:00:00','1001');
insert into t_im_branch_stock(branch_no,item_no,stock_qty,oper_date) values
 ('0001','000001',100,'2024-01-01 00:00:00'),('0001','000002',100,'2024-01-01 00:00:00'),('0001','000003',10,'2024-01-01 00:00:00'),
 ('0001','000004',200,'2024-01-01 00:00:00'),('0001','000005',50,'2024-01-01 00:00:00');
-- count cards: two types, a ten-use coffee plan and a monthly cake plan; member 88000001 holds an approved ten-use sheet
insert into t_bd_base_code(type_no,code_id,code_name,code_type) values ('JC','01','饮品次卡','JC'),('JC','02','蛋糕月卡','JC');
insert into t_rm_vip_storedinfo(server_no,server_name,server_id,stored_flag,begin_flag,consum_amt,consum_count,valid_days,branch_no,oper_id,oper_date) values
 ('P001','咖啡十次卡','01','0','0',100,10,365,'','1001','2024-01-01 00:00:00'),('P002','蛋糕月卡','02','1','1',300,null,null,'0001','1001','2024-01-01 00:00:00');
insert into t_rm_vip_stored(sheet_no,branch_no,cust_no,card_id,cust_name,tel_no,server_no,server_name,server_type_code,stored_flag,tot_num,tot_money,real_money,fav_money,ret_num,ret_money,send_num,valid_date,pay_way,sale_man,oper_id,oper_date,approve_flag,confirm_man,approve_date) values
 ('JC00012401010001','0001','88000001','88000001','张三','13800000001','P001','咖啡十次卡','01','0',10,100,100,0,10,100,0,'2099-12-31 23:59:59','RMB','0001','1001','2024-01-01 10:00:00','1','1001','2024-01-01 10:00:00');
-- special-purpose value on the card for cakes (class 02), item stored value of 10 bottles of water, the branch's top-up grant
insert into t_rm_vip_specsav(card_id,value_type,check_flag,check_items,add_amt,remain_amt,begin_date,end_date,oper_date) values ('88000001','0','C','02',100,100,'2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00');
insert into t_rm_tend_vip_info(card_id,card_no,item_no,limit_qty,real_qty,sale_price,limit_amt,com_flag,begin_date,end_date) values ('88000001','88000001','000004',10,0,2,20,'0','2024-01-01 00:00:00','2099-12-31 00:00:00');
insert into t_sys_saving_grant(branch_no,Grant_type,grant_amt,begin_date,end_date) values ('0001','y',100000,'2024-01-01 00:00:00','2099-12-31 00:00:00');
-- an on-account customer; tax codes and the invoice settings
insert into t_rm_gzcustomer_temp(branch_no,temp_cust_no,cust_name,cust_man,cust_addr,cust_tel,oper_date) values ('0001','GZ00012401010001','测试公司','王五','测试路2号','010-00000002','2024-01-01 00:00:00');
insert into t_bd_item_tax(item_no,tax_no) values ('000001','1030101'),('000002','1030101'),('000003','1030101'),('000004','1030203'),('000005','1030101');
insert into t_sys_system(sys_var_id,sys_var_value) values ('tax_ticket_tax','0.13'),('tax_ticket_payer','收款人'),('tax_ticket_checker','复核人'),('tax_ticket_saler_addr','测试路1号 010-00000001');
-- tour groups: a province, classes, an agency with a guide, a narrator, a driver and an open reception
insert into t_bd_tour_code(kind,code_no,code_name,parent_no,province_no,phone,branch_no) values ('province','11','北京',null,null,null,null),('agency_cls','01','国内社',null,'11',null,null),
 ('agency','A001','测试旅行社','01','11','010-00000003',null),('guide_cls','01','全陪',null,null,null,null),('guide','DY0001','导游甲','01',null,'13900000003','0001'),
 ('narrator','N001','讲解员甲',null,null,'13900000004','0001'),('driver','D001','司机甲',null,null,'13900000005','0001');
insert into t_bd_guide_agency values ('DY0001','A001','1');
insert into t_rm_reception(reception_no,agency_no,branch_no,person_num,status,oper_date) values ('R00012401010001','A001','0001',20,'0','2024-01-01 09:00:00');
-- orders waiting for the branch: a WeChat-shop order for home delivery and a takeaway-platform order, both new
insert into t_rm_worder(sheet_no,branch_no,orderman,ordertel,send_address,oper_date,card_id,deal_type,pay_type,paystatus,state) values
 ('W00012401010000000000001','0001','李四','13900000002','测试路3号','2024-01-01 09:00:00','88000001','1','WXF','1','0');
insert into t_rm_worder_detail(sheet_no,flow_id,item_no,real_qty,price,amt) values ('W00012401010000000000001',1,'000001',2,8,16),('W00012401010000000000001',2,'000004',1,2,2);
insert into t_rm_worder_pay(sheet_no,paymode,amount,remark) values ('W00012401010000000000001','WXF',18,'微信支付');
insert into t_rm_chorder(orderno,ch_branchno,ch_billno,ch_state,ch_payflag,ch_paymode,contact,mobile,vch_address,dt_operdate,payAmt) values
 ('CH0001240101001','0001','MT100001','0','1','1','赵六','13900000006','测试路4号','2024-01-01 11:00:00',98);
insert into t_rm_chorder_detail(orderno,flow_id,item_no,num_num,num_price) values ('CH0001240101001',1,'000003',1,98);
update t_bd_payment_info set jk_flag='0' where pay_way='CHG';
