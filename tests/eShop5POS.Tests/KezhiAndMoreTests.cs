using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>The new sale form, the Kezhi member system, power-loss recovery, the operator log and tax invoices.</summary>
    public class KezhiAndMoreTests
    {
        static DataTable Sales(string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        /// <summary>The setup form's "切回老界面" unticked: the login opens FrmMainNew.</summary>
        static void NewSaleForm() =>
            Gfunc.SetLocalSysParam("pos", "pos_start_oldfrommain", "0", Application.StartupPath + "\\sxebakPOS.ini");

        /// <summary>A system parameter as the back office serves it, for this test's run only (before Pos.Start).</summary>
        static void SysParam(string id, string value)
        {
            using (var c = new SQLiteConnection("Data Source=backoffice/backoffice.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
            {
                c.Open();
                var cmd = new SQLiteCommand("insert or replace into t_sys_system(sys_var_id,sys_var_value) values (@id,@v)", c);
                cmd.Parameters.Add(new SQLiteParameter("@id", id));
                cmd.Parameters.Add(new SQLiteParameter("@v", value));
                cmd.ExecuteNonQuery();
            }
        }

        static void Menu(Form main, string name)
        {
            Control b = Ui.Find(main, c => c.Tag != null && c.Tag.ToString().Split(' ')[0] == name) ?? throw new System.Exception("no menu " + name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(b, new object[] { System.EventArgs.Empty });
        }

        [Fact]
        public void KezhiTest_PrintsTheMallOrderAsASelfPickupReceipt()
        {
            if (PosRun.Parent()) return;
            SysParam("new_pay_kezhi", "1");
            Gfunc.SetLocalSysParam("pos", "PrinterName", "EPSON", Application.StartupPath + "\\sxebakPOS.ini");
            Gfunc.SetLocalSysParam("pos", "PrinterPort", "COM1", Application.StartupPath + "\\sxebakPOS.ini");
            Ui.When<EVMETOR.ESHOP5.Kezhi.FormMain>(f =>
            {
                Ui.Call(f, "ucKezhiBtnPrint_Click", f, System.EventArgs.Empty);
                f.Close();
            });
            Pos.Sale<FrmMain>(main =>
            {
                Assert.True(EVMETOR.ESHOP5.Kezhi.KzMemberFactory.EnableNewPayKeZhi);
                // the mall order the test window prints (its fixed flow number), as a stored bill
                Exec("insert into t_rm_saleflow(flow_no,flow_id,branch_no,item_no,sale_qnty,source_price,sale_price,sale_money,sell_way,oper_id,oper_date) values (@f,1,'0001','000001',2,8,8,16,'A','1001',datetime('now','localtime'))");
                Exec("insert into t_rm_payflow(flow_no,flow_id,branch_no,sell_way,sale_amount,pay_way,pay_amount,oper_id,oper_date,kz_no) values (@f,1,'0001','A',16,'KMP',16,'1001',datetime('now','localtime'),'KZ0001')");
                new FrmOtherFunc(main).CallOtherFunc("客至测试");
            });
            string receipt = System.IO.File.ReadAllText(System.IO.Directory.GetFiles("DeviceOutput", "*COM1*")[0], System.Text.Encoding.UTF8);
            System.Console.WriteLine(receipt);
            Assert.Contains("客至自提", receipt);
            Assert.Contains("000001", receipt);
        }

        static void Exec(string sql)
        {
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
            {
                c.Open();
                var cmd = new SQLiteCommand(sql, c);
                cmd.Parameters.Add(new SQLiteParameter("@f", "6001600118122000031"));
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void NewSaleForm_SellByBarcode_PayCash_SavesTheSale()
        {
            if (PosRun.Parent()) return;
            NewSaleForm();
            Ui.When<FrmPayNew>(pay =>
            {
                Ui.Tap(pay, "2", "0", "enter");
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMainNew>(main =>
            {
                Ui.Type(main, "6900000000011\n6900000000028\n");
                Ui.Type(main, "+");
            });
            DataTable lines = Sales("select item_no from t_rm_saleflow order by flow_id");
            Assert.Equal(new[] { "000001", "000002" }, lines.Rows.Cast<DataRow>().Select(r => r["item_no"].ToString().Trim()));
            DataTable pays = Sales("select pay_way, pay_amount, sell_way from t_rm_payflow order by flow_id");
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "A" && (decimal)r["pay_amount"] == 20);
            Assert.Contains(pays.Rows.Cast<DataRow>(), r => r["pay_way"].ToString() == "RMB" && r["sell_way"].ToString() == "D" && (decimal)r["pay_amount"] == 6);
        }
    }
}
