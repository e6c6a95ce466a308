create table if not exists t_bd_base_code (
  type_no varchar(2),
  code_id varchar(4),
  code_name varchar(30),
  english_name varchar(30),
  code_type varchar(20),
  memo varchar(255),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_branch_info (
  branch_no varchar(8),
  branch_name varchar(30),
  branch_man varchar(16),
  property varchar(1),
  branch_clsno varchar(6),
  address varchar(40),
  zip varchar(10),
  branch_email varchar(40),
  branch_tel varchar(18),
  branch_fax varchar(18),
  area numeric(10,2),
  display_flag varchar(1) default (1),
  trade_type varchar(1) default (1),
  account varchar(1) default (0),
  indep_bal varchar(1) default (0),
  dc_no varchar(8),
  com_date_up datetime,
  com_date_down datetime,
  com_oper_up varchar(6),
  com_oper_down varchar(6),
  pi_limited numeric(18,2),
  dec_rate numeric(18,4) default (0),
  price_ratio numeric(18,4),
  price_option varchar(1),
  vip_flag varchar(1),
  vip_quota numeric(16,4),
  vip_type varchar(1) default (0),
  acc_flag varchar(1) default (0),
  query_local_flag varchar(1) default (0),
  operator_flag varchar(1) default (0),
  zbtg_flag varchar(1) default (0),
  com_init varchar(1) default (0),
  init_date datetime,
  com_grant varchar(1) default (1),
  sysBranch_no varchar(4),
  branch_up varchar(8),
  branch_header varchar(6) default ('0000'),
  branch_zno varchar(200),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_barcode (
  item_no varchar(40),
  item_barcode varchar(40),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_brand (
  item_brand varchar(20),
  item_brandname varchar(20),
  item_flag varchar(1),
  brand_parent varchar(6),
  display_flag varchar(1),
  return_rate numeric(5,4),
  comp_rate numeric(16,4),
  trans_flag varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_cls (
  item_clsno varchar(20),
  item_clsname varchar(20),
  item_flag varchar(1),
  cls_parent varchar(12),
  display_flag varchar(1),
  return_rate numeric(5,4) default (0),
  comp_rate numeric(16,4) default (1),
  item_order int default (9999),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_combsplit (
  comb_item_no varchar(40),
  item_no varchar(40),
  item_qty numeric(16,4),
  relation_px varchar(1),
  sort_no smallint,
  memo varchar(20),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_combsplit_sup (
  item_no_sub varchar(20),
  comb_item_no char(20),
  item_no char(20),
  item_qty numeric(16,4),
  memo varchar(20),
  relation_px char(1),
  sort_no smallint,
  add_price numeric(16,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_element (
  branch_no varchar(8),
  comb_item_no varchar(40),
  item_no varchar(40),
  item_qty numeric(16,4),
  memo varchar(200),
  relation_px varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_info (
  item_no varchar(40),
  item_subno varchar(30) default (0),
  item_name varchar(60),
  item_subname varchar(60),
  item_clsno varchar(20),
  item_brand varchar(20),
  item_brandname varchar(20),
  unit_no varchar(4),
  item_size varchar(20),
  price numeric(16,4) default (0),
  base_price numeric(16,4) default (0),
  sale_price numeric(16,4) default (0),
  vip_price numeric(16,4) default (0),
  combine_sta varchar(1) default (0),
  measure_flag varchar(1),
  status varchar(1) default (1),
  sale_flag varchar(1) default (0),
  display_flag varchar(1) default (1),
  po_cycle smallint default (0),
  so_cycle smallint default (0),
  automin_flag varchar(1) default (1),
  en_gift varchar(1) default (0),
  change_price varchar(1) default (0),
  en_dis varchar(1) default (0),
  branch_price varchar(1) default (0),
  item_com varchar(1) default (0),
  purchase_tax numeric(4,2) default (0.17),
  sale_tax numeric(4,2) default (0.17),
  purchase_spec numeric(8,2) default (1),
  shipment_spec numeric(8,2) default (1),
  item_supcust varchar(60),
  main_supcust varchar(8) default (0),
  item_sup_flag varchar(1),
  sup_rate numeric(16,4),
  item_stock varchar(1) default (0),
  build_date datetime,
  abc varchar(1),
  item_rem varchar(10),
  sale_min_price numeric(16,4) default (0),
  vip_acc_flag varchar(1),
  vip_acc_num numeric(16,4),
  dpfm_type varchar(1) default (0),
  return_rate numeric(16,4),
  scheme_price numeric(16,4) default (0),
  vip_price2 numeric(16,4),
  vip_price3 numeric(16,4),
  vip_price4 numeric(16,4),
  vip_price5 numeric(16,4),
  valid_days numeric(16,4),
  product_area varchar(18),
  memo varchar(200),
  base_price1 numeric(16,4),
  base_price2 numeric(16,4),
  base_price3 numeric(16,4),
  base_price4 numeric(16,4),
  base_price5 numeric(16,4),
  base_price6 numeric(16,4),
  base_price7 numeric(16,4),
  base_price8 numeric(16,4),
  base_sn_flag varchar(1) default (0),
  stock_type varchar(40),
  day_clean char(1),
  item_englishname varchar(200),
  cm_flag char(1),
  pro_code1 varchar(6) default '',
  pro_code2 varchar(6) default '',
  pro_code3 varchar(6) default '',
  pro_code4 varchar(6) default '',
  pro_code5 varchar(6) default '',
  pro_code6 varchar(6) default '',
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_match (
  item_no varchar(20),
  match_item_no varchar(20),
  memo varchar(50),
  ch_message char(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_item_print_setup (
  item_no char(20),
  Label_print char(1),
  Kitchen_print1 char(1),
  Kitchen_print2 char(1),
  Kitchen_print3 char(1),
  Kitchen_print4 char(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_bd_payment_info (
  pay_way varchar(3),
  pay_flag varchar(1) default (0),
  pay_name varchar(20),
  rate numeric(10,4) default (1),
  default_amt numeric(16,4) default (0),
  acc_flag varchar(1),
  jf_flag varchar(1),
  pay_memo varchar(30),
  open_drawer_flag varchar(1),
  jk_flag varchar(1) default '1',
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_dm_sheet_detail (
  flow_id numeric(14,0),
  row_id numeric(16,4),
  sheet_no varchar(20),
  item_no varchar(40),
  spec_saleprice numeric(16,4),
  limit_qty numeric(16,4),
  rate_flag char(1),
  sup_rate numeric(16,4),
  pre_saleqty numeric(16,4),
  sub_amt numeric(16,4),
  real_qty numeric(16,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_dm_sheet_master (
  sheet_no varchar(20),
  branch_no varchar(8),
  trans_no varchar(2),
  start_date datetime,
  end_date datetime,
  vip_type varchar(3),
  oper_date datetime,
  oper_man varchar(6),
  confirm_date datetime,
  confirm_man varchar(6),
  memo nvarchar(100),
  approve_flag varchar(1),
  audit_status varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_pc_branch_price (
  branch_no varchar(8),
  item_no varchar(40),
  price numeric(16,4) default (0),
  base_price numeric(16,4) default (0),
  sale_price numeric(16,4) default (0),
  vip_price numeric(16,4) default (0),
  scheme_price numeric(16,4) default (0),
  vip_price2 numeric(16,4) default (0),
  vip_price3 numeric(16,4) default (0),
  vip_price4 numeric(16,4) default (0),
  vip_price5 numeric(16,4) default (0),
  price_list varchar(20),
  sale_flag varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_plan_detail (
  plan_no varchar(20),
  row_id numeric(14,0),
  rule_para varchar(10),
  rule_val varchar(50),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_plan_master (
  plan_no varchar(20),
  plan_name varchar(50),
  plan_memo varchar(200),
  begin_date datetime,
  end_date datetime,
  week varchar(7),
  vip_type varchar(6),
  oper_date datetime,
  oper_man varchar(6),
  confirm_date datetime,
  confirm_man varchar(6),
  stop_date datetime,
  stop_man varchar(6),
  approve_flag varchar(1),
  rule_no varchar(2),
  range_flag varchar(1),
  other_para nvarchar(10) default ('0'),
  no_check varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_plan_rule (
  rule_no varchar(2),
  range_flag varchar(1),
  rule_describe varchar(200),
  rule_condition varchar(100),
  rule_result varchar(100),
  plu_flag varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_saleman (
  branch_no varchar(8),
  sale_id varchar(6),
  sale_name varchar(12),
  sale_status varchar(1),
  memo varchar(20),
  return_rate numeric(5,4) default (0),
  sale_duty varchar(4),
  sale_duty_rate numeric(5,4) default (0),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_cls_discount (
  vip_type varchar(10),
  cls_no varchar(10),
  cls_name varchar(50),
  discount numeric(3,2),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_discount (
  vip_type varchar(2),
  acc_num numeric(6),
  acc_disc numeric(3,2),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_info (
  card_id varchar(20),
  card_no varchar(20),
  card_type varchar(2),
  vip_name varchar(8),
  vip_sex varchar(2),
  vip_tel varchar(20),
  mobile varchar(20),
  vip_email varchar(30),
  social_id varchar(18),
  bth_flag varchar(1),
  birthday datetime,
  vip_add varchar(80),
  vip_zip varchar(10),
  vip_tax numeric(12,2),
  vip_start_date datetime,
  vip_end_date datetime,
  sav_start_date datetime,
  sav_end_date datetime,
  use_num int,
  save_amt numeric(12,2),
  residual_amt varchar(40),
  consum_amt numeric(12,2),
  consum_count int,
  card_status varchar(1),
  now_acc_num numeric(10,2),
  acc_num numeric(10,2),
  dec_num numeric(10,2),
  branch_no varchar(6),
  oper_date datetime,
  pass varchar(40),
  father_card varchar(20),
  item_amt numeric(12,2),
  source_card_id varchar(20),
  marriage varchar(20),
  duty varchar(20),
  degree varchar(20),
  vip_credentials varchar(1),
  vip_work varchar(1),
  vip_intent varchar(1),
  photo varchar(128),
  picture_type varchar(4),
  vip_add1 varchar(128),
  memo varchar(60),
  vip_add2 varchar(128),
  vip_spec_date1 datetime,
  vip_spec_date2 datetime,
  vip_spec_date3 datetime,
  oper_id varchar(6),
  modify_date datetime,
  com_flag varchar(1),
  homeplace varchar(20),
  reg_place varchar(20),
  live_place varchar(20),
  vip_zjm varchar(10),
  company varchar(40),
  favor varchar(50),
  isKZ varchar(1),
  openid varchar(60),
  change_amt numeric(16,4) default (0),
  sale_id varchar(6),
  GWQAmt numeric(16,4) default (0),
  face_id varchar(50),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_info_spec_mombaby (
  card_id varchar(20),
  baby_name nvarchar(50),
  baby_zjm varchar(100),
  baby_birthday datetime,
  diaper_brand nvarchar(100),
  first_milk nvarchar(100),
  second_milk nvarchar(100),
  third_milk nvarchar(100),
  mother_name varchar(50),
  pre_birthdate datetime,
  birth_flag varchar(1),
  baby_sex varchar(60),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_plus_iteminfo (
  sheet_no VARCHAR(20),
  item_no varchar(20),
  plus_price NUMERIC(16,4),
  start_date datetime,
  end_date datetime,
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_plusinfo (
  flow_id NUMERIC(16,0),
  plus_no VARCHAR(4),
  card_id varchar(20),
  start_date datetime,
  end_date datetime,
  stop_flag char(1),
  stop_date datetime,
  last_date datetime,
  tip_flag char(1),
  limit_consume NUMERIC(16,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_reference (
  vip_type varchar(2),
  sys_var_id varchar(20),
  sys_var_name varchar(40),
  sys_var_value varchar(80),
  memo varchar(60),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_set (
  vip_type varchar(2),
  jf_type char(1),
  vip_item_cls varchar(20),
  low_amt numeric(16,4),
  high_amt numeric(16,4),
  vip_amt numeric(16,4),
  vip_num int,
  memo varchar(40),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_speprice_detail (
  sheet_no VARCHAR(20),
  item_no VARCHAR(40),
  sale_price NUMERIC(16,4),
  vip_sheet_qty NUMERIC(16,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_speprice_master (
  sheet_no VARCHAR(20),
  sheet_memo NVARCHAR(200),
  begin_date DATETIME,
  end_date DATETIME,
  vip_type VARCHAR(6),
  oper_date DATETIME,
  oper_man VARCHAR(60),
  confirm_date DATETIME,
  confirm_man VARCHAR(6),
  stop_date DATETIME,
  stop_man VARCHAR(6),
  approve_flag INT,
  model_type INT,
  total_limit_qty NUMERIC(16,4),
  vip_limit_qty NUMERIC(16,4),
  day_limit_qty NUMERIC(16,4),
  branch_no varchar(8),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vip_type (
  type_id varchar(2),
  type_name varchar(30),
  sale_way varchar(1),
  branch_clsno varchar(3),
  discount numeric(5,4),
  oper_id varchar(6),
  oper_date datetime,
  acc_flag varchar(1),
  acc_amt numeric(16,4),
  sale_amt numeric(16,4),
  limit_times numeric(16),
  card_type varchar(40),
  ic_type varchar(40),
  saving_flag varchar(1),
  memo varchar(60),
  price_type integer,
  item_flag varchar(1),
  update_acc numeric(16,4),
  update_amt numeric(16,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipday_itemcls (
  item_clsno varchar(20),
  discount numeric(9,4),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscoregift_branch (
  sheet_no varchar(20),
  branch_no varchar(8),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscoregift_detail (
  sheet_no nvarchar(20),
  var_code varchar(40),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscoregift_master (
  sheet_no varchar(20),
  sheet_memo varchar(200),
  begin_date datetime,
  end_date datetime,
  vip_type varchar(6),
  buy_amt decimal(14,2),
  gift_score decimal(14,2),
  oper_date datetime,
  oper_man varchar(6),
  confirm_date datetime,
  confirm_man varchar(6),
  stop_date datetime,
  stop_man varchar(6),
  range_flag varchar(1),
  approve_flag varchar(1),
  oper_branch varchar(8),
  gift_type varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscorerule_branch (
  sheet_no varchar(20),
  branch_no varchar(8),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscorerule_detail (
  sheet_no nvarchar(20),
  var_code varchar(40),
  var_value numeric(14,2),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscorerule_master (
  sheet_no varchar(20),
  sheet_memo varchar(200),
  begin_date datetime,
  end_date datetime,
  vip_type varchar(6),
  oper_date datetime,
  oper_man varchar(6),
  confirm_date datetime,
  confirm_man varchar(6),
  stop_date datetime,
  stop_man varchar(6),
  range_flag varchar(1),
  approve_flag varchar(1),
  oper_branch varchar(8),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_rm_vipscorerule_saleflow (
  flow_no varchar(20),
  item_no varchar(40),
  sheet_no nvarchar(20),
  var_value numeric(14,2),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_branch_cashierstyle (
  branch_no varchar(8),
  style_no INT,
  oper_date DATETIME,
  oper_id varchar(60),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_branch_formatsupport (
  branch_no varchar(8),
  format_no INT,
  oper_date DATETIME,
  oper_id varchar(60),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_branch_option (
  branch_no varchar(8),
  var_id varchar(24),
  var_value varchar(100),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_oper_data_grant (
  oper_id varchar(6),
  data_type char(1),
  data_no char(6),
  data_grant char(1),
  other varchar(20),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_operator (
  oper_id varchar(6),
  oper_name varchar(10),
  oper_pw varchar(50),
  oper_status varchar(4) default (0),
  oper_type varchar(4),
  last_time datetime,
  output_rate numeric(3,2) default (1),
  branch_no varchar(8),
  cashier_flag varchar(1) default (0),
  data_grant varchar(1) default (0),
  confirm_pw varchar(10),
  cashier_grant varchar(30),
  limit_discount numeric(3,2) default (1),
  save_discount numeric(3,2) default (1),
  contral_center varchar(1) default (0),
  price_grant varchar(10) default (11111),
  cashier_dct_one numeric(16,4) default (0),
  cashier_dct_all numeric(16,4) default (0),
  area_no varchar(6),
  discount_rate numeric(4,2),
  member_salesperson varchar(1),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_pos_status (
  flow_id integer,
  branch_no varchar(8),
  pos_id varchar(4),
  pos_mac varchar(20),
  pos_desc varchar(20),
  pos_store varchar(6),
  host_ip varchar(20),
  host_name varchar(20),
  oper_date varchar(8),
  amount numeric(16,4) default (0),
  order_qty decimal(6,0) default (0),
  last_time datetime,
  last_cashier varchar(10),
  status varchar(1) default (0),
  other varchar(20),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_system (
  sys_var_id varchar(20),
  sys_var_value varchar(40),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_vip_birthday_plan_detail (
  plan_no VARCHAR(20),
  plan_type INT,
  code_no VARCHAR(40),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_vip_birthday_plan_master (
  plan_no VARCHAR(20),
  plan_name NVARCHAR(50),
  plan_memo NVARCHAR(200),
  begin_date DATETIME,
  end_date DATETIME,
  weeks VARCHAR(7),
  vip_type VARCHAR(6),
  oper_date DATETIME,
  oper_man VARCHAR(60),
  confirm_date DATETIME,
  confirm_man VARCHAR(6),
  stop_date DATETIME,
  stop_man VARCHAR(6),
  approve_flag INT,
  plan_type INT,
  day_type INT,
  discount_value NUMERIC(16,4),
  max_num NUMERIC(16,4),
  branch_no varchar(8),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists t_sys_cm_data_new (
  com_table varchar(40),
  key1 varchar(200),
  key2 varchar(60),
  key3 varchar(60),
  ts integer not null default 0,
  ts_time datetime
);
create table if not exists bo_ad_file (
  type varchar(10),
  branch_no varchar(8),
  file_name varchar(200),
  com_no varchar(20)
);
create table if not exists t_rm_saleflow (
  com_no integer,
  flow_no varchar(20),
  flow_id numeric(3),
  branch_no varchar(6),
  item_no varchar(20),
  sale_qnty numeric(16,4) default 0,
  source_price numeric(16,4) default 0,
  sale_price numeric(16,4) default 0,
  discount numeric(8,4) default 0,
  sale_money numeric(16,4) default 0,
  sell_way varchar(1) default 'A',
  oper_id varchar(6),
  sale_man varchar(6),
  sale_rate numeric(8,4) default 0,
  oper_date datetime,
  shift_no varchar(18),
  item_flag varchar(1) default '0',
  spec_flag varchar(10) default '',
  pref_amt numeric(16,4) default 0,
  vip_price numeric(16,4),
  in_price numeric(16,4) default 0,
  cost_price numeric(16,4) default 0,
  acc_num numeric(16,4),
  dec_rate numeric(8,4),
  card_id varchar(20),
  card_no varchar(20),
  pro_id integer,
  com_flag varchar(1) default '0',
  plan_no varchar(20),
  memo varchar(40),
  item_sn varchar(50),
  item_barcode varchar(40),
  produce_date datetime,
  valid_date datetime,
  maf_price_memo varchar(60),
  maf_add_price numeric(16,4) default 0,
  suit_flag char(1),
  suit_no SMALLINT,
  suit_item_no VARCHAR(20),
  giftcert_no varchar(20),
  parent_flowid int,
  suit_item_qty numeric(16,4),
  vip_acc numeric(16,4),
  kz_flag varchar(1),
  update_date datetime,
  record_no varchar(16)
);
create table if not exists t_rm_payflow (
  com_no integer,
  flow_no varchar(20),
  flow_id numeric(3),
  branch_no varchar(6),
  sell_way varchar(1) default 'A',
  sale_amount numeric(16,4) default 0,
  pay_way varchar(3),
  pay_card varchar(20),
  coin_no varchar(3) default 'RMB',
  coin_rate numeric(10,4),
  pay_amount numeric(16,4) default 0,
  card_id varchar(20),
  card_no varchar(20),
  oper_date datetime,
  oper_id varchar(6),
  counter_no varchar(4),
  sale_man varchar(6),
  cashier_no varchar(4),
  memo varchar(200),
  voucher_no varchar(30),
  shift_no varchar(18),
  pay_flag varchar(1) default '0',
  com_flag varchar(1) default '0',
  other1 varchar(200),
  rdm_no varchar(30),
  upcert_flag varchar(1),
  kz_no varchar(100),
  record_no varchar(16)
);
create table if not exists bo_pos_login (branch_no varchar(8), pos_id varchar(4), oper_id varchar(6), client_version varchar(20), login_time datetime);
create table if not exists bo_pos_setting (branch_no varchar(8), pos_id varchar(4), set_type int, oper_id varchar(6), data blob, oper_date datetime);
create table if not exists bo_pos_keys (kind varchar(10), branch_no varchar(8), data text, oper_date datetime);
create table if not exists t_rm_vip_savflow (
  flow_id integer primary key autoincrement, card_id varchar(20), card_no varchar(20), branch_no varchar(8), flow_no varchar(30),
  oper_type varchar(10), pay_way varchar(3), pay_card varchar(40), add_amt numeric(16,4) default 0, send_amt numeric(16,4) default 0,
  pay_amt numeric(16,4) default 0, before_amt numeric(16,4), after_amt numeric(16,4), oper_id varchar(6), sale_man varchar(6),
  shift_no varchar(18), voucher_no varchar(30), memo varchar(200), oper_date datetime, status varchar(1) default '0');
create table if not exists t_rm_gift_certificate (
  giftcert_no varchar(30), gift_type varchar(2), gift_money numeric(16,4) default 0, status varchar(1) default '0', branchlist varchar(200),
  datatype varchar(2), datalist varchar(500), cert_code varchar(20), card_id varchar(20), begin_date datetime, end_date datetime,
  send_flow_no varchar(30), use_flow_no varchar(30), use_branch varchar(8), use_oper varchar(6), use_date datetime, oper_date datetime);
create table if not exists bo_cus_order (
  flow_no varchar(30), branch_no varchar(8), status varchar(1) default '0', order_amt numeric(16,4) default 0, out_date datetime,
  new_flow_no varchar(30), pay_way varchar(3), pay_card varchar(40), oper_id varchar(6), data text, oper_date datetime);
create table if not exists t_rm_salespe_info (
  flow_no varchar(30), branch_no varchar(8), temp_cust_no varchar(20), cust_name varchar(40), cust_man varchar(20), cust_addr varchar(100),
  cust_tel varchar(20), cust_other1 varchar(60), cust_other2 varchar(60), sale_amt numeric(16,4) default 0, pay_way varchar(3), oper_id varchar(6),
  oper_date datetime, pay_flag varchar(1) default '0', pay_no varchar(30), pay_amt numeric(16,4), pay_oper varchar(6), pay_date datetime, com_flag varchar(1));
create table if not exists t_sys_mailmsg_info (
  flow_id integer primary key, msg_from varchar(6), msg_branch varchar(512), msg_oper varchar(512), msg_subject varchar(30), msg_detail varchar(1024),
  msg_type varchar(1), msg_flag varchar(1), oper_id varchar(4), oper_date datetime, com_flag varchar(1));
create table if not exists t_im_branch_stock (branch_no varchar(8), item_no varchar(40), item_barcode varchar(40), stock_qty numeric(16,4) default 0, oper_date datetime);
-- count cards (计次): plans, the sheets members buy, and each use of a sheet
create table if not exists t_rm_vip_storedinfo (server_no varchar(20), server_name varchar(60), server_id varchar(4), stored_flag varchar(1) default '0', begin_flag varchar(1) default '0',
  consum_amt numeric(16,4), consum_count numeric(16,4), valid_days int, branch_no varchar(8) default '', oper_id varchar(6), oper_date datetime);
create table if not exists t_rm_vip_stored (sheet_no varchar(30), branch_no varchar(8), cust_no varchar(20), card_id varchar(20), cust_name varchar(40), tel_no varchar(20), server_no varchar(20),
  server_name varchar(60), server_type_code varchar(4), stored_flag varchar(1), tot_num int, tot_money numeric(16,4), real_money numeric(16,4), fav_money numeric(16,4), ret_num numeric(16,4),
  ret_money numeric(16,4), send_num numeric(16,4), send_flowno varchar(30), valid_date datetime, pay_way varchar(3), pay_card varchar(40), sale_man varchar(6), memo varchar(200), other varchar(200),
  other1 varchar(200), flow_no varchar(30), oper_id varchar(6), oper_date datetime, approve_flag varchar(1) default '0', confirm_man varchar(6), approve_date datetime);
create table if not exists t_rm_vip_stored_saleflow (flow_id integer primary key autoincrement, sheet_no varchar(30), server_no varchar(20), stored_flag varchar(1), consume_count int,
  consume_amt numeric(16,4), sale_way varchar(1), sale_man varchar(6), branch_no varchar(8), flow_no varchar(30), pay_way varchar(3), memo varchar(200), oper_id varchar(6), oper_date datetime,
  approve_flag varchar(1), confirm_man varchar(6), approve_date datetime);
-- goods a customer leaves at the branch (寄存) and takes later: limit_qty stored, real_qty taken
create table if not exists t_rm_luggage (flow_no varchar(30), flow_id int, branch_no varchar(8), item_no varchar(40), item_barcode varchar(40), item_sn varchar(50), sale_price numeric(16,4),
  source_price numeric(16,4), limit_qty numeric(16,4) default 0, real_qty numeric(16,4) default 0, sale_man varchar(6), card_id varchar(20), cust_name varchar(40), cust_tel varchar(20),
  memo varchar(100), oper_id varchar(6), oper_date datetime);
-- special-purpose stored value (专项储值): part of a card's value that pays only for the listed classes (C), brands (B), items (I) or count-card plans (J)
create table if not exists t_rm_vip_specsav (flow_id integer primary key autoincrement, card_id varchar(20), value_type varchar(1) default '0', check_flag varchar(1), check_items varchar(500),
  add_amt numeric(16,4), remain_amt numeric(16,4), acc_num numeric(16,4) default 0, dec_num numeric(16,4) default 0, begin_date datetime, end_date datetime, oper_date datetime);
create table if not exists t_rm_vip_specsav_payflow (flow_no varchar(30), card_id varchar(20), spec_flow_id int, pay_amount numeric(16,4), oper_id varchar(6), oper_date datetime);
create table if not exists t_sys_saving_grant (branch_no varchar(8), Grant_type varchar(1), grant_amt numeric(16,4), begin_date datetime, end_date datetime);
-- item stored value (项目储值): quantities of items a member has paid for ahead; the sheets that filled them; their use
create table if not exists t_rm_tend_vip_info (card_id varchar(20), card_no varchar(20), item_no varchar(40), limit_qty numeric(16,4) default 0, real_qty numeric(16,4) default 0,
  sale_price numeric(16,4), limit_amt numeric(16,4), comments varchar(200), com_flag varchar(1), begin_date datetime, end_date datetime);
create table if not exists t_rm_tend_vip_conver_master (sheet_no varchar(30), branch_no varchar(8), card_id varchar(20), card_no varchar(20), pay_way varchar(3), sheet_amt numeric(16,4),
  sale_price numeric(16,4), ori_item_no varchar(40), ori_qty numeric(16,4), remain_qty numeric(16,4), print_num int, sale_man_id varchar(6), approve_flag varchar(1) default '0',
  confirm_man varchar(6), oper_id varchar(6), oper_date datetime, work_date datetime, comments varchar(200));
create table if not exists t_rm_tend_vip_conver_detail (sheet_no varchar(30), item_no varchar(40), sale_price numeric(16,4), num1 numeric(16,4), real_qty numeric(16,4), old_qty numeric(16,4),
  old_amt numeric(16,4), remain_qty numeric(16,4), remain_amt numeric(16,4), other_amt numeric(16,4), begin_date datetime, end_date datetime, comments varchar(200));
create table if not exists t_rm_tend_vip_flow (flow_no varchar(30), branch_no varchar(8), card_id varchar(20), card_no varchar(20), item_no varchar(40), sale_qnty numeric(16,4), sale_price numeric(16,4),
  sell_way varchar(1), pay_way varchar(3), pay_amt numeric(16,4), oper_id varchar(6), sale_man varchar(6), shift_no varchar(18), memo varchar(200), oper_date datetime);
-- cash handed in (缴款单)
create table if not exists t_rm_payin_master (sheet_no varchar(30), branch_no varchar(8), oper_date datetime, payin_date datetime, selldate datetime, memo varchar(200), oper_id varchar(6),
  sheet_amt numeric(16,4), approve_flag varchar(1) default '0', confirm_man varchar(6), approve_date datetime);
create table if not exists t_rm_payin_detail (sheet_no varchar(30), row_id int, casher_id varchar(6), pay_way varchar(3), par_value numeric(16,4), rate numeric(10,4), memo varchar(200));
-- on-account (挂账) customers, the sales they owe and what they paid back
create table if not exists t_rm_gzcustomer_temp (branch_no varchar(8), temp_cust_no varchar(20), cust_name varchar(40), cust_man varchar(20), cust_addr varchar(100), cust_tel varchar(20),
  cust_other1 varchar(60), cust_other2 varchar(60), oper_date datetime);
create table if not exists t_rm_gzcustomer (flow_no varchar(30), branch_no varchar(8), temp_cust_no varchar(20), card_id varchar(20), cust_name varchar(40), cust_man varchar(20), cust_addr varchar(100),
  cust_tel varchar(20), cust_other1 varchar(60), cust_other2 varchar(60), sale_amt numeric(16,4) default 0, pay_amt numeric(16,4) default 0, pay_flag varchar(1) default '0', oper_id varchar(6), oper_date datetime);
create table if not exists t_rm_gzcustomer_pay (pay_no varchar(30), flow_no varchar(30), pay_amt numeric(16,4), oper_id varchar(6), oper_date datetime);
-- tour groups: guides, agencies, narrators, drivers, provinces and the classes of guides and agencies (kind), receptions and the record sheets of a visit
create table if not exists t_bd_tour_code (kind varchar(12), code_no varchar(20), code_name varchar(60), parent_no varchar(20), sex varchar(2), phone varchar(20), company varchar(60),
  address varchar(100), memo varchar(200), branch_no varchar(8), bank_name varchar(60), bank_address varchar(100), bank_cardno varchar(40), sale_discount numeric(8,4), pay_way varchar(3),
  province_no varchar(20), parent_agency varchar(20), oper_id varchar(6), oper_date datetime);
create table if not exists t_bd_guide_agency (guide_no varchar(20), agency_no varchar(20), is_locate varchar(1));
create table if not exists t_rm_reception (reception_no varchar(30), agency_no varchar(20), branch_no varchar(8), person_num int, status varchar(1) default '0', oper_date datetime);
create table if not exists t_rm_record (record_no varchar(30), reception_no varchar(30), agency_no varchar(20), person_num int, narrator_no varchar(20), driver_no varchar(20), car_number varchar(20),
  car_type varchar(20), branch_no varchar(8), memo varchar(200), oper_id varchar(6), person_price numeric(16,4), extract_rate numeric(8,4), is_extract int, lostcard_price numeric(16,4),
  sale_discount numeric(8,4), status varchar(1) default '0', oper_date datetime);
create table if not exists t_rm_record_guide (record_no varchar(30), guide_no varchar(20), other_fee numeric(16,4));
-- tax invoices issued for sales, and the items' tax codes
create table if not exists t_rpt_tax_ticket_master (ticket_code varchar(20), ticket_no varchar(20), ticket_category varchar(4), sale_flow_no varchar(30), branch_no varchar(8), card_id varchar(20),
  amount numeric(16,4), item_nos varchar(1000), payer varchar(40), checker varchar(40), saler_addr varchar(100), saler_tel varchar(20), saler_bank varchar(60), saler_account varchar(40), memo varchar(200),
  oper_id varchar(6), oper_date datetime, sale_man varchar(6), printed_times int default 0, destroy varchar(1) default '0', destroy_date datetime);
create table if not exists t_bd_item_tax (item_no varchar(40), tax_no varchar(20));
-- orders from the WeChat shop (微订单), the takeaway platforms (外卖) and scan-and-go (扫码购), each with its lines
create table if not exists t_rm_worder (sheet_no varchar(30), branch_no varchar(8), orderman varchar(40), ordertel varchar(20), send_address varchar(200), oper_date datetime, dealtime datetime,
  card_id varchar(20), deal_type varchar(1) default '0', pay_type varchar(3), paystatus varchar(1) default '0', memo varchar(200), is_printed varchar(1) default '0', state varchar(1) default '0',
  flow_no varchar(30), modify_oper varchar(6), delivery_type int, delivery_man bigint, delivery_man_name varchar(40), express_company bigint, other_express_company_name varchar(60),
  other_express_no varchar(40), weight numeric(16,4));
create table if not exists t_rm_worder_detail (sheet_no varchar(30), flow_id int, item_no varchar(40), real_qty numeric(16,4), price numeric(16,4), amt numeric(16,4), memo varchar(200));
create table if not exists t_rm_worder_pay (sheet_no varchar(30), paymode varchar(3), amount numeric(16,4), remark varchar(100));
create table if not exists t_rm_chorder (orderno varchar(30), ch_branchno varchar(8), ch_billno varchar(40), ch_state varchar(1) default '0', ch_payflag varchar(1), ch_paymode varchar(1),
  contact varchar(40), mobile varchar(20), vch_address varchar(200), dt_operdate datetime, diningtime datetime, payAmt numeric(16,4), note varchar(200), back_reason varchar(200),
  ret_state varchar(1) default '0', RefundAmt numeric(16,4), RefundReson varchar(200), returnFlowNo varchar(30), is_printed varchar(1) default '0', card_id varchar(20), pos_state varchar(1) default '0',
  flow_no varchar(30));
create table if not exists t_rm_chorder_detail (orderno varchar(30), flow_id int, item_no varchar(40), num_num numeric(16,4), num_price numeric(16,4), note varchar(200));
create table if not exists t_rm_sorder (orderno varchar(30), branch_no varchar(8), flow_no varchar(30), adddate datetime, check_status varchar(1) default '0', check_oper varchar(6), orderman varchar(40),
  ordertel varchar(20), card_id varchar(20), pay_type varchar(3), paystatus varchar(1), tot_amt numeric(16,4), memo varchar(200));
create table if not exists t_rm_sorder_detail (orderno varchar(30), flow_id int, itemno varchar(40), ordernum numeric(16,4), saleprice numeric(16,4), amount numeric(16,4), refund_qty numeric(16,4) default 0);
-- requisitions the till makes for the branch (要货单, trans_no DY)
create table if not exists t_pm_sheet_master (sheet_no varchar(30), trans_no varchar(2), branch_no varchar(8), oper_id varchar(6), oper_date datetime, approve_flag varchar(1) default '0',
  confirm_man varchar(6), approve_date datetime, memo varchar(200));
create table if not exists t_pm_sheet_detail (sheet_no varchar(30), flow_id int, item_no varchar(40), real_qty numeric(16,4));
-- home deliveries (外送): pay_flag '0' out with the courier, '1' settled or sent back
create table if not exists t_rm_salecust_send (flow_no varchar(30), branch_no varchar(8), cust_name varchar(40), cust_man varchar(20), cust_addr varchar(100), cust_tel varchar(20),
  cust_other1 varchar(60), cust_other2 varchar(60), cust_other3 varchar(60), take_change numeric(16,4), send_oper varchar(6), sale_amt numeric(16,4), pay_flag varchar(1) default '0',
  oper_id varchar(20), oper_date datetime, real_date datetime);
-- coupon packs (券包): a pack sold to a member issues its certificates to the card
create table if not exists t_vip_certbags (certbags_id varchar(20), certbags_name varchar(60), certbags_price numeric(16,4), begin_date datetime, end_date datetime, status varchar(1) default '1',
  limit_num int, branch_no varchar(8) default '');
create table if not exists t_vip_certbags_detail (certbags_id varchar(20), gift_type varchar(2), gift_money numeric(16,4), gift_num int, valid_days int, memo varchar(100));
create table if not exists t_vip_certbags_flow (flow_no varchar(30), branch_no varchar(8), card_id varchar(20), certbags_id varchar(20), certbags_name varchar(60), sale_num int,
  certbags_price numeric(16,4), sale_amt numeric(16,4), pay_way varchar(6), pay_card varchar(40), oper_id varchar(6), sale_man varchar(6), oper_date datetime);
-- gift items the back office grants a member, taken at the till once (status '1' taken)
create table if not exists t_rm_vip_gift_goods (flow_id integer primary key autoincrement, card_id varchar(20), item_no varchar(40), gift_nums numeric(16,4) default 1,
  begin_date datetime, end_date datetime, status varchar(1) default '0', oper_date datetime, take_branch varchar(8), take_oper varchar(6), take_date datetime);
-- rentals (物品租赁): the items a branch lends out (qty owned, cost_amt deposit and rent_amt rent a unit) and each lending (status '0' out, '1' back)
create table if not exists t_is_lend_info (trans_no varchar(20), trans_name varchar(60), branch_no varchar(8), qty numeric(16,4) default 0, cost_amt numeric(16,4) default 0,
  rent_amt numeric(16,4) default 0, memo varchar(200));
create table if not exists t_is_lend_flow (flow_no varchar(30), branch_no varchar(8), status varchar(1) default '0', trans_no varchar(20), c_name varchar(40), c_address varchar(100),
  c_tel varchar(20), memo varchar(200), oper_date datetime, oper_id varchar(6), sale_qty numeric(16,4), rent_price numeric(16,4), rent_amt numeric(16,4), cost_price numeric(16,4),
  cost_amt numeric(16,4), com_flag varchar(1) default '0');
-- value-added services (增值服务) sold by service type (pay_way), and the lines sold
create table if not exists t_is_payment_detail (pay_way varchar(6), trans_no varchar(20), trans_name varchar(60), df_price numeric(16,4) default 0, branch_no varchar(8) default '');
create table if not exists t_rm_payflow_is (com_no integer primary key autoincrement, flow_no varchar(30), branch_no varchar(8), trans_no varchar(20), c_name varchar(40), c_tel varchar(20),
  c_address varchar(100), memo varchar(200), oper_date datetime, pay_way varchar(6), oper_id varchar(6), sale_qty numeric(16,4), price numeric(16,4), com_flag varchar(1) default '1');
-- batches of items kept by expiry (批次/有效期): the batch number is the item_barcode of t_im_branch_stock and t_rm_saleflow
create table if not exists t_bd_item_batch (item_no varchar(40), item_barcode varchar(40), batch_type varchar(10) default '', produce_date datetime, valid_date datetime, memo varchar(100));
-- orders paid with points in the online shop (线上积分订单), handed over at a branch: status '0' waiting, '1' handed over
create table if not exists t_rm_olscore_order (flow_no varchar(30), flow_id int, card_id varchar(20), item_no varchar(40), item_barcode varchar(40), sale_qnty numeric(16,4), score numeric(16,4),
  status varchar(1) default '0', branch_no varchar(8), oper_id varchar(6), send_date datetime, oper_date datetime);
-- item pictures changed (商品图片), numbered by com_no, fetched by GetDataPic from a till's breakpoint
create table if not exists t_sys_cm_datapic (com_no integer primary key autoincrement, com_table varchar(50) default 't_bd_item_info', change_type char(1) default 'I', key1 varchar(60),
  key2 varchar(60) default '', item_picture varchar(255), update_date datetime, ts integer not null default 0, ts_time datetime);
-- PLUS membership plans (card_type '' any type, else a comma list), what a plan gives (stored value give_amt, points give_score,
-- cert_num certificates of type cert_code), the gift budget the gifts come out of (bal_type 'A' stored value, 'S' points; no row, no limit),
-- and each purchase (sell_way 'A') and refund (sell_way 'B'; ret_flag '1' on the purchases it ended)
create table if not exists t_rm_vip_plus_plan (plus_no varchar(4), plus_name varchar(60), valid_days int, sale_price numeric(16,4), source_price numeric(16,4),
  limit_consume numeric(16,4) default 0, card_type varchar(200) default '', give_amt numeric(16,4) default 0, give_score numeric(16,4) default 0, cert_code varchar(20),
  cert_num int default 0, memo varchar(200), status varchar(1) default '1', begin_date datetime, end_date datetime);
create table if not exists t_rm_plus_cert_bal (bal_type varchar(1), bal_amt numeric(16,4) default 0);
create table if not exists t_rm_vip_plus_flow (flow_no varchar(30), card_id varchar(20), plus_no varchar(4), plus_name varchar(60), sell_way varchar(1) default 'A', sale_amt numeric(16,4),
  valid_days int, start_date datetime, end_date datetime, ret_flag varchar(1) default '0', branch_no varchar(8), oper_id varchar(6), sale_man varchar(6), oper_date datetime);
-- certificate types (券类型) behind t_rm_gift_certificate.cert_code: gift_type '0' voucher, '1' claim, '2' discount; week one '1'/'0' a day from Monday;
-- limits of use (limituse_day a day, limit_use_num a sale, limit_usebranch '1' only at t_rm_cert_usebranch, limit_goods '1' only on t_rm_cert_limitgoods of
-- limit_goodstype C class/B brand/I item, consume_amt spend needed), of issue (pre_send_nums in all, or a branch's own quota in t_rm_cert_sendbranch when
-- limit_sendbranch '1'; limitget_all/limitget_day a member) and how numbers are made (gen_type '0' here, else typed at the till)
create table if not exists t_rm_cert_type (cert_code varchar(20), cert_name varchar(60), gift_type varchar(2) default '0', gift_money numeric(16,4) default 0, valid_days int default 30,
  begin_date datetime, end_date datetime, week varchar(7) default '1111111', limituse_day int default 0, limit_use_num int default 0, limit_usebranch varchar(1) default '0',
  limit_goods varchar(1) default '0', limit_goodstype varchar(1) default '', consume_amt numeric(16,4) default 0, limit_sendbranch varchar(1) default '0', pre_send_nums int default 0,
  limitget_all int default 0, limitget_day int default 0, gen_type varchar(1) default '0', memo varchar(200));
create table if not exists t_rm_cert_usebranch (cert_code varchar(20), branch_no varchar(8));
create table if not exists t_rm_cert_sendbranch (cert_code varchar(20), branch_no varchar(8), pre_send_nums int default 0);
create table if not exists t_rm_cert_limitgoods (cert_code varchar(20), code_id varchar(40));
-- members' cumulative-spend gifts (会员累计买满赠): each full_amt spent by a card in the period earns gift_nums of the sheet's items; what was taken
create table if not exists t_rm_vip_cumfull_master (sheet_no varchar(30), sheet_name varchar(60), card_type varchar(200) default '', branch_no varchar(200) default '', begin_date datetime,
  end_date datetime, full_amt numeric(16,4), gift_nums numeric(16,4) default 1, approve_flag varchar(1) default '1');
create table if not exists t_rm_vip_cumfull_detail (sheet_no varchar(30), item_no varchar(40));
create table if not exists t_rm_vip_cumfull_flow (flow_id integer primary key autoincrement, sheet_no varchar(30), card_id varchar(20), item_no varchar(40), get_nums numeric(16,4),
  branch_no varchar(8), oper_id varchar(6), sale_man varchar(6), oper_date datetime);
-- stored-value payment limits (储值消费限额) by card type and branch ('' any): once_amt a payment, day_amt a card a day; 0 no limit
create table if not exists t_rm_vip_sav_limit (card_type varchar(2) default '', branch_no varchar(8) default '', once_amt numeric(16,4) default 0, day_amt numeric(16,4) default 0);

-- recharge promotions (储值充值优惠): a top-up of start_amt or more, for the card type (vip_type '' = all) at the branch
-- ('' or ALL = all), gives send_amt, points (acc_type '0': send_acc points, '1': send_acc points a yuan), counts,
-- certificates, a coupon pack (t_vip_certbags), count-card services (sends_list 'no|no') and gift items (sendg_list 'item$qty|...')
create table if not exists t_rm_vip_saveset (flow_id integer primary key autoincrement, vip_type varchar(2) default '', branch_no varchar(8) default '',
  start_amt numeric(16,4) default 0, send_amt numeric(16,4) default 0, send_acc numeric(16,4) default 0, acc_type varchar(1) default '0', send_cnt numeric(16,4) default 0,
  send_cert_code varchar(20) default '', send_cert_name varchar(60) default '', send_cert_amt numeric(16,4) default 0, send_cert_card_type varchar(20) default '',
  send_cert_memo varchar(100) default '', send_cert_perqty int default 0, send_cert_cnt int default 0,
  send_certbag_id varchar(20) default '', send_certbag_perqty int default 0, send_certbag_cnt int default 0,
  sends_list varchar(500) default '', sendg_list varchar(500) default '', sendg_timetype varchar(1) default '1', sendg_daynum int default 0,
  sendg_startdate datetime, sendg_enddate datetime, begin_date datetime, end_date datetime, status varchar(1) default '1');

-- points paid at tiers (积分多级额度): acc_val points pay amt_val yuan, for a member type
create table if not exists t_rm_vip_multiacc (vip_type varchar(2), acc_val numeric(16,4), amt_val numeric(16,4));

-- members' health records (会员健康信息)
create table if not exists t_rm_vip_health (flow_id integer primary key autoincrement, card_id varchar(20), check_date datetime, health_item varchar(40),
  health_value varchar(100), memo varchar(200), oper_id varchar(6));

-- the birthday discounts taken (one a year a member)
create table if not exists t_vip_birthday_plan_flow (plan_no varchar(20), card_id varchar(20), branch_no varchar(8), flow_no varchar(30), oper_date datetime);

-- sales at a member special price (会员特价, spec_flag 'vs'): what each card bought on each special-price sheet, for its limits
create table if not exists t_rm_vip_speprice_saleflow (sheet_no varchar(20), card_id varchar(20), item_no varchar(40), qty numeric(16,4) default 0, sale_date datetime,
  flow_no varchar(30), branch_no varchar(8));
-- pre-sale orders (预售单) taken before the till: one voucher_no an order, its lines; flag '1' once rung up at the till
create table if not exists t_rm_pdj_saleflow (flow_no varchar(30), flow_id int, voucher_no varchar(30), branch_no varchar(8), card_id varchar(20), item_no varchar(40),
  sale_qnty numeric(16,4) default 0, sale_price numeric(16,4) default 0, is_saleprice varchar(1) default '0', is_giv varchar(1) default '0', sale_man varchar(6),
  sell_way varchar(1) default 'A', oper_date datetime, flag varchar(1) default '0');

-- the web shop's function menus opened at a till (POST api/wshop/UpdateMenuHitCount): one row a hit
create table if not exists t_wshop_menu_hit (flow_id integer primary key autoincrement, menu_code varchar(10), branch_no varchar(8), pos_id varchar(4),
  oper_id varchar(6), hit_time datetime);
-- outside servers answered beside the back office (Galtevo.cs, Haipay.cs), each in tables of its own
-- Galtevo member data hub: the apps let in (secret, the key their calls are signed with), the tokens given, the members
create table if not exists galtevo_app (appid varchar(40) primary key, secret varchar(60), sign_key varchar(60));
create table if not exists galtevo_token (access_token varchar(40) primary key, appid varchar(40), expires datetime);
create table if not exists galtevo_member (CMCUSTID varchar(20) primary key, CDMTYPE varchar(10), CTNAME varchar(40), CDMSTATUS varchar(1), CMNAME varchar(40),
  CMSEX varchar(1), CDMMINDATE varchar(10), CDMMAXDATE varchar(10), CMIDTYPE varchar(2), CMIDNO varchar(30), CMBIRTHDAY varchar(10), CMMOBILE1 varchar(20),
  CMLXTYPE3 varchar(60), CMADDR varchar(100), CMTOTJF varchar(20));
-- Galtevo coupons: couponType 10 代金券, 11 满减券 (couponRate the threshold), 12 折扣券 (zheKou), 13 礼品券; useStatus 0 unused, 1 used; useStore the stores
create table if not exists galtevo_coupon (couponNo varchar(30) primary key, couponName varchar(60), couponType int, couponAmt varchar(20), couponRate varchar(20),
  zheKou varchar(10), useStatus int default 0, useTimeStart varchar(20), useTimeEnd varchar(20), useStore varchar(200), useRule varchar(200), mobile varchar(20), createTime varchar(20));
-- Haipay: merchants, their trades (amounts in fen) and refunds
create table if not exists haipay_merchant (appid varchar(40) primary key, appsecret varchar(60), name varchar(60));
create table if not exists haipay_trade (trade_id varchar(30) primary key, appid varchar(40), out_trade_no varchar(60), total_amount int, refund_amount int default 0,
  trade_state varchar(1), pay_type varchar(2), auth_code varchar(30), pay_time varchar(14), create_time datetime, unique(appid, out_trade_no));
create table if not exists haipay_refund (haipay_refund_id varchar(30) primary key, trade_id varchar(30), out_refund_no varchar(60), refund_amount int, refund_time varchar(14));
-- the WeChat micro-store's own data (WeChatStore.cs): its shops (version 3.x offers online vouchers), its members'
-- dynamic codes, online vouchers (status '0' unused, '1' used under use_orderno), orders, express companies,
-- delivery staff, deliveries made and orders pushed to aggregated delivery (driver_status as Candao words it)
create table if not exists wx_shop (shopid varchar(20) primary key, version varchar(10));
create table if not exists wx_member_code (code varchar(40) primary key, card_id varchar(20), expire_time datetime);
create table if not exists wx_voucher (id varchar(20), shopid varchar(20), code varchar(40), card_id varchar(20), voucherid varchar(20), vouchername varchar(60),
  fullmoney numeric(16,4) default 0, discountmoney numeric(16,4) default 0, starttime datetime not null, endtime datetime not null, type varchar(10) default '',
  itemtypes varchar(200), itemsingletypes varchar(200), branchtypes varchar(200), status varchar(1) default '0', use_orderno varchar(30), use_branchno varchar(8),
  use_date datetime, refund_date datetime);
create table if not exists wx_order (shopid varchar(20), orderno varchar(30), branchno varchar(8), deal_type varchar(1) default '0');
create table if not exists wx_express_company (id integer primary key, shopid varchar(20), expressname varchar(60), expresscode varchar(20), isshow int default 1, adddate datetime);
create table if not exists wx_delivery_staff (id integer primary key, shopid varchar(20), staff_name varchar(40), staff_tel varchar(20), employ_state int default 1,
  add_date datetime, smsnotice int default 0);
create table if not exists wx_order_deliver (id integer primary key autoincrement, shopid varchar(20), orderno varchar(30), delivery_type int, express_company bigint,
  express_company_name varchar(60), express_no varchar(40), delivery_man bigint, delivery_man_name varchar(40), add_date datetime);
create table if not exists wx_candao_order (shopid varchar(20), orderno varchar(30), branchno varchar(8), driver_status int, push_date datetime);
-- the scan-and-go server's own data (ScanGoStore.cs): the orders its customers paid, what was given back (status part/all)
create table if not exists sg_order (shopid varchar(20), orderno varchar(30), amt numeric(16,4), refund_amt numeric(16,4) default 0, status varchar(4) default '');
create table if not exists sg_order_refund (shopid varchar(20), orderno varchar(30), type varchar(4), amt numeric(16,4), refund_date datetime);
-- Galtevo coupons used (useCouponApp.do) at a store and given back (offCoupon.do)
create table if not exists galtevo_coupon_use (couponNo varchar(30), shopCode varchar(20), useTime datetime, offTime datetime);
-- the GARVEDEX member API (Garvedex.cs): the shops' signing secrets, member accounts, their coupons (status 0 unused,
-- 1 used under order_name) and the sales (kind S) and return (kind R, src_name its sales order) orders sent
create table if not exists garvedex_secret (secret varchar(60) primary key);
create table if not exists garvedex_account (account_id varchar(40) primary key, name varchar(40), mobile varchar(20));
create table if not exists garvedex_coupon (code varchar(40) primary key, account_id varchar(40), name varchar(60), money numeric(16,4), status int default 0,
  order_name varchar(40), store_code varchar(20), use_time datetime);
create table if not exists garvedex_order (name varchar(40) primary key, kind varchar(1), src_name varchar(40), account_id varchar(40), store_code varchar(20),
  qtys numeric(16,4), amountsum numeric(16,4), order_time varchar(20));
-- 沃银 (Woyin.cs): the store's merchants (ini [pos] wy_mid / wy_key) and their QR trades (txn_status p waiting for the buyer, s paid, c cancelled)
create table if not exists wy_merchant (mid varchar(40) primary key, sign_key varchar(60), name varchar(60));
create table if not exists wy_trade (mid varchar(40), biz_order_number varchar(40), tid varchar(20), qrcode varchar(40), src_amt numeric(16,2), txn_status varchar(1),
  create_time datetime, update_time datetime, primary key (mid, biz_order_number));
-- the 众享 points-pay server's own data (PointPay.cs): its stores (sign key), members (points, points per yuan, the pay code
-- their app shows) and points-pay orders (status '1' paid, '2' refunded)
create table if not exists zx_store (store_id varchar(20) primary key, store_name varchar(60), sign_key varchar(60));
create table if not exists zx_member (card_no varchar(20) primary key, card_type varchar(10), card_name varchar(40), points int default 0, point_rate numeric(16,4),
  pay_token varchar(40) unique);
create table if not exists zx_order (id integer primary key autoincrement, store_id varchar(20), out_order_id varchar(30), card_no varchar(20), pay_token varchar(40),
  order_amount numeric(16,2), point_pay_amount numeric(16,2), point_consumed int, order_desc varchar(100), status varchar(1), refund_amount numeric(16,2),
  refund_points int, create_time datetime, refund_time datetime, unique(store_id, out_order_id));
-- the 店播 API's own data (StorePlay.cs): members by face (the device that saw them), the coupons given to them (itemNo: the
-- goods' self-codes the POS matches; status '0' unused, '1' used under a synchro) and each synchro of a member's coupons
create table if not exists dbq_member (face_id varchar(50) primary key, phone varchar(20), name varchar(40), device_id int);
create table if not exists dbq_coupon_record (id integer primary key, face_id varchar(50), coupon_id bigint, product_id bigint, product_name varchar(60),
  price numeric(16,2), item_no varchar(200), item_subno varchar(200), remarks varchar(100), status varchar(1) default '0', sync_id int, use_time datetime, refund_time datetime);
create table if not exists dbq_sync (id integer primary key autoincrement, face_id varchar(50), device_id int, sync_time datetime);
