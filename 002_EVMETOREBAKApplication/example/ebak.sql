-- 002 的本地 SQLite 库（生产库为 SQL Server）：示例与测试建表用
create table t_bsg_master (Id integer primary key autoincrement, branch_no varchar(10), order_no varchar(40), source varchar(10), show_no varchar(20), updated datetime, status int, oper varchar(20), memo varchar(200), sounded_times int default 0);
create table wxsf_order_master (orderno varchar(40) primary key, dealtime datetime);
create table t_bsg_configure (Id integer primary key autoincrement, creator varchar(20), created datetime, updator varchar(20), updated datetime, branch_no varchar(10));
create table t_sys_system (sys_var_id varchar(50) primary key, sys_var_value varchar(200));
create table t_CustomMake_flow (sheet_no varchar(30), flow_id int, deal_branch_no varchar(10), deal_type char(1), make_state char(1), delevery_state char(1), start_date datetime, start_oper_id varchar(20), finish_date datetime, finish_oper_id varchar(20), delevery_date datetime, delevery_oper_id varchar(20), arrive_date datetime, arrive_oper_id varchar(20), item_no varchar(20), real_qty decimal(16,4), primary key (sheet_no, flow_id));
create table t_CustomMake_flow_log (Id integer primary key autoincrement, sheet_no varchar(30), flow_id int, operid varchar(20), updated datetime, title varchar(50), log_content varchar(500));
create table t_rm_order_saleflow (flow_no varchar(30), flow_id int, g_branch_no varchar(10), d_branch_no varchar(10), sale_qnty decimal(16,4), sale_price decimal(16,4), sale_money decimal(16,4), maf_price_memo varchar(200), relation_mcid varchar(30), relation_doid varchar(30), relation_diid varchar(30), primary key (flow_no, flow_id));
create table t_bd_item_info (item_no varchar(20) primary key, item_name varchar(60), price decimal(16,4));
create table t_bd_branch_info (branch_no varchar(10) primary key, branch_name varchar(60), trade_type char(1));
create table t_im_sheet_master (sheet_no varchar(30) primary key, trans_no char(2), branch_no varchar(10), d_branch_no varchar(10), voucher_no varchar(30), sheet_amt decimal(16,4), order_man varchar(20), oper_id varchar(20), oper_date datetime, approve_flag char(1), confirm_man varchar(20), work_date datetime, memo varchar(200));
create table t_im_sheet_detail (sheet_no varchar(30), flow_id int, item_no varchar(20), item_name varchar(60), large_qty decimal(16,4), real_qty decimal(16,4), price decimal(16,4), sub_amt decimal(16,4), tax decimal(16,4), memo varchar(200), primary key (sheet_no, flow_id));
create table t_bd_item_practice_type (ch_typeno varchar(10) primary key, vch_typename varchar(40), state char(1));
create table t_bd_item_practice (ch_no varchar(10) primary key, vch_print_memo varchar(40), state char(1), num_price decimal(16,4), ch_typeno varchar(10));
