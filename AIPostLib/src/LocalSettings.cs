/*
 * The settings a person sets for the AI service, kept in one plain file of key=value lines whose
 * path is the app setting LocalSettings (relative paths start at the program's folder): UserID, the
 * AI folder (AIFolder) and whether the service is on (AIService). SetAIServiceOff writes the file
 * back. The PC is identified by its Windows product ID and its name.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Win32;

namespace AIPostLib
{
    public class LocalSettings
    {
        readonly string _FilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["LocalSettings"] ?? "LocalSettings.txt");
        Dictionary<string, string> _Values = new Dictionary<string, string>();

        /// <summary>
        /// Set by the settings screen to ask Login for a new sign-in; Login clears it.
        /// </summary>
        public bool IsReset { get; set; }

        public LocalSettings(bool Load)
        {
            if (Load && File.Exists(_FilePath))
            {
                _Values = File.ReadAllLines(_FilePath).Select(l => l.Split(new[] { '=' }, 2)).Where(a => a.Length == 2)
                    .ToDictionary(a => a[0].Trim(), a => a[1].Trim());
            }
        }

        string getValue(string Key)
        {
            return _Values.TryGetValue(Key, out var Value) ? Value : string.Empty;
        }

        public string UserID => getValue("UserID");

        public string GetWinProductId { get; } = Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion", "ProductId", null) as string ?? string.Empty;

        public string GetPcName { get; } = Environment.MachineName;

        public string GetAIFolder()
        {
            return getValue("AIFolder");
        }

        public bool IsAIService()
        {
            return bool.TryParse(getValue("AIService"), out var On) && On;
        }

        /// <summary>
        /// Throws when the AI folder is not set or can't be reached.
        /// </summary>
        public void ConnectServer()
        {
            if (!Directory.Exists(GetAIFolder()))
            {
                throw new DirectoryNotFoundException("AIフォルダに接続できません: " + GetAIFolder());
            }
        }

        public void SetAIServiceOff()
        {
            _Values["AIService"] = bool.FalseString;
            File.WriteAllLines(_FilePath, _Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        /// <summary>
        /// Makes the licence's folder under スパイクセンター with its request, result and original
        /// folders, named as AIPostServiceManage and AIPostManage use them.
        /// </summary>
        public void CreateSpaicFolder(string RootDirectory, string FolderName)
        {
            foreach (var Sub in new[] { @"01_依頼\", @"02_解析結果\", @"03_Original\" })
            {
                Directory.CreateDirectory(Path.Combine(RootDirectory, "スパイクセンター", FolderName, Sub));
            }
        }
    }
}
