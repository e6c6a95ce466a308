using System;
using System.Globalization;

namespace EVMETOR.MODEL
{
    /// <summary>
    /// 农历日期：给定公历日期的农历年、月、日（闰月与其前一个月同号）
    /// </summary>
    public class ChineseCalendar
    {
        private static readonly ChineseLunisolarCalendar _calendar = new ChineseLunisolarCalendar();

        public ChineseCalendar(DateTime date)
        {
            DateTime day = date.Date;
            this.ChineseYear = _calendar.GetYear(day);
            int month = _calendar.GetMonth(day);
            int leapMonth = _calendar.GetLeapMonth(this.ChineseYear);
            // GetMonth 把闰月算作单独一个月（1..13），闰月及其后的月份减一还原为农历月号
            if (leapMonth > 0 && month >= leapMonth)
                month--;
            this.ChineseMonth = month;
            this.ChineseDay = _calendar.GetDayOfMonth(day);
        }

        public int ChineseYear { get; private set; }

        public int ChineseMonth { get; private set; }

        public int ChineseDay { get; private set; }
    }
}
