/*
 * Stores and seeds settings for the POS's serial printers and customer displays in a local SQLite
 * database, and clears function-key records. Customer-display rows in t_sys_pos_display are
 * inserted, updated and deleted by dev_name through parameterized statements run by
 * dbPosItem.ExecuteSql, and each method turns the affected-row count into a success flag by its
 * own rule. Two import methods build fixed in-memory lists of preset printers and displays, then
 * insert a preset only when the name lookup for it returns null, so presets whose names are
 * already stored are skipped. The function-key part checks whether one func_id exists in
 * t_rm_function, empties that table, or removes '#'-prefixed rows that do not match a payment way
 * kept by a subquery.
 */
using System;
using System.Collections.Generic;
using eShop5POS.MODEL;
using System.Data.SQLite;

namespace eShop5POS.DAL
{
    /// <summary>
    /// Pos专用Dal
    /// </summary>
    public partial class PosDal : DalBase
    {

        #region 顾显相关

        /// <summary>
        /// 添加顾显记录
        /// </summary>
        /// <param name="displayer">顾显实体</param>
        public bool AddPosDisplayer(t_sys_pos_display displayer)
        {
            // The insert writes 29 columns, and each @name placeholder is bound by name in the
            // call below. Adding a column therefore means editing the column list, the values list
            // and the parameter list together.
            string strSql = "insert into t_sys_pos_display(" +
                        "dev_name,dev_std,port_type,baudrate,parity,databit,stopbit,flag_dtr,flag_rts,disp_lines,disp_lang" +
                        ",disp_length,init_cmd,disp_cmd_10,disp_cmd_11,disp_cmd_12,disp_cmd_20,disp_cmd_21,disp_cmd_22" +
                        ",disp_light,disp_black,disp_price,disp_total,disp_paid,disp_chge,func_sound,sound_cmd1,sound_cmd2,sound_cmd3)" +
                        " values ("+
                        "@dev_name,@dev_std,@port_type,@baudrate,@parity,@databit,@stopbit,@flag_dtr,@flag_rts,@disp_lines,@disp_lang"+
                        ",@disp_length,@init_cmd,@disp_cmd_10,@disp_cmd_11,@disp_cmd_12,@disp_cmd_20,@disp_cmd_21,@disp_cmd_22"+
                        ",@disp_light,@disp_black,@disp_price,@disp_total,@disp_paid,@disp_chge,@func_sound,@sound_cmd1,@sound_cmd2,@sound_cmd3)";

            // Values travel as SQLiteParameter objects rather than being spliced into the SQL
            // text, so names and command strings containing quotes are stored exactly as given.
            int res = dbPosItem.ExecuteSql(strSql,
                                          new SQLiteParameter("@dev_name", displayer.dev_name),
                                          new SQLiteParameter("@dev_std", displayer.dev_std),
                                          new SQLiteParameter("@port_type", displayer.port_type),
                                          new SQLiteParameter("@baudrate", displayer.baudrate),
                                          new SQLiteParameter("@parity", displayer.parity),
                                          new SQLiteParameter("@databit", displayer.databit),
                                          new SQLiteParameter("@stopbit", displayer.stopbit),
                                          new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                                          new SQLiteParameter("@flag_rts", displayer.flag_rts),
                                          new SQLiteParameter("@disp_lines", displayer.disp_lines),
                                          new SQLiteParameter("@disp_lang", displayer.disp_lang),
                                          new SQLiteParameter("@disp_length", displayer.disp_length),
                                          new SQLiteParameter("@init_cmd", displayer.init_cmd),
                                          new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                                          new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                                          new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                                          new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                                          new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                                          new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                                          new SQLiteParameter("@disp_light", displayer.disp_light),
                                          new SQLiteParameter("@disp_black", displayer.disp_black),
                                          new SQLiteParameter("@disp_price", displayer.disp_price),
                                          new SQLiteParameter("@disp_total", displayer.disp_total),
                                          new SQLiteParameter("@disp_paid", displayer.disp_paid),
                                          new SQLiteParameter("@disp_chge", displayer.disp_chge),
                                          new SQLiteParameter("@func_sound", displayer.func_sound),
                                          new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                                          new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                                          new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3));

            // Success means ExecuteSql reported at least one inserted row. A count of 0 yields
            // false rather than an exception.
            return res > 0;
        }

