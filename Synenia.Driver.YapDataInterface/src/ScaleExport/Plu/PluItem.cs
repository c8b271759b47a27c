/*
 * Holds one PLU record for a scale: delete flag, integer price, group, additional info lines, EAN,
 * code, name, shelf life, ingredient lines and two flags. The constructor starts strings as empty
 * and both lists as empty lists, so a new item can be measured at once. RecordSize recomputes a
 * character count on every read from the current field values. It counts the decimal digits of
 * each integer and 1 for each boolean, and adds the raw length of each string and list line.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

namespace ScaleExport.Plu
{
    #region IYapLanvovo_DigiScales_Plu Members
    class PluItem : IYapLanvovo_DigiScales_Plu
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluItem()
        {
            deleteFlag = false;
            price = 0;
            group = "";
            // additionalInfo and ingredients are nulled here and then given empty lists below, so
            // they end up non-null.
            additionalInfo = null;
            ean = "";
            pluCode = "";
            name = "";
            shelfLife = 0;
            ingredients = null;
            isWeighed = false;
            origin = false;
            recordSize = 0;

            ingredients = new List<string>();
            additionalInfo = new List<string>();
        }
        bool deleteFlag;
        public bool CzyKasowac
        {
            get
            {
                return deleteFlag;
            }
            set
            {
                deleteFlag = value;
            }
        }
        int price;
        public int Cena
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }
        string group;
        public string Grupa
        {
            get
            {
                return group;
            }
            set
            {
                group = value;
            }
        }
        List<string> additionalInfo;
        public List<string> InformacjeDodatkowe
        {
            get
            {
                return additionalInfo;
            }
            set
            {
                additionalInfo = value;
            }
        }
        string ean;
        public string Ean
        {
            get
            {
                return ean;
            }
            set
            {
                ean = value;
            }
        }
        string pluCode;
        public string PluCode
        {
            get
            {
                return pluCode;
            }
            set
            {
                pluCode = value;
            }
        }
        string name;
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }
        int shelfLife;
        public int OkresPrzydatnosci
        {
            get
            {
                return shelfLife;
            }
            set
            {
                shelfLife = value;
            }
        }
        List<string> ingredients;
        public List<string> Ingredients
        {
            get
            {
                return ingredients;
            }
            set
            {
                ingredients = value;
            }
        }
        bool isWeighed;
        public bool CzyWazony
        {
            get
            {
                return isWeighed;
            }
            set
            {
                isWeighed = value;
            }
        }

        bool origin;
        public bool Pochodzenie
        {
            get
            {
                return origin;
            }
            set
            {
                origin = value;
            }
        }

        int recordSize;
        /// <summary>
        /// Requires every string, both lists and every list element to be non-null when read, or
        /// the getter throws NullReferenceException. Example: price 1250 gives 4, group "12" gives
        /// 2, info {"ab"} gives 2, a 13-character EAN gives 13, code "7" gives 1, name "Ser" gives
        /// 3, shelf life 14 gives 2, no ingredients gives 0, plus 3 for the flags, 30 in all.
        /// </summary>
        public int RecordSize
        {
            get
            {
                // The field is reset on each read, so repeated reads do not add up.
                recordSize = 0;
                recordSize += 1;					//  CzyKasowac
                // Counts characters of the decimal text, so a negative price includes its minus
                // sign; 0 counts as 1.
                recordSize += price.ToString().Length;				//  Cena
                recordSize += group.Length;		//  Grupa
                // Only the line lengths are summed; no separators or line counts are added.
                foreach (string o in additionalInfo)
                {									//  InformacjeDodatkowe
                    recordSize += o.Length;
                }
                recordSize += ean.Length;		//  Ean
                recordSize += pluCode.Length;		//  PluCode
                recordSize += name.Length;		//  Name
                recordSize += shelfLife.ToString().Length;				//  OkresPrzydatnosci
                foreach (string o in ingredients)
                {									//  Ingredients
                    recordSize += o.Length;
                }
                recordSize += 1;					//  CzyWazony
                recordSize += 1;					//	Pochodzenie
                return recordSize;
            }
        }
    }
    #endregion

}
