namespace JpgViewer;

/// <summary>
/// One row of the caller's file list: the image file and the uid of the record it shows.
/// </summary>
public class ListItemInfo
{
    public string FilePath = string.Empty;
    public string DataID = string.Empty;
}
