/*
 * The viewer's settings: one plain file of key=value lines whose path its creator gives. A missing
 * file or key reads as the default, and SetValue writes the whole file back at once.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace JpgViewer;

public class ConfigEx
{
    private readonly string _FilePath;
    private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

    public ConfigEx(string FilePath)
    {
        _FilePath = FilePath;
        if (File.Exists(FilePath))
        {
            _Values = File.ReadAllLines(FilePath).Select(l => l.Split(new[] { '=' }, 2)).Where(a => a.Length == 2).ToDictionary(a => a[0], a => a[1]);
        }
    }

    public string getValue(string Key)
    {
        return getValue(Key, string.Empty);
    }

    public string getValue(string Key, string Default)
    {
        return _Values.TryGetValue(Key, out var Value) ? Value : Default;
    }

    public bool getBool(string Key, bool Default)
    {
        return bool.TryParse(getValue(Key), out var Value) ? Value : Default;
    }

    /// <summary>
    /// A missing component reads as 0.
    /// </summary>
    public Color getColor(string RedKey, string GreenKey, string BlueKey)
    {
        return Color.FromArgb(int.Parse(getValue(RedKey, "0")), int.Parse(getValue(GreenKey, "0")), int.Parse(getValue(BlueKey, "0")));
    }

    public void SetValue(string Key, string Value)
    {
        _Values[Key] = Value;
        File.WriteAllLines(_FilePath, _Values.Select(kv => kv.Key + "=" + kv.Value));
    }

    public void SetValue(string Key, bool Value)
    {
        SetValue(Key, Value.ToString());
    }
}
