/*
 * Lottery draw settings for a shop: six award/num/fullmoney slot groups, related items in
 * RefItems, and a Conditions list kept sorted by AddCondition. The constructor creates only
 * Conditions, so RefItems stays null until assigned.
 */
using System.Collections.Generic;

namespace eShop5POS.MODEL
{
    public class t_wx_lottery_draw_info
    {
        public long id { get; set; }
        public string shopid { get; set; }
        public string typeflag { get; set; }
        public long award_id { get; set; }
        public long award_id2 { get; set; }
        public long award_id3 { get; set; }
        public long award_id4 { get; set; }
        public long award_id5 { get; set; }
        public long award_id6 { get; set; }
        public int num { get; set; }
        public int num2 { get; set; }
        public int num3 { get; set; }
        public int num4 { get; set; }
        public int num5 { get; set; }
        public int num6 { get; set; }
        public decimal fullmoney { get; set; }
        public decimal fullmoney2 { get; set; }
        public decimal fullmoney3 { get; set; }
        public decimal fullmoney4 { get; set; }
        public decimal fullmoney5 { get; set; }
        public decimal fullmoney6 { get; set; }
        public List<t_wx_relevance_info> RefItems { get; set; }
        public List<DrawCondition> Conditions { get; set; }

        public t_wx_lottery_draw_info()
        {
            this.Conditions = new List<DrawCondition>();
        }

        /// <summary>
        /// Inserts a condition while keeping Conditions in ascending Amount order; amounts of zero
        /// or below are ignored. It inserts before the first entry with a strictly larger Amount,
        /// so equal amounts land after existing ones. With amounts [50, 100], adding 80 finds index
        /// 1 and gives [50, 80, 100], and adding another 100 finds no larger entry and appends.
        /// </summary>
        public void AddCondition(long awardId,decimal amount,int n)
        {
            if (amount <= 0M)
            {
                return;
            }

            DrawCondition c = new DrawCondition();
            c.AwardId = awardId;
            c.Amount = amount;
            c.Num = n;
            int index = -1;
            for (int i = 0; i < Conditions.Count; i++)
            {
                if (c.Amount < Conditions[i].Amount)
                {
                    index = i;
                    break;
                }
            }
            if (index > -1)
            {
                Conditions.Insert(index, c);
            }
            else
            {
                Conditions.Add(c);
            }
        }
    }

    public class t_wx_relevance_info
    {
        public string item_no { get; set; }
        public long awardorder_id { get; set; }
    }

    /// <summary>
    /// One entry of the sorted Conditions list, holding the award ID, amount and count passed to
    /// AddCondition.
    /// </summary>
    public class DrawCondition
    {
        public long AwardId { get; set; }
        public decimal Amount { get; set; }
        public int Num { get; set; }
    }
}
