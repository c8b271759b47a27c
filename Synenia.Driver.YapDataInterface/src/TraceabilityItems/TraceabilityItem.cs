using System;
using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace TraceabilityItems
{
    /// <summary>
    /// Traceability details for one meat item; text fields start as empty strings and object fields
    /// start as fresh instances, so a new item can be read without null checks until a setter
    /// stores null.
    /// </summary>
    internal class TraceabilityItem :
        IYapNETTraceabilityItem
    {
        private string contref = "";
        /// <summary>
        /// Contact reference code
        /// </summary>
        public string ContactReference
        {
            get { return contref; }
            set { contref = value; }
        }


        private string type = "";
        /// <summary>
        /// Type of the item
        /// </summary>
        public string Type
        {
            get { return type; }
            set { type = value; }
        }


        private string supname = "";
        /// <summary>
        /// Name of the supplier
        /// </summary>
        public string SupplierName
        {
            get { return supname; }
            set { supname = value; }
        }


        private string supcode = "";
        /// <summary>
        /// Code of the supplier
        /// </summary>
        public string SupplierCode
        {
            get { return supcode; }
            set { supcode = value; }
        }


        private string supaddr1 = "";
        /// <summary>
        /// Supplier's address 1
        /// </summary>
        public string SupplierAddress1
        {
            get { return supaddr1; }
            set { supaddr1 = value; }
        }


        private string supaddr2 = "";
        /// <summary>
        /// Supplier's address 2
        /// </summary>
        public string SupplierAddress2
        {
            get { return supaddr2; }
            set { supaddr2 = value; }
        }


        /// <summary>
        /// Held as an int, so any fractional weight must be scaled by the caller before storing.
        /// </summary>
        private int weight = 0;
        /// <summary>
        /// Weight of the item
        /// </summary>
        public int Weight
        {
            get { return weight; }
            set { weight = value; }
        }


        private string refcode = "";
        /// <summary>
        /// Reference code of the item
        /// </summary>
        public string ReferenceCode
        {
            get { return refcode; }
            set { refcode = value; }
        }


        /// <summary>
        /// Held as text, not DateTime; no format is enforced here.
        /// </summary>
        private string refdate = "";
        /// <summary>
        /// Date of the reference
        /// </summary>
        public string ReferenceDate
        {
            get { return refdate; }
            set { refdate = value; }
        }


        private string gtinnumber = "";
        /// <summary>
        /// GTIN number
        /// </summary>
        public string GtinNumber
        {
            get { return gtinnumber; }
            set { gtinnumber = value; }
        }


        private string lotnumber = "";
        /// <summary>
        /// Lot number
        /// </summary>
        public string LotNumber
        {
            get { return lotnumber; }
            set { lotnumber = value; }
        }


        private string number = "";
        /// <summary>
        /// Number
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }


        /// <summary>
        /// Each new item gets its own YapDataTextAndFont, so editing one item's country does not
        /// change another's.
        /// </summary>
        private IYapDataTextAndFont bornctry = new YapDataTextAndFont();
        /// <summary>
        /// Born country
        /// </summary>
        public IYapDataTextAndFont BornCountry
        {
            get { return bornctry; }
            set { bornctry = value; }
        }


        /// <summary>
        /// Starts at -1 rather than 0, so -1 marks a country ID that was never set; the same holds
        /// for the other country IDs.
        /// </summary>
        private int bornctryID = -1;
        /// <summary>
        /// Born country's ID
        /// </summary>
        public int BornCountryID
        {
            get { return bornctryID; }
            set { bornctryID = value; }
        }


        private string earTag = "";
        /// <summary>
        /// Ear tag
        /// </summary>
        public string EarTag
        {
            get { return earTag; }
            set { earTag = value; }
        }


        private IYapDataTextAndFont breed = new YapDataTextAndFont();
        /// <summary>
        /// Breed
        /// </summary>
        public IYapDataTextAndFont Breed
        {
            get { return breed; }
            set { breed = value; }
        }


        private string kind = "";
        /// <summary>
        /// Kind
        /// </summary>
        public string Kind
        {
            get { return kind; }
            set { kind = value; }
        }


        private IYapDataTextAndFont slaughterhouse = new YapDataTextAndFont();
        /// <summary>
        /// Slaughter house
        /// </summary>
        public IYapDataTextAndFont SlaughterHouse
        {
            get { return slaughterhouse; }
            set { slaughterhouse = value; }
        }


        private IYapDataTextAndFont slghctry = new YapDataTextAndFont();
        /// <summary>
        /// Slaughter house's country
        /// </summary>
        public IYapDataTextAndFont SlaughterHouseCountry
        {
            get { return slghctry; }
            set { slghctry = value; }
        }


        private int slghctryID = -1;
        /// <summary>
        /// Slaughter house's country ID
        /// </summary>
        public int SlaughterHouseCountryID
        {
            get { return slghctryID; }
            set { slghctryID = value; }
        }


        /// <summary>
        /// Held as text like ReferenceDate, with no format enforced.
        /// </summary>
        private string eatdate = "";
        /// <summary>
        /// Date of eating
        /// </summary>
        public string EatDate
        {
            get { return eatdate; }
            set { eatdate = value; }
        }


        private IYapDataTextAndFont countryorg = new YapDataTextAndFont();
        /// <summary>
        /// Country of origin
        /// </summary>
        public IYapDataTextAndFont CountryOfOrigin
        {
            get { return countryorg; }
            set { countryorg = value; }
        }


        private int countryorgID = -1;
        /// <summary>
        /// Country org ID
        /// </summary>
        public int CountryOfOriginID
        {
            get { return countryorgID; }
            set { countryorgID = value; }
        }


        /// <summary>
        /// Each item starts with its own empty list; the setter replaces the list reference rather
        /// than copying entries.
        /// </summary>
        private List<IYapDataTextAndFont> fattenctrylist = new List<IYapDataTextAndFont>();
        /// <summary>
        /// List of fatten countries
        /// </summary>
        public List<IYapDataTextAndFont> FattenCountries
        {
            get { return fattenctrylist; }
            set { fattenctrylist = value; }
        }


        /// <summary>
        /// Kept separately from FattenCountries; nothing here keeps the two lists the same length
        /// or order.
        /// </summary>
        private List<int> fattenctrylistID = new List<int>();
        /// <summary>
        /// List of fatten countries' IDs
        /// </summary>
        public List<int> FattenCountriesListID
        {
            get { return fattenctrylistID; }
            set { fattenctrylistID = value; }
        }


        /// <summary>
        /// Starts empty, so an item with no cutting halls has a list with zero entries rather than
        /// null.
        /// </summary>
        private List<IYapNETCuttingHallsItem> cutlist = new List<IYapNETCuttingHallsItem>();
        /// <summary>
        /// List of cutting houses
        /// </summary>
        public List<IYapNETCuttingHallsItem> CuttingHallsList
        {
            get { return cutlist; }
            set { cutlist = value; }
        }


        private string catgr = "";
        /// <summary>
        /// Category
        /// </summary>
        public string Category
        {
            get { return catgr; }
            set { catgr = value; }
        }


        private string linkedgtin = "";
        /// <summary>
        /// Linked GTIN number
        /// </summary>
        public string LinkedGTINNumber
        {
            get { return linkedgtin; }
            set { linkedgtin = value; }
        }
    }
}
