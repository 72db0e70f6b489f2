namespace DorreBex.EventServiceRef {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EventServiceRef.IWNCEventService", CallbackContract=typeof(DorreBex.EventServiceRef.IWNCEventServiceCallback))]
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
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/StopListen", ReplyAction="http://tempuri.org/IWNCEventService/StopListenResponse")]
        void StopListen();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/StopListen", ReplyAction="http://tempuri.org/IWNCEventService/StopListenResponse")]
        System.Threading.Tasks.Task StopListenAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/OpenSession", ReplyAction="http://tempuri.org/IWNCEventService/OpenSessionResponse")]
        void OpenSession(System.IntPtr handle, string appname, bool listenevent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/OpenSession", ReplyAction="http://tempuri.org/IWNCEventService/OpenSessionResponse")]
        System.Threading.Tasks.Task OpenSessionAsync(System.IntPtr handle, string appname, bool listenevent);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/CloseSession", ReplyAction="http://tempuri.org/IWNCEventService/CloseSessionResponse")]
        void CloseSession(System.IntPtr handle);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IWNCEventService/CloseSession", ReplyAction="http://tempuri.org/IWNCEventService/CloseSessionResponse")]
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
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://tempuri.org/IWNCEventService/ReceiveEvent")]
        void ReceiveEvent(DorreBex.EventServiceRef.EventDataContract data);
    }
}
