/*
 * Describes one cutting hall as a country id plus two text-and-font objects, one for the country
 * and one for the hall.
 */
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace CuttingHallsItems
{
    internal class CuttingHallsItem2 : IYapNETCuttingHallsItem
    {
        private IYapDataTextAndFont country;
        private int countryId;
        private IYapDataTextAndFont cuttingHall;

        public CuttingHallsItem2()
            : base()
        {
            // Each instance creates its own text-and-font objects, so Country and CuttingHall are
            // non-null from construction and not shared between items.
            this.cuttingHall = new YapDataTextAndFont();

            this.countryId = -1;

            this.country = new YapDataTextAndFont();
        }

        public IYapDataTextAndFont Country
        {
            get
            {
                return this.country;
            }

            // The setter keeps the passed reference as is: null is accepted, and later edits made
            // through the caller's reference show up here.
            set
            {
                this.country = value;
            }
        }

        public int CountryID
        {
            get
            {
                return this.countryId;
            }

            set
            {
                this.countryId = value;
            }
        }

        public IYapDataTextAndFont CuttingHall
        {
            get
            {
                return this.cuttingHall;
            }

            set
            {
                this.cuttingHall = value;
            }
        }
    }
}
