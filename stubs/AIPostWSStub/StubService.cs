/*
 * Stand-in for the analysis web service, which can't be had here. It answers the 15 operations of
 * AIPostWSSoap as SOAP 1.1 over BasicHttpBinding at http://127.0.0.1:PORT/AIPostWS.asmx. The kinds
 * and users come from a plain data file (data.txt beside it); uploads, results and log rows are kept
 * in memory while it runs. Its analysis makes each result at once from the uploaded bytes. Codes: 1
 * is success, 0 a refusal, 100 a stopped user at LoginPC.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using AIPostLib.AIPostWS;

namespace AIPostWSStub
{
    class StubUser
    {
        public string ID, Password, Mail1, Mail2, Mail3;
        public int Limit;
        public string[] Kinds;
        public bool Stopped;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class StubService : AIPostWSSoap
    {
        readonly List<LicenseItem> Kinds = new List<LicenseItem>();
        readonly Dictionary<string, StubUser> Users = new Dictionary<string, StubUser>();
        /// <summary>
        /// Results not yet completed, oldest first, with the user they belong to.
        /// </summary>
        readonly List<KeyValuePair<string, FileData>> Results = new List<KeyValuePair<string, FileData>>();
        readonly List<KeyValuePair<string, LogData>> Logs = new List<KeyValuePair<string, LogData>>();

        public StubService(string DataFile)
        {
            foreach (var f in File.ReadAllLines(DataFile).Where(l => !l.StartsWith("#")).Select(l => l.Split(',')))
            {
                if (f[0] == "kind")
                {
                    Kinds.Add(new LicenseItem { Key = f[1], Value = f[2] });
                }
                else if (f[0] == "user")
                {
                    Users[f[1]] = new StubUser { ID = f[1], Password = f[2], Limit = int.Parse(f[3]), Mail1 = f[4], Mail2 = f[5], Mail3 = f[6], Kinds = f[7].Split(' '), Stopped = f[8] == "1" };
                }
            }
        }

        public static ServiceHost Start(int Port, string DataFile)
        {
            var host = new ServiceHost(new StubService(DataFile), new Uri(string.Format("http://127.0.0.1:{0}/AIPostWS.asmx", Port)));
            host.AddServiceEndpoint(typeof(AIPostWSSoap), new BasicHttpBinding { MaxReceivedMessageSize = 20971520 }, "");
            host.Open();
            return host;
        }

        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8731;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.txt");
            Start(port, data);
            Console.WriteLine("AIPostWS stand-in listening on http://127.0.0.1:{0}/AIPostWS.asmx", port);
            Thread.Sleep(Timeout.Infinite);
        }

        StubUser Find(string UserID, string Password = null)
        {
            StubUser u;
            return Users.TryGetValue(UserID ?? string.Empty, out u) && (Password == null || u.Password == Password) ? u : null;
        }

        UserInfo Info(StubUser u)
        {
            return new UserInfo { LimitCount = u.Limit, MailAddress1 = u.Mail1, MailAddress2 = u.Mail2, MailAddress3 = u.Mail3, LicenseList = Kinds.Where(k => u.Kinds.Contains(k.Key)).ToArray() };
        }

        IEnumerable<LogData> LogsOf(string UserID, int MonthsAgo)
        {
            var month = DateTime.Today.AddMonths(-MonthsAgo);
            return Logs.Where(l => l.Key == UserID && l.Value.AIDate.Year == month.Year && l.Value.AIDate.Month == month.Month).Select(l => l.Value);
        }

        int CountLog(string UserID, string Password, int MonthsAgo, out LogCount[] Log)
        {
            Log = null;
            if (Find(UserID, Password) == null)
            {
                return 0;
            }
            Log = LogsOf(UserID, MonthsAgo).GroupBy(l => l.FilType).Select(g => new LogCount { FilType = g.Key, Count = g.Sum(l => l.Count) }).ToArray();
            return 1;
        }

        public GetSupportListResponse GetSupportList(GetSupportListRequest request)
        {
            return new GetSupportListResponse { Body = new GetSupportListResponseBody { GetSupportListResult = 1, SupportList = Kinds.ToArray() } };
        }

        public LoginResponse Login(LoginRequest request)
        {
            var u = Find(request.Body.UserID, request.Body.Password ?? string.Empty);
            return new LoginResponse { Body = new LoginResponseBody { LoginResult = u == null ? 0 : 1, userInfo = u == null ? null : Info(u) } };
        }

        public LoginPCResponse LoginPC(LoginPCRequest request)
        {
            var u = Find(request.Body.UserID);
            return new LoginPCResponse { Body = new LoginPCResponseBody { LoginPCResult = u == null ? 0 : u.Stopped ? 100 : 1, userInfo = u == null || u.Stopped ? null : Info(u) } };
        }

        public ChangePasswordResponse ChangePassword(ChangePasswordRequest request)
        {
            var u = Find(request.Body.UserID, request.Body.OldPassword ?? string.Empty);
            if (u != null)
            {
                u.Password = request.Body.NewPassword;
            }
            return new ChangePasswordResponse { Body = new ChangePasswordResponseBody { ChangePasswordResult = u == null ? 0 : 1 } };
        }

        public ChangeLimitResponse ChangeLimit(ChangeLimitRequest request)
        {
            var b = request.Body;
            var u = Find(b.UserID, b.Password ?? string.Empty);
            if (u != null)
            {
                u.Limit = b.LimitCount;
                u.Mail1 = b.MailAddres1;
                u.Mail2 = b.MailAddres2;
                u.Mail3 = b.MailAddres3;
            }
            return new ChangeLimitResponse { Body = new ChangeLimitResponseBody { ChangeLimitResult = u == null ? 0 : 1 } };
        }

        public GetLogThisMonthCountResponse GetLogThisMonthCount(GetLogThisMonthCountRequest request)
        {
            var b = new GetLogThisMonthCountResponseBody();
            b.GetLogThisMonthCountResult = CountLog(request.Body.UserID, request.Body.Password ?? string.Empty, 0, out b.Log);
            return new GetLogThisMonthCountResponse { Body = b };
        }

        public GetLogOneMonthAgoCountResponse GetLogOneMonthAgoCount(GetLogOneMonthAgoCountRequest request)
        {
            var b = new GetLogOneMonthAgoCountResponseBody();
            b.GetLogOneMonthAgoCountResult = CountLog(request.Body.UserID, request.Body.Password ?? string.Empty, 1, out b.Log);
            return new GetLogOneMonthAgoCountResponse { Body = b };
        }

        public GetLogTwoMonthAgoCountResponse GetLogTwoMonthAgoCount(GetLogTwoMonthAgoCountRequest request)
        {
            var b = new GetLogTwoMonthAgoCountResponseBody();
            b.GetLogTwoMonthAgoCountResult = CountLog(request.Body.UserID, request.Body.Password ?? string.Empty, 2, out b.Log);
            return new GetLogTwoMonthAgoCountResponse { Body = b };
        }

        public GetLogDataResponse GetLogData(GetLogDataRequest request)
        {
            var u = Find(request.Body.UserID, request.Body.Password ?? string.Empty);
            return new GetLogDataResponse { Body = new GetLogDataResponseBody { GetLogDataResult = u == null ? 0 : 1, Log = u == null ? null : Logs.Where(l => l.Key == u.ID).Select(l => l.Value).ToArray() } };
        }

        public GetRequestCountResponse GetRequestCount(GetRequestCountRequest request)
        {
            var u = Find(request.Body.UserID);
            int count = Results.Count(r => r.Key == request.Body.UserID);
            return new GetRequestCountResponse { Body = new GetRequestCountResponseBody { GetRequestCountResult = u == null ? 0 : 1, RequestCount = count, CompleteCount = count } };
        }

        public GetRequestStartResponse GetRequestStart(GetRequestStartRequest request)
        {
            var u = Find(request.Body.UserID);
            bool ok = u != null && (u.Limit == 0 || LogsOf(u.ID, 0).Sum(l => l.Count) < u.Limit);
            return new GetRequestStartResponse { Body = new GetRequestStartResponseBody { GetRequestStartResult = ok ? 1 : 0 } };
        }

        public DownloadResponse Download(DownloadRequest request)
        {
            int i = Results.FindIndex(r => r.Key == request.Body.UserID);
            if (i >= 0)
            {
                Results[i].Value.ImageGUID = Guid.NewGuid().ToString();
            }
            return new DownloadResponse { Body = new DownloadResponseBody { DownloadResult = i >= 0 ? 1 : 0, DownloadData = i >= 0 ? Results[i].Value : null } };
        }

        public DownloadCompleteResponse DownloadComplete(DownloadCompleteRequest request)
        {
            int removed = Results.RemoveAll(r => r.Key == request.Body.UserID && r.Value.ImageGUID == request.Body.ImageGUID);
            return new DownloadCompleteResponse { Body = new DownloadCompleteResponseBody { DownloadCompleteResult = removed > 0 ? 1 : 0 } };
        }

        public UploadResponse Upload(UploadRequest request)
        {
            var b = request.Body;
            var u = Find(b.UserID);
            if (u != null && b.UploadData != null)
            {
                Results.Add(new KeyValuePair<string, FileData>(u.ID, new FileData { FileType = b.UploadData.FileType, FilePath = b.UploadData.FilePath, FileBinary = b.UploadData.FileBinary }));
                Logs.Add(new KeyValuePair<string, LogData>(u.ID, new LogData { AIDate = DateTime.Now, FilType = b.UploadData.FileType, FilePath = b.UploadData.FilePath, Count = 1 }));
            }
            return new UploadResponse { Body = new UploadResponseBody { UploadResult = u != null && b.UploadData != null ? 1 : 0 } };
        }

        public TestMailResponse TestMail(TestMailRequest request)
        {
            var u = Find(request.Body.UserID, request.Body.Password ?? string.Empty);
            if (u != null)
            {
                Console.WriteLine("TestMail: a test mail for {0} would go to {1}; nothing is sent.", u.ID, request.Body.MailAddress);
            }
            return new TestMailResponse { Body = new TestMailResponseBody { TestMailResult = u == null ? 0 : 1 } };
        }

        public Task<GetSupportListResponse> GetSupportListAsync(GetSupportListRequest request) => Task.FromResult(GetSupportList(request));
        public Task<LoginResponse> LoginAsync(LoginRequest request) => Task.FromResult(Login(request));
        public Task<LoginPCResponse> LoginPCAsync(LoginPCRequest request) => Task.FromResult(LoginPC(request));
        public Task<ChangePasswordResponse> ChangePasswordAsync(ChangePasswordRequest request) => Task.FromResult(ChangePassword(request));
        public Task<ChangeLimitResponse> ChangeLimitAsync(ChangeLimitRequest request) => Task.FromResult(ChangeLimit(request));
        public Task<GetLogThisMonthCountResponse> GetLogThisMonthCountAsync(GetLogThisMonthCountRequest request) => Task.FromResult(GetLogThisMonthCount(request));
        public Task<GetLogOneMonthAgoCountResponse> GetLogOneMonthAgoCountAsync(GetLogOneMonthAgoCountRequest request) => Task.FromResult(GetLogOneMonthAgoCount(request));
        public Task<GetLogTwoMonthAgoCountResponse> GetLogTwoMonthAgoCountAsync(GetLogTwoMonthAgoCountRequest request) => Task.FromResult(GetLogTwoMonthAgoCount(request));
        public Task<GetLogDataResponse> GetLogDataAsync(GetLogDataRequest request) => Task.FromResult(GetLogData(request));
        public Task<GetRequestCountResponse> GetRequestCountAsync(GetRequestCountRequest request) => Task.FromResult(GetRequestCount(request));
        public Task<GetRequestStartResponse> GetRequestStartAsync(GetRequestStartRequest request) => Task.FromResult(GetRequestStart(request));
        public Task<DownloadResponse> DownloadAsync(DownloadRequest request) => Task.FromResult(Download(request));
        public Task<DownloadCompleteResponse> DownloadCompleteAsync(DownloadCompleteRequest request) => Task.FromResult(DownloadComplete(request));
        public Task<UploadResponse> UploadAsync(UploadRequest request) => Task.FromResult(Upload(request));
        public Task<TestMailResponse> TestMailAsync(TestMailRequest request) => Task.FromResult(TestMail(request));
    }
}
