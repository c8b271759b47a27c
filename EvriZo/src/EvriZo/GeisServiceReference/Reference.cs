using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Threading;

namespace EvriZo.GeisServiceReference
{
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "ResponseOfExportRequestExportpMtQ0fwN", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
	[Serializable]
	public class ResponseOfExportRequestExportpMtQ0fwN : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ErrorCodeField;

		[OptionalField]
		private string ErrorMessageField;

		[OptionalField]
		private RequestOfExportRequestHUsxwOXq RequestField;

		[OptionalField]
		private Export ResponseObjectField;

		[OptionalField]
		private ResponseStatus StatusField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string ErrorCode
		{
			get
			{
				return ErrorCodeField;
			}
			set
			{
				if (!object.ReferenceEquals(ErrorCodeField, value))
				{
					ErrorCodeField = value;
					RaisePropertyChanged("ErrorCode");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string ErrorMessage
		{
			get
			{
				return ErrorMessageField;
			}
			set
			{
				if (!object.ReferenceEquals(ErrorMessageField, value))
				{
					ErrorMessageField = value;
					RaisePropertyChanged("ErrorMessage");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public RequestOfExportRequestHUsxwOXq Request
		{
			get
			{
				return RequestField;
			}
			set
			{
				if (!object.ReferenceEquals(RequestField, value))
				{
					RequestField = value;
					RaisePropertyChanged("Request");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Export ResponseObject
		{
			get
			{
				return ResponseObjectField;
			}
			set
			{
				if (!object.ReferenceEquals(ResponseObjectField, value))
				{
					ResponseObjectField = value;
					RaisePropertyChanged("ResponseObject");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public ResponseStatus Status
		{
			get
			{
				return StatusField;
			}
			set
			{
				if (StatusField.Equals(value) != true)
				{
					StatusField = value;
					RaisePropertyChanged("Status");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler pCERHELPER = this.propertyChangedHandler;
			if (pCERHELPER != null)
			{
				PropertyChangedEventHandler propertyChanged = pCERHELPER;
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				propertyChanged(this, e);
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "OrderRequest", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
	[Serializable]
	public class OrderRequest : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string BurstIdField;

		[OptionalField]
		private Address DeliveryAddressField;

		[OptionalField]
		private Contact DeliveryContactField;

		[OptionalField]
		private int DistributionChannelField;

		[OptionalField]
		private ExportItem[] ExportItemsField;

		[OptionalField]
		private ExportService[] ExportServicesField;

		[OptionalField]
		private bool MergedOrderField;

		[OptionalField]
		private MergedItem[] MergedOrdersField;

		[OptionalField]
		private string NoteField;

		[OptionalField]
		private string NoteDriverField;

		[OptionalField]
		private DateTime PickUpDateField;

		[OptionalField]
		private string ReferenceField;

		[OptionalField]
		private Address SenderAddressField;

		[OptionalField]
		private Contact SenderContactField;

		[OptionalField]
		private decimal VolumeField;

		[OptionalField]
		private decimal WeightField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string BurstId
		{
			get
			{
				return BurstIdField;
			}
			set
			{
				if (!object.ReferenceEquals(BurstIdField, value))
				{
					BurstIdField = value;
					RaisePropertyChanged("BurstId");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Address DeliveryAddress
		{
			get
			{
				return DeliveryAddressField;
			}
			set
			{
				if (!object.ReferenceEquals(DeliveryAddressField, value))
				{
					DeliveryAddressField = value;
					RaisePropertyChanged("DeliveryAddress");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Contact DeliveryContact
		{
			get
			{
				return DeliveryContactField;
			}
			set
			{
				if (!object.ReferenceEquals(DeliveryContactField, value))
				{
					DeliveryContactField = value;
					RaisePropertyChanged("DeliveryContact");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public int DistributionChannel
		{
			get
			{
				return DistributionChannelField;
			}
			set
			{
				if (!DistributionChannelField.Equals(value))
				{
					DistributionChannelField = value;
					RaisePropertyChanged("DistributionChannel");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public ExportItem[] ExportItems
		{
			get
			{
				return ExportItemsField;
			}
			set
			{
				if (!object.ReferenceEquals(ExportItemsField, value))
				{
					ExportItemsField = value;
					RaisePropertyChanged("ExportItems");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public ExportService[] ExportServices
		{
			get
			{
				return ExportServicesField;
			}
			set
			{
				if (!object.ReferenceEquals(ExportServicesField, value))
				{
					ExportServicesField = value;
					RaisePropertyChanged("ExportServices");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public bool MergedOrder
		{
			get
			{
				return MergedOrderField;
			}
			set
			{
				if (!MergedOrderField.Equals(value))
				{
					MergedOrderField = value;
					RaisePropertyChanged("MergedOrder");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public MergedItem[] MergedOrders
		{
			get
			{
				return MergedOrdersField;
			}
			set
			{
				if (!object.ReferenceEquals(MergedOrdersField, value))
				{
					MergedOrdersField = value;
					RaisePropertyChanged("MergedOrders");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string Note
		{
			get
			{
				return NoteField;
			}
			set
			{
				if (!object.ReferenceEquals(NoteField, value))
				{
					NoteField = value;
					RaisePropertyChanged("Note");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string NoteDriver
		{
			get
			{
				return NoteDriverField;
			}
			set
			{
				if (!object.ReferenceEquals(NoteDriverField, value))
				{
					NoteDriverField = value;
					RaisePropertyChanged("NoteDriver");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public DateTime PickUpDate
		{
			get
			{
				return PickUpDateField;
			}
			set
			{
				if (!PickUpDateField.Equals(value))
				{
					PickUpDateField = value;
					RaisePropertyChanged("PickUpDate");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string Reference
		{
			get
			{
				return ReferenceField;
			}
			set
			{
				if (!object.ReferenceEquals(ReferenceField, value))
				{
					ReferenceField = value;
					RaisePropertyChanged("Reference");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Address SenderAddress
		{
			get
			{
				return SenderAddressField;
			}
			set
			{
				if (!object.ReferenceEquals(SenderAddressField, value))
				{
					SenderAddressField = value;
					RaisePropertyChanged("SenderAddress");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Contact SenderContact
		{
			get
			{
				return SenderContactField;
			}
			set
			{
				if (!object.ReferenceEquals(SenderContactField, value))
				{
					SenderContactField = value;
					RaisePropertyChanged("SenderContact");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public decimal Volume
		{
			get
			{
				return VolumeField;
			}
			set
			{
				if (!VolumeField.Equals(value))
				{
					VolumeField = value;
					RaisePropertyChanged("Volume");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public decimal Weight
		{
			get
			{
				return WeightField;
			}
			set
			{
				if (!WeightField.Equals(value))
				{
					WeightField = value;
					RaisePropertyChanged("Weight");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler pCERHELPER = this.propertyChangedHandler;
			if (pCERHELPER != null)
			{
				PropertyChangedEventHandler propertyChanged = pCERHELPER;
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				propertyChanged(this, e);
			}
		}
	}
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContract(Name = "ResponseOfOrderRequestOrderpMtQ0fwN", Namespace = "http://schemas.datacontract.org/2004/07/GService.Manager")]
	[Serializable]
	public class ResponseOfOrderRequestOrderpMtQ0fwN : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ErrorCodeField;

		[OptionalField]
		private string ErrorMessageField;

		[OptionalField]
		private RequestOfOrderRequestHUsxwOXq RequestField;

		[OptionalField]
		private Order ResponseObjectField;

		[OptionalField]
		private ResponseStatus StatusField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			get
			{
				return extensionDataField;
			}
			set
			{
				extensionDataField = value;
			}
		}

		[DataMember(IsRequired = false)]
		public string ErrorCode
		{
			get
			{
				return ErrorCodeField;
			}
			set
			{
				if (!object.ReferenceEquals(ErrorCodeField, value))
				{
					ErrorCodeField = value;
					RaisePropertyChanged("ErrorCode");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string ErrorMessage
		{
			get
			{
				return ErrorMessageField;
			}
			set
			{
				if (!object.ReferenceEquals(ErrorMessageField, value))
				{
					ErrorMessageField = value;
					RaisePropertyChanged("ErrorMessage");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public RequestOfOrderRequestHUsxwOXq Request
		{
			get
			{
				return RequestField;
			}
			set
			{
				if (!object.ReferenceEquals(RequestField, value))
				{
					RequestField = value;
					RaisePropertyChanged("Request");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public Order ResponseObject
		{
			get
			{
				return ResponseObjectField;
			}
			set
			{
				if (!object.ReferenceEquals(ResponseObjectField, value))
				{
					ResponseObjectField = value;
					RaisePropertyChanged("ResponseObject");
				}
			}
		}

		[DataMember(IsRequired = false)]
		public ResponseStatus Status
		{
			get
			{
				return StatusField;
			}
			set
			{
				if (StatusField.Equals(value) != true)
				{
					StatusField = value;
					RaisePropertyChanged("Status");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
			remove
			{
				PropertyChangedEventHandler propertyChangedEventHandler = this.propertyChangedHandler;
				PropertyChangedEventHandler propertyChangedEventHandler2;
				do
				{
					propertyChangedEventHandler2 = propertyChangedEventHandler;
					PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
					propertyChangedEventHandler = Interlocked.CompareExchange(ref propertyChangedHandler, value2, propertyChangedEventHandler2);
				}
				while (propertyChangedEventHandler != propertyChangedEventHandler2);
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler pCERHELPER = this.propertyChangedHandler;
			if (pCERHELPER != null)
			{
				PropertyChangedEventHandler propertyChanged = pCERHELPER;
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				propertyChanged(this, e);
			}
		}
	}
}
