/*
 * Keeps an image's journal records inside the JPEG itself: one comment segment (FF FE) placed just
 * before the scan data holds them as XML text, <records><record uid="…" company="…" …/></records>,
 * with CTRL_ValueEdit's keys as attributes. Writing replaces that segment and leaves every other
 * byte of the file as it was.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace JpgViewer;

public static class JpgRecords
{
    private static readonly byte[] Mark = Encoding.UTF8.GetBytes("<records");

    /// <summary>
    /// Walks the segments up to the scan (FF DA) and returns its offset; Start and End bound the
    /// records segment, or are both the scan offset when there is none.
    /// </summary>
    private static int FindScan(byte[] Data, out int Start, out int End)
    {
        if (Data.Length < 4 || Data[0] != 0xFF || Data[1] != 0xD8)
        {
            throw new InvalidDataException("JPEGファイルではありません。");
        }
        Start = End = -1;
        int Pos = 2;
        while (Pos + 4 <= Data.Length && Data[Pos] == 0xFF && Data[Pos + 1] != 0xDA)
        {
            int Next = Pos + 2 + (Data[Pos + 2] << 8 | Data[Pos + 3]);
            if (Data[Pos + 1] == 0xFE && Data.Skip(Pos + 4).Take(Mark.Length).SequenceEqual(Mark))
            {
                Start = Pos;
                End = Next;
            }
            Pos = Next;
        }
        if (Pos + 2 > Data.Length || Data[Pos] != 0xFF || Data[Pos + 1] != 0xDA)
        {
            throw new InvalidDataException("JPEGファイルの構造が正しくありません。");
        }
        if (Start < 0)
        {
            Start = End = Pos;
        }
        return Pos;
    }

    public static List<Dictionary<string, string>> Read(string FilePath)
    {
        byte[] Data = File.ReadAllBytes(FilePath);
        FindScan(Data, out int Start, out int End);
        if (Start == End)
        {
            return new List<Dictionary<string, string>>();
        }
        return XElement.Parse(Encoding.UTF8.GetString(Data, Start + 4, End - Start - 4)).Elements("record")
            .Select(r => r.Attributes().ToDictionary(a => a.Name.LocalName, a => a.Value)).ToList();
    }

    public static void Write(string FilePath, List<Dictionary<string, string>> Records)
    {
        byte[] Data = File.ReadAllBytes(FilePath);
        int Scan = FindScan(Data, out int Start, out int End);
        string Xml = new XElement("records", Records.Select(r => new XElement("record", r.Select(kv => new XAttribute(kv.Key, kv.Value ?? string.Empty))))).ToString(SaveOptions.DisableFormatting);
        byte[] Text = Encoding.UTF8.GetBytes(Xml);
        if (Text.Length + 2 > 0xFFFF)
        {
            throw new InvalidDataException("記録が大きすぎます。");
        }
        using (MemoryStream Output = new MemoryStream())
        {
            Output.Write(Data, 0, Start);
            Output.Write(Data, End, Scan - End);
            Output.Write(new byte[] { 0xFF, 0xFE, (byte)((Text.Length + 2) >> 8), (byte)(Text.Length + 2) }, 0, 4);
            Output.Write(Text, 0, Text.Length);
            Output.Write(Data, Scan, Data.Length - Scan);
            File.WriteAllBytes(FilePath, Output.ToArray());
        }
    }
}
