/*
 * Collects the list rows for one file and record, checking that they all parse to the same date
 * while summing their integer amounts; IsOK latches false on the first bad row.
 */
using System;
using System.Collections.Generic;
using ListViewCALRALIXControl;
namespace JpgViewer;
internal class DataReconciliation
{
    public bool IsChecked;

    public DateTime? Date = null;

    public int Amount;

    public bool IsOK = true;

    public string FileName = string.Empty;

    public string UID = string.Empty;

    public List<LVSItems> IndexList = new List<LVSItems>();

    public DataReconciliation(string FileName, string UID)
    {
        this.FileName = FileName;
        this.UID = UID;
    }

    /// <summary>
    /// After IsOK turns false, later rows are ignored. A row whose date or amount fails to parse,
    /// or whose date differs from the first row's, sets IsOK false and adds nothing. For example,
    /// amounts 1200 and 800 total 2000, but "1,200" fails int.TryParse.
    /// </summary>
    public void Add(LVSItems ListItem, string AddDate, string AddAmount)
    {
        if (!IsOK)
        {
            return;
        }
        if (!DateTime.TryParse(AddDate, out DateTime ParsedDate) || !int.TryParse(AddAmount, out int ParsedAmount))
        {
            IsOK = false;
            return;
        }
        if (!Date.HasValue)
        {
            Date = ParsedDate;
        }
        else if (Date != ParsedDate)
        {
            IsOK = false;
            return;
        }
        Amount += ParsedAmount;
        IndexList.Add(ListItem);
    }
}
