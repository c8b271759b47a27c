/*
 * Prize entry that GetPrizeList fills from each service id and label.
 */
using QuaraNor.WsRefLoyalty;

namespace QuaraNor.Loyalty
{
    public struct PRIZE_ITEM
    {
        public int id;
        public string label;
    }
}
