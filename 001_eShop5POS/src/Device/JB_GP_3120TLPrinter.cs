/*
 * Prints one receipt label on a TSC-command printer using the TSCLIB functions inherited from
 * LabelPrinter. PrintLabel(LabelData) opens the port named in the settings, sets the label size
 * and direction, and clears the buffer. It then draws each enabled field as a Windows-font text
 * row, moving a running y position down after each row. Finally it prints one copy and closes the
 * port. Which rows appear depends on the static switches in LabelPrinterSetting, a global
 * card-number flag, and whether the matching data is present.
 */
using System;
using System.Windows.Forms;

namespace eShop5POS.Device
{
	/// <summary>
	/// 江边 GP-3120TL 孔半切型标签打印机
	/// </summary>
	public class JB_GP_3120TLPrinter : LabelPrinter
	{
		 

		public JB_GP_3120TLPrinter(LabelPrinterSetting setting )
			: base(setting)
		{
		}

		public override void PrintLabel()
		{
		}

		public override void PrintLabel(LabelData label)
		{
            // Any result other than 1 shows a message, sets IsBreak and returns before any command
            // is sent.
            int openResult = JB_GP_3120TLPrinter.openport(this.PrinterSetting.PrinterName);
			if (openResult != 1)
			{
				MessageBox.Show("标签打印机驱动名称不存在!", RetailGlobal.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.IsBreak = true;
				return;
			}
			try
			{
                // Width and height come from this instance's settings and are passed as strings,
                // as setup declares them; the other setup arguments are fixed.
                JB_GP_3120TLPrinter.setup(this.PrinterSetting.LabelWidth.ToString(), this.PrinterSetting.LabelHeight.ToString(), "1", "10", "0", "2", "0");
                JB_GP_3120TLPrinter.sendcommand("DIRECTION 1");
                JB_GP_3120TLPrinter.clearbuffer();
				// l is the y position of the next row, starting at 20; index is one more than the
				// number of rows drawn so far.
				int l = 20;
				int index = 1;//打印行

				string printText = String.Empty;
				bool isNextLine = false;//非新一行

				if (LabelPrinterSetting.ItemNameVisible && !String.IsNullOrEmpty(label.ItemName))//商品名称
				{
					// The name is cut to its first six characters and followed by the piece number
					// over the total, such as 2/3.
					string lblItemName = label.ItemName.Length>6?label.ItemName.Substring(0,6):label.ItemName;
				    JB_GP_3120TLPrinter.windowsfont(10, l, (int)(this.PrinterSetting.RowHeight * 1.5), 0, 2, 0, "宋体", lblItemName+" "+string.Format("{0}/{1}", label.PCNo, label.TotalPC)); 
					// The name row uses 1.5 × RowHeight, so with RowHeight 20 the next row starts
					// at 20 + 35 × 1 = 55.
					l = 20 + (int)(this.PrinterSetting.RowHeight*1.5+5) * index;
					index++;
					isNextLine = true;
				}

				string printLabelCardNo;
				if (RetailGlobal.PrintLabelCardNo && !String.IsNullOrEmpty(label.LabelCardNo))
				{
					printLabelCardNo = string.Format("牌号:{0}\t", label.LabelCardNo);
				    JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", printLabelCardNo);
					if (isNextLine)
					{
						// This row follows the taller name row: with RowHeight 20 and index 2, l =
						// 20 + 25 × 1 + 35 = 80, which is 55 plus one normal row of 25.
						l = 20 + (this.PrinterSetting.RowHeight + 5) * (index - 1) + (int)(this.PrinterSetting.RowHeight * 1.5 + 5);
					}
					else
					{
						// With no name row, index is 1 and the next row sits one normal row below
						// the start, at 20 + RowHeight + 5.
						l = 20 + (this.PrinterSetting.RowHeight + 5) * index;
					}
					index++;
				}

				// Only the last four characters of the sale number are shown, so a number shorter
				// than four is skipped; P000123 prints as 0123.
				if (LabelPrinterSetting.SheetNoVisible && !String.IsNullOrEmpty(label.PayNo)&&label.PayNo.Length>=4)
				{
					printText = string.Format("单号:{0}\t", label.PayNo.Substring(label.PayNo.Length - 4, 4));
				}

				if (printText.Length > 0)
				{
					//单号大号
					if (LabelPrinterSetting.SheetNoBig)
					{
						JB_GP_3120TLPrinter.windowsfont(10, l, (int)(this.PrinterSetting.RowHeight * 1.5), 0, 0, 0, "宋体", printText);
						l += (int)(this.PrinterSetting.RowHeight * 1.5) + 5;
					}
					else
					{
						JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", printText);
						l += this.PrinterSetting.RowHeight + 5;
					}
					index++;
				}

				// printText is cleared so that the sheet number is not repeated in the price row.
				printText = string.Empty;

				// The text is a two-digit year plus zero-padded month and day from BillDate, then
				// the unpadded hour and minute of the current clock.
				if (LabelPrinterSetting.DateVisible)
				{
					//日期
                    JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", string.Format("{0}{1}{2} {3}:{4}", label.BillDate.Year.ToString().Substring(2), label.BillDate.Month.ToString().PadLeft(2, '0'), label.BillDate.Day.ToString().PadLeft(2, '0'), DateTime.Now.Hour, DateTime.Now.Minute));
					l += this.PrinterSetting.RowHeight + 5;
					index++ ;
				}

			if (LabelPrinterSetting.PriceVisible&&label.SuitFlag != "N")
			{
				//单价
				printText += (string.Format("单价:{0}\t", label.Price.ToString("0.00")));
			}

			if (printText.Length>0)
			{
                JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", printText);
				l += this.PrinterSetting.RowHeight + 5;
				index++;
			}

			
				if (LabelPrinterSetting.MethodVisible && !String.IsNullOrEmpty(label.ZFDetail))
				{
					//支付方式
                    JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", label.ZFDetail);
					l += this.PrinterSetting.RowHeight + 5;
					index++;
				}
				if (LabelPrinterSetting.BranchVisible && !String.IsNullOrEmpty(label.CompanyName))
				{
					//公司名称
                    JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", LabelPrinterSetting.BranchHeadTitle + label.CompanyName);
					l += this.PrinterSetting.RowHeight + 5;
					index++;
				}

				if (LabelPrinterSetting.BranchTelVisible && !String.IsNullOrEmpty(label.BranchTel))
				{
					//公司电话
                    JB_GP_3120TLPrinter.windowsfont(10, l, this.PrinterSetting.RowHeight, 0, 0, 0, "宋体", label.BranchTel);
				}
                // The telephone row, if drawn, is the last one, so l is not advanced; one set of
                // one copy is printed, then the port is closed.
                JB_GP_3120TLPrinter.printlabel("1", "1");
                JB_GP_3120TLPrinter.closeport();
			}
			catch (Exception eerr)
			{
				// Exceptions from any call above are shown in a message box and not rethrown.
				MessageBox.Show(eerr.Message, RetailGlobal.AppTitle);
			}

		}
	}
}
