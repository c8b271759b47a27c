/*
 * Holds one PelroRo_V1 data file in memory as plain read-write properties for IYapDataObjectFile
 * and IYapPelroRo_File. It keeps an action type, a data type, three strings for the device,
 * article and reference files, and lists of devices, PLU records and flexi barcodes. The
 * constructor sets the action to Unknown and the type to PLU, and creates empty device and PLU
 * lists. The barcode list is not created here.
 */
namespace PelroRoFileModel
{
    using System.Collections.Generic;
    using Synenia.Driver.YapDataInterface.DataObjects;
    using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
    using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
    using Synenia.Driver.YapDataInterface.Enums;

    internal class PelroRoFile : IYapDataObjectFile, IYapPelroRo_File
    {
        private YapDataActionTypes actionType;
        private YapDataTypes dataType;
        private IList<IYapPelroRo_Device> deviceList;
        private IList<IYapPelroRo_PLU> pluList;
        private string fileDevices;
        private string fileArticle;
        private string fileReferences;
        private List<IYapNETFlexiBarcode> flexiBarcodeList;

        public PelroRoFile() : base()
        {
            actionType = YapDataActionTypes.Unknown;
            dataType = YapDataTypes.PLU;
            deviceList = null;
            pluList = null;
            fileDevices = null;
            fileArticle = null;
            fileReferences = null;

            // Callers can add to DeviceList and PLUList right after construction, but a setter can
            // later replace either list with another one or with null.
            deviceList = new List<IYapPelroRo_Device>();
            pluList = new List<IYapPelroRo_PLU>();
        }

        /// <summary>
        /// Always reports PelroRo_V1, and assigning this property has no effect.
        /// </summary>
        public YapDataFileTypes DaneInterface
        {
            get { return YapDataFileTypes.PelroRo_V1; }
            set { }
        }

        public YapDataActionTypes Polecenie
        {
            get => actionType;
            set => actionType = value;
        }
        public string FileDevices
        {
            get => fileDevices;
            set => fileDevices = value;
        }
        public string FileArticle
        {
            get => fileArticle;
            set => fileArticle = value;
        }
        public string FileReferences
        {
            get => fileReferences;
            set => fileReferences = value;
        }

        public IList<IYapPelroRo_Device> DeviceList
        {
            get => deviceList;
            set => deviceList = value;
        }

        public IList<IYapPelroRo_PLU> PLUList
        {
            get => pluList;
            set => pluList = value;
        }
        public YapDataTypes Type
        {
            get => dataType;
            set => dataType = value;
        }
        /// <summary>
        /// No list is created for this property, so it stays null until a caller assigns one.
        /// </summary>
        public List<IYapNETFlexiBarcode> FlexiBarcodeList { get => flexiBarcodeList; set => flexiBarcodeList = value; }
    }
}
