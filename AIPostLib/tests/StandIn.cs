using System;
using System.IO;
using System.ServiceModel;

namespace AIPostLib.Tests
{
    /// <summary>
    /// Starts the stand-in service on the port of the tests' u setting, fresh for each test, and
    /// writes the local settings file that AIPostManage reads.
    /// </summary>
    static class StandIn
    {
        static ServiceHost Host;

        public static void Restart()
        {
            Stop();
            Host = AIPostWSStub.StubService.Start(18731, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.txt"));
        }

        public static void Stop()
        {
            Host?.Close();
            Host = null;
        }

        public static string SettingsFile => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalSettings.txt");

        /// <summary>
        /// Writes the settings for the user with a new AI folder and returns that folder.
        /// </summary>
        public static string Settings(string UserID, bool CreateFolder = true)
        {
            string root = Path.Combine(Path.GetTempPath(), "aipost-" + Guid.NewGuid());
            if (CreateFolder)
            {
                Directory.CreateDirectory(root);
            }
            File.WriteAllLines(SettingsFile, new[] { "UserID=" + UserID, "AIFolder=" + root, "AIService=True" });
            return root;
        }

        public static string Folder(string Root, string Kind, string Sub, params string[] Rest)
        {
            return Path.Combine(Path.Combine(Root, "スパイクセンター", Kind, Sub), Path.Combine(Rest));
        }
    }
}
