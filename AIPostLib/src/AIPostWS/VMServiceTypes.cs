/*
 * The data types and message contracts of the analysis service's SOAP contract (AIPostWSSoap in
 * VMServiceSource.cs): each operation's request and response carry one unwrapped body element named
 * after the operation, or the operation plus Response, in the namespace http://service.example/.
 */
using System.Runtime.Serialization;
using System.ServiceModel;

namespace AIPostLib.AIPostWS
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Name="LicenseItem", Namespace="http://service.example/")]
    public partial class LicenseItem
    {
        [DataMember(Order=0)]
        public string Key;
        [DataMember(Order=1)]
        public string Value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Name="UserInfo", Namespace="http://service.example/")]
    public partial class UserInfo
    {
        [DataMember(Order=0)]
        public int LimitCount;
        [DataMember(Order=1)]
        public string MailAddress1;
        [DataMember(Order=2)]
        public string MailAddress2;
        [DataMember(Order=3)]
        public string MailAddress3;
        [DataMember(Order=4)]
        public LicenseItem[] LicenseList;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Name="LogCount", Namespace="http://service.example/")]
    public partial class LogCount
    {
        [DataMember(Order=0)]
        public string FilType;
        [DataMember(Order=1)]
        public int Count;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Name="LogData", Namespace="http://service.example/")]
    public partial class LogData
    {
        [DataMember(Order=0)]
        public System.DateTime AIDate;
        [DataMember(Order=1)]
        public string FilType;
        [DataMember(Order=2)]
        public string FilePath;
        [DataMember(Order=3)]
        public int Count;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Name="FileData", Namespace="http://service.example/")]
    public partial class FileData
    {
        [DataMember(Order=0)]
        public string FileType;
        [DataMember(Order=1)]
        public string FilePath;
        [DataMember(Order=2)]
        public byte[] FileBinary;
        [DataMember(Order=3)]
        public string ImageGUID;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetSupportListRequest
    {
        [MessageBodyMember(Name="GetSupportList", Namespace="http://service.example/", Order=0)]
        public GetSupportListRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetSupportListRequestBody
    {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetSupportListResponse
    {
        [MessageBodyMember(Name="GetSupportListResponse", Namespace="http://service.example/", Order=0)]
        public GetSupportListResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetSupportListResponseBody
    {
        [DataMember(Order=0)]
        public int GetSupportListResult;
        [DataMember(Order=1)]
        public LicenseItem[] SupportList;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class LoginRequest
    {
        [MessageBodyMember(Name="Login", Namespace="http://service.example/", Order=0)]
        public LoginRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class LoginRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
        [DataMember(Order=2)]
        public string PId;
        [DataMember(Order=3)]
        public string PCN;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class LoginResponse
    {
        [MessageBodyMember(Name="LoginResponse", Namespace="http://service.example/", Order=0)]
        public LoginResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class LoginResponseBody
    {
        [DataMember(Order=0)]
        public int LoginResult;
        [DataMember(Order=1)]
        public UserInfo userInfo;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class LoginPCRequest
    {
        [MessageBodyMember(Name="LoginPC", Namespace="http://service.example/", Order=0)]
        public LoginPCRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class LoginPCRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class LoginPCResponse
    {
        [MessageBodyMember(Name="LoginPCResponse", Namespace="http://service.example/", Order=0)]
        public LoginPCResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class LoginPCResponseBody
    {
        [DataMember(Order=0)]
        public int LoginPCResult;
        [DataMember(Order=1)]
        public UserInfo userInfo;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class ChangePasswordRequest
    {
        [MessageBodyMember(Name="ChangePassword", Namespace="http://service.example/", Order=0)]
        public ChangePasswordRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class ChangePasswordRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string OldPassword;
        [DataMember(Order=2)]
        public string NewPassword;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class ChangePasswordResponse
    {
        [MessageBodyMember(Name="ChangePasswordResponse", Namespace="http://service.example/", Order=0)]
        public ChangePasswordResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class ChangePasswordResponseBody
    {
        [DataMember(Order=0)]
        public int ChangePasswordResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class ChangeLimitRequest
    {
        [MessageBodyMember(Name="ChangeLimit", Namespace="http://service.example/", Order=0)]
        public ChangeLimitRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class ChangeLimitRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
        [DataMember(Order=2)]
        public int LimitCount;
        [DataMember(Order=3)]
        public string MailAddres1;
        [DataMember(Order=4)]
        public string MailAddres2;
        [DataMember(Order=5)]
        public string MailAddres3;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class ChangeLimitResponse
    {
        [MessageBodyMember(Name="ChangeLimitResponse", Namespace="http://service.example/", Order=0)]
        public ChangeLimitResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class ChangeLimitResponseBody
    {
        [DataMember(Order=0)]
        public int ChangeLimitResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogThisMonthCountRequest
    {
        [MessageBodyMember(Name="GetLogThisMonthCount", Namespace="http://service.example/", Order=0)]
        public GetLogThisMonthCountRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogThisMonthCountRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogThisMonthCountResponse
    {
        [MessageBodyMember(Name="GetLogThisMonthCountResponse", Namespace="http://service.example/", Order=0)]
        public GetLogThisMonthCountResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogThisMonthCountResponseBody
    {
        [DataMember(Order=0)]
        public int GetLogThisMonthCountResult;
        [DataMember(Order=1)]
        public LogCount[] Log;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogOneMonthAgoCountRequest
    {
        [MessageBodyMember(Name="GetLogOneMonthAgoCount", Namespace="http://service.example/", Order=0)]
        public GetLogOneMonthAgoCountRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogOneMonthAgoCountRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogOneMonthAgoCountResponse
    {
        [MessageBodyMember(Name="GetLogOneMonthAgoCountResponse", Namespace="http://service.example/", Order=0)]
        public GetLogOneMonthAgoCountResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogOneMonthAgoCountResponseBody
    {
        [DataMember(Order=0)]
        public int GetLogOneMonthAgoCountResult;
        [DataMember(Order=1)]
        public LogCount[] Log;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogTwoMonthAgoCountRequest
    {
        [MessageBodyMember(Name="GetLogTwoMonthAgoCount", Namespace="http://service.example/", Order=0)]
        public GetLogTwoMonthAgoCountRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogTwoMonthAgoCountRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogTwoMonthAgoCountResponse
    {
        [MessageBodyMember(Name="GetLogTwoMonthAgoCountResponse", Namespace="http://service.example/", Order=0)]
        public GetLogTwoMonthAgoCountResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogTwoMonthAgoCountResponseBody
    {
        [DataMember(Order=0)]
        public int GetLogTwoMonthAgoCountResult;
        [DataMember(Order=1)]
        public LogCount[] Log;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogDataRequest
    {
        [MessageBodyMember(Name="GetLogData", Namespace="http://service.example/", Order=0)]
        public GetLogDataRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogDataRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetLogDataResponse
    {
        [MessageBodyMember(Name="GetLogDataResponse", Namespace="http://service.example/", Order=0)]
        public GetLogDataResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetLogDataResponseBody
    {
        [DataMember(Order=0)]
        public int GetLogDataResult;
        [DataMember(Order=1)]
        public LogData[] Log;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetRequestCountRequest
    {
        [MessageBodyMember(Name="GetRequestCount", Namespace="http://service.example/", Order=0)]
        public GetRequestCountRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetRequestCountRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetRequestCountResponse
    {
        [MessageBodyMember(Name="GetRequestCountResponse", Namespace="http://service.example/", Order=0)]
        public GetRequestCountResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetRequestCountResponseBody
    {
        [DataMember(Order=0)]
        public int GetRequestCountResult;
        [DataMember(Order=1)]
        public int RequestCount;
        [DataMember(Order=2)]
        public int CompleteCount;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetRequestStartRequest
    {
        [MessageBodyMember(Name="GetRequestStart", Namespace="http://service.example/", Order=0)]
        public GetRequestStartRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetRequestStartRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class GetRequestStartResponse
    {
        [MessageBodyMember(Name="GetRequestStartResponse", Namespace="http://service.example/", Order=0)]
        public GetRequestStartResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class GetRequestStartResponseBody
    {
        [DataMember(Order=0)]
        public int GetRequestStartResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class DownloadRequest
    {
        [MessageBodyMember(Name="Download", Namespace="http://service.example/", Order=0)]
        public DownloadRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class DownloadRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class DownloadResponse
    {
        [MessageBodyMember(Name="DownloadResponse", Namespace="http://service.example/", Order=0)]
        public DownloadResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class DownloadResponseBody
    {
        [DataMember(Order=0)]
        public int DownloadResult;
        [DataMember(Order=1)]
        public FileData DownloadData;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class DownloadCompleteRequest
    {
        [MessageBodyMember(Name="DownloadComplete", Namespace="http://service.example/", Order=0)]
        public DownloadCompleteRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class DownloadCompleteRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
        [DataMember(Order=3)]
        public string ImageGUID;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class DownloadCompleteResponse
    {
        [MessageBodyMember(Name="DownloadCompleteResponse", Namespace="http://service.example/", Order=0)]
        public DownloadCompleteResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class DownloadCompleteResponseBody
    {
        [DataMember(Order=0)]
        public int DownloadCompleteResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class UploadRequest
    {
        [MessageBodyMember(Name="Upload", Namespace="http://service.example/", Order=0)]
        public UploadRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class UploadRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string PId;
        [DataMember(Order=2)]
        public string PCN;
        [DataMember(Order=3)]
        public FileData UploadData;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class UploadResponse
    {
        [MessageBodyMember(Name="UploadResponse", Namespace="http://service.example/", Order=0)]
        public UploadResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class UploadResponseBody
    {
        [DataMember(Order=0)]
        public int UploadResult;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class TestMailRequest
    {
        [MessageBodyMember(Name="TestMail", Namespace="http://service.example/", Order=0)]
        public TestMailRequestBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class TestMailRequestBody
    {
        [DataMember(Order=0)]
        public string UserID;
        [DataMember(Order=1)]
        public string Password;
        [DataMember(Order=2)]
        public string MailAddress;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContract(IsWrapped=false)]
    public partial class TestMailResponse
    {
        [MessageBodyMember(Name="TestMailResponse", Namespace="http://service.example/", Order=0)]
        public TestMailResponseBody Body;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DataContract(Namespace="http://service.example/")]
    public partial class TestMailResponseBody
    {
        [DataMember(Order=0)]
        public int TestMailResult;
    }
}
