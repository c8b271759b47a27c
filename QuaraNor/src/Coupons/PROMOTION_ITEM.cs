/*
 * One promotion pattern from the coupon service, copied field by field in GetPromotionsList; its
 * pattern_id is what IssueCoupon and UseCoupon accept.
 */
using System;
using System.Text;
using QuaraNor.WsRefCoupons;

namespace QuaraNor.Coupons
{
    public struct PROMOTION_ITEM
    {
        public int pattern_id;
        public string name;
        public DateTime valid_from;
        public DateTime valid_to;
        public string mode_description;
        public string type_description;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Prints one padded name and value line per field, in declaration order, each ending
            // in a newline.
            sb.AppendFormat(
                "pattern_id         {0}\n" +
                "name               {1}\n" +
                "valid_from         {2}\n" +
                "valid_to           {3}\n" +
                "mode_description   {4}\n" +
                "type_description   {5}\n",
                this.pattern_id, this.name, this.valid_from, this.valid_to, this.mode_description, this.type_description
                );
            return sb.ToString();
        }
    }
}
