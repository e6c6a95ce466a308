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
-- promotions: items 000011..000016 of their own classes 04..06, each with an active plan of one kind:
-- PS special price 7.5 for at most 2 units; PE every second unit at 3; PQ 4 each from 3 units;
-- DQ class 05 at 0.8 from 2 units; MS class 06 three for 20 (priced at the total)
insert into t_bd_item_cls(item_clsno,item_clsname,item_flag,cls_parent,display_flag,item_order) values
 ('04','促销单品','0','','1',4),('05','促销类别','0','','1',5),('06','组合价','0','','1',6);
insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean) values
 ('000011','11','特价吐司','04','01','自制','个','',5,5,10,10,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,10,'0'),
 ('000012','12','蛋挞','04','01','自制','个','',2,2,6,6,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,6,'0'),
 ('000013','13','酸奶','04','01','自制','杯','',2,2,5,5,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,5,'0'),
 ('000014','14','曲奇','05','01','自制','盒','',4,4,10,10,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,10,'0'),
 ('000015','15','果汁','05','01','自制','瓶','',8,8,20,20,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,20,'0'),
 ('000016','16','手撕包','06','01','自制','个','',4,4,10,10,'0','0','1','0','1','0','1','0','2024-01-01 00:00:00','1',1,10,'0');
insert into t_bd_item_barcode(item_no,item_barcode) values
 ('000011','6900000000110'),('000012','6900000000127'),('000013','6900000000134'),('000014','6900000000141'),('000015','6900000000158'),('000016','6900000000165');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values
 ('0001','000011',5,5,10,10,10,0,0,0,0,'','0'),('0001','000012',2,2,6,6,6,0,0,0,0,'','0'),('0001','000013',2,2,5,5,5,0,0,0,0,'','0'),
 ('0001','000014',4,4,10,10,10,0,0,0,0,'','0'),('0001','000015',8,8,20,20,20,0,0,0,0,'','0'),('0001','000016',4,4,10,10,10,0,0,0,0,'','0');
insert into t_im_branch_stock(branch_no,item_no,stock_qty,oper_date) values
 ('0001','000011',100,'2024-01-01 00:00:00'),('0001','000012',100,'2024-01-01 00:00:00'),('0001','000013',100,'2024-01-01 00:00:00'),
 ('0001','000014',100,'2024-01-01 00:00:00'),('0001','000015',100,'2024-01-01 00:00:00'),('0001','000016',100,'2024-01-01 00:00:00');
insert into t_rm_plan_rule(rule_no,range_flag,rule_describe,rule_condition,rule_result,plu_flag) values
 ('PS','I','单品特价','','ITEM1[AMT]=R1','0'),('PE','I','第二件特价','[QTY]ITEM1>=2','ITEM1[AMT]=R1','0'),
 ('PQ','I','满数量特价','[QTY]ITEM1>=T1','ITEM1[AMT]=R1','0'),('DQ','C','类别满数量折扣','[QTY]CLS1>=T1','CLS1[AMT]=CLS1[AMT]*R1','0'),
 ('MS','C','类别组合价','','CLS1[AMT]=R1','0');
insert into t_rm_plan_master(plan_no,plan_name,plan_memo,begin_date,end_date,week,vip_type,oper_date,oper_man,confirm_date,confirm_man,approve_flag,rule_no,range_flag,other_para) values
 ('PS00012401010001','吐司特价','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','PS','I','0'),
 ('PE00012401010001','蛋挞第二件3元','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','PE','I','0'),
 ('PQ00012401010001','酸奶三杯起4元','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','PQ','I','0'),
 ('DQ00012401010001','促销类别两件八折','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','DQ','C','0'),
 ('MS00012401010001','手撕包三个20元','','2024-01-01 00:00:00','2099-12-31 00:00:00','1111111','ALL','2024-01-01 00:00:00','1001','2024-01-01 00:00:00','1001','1','MS','C','0');
insert into t_rm_plan_detail(plan_no,row_id,rule_para,rule_val) values
 ('PS00012401010001',1,'ITEM1','000011'),('PS00012401010001',1,'R1','7.5'),('PS00012401010001',1,'T2','2'),
 ('PE00012401010001',1,'ITEM1','000012'),('PE00012401010001',1,'R1','3'),
 ('PQ00012401010001',1,'ITEM1','000013'),('PQ00012401010001',1,'T1','3'),('PQ00012401010001',1,'R1','4'),
 ('DQ00012401010001',1,'CLS1','05'),('DQ00012401010001',1,'T1','2'),('DQ00012401010001',1,'R1','0.8'),
 ('MS00012401010001',1,'CLS1','06'),('MS00012401010001',1,'T1','3'),('MS00012401010001',1,'R1','20');
