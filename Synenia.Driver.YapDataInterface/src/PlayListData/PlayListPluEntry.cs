/*
 * Implements IYapSMEth_PlayListPlu as a plain holder for one Plu string, which starts empty rather
 * than null and is replaced whole by the setter.
 */
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace PlayListData
{
    internal class PlayListPluEntry : IYapSMEth_PlayListPlu
    {
        private string _Plu;

        public PlayListPluEntry()
        {
            _Plu = "";
        }

        public string Plu
        {
            get
            {
                return _Plu;
            }
            set
            {
                _Plu = value;
            }
        }
    }
}