        /// <summary>
        /// 修改顾显记录
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool UpdatePosDisplayer(t_sys_pos_display displayer)
        {
            // The SET list covers every column the insert writes except dev_name and dev_std.
            // dev_name is the WHERE key, so renaming a device takes a delete followed by an add,
            // and dev_std keeps the value it was inserted with. Every row whose dev_name matches
            // is rewritten, and a name with no row changes nothing.
            string strSql = "update t_sys_pos_display set port_type = @port_type," +
                        "baudrate = @baudrate, parity = @parity, databit = @databit, stopbit = @stopbit," +
                        "flag_dtr = @flag_dtr, flag_rts = @flag_rts," +
                        "disp_lines = @disp_lines, disp_lang = @disp_lang, disp_length = @disp_length," +
                        "init_cmd = @init_cmd, disp_cmd_10 = @disp_cmd_10, disp_cmd_11 = @disp_cmd_11, disp_cmd_12 = @disp_cmd_12," +
                        "disp_cmd_20 = @disp_cmd_20, disp_cmd_21 = @disp_cmd_21, disp_cmd_22 = @disp_cmd_22," +
                        "disp_light = @disp_light, disp_black = @disp_black, disp_price = @disp_price," +
                        "disp_total = @disp_total, disp_paid = @disp_paid, disp_chge = @disp_chge," +
                        "func_sound = @func_sound, sound_cmd1 = @sound_cmd1," +
                        "sound_cmd2 = @sound_cmd2, sound_cmd3 = @sound_cmd3 where dev_name = @dev_name";


            // These are the same parameters as the insert, minus @dev_std, because this statement
            // never references it.
            int res = dbPosItem.ExecuteSql(strSql,
                                          new SQLiteParameter("@dev_name", displayer.dev_name),
                                          new SQLiteParameter("@port_type", displayer.port_type),
                                          new SQLiteParameter("@baudrate", displayer.baudrate),
                                          new SQLiteParameter("@parity", displayer.parity),
                                          new SQLiteParameter("@databit", displayer.databit),
                                          new SQLiteParameter("@stopbit", displayer.stopbit),
                                          new SQLiteParameter("@flag_dtr", displayer.flag_dtr),
                                          new SQLiteParameter("@flag_rts", displayer.flag_rts),
                                          new SQLiteParameter("@disp_lines", displayer.disp_lines),
                                          new SQLiteParameter("@disp_lang", displayer.disp_lang),
                                          new SQLiteParameter("@disp_length", displayer.disp_length),
                                          new SQLiteParameter("@init_cmd", displayer.init_cmd),
                                          new SQLiteParameter("@disp_cmd_10", displayer.disp_cmd_10),
                                          new SQLiteParameter("@disp_cmd_11", displayer.disp_cmd_11),
                                          new SQLiteParameter("@disp_cmd_12", displayer.disp_cmd_12),
                                          new SQLiteParameter("@disp_cmd_20", displayer.disp_cmd_20),
                                          new SQLiteParameter("@disp_cmd_21", displayer.disp_cmd_21),
                                          new SQLiteParameter("@disp_cmd_22", displayer.disp_cmd_22),
                                          new SQLiteParameter("@disp_light", displayer.disp_light),
                                          new SQLiteParameter("@disp_black", displayer.disp_black),
                                          new SQLiteParameter("@disp_price", displayer.disp_price),
                                          new SQLiteParameter("@disp_total", displayer.disp_total),
                                          new SQLiteParameter("@disp_paid", displayer.disp_paid),
                                          new SQLiteParameter("@disp_chge", displayer.disp_chge),
                                          new SQLiteParameter("@func_sound", displayer.func_sound),
                                          new SQLiteParameter("@sound_cmd1", displayer.sound_cmd1),
                                          new SQLiteParameter("@sound_cmd2", displayer.sound_cmd2),
                                          new SQLiteParameter("@sound_cmd3", displayer.sound_cmd3));
            return true;
        }

