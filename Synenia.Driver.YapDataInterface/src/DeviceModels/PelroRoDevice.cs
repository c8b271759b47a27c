/*
 * Holds one device's configuration as plain get/set properties behind IYapPelroRo_Device. The
 * importer fills every property from one Device element of the XML file. Its defaults are Id -1,
 * empty strings, false flags and an Unknown interface. These defaults stay in place for any
 * property the importer never sets.
 */
using YapNetControllers;
using Synenia.Driver.YapDataInterface.DataObjects.PelroRo;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.LogStatus;
using Synenia.Driver.YapDataInterface.Enums;

namespace DeviceModels
{
    class PelroRoDevice : IYapPelroRo_Device
    {
        #region "Properties"

        #region "Id"
        /// <summary>
        /// -1 stays in place until a parsed ID is assigned; the importer's ID checks compare
        /// against this value.
        /// </summary>
        private int id = -1;
        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region "Address"
        private string address = string.Empty;
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        #endregion

        #region "Model"
        private string model = string.Empty;
        public string Model
        {
            get { return model; }
            set { model = value; }
        }
        #endregion

        #region "Description"
        private string description = string.Empty;
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion

        #region "DeleteBlankLine"
        private bool deleteBlankLine = false;
        public bool DeleteBlankLine
        {
            get { return deleteBlankLine; }
            set { deleteBlankLine = value; }
        }
        #endregion

        #region "OnLine"
        private bool onLine = false;
        public bool OnLine
        {
            get { return onLine; }
            set { onLine = value; }
        }
        #endregion

        #region "Interface"
        /// <summary>
        /// Unknown holds until the Interface element is parsed case-insensitively into this enum.
        /// </summary>
        private YapDeviceInterfaceType deviceInterface = YapDeviceInterfaceType.Unknown;
        public YapDeviceInterfaceType Interface
        {
            get { return deviceInterface; }
            set { deviceInterface = value; }
        }
        #endregion


        #endregion

        
    }
}
