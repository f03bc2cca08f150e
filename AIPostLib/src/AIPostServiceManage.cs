/*
 * Builds and keeps the queue of JPEG files waiting to be sent, keyed by full local path. It fills
 * the queue from a recursive scan of each licence's 01_依頼 folder and from FileSystemWatcher events
 * on those folders. ReStart is the entry point: it tears down and rebuilds the watchers and queue
 * only when the root folder, the set of licence keys or the reload flag calls for it. Each file is
 * stored with its type key and its path relative to 01_依頼, which AIPostManage.UpLoad uses to
 * mirror the folder layout. ReadFile and IsFileLocked serve UpLoad when it takes an entry.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AIPostLib
{
    public class AIPostServiceManage
    { 
        List<SpaicFileSystemWatcher> spaicFileSystemWatchers = new List<SpaicFileSystemWatcher>();
        /// <summary>
        /// Shared with AIPostManage, which reads the first entry and removes entries once handled;
        /// a path already present is never added twice. Watcher events add to it from thread-pool
        /// threads, so it is a concurrent dictionary.
        /// </summary>
        public ConcurrentDictionary<string, UpFile> RequestwaitFile = new ConcurrentDictionary<string, UpFile>();

        /// <summary>
        /// Root used for the current watchers; ReStart compares it with the new root to detect a
        /// folder change.
        /// </summary>
        string _RootDirectory = string.Empty;

        public AIPostServiceManage()
        {
            Stop();
        }

        /// <summary>
        /// スパイクサービス開始
        /// </summary>
        public void ReStart(bool AIService, string RootDirectory, List<Userlicense> License, bool Reload)
        {
            // Turning the service off or clearing the root stops all watching and drops every
            // queued file.
            if (!AIService || string.IsNullOrEmpty(RootDirectory))
            {
                Stop();
                RequestwaitFile.Clear();
                return;
            }
            //Userlicenseに指定の区分が設定されているか
            HashSet<string> sp = spaicFileSystemWatchers.Select(x => x.TypeKey).ToHashSet();
            // Compares the type keys of the running watchers with the licence keys; any added or
            // removed licence forces a rebuild.
            HashSet<string> li = License.Select(x => x.Key).ToHashSet();

            //画像が取得できないとき（Dropboxの再設定や解析システムのライセンス消去など）や読込フォルダ変更時はすぐに再読込をする
            //ライセンスが増減りしていたらフォルダチェックを行う
            if (_RootDirectory == RootDirectory && sp.SetEquals(li) && !Reload)
            {
                // Nothing changed, so the existing watchers and queue are kept.
                return;
            }
            // A rebuild clears the queue first, then the scan refills it with every JPEG still in
            // the request folders.
            Stop();
            RequestwaitFile.Clear();

            _RootDirectory = RootDirectory;

            //ファイルが無いかフォルダを探す
            InitDirectoryCheck(License);

            //フォルダ作成
            SetFolder(License);

        }

        /// <summary>
        /// 変更できるフォルダも含めフォルダ以下を調査してファイルを作る
        /// </summary>
        private void InitDirectoryCheck(List<Userlicense> License)
        {
            // Each request folder is scanned with its own type key and folder name, so a file is
            // tagged by the folder it sits in.
            foreach (var o in License)
            {
                string reqfolder = Path.Combine(_RootDirectory, "スパイクセンター", o.Value, @"01_依頼\");
                DirectoryCheck(reqfolder, o.Key, o.Value);
            }
        }
        /// <summary>
        /// 該当フォルダ以下を調査してファイルを作る
        /// </summary>
        private void DirectoryCheck(string Folder, string Filetype, string TypeName)
        {
            // Searches all subfolders and keeps only .JPG in any letter case; a missing folder
            // adds nothing, and an enumeration error stops the scan with whatever was already
            // added.
            try
            {
                if (Directory.Exists(Folder))
                {
                    foreach (var p in Directory.EnumerateFiles(Folder, "*.*", SearchOption.AllDirectories))
                    {
                        if (".JPG" == Path.GetExtension(p).ToUpper())
                        {
                            Jpgfile_Create(p, Filetype, TypeName);
                        }
                    }
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// 判定フォルダを検査して修正
        /// </summary>
        private void SetFolder(List<Userlicense> License)
        {
            // Watchers are rebuilt from scratch for every licence; ReStart has stopped the old
            // ones beforehand.
            spaicFileSystemWatchers.Clear();
            foreach (var o in License)
            {
                string CreateFolder = string.Empty;
                try
                {
                    // Creates the four folders per licence; a failure is ignored, and the watcher
                    // below is skipped if 01_依頼 does not exist.
                    Directory.CreateDirectory(Path.Combine(_RootDirectory, "スパイクセンター", o.Value));
                    Directory.CreateDirectory(Path.Combine(_RootDirectory, "スパイクセンター", o.Value, @"01_依頼\"));
                    Directory.CreateDirectory(Path.Combine(_RootDirectory, "スパイクセンター", o.Value, @"02_解析結果\"));
                    Directory.CreateDirectory(Path.Combine(_RootDirectory, "スパイクセンター", o.Value, @"03_Original\"));
                }
                catch
                {
                }

                CreateFolder = Path.Combine(_RootDirectory, "スパイクセンター", o.Value, @"01_依頼\");
                try
                {
                    if (Directory.Exists(CreateFolder))
                    {
                        SpaicFileSystemWatcher spaicFileSystemWatcher = new SpaicFileSystemWatcher();
                        spaicFileSystemWatcher.Path = CreateFolder;
                        spaicFileSystemWatcher.TypeKey = o.Key;
                        spaicFileSystemWatcher.TypeValue = o.Value;
                        spaicFileSystemWatcher.Filter = "*.*";
                        // A larger buffer lets more events build up before the watcher overflows
                        // and loses them.
                        spaicFileSystemWatcher.InternalBufferSize = 65536;//デフォルト(4096)から変更
                        // Only name changes are watched, so a file is queued when created or
                        // renamed, possibly before it is fully written; UpLoad checks for a lock
                        // before reading it.
                        spaicFileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
                        spaicFileSystemWatcher.IncludeSubdirectories = true;
                        spaicFileSystemWatcher.Created += new System.IO.FileSystemEventHandler(SpaicFile_Create);
                        spaicFileSystemWatcher.Renamed += new System.IO.RenamedEventHandler(SpaicFile_Renamed);
                        spaicFileSystemWatcher.EnableRaisingEvents = true;
                        spaicFileSystemWatchers.Add(spaicFileSystemWatcher);
                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 各フォルダ監視の停止
        /// </summary>
        private void Stop()
        {
            //各Watcherの停止
            foreach (var watcher in spaicFileSystemWatchers)
            {
                // Disabling events stops new callbacks; the watcher objects are then dropped from
                // the list.
                watcher.EnableRaisingEvents = false;
            }
            spaicFileSystemWatchers.Clear();
        }

        /// <summary>
        /// Tags the new path with the type key and folder name carried by the watcher that raised
        /// the event.
        /// </summary>
        private void SpaicFile_Create(object source, FileSystemEventArgs e)
        {
            SpaicFileSystemWatcher Sfs = (SpaicFileSystemWatcher)source;
            Jpgfile_Create(e.FullPath, Sfs.TypeKey, Sfs.TypeValue);
        }

        /// <summary>
        /// A rename inside the folder, such as a temporary name changed to .jpg, queues the file
        /// under its new name.
        /// </summary>
        private void SpaicFile_Renamed(object source, RenamedEventArgs e)
        {
            SpaicFileSystemWatcher Sfs = (SpaicFileSystemWatcher)source;
            Jpgfile_Create(e.FullPath, Sfs.TypeKey, Sfs.TypeValue);

        }
        /// <summary>
        /// A path that is not an existing file is treated as a folder, so a folder created or moved
        /// into 01_依頼 is scanned for the JPEGs it already holds.
        /// </summary>
        private void Jpgfile_Create(string FilePath, string FileType, string TypeName)
        {
            if (File.Exists(FilePath))
            {
                if (".JPG" == Path.GetExtension(FilePath).ToUpper() && !RequestwaitFile.ContainsKey(FilePath))
                {
                    string AIPath = GetPath(FileType, TypeName, FilePath);
                    // Paths outside this licence's request folder give an empty relative path and
                    // are not queued.
                    if (!string.IsNullOrEmpty(AIPath))
                    {
                        RequestwaitFile.TryAdd(FilePath, new UpFile(FileType, AIPath));
                    }
                }
            }
            else
            {
                //ここでフォルダの中をチェックする
                DirectoryCheck(FilePath, FileType, TypeName);
            }
        }
        /// <summary>
        /// Example: root\スパイクセンター\T\01_依頼\sub\a.jpg returns sub\a.jpg; the prefix match is
        /// case-sensitive, and the folder string ends with a separator.
        /// </summary>
        private string GetPath(string FileType, string FileFolder, string FullPath)
        {
            string HotFolder = Path.Combine(_RootDirectory, "スパイクセンター", FileFolder, @"01_依頼\");
            if (FullPath.IndexOf(HotFolder) == 0)
            {
                return FullPath.Substring(HotFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            }
            return string.Empty;
        }
        /// <summary>
        /// ファイルを読み込む
        /// </summary>
        public byte[] ReadFile(string FilePath)
        {
            // ファイルを読み込みオープンで開く
            using (FileStream progressStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
            {
                //ファイルサイズ分の配列を作成
                byte[] progressData = new byte[progressStream.Length];

                //読み込み
                progressStream.Read(progressData, 0, progressData.Length);
                return progressData;
            }
        }

        /// <summary>
        /// 操作するファイルを開こうとしたときに、他のプロセスが使用していないかを判定するメソッド
        /// </summary>
        public bool IsFileLocked(string FilePath)
        {
            // Opens for read-write with no sharing; only an IOException counts as locked, and
            // other exceptions such as denied access reach the caller.
            try
            {
                using (var stream = new FileStream(FilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                    stream.Close();
                }
            }
            catch (IOException)
            {
                return true;
            }

            return false;
        }

    }


    /// <summary>
    /// FileType is the licence type key and FilePath the path relative to the 01_依頼 folder, not a
    /// full path.
    /// </summary>
    public class UpFile
    {
        public string FileType = string.Empty;
        public string FilePath = string.Empty;
        public UpFile()
        {
        }
        public UpFile(string FileType, string FilePath)
        {
            this.FileType = FileType;
            this.FilePath = FilePath;
        }

    }
}
