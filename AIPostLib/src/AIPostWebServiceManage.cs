/*
 * Wraps the SOAP client of the analysis service so every call returns an int status instead of
 * throwing. That status is the service's own code, where 1 means success, or -1 when any exception
 * is caught. Out parameters are set to empty values first and filled from the reply only when the
 * code is 1. Service arrays are copied into Userlicense, LogRecord or dictionary form. The
 * password-based calls serve account, limit, usage-count, log and test-mail handling. The PC-based
 * calls (LoginForPC, GetRequestCount, IsRequestStart, Upload, Download, DownloadComplete) back
 * AIPostManage's sign-in, upload and download steps.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;

namespace AIPostLib  
{
    public class AIPostWebServiceManage
    {
        /// <summary>
        /// Built once in the constructor and reused for every call of this instance.
        /// </summary>
        AIPostWS.AIPostWSSoapClient _aiservice;

        public AIPostWebServiceManage()
        {
            // The base address comes from the app setting named u; it must be present, since a
            // missing key gives null and the constructor then throws.
            string SpaicPath = ConfigurationManager.AppSettings["u"];
            // Example: a base ending in /app becomes /app/AIPostWS.asmx, while a base already
            // ending in / gets only the file name added.
            if (SpaicPath.LastIndexOf("/") != SpaicPath.Length - 1)
            {
                SpaicPath = SpaicPath + "/";
            }
            SpaicPath = SpaicPath + "AIPostWS.asmx";
            Uri baseUri = new Uri(SpaicPath);
            // The scheme picks the binding: https needs BasicHttpsBinding for transport security,
            // and anything else uses plain BasicHttpBinding.
            if (baseUri.Scheme.ToLower() == "https")
            {
                var basicHttpsBinding = new BasicHttpsBinding();
                // Cookies set by the service are kept and sent back on later calls through this
                // client.
                basicHttpsBinding.AllowCookies = true;
                // WCF rejects replies larger than 20971520 bytes, which shows up here as -1 from
                // the calling method; this bounds the size of a downloaded result image.
                basicHttpsBinding.MaxReceivedMessageSize = 20971520;
                var ep = new EndpointAddress(SpaicPath);
                _aiservice = new AIPostWS.AIPostWSSoapClient(basicHttpsBinding, ep);
            }
            else
            {
                var basicHttpBinding = new BasicHttpBinding();
                basicHttpBinding.AllowCookies = true;
                basicHttpBinding.MaxReceivedMessageSize = 20971520;
                var ep = new EndpointAddress(SpaicPath);
                _aiservice = new AIPostWS.AIPostWSSoapClient(basicHttpBinding, ep);
            }
        }

        #region 基本APIは認証よりも早くするため個別記載
        /// <summary>
        /// 利用できるスパイクサービスを取得
        /// </summary>
        public int GetSupportList(out List<Userlicense> SupportList)
        {
            SupportList = new List<Userlicense>();
            try
            {
                AIPostWS.LicenseItem[] al;
                var r = _aiservice.GetSupportList(out al);
                if (r == 1)
                {
                    // Each LicenseItem is copied into a Userlicense with the same key and value.
                    foreach (var k in al)
                    {
                        SupportList.Add(new Userlicense(k.Key, k.Value));
                    }
                }
                return r;
            }
            catch
            {
                return -1;
            }
        }
        #endregion

        #region アカウント(LicenseForPassユーザー用)
        /// <summary>
        /// ユーザ認証
        /// </summary>
        public int LoginForPass(string UserID, string Password, string PId, string PCN, out int LimitCount, out string MailAddress1, out string MailAddress2, out string MailAddress3, out List<Userlicense> License)
        {
            LimitCount = 0;
            MailAddress1 = string.Empty;
            MailAddress2 = string.Empty;
            MailAddress3 = string.Empty;
            License = new List<Userlicense>();
            try
            {
                AIPostWS.UserInfo UserInfo;
                var r = _aiservice.Login(UserID, Password, PId, PCN, out UserInfo);
                if (r == 1)
                {
                    LimitCount = UserInfo.LimitCount;
                    MailAddress1 = UserInfo.MailAddress1;
                    MailAddress2 = UserInfo.MailAddress2;
                    MailAddress3 = UserInfo.MailAddress3;
                    // Licence entries are copied in reply order, so a caller searching the list
                    // finds the first duplicate key first.
                    foreach (var k in UserInfo.LicenseList)
                    {
                        License.Add(new Userlicense(k.Key, k.Value));
                    }
                }

                return r;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// パスワードを変更
        /// </summary>
        public int ChangePassword(string UserID, string Password, string NewPassword)
        {
            try
            {
                return _aiservice.ChangePassword(UserID, Password, NewPassword);

            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// ライセンス情報の変更
        /// </summary>
        public int ChangeLimit(string UserID, string Password, int LimitCount, string AlertMail1, string AlertMail2, string AlertMail3)
        {
            try
            {
                return _aiservice.ChangeLimit(UserID, Password, LimitCount, AlertMail1, AlertMail2, AlertMail3);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 今月と先月のいずれかの合計値を取得
        /// </summary>
        public int CountThisMonth(string UserID, string Password, out Dictionary<string, int> AICount)
        {
            // Each reply row becomes one entry keyed by FilType; a repeated FilType makes Add
            // throw, which ends in the catch and returns -1.
            AICount = new Dictionary<string, int>();
            try
            {
                AIPostWS.LogCount[] LogCount;
                var r = _aiservice.GetLogThisMonthCount(UserID, Password, out LogCount);
                if (r == 1)
                {
                    foreach (var o in LogCount)
                    {
                        AICount.Add(o.FilType, o.Count);
                    }
                }
                return r;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// Same shape as CountThisMonth, using the one-month-ago count call; a repeated FilType
        /// likewise returns -1.
        /// </summary>
        public int CountLastMonth(string UserID, string Password, out Dictionary<string, int> AICount)
        {
            AICount = new Dictionary<string, int>();
            try
            {
                AIPostWS.LogCount[] LogCount;
                var r = _aiservice.GetLogOneMonthAgoCount(UserID, Password, out LogCount);
                if (r == 1)
                {
                    foreach (var o in LogCount)
                    {
                        AICount.Add(o.FilType, o.Count);
                    }
                }
                return r;
            }
            catch
            {
                return -1;

            }
        }
        /// <summary>
        /// Same shape again, using the two-months-ago count call.
        /// </summary>
        public int CountMonthBeforeLast(string UserID, string Password, out Dictionary<string, int> AICount)
        {
            AICount = new Dictionary<string, int>();
            try
            {
                AIPostWS.LogCount[] LogCount;
                var r = _aiservice.GetLogTwoMonthAgoCount(UserID, Password, out LogCount);
                if (r == 1)
                {
                    foreach (var o in LogCount)
                    {
                        AICount.Add(o.FilType, o.Count);
                    }
                }
                return r;
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// 検索期間、検索原稿区分のログをすべて取得
        /// </summary>
        public int GetLogData(string UserID, string Password, out List<LogRecord> Logs)
        {
            // Each LogData row becomes a LogRecord holding date, type, path and count in that
            // order; the service decides which rows are included.
            Logs = new List<LogRecord>();
            try
            {
                AIPostWS.LogData[] LogData;
                var r = _aiservice.GetLogData(UserID, Password, out LogData);
                if (r == 1)
                {
                    foreach (var o in LogData)
                    {
                        Logs.Add(new LogRecord(o.AIDate, o.FilType, o.FilePath, o.Count));
                    }
                }
                return r;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// テストメール送信
        /// </summary>
        public int SendTestMail(string UserID, string Password, string MailAddress)
        {
            try
            {
                return _aiservice.TestMail(UserID, Password, MailAddress);
            }
            catch
            {
                return -1;
            }
        }
        #endregion
        /// <summary>
        /// ユーザ認証:使用者のみ
        /// </summary>
        public int LoginForPC(string UserID, string PId, string PCN, out List<Userlicense> License)
        {
            // Takes no password and returns only the licence list; AIPostManage.Login assigns
            // License from here even when the code is not 1, so a failed sign-in leaves an empty
            // list.
            License = new List<Userlicense>();
            try
            {
                AIPostWS.UserInfo UserInfo;
                var r = _aiservice.LoginPC(UserID, PId, PCN, out UserInfo);
                if (r == 1)
                {
                    foreach (var k in UserInfo.LicenseList)
                    {
                        License.Add(new Userlicense(k.Key, k.Value));
                    }
                }

                return r;
            }
            catch
            {
                return -1;
            }
        }


        public int GetRequestCount(string UserID, string PId, string PCN, out int RequestCount, out int CompleteCount)
        {
            // Both counts start at -1, the value AIPostManage.UpLoad reads as no count available.
            RequestCount = -1;
            CompleteCount = -1;
            try
            {
                return _aiservice.GetRequestCount(UserID, PId, PCN, out RequestCount, out  CompleteCount);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// AI処理リクエストをスパイクセンターに依頼して良いか
        /// </summary>
        public int IsRequestStart(string UserID, string PId, string PCN)
        {
            try
            {
                // UpLoad proceeds only when this returns exactly 1, so -1 from an exception blocks
                // the upload just like a refusal.
                return _aiservice.GetRequestStart(UserID, PId, PCN);
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// スパイクセンターにアップロードする
        /// </summary>
        public int Upload(string UserID, string PId, string PCN, string FileType, string FilePath, byte[] FileBinary)
        {
            try
            {
                // Type key, relative path and bytes travel together in one FileData; on download,
                // the FilePath that comes back is treated by DownLoad as a path relative to
                // 02_解析結果.
                AIPostWS.FileData Req = new AIPostWS.FileData();
                Req.FileType = FileType;
                Req.FilePath = FilePath;
                Req.FileBinary = FileBinary;
                return _aiservice.Upload(UserID, PId, PCN, Req);
            }
            catch
            {
                return -1;
            }
        }
        /// <summary>
        /// スパイクセンターから画像を取得できればする
        /// </summary>
        public int Download(string UserID, string PId, string PCN, out string FileType, out string FilePath, out byte[] FileBinary, out string ImageGuid)
        {
            FileType = string.Empty;
            FilePath = string.Empty;
            FileBinary = null;
            ImageGuid = string.Empty;
            try
            {
                AIPostWS.FileData DownloadData;
                // The reply's ImageGUID is returned so DownLoad can pass it to DownloadComplete
                // after saving.
                var r = _aiservice.Download(UserID, PId, PCN, out DownloadData);
                if (r == 1)
                {
                    FileType = DownloadData.FileType;
                    FilePath = DownloadData.FilePath;
                    FileBinary = DownloadData.FileBinary;
                    ImageGuid = DownloadData.ImageGUID;
                }
                return r;
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// 送信を完了
        /// </summary>
        public int DownloadComplete(string UserID, string PId, string PCN, string ImageGuid)
        {
            try
            {
                // Returns the service's code unchanged; DownLoad does not look at it.
                return _aiservice.DownloadComplete(UserID, PId, PCN, ImageGuid);
            }
            catch
            {
                return -1;
            }
        }
    }



    /// <summary>
    /// Holds one log row as returned by GetLogData; FilType keeps the service's field name.
    /// </summary>
    public class LogRecord
    {
        public DateTime AIDate;
        public string FilType = string.Empty;
        public string FilePath = string.Empty;
        public int Count;

        public LogRecord(DateTime AIDate, string FilType, string FilePath, int Count)
        {
            this.AIDate = AIDate;
            this.FilType = FilType;
            this.FilePath = FilePath;
            this.Count = Count;
        }
    }
    /// <summary>
    /// Key is the type key sent with uploads and matched against downloads; Value is the folder
    /// name used under スパイクセンター.
    /// </summary>
    public class Userlicense
    {
        public string Key { get; set; }
        public string Value { get; set; }
        public Userlicense()
        {

        }
        public Userlicense(string Key, string Value)
        {
            this.Key = Key;
            this.Value = Value;
        }
    }
}