-- the till's registration date (the POS keeps its t_sys_pos_status only with oper_date, and takes its store number from there)
update t_sys_pos_status set oper_date='2024-01-01 00:00:00' where oper_date is null;
-- item entry: a bread sold by own code 2101 or mnemonic SNMB that may be discounted, repriced and given away;
-- a loose biscuit weighed at 30.00 a kg whose five-digit number 21001 the scale prints into its barcodes
insert into t_bd_item_info(item_no,item_subno,item_name,item_clsno,item_brand,item_brandname,unit_no,item_size,price,base_price,sale_price,vip_price,combine_sta,measure_flag,status,sale_flag,display_flag,change_price,en_dis,en_gift,item_rem,main_supcust,build_date,vip_acc_flag,vip_acc_num,scheme_price,day_clean) values
 ('000021','2101','酸奶面包','01','01','自制','个','',4,4,9,9,'0','0','1','0','1','1','1','1','SNMB','0','2024-01-01 00:00:00','1',1,9,'0'),
 ('21001','2102','散称饼干','01','01','自制','kg','',12,12,30,30,'0','1','1','0','1','1','1','1','SCBG','0','2024-01-01 00:00:00','1',1,30,'0');
insert into t_pc_branch_price(branch_no,item_no,price,base_price,sale_price,vip_price,scheme_price,vip_price2,vip_price3,vip_price4,vip_price5,price_list,sale_flag) values
 ('0001','000021',4,4,9,9,9,0,0,0,0,'','0'),('0001','21001',12,12,30,30,30,0,0,0,0,'','0');
insert into t_im_branch_stock(branch_no,item_no,stock_qty,oper_date) values ('0001','000021',100,'2024-01-01 00:00:00'),('0001','21001',100,'2024-01-01 00:00:00');
-- a shift leader with every grant but narrow limits: prices at least 80%, at most 5.00 off a unit, 10.00 off a bill
insert into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,branch_no,cashier_flag,data_grant,cashier_grant,limit_discount,save_discount,price_grant,cashier_dct_one,cashier_dct_all,discount_rate) values
 ('1004','领班','123','0','1','0001','1','1','1111111111111111111111111111111111111111111111111111111111111111',0.8,0.8,'11111',5,10,0.8);
insert into t_sys_oper_data_grant(oper_id,data_type,data_no,data_grant) values ('1004','1','0001','1');
-- a stopped manager (every grant) for the grant checks
insert into t_sys_operator(oper_id,oper_name,oper_pw,oper_status,oper_type,branch_no,cashier_flag,data_grant,cashier_grant,limit_discount,save_discount,price_grant,cashier_dct_one,cashier_dct_all,discount_rate) values
 ('1003','停用店长','123','1','1','0001','1','1','1111111111111111111111111111111111111111111111111111111111111111',0.5,0.5,'11111',1000,1000,0.5);
-- a second store location (warehouse) of branch 0001, with stock of its own, for changing the store location (F7)
insert into t_bd_branch_info(branch_no,branch_name,branch_man,property,branch_clsno,address,branch_tel,trade_type,branch_header,com_grant) values
 ('000102','测试门店后仓','store','1','01','测试路1号','010-00000001','1','0001','1');
insert into t_im_branch_stock(branch_no,item_no,stock_qty,oper_date) values ('000102','000001',30,'2024-01-01 00:00:00');
-- the deposit tender: a cake order's deposit counts as paid (DJF) when the order is picked up
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values ('DJF','0','订金',1,0,'0','0','','0');
-- tenders: shopping vouchers 礼券 (SHP), charge to account 挂账 (GZH), member points 积分 (VIP); a 10.00 voucher for any store
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values
 ('SHP','0','礼券',1,0,'0','0','','0'),('GZH','0','挂账',1,0,'0','0','','0'),('VIP','0','积分',1,0,'0','0','','0');
insert into t_rm_gift_certificate(giftcert_no,gift_type,gift_money,status,branchlist,datatype,datalist,cert_code,card_id,begin_date,end_date,oper_date) values
 ('GC0000000001','0',10,'0','','','','','','2024-01-01 00:00:00','2099-12-31 00:00:00','2024-01-01 00:00:00');
-- a coupon pack: 50 for three 20-yuan vouchers valid 30 days, at most 2 packs a card
insert into t_vip_certbags(certbags_id,certbags_name,certbags_price,begin_date,end_date,status,limit_num,branch_no) values ('CB001','代金券礼包',50,'2024-01-01 00:00:00','2099-12-31 00:00:00','1',2,'');
insert into t_vip_certbags_detail(certbags_id,gift_type,gift_money,gift_num,valid_days,memo) values ('CB001','1',20,3,30,'满额可用代金券');
-- a PLUS plan any card type may buy (a year for 99, two 10-yuan vouchers with it) and the voucher type it gives
insert into t_rm_vip_plus_plan(plus_no,plus_name,valid_days,sale_price,source_price,limit_consume,card_type,give_amt,give_score,cert_code,cert_num,memo,status) values
 ('P001','PLUS年卡',365,99,199,0,'',0,0,'QT01',2,'购买即享PLUS会员价，赠送10元代金券2张','1');
