/*
 * Holds one warehouse record as five strings: article, department, EAN, composition and row, all
 * starting as empty strings. RecordSize sums the current lengths of the five strings on every
 * read. For example, article "A1", department "3", a 13-character EAN, empty composition and row
 * "x" give 2 + 1 + 13 + 0 + 1 = 17. If any property has been set to null, reading RecordSize
 * throws NullReferenceException.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;


namespace ScaleExport.Warehouse
{
    #region IYapLanvovo_InSklad Members

    class WarehouseItem : IYapLanvovo_InSklad
    {
        /// <summary>
        /// NoInlining keeps this constructor out of line.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public WarehouseItem()
        {
            // string.Empty on every field means a new item reports a RecordSize of 0 instead of
            // failing.
            article = string.Empty;
            department = string.Empty;
            ean = string.Empty;
            composition = string.Empty;
            row = string.Empty;
            recordSize = 0;
        }

        string article;
        public string Art
        {
            get { return article; }
            set { article = value; }
        }

        string department;
        public string Dzial
        {
            get { return department; }
            set { department = value; }
        }

        string ean;
        public string EAN
        {
            get { return ean; }
            set { ean = value; }
        }

        string composition;
        public string Sklad
        {
            get { return composition; }
            set { composition = value; }
        }

        string row;
        public string Wiersz
        {
            get { return row; }
            set { row = value; }
        }

        int recordSize;
        public int RecordSize
        {
            get
            {
                // Reset first so each read reflects only the current values.
                recordSize = 0;
                recordSize += article.Length;
                recordSize += department.Length;
                recordSize += ean.Length;
                recordSize += composition.Length;
                recordSize += row.Length;
                return recordSize;
            }
        }
    }


    #endregion

}
