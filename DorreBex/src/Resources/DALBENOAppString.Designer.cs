namespace DorreBex.Resources {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class DALBENOAppString {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DALBENOAppString() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("DorreBex.Resources.DALBENOAppString", typeof(DALBENOAppString).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AbandonedObject {
            get {
                return ResourceManager.GetString("AbandonedObject", resourceCulture);
            }
        }
        
        public static string Aborted {
            get {
                return ResourceManager.GetString("Aborted", resourceCulture);
            }
        }
        
        public static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        public static string AccessRestriction {
            get {
                return ResourceManager.GetString("AccessRestriction", resourceCulture);
            }
        }
        
        public static string Acknowlage {
            get {
                return ResourceManager.GetString("Acknowlage", resourceCulture);
            }
        }
        
        public static string ActAsCritical {
            get {
                return ResourceManager.GetString("ActAsCritical", resourceCulture);
            }
        }
        
        public static string Actions {
            get {
                return ResourceManager.GetString("Actions", resourceCulture);
            }
        }
        
        public static string Add {
            get {
                return ResourceManager.GetString("Add", resourceCulture);
            }
        }
        
        public static string Alarm {
            get {
                return ResourceManager.GetString("Alarm", resourceCulture);
            }
        }
        
        public static string AlarmControl {
            get {
                return ResourceManager.GetString("AlarmControl", resourceCulture);
            }
        }
        
        public static string AlarmEtc {
            get {
                return ResourceManager.GetString("AlarmEtc", resourceCulture);
            }
        }
        
        public static string AlarmIn {
            get {
                return ResourceManager.GetString("AlarmIn", resourceCulture);
            }
        }
        
        public static string AlarmOut {
            get {
                return ResourceManager.GetString("AlarmOut", resourceCulture);
            }
        }
        
        public static string All {
            get {
                return ResourceManager.GetString("All", resourceCulture);
            }
        }
        
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }
        
        public static string ApplyChanges {
            get {
                return ResourceManager.GetString("ApplyChanges", resourceCulture);
            }
        }
        
        public static string Arabic {
            get {
                return ResourceManager.GetString("Arabic", resourceCulture);
            }
        }
        
        public static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        public static string Audio {
            get {
                return ResourceManager.GetString("Audio", resourceCulture);
            }
        }
        
        public static string Authority {
            get {
                return ResourceManager.GetString("Authority", resourceCulture);
            }
        }
        
        public static string Auto {
            get {
                return ResourceManager.GetString("Auto", resourceCulture);
            }
        }
        
        public static string AutoLogin {
            get {
                return ResourceManager.GetString("AutoLogin", resourceCulture);
            }
        }
        
        public static string AutoSwitch {
            get {
                return ResourceManager.GetString("AutoSwitch", resourceCulture);
            }
        }
        
        public static string AutoSwitchFormTitle {
            get {
                return ResourceManager.GetString("AutoSwitchFormTitle", resourceCulture);
            }
        }
        
        public static string AVI {
            get {
                return ResourceManager.GetString("AVI", resourceCulture);
            }
        }
        
        public static string BackupDatabase {
            get {
                return ResourceManager.GetString("BackupDatabase", resourceCulture);
            }
        }
        
        public static string BackupTo {
            get {
                return ResourceManager.GetString("BackupTo", resourceCulture);
            }
        }
        
        public static string Browse {
            get {
                return ResourceManager.GetString("Browse", resourceCulture);
            }
        }
        
        public static string Building {
            get {
                return ResourceManager.GetString("Building", resourceCulture);
            }
        }
        
        public static string ByHostName {
            get {
                return ResourceManager.GetString("ByHostName", resourceCulture);
            }
        }
        
        public static string ByMACAddress {
            get {
                return ResourceManager.GetString("ByMACAddress", resourceCulture);
            }
        }
        
        public static string Calendar {
            get {
                return ResourceManager.GetString("Calendar", resourceCulture);
            }
        }
        
        public static string Cam {
            get {
                return ResourceManager.GetString("Cam", resourceCulture);
            }
        }
        
        public static string Camera {
            get {
                return ResourceManager.GetString("Camera", resourceCulture);
            }
        }
        
        public static string CameraMask {
            get {
                return ResourceManager.GetString("CameraMask", resourceCulture);
            }
        }
        
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        public static string CaptureImage {
            get {
                return ResourceManager.GetString("CaptureImage", resourceCulture);
            }
        }
        
        public static string Change {
            get {
                return ResourceManager.GetString("Change", resourceCulture);
            }
        }
        
        public static string ChangeDeviceName {
            get {
                return ResourceManager.GetString("ChangeDeviceName", resourceCulture);
            }
        }
        
        public static string ChangeName {
            get {
                return ResourceManager.GetString("ChangeName", resourceCulture);
            }
        }
        
        public static string ChangePassword {
            get {
                return ResourceManager.GetString("ChangePassword", resourceCulture);
            }
        }
        
        public static string ChangeQualityAll {
            get {
                return ResourceManager.GetString("ChangeQualityAll", resourceCulture);
            }
        }
        
        public static string ChangeView {
            get {
                return ResourceManager.GetString("ChangeView", resourceCulture);
            }
        }
        
        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        public static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        public static string Close {
            get {
                return ResourceManager.GetString("Close", resourceCulture);
            }
        }
        
        public static string CloseAll {
            get {
                return ResourceManager.GetString("CloseAll", resourceCulture);
            }
        }
        
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString("Color", resourceCulture);
            }
        }
        
        public static string Command {
            get {
                return ResourceManager.GetString("Command", resourceCulture);
            }
        }
        
        public static string CommandPort {
            get {
                return ResourceManager.GetString("CommandPort", resourceCulture);
            }
        }
        
        public static string CompanyWebSite {
            get {
                return ResourceManager.GetString("CompanyWebSite", resourceCulture);
            }
        }
        
        public static string ConfSetup {
            get {
                return ResourceManager.GetString("ConfSetup", resourceCulture);
            }
        }
        
        public static string ConfSetupFile {
            get {
                return ResourceManager.GetString("ConfSetupFile", resourceCulture);
            }
        }
        
        public static string ConfSetupPassword {
            get {
                return ResourceManager.GetString("ConfSetupPassword", resourceCulture);
            }
        }
        
        public static string ConfirmPassword {
            get {
                return ResourceManager.GetString("ConfirmPassword", resourceCulture);
            }
        }
        
        public static string Connection {
            get {
                return ResourceManager.GetString("Connection", resourceCulture);
            }
        }
        
        public static string CopyRight {
            get {
                return ResourceManager.GetString("CopyRight", resourceCulture);
            }
        }
        
        public static string CriticalEvent {
            get {
                return ResourceManager.GetString("CriticalEvent", resourceCulture);
            }
        }
        
        public static string CrosslineDetection {
            get {
                return ResourceManager.GetString("CrosslineDetection", resourceCulture);
            }
        }
        
        public static string CrossregionDetection {
            get {
                return ResourceManager.GetString("CrossregionDetection", resourceCulture);
            }
        }
        
        public static string CurrentLoginUserInformation {
            get {
                return ResourceManager.GetString("CurrentLoginUserInformation", resourceCulture);
            }
        }
        
        public static string CurrentProfileInformation {
            get {
                return ResourceManager.GetString("CurrentProfileInformation", resourceCulture);
            }
        }
        
        public static string CurrentSytemTime {
            get {
                return ResourceManager.GetString("CurrentSytemTime", resourceCulture);
            }
        }
        
        public static string Database {
            get {
                return ResourceManager.GetString("Database", resourceCulture);
            }
        }
        
        public static string DataStoreDuration {
            get {
                return ResourceManager.GetString("DataStoreDuration", resourceCulture);
            }
        }
        
        public static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        public static string Days {
            get {
                return ResourceManager.GetString("Days", resourceCulture);
            }
        }
        
        public static string Default {
            get {
                return ResourceManager.GetString("Default", resourceCulture);
            }
        }
        
        public static string Del {
            get {
                return ResourceManager.GetString("Del", resourceCulture);
            }
        }
        
        public static string Delete {
            get {
                return ResourceManager.GetString("Delete", resourceCulture);
            }
        }
        
        public static string DeletionSchedule {
            get {
                return ResourceManager.GetString("DeletionSchedule", resourceCulture);
            }
        }
        
        public static string Department {
            get {
                return ResourceManager.GetString("Department", resourceCulture);
            }
        }
        
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }
        
        public static string DeselectAll {
            get {
                return ResourceManager.GetString("DeselectAll", resourceCulture);
            }
        }
        
        public static string Detail {
            get {
                return ResourceManager.GetString("Detail", resourceCulture);
            }
        }
        
        public static string Device {
            get {
                return ResourceManager.GetString("Device", resourceCulture);
            }
        }
        
        public static string DeviceRegistration {
            get {
                return ResourceManager.GetString("DeviceRegistration", resourceCulture);
            }
        }
        
        public static string DeviceTime {
            get {
                return ResourceManager.GetString("DeviceTime", resourceCulture);
            }
        }
        
        public static string DeviceType {
            get {
                return ResourceManager.GetString("DeviceType", resourceCulture);
            }
        }
        
        public static string DigitalInput {
            get {
                return ResourceManager.GetString("DigitalInput", resourceCulture);
            }
        }
        
        public static string DigitalOutput {
            get {
                return ResourceManager.GetString("DigitalOutput", resourceCulture);
            }
        }
        
        public static string DigitalZoom {
            get {
                return ResourceManager.GetString("DigitalZoom", resourceCulture);
            }
        }
        
        public static string DirectDownload {
            get {
                return ResourceManager.GetString("DirectDownload", resourceCulture);
            }
        }
        
        public static string Directory {
            get {
                return ResourceManager.GetString("Directory", resourceCulture);
            }
        }
        
        public static string DisableMotionEvents {
            get {
                return ResourceManager.GetString("DisableMotionEvents", resourceCulture);
            }
        }
        
        public static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }
        
        public static string DiskError {
            get {
                return ResourceManager.GetString("DiskError", resourceCulture);
            }
        }
        
        public static string DiskFull {
            get {
                return ResourceManager.GetString("DiskFull", resourceCulture);
            }
        }
        
        public static string DisplayAlertMessage {
            get {
                return ResourceManager.GetString("DisplayAlertMessage", resourceCulture);
            }
        }
        
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }
        
        public static string Done {
            get {
                return ResourceManager.GetString("Done", resourceCulture);
            }
        }
        
        public static string Download {
            get {
                return ResourceManager.GetString("Download", resourceCulture);
            }
        }
        
        public static string DownloadStatus {
            get {
                return ResourceManager.GetString("DownloadStatus", resourceCulture);
            }
        }
        
        public static string Edit {
            get {
                return ResourceManager.GetString("Edit", resourceCulture);
            }
        }
        
        public static string EditCameraNames {
            get {
                return ResourceManager.GetString("EditCameraNames", resourceCulture);
            }
        }
        
        public static string EditProfile {
            get {
                return ResourceManager.GetString("EditProfile", resourceCulture);
            }
        }
        
        public static string EditServer {
            get {
                return ResourceManager.GetString("EditServer", resourceCulture);
            }
        }
        
        public static string EHSeries {
            get {
                return ResourceManager.GetString("EHSeries", resourceCulture);
            }
        }
        
        public static string Email {
            get {
                return ResourceManager.GetString("Email", resourceCulture);
            }
        }
        
        public static string EmailAddress {
            get {
                return ResourceManager.GetString("EmailAddress", resourceCulture);
            }
        }
        
        public static string EmailSetup {
            get {
                return ResourceManager.GetString("EmailSetup", resourceCulture);
            }
        }
        
        public static string EmailTestBody {
            get {
                return ResourceManager.GetString("EmailTestBody", resourceCulture);
            }
        }
        
        public static string EmailTestSubject {
            get {
                return ResourceManager.GetString("EmailTestSubject", resourceCulture);
            }
        }
        
        public static string Empty {
            get {
                return ResourceManager.GetString("Empty", resourceCulture);
            }
        }
        
        public static string EnableCameras {
            get {
                return ResourceManager.GetString("EnableCameras", resourceCulture);
            }
        }
        
        public static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        public static string EnableMotionEvents {
            get {
                return ResourceManager.GetString("EnableMotionEvents", resourceCulture);
            }
        }
        
        public static string EndTime {
            get {
                return ResourceManager.GetString("EndTime", resourceCulture);
            }
        }
        
        public static string English {
            get {
                return ResourceManager.GetString("English", resourceCulture);
            }
        }
        
        public static string EnhancedDisplay {
            get {
                return ResourceManager.GetString("EnhancedDisplay", resourceCulture);
            }
        }
        
        public static string EnhancedDisplayAll {
            get {
                return ResourceManager.GetString("EnhancedDisplayAll", resourceCulture);
            }
        }
        
        public static string ENSeries {
            get {
                return ResourceManager.GetString("ENSeries", resourceCulture);
            }
        }
        
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        public static string ErrorTimeout {
            get {
                return ResourceManager.GetString("ErrorTimeout", resourceCulture);
            }
        }
        
        public static string ESeries {
            get {
                return ResourceManager.GetString("ESeries", resourceCulture);
            }
        }
        
        public static string Etc {
            get {
                return ResourceManager.GetString("Etc", resourceCulture);
            }
        }
        
        public static string Event {
            get {
                return ResourceManager.GetString("Event", resourceCulture);
            }
        }
        
        public static string EventAction {
            get {
                return ResourceManager.GetString("EventAction", resourceCulture);
            }
        }
        
        public static string EventAlert {
            get {
                return ResourceManager.GetString("EventAlert", resourceCulture);
            }
        }
        
        public static string EventPopup {
            get {
                return ResourceManager.GetString("EventPopup", resourceCulture);
            }
        }
        
        public static string EventPort {
            get {
                return ResourceManager.GetString("EventPort", resourceCulture);
            }
        }
        
        public static string Every {
            get {
                return ResourceManager.GetString("Every", resourceCulture);
            }
        }
        
        public static string Exit {
            get {
                return ResourceManager.GetString("Exit", resourceCulture);
            }
        }
        
        public static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        public static string FaceDetection {
            get {
                return ResourceManager.GetString("FaceDetection", resourceCulture);
            }
        }
        
        public static string FaceRecognition {
            get {
                return ResourceManager.GetString("FaceRecognition", resourceCulture);
            }
        }
        
        public static string FailStream {
            get {
                return ResourceManager.GetString("FailStream", resourceCulture);
            }
        }
        
        public static string FastPlay {
            get {
                return ResourceManager.GetString("FastPlay", resourceCulture);
            }
        }
        
        public static string Find {
            get {
                return ResourceManager.GetString("Find", resourceCulture);
            }
        }
        
        public static string Float {
            get {
                return ResourceManager.GetString("Float", resourceCulture);
            }
        }
        
        public static string Floor {
            get {
                return ResourceManager.GetString("Floor", resourceCulture);
            }
        }
        
        public static string Focus {
            get {
                return ResourceManager.GetString("Focus", resourceCulture);
            }
        }
        
        public static string French {
            get {
                return ResourceManager.GetString("French", resourceCulture);
            }
        }
        
        public static string From {
            get {
                return ResourceManager.GetString("From", resourceCulture);
            }
        }
        
        public static string FullScreen {
            get {
                return ResourceManager.GetString("FullScreen", resourceCulture);
            }
        }
        
        public static string Gateway {
            get {
                return ResourceManager.GetString("Gateway", resourceCulture);
            }
        }
        
        public static string General {
            get {
                return ResourceManager.GetString("General", resourceCulture);
            }
        }
        
        public static string GetCameraInformation {
            get {
                return ResourceManager.GetString("GetCameraInformation", resourceCulture);
            }
        }
        
        public static string Go {
            get {
                return ResourceManager.GetString("Go", resourceCulture);
            }
        }
        
        public static string Group {
            get {
                return ResourceManager.GetString("Group", resourceCulture);
            }
        }
        
        public static string GroupRegistration {
            get {
                return ResourceManager.GetString("GroupRegistration", resourceCulture);
            }
        }
        
        public static string Help {
            get {
                return ResourceManager.GetString("Help", resourceCulture);
            }
        }
        
        public static string HideFilter {
            get {
                return ResourceManager.GetString("HideFilter", resourceCulture);
            }
        }
        
        public static string HideToolbar {
            get {
                return ResourceManager.GetString("HideToolbar", resourceCulture);
            }
        }
        
        public static string HighQuality {
            get {
                return ResourceManager.GetString("HighQuality", resourceCulture);
            }
        }
        
        public static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }
        
        public static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        public static string ID {
            get {
                return ResourceManager.GetString("ID", resourceCulture);
            }
        }
        
        public static string Image {
            get {
                return ResourceManager.GetString("Image", resourceCulture);
            }
        }
        
        public static string ImageTool {
            get {
                return ResourceManager.GetString("ImageTool", resourceCulture);
            }
        }
        
        public static string Import {
            get {
                return ResourceManager.GetString("Import", resourceCulture);
            }
        }
        
        public static string IncludePlayer {
            get {
                return ResourceManager.GetString("IncludePlayer", resourceCulture);
            }
        }
        
        public static string Information {
            get {
                return ResourceManager.GetString("Information", resourceCulture);
            }
        }
        
        public static string Initialize {
            get {
                return ResourceManager.GetString("Initialize", resourceCulture);
            }
        }
        
        public static string Inputs {
            get {
                return ResourceManager.GetString("Inputs", resourceCulture);
            }
        }
        
        public static string InstantPlayback {
            get {
                return ResourceManager.GetString("InstantPlayback", resourceCulture);
            }
        }
        
        public static string InstantPlaybackAll {
            get {
                return ResourceManager.GetString("InstantPlaybackAll", resourceCulture);
            }
        }
        
        public static string Intrusion {
            get {
                return ResourceManager.GetString("Intrusion", resourceCulture);
            }
        }
        
        public static string IO {
            get {
                return ResourceManager.GetString("IO", resourceCulture);
            }
        }
        
        public static string IODevices {
            get {
                return ResourceManager.GetString("IODevices", resourceCulture);
            }
        }
        
        public static string IPAddress {
            get {
                return ResourceManager.GetString("IPAddress", resourceCulture);
            }
        }
        
        public static string IPAddresses {
            get {
                return ResourceManager.GetString("IPAddresses", resourceCulture);
            }
        }
        
        public static string IPCOffline {
            get {
                return ResourceManager.GetString("IPCOffline", resourceCulture);
            }
        }
        
        public static string IPVRSeries {
            get {
                return ResourceManager.GetString("IPVRSeries", resourceCulture);
            }
        }
        
        public static string IVS {
            get {
                return ResourceManager.GetString("IVS", resourceCulture);
            }
        }
        
        public static string IVSServer {
            get {
                return ResourceManager.GetString("IVSServer", resourceCulture);
            }
        }
        
        public static string KeepLiveStream {
            get {
                return ResourceManager.GetString("KeepLiveStream", resourceCulture);
            }
        }
        
        public static string KeepQuality {
            get {
                return ResourceManager.GetString("KeepQuality", resourceCulture);
            }
        }
        
        public static string Korean {
            get {
                return ResourceManager.GetString("Korean", resourceCulture);
            }
        }
        
        public static string LableMaximumEventAlert {
            get {
                return ResourceManager.GetString("LableMaximumEventAlert", resourceCulture);
            }
        }
        
        public static string LableOpacityAlerMessage {
            get {
                return ResourceManager.GetString("LableOpacityAlerMessage", resourceCulture);
            }
        }
        
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }
        
        public static string ListByGroup {
            get {
                return ResourceManager.GetString("ListByGroup", resourceCulture);
            }
        }
        
        public static string ListBySite {
            get {
                return ResourceManager.GetString("ListBySite", resourceCulture);
            }
        }
        
        public static string Listen {
            get {
                return ResourceManager.GetString("Listen", resourceCulture);
            }
        }
        
        public static string Live {
            get {
                return ResourceManager.GetString("Live", resourceCulture);
            }
        }
        
        public static string LiveView {
            get {
                return ResourceManager.GetString("LiveView", resourceCulture);
            }
        }
        
        public static string LiveViewAll {
            get {
                return ResourceManager.GetString("LiveViewAll", resourceCulture);
            }
        }
        
        public static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        public static string LoadEventPlayback {
            get {
                return ResourceManager.GetString("LoadEventPlayback", resourceCulture);
            }
        }
        
        public static string LoadProfile {
            get {
                return ResourceManager.GetString("LoadProfile", resourceCulture);
            }
        }
        
        public static string LocalNetwork {
            get {
                return ResourceManager.GetString("LocalNetwork", resourceCulture);
            }
        }
        
        public static string Login {
            get {
                return ResourceManager.GetString("Login", resourceCulture);
            }
        }
        
        public static string LogonName {
            get {
                return ResourceManager.GetString("LogonName", resourceCulture);
            }
        }
        
        public static string Logout {
            get {
                return ResourceManager.GetString("Logout", resourceCulture);
            }
        }
        
        public static string LowQuality {
            get {
                return ResourceManager.GetString("LowQuality", resourceCulture);
            }
        }
        
        public static string Magnifier {
            get {
                return ResourceManager.GetString("Magnifier", resourceCulture);
            }
        }
        
        public static string Main {
            get {
                return ResourceManager.GetString("Main", resourceCulture);
            }
        }
        
        public static string MainStream {
            get {
                return ResourceManager.GetString("MainStream", resourceCulture);
            }
        }
        
        public static string ManualAdd {
            get {
                return ResourceManager.GetString("ManualAdd", resourceCulture);
            }
        }
        
        public static string Manufacture {
            get {
                return ResourceManager.GetString("Manufacture", resourceCulture);
            }
        }
        
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        public static string MissingObject {
            get {
                return ResourceManager.GetString("MissingObject", resourceCulture);
            }
        }
        
        public static string MonitorMotionDetection {
            get {
                return ResourceManager.GetString("MonitorMotionDetection", resourceCulture);
            }
        }
        
        public static string Motion {
            get {
                return ResourceManager.GetString("Motion", resourceCulture);
            }
        }
        
        public static string MPIX {
            get {
                return ResourceManager.GetString("MPIX", resourceCulture);
            }
        }
        
        public static string MsgAbortedWithArgument {
            get {
                return ResourceManager.GetString("MsgAbortedWithArgument", resourceCulture);
            }
        }
        
        public static string MsgAlertNoInput {
            get {
                return ResourceManager.GetString("MsgAlertNoInput", resourceCulture);
            }
        }
        
        public static string MsgAlertProgramClose {
            get {
                return ResourceManager.GetString("MsgAlertProgramClose", resourceCulture);
            }
        }
        
        public static string MsgAskCloseAll {
            get {
                return ResourceManager.GetString("MsgAskCloseAll", resourceCulture);
            }
        }
        
        public static string MsgAskCloseSpot {
            get {
                return ResourceManager.GetString("MsgAskCloseSpot", resourceCulture);
            }
        }
        
        public static string MsgAskExitPageWithoutSaving {
            get {
                return ResourceManager.GetString("MsgAskExitPageWithoutSaving", resourceCulture);
            }
        }
        
        public static string MsgAskExitServerConfig {
            get {
                return ResourceManager.GetString("MsgAskExitServerConfig", resourceCulture);
            }
        }
        
        public static string MsgAskRemoveCurrentList {
            get {
                return ResourceManager.GetString("MsgAskRemoveCurrentList", resourceCulture);
            }
        }
        
        public static string MsgAskSavingChanges {
            get {
                return ResourceManager.GetString("MsgAskSavingChanges", resourceCulture);
            }
        }
        
        public static string MsgAskSureWithArgument {
            get {
                return ResourceManager.GetString("MsgAskSureWithArgument", resourceCulture);
            }
        }
        
        public static string MsgAskUpdateProfile {
            get {
                return ResourceManager.GetString("MsgAskUpdateProfile", resourceCulture);
            }
        }
        
        public static string MsgBusyWorking {
            get {
                return ResourceManager.GetString("MsgBusyWorking", resourceCulture);
            }
        }
        
        public static string MsgCannotDelete {
            get {
                return ResourceManager.GetString("MsgCannotDelete", resourceCulture);
            }
        }
        
        public static string MsgChangeServerInformation {
            get {
                return ResourceManager.GetString("MsgChangeServerInformation", resourceCulture);
            }
        }
        
        public static string MsgClickGetCameraInformation {
            get {
                return ResourceManager.GetString("MsgClickGetCameraInformation", resourceCulture);
            }
        }
        
        public static string MsgCloseVirtualMatrix {
            get {
                return ResourceManager.GetString("MsgCloseVirtualMatrix", resourceCulture);
            }
        }
        
        public static string MsgCopyPlayer {
            get {
                return ResourceManager.GetString("MsgCopyPlayer", resourceCulture);
            }
        }
        
        public static string MsgDBVersionMismatch {
            get {
                return ResourceManager.GetString("MsgDBVersionMismatch", resourceCulture);
            }
        }
        
        public static string MsgDeleteDevice {
            get {
                return ResourceManager.GetString("MsgDeleteDevice", resourceCulture);
            }
        }
        
        public static string MsgDeletePage {
            get {
                return ResourceManager.GetString("MsgDeletePage", resourceCulture);
            }
        }
        
        public static string MsgDeleteUser {
            get {
                return ResourceManager.GetString("MsgDeleteUser", resourceCulture);
            }
        }
        
        public static string MsgDeleteView {
            get {
                return ResourceManager.GetString("MsgDeleteView", resourceCulture);
            }
        }
        
        public static string MsgDownloadGuide {
            get {
                return ResourceManager.GetString("MsgDownloadGuide", resourceCulture);
            }
        }
        
        public static string MsgDuplicate {
            get {
                return ResourceManager.GetString("MsgDuplicate", resourceCulture);
            }
        }
        
        public static string MsgDuplicateTerminalID {
            get {
                return ResourceManager.GetString("MsgDuplicateTerminalID", resourceCulture);
            }
        }
        
        public static string MsgDuplicateWithArgument {
            get {
                return ResourceManager.GetString("MsgDuplicateWithArgument", resourceCulture);
            }
        }
        
        public static string MsgEndOfSearch {
            get {
                return ResourceManager.GetString("MsgEndOfSearch", resourceCulture);
            }
        }
        
        public static string MsgErrorCheck {
            get {
                return ResourceManager.GetString("MsgErrorCheck", resourceCulture);
            }
        }
        
        public static string MsgErrorEmailType {
            get {
                return ResourceManager.GetString("MsgErrorEmailType", resourceCulture);
            }
        }
        
        public static string MsgErrorHappenWithArgument {
            get {
                return ResourceManager.GetString("MsgErrorHappenWithArgument", resourceCulture);
            }
        }
        
        public static string MsgErrorNetwork {
            get {
                return ResourceManager.GetString("MsgErrorNetwork", resourceCulture);
            }
        }
        
        public static string MsgErrorSnapshot {
            get {
                return ResourceManager.GetString("MsgErrorSnapshot", resourceCulture);
            }
        }
        
        public static string MsgErrorUnknown {
            get {
                return ResourceManager.GetString("MsgErrorUnknown", resourceCulture);
            }
        }
        
        public static string MsgExitProgram {
            get {
                return ResourceManager.GetString("MsgExitProgram", resourceCulture);
            }
        }
        
        public static string MsgFailService {
            get {
                return ResourceManager.GetString("MsgFailService", resourceCulture);
            }
        }
        
        public static string MsgFailToCaptureImage {
            get {
                return ResourceManager.GetString("MsgFailToCaptureImage", resourceCulture);
            }
        }
        
        public static string MsgFailToConformPassword {
            get {
                return ResourceManager.GetString("MsgFailToConformPassword", resourceCulture);
            }
        }
        
        public static string MsgFailToConnectEventSocket {
            get {
                return ResourceManager.GetString("MsgFailToConnectEventSocket", resourceCulture);
            }
        }
        
        public static string MsgFailToConnectToSelectedDevice {
            get {
                return ResourceManager.GetString("MsgFailToConnectToSelectedDevice", resourceCulture);
            }
        }
        
        public static string MsgFailToConnectWithArgument {
            get {
                return ResourceManager.GetString("MsgFailToConnectWithArgument", resourceCulture);
            }
        }
        
        public static string MsgFailToGetInstantPlaybackData {
            get {
                return ResourceManager.GetString("MsgFailToGetInstantPlaybackData", resourceCulture);
            }
        }
        
        public static string MsgFailToGetResponse {
            get {
                return ResourceManager.GetString("MsgFailToGetResponse", resourceCulture);
            }
        }
        
        public static string MsgFailToSaveProfile {
            get {
                return ResourceManager.GetString("MsgFailToSaveProfile", resourceCulture);
            }
        }
        
        public static string MsgFailToSendCommand {
            get {
                return ResourceManager.GetString("MsgFailToSendCommand", resourceCulture);
            }
        }
        
        public static string MsgFailToSendEmail {
            get {
                return ResourceManager.GetString("MsgFailToSendEmail", resourceCulture);
            }
        }
        
        public static string MsgFailToWithArgument {
            get {
                return ResourceManager.GetString("MsgFailToWithArgument", resourceCulture);
            }
        }
        
        public static string MsgFailWithArgument {
            get {
                return ResourceManager.GetString("MsgFailWithArgument", resourceCulture);
            }
        }
        
        public static string MsgFillArgument {
            get {
                return ResourceManager.GetString("MsgFillArgument", resourceCulture);
            }
        }
        
        public static string MsgFillInformation {
            get {
                return ResourceManager.GetString("MsgFillInformation", resourceCulture);
            }
        }
        
        public static string MsgFound {
            get {
                return ResourceManager.GetString("MsgFound", resourceCulture);
            }
        }
        
        public static string MsgGettingPlaybackData {
            get {
                return ResourceManager.GetString("MsgGettingPlaybackData", resourceCulture);
            }
        }
        
        public static string MsgInputWithArgument {
            get {
                return ResourceManager.GetString("MsgInputWithArgument", resourceCulture);
            }
        }
        
        public static string MsgInvalidArgument {
            get {
                return ResourceManager.GetString("MsgInvalidArgument", resourceCulture);
            }
        }
        
        public static string MsgInvalidCommand {
            get {
                return ResourceManager.GetString("MsgInvalidCommand", resourceCulture);
            }
        }
        
        public static string MsgInvalidServer {
            get {
                return ResourceManager.GetString("MsgInvalidServer", resourceCulture);
            }
        }
        
        public static string MsgInvalidTitle {
            get {
                return ResourceManager.GetString("MsgInvalidTitle", resourceCulture);
            }
        }
        
        public static string MsgInvalidURL {
            get {
                return ResourceManager.GetString("MsgInvalidURL", resourceCulture);
            }
        }
        
        public static string MsgLanguageChanged {
            get {
                return ResourceManager.GetString("MsgLanguageChanged", resourceCulture);
            }
        }
        
        public static string MsgLoadingProgram {
            get {
                return ResourceManager.GetString("MsgLoadingProgram", resourceCulture);
            }
        }
        
        public static string MsgLoginError {
            get {
                return ResourceManager.GetString("MsgLoginError", resourceCulture);
            }
        }
        
        public static string MsgLoginErrorNetwork {
            get {
                return ResourceManager.GetString("MsgLoginErrorNetwork", resourceCulture);
            }
        }
        
        public static string MsgLogoutError {
            get {
                return ResourceManager.GetString("MsgLogoutError", resourceCulture);
            }
        }
        
        public static string MsgMakingExportFile {
            get {
                return ResourceManager.GetString("MsgMakingExportFile", resourceCulture);
            }
        }
        
        public static string MsgMaxlineDisplay {
            get {
                return ResourceManager.GetString("MsgMaxlineDisplay", resourceCulture);
            }
        }
        
        public static string MsgMaxSelection {
            get {
                return ResourceManager.GetString("MsgMaxSelection", resourceCulture);
            }
        }
        
        public static string MsgMissedItem {
            get {
                return ResourceManager.GetString("MsgMissedItem", resourceCulture);
            }
        }
        
        public static string MsgNoAuthority {
            get {
                return ResourceManager.GetString("MsgNoAuthority", resourceCulture);
            }
        }
        
        public static string MsgNoDataFound {
            get {
                return ResourceManager.GetString("MsgNoDataFound", resourceCulture);
            }
        }
        
        public static string MsgNoMoreMainStream1 {
            get {
                return ResourceManager.GetString("MsgNoMoreMainStream1", resourceCulture);
            }
        }
        
        public static string MsgNoMoreMainStream2 {
            get {
                return ResourceManager.GetString("MsgNoMoreMainStream2", resourceCulture);
            }
        }
        
        public static string MsgNoResponseForSearch {
            get {
                return ResourceManager.GetString("MsgNoResponseForSearch", resourceCulture);
            }
        }
        
        public static string MsgNoResponseForWithArgument {
            get {
                return ResourceManager.GetString("MsgNoResponseForWithArgument", resourceCulture);
            }
        }
        
        public static string MsgNoSelection {
            get {
                return ResourceManager.GetString("MsgNoSelection", resourceCulture);
            }
        }
        
        public static string MsgNotFound {
            get {
                return ResourceManager.GetString("MsgNotFound", resourceCulture);
            }
        }
        
        public static string MsgNotFoundFile {
            get {
                return ResourceManager.GetString("MsgNotFoundFile", resourceCulture);
            }
        }
        
        public static string MsgOpenDatabaseWizard {
            get {
                return ResourceManager.GetString("MsgOpenDatabaseWizard", resourceCulture);
            }
        }
        
        public static string MsgOpeningSiteSetup {
            get {
                return ResourceManager.GetString("MsgOpeningSiteSetup", resourceCulture);
            }
        }
        
        public static string MsgOverMaximum {
            get {
                return ResourceManager.GetString("MsgOverMaximum", resourceCulture);
            }
        }
        
        public static string MsgPasswordNotMatch {
            get {
                return ResourceManager.GetString("MsgPasswordNotMatch", resourceCulture);
            }
        }
        
        public static string MsgPasswordSame {
            get {
                return ResourceManager.GetString("MsgPasswordSame", resourceCulture);
            }
        }
        
        public static string MsgPlayingSound {
            get {
                return ResourceManager.GetString("MsgPlayingSound", resourceCulture);
            }
        }
        
        public static string MsgRebootWithArgument {
            get {
                return ResourceManager.GetString("MsgRebootWithArgument", resourceCulture);
            }
        }
        
        public static string MsgReturnToLive {
            get {
                return ResourceManager.GetString("MsgReturnToLive", resourceCulture);
            }
        }
        
        public static string MsgSaveSuccess {
            get {
                return ResourceManager.GetString("MsgSaveSuccess", resourceCulture);
            }
        }
        
        public static string MsgSearchingDevices {
            get {
                return ResourceManager.GetString("MsgSearchingDevices", resourceCulture);
            }
        }
        
        public static string MsgSelectAtLeastOneWithArgument {
            get {
                return ResourceManager.GetString("MsgSelectAtLeastOneWithArgument", resourceCulture);
            }
        }
        
        public static string MsgSelectCamera {
            get {
                return ResourceManager.GetString("MsgSelectCamera", resourceCulture);
            }
        }
        
        public static string MsgSelectItem {
            get {
                return ResourceManager.GetString("MsgSelectItem", resourceCulture);
            }
        }
        
        public static string MsgSelectView {
            get {
                return ResourceManager.GetString("MsgSelectView", resourceCulture);
            }
        }
        
        public static string MsgServerBusy {
            get {
                return ResourceManager.GetString("MsgServerBusy", resourceCulture);
            }
        }
        
        public static string MsgStatusConnectedToServer {
            get {
                return ResourceManager.GetString("MsgStatusConnectedToServer", resourceCulture);
            }
        }
        
        public static string MsgStatusConnectiongToServer {
            get {
                return ResourceManager.GetString("MsgStatusConnectiongToServer", resourceCulture);
            }
        }
        
        public static string MsgStatusProcessing {
            get {
                return ResourceManager.GetString("MsgStatusProcessing", resourceCulture);
            }
        }
        
        public static string MsgStatusReceiveDevice {
            get {
                return ResourceManager.GetString("MsgStatusReceiveDevice", resourceCulture);
            }
        }
        
        public static string MsgStatusStopped {
            get {
                return ResourceManager.GetString("MsgStatusStopped", resourceCulture);
            }
        }
        
        public static string MsgSuccessToSendCommand {
            get {
                return ResourceManager.GetString("MsgSuccessToSendCommand", resourceCulture);
            }
        }
        
        public static string MsgSuccessToSendEmail {
            get {
                return ResourceManager.GetString("MsgSuccessToSendEmail", resourceCulture);
            }
        }
        
        public static string MsgSuccessWithArgument {
            get {
                return ResourceManager.GetString("MsgSuccessWithArgument", resourceCulture);
            }
        }
        
        public static string MsgSwitchInterval {
            get {
                return ResourceManager.GetString("MsgSwitchInterval", resourceCulture);
            }
        }
        
        public static string MsgSwitchUserSame {
            get {
                return ResourceManager.GetString("MsgSwitchUserSame", resourceCulture);
            }
        }
        
        public static string MsgTimeInvalid {
            get {
                return ResourceManager.GetString("MsgTimeInvalid", resourceCulture);
            }
        }
        
        public static string MsgTimeOut {
            get {
                return ResourceManager.GetString("MsgTimeOut", resourceCulture);
            }
        }
        
        public static string MsgTitleFindResult {
            get {
                return ResourceManager.GetString("MsgTitleFindResult", resourceCulture);
            }
        }
        
        public static string MsgTryAgain {
            get {
                return ResourceManager.GetString("MsgTryAgain", resourceCulture);
            }
        }
        
        public static string MsgUpdateSuccess {
            get {
                return ResourceManager.GetString("MsgUpdateSuccess", resourceCulture);
            }
        }
        
        public static string MsgUpdatingData {
            get {
                return ResourceManager.GetString("MsgUpdatingData", resourceCulture);
            }
        }
        
        public static string MsgUserNameRestriction {
            get {
                return ResourceManager.GetString("MsgUserNameRestriction", resourceCulture);
            }
        }
        
        public static string MsgVersionMismatch {
            get {
                return ResourceManager.GetString("MsgVersionMismatch", resourceCulture);
            }
        }
        
        public static string MsgViewAddChannel {
            get {
                return ResourceManager.GetString("MsgViewAddChannel", resourceCulture);
            }
        }
        
        public static string MsgViewDecodeFail {
            get {
                return ResourceManager.GetString("MsgViewDecodeFail", resourceCulture);
            }
        }
        
        public static string MsgViewErrorTimeout {
            get {
                return ResourceManager.GetString("MsgViewErrorTimeout", resourceCulture);
            }
        }
        
        public static string MsgViewFail {
            get {
                return ResourceManager.GetString("MsgViewFail", resourceCulture);
            }
        }
        
        public static string MsgViewFailAvailable {
            get {
                return ResourceManager.GetString("MsgViewFailAvailable", resourceCulture);
            }
        }
        
        public static string MsgViewFailPlaybackInformation {
            get {
                return ResourceManager.GetString("MsgViewFailPlaybackInformation", resourceCulture);
            }
        }
        
        public static string MsgViewNoData {
            get {
                return ResourceManager.GetString("MsgViewNoData", resourceCulture);
            }
        }
        
        public static string MsgViewOutOfMemory {
            get {
                return ResourceManager.GetString("MsgViewOutOfMemory", resourceCulture);
            }
        }
        
        public static string MsgViewWaiting {
            get {
                return ResourceManager.GetString("MsgViewWaiting", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingConnection {
            get {
                return ResourceManager.GetString("MsgViewWaitingConnection", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingFirstFrame {
            get {
                return ResourceManager.GetString("MsgViewWaitingFirstFrame", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingPlayback {
            get {
                return ResourceManager.GetString("MsgViewWaitingPlayback", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingPlaybackInformation {
            get {
                return ResourceManager.GetString("MsgViewWaitingPlaybackInformation", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingPreview {
            get {
                return ResourceManager.GetString("MsgViewWaitingPreview", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingSeek {
            get {
                return ResourceManager.GetString("MsgViewWaitingSeek", resourceCulture);
            }
        }
        
        public static string MsgViewWaitingTimeout {
            get {
                return ResourceManager.GetString("MsgViewWaitingTimeout", resourceCulture);
            }
        }
        
        public static string MsgWaitForEventSearch {
            get {
                return ResourceManager.GetString("MsgWaitForEventSearch", resourceCulture);
            }
        }
        
        public static string MsgWaitInitialize {
            get {
                return ResourceManager.GetString("MsgWaitInitialize", resourceCulture);
            }
        }
        
        public static string MsgWaitLoadData {
            get {
                return ResourceManager.GetString("MsgWaitLoadData", resourceCulture);
            }
        }
        
        public static string MsgWaitSelectAll {
            get {
                return ResourceManager.GetString("MsgWaitSelectAll", resourceCulture);
            }
        }
        
        public static string MsgWaitWithArgument {
            get {
                return ResourceManager.GetString("MsgWaitWithArgument", resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }
        
        public static string NetFlow {
            get {
                return ResourceManager.GetString("NetFlow", resourceCulture);
            }
        }
        
        public static string Network {
            get {
                return ResourceManager.GetString("Network", resourceCulture);
            }
        }
        
        public static string New {
            get {
                return ResourceManager.GetString("New", resourceCulture);
            }
        }
        
        public static string NewGroup {
            get {
                return ResourceManager.GetString("NewGroup", resourceCulture);
            }
        }
        
        public static string NewPassword {
            get {
                return ResourceManager.GetString("NewPassword", resourceCulture);
            }
        }
        
        public static string NewUser {
            get {
                return ResourceManager.GetString("NewUser", resourceCulture);
            }
        }
        
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        public static string NextPage {
            get {
                return ResourceManager.GetString("NextPage", resourceCulture);
            }
        }
        
        public static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        public static string NoDisk {
            get {
                return ResourceManager.GetString("NoDisk", resourceCulture);
            }
        }
        
        public static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        public static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        public static string NormalPlay {
            get {
                return ResourceManager.GetString("NormalPlay", resourceCulture);
            }
        }
        
        public static string Num {
            get {
                return ResourceManager.GetString("Num", resourceCulture);
            }
        }
        
        public static string Off {
            get {
                return ResourceManager.GetString("Off", resourceCulture);
            }
        }
        
        public static string OffLine {
            get {
                return ResourceManager.GetString("OffLine", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string OldPassword {
            get {
                return ResourceManager.GetString("OldPassword", resourceCulture);
            }
        }
        
        public static string On {
            get {
                return ResourceManager.GetString("On", resourceCulture);
            }
        }
        
        public static string OnLine {
            get {
                return ResourceManager.GetString("OnLine", resourceCulture);
            }
        }
        
        public static string OpenDatabase {
            get {
                return ResourceManager.GetString("OpenDatabase", resourceCulture);
            }
        }
        
        public static string OpenDatabaseWizard {
            get {
                return ResourceManager.GetString("OpenDatabaseWizard", resourceCulture);
            }
        }
        
        public static string OpenSearch {
            get {
                return ResourceManager.GetString("OpenSearch", resourceCulture);
            }
        }
        
        public static string OpenSetup {
            get {
                return ResourceManager.GetString("OpenSetup", resourceCulture);
            }
        }
        
        public static string OpenSetupSite {
            get {
                return ResourceManager.GetString("OpenSetupSite", resourceCulture);
            }
        }
        
        public static string OpenWithViewer {
            get {
                return ResourceManager.GetString("OpenWithViewer", resourceCulture);
            }
        }
        
        public static string Option {
            get {
                return ResourceManager.GetString("Option", resourceCulture);
            }
        }
        
        public static string Order {
            get {
                return ResourceManager.GetString("Order", resourceCulture);
            }
        }
        
        public static string OriginalFormat {
            get {
                return ResourceManager.GetString("OriginalFormat", resourceCulture);
            }
        }
        
        public static string Outputs {
            get {
                return ResourceManager.GetString("Outputs", resourceCulture);
            }
        }
        
        public static string Pantilt {
            get {
                return ResourceManager.GetString("Pantilt", resourceCulture);
            }
        }
        
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }
        
        public static string Pause {
            get {
                return ResourceManager.GetString("Pause", resourceCulture);
            }
        }
        
        public static string PauseSwitch {
            get {
                return ResourceManager.GetString("PauseSwitch", resourceCulture);
            }
        }
        
        public static string Play {
            get {
                return ResourceManager.GetString("Play", resourceCulture);
            }
        }
        
        public static string Playback {
            get {
                return ResourceManager.GetString("Playback", resourceCulture);
            }
        }
        
        public static string PlaybackView {
            get {
                return ResourceManager.GetString("PlaybackView", resourceCulture);
            }
        }
        
        public static string PlaySwitch {
            get {
                return ResourceManager.GetString("PlaySwitch", resourceCulture);
            }
        }
        
        public static string Popup {
            get {
                return ResourceManager.GetString("Popup", resourceCulture);
            }
        }
        
        public static string Port {
            get {
                return ResourceManager.GetString("Port", resourceCulture);
            }
        }
        
        public static string PreviewAll {
            get {
                return ResourceManager.GetString("PreviewAll", resourceCulture);
            }
        }
        
        public static string PreviewStop {
            get {
                return ResourceManager.GetString("PreviewStop", resourceCulture);
            }
        }
        
        public static string PrevPage {
            get {
                return ResourceManager.GetString("PrevPage", resourceCulture);
            }
        }
        
        public static string Print {
            get {
                return ResourceManager.GetString("Print", resourceCulture);
            }
        }
        
        public static string ProductName {
            get {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }
        
        public static string ProductTitleBasic {
            get {
                return ResourceManager.GetString("ProductTitleBasic", resourceCulture);
            }
        }
        
        public static string ProductTitleLite {
            get {
                return ResourceManager.GetString("ProductTitleLite", resourceCulture);
            }
        }
        
        public static string ProductTitleProfessional {
            get {
                return ResourceManager.GetString("ProductTitleProfessional", resourceCulture);
            }
        }
        
        public static string Professional {
            get {
                return ResourceManager.GetString("Professional", resourceCulture);
            }
        }
        
        public static string Profile {
            get {
                return ResourceManager.GetString("Profile", resourceCulture);
            }
        }
        
        public static string PtzAsTitle {
            get {
                return ResourceManager.GetString("PtzAsTitle", resourceCulture);
            }
        }
        
        public static string PTZControl {
            get {
                return ResourceManager.GetString("PTZControl", resourceCulture);
            }
        }
        
        public static string PtzMode {
            get {
                return ResourceManager.GetString("PtzMode", resourceCulture);
            }
        }
        
        public static string PTZPreset {
            get {
                return ResourceManager.GetString("PTZPreset", resourceCulture);
            }
        }
        
        public static string QueryLog {
            get {
                return ResourceManager.GetString("QueryLog", resourceCulture);
            }
        }
        
        public static string ReadCameraName {
            get {
                return ResourceManager.GetString("ReadCameraName", resourceCulture);
            }
        }
        
        public static string Ready {
            get {
                return ResourceManager.GetString("Ready", resourceCulture);
            }
        }
        
        public static string Reboot {
            get {
                return ResourceManager.GetString("Reboot", resourceCulture);
            }
        }
        
        public static string ReceivingDeviceInfo {
            get {
                return ResourceManager.GetString("ReceivingDeviceInfo", resourceCulture);
            }
        }
        
        public static string ReceivingEventData {
            get {
                return ResourceManager.GetString("ReceivingEventData", resourceCulture);
            }
        }
        
        public static string RecentEvent {
            get {
                return ResourceManager.GetString("RecentEvent", resourceCulture);
            }
        }
        
        public static string Recipients {
            get {
                return ResourceManager.GetString("Recipients", resourceCulture);
            }
        }
        
        public static string Reconnected {
            get {
                return ResourceManager.GetString("Reconnected", resourceCulture);
            }
        }
        
        public static string RecordStatus {
            get {
                return ResourceManager.GetString("RecordStatus", resourceCulture);
            }
        }
        
        public static string RefreshDevice {
            get {
                return ResourceManager.GetString("RefreshDevice", resourceCulture);
            }
        }
        
        public static string RefreshDevices {
            get {
                return ResourceManager.GetString("RefreshDevices", resourceCulture);
            }
        }
        
        public static string Registeration {
            get {
                return ResourceManager.GetString("Registeration", resourceCulture);
            }
        }
        
        public static string Rename {
            get {
                return ResourceManager.GetString("Rename", resourceCulture);
            }
        }
        
        public static string RenameTitle {
            get {
                return ResourceManager.GetString("RenameTitle", resourceCulture);
            }
        }
        
        public static string Request {
            get {
                return ResourceManager.GetString("Request", resourceCulture);
            }
        }
        
        public static string RestartStream {
            get {
                return ResourceManager.GetString("RestartStream", resourceCulture);
            }
        }
        
        public static string Rewind {
            get {
                return ResourceManager.GetString("Rewind", resourceCulture);
            }
        }
        
        public static string Room {
            get {
                return ResourceManager.GetString("Room", resourceCulture);
            }
        }
        
        public static string RunWithAlarmCenter {
            get {
                return ResourceManager.GetString("RunWithAlarmCenter", resourceCulture);
            }
        }
        
        public static string SamsungIPCamera {
            get {
                return ResourceManager.GetString("SamsungIPCamera", resourceCulture);
            }
        }
        
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }
        
        public static string SaveAsEventSnapshot {
            get {
                return ResourceManager.GetString("SaveAsEventSnapshot", resourceCulture);
            }
        }
        
        public static string SaveAVI {
            get {
                return ResourceManager.GetString("SaveAVI", resourceCulture);
            }
        }
        
        public static string SaveNew {
            get {
                return ResourceManager.GetString("SaveNew", resourceCulture);
            }
        }
        
        public static string SaveProfile {
            get {
                return ResourceManager.GetString("SaveProfile", resourceCulture);
            }
        }
        
        public static string SceneChange {
            get {
                return ResourceManager.GetString("SceneChange", resourceCulture);
            }
        }
        
        public static string Search {
            get {
                return ResourceManager.GetString("Search", resourceCulture);
            }
        }
        
        public static string SearchByRange {
            get {
                return ResourceManager.GetString("SearchByRange", resourceCulture);
            }
        }
        
        public static string SearchByType {
            get {
                return ResourceManager.GetString("SearchByType", resourceCulture);
            }
        }
        
        public static string Sec {
            get {
                return ResourceManager.GetString("Sec", resourceCulture);
            }
        }
        
        public static string Section {
            get {
                return ResourceManager.GetString("Section", resourceCulture);
            }
        }
        
        public static string SecurityType {
            get {
                return ResourceManager.GetString("SecurityType", resourceCulture);
            }
        }
        
        public static string Select {
            get {
                return ResourceManager.GetString("Select", resourceCulture);
            }
        }
        
        public static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }
        
        public static string SenderEmail {
            get {
                return ResourceManager.GetString("SenderEmail", resourceCulture);
            }
        }
        
        public static string SenderName {
            get {
                return ResourceManager.GetString("SenderName", resourceCulture);
            }
        }
        
        public static string Sensor {
            get {
                return ResourceManager.GetString("Sensor", resourceCulture);
            }
        }
        
        public static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        public static string ServerConfig {
            get {
                return ResourceManager.GetString("ServerConfig", resourceCulture);
            }
        }
        
        public static string ServerShutdown {
            get {
                return ResourceManager.GetString("ServerShutdown", resourceCulture);
            }
        }
        
        public static string Set {
            get {
                return ResourceManager.GetString("Set", resourceCulture);
            }
        }
        
        public static string SetAsDefault {
            get {
                return ResourceManager.GetString("SetAsDefault", resourceCulture);
            }
        }
        
        public static string SetAutoLogin {
            get {
                return ResourceManager.GetString("SetAutoLogin", resourceCulture);
            }
        }
        
        public static string SetDefault {
            get {
                return ResourceManager.GetString("SetDefault", resourceCulture);
            }
        }
        
        public static string SetOriginalRatio {
            get {
                return ResourceManager.GetString("SetOriginalRatio", resourceCulture);
            }
        }
        
        public static string Setting {
            get {
                return ResourceManager.GetString("Setting", resourceCulture);
            }
        }
        
        public static string Setup {
            get {
                return ResourceManager.GetString("Setup", resourceCulture);
            }
        }
        
        public static string SetupMailServer {
            get {
                return ResourceManager.GetString("SetupMailServer", resourceCulture);
            }
        }
        
        public static string SetupURL {
            get {
                return ResourceManager.GetString("SetupURL", resourceCulture);
            }
        }
        
        public static string ShowFilter {
            get {
                return ResourceManager.GetString("ShowFilter", resourceCulture);
            }
        }
        
        public static string ShowToolbar {
            get {
                return ResourceManager.GetString("ShowToolbar", resourceCulture);
            }
        }
        
        public static string Site {
            get {
                return ResourceManager.GetString("Site", resourceCulture);
            }
        }
        
        public static string SlowPlay {
            get {
                return ResourceManager.GetString("SlowPlay", resourceCulture);
            }
        }
        
        public static string Snapshot {
            get {
                return ResourceManager.GetString("Snapshot", resourceCulture);
            }
        }
        
        public static string Sort {
            get {
                return ResourceManager.GetString("Sort", resourceCulture);
            }
        }
        
        public static string Sound {
            get {
                return ResourceManager.GetString("Sound", resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        public static string Split {
            get {
                return ResourceManager.GetString("Split", resourceCulture);
            }
        }
        
        public static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }
        
        public static string StartTime {
            get {
                return ResourceManager.GetString("StartTime", resourceCulture);
            }
        }
        
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }
        
        public static string Stop {
            get {
                return ResourceManager.GetString("Stop", resourceCulture);
            }
        }
        
        public static string StreamType {
            get {
                return ResourceManager.GetString("StreamType", resourceCulture);
            }
        }
        
        public static string Sub {
            get {
                return ResourceManager.GetString("Sub", resourceCulture);
            }
        }
        
        public static string SubnetMask {
            get {
                return ResourceManager.GetString("SubnetMask", resourceCulture);
            }
        }
        
        public static string SubStream {
            get {
                return ResourceManager.GetString("SubStream", resourceCulture);
            }
        }
        
        public static string Summary {
            get {
                return ResourceManager.GetString("Summary", resourceCulture);
            }
        }
        
        public static string SwitchInterval {
            get {
                return ResourceManager.GetString("SwitchInterval", resourceCulture);
            }
        }
        
        public static string SwitchUser {
            get {
                return ResourceManager.GetString("SwitchUser", resourceCulture);
            }
        }
        
        public static string Synchronize {
            get {
                return ResourceManager.GetString("Synchronize", resourceCulture);
            }
        }
        
        public static string SynchronizeNow {
            get {
                return ResourceManager.GetString("SynchronizeNow", resourceCulture);
            }
        }
        
        public static string SynchronizeSchedule {
            get {
                return ResourceManager.GetString("SynchronizeSchedule", resourceCulture);
            }
        }
        
        public static string SynchTime {
            get {
                return ResourceManager.GetString("SynchTime", resourceCulture);
            }
        }
        
        public static string System {
            get {
                return ResourceManager.GetString("System", resourceCulture);
            }
        }
        
        public static string SystemCPUUsage {
            get {
                return ResourceManager.GetString("SystemCPUUsage", resourceCulture);
            }
        }
        
        public static string SystemTime {
            get {
                return ResourceManager.GetString("SystemTime", resourceCulture);
            }
        }
        
        public static string Talk {
            get {
                return ResourceManager.GetString("Talk", resourceCulture);
            }
        }
        
        public static string Template {
            get {
                return ResourceManager.GetString("Template", resourceCulture);
            }
        }
        
        public static string TerminalID {
            get {
                return ResourceManager.GetString("TerminalID", resourceCulture);
            }
        }
        
        public static string TerminalName {
            get {
                return ResourceManager.GetString("TerminalName", resourceCulture);
            }
        }
        
        public static string Test {
            get {
                return ResourceManager.GetString("Test", resourceCulture);
            }
        }
        
        public static string Time {
            get {
                return ResourceManager.GetString("Time", resourceCulture);
            }
        }
        
        public static string Title {
            get {
                return ResourceManager.GetString("Title", resourceCulture);
            }
        }
        
        public static string TitleDeleteView {
            get {
                return ResourceManager.GetString("TitleDeleteView", resourceCulture);
            }
        }
        
        public static string TitleExitProgram {
            get {
                return ResourceManager.GetString("TitleExitProgram", resourceCulture);
            }
        }
        
        public static string To {
            get {
                return ResourceManager.GetString("To", resourceCulture);
            }
        }
        
        public static string TrialCheckError {
            get {
                return ResourceManager.GetString("TrialCheckError", resourceCulture);
            }
        }
        
        public static string TrialExpired {
            get {
                return ResourceManager.GetString("TrialExpired", resourceCulture);
            }
        }
        
        public static string TrialWarning {
            get {
                return ResourceManager.GetString("TrialWarning", resourceCulture);
            }
        }
        
        public static string Tripwire {
            get {
                return ResourceManager.GetString("Tripwire", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string Unit {
            get {
                return ResourceManager.GetString("Unit", resourceCulture);
            }
        }
        
        public static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        public static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        public static string UploadProfile {
            get {
                return ResourceManager.GetString("UploadProfile", resourceCulture);
            }
        }
        
        public static string Use {
            get {
                return ResourceManager.GetString("Use", resourceCulture);
            }
        }
        
        public static string UseAlarmPopup {
            get {
                return ResourceManager.GetString("UseAlarmPopup", resourceCulture);
            }
        }
        
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        public static string UserAccount {
            get {
                return ResourceManager.GetString("UserAccount", resourceCulture);
            }
        }
        
        public static string UseTimeSynchronization {
            get {
                return ResourceManager.GetString("UseTimeSynchronization", resourceCulture);
            }
        }
        
        public static string ValidData {
            get {
                return ResourceManager.GetString("ValidData", resourceCulture);
            }
        }
        
        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }
        
        public static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        public static string VideoBlind {
            get {
                return ResourceManager.GetString("VideoBlind", resourceCulture);
            }
        }
        
        public static string VideoLoss {
            get {
                return ResourceManager.GetString("VideoLoss", resourceCulture);
            }
        }
        
        public static string View {
            get {
                return ResourceManager.GetString("View", resourceCulture);
            }
        }
        
        public static string ViewLive {
            get {
                return ResourceManager.GetString("ViewLive", resourceCulture);
            }
        }
        
        public static string ViewLog {
            get {
                return ResourceManager.GetString("ViewLog", resourceCulture);
            }
        }
        
        public static string ViewPlayback {
            get {
                return ResourceManager.GetString("ViewPlayback", resourceCulture);
            }
        }
        
        public static string VirtualMatrix {
            get {
                return ResourceManager.GetString("VirtualMatrix", resourceCulture);
            }
        }
        
        public static string VirtualNVR {
            get {
                return ResourceManager.GetString("VirtualNVR", resourceCulture);
            }
        }
        
        public static string Waiting {
            get {
                return ResourceManager.GetString("Waiting", resourceCulture);
            }
        }
        
        public static string WaitingPreview {
            get {
                return ResourceManager.GetString("WaitingPreview", resourceCulture);
            }
        }
        
        public static string WaitingTimeout {
            get {
                return ResourceManager.GetString("WaitingTimeout", resourceCulture);
            }
        }
        
        public static string Warning {
            get {
                return ResourceManager.GetString("Warning", resourceCulture);
            }
        }
        
        public static string MelnoLioXIPCamera {
            get {
                return ResourceManager.GetString("MelnoLioXIPCamera", resourceCulture);
            }
        }
        
        public static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        public static string Zone {
            get {
                return ResourceManager.GetString("Zone", resourceCulture);
            }
        }
        
        public static string Zoom {
            get {
                return ResourceManager.GetString("Zoom", resourceCulture);
            }
        }
    }
}
