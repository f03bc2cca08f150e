/*
 * The bulk settings: LoadConvertCSV reads the settings CSV, a header line and then one row per
 * company with 11 fields in DLG_Convert's column order (the company to match, the new company, the
 * summary, then account, sub-account, department and tax for the debit side and the same four for
 * the credit side). UpdateValue applies the row of a record's company to that record in its image
 * file; an empty field leaves that value as it is.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace JpgViewer;

public class ConverterEx
{
    /// <summary>
    /// The record key each CSV field sets, in field order; the first field is the company to match.
    /// </summary>
    private static readonly string[] RecordKeys = { "company", "company", "summary", "account_debit", "subaccount_debit", "department_debit", "ctax", "account_credit", "subaccount_credit", "department_credit", "ctax_credit" };

    public List<ConverterExValue> convertTable = new List<ConverterExValue>();

    /// <summary>
    /// Returns false and keeps the loaded table when the file can't be read, has no row or holds a
    /// row of another number of fields.
    /// </summary>
    public bool LoadConvertCSV(string FilePath)
    {
        List<ConverterExValue> Table = new List<ConverterExValue>();
        try
        {
            using (TextFieldParser Parser = new TextFieldParser(FilePath, Encoding.UTF8))
            {
                Parser.SetDelimiters(",");
                Parser.ReadFields();
                while (!Parser.EndOfData)
                {
                    string[] Fields = Parser.ReadFields();
                    if (Fields.Length != RecordKeys.Length)
                    {
                        return false;
                    }
                    Table.Add(new ConverterExValue(Fields));
                }
            }
        }
        catch
        {
            return false;
        }
        if (Table.Count == 0)
        {
            return false;
        }
        convertTable = Table;
        return true;
    }

    /// <summary>
    /// Throws when the file can't be read or written.
    /// </summary>
    public void UpdateValue(string FilePath, string DataID)
    {
        List<Dictionary<string, string>> Records = JpgRecords.Read(FilePath);
        Dictionary<string, string> Record = Records.FirstOrDefault(r => r.TryGetValue("uid", out string uid) && uid == DataID);
        if (Record == null)
        {
            return;
        }
        Record.TryGetValue("company", out string Company);
        ConverterExValue Row = convertTable.FirstOrDefault(v => v.KeyCompanyViewValue == Company);
        if (Row == null)
        {
            return;
        }
        for (int i = 1; i < RecordKeys.Length; i++)
        {
            if (!string.IsNullOrEmpty(Row.Fields[i]))
            {
                Record[RecordKeys[i]] = Row.Fields[i];
            }
        }
        JpgRecords.Write(FilePath, Records);
    }
}

/// <summary>
/// One row of the settings CSV; each property gives the text DLG_Convert's list shows for a field.
/// </summary>
public class ConverterExValue
{
    internal readonly string[] Fields;

    public ConverterExValue(string[] Fields)
    {
        this.Fields = Fields;
    }

    public string KeyCompanyViewValue => Fields[0];
    public string NewCompany => Fields[1];
    public string ViewValueNewSummaryView => Fields[2];
    public string ViewValueNewAccount_Debit => Fields[3];
    public string ViewValueNewSubAccountDebit => Fields[4];
    public string ViewValueNewDepartmentDebit => Fields[5];
    public string ViewValueNewCTaxDebit => Fields[6];
    public string ViewValueNewAccount_Credit => Fields[7];
    public string ViewValueNewSubAccountCredit => Fields[8];
    public string ViewValueNewDepartmentCredit => Fields[9];
    public string ViewValueNewCTaxCredit => Fields[10];
}
