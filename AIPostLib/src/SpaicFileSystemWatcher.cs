using System.IO;

namespace AIPostLib
{
    /// <summary>
    /// Watches one licence's 01_依頼 folder; TypeKey is the licence's type key and TypeValue its
    /// folder name under スパイクセンター.
    /// </summary>
    public class SpaicFileSystemWatcher : FileSystemWatcher
    {
        public string TypeKey = string.Empty;
        public string TypeValue = string.Empty;
    }
}
