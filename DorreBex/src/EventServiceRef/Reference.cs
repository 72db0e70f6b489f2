namespace DorreBex.EventServiceRef {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="EventData", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class EventData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int CameraNoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> DateTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private uint DeviceIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EventActionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventActionStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EventCategoryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventCategoryStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private long EventIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int EventTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventTypeStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExistMemoField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ExistSnapshotField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IOIndexField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ItemIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ItemNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ItemTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsCriticalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ManufactureCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MasterUIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ParentIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SiteNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TimeStringField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int TriggerField;
        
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
        public int CameraNo {
            get {
                return this.CameraNoField;
            }
            set {
                if ((this.CameraNoField.Equals(value) != true)) {
                    this.CameraNoField = value;
                    this.RaisePropertyChanged("CameraNo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> DateTime {
            get {
                return this.DateTimeField;
            }
            set {
                if ((this.DateTimeField.Equals(value) != true)) {
                    this.DateTimeField = value;
                    this.RaisePropertyChanged("DateTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public uint DeviceID {
            get {
                return this.DeviceIDField;
            }
            set {
                if ((this.DeviceIDField.Equals(value) != true)) {
                    this.DeviceIDField = value;
                    this.RaisePropertyChanged("DeviceID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventAction {
            get {
                return this.EventActionField;
            }
            set {
                if ((this.EventActionField.Equals(value) != true)) {
                    this.EventActionField = value;
                    this.RaisePropertyChanged("EventAction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventActionString {
            get {
                return this.EventActionStringField;
            }
            set {
                if ((object.ReferenceEquals(this.EventActionStringField, value) != true)) {
                    this.EventActionStringField = value;
                    this.RaisePropertyChanged("EventActionString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventCategory {
            get {
                return this.EventCategoryField;
            }
            set {
                if ((this.EventCategoryField.Equals(value) != true)) {
                    this.EventCategoryField = value;
                    this.RaisePropertyChanged("EventCategory");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventCategoryString {
            get {
                return this.EventCategoryStringField;
            }
            set {
                if ((object.ReferenceEquals(this.EventCategoryStringField, value) != true)) {
                    this.EventCategoryStringField = value;
                    this.RaisePropertyChanged("EventCategoryString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long EventID {
            get {
                return this.EventIDField;
            }
            set {
                if ((this.EventIDField.Equals(value) != true)) {
                    this.EventIDField = value;
                    this.RaisePropertyChanged("EventID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EventType {
            get {
                return this.EventTypeField;
            }
            set {
                if ((this.EventTypeField.Equals(value) != true)) {
                    this.EventTypeField = value;
                    this.RaisePropertyChanged("EventType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EventTypeString {
            get {
                return this.EventTypeStringField;
            }
            set {
                if ((object.ReferenceEquals(this.EventTypeStringField, value) != true)) {
                    this.EventTypeStringField = value;
                    this.RaisePropertyChanged("EventTypeString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExistMemo {
            get {
                return this.ExistMemoField;
            }
            set {
                if ((this.ExistMemoField.Equals(value) != true)) {
                    this.ExistMemoField = value;
                    this.RaisePropertyChanged("ExistMemo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ExistSnapshot {
            get {
                return this.ExistSnapshotField;
            }
            set {
                if ((this.ExistSnapshotField.Equals(value) != true)) {
                    this.ExistSnapshotField = value;
                    this.RaisePropertyChanged("ExistSnapshot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int IOIndex {
            get {
                return this.IOIndexField;
            }
            set {
                if ((this.IOIndexField.Equals(value) != true)) {
                    this.IOIndexField = value;
                    this.RaisePropertyChanged("IOIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemID {
            get {
                return this.ItemIDField;
            }
            set {
                if ((this.ItemIDField.Equals(value) != true)) {
                    this.ItemIDField = value;
                    this.RaisePropertyChanged("ItemID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemName {
            get {
                return this.ItemNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ItemNameField, value) != true)) {
                    this.ItemNameField = value;
                    this.RaisePropertyChanged("ItemName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ItemType {
            get {
                return this.ItemTypeField;
            }
            set {
                if ((this.ItemTypeField.Equals(value) != true)) {
                    this.ItemTypeField = value;
                    this.RaisePropertyChanged("ItemType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsCritical {
            get {
                return this.IsCriticalField;
            }
            set {
                if ((this.IsCriticalField.Equals(value) != true)) {
                    this.IsCriticalField = value;
                    this.RaisePropertyChanged("IsCritical");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ManufactureCode {
            get {
                return this.ManufactureCodeField;
            }
            set {
                if ((this.ManufactureCodeField.Equals(value) != true)) {
                    this.ManufactureCodeField = value;
                    this.RaisePropertyChanged("ManufactureCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MasterUID {
            get {
                return this.MasterUIDField;
            }
            set {
                if ((object.ReferenceEquals(this.MasterUIDField, value) != true)) {
                    this.MasterUIDField = value;
                    this.RaisePropertyChanged("MasterUID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ParentID {
            get {
                return this.ParentIDField;
            }
            set {
                if ((this.ParentIDField.Equals(value) != true)) {
                    this.ParentIDField = value;
                    this.RaisePropertyChanged("ParentID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SiteName {
            get {
                return this.SiteNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SiteNameField, value) != true)) {
                    this.SiteNameField = value;
                    this.RaisePropertyChanged("SiteName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TimeString {
            get {
                return this.TimeStringField;
            }
            set {
                if ((object.ReferenceEquals(this.TimeStringField, value) != true)) {
                    this.TimeStringField = value;
                    this.RaisePropertyChanged("TimeString");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Trigger {
            get {
                return this.TriggerField;
            }
            set {
                if ((this.TriggerField.Equals(value) != true)) {
                    this.TriggerField = value;
                    this.RaisePropertyChanged("Trigger");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StreamDataContract", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class StreamDataContract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int audioportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int audioprotocolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int dataportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int dataprotocolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string deviceipField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int videoportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int videoprotocolField;
        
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
        public int audioport {
            get {
                return this.audioportField;
            }
            set {
                if ((this.audioportField.Equals(value) != true)) {
                    this.audioportField = value;
                    this.RaisePropertyChanged("audioport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int audioprotocol {
            get {
                return this.audioprotocolField;
            }
            set {
                if ((this.audioprotocolField.Equals(value) != true)) {
                    this.audioprotocolField = value;
                    this.RaisePropertyChanged("audioprotocol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dataport {
            get {
                return this.dataportField;
            }
            set {
                if ((this.dataportField.Equals(value) != true)) {
                    this.dataportField = value;
                    this.RaisePropertyChanged("dataport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int dataprotocol {
            get {
                return this.dataprotocolField;
            }
            set {
                if ((this.dataprotocolField.Equals(value) != true)) {
                    this.dataprotocolField = value;
                    this.RaisePropertyChanged("dataprotocol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string deviceip {
            get {
                return this.deviceipField;
            }
            set {
                if ((object.ReferenceEquals(this.deviceipField, value) != true)) {
                    this.deviceipField = value;
                    this.RaisePropertyChanged("deviceip");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int videoport {
            get {
                return this.videoportField;
            }
            set {
                if ((this.videoportField.Equals(value) != true)) {
                    this.videoportField = value;
                    this.RaisePropertyChanged("videoport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int videoprotocol {
            get {
                return this.videoprotocolField;
            }
            set {
                if ((this.videoprotocolField.Equals(value) != true)) {
                    this.videoprotocolField = value;
                    this.RaisePropertyChanged("videoprotocol");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ConnectionData", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class ConnectionData : StreamDataContract {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool loginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string passwordField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int portField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int protocolField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool login {
            get {
                return this.loginField;
            }
            set {
                if ((this.loginField.Equals(value) != true)) {
                    this.loginField = value;
                    this.RaisePropertyChanged("login");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                if ((object.ReferenceEquals(this.passwordField, value) != true)) {
                    this.passwordField = value;
                    this.RaisePropertyChanged("password");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int port {
            get {
                return this.portField;
            }
            set {
                if ((this.portField.Equals(value) != true)) {
                    this.portField = value;
                    this.RaisePropertyChanged("port");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int protocol {
            get {
                return this.protocolField;
            }
            set {
                if ((this.protocolField.Equals(value) != true)) {
                    this.protocolField = value;
                    this.RaisePropertyChanged("protocol");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Client", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class Client : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IPAddressField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LogonTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;
        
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
        public string IPAddress {
            get {
                return this.IPAddressField;
            }
            set {
                if ((object.ReferenceEquals(this.IPAddressField, value) != true)) {
                    this.IPAddressField = value;
                    this.RaisePropertyChanged("IPAddress");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LogonTime {
            get {
                return this.LogonTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.LogonTimeField, value) != true)) {
                    this.LogonTimeField = value;
                    this.RaisePropertyChanged("LogonTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicData", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class BasicData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="BasicIntegerData", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class BasicIntegerData : BasicData {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExtraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int ValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueStringField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Extra {
            get {
                return this.ExtraField;
            }
            set {
                if ((object.ReferenceEquals(this.ExtraField, value) != true)) {
                    this.ExtraField = value;
                    this.RaisePropertyChanged("Extra");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Value {
            get {
                return this.ValueField;
            }
            set {
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ValueString {
            get {
                return this.ValueStringField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueStringField, value) != true)) {
                    this.ValueStringField = value;
                    this.RaisePropertyChanged("ValueString");
                }
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="StreamConnectionData", Namespace="http://schemas.datacontract.org/2004/07/NorderelWatchnet_2015")]
    [System.SerializableAttribute()]
    public partial class StreamConnectionData : StreamDataContract {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int backuphttpportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int backuphttpsportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int httpportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int httpsportField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool installedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool protocolfallbackField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool secureavailableField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int version_majorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int version_minorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int version_patchField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int backuphttpport {
            get {
                return this.backuphttpportField;
            }
            set {
                if ((this.backuphttpportField.Equals(value) != true)) {
                    this.backuphttpportField = value;
                    this.RaisePropertyChanged("backuphttpport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int backuphttpsport {
            get {
                return this.backuphttpsportField;
            }
            set {
                if ((this.backuphttpsportField.Equals(value) != true)) {
                    this.backuphttpsportField = value;
                    this.RaisePropertyChanged("backuphttpsport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int httpport {
            get {
                return this.httpportField;
            }
            set {
                if ((this.httpportField.Equals(value) != true)) {
                    this.httpportField = value;
                    this.RaisePropertyChanged("httpport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int httpsport {
            get {
                return this.httpsportField;
            }
            set {
                if ((this.httpsportField.Equals(value) != true)) {
                    this.httpsportField = value;
                    this.RaisePropertyChanged("httpsport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool installed {
            get {
                return this.installedField;
            }
            set {
                if ((this.installedField.Equals(value) != true)) {
                    this.installedField = value;
                    this.RaisePropertyChanged("installed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool protocolfallback {
            get {
                return this.protocolfallbackField;
            }
            set {
                if ((this.protocolfallbackField.Equals(value) != true)) {
                    this.protocolfallbackField = value;
                    this.RaisePropertyChanged("protocolfallback");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool secureavailable {
            get {
                return this.secureavailableField;
            }
            set {
                if ((this.secureavailableField.Equals(value) != true)) {
                    this.secureavailableField = value;
                    this.RaisePropertyChanged("secureavailable");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int version_major {
            get {
                return this.version_majorField;
            }
            set {
                if ((this.version_majorField.Equals(value) != true)) {
                    this.version_majorField = value;
                    this.RaisePropertyChanged("version_major");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int version_minor {
            get {
                return this.version_minorField;
            }
            set {
                if ((this.version_minorField.Equals(value) != true)) {
                    this.version_minorField = value;
                    this.RaisePropertyChanged("version_minor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int version_patch {
            get {
                return this.version_patchField;
            }
            set {
                if ((this.version_patchField.Equals(value) != true)) {
                    this.version_patchField = value;
                    this.RaisePropertyChanged("version_patch");
                }
            }
        }
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(CallbackContract=typeof(IWNCEventServiceCallback), ConfigurationName="IWNCEventService", SessionMode=System.ServiceModel.SessionMode.Required)]
    public interface IWNCEventService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/MyMethod", ReplyAction="http://tempuri.org/IWNCEventService/MyMethodResponse")]
        int MyMethod();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/MyMethod", ReplyAction="http://tempuri.org/IWNCEventService/MyMethodResponse")]
        System.Threading.Tasks.Task<int> MyMethodAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/Login", ReplyAction="http://tempuri.org/IWNCEventService/LoginResponse")]
        bool Login(string serverip, int commandport, int eventport, string user, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/Login", ReplyAction="http://tempuri.org/IWNCEventService/LoginResponse")]
        System.Threading.Tasks.Task<bool> LoginAsync(string serverip, int commandport, int eventport, string user, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/Logout", ReplyAction="http://tempuri.org/IWNCEventService/LogoutResponse")]
        bool Logout(string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/Logout", ReplyAction="http://tempuri.org/IWNCEventService/LogoutResponse")]
        System.Threading.Tasks.Task<bool> LogoutAsync(string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCurrentLoginUser", ReplyAction="http://tempuri.org/IWNCEventService/GetCurrentLoginUserResponse")]
        string GetCurrentLoginUser();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCurrentLoginUser", ReplyAction="http://tempuri.org/IWNCEventService/GetCurrentLoginUserResponse")]
        System.Threading.Tasks.Task<string> GetCurrentLoginUserAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/StartListen", ReplyAction="http://tempuri.org/IWNCEventService/StartListenResponse")]
        bool StartListen();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/StartListen", ReplyAction="http://tempuri.org/IWNCEventService/StartListenResponse")]
        System.Threading.Tasks.Task<bool> StartListenAsync();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/StopListen")]
        void StopListen();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/StopListen")]
        System.Threading.Tasks.Task StopListenAsync();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/OpenSession")]
        void OpenSession(System.IntPtr handle, string appname, bool listenevent);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/OpenSession")]
        System.Threading.Tasks.Task OpenSessionAsync(System.IntPtr handle, string appname, bool listenevent);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/CloseSession")]
        void CloseSession(System.IntPtr handle);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/CloseSession")]
        System.Threading.Tasks.Task CloseSessionAsync(System.IntPtr handle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCurrentClientList", ReplyAction="http://tempuri.org/IWNCEventService/GetCurrentClientListResponse")]
        DorreBex.EventServiceRef.Client[] GetCurrentClientList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCurrentClientList", ReplyAction="http://tempuri.org/IWNCEventService/GetCurrentClientListResponse")]
        System.Threading.Tasks.Task<DorreBex.EventServiceRef.Client[]> GetCurrentClientListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetConnectionDataByID", ReplyAction="http://tempuri.org/IWNCEventService/GetConnectionDataByIDResponse")]
        DorreBex.EventServiceRef.StreamDataContract GetConnectionDataByID(int deviceid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetConnectionDataByID", ReplyAction="http://tempuri.org/IWNCEventService/GetConnectionDataByIDResponse")]
        System.Threading.Tasks.Task<DorreBex.EventServiceRef.StreamDataContract> GetConnectionDataByIDAsync(int deviceid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetDeviceNameByID", ReplyAction="http://tempuri.org/IWNCEventService/GetDeviceNameByIDResponse")]
        string GetDeviceNameByID(int deviceid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetDeviceNameByID", ReplyAction="http://tempuri.org/IWNCEventService/GetDeviceNameByIDResponse")]
        System.Threading.Tasks.Task<string> GetDeviceNameByIDAsync(int deviceid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCameraNameByID", ReplyAction="http://tempuri.org/IWNCEventService/GetCameraNameByIDResponse")]
        string GetCameraNameByID(int deviceid, int channel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetCameraNameByID", ReplyAction="http://tempuri.org/IWNCEventService/GetCameraNameByIDResponse")]
        System.Threading.Tasks.Task<string> GetCameraNameByIDAsync(int deviceid, int channel);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetDeviceList", ReplyAction="http://tempuri.org/IWNCEventService/GetDeviceListResponse")]
        DorreBex.EventServiceRef.BasicIntegerData[] GetDeviceList();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetDeviceList", ReplyAction="http://tempuri.org/IWNCEventService/GetDeviceListResponse")]
        System.Threading.Tasks.Task<DorreBex.EventServiceRef.BasicIntegerData[]> GetDeviceListAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetConnectionDataByIDEx", ReplyAction="http://tempuri.org/IWNCEventService/GetConnectionDataByIDExResponse")]
        DorreBex.EventServiceRef.StreamConnectionData GetConnectionDataByIDEx(int deviceid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/GetConnectionDataByIDEx", ReplyAction="http://tempuri.org/IWNCEventService/GetConnectionDataByIDExResponse")]
        System.Threading.Tasks.Task<DorreBex.EventServiceRef.StreamConnectionData> GetConnectionDataByIDExAsync(int deviceid);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWNCEventServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/Test")]
        void Test(int data);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/EventCallback")]
        void EventCallback(DorreBex.EventServiceRef.EventData odata);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface IWNCEventServiceChannel : IWNCEventService, System.ServiceModel.IClientChannel {
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DALBENOEventServiceClient : System.ServiceModel.DuplexClientBase<IWNCEventService>, IWNCEventService {
        
        public DALBENOEventServiceClient(System.ServiceModel.InstanceContext callbackInstance) : 
                base(callbackInstance) {
        }
        
        public DALBENOEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName) : 
                base(callbackInstance, endpointConfigurationName) {
        }
        
        public DALBENOEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, string remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public DALBENOEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, endpointConfigurationName, remoteAddress) {
        }
        
        public DALBENOEventServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(callbackInstance, binding, remoteAddress) {
        }
        
        public int MyMethod() {
            return base.Channel.MyMethod();
        }
        
        public System.Threading.Tasks.Task<int> MyMethodAsync() {
            return base.Channel.MyMethodAsync();
        }
        
        public bool Login(string serverip, int commandport, int eventport, string user, string password) {
            return base.Channel.Login(serverip, commandport, eventport, user, password);
        }
        
        public System.Threading.Tasks.Task<bool> LoginAsync(string serverip, int commandport, int eventport, string user, string password) {
            return base.Channel.LoginAsync(serverip, commandport, eventport, user, password);
        }
        
        public bool Logout(string password) {
            return base.Channel.Logout(password);
        }
        
        public System.Threading.Tasks.Task<bool> LogoutAsync(string password) {
            return base.Channel.LogoutAsync(password);
        }
        
        public string GetCurrentLoginUser() {
            return base.Channel.GetCurrentLoginUser();
        }
        
        public System.Threading.Tasks.Task<string> GetCurrentLoginUserAsync() {
            return base.Channel.GetCurrentLoginUserAsync();
        }
        
        public bool StartListen() {
            return base.Channel.StartListen();
        }
        
        public System.Threading.Tasks.Task<bool> StartListenAsync() {
            return base.Channel.StartListenAsync();
        }
        
        public void StopListen() {
            base.Channel.StopListen();
        }
        
        public System.Threading.Tasks.Task StopListenAsync() {
            return base.Channel.StopListenAsync();
        }
        
        public void OpenSession(System.IntPtr handle, string appname, bool listenevent) {
            base.Channel.OpenSession(handle, appname, listenevent);
        }
        
        public System.Threading.Tasks.Task OpenSessionAsync(System.IntPtr handle, string appname, bool listenevent) {
            return base.Channel.OpenSessionAsync(handle, appname, listenevent);
        }
        
        public void CloseSession(System.IntPtr handle) {
            base.Channel.CloseSession(handle);
        }
        
        public System.Threading.Tasks.Task CloseSessionAsync(System.IntPtr handle) {
            return base.Channel.CloseSessionAsync(handle);
        }
        
        public DorreBex.EventServiceRef.Client[] GetCurrentClientList() {
            return base.Channel.GetCurrentClientList();
        }
        
        public System.Threading.Tasks.Task<DorreBex.EventServiceRef.Client[]> GetCurrentClientListAsync() {
            return base.Channel.GetCurrentClientListAsync();
        }
        
        public DorreBex.EventServiceRef.StreamDataContract GetConnectionDataByID(int deviceid) {
            return base.Channel.GetConnectionDataByID(deviceid);
        }
        
        public System.Threading.Tasks.Task<DorreBex.EventServiceRef.StreamDataContract> GetConnectionDataByIDAsync(int deviceid) {
            return base.Channel.GetConnectionDataByIDAsync(deviceid);
        }
        
        public string GetDeviceNameByID(int deviceid) {
            return base.Channel.GetDeviceNameByID(deviceid);
        }
        
        public System.Threading.Tasks.Task<string> GetDeviceNameByIDAsync(int deviceid) {
            return base.Channel.GetDeviceNameByIDAsync(deviceid);
        }
        
        public string GetCameraNameByID(int deviceid, int channel) {
            return base.Channel.GetCameraNameByID(deviceid, channel);
        }
        
        public System.Threading.Tasks.Task<string> GetCameraNameByIDAsync(int deviceid, int channel) {
            return base.Channel.GetCameraNameByIDAsync(deviceid, channel);
        }
        
        public DorreBex.EventServiceRef.BasicIntegerData[] GetDeviceList() {
            return base.Channel.GetDeviceList();
        }
        
        public System.Threading.Tasks.Task<DorreBex.EventServiceRef.BasicIntegerData[]> GetDeviceListAsync() {
            return base.Channel.GetDeviceListAsync();
        }
        
        public DorreBex.EventServiceRef.StreamConnectionData GetConnectionDataByIDEx(int deviceid) {
            return base.Channel.GetConnectionDataByIDEx(deviceid);
        }
        
        public System.Threading.Tasks.Task<DorreBex.EventServiceRef.StreamConnectionData> GetConnectionDataByIDExAsync(int deviceid) {
            return base.Channel.GetConnectionDataByIDExAsync(deviceid);
        }
    }
}