insert into t_rm_cert_type(cert_code,cert_name,gift_type,gift_money,valid_days,week,gen_type,memo) values ('QT01','10元代金券','0',10,30,'1111111','0','全场通用');
-- Galtevo: the data-hub app the POS is built with, member 李四 (mobile 13800138000) and coupons for stores 0001/0002: unused, used, expired
insert into galtevo_app values ('YOUR_APP_ID','YOUR_APP_SECRET','YOUR_SIGN_KEY');
insert into galtevo_member values ('GV00000001','01','金卡','Y','李四','M','2024-01-01','2099-12-31','1','310101199001011234','1990-01-01','13800138000',
  'lisi@example.com','上海市徐汇区','1200');
insert into galtevo_coupon values ('LD0000000001','50元代金券',10,'50','0','',0,'2024-01-01 00:00:00','2099-12-31 23:59:59','0001,0002','全场通用','13800138000','2024-01-01 10:00:00'),
 ('LD0000000002','9折券',12,'0','100','0.9',1,'2024-01-01 00:00:00','2099-12-31 23:59:59','0001','满100可用','13800138000','2024-01-01 10:00:00'),
 ('LD0000000003','满100减20',11,'20','100','',0,'2024-01-01 00:00:00','2024-06-30 23:59:59','0001','满100减20','13800138000','2024-01-01 10:00:00');
-- Haipay: the store's merchant account (system values syz_appid / syz_appsecret)
insert into haipay_merchant values ('HP0001','hpsecret0001','测试门店');
-- the WeChat micro-store: shop WX0001 (version 3), an online voucher of member 88000001 (5.00 off a bill of 10.00 or more,
-- QR code 8800000000000001), the home-delivery order above, two express companies and a delivery man
insert into wx_shop(shopid,version) values ('WX0001','V3.0');
insert into wx_voucher(id,shopid,code,card_id,voucherid,vouchername,fullmoney,discountmoney,starttime,endtime,type) values
 ('V0001','WX0001','8800000000000001','88000001','VT01','满10减5券',10,5,'2024-01-01 00:00:00','2099-12-31 00:00:00','满减券');
insert into wx_order(shopid,orderno,branchno,deal_type) values ('WX0001','W00012401010000000000001','0001','1');
insert into wx_express_company(id,shopid,expressname,expresscode,isshow,adddate) values (11,'WX0001','顺丰速运','SF',1,'2024-01-01 00:00:00'),(12,'WX0001','中通快递','ZTO',1,'2024-01-01 00:00:00');
insert into wx_delivery_staff(id,shopid,staff_name,staff_tel,employ_state,add_date) values (21,'WX0001','王师傅','13900000021',1,'2024-01-01 00:00:00');
-- the partner coupon tenders 绿地券 (LDC) and GARVEDEX; the GARVEDEX API's shop secret, member account WA00000001 (the
-- mobile of member 88000001) and its coupons: 20.00 unused, 10.00 already used
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values
 ('LDC','0','绿地券',1,0,'0','0','','0'),('GARVEDEX','0','WMF券',1,0,'0','0','','0');
insert into garvedex_secret values ('gvsecret0001');
insert into garvedex_account values ('WA00000001','张三','13800000001');
insert into garvedex_coupon(code,account_id,name,money,status,order_name) values ('66000001','WA00000001','20元券',20,0,null),('66000002','WA00000001','10元券',10,1,'000101');
-- 沃银: the store's merchant account (ini [pos] wy_mid / wy_key)
insert into wy_merchant values ('WY0001','wykey0001','测试门店');
-- the partner tenders: 众享积分 (LDF) and 店播券 (DBQ)
insert into t_bd_payment_info(pay_way,pay_flag,pay_name,rate,default_amt,acc_flag,jf_flag,pay_memo,open_drawer_flag) values
 ('LDF','0','众享积分',1,0,'0','0','','0'),('DBQ','0','店播券',1,0,'0','0','','0');
-- 众享: store 0001 with the key the POS signs with, member ZX00000001 with 2000 points at 100 points a yuan and the pay code of its app
insert into zx_store values ('0001','测试门店','YOUR_SIGN_KEY');
insert into zx_member(card_no,card_type,card_name,points,point_rate,pay_token) values ('ZX00000001','01','金卡',2000,100,'660000000000000001');
-- 店播: 张三 (mobile 13800000001) seen by device 7 with face SPF00000001, and his coupons for 全麦面包 (5.00) and 牛角包 (3.00)
insert into dbq_member values ('SPF00000001','13800000001','张三',7);
insert into dbq_coupon_record(id,face_id,coupon_id,product_id,product_name,price,item_no,item_subno,remarks) values
 (101,'SPF00000001',11,1,'全麦面包',5,'1','1','全麦面包5元券'),(102,'SPF00000001',12,2,'牛角包',3,'2','2','牛角包3元券');
