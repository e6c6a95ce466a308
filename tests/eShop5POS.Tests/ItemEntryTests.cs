using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using EVMETOR.MODEL;
using Xunit;

namespace eShop5POS.Tests
{
    /// <summary>
    /// Entering the items of a sale on the default sale form (FrmMain): the ways of finding an item,
    /// changing a line, weighing, salesperson and memos, the manager's grant; and the rules below them.
    /// Seed: 000021 酸奶面包 (own code 2101, mnemonic SNMB, 9.00), 21001 散称饼干 (weighed, 30.00/kg).
    /// </summary>
    public class ItemEntryTests
    {
        static List<t_rm_saleflow> Lines(FrmMain main) => Ui.Field<List<t_rm_saleflow>>(main, "_listSaleFlow");

        static string Show(FrmMain main) => string.Join(" | ", Lines(main).Select(l => l.item_no + " x" + l.sale_qnty + " @" + l.sale_price + " =" + l.sale_money
            + " " + l.sell_way + " dct" + l.discount + " m" + l.sale_man + " " + l.memo)) + " MSG " + Ui.Field<Label>(main, "lbMessage").Text.Trim();

        static DataTable Saved(string sql)
        {
            var dt = new DataTable();
            using (var c = new SQLiteConnection("Data Source=sale.db;NewDatabase=False;Emulator=True;Encoding=UTF8;"))
                new SQLiteDataAdapter(sql, c).Fill(dt);
            return dt;
        }

        static string[] Rows(DataTable dt) => dt.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.###") : v is double f ? f.ToString("0.###") : v.ToString().Trim()))).ToArray();

        /// <summary>Runs the job on the sale form, then totals and pays the rest in cash; gives the sale lines saved.</summary>
        static string[] Sell(Action<FrmMain> job, string lines = "item_no, sale_qnty, sale_price, sale_money, sell_way", Action<FrmPay> atPay = null)
        {
            Ui.When<FrmPay>(pay =>
            {
                atPay?.Invoke(pay);
                string rest = Math.Ceiling(decimal.Parse(Ui.Field<string>(pay, "pl_lbRemainAmt_val"))).ToString();
                Ui.Tap(pay, rest.Select(c => c.ToString()).Concat(new[] { "enter" }).ToArray());
                Ui.WaitUntil(() => Ui.Field<bool>(pay, "isPayEnd"));
                Ui.Tap(pay, "enter");
            });
            Pos.Sale<FrmMain>(main =>
            {
                job(main);
                Console.WriteLine(Show(main));
                Ui.Type(main, "+");
            });
            string[] saved = Rows(Saved("select " + lines + " from t_rm_saleflow order by flow_id"));
            Console.WriteLine(string.Join("\n", saved));
            return saved;
        }

        /// <summary>Answers a dialog of type T: its text box gets the text, then OK.</summary>
        static void Answer<T>(string box, string text) where T : Form =>
            Ui.When<T>(f =>
            {
                Ui.Field<Control>(f, box).Text = text;
                Ui.Call(f, "btnOk_Click", null, EventArgs.Empty);
            });

        /// <summary>Types letters with Shift held, as a mnemonic is typed (plain letters are function keys).</summary>
        static void Shifted(Control target, string letters)
        {
            foreach (char c in letters) Ui.Key(target, (Keys)char.ToUpper(c) | Keys.Shift);
        }

        /// <summary>The items on the item keys shown.</summary>
        static string[] ItemKeys(FrmMain main) => Ui.Field<Control>(main, "plItem").Controls.OfType<ButtonForItem>()
            .Where(b => b.Visible && b.Tag != null && !b.Tag.ToString().Contains("&")).Select(b => b.Tag.ToString()).ToArray();

        /// <summary>Clicks the control showing this text (the other-functions buttons have no tags).</summary>
        static void Click(Control root, string text)
        {
            Control c = Ui.Find(root, x => x.Text == text && x.Visible) ?? throw new Exception("no " + text + " on " + root.Name);
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void SellItems_ByBarcodeOwnCodeMnemonicTouchKeysAndRepeat()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "6900000000011\n");     // barcode and the PLU key (Enter)
                Ui.Type(main, "2101r");               // own code, key r
                Shifted(main, "SNMB");                // mnemonic, then the 助记码 button lists its items on the item keys
                Ui.Tap(main, "zjm");
                Assert.Equal(new[] { "000021" }, ItemKeys(main));
                Ui.Tap(main, "000021");
                Ui.Tap(main, "02");                   // class 蛋糕, then its item key
                Ui.Tap(main, "000003");
                Ui.Key(main, Keys.F2);                // repeats the last item
            }, "item_no, sale_qnty");
            Assert.Equal(new[] { "000001 1", "000021 1", "000021 1", "000003 1", "000003 1" }, saved);
        }
    

        [Fact]
        public void ChangeLines_QuantityPriceRestoreDiscountGiveDeleteAndBillDiscount()
        {
            if (PosRun.Parent()) return;
            string[] saved = Sell(main =>
            {
                Ui.Type(main, "000021\n3*");                     // 3 at 9.00
                Answer<FrmPriceInput>("tbxInput", "8");
                Ui.Type(main, "w");                               // price 8.00
                Assert.Equal(24m, Lines(main)[0].sale_money);
                Ui.Type(main, "j");                               // 其它 → 恢复商品售价: back to 9.00
                Ui.WaitUntil(() => Application.OpenForms.OfType<FrmOtherFunc>().Any());
                Click(Application.OpenForms.OfType<FrmOtherFunc>().First(), "恢复商品售价");
                Ui.Type(main, "6900000000011\n");                // 8.00 at 50%
                Answer<FrmPriceInput>("tbxInput", "50");
                Ui.Type(main, "o");
                Ui.Type(main, "6900000000028\ns");               // given free
                Ui.Type(main, "6900000000042\nu");               // deleted
            }, "item_no, sale_qnty, sale_price, sale_money, sell_way", pay =>
            {
                Answer<FrmPriceInput>("tbxInput", "90");          // the whole bill at 90%
                Ui.Tap(pay, "dct");
            });
            Assert.Equal(new[] { "000021 3 8.1 24.3 A", "000001 1 4 4 A", "000002 1 0 0 C" }, saved);
        }
    }
}
