/*
 * Drives the viewer's edit control and its convert and reconciliation dialogs through real Windows
 * Forms windows, reaching private controls by field name through Modal. It then checks the JPEG
 * records and settings they leave. Each test instance works in its own temporary folder. One stub
 * service host, started by the first constructor, is shared through a static field. Tests run one
 * at a time because they share that host, its fixed port and the list of open forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Windows.Forms;
using ListViewCALRALIXControl;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JpgViewer.Tests
{
    public class ViewerTests : IDisposable
    {
        /// <summary>
        /// Eleven column names in ConverterEx's field order; LoadConvertCSV discards the first
        /// line, and the trailing newline lets tests append rows directly.
        /// </summary>
        const string Header = "会社名,変更後の会社名,設定する摘要,借方科目,借方補助,借方部門,借方税区分,貸方科目,貸方補助,貸方部門,貸方税区分\n";
        /// <summary>
        /// Set back to null once closed, so the next constructor starts a fresh host on the same
        /// port.
        /// </summary>
        static ServiceHost Host;
        readonly string Dir = Path.Combine(Path.GetTempPath(), "jpgviewer-" + Guid.NewGuid());

        public ViewerTests()
        {
            Directory.CreateDirectory(Dir);
            if (Host == null)
            {
                Host = AIPostWSStub.StubService.Start(18732, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.txt"));
            }
        }

        public void Dispose()
        {
            // The list is copied first because disposing a form removes it from
            // Application.OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
        }

        string WriteFile(string Name, string Text)
        {
            string path = Path.Combine(Dir, Name);
            File.WriteAllText(path, Text, Encoding.UTF8);
            return path;
        }

        /// <summary>
        /// Saves a small JPEG and returns its bytes before any record is added.
        /// </summary>
        byte[] Jpeg(string Name, params Dictionary<string, string>[] Records)
        {
            string path = Path.Combine(Dir, Name);
            using (var bitmap = new Bitmap(8, 8))
            {
                bitmap.Save(path, ImageFormat.Jpeg);
            }
            byte[] plain = File.ReadAllBytes(path);
            // The bytes are captured before Write, so callers can compare against the file with no
            // records segment; with no records, Write still inserts an empty one.
            JpgRecords.Write(path, Records.ToList());
            return plain;
        }

        static Dictionary<string, string> Record(string Uid, string Company)
        {
            // department_debit lets the convert tests check that a CSV field left empty keeps the
            // record's value.
            return new Dictionary<string, string> { { "uid", Uid }, { "company", Company }, { "department_debit", "営業部" } };
        }

        [Fact]
        public void ValueEditFillsTheBoxesAndWritesThemBackWithUidAndParent()
        {
            var edit = new CTRL_ValueEdit("p1");
            edit.InitData(new Dictionary<string, string> { { "date", "2026/12/01" }, { "ctax", "課税10%" }, { "ctax_credit", "対象外" }, { "company", "A社" } });
            Assert.Equal("課税10%", edit.CTaxDebit);
            Assert.Equal("対象外", edit.CTaxCredit);
            edit.Summary = "会議費";
            // With true the record gets flag 0 and the constructor's argument as parent; the
            // loaded data has no uid, so a new GUID is made.
            var record = edit.GetRecordData(true);
            Assert.Equal("p1", record["parent"]);
            Assert.True(Guid.TryParse(record["uid"], out _));
            Assert.Equal("0", record["flag"]);
            Assert.Equal("会議費", record["summary"]);
            Assert.Equal("A社", record["company"]);
            Assert.Equal("2026/12/01", record["date"]);
        }

        [Fact]
        public void ValueEditKeepsTheLoadedUidOrItsFirstGuidAndEditsTheCallersRecordOnlyAsParent()
        {
            var child = new CTRL_ValueEdit("p");
            child.InitData(new Dictionary<string, string> { { "uid", "u1" } });
            Assert.Equal("u1", child.GetRecordData(true)["uid"]);

            var fresh = new CTRL_ValueEdit("p");
            fresh.InitData(new Dictionary<string, string>());
            // The GUID made on the first call is kept on later ones, and passing false gives flag
            // 1.
            string first = fresh.GetRecordData(true)["uid"];
            var again = fresh.GetRecordData(false);
            Assert.Equal(first, again["uid"]);
            Assert.Equal("1", again["flag"]);

            var callers = new Dictionary<string, string> { { "uid", "u2" }, { "memo", "x" } };
            var parent = new CTRL_ValueEdit("p") { IsParent = true };
            parent.InitData(callers);
            // As parent, the control hands back the very dictionary given to InitData, adding no
            // parent key and keeping unknown keys such as memo.
            Assert.Same(callers, parent.GetRecordData(true));
            Assert.False(callers.ContainsKey("parent"));
            Assert.Equal("x", callers["memo"]);
        }

        [Fact]
        public void ValueEditColoursItsSelectionRaisesSelectedChangedOnEnterAndTakesEnterAsTab()
        {
            var other = new TextBox();
            var edit = new CTRL_ValueEdit("") { Top = 30 };
            var form = new Form { ClientSize = new Size(1000, 220) };
            form.Controls.Add(other);
            form.Controls.Add(edit);
            form.Show();
            int raised = 0;
            edit.SelectedChanged += (s, e) => raised++;
            Modal.Field<TextBox>(edit, "textDate").Focus();
            Application.DoEvents();
            // Focusing a box inside the unselected control raises SelectedChanged once the pending
            // focus messages are processed; while Selected is true, refocusing raises nothing
            // more.
            Assert.Equal(1, raised);

            edit.Selected = true;
            Assert.Equal(Color.FromArgb(204, 227, 245).ToArgb(), edit.BackColor.ToArgb());
            other.Focus();
            Modal.Field<TextBox>(edit, "textDate").Focus();
            Application.DoEvents();
            Assert.Equal(1, raised);
            edit.Selected = false;
            Assert.Equal(SystemColors.Control.ToArgb(), edit.BackColor.ToArgb());

            // ProcessDialogKey is protected, so it is reached by reflection: Return and
            // Shift+Return are consumed, Control+Return is not.
            var processDialogKey = typeof(CTRL_ValueEdit).GetMethod("ProcessDialogKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            Assert.True((bool)processDialogKey.Invoke(edit, new object[] { Keys.Return }));
            Assert.True((bool)processDialogKey.Invoke(edit, new object[] { Keys.Return | Keys.Shift }));
            Assert.False((bool)processDialogKey.Invoke(edit, new object[] { Keys.Return | Keys.Control }));
        }

        [Fact]
        public void ConvertPreviewsTheSettingsAndAppliesThemToEveryListedFile()
        {
            // a.jpg also holds record 9 of B社, which is not listed and must stay unchanged; plainA
            // is the file before any records segment.
            byte[] plainA = Jpeg("a.jpg", Record("1", "A社"), Record("9", "B社"));
            Jpeg("b.jpg", Record("2", "A社"));
            // The row maps A社 to A商事 and sets summary, debit account, debit tax and credit
            // account; its empty fields must leave values such as department_debit alone.
            string csv = WriteFile("settings.csv", Header + "A社,A商事,会議費,会議費,,,課税10%,現金,,,\n");
            var dlg = new DLG_Convert(new List<ListItemInfo> { new ListItemInfo { FilePath = Path.Combine(Dir, "a.jpg"), DataID = "1" }, new ListItemInfo { FilePath = Path.Combine(Dir, "b.jpg"), DataID = "2" } });
            dlg.Show();
            // The Modal types the CSV path into the file dialog that buttonBrowse opens and clicks
            // OK on each message box.
            using (var modal = new Modal { FileName = csv })
            {
                Modal.Click(dlg, "buttonBrowse");
                var row = Modal.Field<ListView>(dlg, "listConvertSettings").Items.Cast<ListViewItem>().Single();
                // The preview shows one row with all 11 fields as sub-items in CSV order.
                Assert.Equal(new[] { "A社", "A商事", "会議費", "会議費", "", "", "課税10%", "現金", "", "", "" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Modal.Click(dlg, "buttonOK");
                Assert.Single(modal.Messages);
            }
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            foreach (string name in new[] { "a.jpg", "b.jpg" })
            {
                var record = JpgRecords.Read(Path.Combine(Dir, name)).First();
                Assert.Equal("A商事", record["company"]);
                Assert.Equal("会議費", record["summary"]);
                Assert.Equal("課税10%", record["ctax"]);
                Assert.Equal("現金", record["account_credit"]);
                Assert.Equal("営業部", record["department_debit"]);
            }
            Assert.Equal("B社", JpgRecords.Read(Path.Combine(Dir, "a.jpg"))[1]["company"]);
            byte[] after = File.ReadAllBytes(Path.Combine(Dir, "a.jpg"));
            // scan is the offset of the first FF DA in the plain file. The bytes before it must
            // match, and the new file's last Length − scan bytes must equal the plain file from
            // scan on, so only a segment before the scan was inserted.
            int scan = Enumerable.Range(2, plainA.Length).First(i => plainA[i] == 0xFF && plainA[i + 1] == 0xDA);
            Assert.Equal(plainA.Take(scan), after.Take(scan));
            Assert.Equal(plainA.Skip(scan), after.Skip(after.Length - plainA.Length + scan));
        }

        [Fact]
        public void ConvertRefusesACsvOfTheWrongStructureAndKeepsTheLastPreview()
        {
            var dlg = new DLG_Convert(new List<ListItemInfo>());
            dlg.Show();
            using (var modal = new Modal { FileName = WriteFile("good.csv", Header + "A社,A商事,,,,,,,,,\n") })
            {
                Modal.Click(dlg, "buttonBrowse");
                // This row has 10 fields instead of 11, so LoadConvertCSV refuses it, and the path
                // box and preview stay on good.csv.
                modal.FileName = WriteFile("bad.csv", Header + "A社,A商事,,,,,,,,\n");
                Modal.Click(dlg, "buttonBrowse");
                Assert.Contains("構造が正しくありません", modal.Messages.Single());
            }
            Assert.EndsWith("good.csv", Modal.Field<TextBox>(dlg, "textCSVFile").Text);
            Assert.Equal("A商事", Modal.Field<ListView>(dlg, "listConvertSettings").Items[0].SubItems[1].Text);
        }

        [Fact]
        public void LoadConvertCSVRefusesAMissingEmptyOrRaggedFileAndKeepsTheLoadedTable()
        {
            var conv = new ConverterEx();
            // TextFieldParser keeps the quoted "A社, 本店" as one field, so the row still has 11
            // fields.
            Assert.True(conv.LoadConvertCSV(WriteFile("quoted.csv", Header + "\"A社, 本店\",A商事,,,,,,,,,\n")));
            Assert.Equal("A社, 本店", conv.convertTable.Single().KeyCompanyViewValue);
            Assert.False(conv.LoadConvertCSV(Path.Combine(Dir, "missing.csv")));
            Assert.False(conv.LoadConvertCSV(WriteFile("empty.csv", Header)));
            // Refused in turn: a missing file, a header with no row, and a file whose second row
            // has 2 fields; none replaces the table loaded first.
            Assert.False(conv.LoadConvertCSV(WriteFile("ragged.csv", Header + "B社,B商事,,,,,,,,,\nC社,C商事\n")));
            Assert.Equal("A社, 本店", conv.convertTable.Single().KeyCompanyViewValue);
        }

        [Fact]
        public void ConvertNamesEveryFileItCouldNotUpdateInOneWarning()
        {
            // missing.jpg can't be read and text.jpg lacks the JPEG start marker, so JpgRecords
            // throws for both, while ok.jpg is still updated.
            WriteFile("text.jpg", "not a jpeg");
            Jpeg("ok.jpg", Record("1", "A社"));
            var list = new[] { "missing.jpg", "text.jpg", "ok.jpg" }.Select(n => new ListItemInfo { FilePath = Path.Combine(Dir, n), DataID = "1" }).ToList();
            var dlg = new DLG_Convert(list);
            dlg.Show();
            using (var modal = new Modal { FileName = WriteFile("s.csv", Header + "A社,A商事,,,,,,,,,\n") })
            {
                Modal.Click(dlg, "buttonBrowse");
                Modal.Click(dlg, "buttonOK");
                Assert.Equal(2, modal.Messages.Count);
                // The second message names both failed files in list order, separated by CRLF.
                Assert.Contains("missing.jpg\r\ntext.jpg", modal.Messages[1]);
            }
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("A商事", JpgRecords.Read(Path.Combine(Dir, "ok.jpg")).Single()["company"]);
        }

        [Fact]
        public void ReconciliationListsTheServiceKindsAndRestoresTheChoicesItSaved()
        {
            string config = Path.Combine(Dir, "ConfigEx.txt");
            var dlg = new DLG_Reconciliation(new ConfigEx(config));
            dlg.Show();
            var combo = Modal.Field<ComboBox>(dlg, "comboSelectParper");
            // Kind names served by the stub from data.txt in file order; index 1 gives the key
            // invoice.
            Assert.Equal(new[] { "領収書", "請求書", "通帳" }, combo.Items.Cast<object>().Select(o => o.ToString()));
            combo.SelectedIndex = 1;
            Modal.Field<ListView>(dlg, "listCheckPaper").Items[0].Checked = true;
            Modal.Field<CheckBox>(dlg, "checkBg").Checked = true;
            Modal.Field<ListViewSPRAIControl.CoolColorComboBox>(dlg, "colorBg").SelectedColor = Color.FromArgb(1, 2, 3);
            Modal.Click(dlg, "buttonOK");
            Assert.Equal(DialogResult.OK, dlg.DialogResult);
            Assert.Equal("invoice", dlg.TargetKey);
            Assert.Equal(new[] { "receipt" }, dlg.CheckList);
            Assert.True(dlg.IsDateAndAmount && dlg.IsCSVPutputOff && dlg.IsBackGroundColor);
            // Colours are compared by ToArgb because Color equality also compares how a colour was
            // made; (1,2,3) matches no listed colour, so the setter appends it.
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), dlg.BackGroundColor.ToArgb());

            var again = new DLG_Reconciliation(new ConfigEx(config));
            again.Show();
            Assert.Equal(1, Modal.Field<ComboBox>(again, "comboSelectParper").SelectedIndex);
            Assert.Equal(new[] { true, false, false }, Modal.Field<ListView>(again, "listCheckPaper").Items.Cast<ListViewItem>().Select(i => i.Checked));
            Assert.True(Modal.Field<CheckBox>(again, "checkBg").Checked);
            Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), Modal.Field<ListViewSPRAIControl.CoolColorComboBox>(again, "colorBg").SelectedColor.ToArgb());
        }

        [Fact]
        public void ReconciliationOKRefusesNoOtherCheckedKindOrNoMarkingAction()
        {
            var dlg = new DLG_Reconciliation(new ConfigEx(Path.Combine(Dir, "ConfigEx.txt")));
            dlg.Show();
            using (var modal = new Modal())
            {
                Modal.Click(dlg, "buttonOK");
                Assert.Contains("1つも選択されていません", modal.Messages.Single());
                // With item 0 alone checked, one click gives two messages: one on checking the
                // same kind, then the one that nothing is chosen.
                Modal.Field<ListView>(dlg, "listCheckPaper").Items[0].Checked = true;
                Modal.Click(dlg, "buttonOK");
                Assert.Contains("同一の種類", modal.Messages[1]);
                Assert.Contains("1つも選択されていません", modal.Messages[2]);
                Modal.Field<ListView>(dlg, "listCheckPaper").Items[1].Checked = true;
                Modal.Field<CheckBox>(dlg, "checkCSVOutput").Checked = false;
                Modal.Click(dlg, "buttonOK");
                Assert.Contains("消し込み処理が選択されていません", modal.Messages.Last());
            }
            Assert.Equal(DialogResult.None, dlg.DialogResult);
        }

        [Fact]
        public void ReconciliationWarnsAndClosesWhenTheServiceFails()
        {
            // Closing the shared host makes the dialog's service call fail; clearing the field
            // lets a later constructor start a new host.
            Host.Close();
            Host = null;
            var dlg = new DLG_Reconciliation(new ConfigEx(Path.Combine(Dir, "ConfigEx.txt")));
            // Modal comes first because the failure message appears while the dialog is being
            // shown.
            using (var modal = new Modal())
            {
                dlg.Show();
                Assert.Contains("取得ができませんでした", modal.Messages.Single());
            }
            Assert.False(dlg.Visible);
        }

        [Fact]
        public void DataReconciliationSumsRowsWhileTheirDatesAgree()
        {
            var data = new DataReconciliation("a.jpg", "u1");
            // Rows of the same date add up: 1200 + 800 gives 2000, and both rows are kept in
            // IndexList.
            data.Add(new LVSItems(), "2026/12/01", "1200");
            data.Add(new LVSItems(), "2026/12/01", "800");
            Assert.True(data.IsOK);
            Assert.Equal(2000, data.Amount);
            Assert.Equal(2, data.IndexList.Count);
        }

        [Fact]
        public void DataReconciliationStopsAtAnotherDateOrAnUnreadableRow()
        {
            var data = new DataReconciliation("a.jpg", "u1");
            data.Add(new LVSItems(), "2026/12/01", "100");
            data.Add(new LVSItems(), "2026/12/02", "100");
            // The second row's other date turns IsOK false, and the third row is not added either:
            // Amount stays 100, not 105.
            data.Add(new LVSItems(), "2026/12/01", "5");
            Assert.False(data.IsOK);
            Assert.Equal(100, data.Amount);
            var unreadable = new DataReconciliation("a.jpg", "u1");
            // "1,200" is not accepted as an amount, so the first row already fails and no date is
            // kept.
            unreadable.Add(new LVSItems(), "2026/12/01", "1,200");
            Assert.False(unreadable.IsOK);
            Assert.Null(unreadable.Date);
        }
    }
}
