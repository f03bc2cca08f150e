using AIPostLib.AIPostWS;
using System;
using System.Threading.Tasks;
using System.ServiceModel.Channels;

namespace AIPostLib.AIPostWS
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AIPostWSSoapClient : System.ServiceModel.ClientBase<AIPostWSSoap>, AIPostWSSoap
    {
        public AIPostWSSoapClient()
        {
        }

        public AIPostWSSoapClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public AIPostWSSoapClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AIPostWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public AIPostWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSupportListResponse AIPostWSSoap.GetSupportList(GetSupportListRequest request)
        {
            return base.Channel.GetSupportList(request);
        }

        public int GetSupportList(out LicenseItem[] SupportList)
        {
            GetSupportListRequest inValue = new GetSupportListRequest();
            inValue.Body = new GetSupportListRequestBody();
            GetSupportListResponse retVal = ((AIPostWSSoap)(this)).GetSupportList(inValue);
            SupportList = retVal.Body.SupportList;
            return retVal.Body.GetSupportListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetSupportListResponse> AIPostWSSoap.GetSupportListAsync(GetSupportListRequest request)
        {
            return base.Channel.GetSupportListAsync(request);
        }

        public System.Threading.Tasks.Task<GetSupportListResponse> GetSupportListAsync()
        {
            GetSupportListRequest inValue = new GetSupportListRequest();
            inValue.Body = new GetSupportListRequestBody();
            return ((AIPostWSSoap)(this)).GetSupportListAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse AIPostWSSoap.Login(LoginRequest request)
        {
            return base.Channel.Login(request);
        }

        public int Login(string UserID, string Password, string PId, string PCN, out UserInfo userInfo)
        {
            LoginRequest inValue = new LoginRequest();
            inValue.Body = new LoginRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            LoginResponse retVal = ((AIPostWSSoap)(this)).Login(inValue);
            userInfo = retVal.Body.userInfo;
            return retVal.Body.LoginResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoginResponse> AIPostWSSoap.LoginAsync(LoginRequest request)
        {
            return base.Channel.LoginAsync(request);
        }

        public System.Threading.Tasks.Task<LoginResponse> LoginAsync(string UserID, string Password, string PId, string PCN)
        {
            LoginRequest inValue = new LoginRequest();
            inValue.Body = new LoginRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            return ((AIPostWSSoap)(this)).LoginAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginPCResponse AIPostWSSoap.LoginPC(LoginPCRequest request)
        {
            return base.Channel.LoginPC(request);
        }

        public int LoginPC(string UserID, string PId, string PCN, out UserInfo userInfo)
        {
            LoginPCRequest inValue = new LoginPCRequest();
            inValue.Body = new LoginPCRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            LoginPCResponse retVal = ((AIPostWSSoap)(this)).LoginPC(inValue);
            userInfo = retVal.Body.userInfo;
            return retVal.Body.LoginPCResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<LoginPCResponse> AIPostWSSoap.LoginPCAsync(LoginPCRequest request)
        {
            return base.Channel.LoginPCAsync(request);
        }

        public System.Threading.Tasks.Task<LoginPCResponse> LoginPCAsync(string UserID, string PId, string PCN)
        {
            LoginPCRequest inValue = new LoginPCRequest();
            inValue.Body = new LoginPCRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            return ((AIPostWSSoap)(this)).LoginPCAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ChangePasswordResponse AIPostWSSoap.ChangePassword(ChangePasswordRequest request)
        {
            return base.Channel.ChangePassword(request);
        }

        public int ChangePassword(string UserID, string OldPassword, string NewPassword)
        {
            ChangePasswordRequest inValue = new ChangePasswordRequest();
            inValue.Body = new ChangePasswordRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.OldPassword = OldPassword;
            inValue.Body.NewPassword = NewPassword;
            ChangePasswordResponse retVal = ((AIPostWSSoap)(this)).ChangePassword(inValue);
            return retVal.Body.ChangePasswordResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangePasswordResponse> AIPostWSSoap.ChangePasswordAsync(ChangePasswordRequest request)
        {
            return base.Channel.ChangePasswordAsync(request);
        }

        public System.Threading.Tasks.Task<ChangePasswordResponse> ChangePasswordAsync(string UserID, string OldPassword, string NewPassword)
        {
            ChangePasswordRequest inValue = new ChangePasswordRequest();
            inValue.Body = new ChangePasswordRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.OldPassword = OldPassword;
            inValue.Body.NewPassword = NewPassword;
            return ((AIPostWSSoap)(this)).ChangePasswordAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ChangeLimitResponse AIPostWSSoap.ChangeLimit(ChangeLimitRequest request)
        {
            return base.Channel.ChangeLimit(request);
        }

        public int ChangeLimit(string UserID, string Password, int LimitCount, string MailAddres1, string MailAddres2, string MailAddres3)
        {
            ChangeLimitRequest inValue = new ChangeLimitRequest();
            inValue.Body = new ChangeLimitRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.LimitCount = LimitCount;
            inValue.Body.MailAddres1 = MailAddres1;
            inValue.Body.MailAddres2 = MailAddres2;
            inValue.Body.MailAddres3 = MailAddres3;
            ChangeLimitResponse retVal = ((AIPostWSSoap)(this)).ChangeLimit(inValue);
            return retVal.Body.ChangeLimitResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ChangeLimitResponse> AIPostWSSoap.ChangeLimitAsync(ChangeLimitRequest request)
        {
            return base.Channel.ChangeLimitAsync(request);
        }

        public System.Threading.Tasks.Task<ChangeLimitResponse> ChangeLimitAsync(string UserID, string Password, int LimitCount, string MailAddres1, string MailAddres2, string MailAddres3)
        {
            ChangeLimitRequest inValue = new ChangeLimitRequest();
            inValue.Body = new ChangeLimitRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.LimitCount = LimitCount;
            inValue.Body.MailAddres1 = MailAddres1;
            inValue.Body.MailAddres2 = MailAddres2;
            inValue.Body.MailAddres3 = MailAddres3;
            return ((AIPostWSSoap)(this)).ChangeLimitAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLogThisMonthCountResponse AIPostWSSoap.GetLogThisMonthCount(GetLogThisMonthCountRequest request)
        {
            return base.Channel.GetLogThisMonthCount(request);
        }

        public int GetLogThisMonthCount(string UserID, string Password, out LogCount[] Log)
        {
            GetLogThisMonthCountRequest inValue = new GetLogThisMonthCountRequest();
            inValue.Body = new GetLogThisMonthCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            GetLogThisMonthCountResponse retVal = ((AIPostWSSoap)(this)).GetLogThisMonthCount(inValue);
            Log = retVal.Body.Log;
            return retVal.Body.GetLogThisMonthCountResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLogThisMonthCountResponse> AIPostWSSoap.GetLogThisMonthCountAsync(GetLogThisMonthCountRequest request)
        {
            return base.Channel.GetLogThisMonthCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetLogThisMonthCountResponse> GetLogThisMonthCountAsync(string UserID, string Password)
        {
            GetLogThisMonthCountRequest inValue = new GetLogThisMonthCountRequest();
            inValue.Body = new GetLogThisMonthCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            return ((AIPostWSSoap)(this)).GetLogThisMonthCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLogOneMonthAgoCountResponse AIPostWSSoap.GetLogOneMonthAgoCount(GetLogOneMonthAgoCountRequest request)
        {
            return base.Channel.GetLogOneMonthAgoCount(request);
        }

        public int GetLogOneMonthAgoCount(string UserID, string Password, out LogCount[] Log)
        {
            GetLogOneMonthAgoCountRequest inValue = new GetLogOneMonthAgoCountRequest();
            inValue.Body = new GetLogOneMonthAgoCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            GetLogOneMonthAgoCountResponse retVal = ((AIPostWSSoap)(this)).GetLogOneMonthAgoCount(inValue);
            Log = retVal.Body.Log;
            return retVal.Body.GetLogOneMonthAgoCountResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLogOneMonthAgoCountResponse> AIPostWSSoap.GetLogOneMonthAgoCountAsync(GetLogOneMonthAgoCountRequest request)
        {
            return base.Channel.GetLogOneMonthAgoCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetLogOneMonthAgoCountResponse> GetLogOneMonthAgoCountAsync(string UserID, string Password)
        {
            GetLogOneMonthAgoCountRequest inValue = new GetLogOneMonthAgoCountRequest();
            inValue.Body = new GetLogOneMonthAgoCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            return ((AIPostWSSoap)(this)).GetLogOneMonthAgoCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLogTwoMonthAgoCountResponse AIPostWSSoap.GetLogTwoMonthAgoCount(GetLogTwoMonthAgoCountRequest request)
        {
            return base.Channel.GetLogTwoMonthAgoCount(request);
        }

        public int GetLogTwoMonthAgoCount(string UserID, string Password, out LogCount[] Log)
        {
            GetLogTwoMonthAgoCountRequest inValue = new GetLogTwoMonthAgoCountRequest();
            inValue.Body = new GetLogTwoMonthAgoCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            GetLogTwoMonthAgoCountResponse retVal = ((AIPostWSSoap)(this)).GetLogTwoMonthAgoCount(inValue);
            Log = retVal.Body.Log;
            return retVal.Body.GetLogTwoMonthAgoCountResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLogTwoMonthAgoCountResponse> AIPostWSSoap.GetLogTwoMonthAgoCountAsync(GetLogTwoMonthAgoCountRequest request)
        {
            return base.Channel.GetLogTwoMonthAgoCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetLogTwoMonthAgoCountResponse> GetLogTwoMonthAgoCountAsync(string UserID, string Password)
        {
            GetLogTwoMonthAgoCountRequest inValue = new GetLogTwoMonthAgoCountRequest();
            inValue.Body = new GetLogTwoMonthAgoCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            return ((AIPostWSSoap)(this)).GetLogTwoMonthAgoCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLogDataResponse AIPostWSSoap.GetLogData(GetLogDataRequest request)
        {
            return base.Channel.GetLogData(request);
        }

        public int GetLogData(string UserID, string Password, out LogData[] Log)
        {
            GetLogDataRequest inValue = new GetLogDataRequest();
            inValue.Body = new GetLogDataRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            GetLogDataResponse retVal = ((AIPostWSSoap)(this)).GetLogData(inValue);
            Log = retVal.Body.Log;
            return retVal.Body.GetLogDataResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetLogDataResponse> AIPostWSSoap.GetLogDataAsync(GetLogDataRequest request)
        {
            return base.Channel.GetLogDataAsync(request);
        }

        public System.Threading.Tasks.Task<GetLogDataResponse> GetLogDataAsync(string UserID, string Password)
        {
            GetLogDataRequest inValue = new GetLogDataRequest();
            inValue.Body = new GetLogDataRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            return ((AIPostWSSoap)(this)).GetLogDataAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequestCountResponse AIPostWSSoap.GetRequestCount(GetRequestCountRequest request)
        {
            return base.Channel.GetRequestCount(request);
        }

        public int GetRequestCount(string UserID, string PId, string PCN, out int RequestCount, out int CompleteCount)
        {
            GetRequestCountRequest inValue = new GetRequestCountRequest();
            inValue.Body = new GetRequestCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            GetRequestCountResponse retVal = ((AIPostWSSoap)(this)).GetRequestCount(inValue);
            RequestCount = retVal.Body.RequestCount;
            CompleteCount = retVal.Body.CompleteCount;
            return retVal.Body.GetRequestCountResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRequestCountResponse> AIPostWSSoap.GetRequestCountAsync(GetRequestCountRequest request)
        {
            return base.Channel.GetRequestCountAsync(request);
        }

        public System.Threading.Tasks.Task<GetRequestCountResponse> GetRequestCountAsync(string UserID, string PId, string PCN)
        {
            GetRequestCountRequest inValue = new GetRequestCountRequest();
            inValue.Body = new GetRequestCountRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            return ((AIPostWSSoap)(this)).GetRequestCountAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetRequestStartResponse AIPostWSSoap.GetRequestStart(GetRequestStartRequest request)
        {
            return base.Channel.GetRequestStart(request);
        }

        public int GetRequestStart(string UserID, string PId, string PCN)
        {
            GetRequestStartRequest inValue = new GetRequestStartRequest();
            inValue.Body = new GetRequestStartRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            GetRequestStartResponse retVal = ((AIPostWSSoap)(this)).GetRequestStart(inValue);
            return retVal.Body.GetRequestStartResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetRequestStartResponse> AIPostWSSoap.GetRequestStartAsync(GetRequestStartRequest request)
        {
            return base.Channel.GetRequestStartAsync(request);
        }

        public System.Threading.Tasks.Task<GetRequestStartResponse> GetRequestStartAsync(string UserID, string PId, string PCN)
        {
            GetRequestStartRequest inValue = new GetRequestStartRequest();
            inValue.Body = new GetRequestStartRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            return ((AIPostWSSoap)(this)).GetRequestStartAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadResponse AIPostWSSoap.Download(DownloadRequest request)
        {
            return base.Channel.Download(request);
        }

        public int Download(string UserID, string PId, string PCN, out FileData DownloadData)
        {
            DownloadRequest inValue = new DownloadRequest();
            inValue.Body = new DownloadRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            DownloadResponse retVal = ((AIPostWSSoap)(this)).Download(inValue);
            DownloadData = retVal.Body.DownloadData;
            return retVal.Body.DownloadResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadResponse> AIPostWSSoap.DownloadAsync(DownloadRequest request)
        {
            return base.Channel.DownloadAsync(request);
        }

        public System.Threading.Tasks.Task<DownloadResponse> DownloadAsync(string UserID, string PId, string PCN)
        {
            DownloadRequest inValue = new DownloadRequest();
            inValue.Body = new DownloadRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            return ((AIPostWSSoap)(this)).DownloadAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DownloadCompleteResponse AIPostWSSoap.DownloadComplete(DownloadCompleteRequest request)
        {
            return base.Channel.DownloadComplete(request);
        }

        public int DownloadComplete(string UserID, string PId, string PCN, string ImageGUID)
        {
            DownloadCompleteRequest inValue = new DownloadCompleteRequest();
            inValue.Body = new DownloadCompleteRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            inValue.Body.ImageGUID = ImageGUID;
            DownloadCompleteResponse retVal = ((AIPostWSSoap)(this)).DownloadComplete(inValue);
            return retVal.Body.DownloadCompleteResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DownloadCompleteResponse> AIPostWSSoap.DownloadCompleteAsync(DownloadCompleteRequest request)
        {
            return base.Channel.DownloadCompleteAsync(request);
        }

        public System.Threading.Tasks.Task<DownloadCompleteResponse> DownloadCompleteAsync(string UserID, string PId, string PCN, string ImageGUID)
        {
            DownloadCompleteRequest inValue = new DownloadCompleteRequest();
            inValue.Body = new DownloadCompleteRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            inValue.Body.ImageGUID = ImageGUID;
            return ((AIPostWSSoap)(this)).DownloadCompleteAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadResponse AIPostWSSoap.Upload(UploadRequest request)
        {
            return base.Channel.Upload(request);
        }

        public int Upload(string UserID, string PId, string PCN, FileData UploadData)
        {
            UploadRequest inValue = new UploadRequest();
            inValue.Body = new UploadRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            inValue.Body.UploadData = UploadData;
            UploadResponse retVal = ((AIPostWSSoap)(this)).Upload(inValue);
            return retVal.Body.UploadResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadResponse> AIPostWSSoap.UploadAsync(UploadRequest request)
        {
            return base.Channel.UploadAsync(request);
        }

        public System.Threading.Tasks.Task<UploadResponse> UploadAsync(string UserID, string PId, string PCN, FileData UploadData)
        {
            UploadRequest inValue = new UploadRequest();
            inValue.Body = new UploadRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.PId = PId;
            inValue.Body.PCN = PCN;
            inValue.Body.UploadData = UploadData;
            return ((AIPostWSSoap)(this)).UploadAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        TestMailResponse AIPostWSSoap.TestMail(TestMailRequest request)
        {
            return base.Channel.TestMail(request);
        }

        public int TestMail(string UserID, string Password, string MailAddress)
        {
            TestMailRequest inValue = new TestMailRequest();
            inValue.Body = new TestMailRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.MailAddress = MailAddress;
            TestMailResponse retVal = ((AIPostWSSoap)(this)).TestMail(inValue);
            return retVal.Body.TestMailResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<TestMailResponse> AIPostWSSoap.TestMailAsync(TestMailRequest request)
        {
            return base.Channel.TestMailAsync(request);
        }

        public System.Threading.Tasks.Task<TestMailResponse> TestMailAsync(string UserID, string Password, string MailAddress)
        {
            TestMailRequest inValue = new TestMailRequest();
            inValue.Body = new TestMailRequestBody();
            inValue.Body.UserID = UserID;
            inValue.Body.Password = Password;
            inValue.Body.MailAddress = MailAddress;
            return ((AIPostWSSoap)(this)).TestMailAsync(inValue);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://service.example/", ConfigurationName="AIPostWS.AIPostWSSoap")]
    public interface AIPostWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetSupportList", ReplyAction="*")]
        GetSupportListResponse GetSupportList(GetSupportListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetSupportList", ReplyAction="*")]
        System.Threading.Tasks.Task<GetSupportListResponse> GetSupportListAsync(GetSupportListRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Login", ReplyAction="*")]
        LoginResponse Login(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Login", ReplyAction="*")]
        System.Threading.Tasks.Task<LoginResponse> LoginAsync(LoginRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/LoginPC", ReplyAction="*")]
        LoginPCResponse LoginPC(LoginPCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/LoginPC", ReplyAction="*")]
        System.Threading.Tasks.Task<LoginPCResponse> LoginPCAsync(LoginPCRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/ChangePassword", ReplyAction="*")]
        ChangePasswordResponse ChangePassword(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/ChangePassword", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangePasswordResponse> ChangePasswordAsync(ChangePasswordRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/ChangeLimit", ReplyAction="*")]
        ChangeLimitResponse ChangeLimit(ChangeLimitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/ChangeLimit", ReplyAction="*")]
        System.Threading.Tasks.Task<ChangeLimitResponse> ChangeLimitAsync(ChangeLimitRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogThisMonthCount", ReplyAction="*")]
        GetLogThisMonthCountResponse GetLogThisMonthCount(GetLogThisMonthCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogThisMonthCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLogThisMonthCountResponse> GetLogThisMonthCountAsync(GetLogThisMonthCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogOneMonthAgoCount", ReplyAction="*")]
        GetLogOneMonthAgoCountResponse GetLogOneMonthAgoCount(GetLogOneMonthAgoCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogOneMonthAgoCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLogOneMonthAgoCountResponse> GetLogOneMonthAgoCountAsync(GetLogOneMonthAgoCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogTwoMonthAgoCount", ReplyAction="*")]
        GetLogTwoMonthAgoCountResponse GetLogTwoMonthAgoCount(GetLogTwoMonthAgoCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogTwoMonthAgoCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLogTwoMonthAgoCountResponse> GetLogTwoMonthAgoCountAsync(GetLogTwoMonthAgoCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogData", ReplyAction="*")]
        GetLogDataResponse GetLogData(GetLogDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetLogData", ReplyAction="*")]
        System.Threading.Tasks.Task<GetLogDataResponse> GetLogDataAsync(GetLogDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetRequestCount", ReplyAction="*")]
        GetRequestCountResponse GetRequestCount(GetRequestCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetRequestCount", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRequestCountResponse> GetRequestCountAsync(GetRequestCountRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetRequestStart", ReplyAction="*")]
        GetRequestStartResponse GetRequestStart(GetRequestStartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/GetRequestStart", ReplyAction="*")]
        System.Threading.Tasks.Task<GetRequestStartResponse> GetRequestStartAsync(GetRequestStartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Download", ReplyAction="*")]
        DownloadResponse Download(DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Download", ReplyAction="*")]
        System.Threading.Tasks.Task<DownloadResponse> DownloadAsync(DownloadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/DownloadComplete", ReplyAction="*")]
        DownloadCompleteResponse DownloadComplete(DownloadCompleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/DownloadComplete", ReplyAction="*")]
        System.Threading.Tasks.Task<DownloadCompleteResponse> DownloadCompleteAsync(DownloadCompleteRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Upload", ReplyAction="*")]
        UploadResponse Upload(UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/Upload", ReplyAction="*")]
        System.Threading.Tasks.Task<UploadResponse> UploadAsync(UploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/TestMail", ReplyAction="*")]
        TestMailResponse TestMail(TestMailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://service.example/TestMail", ReplyAction="*")]
        System.Threading.Tasks.Task<TestMailResponse> TestMailAsync(TestMailRequest request);
    }
}
