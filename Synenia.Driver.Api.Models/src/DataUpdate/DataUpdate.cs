/*
 * Models one data update as a serializable container of optional data sets, one property per kind
 * of data, such as departments, keyboards, labels, tax rates or configuration. A null property
 * means that kind of data is not part of the update. DataUpdate reports through IsNotEmpty whether
 * anything would be sent by testing each set in turn. DataUpdateDataSet gives sets a shared
 * DeleteExisting flag that is written to XML only when true and that on its own makes a set count
 * as non-empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataUpdate.Barcodes;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.Api.Models.DataUpdate.Departments;
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.Api.Models.DataUpdate.Labels;
using Synenia.Driver.Api.Models.DataUpdate.MainGroups;
using Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces;
using Synenia.Driver.Api.Models.DataUpdate.Reports;
using Synenia.Driver.Api.Models.DataUpdate.Shops;
using Synenia.Driver.Api.Models.DataUpdate.StorageTemperatures;
using Synenia.Driver.Api.Models.DataUpdate.Tax;
using Synenia.Driver.Api.Models.DataUpdate.Tray;

namespace Synenia.Driver.Api.Models.DataUpdate
{
	/// <summary>
	/// Overrides IsNotEmpty from ReadUpdateBase. Every set below is tested with null-conditional
	/// access, so a null set simply counts as empty.
	/// </summary>
	[Serializable]
	public class DataUpdate : ReadUpdateBase
	{
		/// <summary>
		/// Plus and Plus2 are separate properties of different types, and each is tested on its own
		/// in IsNotEmpty.
		/// </summary>
		public Plus.DataUpdatePlus Plus { get; set; }

		public Plus.DataUpdatePlus2 Plus2 { get; set; }

		public Departments.DataUpdateDepartments Departments { get; set; }

		public MainGroups.DataUpdateMainGroups MainGroups { get; set; }

		public Keyboards.DataUpdateKeyboards Keyboards { get; set; }

		public Keyboards.DataUpdateKeyboardPresetGroups KeyboardPresetGroups { get; set; }

		public Labels.DataUpdateLabels Labels { get; set; }

		public Texts.DataUpdateTexts Texts { get; set; }

		public Images.DataUpdateImages Images { get; set; }

		public Shops.DataUpdateShops Shops { get; set; }

		public Playlists.DataUpdatePlaylists Playlists { get; set; }

		public SystemTime.DataUpdateSystemTime SystemTime { get; set; }

		public ProductionPlaces.DataUpdateProductionPlaces ProductionPlaces { get; set; }

		public StorageTemperatures.DataUpdateStorageTemperatures StorageTemperatures { get; set; }

		public Traceability.DataUpdateTraceability Traceability { get; set; }

		public Barcodes.DataUpdateBarcodesAndApplicationIdentifiers BarcodesAndApplicationIdentifiers { get; set; }

		public Clerks.DataUpdateClerks Clerks { get; set; }

		public Reports.DataUpdateReports Reports { get; set; }

		public Passwords.DataUpdatePasswords Passwords { get; set; }

		public ScrollSequences.DataUpdateScrollingMessagesAndScrollSequences ScrollSequences { get; set; }

		public Containers.DataUpdateContainers Containers { get; set; }

		public ThemeFiles.DataUpdateThemeFiles ThemeFiles { get; set; }

		public ELabel.DataUpdateTagInfoFiles TagInfoFiles { get; set; }
		
		public Tray.DataUpdateTrayFiles TrayFiles { get; set; }
		
		public Tax.DataUpdateTaxRates TaxRates { get; set; }
		
		public JobBatchSchedule.DataUpdateJobBatchSchedulesFiles JobBatchSchedules { get; set; }
		
		public JobBatchSchedule.DataUpdateOperatorMessagesFiles OperatorMessages { get; set; }

		/// <summary>
		/// Declared after the other sets but tested right after Keyboards. The order of the OR
		/// chain only decides which sets are evaluated before the first true, not the result.
		/// </summary>
		public Keyboards.DataUpdateKeyboards2 Keyboards2 { get; set; }
		
		public Configuration.DataUpdateConfiguration Configuration { get; set; }

		/// <summary>
		/// True when at least one data set has something to send. SystemTime counts as soon as it
		/// is set, even if its own IsNotEmpty would be false, so its later IsNotEmpty check never
		/// changes the result. Keyboards2 is consulted like the other data sets.
		/// </summary>
		public override bool IsNotEmpty => Plus?.IsNotEmpty == true
										|| Plus2?.IsNotEmpty == true
										|| Departments?.IsNotEmpty == true
										|| MainGroups?.IsNotEmpty == true
										|| Keyboards?.IsNotEmpty == true
										|| Keyboards2?.IsNotEmpty == true
										|| KeyboardPresetGroups?.IsNotEmpty == true
										|| Labels?.IsNotEmpty == true
										|| Texts?.IsNotEmpty == true
										|| Images?.IsNotEmpty == true
										|| Shops?.IsNotEmpty == true
										|| Playlists?.IsNotEmpty == true
										|| SystemTime != null
										|| ProductionPlaces?.IsNotEmpty == true
										|| StorageTemperatures?.IsNotEmpty == true
										|| Traceability?.IsNotEmpty == true
										|| BarcodesAndApplicationIdentifiers?.IsNotEmpty == true
										|| Clerks?.IsNotEmpty == true
										|| Reports?.IsNotEmpty == true
										|| Passwords?.IsNotEmpty == true
										|| ScrollSequences?.IsNotEmpty == true
										|| ThemeFiles?.IsNotEmpty == true
										|| Containers?.IsNotEmpty == true
										|| SystemTime?.IsNotEmpty == true
										|| TagInfoFiles?.IsNotEmpty == true
										|| TrayFiles?.IsNotEmpty == true
										|| TaxRates?.IsNotEmpty == true
										|| JobBatchSchedules?.IsNotEmpty == true
										|| OperatorMessages?.IsNotEmpty == true
										|| Configuration?.IsNotEmpty == true;
	}

	/// <summary>
	/// Base holding the delete-existing flag a data set can carry. Since IsNotEmpty is virtual,
	/// derived sets can extend the emptiness test with their own content.
	/// </summary>
	public abstract class DataUpdateDataSet
	{
		/// <summary>
		/// Written as an XML attribute, and only when true because of ShouldSerializeDeleteExisting
		/// below. A missing attribute reads back as false.
		/// </summary>
		[XmlAttribute]
		public bool DeleteExisting { get; set; }

		/// <summary>
		/// Old name kept as an alias that reads and writes the same DeleteExisting value. XmlIgnore
		/// stops it from appearing as a second copy in the XML.
		/// </summary>
		[XmlIgnore]
		[Obsolete("Use DeleteExisting instead")]
		public bool DeleteAllExisting
		{
			get => DeleteExisting;
			set => DeleteExisting = value;
		}

		/// <summary>
		/// XmlSerializer calls a ShouldSerializeX method by naming convention to decide whether to
		/// write property X. Hiding it from the editor keeps it out of IntelliSense.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeDeleteExisting()
		{
			// Returning the flag itself means false is omitted. For example, DeleteExisting=false
			// writes no attribute, while true writes DeleteExisting="true".
			return DeleteExisting;
		}

		/// <summary>
		/// A set with DeleteExisting=true and no items still counts as non-empty, so a pure delete
		/// request is sent. An override that drops this base value would stop such a set from
		/// counting.
		/// </summary>
		public virtual bool IsNotEmpty => DeleteExisting;
	}
}
