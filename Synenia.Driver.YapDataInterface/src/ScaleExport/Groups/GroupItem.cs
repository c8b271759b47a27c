/*
 * Holds one product group record: main and additional barcodes, a list of barcode options, two
 * label strings, an identifier, a description and three font names. The constructor sets every
 * string to an empty string and creates an empty option list, so a fresh object has no null
 * members. Each property only reads or writes its field, with no checks or conversion.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDataInterface.DataObjects;


namespace ScaleExport.Groups
{
    #region IYapLanvovo_Group Members
    class GroupItem : IYapLanvovo_Group
    {
        /// <summary>
        /// NoInlining keeps this constructor as a separate call rather than being inlined by the
        /// JIT.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GroupItem()
        {
            // An empty list lets callers add barcode options straight away.
            barCodeOptionList = new List<IYapLanvovo_BarCodeOptionItem>();
            // Empty strings rather than null mean Length, comparisons and concatenation work on a
            // new group without guards.
            barCodeMain = "";
            barCodeAdditional = "";
            label1 = "";
            label2 = "";
            id = "";
            additionalInfoFont = "";
            nameFont = "";
            ingredientsFont = "";
            description = "";
        }

        string barCodeMain;
        public string BarCodeMain
        {
            get { return barCodeMain; }
            set { barCodeMain = value; }
        }

        string barCodeAdditional;
        public string BarCodeAdditional
        {
            get { return barCodeAdditional; }
            set { barCodeAdditional = value; }
        }

        List<IYapLanvovo_BarCodeOptionItem> barCodeOptionList;
        /// <summary>
        /// Returned by reference; the setter can replace the list with another or with null.
        /// </summary>
        public List<IYapLanvovo_BarCodeOptionItem> BarCodeOptionList
        {
            get { return barCodeOptionList; }
            set { barCodeOptionList = value; }
        }

        string label1;
        /// <summary>
        /// Etykieta1 and Etykieta2 are backed by label1 and label2.
        /// </summary>
        public string Etykieta1
        {
            get { return label1; }
            set { label1 = value; }
        }

        string label2;
        public string Etykieta2
        {
            get { return label2; }
            set { label2 = value; }
        }

        string id;
        public string ID
        {
            get { return id; }
            set { id = value; }
        }

        string additionalInfoFont;
        public string InformacjeDodatkoweFont
        {
            get { return additionalInfoFont; }
            set { additionalInfoFont = value; }
        }

        string nameFont;
        public string NazwaFont
        {
            get { return nameFont; }
            set { nameFont = value; }
        }

        string description;
        public string Opis
        {
            get { return description; }
            set { description = value; }
        }

        string ingredientsFont;
        public string SkladnikiFont
        {
            get { return ingredientsFont; }
            set { ingredientsFont = value; }
        }
    }
    #endregion
}
