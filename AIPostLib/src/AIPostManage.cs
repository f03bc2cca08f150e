/*
 * Drives one upload and one download step each time UpLoad or DownLoad is called, after Login has
 * signed in and cached the licence list and the server's request and completion counts. Login
 * renews the sign-in when needed. It then restarts the folder watchers in AIPostServiceManage,
 * whose RequestwaitFile queue UpLoad drains one entry per call, and reloads the counts. UpLoad
 * moves a queued JPEG into a dated 03_Original folder and sends its bytes. DownLoad fetches one
 * finished result into a dated 02_解析結果 folder and then confirms it to the service. License maps
 * each type key to its folder name and is shared by all three paths.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AIPostLib.AIPostWS;


namespace AIPostLib
{
    public class AIPostManage
    {
        LogWriter _log = new LogWriter();
        LocalSettings _LocalSettings = new LocalSettings(true);
        AIPostServiceManage _service = new AIPostServiceManage();
        AIPostWebServiceManage _webService = new AIPostWebServiceManage();

        /// <summary>
        /// Set only from the LoginForPC result; UpLoad and DownLoad return at once while it is
        /// false.
        /// </summary>
        bool IsLogin = false;
        /// <summary>
        /// Raised after every sign-in attempt and after a failed count query, so the next Login
        /// rebuilds the watchers and forces a count refresh; Login clears it at its end.
        /// </summary>
        bool IsForcedReload = false;
        /// <summary>
        /// Replaced by each LoginForPC call; each entry pairs a type key with the folder name used
        /// under スパイクセンター.
        /// </summary>
        List<Userlicense> License = new List<Userlicense>();

        /// <summary>
        /// Stays -1 until a count query has filled it, and UpLoad sends nothing while it is -1.
        /// </summary>
        int CenterRequestCount = -1;
        /// <summary>
        /// DownLoad only asks the service for a result when this is at least 1.
        /// </summary>
        int CenterCompleteCount = -1;

        /// <summary>
        /// Starts at construction time, but IsLogin being false still forces the first sign-in.
        /// </summary>
        DateTime LastLoginTime = DateTime.Now;

        public AIPostManage()
        {
        }

        #region AIパック
        /// <summary>
        /// Sends at most one file per call, the first queue entry, and only when signed in,
        /// something is queued, a request count is known and the service agrees to start.
        /// </summary>
        public void UpLoad()
        {
            if (!IsLogin)
            {
                return;
            }
            if (_service.RequestwaitFile.Count == 0)
            {
                return;
            }
            if (CenterRequestCount == -1)
            {
                return;
            }
            //キューの開始
            if (_webService.IsRequestStart(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName) != 1)
            {
                return;
            }
            // The key is the full local path; the value holds the type key and the path relative
            // to 01_依頼.
            var Req = _service.RequestwaitFile.First();
            var RequestFile = Req.Key;
            //存在有無
            if (!File.Exists(RequestFile))
            {
                // The file is gone since it was queued, so its entry is dropped and nothing is
                // sent.
                try
                {
                    _service.RequestwaitFile.TryRemove(RequestFile, out _);
                }
                catch
                {
                }
                return;
            }
            //ファイルがロックされていないか確認
            if (_service.IsFileLocked(RequestFile))
            {
                // A file still being written stays queued and is tried again on a later call.
                return;
            }

            
            //0.01秒待つ
            Thread.Sleep(10);
            // Up to five retries follow the first attempt, each waiting RetryCount*100 ms: 100,
            // 200, 300, 400 then 500 ms, 1.5 s in total.
            int RetryCount = 0;
            byte[] FileBinary = null;//再送用
            string OriginalPath = string.Empty;//再送/エラー用
            string AIresultPath = string.Empty;//エラー用

            while (true)
            {
                try
                {
                    // FileBinary is set only once the file has been read and moved, so a retry
                    // after a failed read or move does both again, and a retry after a refused
                    // upload resends the same bytes without touching the disk.
                    if (FileBinary == null)
                    {

                        #region 出力処理
                        //原稿区分のフォルダ名を取得する
                        string FileFolder = string.Empty;
                        // Linear lookup of the entry's type key in License; the first match wins.
                        foreach (var o in License)
                        {
                            if (Req.Value.FileType == o.Key)
                            {
                                FileFolder = o.Value;
                                break;
                            }
                        }
                        //原稿区分のフォルダ名がない場合は出力しないでリクエスト元ファイルを削除
                        if (string.IsNullOrEmpty(FileFolder))
                        {
                            // With no folder for this type, the entry is dropped and the loop is
                            // left without uploading.
                            _service.RequestwaitFile.TryRemove(RequestFile, out _);
                            break;
                        }
                        var outputsaveDateFolder = DateTime.Now.ToString("yyyyMMdd");
                        OriginalPath = Path.Combine(_LocalSettings.GetAIFolder(), "スパイクセンター", FileFolder, @"03_Original\");
                        AIresultPath = Path.Combine(_LocalSettings.GetAIFolder(), "スパイクセンター", FileFolder, @"02_解析結果\");
                        // Example: root\スパイクセンター\T\01_依頼\sub\a.jpg with relative path sub\a.jpg
                        // gives root\スパイクセンター\T\03_Original\sub\<yyyyMMdd>, and the same under
                        // 02_解析結果, because GetDirectoryName drops a.jpg before the date folder is
                        // added.
                        OriginalPath = Path.Combine(OriginalPath, Req.Value.FilePath);
                        AIresultPath = Path.Combine(AIresultPath, Req.Value.FilePath);
                        OriginalPath = Path.Combine(Path.GetDirectoryName(OriginalPath), outputsaveDateFolder);
                        AIresultPath = Path.Combine(Path.GetDirectoryName(AIresultPath), outputsaveDateFolder);
                        // Both folders are made now so that the moved original and any later error
                        // note have a place to go.
                        Directory.CreateDirectory(OriginalPath);
                        Directory.CreateDirectory(AIresultPath);
                        //念の為
                        OriginalPath = getUniqueFilePath(OriginalPath, Path.GetFileName(RequestFile));
                        // AIresultPath only names the error note written when every attempt fails.
                        AIresultPath = getUniqueFilePath(AIresultPath, Path.GetFileName(RequestFile));

                        // Read only now, so that a failed read leaves AIresultPath naming the error
                        // note.
                        byte[] ReadBinary = _service.ReadFile(RequestFile);
                        // Moving the file out of 01_依頼 keeps a later folder scan from queueing it
                        // again.
                        File.Move(RequestFile, OriginalPath);
                        FileBinary = ReadBinary;
                        #endregion
                    }


                    // A return of 1 means accepted; any other value, including -1 from a caught
                    // exception, counts as a failed attempt.
                    if (_webService.Upload(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, Req.Value.FileType, Req.Value.FilePath, FileBinary) == 1)
                    {
                        try
                        {
                            _service.RequestwaitFile.TryRemove(RequestFile, out _);
                            break;
                        }
                        catch
                        {
                            break;
                        }
                    }
                    else if (RetryCount < 5)
                    {
                        RetryCount = RetryCount + 1;
                        Thread.Sleep(RetryCount * 100);
                        continue;
                    }
                    else
                    {
                        // After the last retry, the entry is dropped and a text note is written
                        // where the result would have gone, named after the image plus .txt.
                        _service.RequestwaitFile.TryRemove(RequestFile, out _);
                        CreateErrFile(string.Format(@"{0}.txt", AIresultPath), "AI解析に失敗しました。\r\n契約期間、または、インターネットへの接続状況を確認してください。");

                    }
                }
                catch
                {
                    // Exceptions from reading, moving or uploading share the same retry count and
                    // back-off as a refused upload.
                    if (RetryCount < 5)
                    {
                        RetryCount = RetryCount + 1;
                        Thread.Sleep(RetryCount * 100);
                        continue;
                    }
                    else
                    {
                        _service.RequestwaitFile.TryRemove(RequestFile, out _);
                        CreateErrFile(string.Format(@"{0}.txt", AIresultPath), "AI解析に失敗しました。\r\nインターネットへの接続状況を確認してください。");

                    }
                }
                // Every path that does not continue ends the loop here, so one call never handles
                // more than one file.
                break;
            }
            

        }

        /// <summary>
        /// AI処理済みファイルの取得と保存
        /// </summary>
        public void DownLoad()
        {
            // Fetches and stores at most one finished result per call, only when the service is
            // on, a folder is set, the user is signed in and the last count showed completed
            // results.
            if (!_LocalSettings.IsAIService())
            {
                return;
            }
            if (string.IsNullOrEmpty(_LocalSettings.GetAIFolder()))
            {
                return;
            }
            if (!IsLogin)
            {
                return;
            }
            // CenterCompleteCount changes only through the count queries, so a result finished
            // since the last query waits for the next refresh.
            if (CenterCompleteCount < 1)
            {
                return;
            }

            string AIKeyType = string.Empty;
            string GetAIFilePath = string.Empty;
            byte[] GetAIImageBinary = null;
            string GetAIImageGuid = string.Empty;

            //AIサーバーから画像のバイナリを得る
            try
            {
                // A connection failure ends the call before the service is asked, so the result
                // stays on the server.
                _LocalSettings.ConnectServer();
            }
            catch
            {
                return;
            }
            
            if (_webService.Download(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, out AIKeyType, out GetAIFilePath, out GetAIImageBinary, out GetAIImageGuid) != 1)
            {
                return;
            }

            //原稿区分のフォルダ名を取得する
            string FileFolder = string.Empty;
            // The returned type key is matched exactly against License keys, and the first match
            // wins.
            foreach (var o in License)
            {
                if (AIKeyType == o.Key)
                {
                    FileFolder = o.Value;
                    break;
                }
            }
            if (string.IsNullOrEmpty(FileFolder))
            {
                FileFolder = @"不明\";//定義がないものが帰ってきたとき用
            }
            string FileName = string.Empty;
            var outputsaveDateFolder = DateTime.Now.ToString("yyyyMMdd");

            string FileSaveFolder = Path.Combine(_LocalSettings.GetAIFolder(), "スパイクセンター", FileFolder, @"02_解析結果\");
            string ResultBaseFolder = FileSaveFolder;

            //相対パスを連結して、ファイル名のみに変換して保存パスに2段階絶対パスをつくる
            FileSaveFolder = Path.Combine(FileSaveFolder, GetAIFilePath);
            //解析結果フォルダの外を指すパスはファイル名のみで保存する
            if (!IsInsideFolder(ResultBaseFolder, FileSaveFolder))
            {
                // Example: a returned path such as ..\..\x.jpg, or an absolute path, resolves
                // outside 02_解析結果, so only x.jpg is kept and it lands in that folder's own date
                // subfolder.
                FileSaveFolder = Path.Combine(ResultBaseFolder, Path.GetFileName(GetAIFilePath));
            }
            // Example: returned path sub\a.jpg gives FileName a.jpg and folder
            // 02_解析結果\sub\<yyyyMMdd>, the same layout UpLoad used for the original.
            FileName = Path.GetFileName(FileSaveFolder);
            FileSaveFolder = Path.Combine(Path.GetDirectoryName(FileSaveFolder), outputsaveDateFolder);
            //空で作ってからファイルを作る
            Directory.CreateDirectory(FileSaveFolder);
            // From here FileSaveFolder holds a full file path, with (1), (2) and so on added if
            // the name is taken.
            FileSaveFolder = getUniqueFilePath(FileSaveFolder, FileName);

            //ファイルを保存
            bool Saved;
            if (GetAIImageBinary != null)
            {
                Saved = CreateFile(FileSaveFolder, GetAIImageBinary);
            }
            else
            {
                // With no image bytes, a text note is written instead, named after the target path
                // plus .txt.
                Saved = CreateErrFile(getUniqueFilePath(string.Format(@"{0}.txt", FileSaveFolder)), "AI解析に失敗しました。正しい画像ファイルか確認してください。");
            }
            // A result that could not be saved is not confirmed, so it stays on the server.
            if (!Saved)
            {
                return;
            }
            //取得の完了
            _webService.DownloadComplete(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, GetAIImageGuid);

        }

        /// <summary>
        /// GetFullPath collapses .. segments before the prefix test, and the added trailing
        /// separator stops a sibling such as 02_解析結果X from matching; any path error counts as
        /// outside.
        /// </summary>
        private static bool IsInsideFolder(string BaseFolder, string TargetPath)
        {
            try
            {
                string basePath = Path.GetFullPath(BaseFolder);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string target = Path.GetFullPath(TargetPath);
                return target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks BasePath itself as a full file path; a taken name gets (1), (2) and so on in its
        /// own folder.
        /// </summary>
        private string getUniqueFilePath(string BasePath)
        {
            return getUniqueFilePath(Path.GetDirectoryName(BasePath), Path.GetFileName(BasePath));
        }
        /// <summary>
        /// Example: with a.jpg and a(1).jpg already present, the loop returns a(2).jpg in BasePath;
        /// only files are checked, not folders.
        /// </summary>
        private string getUniqueFilePath(string BasePath, string FileName)
        {
            string RetPath = string.Empty;
            if (string.IsNullOrEmpty(FileName))
            {
                RetPath = BasePath;
            }
            else
            {
                RetPath = Path.Combine(BasePath, Path.GetFileName(FileName));
            }

            int number = 0;
            //念のためにファイルが存在しているときは別名を与える
            while (File.Exists(RetPath))
            {
                RetPath = Path.Combine(BasePath, String.Format(@"{0}({1}){2}", Path.GetFileNameWithoutExtension(FileName), ++number, Path.GetExtension(FileName)));
            }
            return RetPath;
        }
        #region AIファイルの保存
        /// <summary>
        /// エラーファイルを作る
        /// </summary>
        public bool CreateErrFile(string FilePath, string ErrValue)
        {
            // Overwrites any file of that name; a write error gives false.
            try
            {
                using (StreamWriter wStream = new StreamWriter(FilePath, false))
                {
                    wStream.WriteLine(ErrValue);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// ファイルを作る
        /// </summary>
        public bool CreateFile(string ImageFilePath, byte[] ImageData)
        {
            // File.Create truncates an existing file; a write error gives false, as in
            // CreateErrFile.
            try
            {
                using (FileStream jpgFileStream = File.Create(ImageFilePath))
                {
                    jpgFileStream.Write(ImageData, 0, ImageData.Length);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
        #endregion

        /// <summary>
        /// 必要に応じてログインする
        /// </summary>
        public bool Login()
        {
            // ConnectServer runs on every call; a failure is logged and ends the call before any
            // sign-in or watcher change.
            try
            {
                _LocalSettings.ConnectServer();
            }
            catch (Exception e)
            {
                _log.WriteLog("フォルダへのアクセスに失敗", e.Message + "\r\n" + e.StackTrace);
                return false;
            }


            int ret = 1;
            if (_LocalSettings.IsAIService())
            {
                // Signs in again when a reset was asked for, when not signed in, when the calendar
                // day changed, or when more than 180 minutes passed since the last attempt; a
                // failed attempt also moves LastLoginTime.
                if (_LocalSettings.IsReset || !IsLogin || LastLoginTime.ToString("yyyy/MM/dd") != DateTime.Now.ToString("yyyy/MM/dd") || LastLoginTime.AddMinutes(180) < DateTime.Now)
                {
                    // License is replaced even on failure, then with the empty list LoginForPC
                    // starts from.
                    ret = _webService.LoginForPC(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, out License);
                    LastLoginTime = DateTime.Now;
                    IsLogin = ret == 1;
                    _LocalSettings.IsReset = false;
                    IsForcedReload = true;
                    // A return of 100 switches the AI service off locally, so IsAIService is false
                    // for the rest of this call.
                    if (ret == 100)
                    {
                        _LocalSettings.SetAIServiceOff();
                    }
                }
                //フォルダの生成
                try
                {
                    // Folders are created for every licence on each call, not only after a
                    // sign-in.
                    foreach (var o in License)
                    {
                        _LocalSettings.CreateSpaicFolder(_LocalSettings.GetAIFolder(), o.Value);
                    }
                }
                catch (Exception ex)
                {
                    _log.WriteLog("フォルダの生成に失敗", ex.Message + "\r\n" + ex.StackTrace);
                }
            }
            //サービスの状態確認
            _service.ReStart(_LocalSettings.IsAIService(), _LocalSettings.GetAIFolder(), License, IsForcedReload);
            // Forced only right after a successful sign-in; otherwise the helper decides from the
            // last request count.
            ReloadCenterCount(IsLogin && IsForcedReload);
            IsForcedReload = false;
            // Returns the possibly updated service flag, not the sign-in result.
            return _LocalSettings.IsAIService();
        }

        /// <summary>
        /// Refreshes both counts and returns 100 when there is work on either side (results waiting
        /// on the server or files queued here) and 1000 when not or when the query failed.
        /// </summary>
        public int ReloadCenterCount()
        {
            if (_webService.GetRequestCount(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, out CenterRequestCount, out CenterCompleteCount) != 1)
            {
                // A failed query makes the next Login rebuild the watchers and refresh counts.
                IsForcedReload = true;
                return 1000;
            }
            if (CenterRequestCount == -1)
            {
                return 1000;
            }
            if (CenterCompleteCount > 0)
            {
                return 100;
            }
            if (_service.RequestwaitFile.Count != 0)
            {
                return 100;
            }
            return 1000;
        }

        /// <summary>
        /// Skips the query once the request count is 0 unless forced; a count of -1 from an earlier
        /// failure still triggers a query.
        /// </summary>
        private void ReloadCenterCount(bool ForcedReload = false)
        {
            if (ForcedReload || (IsLogin && CenterRequestCount != 0))
            {
                _webService.GetRequestCount(_LocalSettings.UserID, _LocalSettings.GetWinProductId, _LocalSettings.GetPcName, out CenterRequestCount, out CenterCompleteCount);
            }
            return;
        }
    }
}
