/*
 * Runs the AIPostLib classes against the StandIn service and checks their results. Each test gets
 * a fresh service through the constructor and Dispose, and writes a new settings file and
 * temporary AI folder with StandIn.Settings. The tests then drive AIPostManage and
 * AIPostServiceManage through Login, ReStart, UpLoad, DownLoad and ReloadCenterCount. They check
 * the results in the スパイクセンター folder tree and through AIPostWebServiceManage calls. Parallel runs
 * are disabled for the assembly because every test rewrites the same LocalSettings.txt beside the
 * program and reuses one port.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AIPostLib.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards, so every test starts
    /// with a new service host and ends with it closed.
    /// </summary>
    public class AIPostTests : IDisposable
    {
        /// <summary>
        /// Read once when the class loads; the tests expect this yyyyMMdd text as the dated
        /// subfolder name under 03_Original and 02_解析結果.
        /// </summary>
        static readonly string Today = DateTime.Now.ToString("yyyyMMdd");
        /// <summary>
        /// A short fixed byte array; the tests compare moved or downloaded files against it byte
        /// for byte.
        /// </summary>
        static readonly byte[] Jpeg = { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 };

        public AIPostTests()
        {
            StandIn.Restart();
        }

        public void Dispose()
        {
            StandIn.Stop();
        }

        /// <summary>
        /// Polls up to 100 times with 100 ms sleeps, so it waits about 10 seconds at most. It
        /// returns without failing, so the next assertion reports a timeout. It is used where a
        /// FileSystemWatcher event has to arrive first.
        /// </summary>
        static void Until(Func<bool> Condition)
        {
            for (int i = 0; i < 100 && !Condition(); i++)
            {
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void WebServiceCallsReturnTheServiceCodeAndFillTheirOutValues()
        {
            // Every call here expects 1 as success. The values depend on the data the service is
            // started with, such as user1 with password pass1 and a licence for 領収書 and 請求書.
            var web = new AIPostWebServiceManage();
            Assert.Equal(1, web.GetSupportList(out var kinds));
            Assert.Equal(new[] { "receipt", "invoice", "bankbook" }, kinds.Select(k => k.Key));
            // This call changes the password, so every later call in this test signs in with
            // "new".
            Assert.Equal(1, web.ChangePassword("user1", "pass1", "new"));
            Assert.Equal(1, web.ChangeLimit("user1", "new", 5, "a@example.com", "b@example.com", "c@example.com"));
            // The discards skip the first and third mail addresses. The test checks the limit of 5
            // and the second address that ChangeLimit stored.
            Assert.Equal(1, web.LoginForPass("user1", "new", "id", "pc", out int limit, out _, out string mail2, out _, out var license));
            Assert.Equal(5, limit);
            Assert.Equal("b@example.com", mail2);
            Assert.Equal(new[] { "領収書", "請求書" }, license.Select(l => l.Value));
            Assert.Equal(1, web.Upload("user1", "id", "pc", "receipt", "sub/a.jpg", Jpeg));
            Assert.Equal(1, web.CountThisMonth("user1", "new", out var count));
            Assert.Equal(1, count["receipt"]);
            Assert.Equal(1, web.CountLastMonth("user1", "new", out count));
            // Only this month's count has the upload; last month's dictionary is expected to be
            // empty, not null.
            Assert.Empty(count);
            Assert.Equal(1, web.CountMonthBeforeLast("user1", "new", out count));
            Assert.Equal(1, web.GetLogData("user1", "new", out var logs));
            Assert.Equal("sub/a.jpg", logs.Single().FilePath);
            Assert.Equal(1, web.SendTestMail("user1", "new", "a@example.com"));
        }

        [Fact]
        public void WebServiceLeavesOutValuesEmptyOnARefusalAndGivesMinusOneWhenUnreachable()
        {
            var web = new AIPostWebServiceManage();
            // On a refusal, the out values are expected to be empty rather than null.
            Assert.NotEqual(1, web.LoginForPass("user1", "wrong", "id", "pc", out int limit, out string mail1, out _, out _, out var license));
            Assert.Equal(string.Empty, mail1);
            Assert.Empty(license);
            // With the host closed, calls are expected to return -1, with the kinds list empty and
            // the byte array null.
            StandIn.Stop();
            Assert.Equal(-1, web.GetSupportList(out var kinds));
            Assert.Empty(kinds);
            Assert.Equal(-1, web.Download("user1", "id", "pc", out _, out _, out byte[] bytes, out _));
            Assert.Null(bytes);
        }

        [Fact]
        public void LoginSignsInAndMakesTheLicenceFolders()
        {
            string root = StandIn.Settings("user1");
            Assert.True(new AIPostManage().Login());
            Assert.True(Directory.Exists(StandIn.Folder(root, "領収書", @"01_依頼\")));
            Assert.True(Directory.Exists(StandIn.Folder(root, "請求書", @"03_Original\")));
            // 通帳 is a supported kind but not in user1's licence, so Login must make no folder for
            // it.
            Assert.False(Directory.Exists(StandIn.Folder(root, "通帳", @"01_依頼\")));
        }

        [Fact]
        public void LoginOfAStoppedUserSwitchesTheServiceOffInTheSettingsFile()
        {
            StandIn.Settings("stopped");
            Assert.False(new AIPostManage().Login());
            // "False" is bool.FalseString as written by LocalSettings.SetAIServiceOff.
            Assert.Contains("AIService=False", File.ReadAllLines(StandIn.SettingsFile));
            // A second Login, with the service now off in the file, is expected to fail as well.
            Assert.False(new AIPostManage().Login());
        }

        [Fact]
        public void LoginStopsWhenTheAIFolderCannotBeReached()
        {
            // CreateFolder false leaves the AI folder missing, so ConnectServer throws. The check
            // that follows expects Login to stop before making any licence folder.
            string root = StandIn.Settings("user1", false);
            Assert.False(new AIPostManage().Login());
            Assert.False(Directory.Exists(root));
        }

        [Fact]
        public void ReStartQueuesScannedAndWatchedJpegsWithTheirKindAndRelativePath()
        {
            string root = StandIn.Settings("user1");
            string request = StandIn.Folder(root, "領収書", @"01_依頼\");
            Directory.CreateDirectory(Path.Combine(request, "sub"));
            File.WriteAllBytes(Path.Combine(request, "sub", "a.JPG"), Jpeg);
            // The .txt file must not be queued, while the upper-case .JPG is; only the one entry
            // is expected.
            File.WriteAllBytes(Path.Combine(request, "note.txt"), Jpeg);
            var service = new AIPostServiceManage();
            service.ReStart(true, root, new List<Userlicense> { new Userlicense("receipt", "領収書") }, false);
            var scanned = service.RequestwaitFile.Single();
            Assert.Equal(Path.Combine(request, "sub", "a.JPG"), scanned.Key);
            Assert.Equal("receipt", scanned.Value.FileType);
            // The queue key is the full path, and FilePath is the path relative to the licence's
            // 01_依頼 folder.
            Assert.Equal(Path.Combine("sub", "a.JPG"), scanned.Value.FilePath);

            string watched = Path.Combine(request, "sub", "c.jpg");
            File.WriteAllBytes(watched, Jpeg);
            // c.jpg is created after ReStart, so only the watcher can queue it.
            Until(() => service.RequestwaitFile.ContainsKey(watched));
            Assert.Equal("receipt", service.RequestwaitFile[watched].FileType);
            Assert.Equal(Path.Combine("sub", "c.jpg"), service.RequestwaitFile[watched].FilePath);
        }

        [Fact]
        public void ReStartRebuildsOnlyOnAChangeOrReloadAndClearsWhenTheServiceIsOff()
        {
            string root = StandIn.Settings("user1");
            var license = new List<Userlicense> { new Userlicense("receipt", "領収書") };
            Directory.CreateDirectory(StandIn.Folder(root, "領収書", @"01_依頼\"));
            File.WriteAllBytes(StandIn.Folder(root, "領収書", @"01_依頼\", "a.jpg"), Jpeg);
            var service = new AIPostServiceManage();
            service.ReStart(true, root, license, false);
            service.RequestwaitFile.Clear();
            // The same licences with reload false must not rescan, so the queue that was cleared
            // stays empty.
            service.ReStart(true, root, license, false);
            Assert.Empty(service.RequestwaitFile);
            license.Add(new Userlicense("invoice", "請求書"));
            // Adding a licence counts as a change and triggers a rescan. Only 領収書 has a file, so
            // exactly one entry comes back.
            service.ReStart(true, root, license, false);
            Assert.Single(service.RequestwaitFile);
            service.RequestwaitFile.Clear();
            service.ReStart(true, root, license, true);
            Assert.Single(service.RequestwaitFile);
            // With the service off, ReStart is expected to empty the queue.
            service.ReStart(false, root, license, false);
            Assert.Empty(service.RequestwaitFile);
        }

        [Fact]
        public void UpLoadMovesTheQueuedFileIntoADatedOriginalFolderAndSendsIt()
        {
            string root = StandIn.Settings("user1");
            string request = StandIn.Folder(root, "領収書", @"01_依頼\", "sub", "b.jpg");
            Directory.CreateDirectory(Path.GetDirectoryName(request));
            File.WriteAllBytes(request, Jpeg);
            var manage = new AIPostManage();
            manage.Login();
            manage.UpLoad();
            Assert.False(File.Exists(request));
            // The relative subfolder is kept, and the date folder is placed between it and the
            // file name: 03_Original\sub\yyyyMMdd\b.jpg.
            Assert.Equal(Jpeg, File.ReadAllBytes(StandIn.Folder(root, "領収書", @"03_Original\", "sub", Today, "b.jpg")));
            // Signs in with pass1 again, because the service was restarted for this test.
            Assert.Equal(1, new AIPostWebServiceManage().GetLogData("user1", "pass1", out var logs));
            Assert.Equal(Path.Combine("sub", "b.jpg"), logs.Single().FilePath);
        }

        [Fact]
        public void UpLoadLeavesTheFileQueuedWhileTheServiceRefusesToStart()
        {
            string root = StandIn.Settings("limited");
            Directory.CreateDirectory(StandIn.Folder(root, "領収書", @"01_依頼\"));
            File.WriteAllBytes(StandIn.Folder(root, "領収書", @"01_依頼\", "a.jpg"), Jpeg);
            File.WriteAllBytes(StandIn.Folder(root, "領収書", @"01_依頼\", "b.jpg"), Jpeg);
            var manage = new AIPostManage();
            manage.Login();
            manage.UpLoad();
            // The "limited" user is expected to have only one upload accepted, so the second file
            // stays in 01_依頼.
            manage.UpLoad();
            Assert.Single(Directory.GetFiles(StandIn.Folder(root, "領収書", @"01_依頼\")));
            Assert.Single(Directory.GetFiles(StandIn.Folder(root, "領収書", @"03_Original\", Today)));
        }

        [Fact]
        public void DownLoadSavesTheResultIntoADatedResultFolderAndCompletesIt()
        {
            string root = StandIn.Settings("user1");
            var web = new AIPostWebServiceManage();
            web.Upload("user1", "id", "pc", "receipt", Path.Combine("sub", "b.jpg"), Jpeg);
            var manage = new AIPostManage();
            manage.Login();
            string saved = StandIn.Folder(root, "領収書", @"02_解析結果\", "sub", Today, "b.jpg");
            // A directory at the target file path makes the save fail. The test then expects the
            // request to stay on the service, with a count of 1.
            Directory.CreateDirectory(saved);
            manage.DownLoad();
            Assert.Equal(1, web.GetRequestCount("user1", "id", "pc", out int kept, out _));
            Assert.Equal(1, kept);
            Directory.Delete(saved);
            manage.DownLoad();
            // Once the path is free, the next DownLoad writes the bytes and completes the request,
            // so the count drops to 0.
            Assert.Equal(Jpeg, File.ReadAllBytes(saved));
            Assert.Equal(1, web.GetRequestCount("user1", "id", "pc", out int requests, out _));
            Assert.Equal(0, requests);
        }

        [Fact]
        public void DownLoadKeepsAnUnknownKindAndAnEscapingPathInsideTheResultFolderAndNotesMissingBytes()
        {
            string root = StandIn.Settings("user1");
            // An unknown kind and a path that climbs out with "../" are uploaded without bytes.
            new AIPostWebServiceManage().Upload("user1", "id", "pc", "other", "../../../x.jpg", null);
            new AIPostWebServiceManage().Upload("user1", "id", "pc", "other", "x.jpg", null);
            var manage = new AIPostManage();
            manage.Login();
            manage.DownLoad();
            manage.DownLoad();
            // The unknown kind goes under 不明 and the escaping path is cut to its file name. The
            // missing bytes turn into a .txt note; the second note with the same name gets "(1)"
            // before ".txt".
            Assert.StartsWith("AI解析に失敗しました。", File.ReadAllText(StandIn.Folder(root, @"不明\", @"02_解析結果\", Today, "x.jpg.txt")));
            Assert.StartsWith("AI解析に失敗しました。", File.ReadAllText(StandIn.Folder(root, @"不明\", @"02_解析結果\", Today, "x.jpg(1).txt")));
            Assert.False(File.Exists(Path.Combine(root, "x.jpg")));
        }

        [Fact]
        public void ReloadCenterCountAsksForAShortWaitWhileThereIsWorkOnEitherSide()
        {
            string root = StandIn.Settings("user1");
            var manage = new AIPostManage();
            manage.Login();
            // 1000 is the long wait when nothing waits locally or on the service.
            Assert.Equal(1000, manage.ReloadCenterCount());
            File.WriteAllBytes(StandIn.Folder(root, "領収書", @"01_依頼\", "a.jpg"), Jpeg);
            // The watcher queues the new file, after which the wait drops to 100.
            Until(() => manage.ReloadCenterCount() == 100);
            Assert.Equal(100, manage.ReloadCenterCount());
            manage.UpLoad();
            // After the upload, the request is still held by the service, so the short wait
            // remains.
            Assert.Equal(100, manage.ReloadCenterCount());
            manage.DownLoad();
            Assert.Equal(1000, manage.ReloadCenterCount());
        }

        [Fact]
        public void ReloadCenterCountAsksForALongWaitWhenTheCountQueryFails()
        {
            string root = StandIn.Settings("user1");
            Directory.CreateDirectory(StandIn.Folder(root, "領収書", @"01_依頼\"));
            File.WriteAllBytes(StandIn.Folder(root, "領収書", @"01_依頼\", "a.jpg"), Jpeg);
            var manage = new AIPostManage();
            manage.Login();
            StandIn.Stop();
            // With the service stopped, the count query fails. The long wait of 1000 is expected
            // even though a file is queued locally.
            Assert.Equal(1000, manage.ReloadCenterCount());
        }
    }
}