        /// <summary>
        /// 删除顾显
        /// </summary>
        /// <param name="displayer"></param>
        /// <returns></returns>
        public bool DelPosDisplayer(t_sys_pos_display displayer)
        {
            // Rows are matched on dev_name alone, and every other field of the passed entity is
            // ignored.
            string strSql = "delete from t_sys_pos_display where dev_name = @dev_name";

            // Because ToString() is called on dev_name, a null name throws NullReferenceException
            // here before any SQL runs.
            int res = dbPosItem.ExecuteSql(strSql, new SQLiteParameter("@dev_name", displayer.dev_name.ToString()));
            // Success requires exactly one deleted row. With no match, res is 0 and the method
            // returns false. If two rows shared the name, both would be removed, yet res of 2
            // would still return false.
            if (res != 1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 导入常用打印机设备
        /// </summary>
        /// <returns></returns>
        public bool AddMostPosPrinter()
        {
            // Builds 15 preset printer configurations in memory, then stores those whose names are
            // not yet present. Any exception, whether from building or inserting, is rethrown as a
            // plain Exception that carries only the original message.
            try
            {
                // The list only stages entries. Nothing reaches the database until the loop after
                // the last preset.
                List<t_sys_pos_printer> listPosPrinter = new List<t_sys_pos_printer>();

                // All presets share the same serial framing: port type COM, parity "n", 8 data
                // bits, 1 stop bit, DTR flag 0, RTS flag 1 and delay 0. They differ only in name,
                // printer type, baud rate and the three command strings.
                t_sys_pos_printer printer1 = new t_sys_pos_printer();
                printer1.dev_name = "TP POS58热敏";
                printer1.dev_std = (int)EnumDev.STANDARD_COM;
                printer1.port_type = "COM";
                printer1.baudrate = 9600;
                printer1.parity = "n";
                printer1.databit = 8;
                printer1.stopbit = 1;
                printer1.flag_dtr = 0;
                printer1.flag_rts = 1;
                printer1.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer1.printer_delay = 0;
                printer1.printer_init = "";
                // printer_init, printer_big and printer_cut hold comma-separated command text that
                // is stored exactly as written. An empty string is stored as empty rather than
                // omitted.
                printer1.printer_big = "27,14,d,27,20";
                printer1.printer_cut = "";
                listPosPrinter.Add(printer1);

                t_sys_pos_printer printer2 = new t_sys_pos_printer();
                printer2.dev_name = "Epson TM300兼容针打";
                printer2.dev_std = (int)EnumDev.STANDARD_COM;
                printer2.port_type = "COM";
                printer2.baudrate = 9600;
                printer2.parity = "n";
                printer2.databit = 8;
                printer2.stopbit = 1;
                printer2.flag_dtr = 0;
                printer2.flag_rts = 1;
                printer2.printer_type = (int)EnumPrinterType.NEEDLE_PRINT;
                printer2.printer_delay = 0;
                printer2.printer_init = "27,64";
                printer2.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printer2.printer_cut = "27,105";
                listPosPrinter.Add(printer2);

                t_sys_pos_printer printer3 = new t_sys_pos_printer();
                printer3.dev_name = "Epson TM88III";
                printer3.dev_std = (int)EnumDev.STANDARD_COM;
                printer3.port_type = "COM";
                printer3.baudrate = 9600;
                printer3.parity = "n";
                printer3.databit = 8;
                printer3.stopbit = 1;
                printer3.flag_dtr = 0;
                printer3.flag_rts = 1;
                printer3.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer3.printer_delay = 0;
                printer3.printer_init = "27,64";
                printer3.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printer3.printer_cut = "29,86,66";
                listPosPrinter.Add(printer3);


                t_sys_pos_printer printer4 = new t_sys_pos_printer();
                printer4.dev_name = "EPSON TM-U200";
                printer4.dev_std = (int)EnumDev.STANDARD_COM;
                printer4.port_type = "COM";
                printer4.baudrate = 9600;
                printer4.parity = "n";
                printer4.databit = 8;
                printer4.stopbit = 1;
                printer4.flag_dtr = 0;
                printer4.flag_rts = 1;
                printer4.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer4.printer_delay = 0;
                printer4.printer_init = "27,64";
                printer4.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printer4.printer_cut = "29,86,1";
                listPosPrinter.Add(printer4);


                t_sys_pos_printer printer5 = new t_sys_pos_printer();
                printer5.dev_name = "RP-POS58NS-P热敏并口";
                printer5.dev_std = (int)EnumDev.STANDARD_COM;
                printer5.port_type = "COM";
                printer5.baudrate = 9600;
                printer5.parity = "n";
                printer5.databit = 8;
                printer5.stopbit = 1;
                printer5.flag_dtr = 0;
                printer5.flag_rts = 1;
                printer5.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer5.printer_delay = 0;
                printer5.printer_init = "";
                printer5.printer_big = "27,14,d,27,20";
                printer5.printer_cut = "";
                listPosPrinter.Add(printer5);

                t_sys_pos_printer printer6 = new t_sys_pos_printer();
                printer6.dev_name = "北洋BTP-2001CP热敏";
                printer6.dev_std = (int)EnumDev.STANDARD_COM;
                printer6.port_type = "COM";
                printer6.baudrate = 9600;
                printer6.parity = "n";
                printer6.databit = 8;
                printer6.stopbit = 1;
                printer6.flag_dtr = 0;
                printer6.flag_rts = 1;
                printer6.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer6.printer_delay = 0;
                printer6.printer_init = "27,64";
                printer6.printer_big = "27,14,d,27,20";
                printer6.printer_cut = "29,86,66";
                listPosPrinter.Add(printer6);


                t_sys_pos_printer printer7 = new t_sys_pos_printer();
                printer7.dev_name = "北洋BTP-2002CP热敏";
                printer7.dev_std = (int)EnumDev.STANDARD_COM;
                printer7.port_type = "COM";
                printer7.baudrate = 9600;
                printer7.parity = "n";
                printer7.databit = 8;
                printer7.stopbit = 1;
                printer7.flag_dtr = 0;
                printer7.flag_rts = 1;
                printer7.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer7.printer_delay = 0;
                printer7.printer_init = "";
                printer7.printer_big = "27,14,d,27,20";
                printer7.printer_cut = "29,86,66";
                listPosPrinter.Add(printer7);

                t_sys_pos_printer printer8 = new t_sys_pos_printer();
                printer8.dev_name = "北洋BTP-R350";
                printer8.dev_std = (int)EnumDev.STANDARD_COM;
                printer8.port_type = "COM";
                // This is the only printer preset whose baud rate is not 9600. Changing a value
                // here affects only rows seeded later, because names that already exist are
                // skipped below.
                printer8.baudrate = 38400;
                printer8.parity = "n";
                printer8.databit = 8;
                printer8.stopbit = 1;
                printer8.flag_dtr = 0;
                printer8.flag_rts = 1;
                printer8.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer8.printer_delay = 0;
                printer8.printer_init = "27,64";
                printer8.printer_big = "28,87,1,d,28,87,0";
                printer8.printer_cut = "";
                listPosPrinter.Add(printer8);

                t_sys_pos_printer printer9 = new t_sys_pos_printer();
                printer9.dev_name = "IBM 4614(SureOne)系列";
                printer9.dev_std = (int)EnumDev.STANDARD_COM;
                printer9.port_type = "COM";
                printer9.baudrate = 9600;
                printer9.parity = "n";
                printer9.databit = 8;
                printer9.stopbit = 1;
                printer9.flag_dtr = 0;
                printer9.flag_rts = 1;
                printer9.printer_type = (int)EnumPrinterType.NEEDLE_PRINT;
                printer9.printer_delay = 0;
                printer9.printer_init = "27,64";
                printer9.printer_big = "27,87,49,27,104,49,d,27,87,48,27,104,48";
                printer9.printer_cut = "27,100,49";
                listPosPrinter.Add(printer9);

                t_sys_pos_printer printer10 = new t_sys_pos_printer();
                printer10.dev_name = "思普瑞特SP-POS58热敏";
                printer10.dev_std = (int)EnumDev.STANDARD_COM;
                printer10.port_type = "COM";
                printer10.baudrate = 9600;
                printer10.parity = "n";
                printer10.databit = 8;
                printer10.stopbit = 1;
                printer10.flag_dtr = 0;
                printer10.flag_rts = 1;
                printer10.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer10.printer_delay = 0;
                printer10.printer_init = "";
                printer10.printer_big = "27,14,d,27,20";
                printer10.printer_cut = "";
                listPosPrinter.Add(printer10);

                t_sys_pos_printer printer11 = new t_sys_pos_printer();
                printer11.dev_name = "思普瑞特SP-POS76Ⅱ针打";
                printer11.dev_std = (int)EnumDev.STANDARD_COM;
                printer11.port_type = "COM";
                printer11.baudrate = 9600;
                printer11.parity = "n";
                printer11.databit = 8;
                printer11.stopbit = 1;
                printer11.flag_dtr = 0;
                printer11.flag_rts = 1;
                printer11.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer11.printer_delay = 0;
                printer11.printer_init = "27,64";
                printer11.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printer11.printer_cut = "29,86,1";
                listPosPrinter.Add(printer11);

                t_sys_pos_printer printer12 = new t_sys_pos_printer();
                printer12.dev_name = "思普瑞特SP-POS88Ⅲ热敏";
                printer12.dev_std = (int)EnumDev.STANDARD_COM;
                printer12.port_type = "COM";
                printer12.baudrate = 9600;
                printer12.parity = "n";
                printer12.databit = 8;
                printer12.stopbit = 1;
                printer12.flag_dtr = 0;
                printer12.flag_rts = 1;
                printer12.printer_type = (int)EnumPrinterType.NEEDLE_PRINT;
                printer12.printer_delay = 0;
                printer12.printer_init = "27,64";
                printer12.printer_big = "27,33,33,28,33,12,d,28,33,1,27,33,1";
                printer12.printer_cut = "27,105";
                listPosPrinter.Add(printer12);

                t_sys_pos_printer printer13 = new t_sys_pos_printer();
                printer13.dev_name = "托利多ISMART";
                printer13.dev_std = (int)EnumDev.STANDARD_COM;
                printer13.port_type = "COM";
                printer13.baudrate = 9600;
                printer13.parity = "n";
                printer13.databit = 8;
                printer13.stopbit = 1;
                printer13.flag_dtr = 0;
                printer13.flag_rts = 1;
                printer13.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer13.printer_delay = 0;
                printer13.printer_init = "";
                // This preset and the next one leave both printer_init and printer_big empty, so
                // printer_cut is their only command.
                printer13.printer_big = "";
                printer13.printer_cut = "27,105";
                listPosPrinter.Add(printer13);

                t_sys_pos_printer printer14 = new t_sys_pos_printer();
                printer14.dev_name = "寺冈RM-5800/RM-5801";
                printer14.dev_std = (int)EnumDev.STANDARD_COM;
                printer14.port_type = "COM";
                printer14.baudrate = 9600;
                printer14.parity = "n";
                printer14.databit = 8;
                printer14.stopbit = 1;
                printer14.flag_dtr = 0;
                printer14.flag_rts = 1;
                printer14.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer14.printer_delay = 0;
                printer14.printer_init = "";
                printer14.printer_big = "";
                printer14.printer_cut = "27,105";
                listPosPrinter.Add(printer14);

                t_sys_pos_printer printer15 = new t_sys_pos_printer();
                printer15.dev_name = "AW TH-58";
                printer15.dev_std = (int)EnumDev.STANDARD_COM;
                printer15.port_type = "COM";
                printer15.baudrate = 9600;
                printer15.parity = "n";
                printer15.databit = 8;
                printer15.stopbit = 1;
                printer15.flag_dtr = 0;
                printer15.flag_rts = 1;
                printer15.printer_type = (int)EnumPrinterType.RECEPT_PRINT;
                printer15.printer_delay = 0;
                printer15.printer_init = "27,64";
                printer15.printer_big = "27,14";
                printer15.printer_cut = "";
                listPosPrinter.Add(printer15);

                // Presets are inserted in list order, one at a time.
                foreach (t_sys_pos_printer temp in listPosPrinter)
                {
                    // A preset is added only when GetPosPrinter returns null for its dev_name. A
                    // stored row under that name, including one a user has since edited, is left
                    // as it is, and re-running the import skips it.
                    if (GetPosPrinter(temp.dev_name) == null)
                    {
                        // dev_std is set to STANDARD_COM again just before the insert, so every
                        // seeded row carries that value whatever the preset assigned.
                        temp.dev_std = (int)EnumDev.STANDARD_COM;
                        // Only an exception from AddPosPrinter interrupts the loop. Presets
                        // inserted before the throw are not removed by this method.
                        AddPosPrinter(temp);
                    }
                }

                // True is returned whenever the loop finishes, including the case where every
                // preset already existed and nothing was inserted.
                return true;
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception with the original message, not the original
                // exception type.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 导入常用顾显设备
        /// </summary>
        /// <returns></returns>
        public bool AddMostPosDisplayer()
        {
            // Follows the same stage-then-insert pattern as the printer import, using 7 display
            // presets, GetPosDisplay for the name check and AddPosDisplayer for the insert.
            try
            {
                List<t_sys_pos_display> listPosDipsplayer = new List<t_sys_pos_display>();

                // Display presets share port type COM, parity "n", 8 data bits, 1 stop bit, and
                // DTR and RTS flags of 0. Their baud rate is either 2400 or 9600. disp_lines and
                // disp_length give the configured rows and characters per row: 1 line of 8 here
                // versus 2 lines of 20 in the second preset.
                t_sys_pos_display posdisp1 = new t_sys_pos_display();
                posdisp1.dev_name = "PD－VFD8CV";
                posdisp1.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp1.port_type = "COM";
                posdisp1.baudrate = 2400;
                posdisp1.parity = "n";
                posdisp1.databit = 8;
                posdisp1.stopbit = 1;
                posdisp1.flag_dtr = 0;
                posdisp1.flag_rts = 0;
                // Across these presets, disp_lang takes one of three values: "di", "en" or "cn".
                posdisp1.disp_lang = "di";
                posdisp1.disp_lines = 1;
                posdisp1.disp_length = 8;
                // None of the seven presets assigns func_sound or sound_cmd1 to sound_cmd3.
                // AddPosDisplayer therefore writes whatever the new entity holds for those fields.
                posdisp1.disp_cmd_10 = "";
                posdisp1.disp_cmd_11 = "27,81,65,d,13";
                posdisp1.disp_cmd_12 = "";
                posdisp1.disp_cmd_20 = "";
                posdisp1.disp_cmd_21 = "";
                posdisp1.disp_cmd_22 = "";
                posdisp1.disp_light = 1;
                // In this preset, the five strings disp_black through disp_chge share their first
                // two numbers and differ only in the last one. The second, third and sixth presets
                // leave all five empty.
                posdisp1.disp_black = "27,115,48";
                posdisp1.disp_price = "27,115,49";
                posdisp1.disp_total = "27,115,50";
                posdisp1.disp_paid = "27,115,51";
                posdisp1.disp_chge = "27,115,52";
                listPosDipsplayer.Add(posdisp1);

                // Like the first preset, this one never assigns init_cmd. These two are the only
                // presets that leave it unset; the rest assign it explicitly, even when the value
                // is empty.
                t_sys_pos_display posdisp2 = new t_sys_pos_display();
                posdisp2.dev_name = "HP-PD220VFD-NQ";
                posdisp2.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp2.port_type = "COM";
                posdisp2.baudrate = 9600;
                posdisp2.parity = "n";
                posdisp2.databit = 8;
                posdisp2.stopbit = 1;
                posdisp2.flag_dtr = 0;
                posdisp2.flag_rts = 0;
                posdisp2.disp_lang = "en";
                posdisp2.disp_lines = 2;
                posdisp2.disp_length = 20;
                posdisp2.disp_cmd_10 = "";
                posdisp2.disp_cmd_11 = "27,76,65,d,13";
                posdisp2.disp_cmd_12 = "";
                posdisp2.disp_cmd_20 = "";
                posdisp2.disp_cmd_21 = "27,81,66,d,13";
                posdisp2.disp_cmd_22 = "";
                posdisp2.disp_light = 1;
                posdisp2.disp_black = "";
                posdisp2.disp_price = "";
                posdisp2.disp_total = "";
                posdisp2.disp_paid = "";
                posdisp2.disp_chge = "";
                listPosDipsplayer.Add(posdisp2);

                t_sys_pos_display posdisp3 = new t_sys_pos_display();
                // This preset sets disp_light to 0 and every command string to empty, so it stores
                // only port settings and display size.
                posdisp3.dev_name = "IBM POS300/4614 P80";
                posdisp3.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp3.init_cmd = "";
                posdisp3.port_type = "COM";
                posdisp3.baudrate = 9600;
                posdisp3.parity = "n";
                posdisp3.databit = 8;
                posdisp3.stopbit = 1;
                posdisp3.flag_dtr = 0;
                posdisp3.flag_rts = 0;
                posdisp3.disp_lang = "en";
                posdisp3.disp_lines = 2;
                posdisp3.disp_length = 20;
                posdisp3.disp_cmd_10 = "";
                posdisp3.disp_cmd_11 = "";
                posdisp3.disp_cmd_12 = "";
                posdisp3.disp_cmd_20 = "";
                posdisp3.disp_cmd_21 = "";
                posdisp3.disp_cmd_22 = "";
                posdisp3.disp_light = 0;
                posdisp3.disp_black = "";
                posdisp3.disp_price = "";
                posdisp3.disp_total = "";
                posdisp3.disp_paid = "";
                posdisp3.disp_chge = "";
                listPosDipsplayer.Add(posdisp3);

                t_sys_pos_display posdisp4 = new t_sys_pos_display();
                posdisp4.dev_name = "甘雨GY-1008L";
                posdisp4.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp4.init_cmd = "27,64";
                posdisp4.port_type = "COM";
                posdisp4.baudrate = 2400;
                posdisp4.parity = "n";
                posdisp4.databit = 8;
                posdisp4.stopbit = 1;
                posdisp4.flag_dtr = 0;
                posdisp4.flag_rts = 0;
                posdisp4.disp_lang = "di";
                posdisp4.disp_lines = 1;
                posdisp4.disp_length = 8;
                posdisp4.disp_cmd_10 = "";
                posdisp4.disp_cmd_11 = "27,81,d,13";
                posdisp4.disp_cmd_12 = "";
                posdisp4.disp_cmd_20 = "";
                posdisp4.disp_cmd_21 = "";
                posdisp4.disp_cmd_22 = "";
                posdisp4.disp_light = 1;
                // Here disp_price is assigned before disp_black. Assignment order has no effect;
                // only the value each column receives matters.
                posdisp4.disp_price = "27,115,48";
                posdisp4.disp_black = "27,115,50";
                posdisp4.disp_total = "27,115,51";
                posdisp4.disp_paid = "27,115,52";
                posdisp4.disp_chge = "27,115,53";
                listPosDipsplayer.Add(posdisp4);

                t_sys_pos_display posdisp5 = new t_sys_pos_display();
                posdisp5.dev_name = "Posiflex PD-100";
                posdisp5.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp5.init_cmd = "21,20,02";
                posdisp5.port_type = "COM";
                posdisp5.baudrate = 2400;
                posdisp5.parity = "n";
                posdisp5.databit = 8;
                posdisp5.stopbit = 1;
                posdisp5.flag_dtr = 0;
                posdisp5.flag_rts = 0;
                posdisp5.disp_lang = "di";
                posdisp5.disp_lines = 1;
                posdisp5.disp_length = 8;
                posdisp5.disp_cmd_10 = "";
                posdisp5.disp_cmd_11 = "21,02,d,13";
                posdisp5.disp_cmd_12 = "";
                posdisp5.disp_cmd_20 = "";
                posdisp5.disp_cmd_21 = "";
                posdisp5.disp_cmd_22 = "";
                posdisp5.disp_light = 1;
                posdisp5.disp_price = "";
                posdisp5.disp_black = "";
                // Among the five amount commands, only disp_total is non-empty for this preset.
                posdisp5.disp_total = "21,01,48,01";
                posdisp5.disp_paid = "";
                posdisp5.disp_chge = "";
                listPosDipsplayer.Add(posdisp5);

                t_sys_pos_display posdisp6 = new t_sys_pos_display();
                posdisp6.dev_name = "PD8000A";
                posdisp6.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp6.init_cmd = "31,17";
                posdisp6.port_type = "COM";
                posdisp6.baudrate = 2400;
                posdisp6.parity = "n";
                posdisp6.databit = 8;
                posdisp6.stopbit = 1;
                posdisp6.flag_dtr = 0;
                posdisp6.flag_rts = 0;
                posdisp6.disp_lang = "cn";
                posdisp6.disp_lines = 2;
                posdisp6.disp_length = 8;
                posdisp6.disp_cmd_10 = "";
                posdisp6.disp_cmd_11 = "31,";
                posdisp6.disp_cmd_12 = "";
                posdisp6.disp_cmd_20 = "";
                posdisp6.disp_cmd_21 = "";
                posdisp6.disp_cmd_22 = "";
                posdisp6.disp_light = 0;
                posdisp6.disp_price = "";
                posdisp6.disp_black = "";
                posdisp6.disp_total = "";
                posdisp6.disp_paid = "";
                posdisp6.disp_chge = "";
                listPosDipsplayer.Add(posdisp6);


                t_sys_pos_display posdisp7 = new t_sys_pos_display();
                posdisp7.dev_name = "海信HK_VC110";
                posdisp7.dev_std = (int)EnumDev.STANDARD_COM;
                posdisp7.init_cmd = "27,64";
                posdisp7.port_type = "COM";
                posdisp7.baudrate = 9600;
                posdisp7.parity = "n";
                posdisp7.databit = 8;
                posdisp7.stopbit = 1;
                posdisp7.flag_dtr = 0;
                posdisp7.flag_rts = 0;
                posdisp7.disp_lang = "di";
                posdisp7.disp_lines = 1;
                posdisp7.disp_length = 10;
                // This is the only display preset with a non-empty disp_cmd_10.
                posdisp7.disp_cmd_10 = "12";
                posdisp7.disp_cmd_11 = "27,81,65,d,13";
                posdisp7.disp_cmd_12 = "";
                posdisp7.disp_cmd_20 = "";
                posdisp7.disp_cmd_21 = "";
                posdisp7.disp_cmd_22 = "";
                posdisp7.disp_light = 1;
                posdisp7.disp_price = "27,115,1";
                posdisp7.disp_black = "27,115,0";
                posdisp7.disp_total = "27,115,2";
                posdisp7.disp_paid = "27,115,3";
                posdisp7.disp_chge = "27,115,4";
                listPosDipsplayer.Add(posdisp7);


                // Each insert is gated by a GetPosDisplay lookup on dev_name, exactly as in the
                // printer import, and entries are processed in list order.
                foreach (t_sys_pos_display temp in listPosDipsplayer)
                {
                    if (GetPosDisplay(temp.dev_name) == null)
                    {
                        // Forcing dev_std to STANDARD_COM here means every seeded display row
                        // carries it, whatever the preset set.
                        temp.dev_std = (int)EnumDev.STANDARD_COM;
                        // Only an exception from AddPosDisplayer ends the loop early. Displays
                        // already inserted by then stay in the table.
                        AddPosDisplayer(temp);
                    }
                }

                // True is returned even when every preset was already present and nothing was
                // written.
                return true;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }


        #endregion

        #region 功能键相关
        /// <summary>
        /// 判断功能键是否存在
        /// </summary>
        /// <param name="custFunc"></param>
        /// <returns></returns>
        public bool isExistPosFuncKey(string custFunc)
        {
            object obj1 = null;
            //sql语句
            string sqlEx = "select func_id from t_rm_function where func_id = @funcId ";
            // Reports whether t_rm_function holds the given func_id by reading a single scalar
            // value.
            try
            {
                obj1 = dbPosItem.GetObjectSingle(sqlEx, new SQLiteParameter("@funcId", custFunc));
                // Three results count as missing: null, DBNull.Value and an empty string. For
                // example, if custFunc is "" and a row with an empty func_id exists, the query
                // matches yet the method returns false.
                if (obj1 == null || obj1 == DBNull.Value || obj1.Equals(string.Empty))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is caught and rewrapped with its message. Any other
                // exception type passes to the caller unchanged.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// 2018年10月15日补充：删除POS本地的功能键设置记录
        /// </summary>
        /// <returns></returns>
        public bool DeletePosfuncKey()
        {
            // No WHERE clause is used, so every row of t_rm_function is removed.
            string strSql = " delete from t_rm_function ";
            // True only when at least one row was deleted. An already empty table gives false,
            // which does not indicate that the delete failed.
            return dbPosItem.ExecuteSql(strSql) > 0;
        }

        /// <summary>
        /// 2018年10月15日补充：删除自定义支付方式的功能键设置记录
        /// </summary>
        /// <returns></returns>
        public bool DeleteCustPayfuncKey()
        {
            // Deletes rows whose func_id starts with '#', unless the id equals '#' plus the
            // pay_way of a t_bd_payment_info row that has pay_flag '0' and a code outside the
            // fixed list. For example, with such a row for pay_way 'ABC', '#ABC' is kept, while
            // '#RMB' is deleted because RMB is in the list. Rows not starting with '#' are never
            // touched. Under SQL NOT IN rules, a single NULL from the subquery makes the test NULL
            // for every row, and then nothing is deleted.
            string strSql = " delete from t_rm_function where func_id like '#%' and func_id not in \r\n                               (select '#'||pay_way\r\n                                from t_bd_payment_info\r\n                                where pay_flag = '0' and pay_way not in ('CFP','CHG','CHQ','CRD','DJF','DZ','GZH','HKD','JD','MT','RMB','SAV','SHC','SHP','USD','VIP','WXF','WZF','ZFB')\r\n                                union all\r\n                                select '!'||pay_way \r\n                                from t_bd_payment_info where pay_flag = '0' and pay_memo like '系统默认' )";
            // As with the full wipe, the result is true only when at least one row went away.
            // Having nothing to remove returns false.
            return dbPosItem.ExecuteSql(strSql) > 0;
        }




        #endregion
    }
}
