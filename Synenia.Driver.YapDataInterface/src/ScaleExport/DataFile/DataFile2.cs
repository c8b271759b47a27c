/*
 * Holds the contents of one scale data file as a mutable object that implements both
 * IYapDataObjectFile and IYapLanvovo_File. The constructor gives the device, PLU, group,
 * preset-key and in-scales lists, the config params, the playlist and the PLU playlist table
 * working empty instances, so callers can fill them without null checks. LabelList and ReportData
 * are left null until a caller assigns them. Every property is a plain read/write wrapper over its
 * field with no validation, so a setter can swap in another collection or null.
 * SetFileTypeInternal writes the same field as the DaneInterface setter.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Collections;
using System.Runtime.CompilerServices;
using ConfigParamsModels;
using Playlists2;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

namespace ScaleExport.DataFile
{
	#region IYapLanvovo_File Members

	class DataFile2 : IYapDataObjectFile, IYapLanvovo_File
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this constructor into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		public DataFile2()
		{

            // The first block sets every field to null or Unknown, and the block below then
            // replaces most of the references.
            configParams = null;
            fileType = YapDataFileTypes.Unknown;
            deviceList = null;
            digiScalesPluList = null;
            groupsList = null;
            inScalesPluList = null;
            action = YapDataActionTypes.Unknown;
            presetKeyList = null;
            labelList = null;
            dataType = YapDataTypes.Unknown;
            playList = null;
            playListForPlu = null;
            reportData = null;
            clearDataType = YapDataTypes.Unknown;


            // These allocations give the collections that callers add to without checks; labelList
            // and reportData are not allocated, so they stay null.
            deviceList = new List<IYapLanvovo_Device>();
			digiScalesPluList = new List<IYapLanvovo_DigiScales_Plu>();
			groupsList = new List<IYapLanvovo_Group>();
			presetKeyList = new List<IYapNETPresetKey>();
			inScalesPluList = new List<IYapLanvovo_InScales>();
			configParams = new ConfigParamsRecord();
			// BraritoPlayList is the concrete object behind the IYapLanvovo_PlayList property on a
			// fresh file.
			playList = new BraritoPlayList();
			// A non-generic Hashtable, so keys and values come back as object and callers must
			// cast them.
			playListForPlu = new Hashtable();

			clearDataType = YapDataTypes.Unknown;
		}

		#region IYapDataObjectFile Members
		/// <summary>
		///		Config Params
		/// </summary>
		IYapNETConfigParams configParams;
		/// <summary>
		/// Defaults to a ConfigParamsRecord; the setter accepts any implementation, including null.
		/// </summary>
		public IYapNETConfigParams ConfigParams
		{
			get
			{
				return this.configParams;
			}

			set
			{
				this.configParams = value;
			}
		}

        YapDataFileTypes fileType;
        /// <summary>
        /// Backed by fileType, the same field SetFileTypeInternal writes, so whichever call runs
        /// last decides the value.
        /// </summary>
        public YapDataFileTypes DaneInterface
        {
            get { return fileType; }
            set { fileType = value; }
        }

        /// <summary>
        /// Internal counterpart of the DaneInterface setter, callable only from this assembly and
        /// kept out of line by NoInlining.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetFileTypeInternal(YapDataFileTypes o)
        {
            fileType = o;
        }

        /// <summary>
        ///		Lista urzadzen
        /// </summary>
        List<IYapLanvovo_Device> deviceList;
        /// <summary>
        /// The list is handed out by reference, so adding to or removing from it changes this
        /// file's contents directly.
        /// </summary>
        public List<IYapLanvovo_Device> DeviceList
        {
            get { return deviceList; }
            set { deviceList = value; }
        }

        /// <summary>
        ///		Lista pozycji PLU dla wag
        /// </summary>
        List<IYapLanvovo_DigiScales_Plu> digiScalesPluList;
        public List<IYapLanvovo_DigiScales_Plu> DigiScalesPluList
        {
            get { return digiScalesPluList; }
            set { digiScalesPluList = value; }
        }

        /// <summary>
        ///		Lista grup
        /// </summary>
        List<IYapLanvovo_Group> groupsList;
        public List<IYapLanvovo_Group> GroupsList
        {
            get { return groupsList; }
            set { groupsList = value; }
        }

        /// <summary>
        ///		Lista PLU dla kas
        /// </summary>
        List<IYapLanvovo_InScales> inScalesPluList;
        public List<IYapLanvovo_InScales> InScalesPluList
        {
            get { return inScalesPluList; }
            set { inScalesPluList = value; }
        }

        /// <summary>
        ///		Polecenie
        /// </summary>
        YapDataActionTypes action;
        public YapDataActionTypes Polecenie
        {
            get { return action; }
            set { action = value; }
        }

        /// <summary>
        ///		Lista klawiszy klawiatury
        /// </summary>
        List<IYapNETPresetKey> presetKeyList;
        public List<IYapNETPresetKey> PresetKeyList
        {
            get{return presetKeyList;}
            set{presetKeyList = value;}
        }
		
		/// <summary>
		///		Lista etykiet
		/// </summary>
		List<IYapNETLabel> labelList;
		/// <summary>
		/// Unlike the other lists this one is null on a new object, so readers must check for null
		/// or assign a list first.
		/// </summary>
		public List<IYapNETLabel> LabelList
		{
			get{ return labelList; }
			set{labelList = value; }
		}

        #endregion

        #region IYapLanvovo_File Members

        /// <summary>
        ///		Typ pliku
        /// </summary>
        YapDataTypes dataType;
        /// <summary>
        /// Uses the YapDataTypes enum, kept separately from the YapDataFileTypes value behind
        /// DaneInterface.
        /// </summary>
        public YapDataTypes Type
        {
            get { return dataType; }
            set { dataType = value; }
        }

        /// <summary>
        ///		PlayList
        /// </summary>
        IYapLanvovo_PlayList playList;
        public IYapLanvovo_PlayList PlayList
        {
            get { return playList; }
            set { playList = value; }
        }

        /// <summary>
        ///		PlayListForPlu
        /// </summary>
        Hashtable playListForPlu;
        public Hashtable PlayListForPlu
        {
            get { return playListForPlu; }
            set { playListForPlu = value; }
        }


        /// <summary>
        ///		ReportData
        /// </summary>
        object reportData;
        /// <summary>
        /// Typed as object and null until set; consumers must know and cast the real type.
        /// </summary>
        public object ReportData
        {
            get { return reportData; }
            set { reportData = value; }
        }

        /// <summary>
        ///		ClearDataType
        /// </summary>
        YapDataTypes clearDataType;
        /// <summary>
        /// Shares the YapDataTypes enum with Type but is stored separately and starts as Unknown.
        /// </summary>
        public YapDataTypes ClearDataType
        {
            get { return clearDataType; }
            set { clearDataType = value; }
        }
        #endregion
    }

	#endregion
}
