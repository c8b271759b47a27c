namespace EvriZo.GeisServiceReference {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Export", Namespace="http://schemas.datacontract.org/2004/07/GService.Manager")]
    [System.SerializableAttribute()]
    public partial class Export : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BurstIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MergedPackNumbersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PackNumberField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BurstId {
            get {
                return this.BurstIdField;
            }
            set {
                if ((object.ReferenceEquals(this.BurstIdField, value) != true)) {
                    this.BurstIdField = value;
                    this.RaisePropertyChanged("BurstId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MergedPackNumbers {
            get {
                return this.MergedPackNumbersField;
            }
            set {
                if ((object.ReferenceEquals(this.MergedPackNumbersField, value) != true)) {
                    this.MergedPackNumbersField = value;
                    this.RaisePropertyChanged("MergedPackNumbers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PackNumber {
            get {
                return this.PackNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PackNumberField, value) != true)) {
                    this.PackNumberField = value;
                    this.RaisePropertyChanged("PackNumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestOfOrderRequestHUsxwOXq", Namespace="http://schemas.datacontract.org/2004/07/GService.Manager")]
    [System.SerializableAttribute()]
    public partial class RequestOfOrderRequestHUsxwOXq : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private EvriZo.GeisServiceReference.RequestHeader HeaderField;
        
        private EvriZo.GeisServiceReference.OrderRequest RequestObjectField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EvriZo.GeisServiceReference.RequestHeader Header {
            get {
                return this.HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderField, value) != true)) {
                    this.HeaderField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EvriZo.GeisServiceReference.OrderRequest RequestObject {
            get {
                return this.RequestObjectField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestObjectField, value) != true)) {
                    this.RequestObjectField = value;
                    this.RaisePropertyChanged("RequestObject");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Order", Namespace="http://schemas.datacontract.org/2004/07/GService.Manager")]
    [System.SerializableAttribute()]
    public partial class Order : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BurstIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] MergedPackNumbersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PackNumberField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BurstId {
            get {
                return this.BurstIdField;
            }
            set {
                if ((object.ReferenceEquals(this.BurstIdField, value) != true)) {
                    this.BurstIdField = value;
                    this.RaisePropertyChanged("BurstId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] MergedPackNumbers {
            get {
                return this.MergedPackNumbersField;
            }
            set {
                if ((object.ReferenceEquals(this.MergedPackNumbersField, value) != true)) {
                    this.MergedPackNumbersField = value;
                    this.RaisePropertyChanged("MergedPackNumbers");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PackNumber {
            get {
                return this.PackNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.PackNumberField, value) != true)) {
                    this.PackNumberField = value;
                    this.RaisePropertyChanged("PackNumber");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestOfRangeRequestHUsxwOXq", Namespace="http://schemas.datacontract.org/2004/07/GService.Manager")]
    [System.SerializableAttribute()]
    public partial class RequestOfRangeRequestHUsxwOXq : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private EvriZo.GeisServiceReference.RequestHeader HeaderField;
        
        private EvriZo.GeisServiceReference.RangeRequest RequestObjectField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EvriZo.GeisServiceReference.RequestHeader Header {
            get {
                return this.HeaderField;
            }
            set {
                if ((object.ReferenceEquals(this.HeaderField, value) != true)) {
                    this.HeaderField = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
        public EvriZo.GeisServiceReference.RangeRequest RequestObject {
            get {
                return this.RequestObjectField;
            }
            set {
                if ((object.ReferenceEquals(this.RequestObjectField, value) != true)) {
                    this.RequestObjectField = value;
                    this.RaisePropertyChanged("RequestObject");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Combine(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged1 = this.propertyChangedHandler;
                System.ComponentModel.PropertyChangedEventHandler PropertyChanged2;
                do {
                    PropertyChanged2 = PropertyChanged1;
                    System.ComponentModel.PropertyChangedEventHandler PropertyChanged3 = ((System.ComponentModel.PropertyChangedEventHandler)(System.Delegate.Remove(PropertyChanged2, value)));
                    PropertyChanged1 = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, PropertyChanged3, PropertyChanged2);
                }
                while ((PropertyChanged1 != PropertyChanged2));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
