/*
 * The caller's part of JpgViewer's pieces:
 *   edit key=value …            a window with a CTRL_ValueEdit filled from the pairs; on close the
 *                               record from GetRecordData(true) is printed as key=value lines
 *   convert FILE UID [FILE UID …]  DLG_Convert over those rows; prints its DialogResult
 *   reconcile                   DLG_Reconciliation on ConfigEx.txt beside the program; after OK
 *                               prints the chosen options
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JpgViewer;

namespace JpgViewerExample
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // With no arguments FirstOrDefault gives null, which matches no case, so the usage
            // line is printed and the exit code is 2.
            switch (args.FirstOrDefault())
            {
                case "edit":
                    // Each argument splits at its first '=' only, so "a=b=c" gives key "a" with
                    // value "b=c". An argument without '=' gets an empty value. A repeated key
                    // makes ToDictionary throw.
                    Edit(args.Skip(1).Select(a => a.Split(new[] { '=' }, 2)).ToDictionary(a => a[0], a => a.Length > 1 ? a[1] : string.Empty));
                    return 0;
                case "convert":
                    var list = new List<ListItemInfo>();
                    // Arguments are read in FILE UID pairs, and a trailing unpaired one is
                    // dropped. For "convert f1 u1 f2", i=1 adds f1/u1, then at i=3 the test 4 < 4
                    // fails, so f2 is ignored.
                    for (int i = 1; i + 1 < args.Length; i += 2)
                    {
                        list.Add(new ListItemInfo { FilePath = args[i], DataID = args[i + 1] });
                    }
                    Console.WriteLine(new DLG_Convert(list).ShowDialog());
                    return 0;
                case "reconcile":
                    Reconcile();
                    return 0;
            }
            Console.Error.WriteLine("usage: JpgViewerExample.exe edit key=value … | convert FILE UID [FILE UID …] | reconcile");
            return 2;
        }

        static void Edit(Dictionary<string, string> record)
        {
            // The "parent" pair becomes the constructor argument and also stays in the record
            // given to InitData.
            record.TryGetValue("parent", out string parent);
            var edit = new CTRL_ValueEdit(parent ?? string.Empty);
            edit.InitData(record);
            // Sets Selected back to true after every change, so the single control stays selected.
            edit.SelectedChanged += (s, e) => edit.Selected = true;
            var form = new Form { Text = "CTRL_ValueEdit", AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            form.Controls.Add(edit);
            Dictionary<string, string> saved = null;
            // The record is taken while the form is closing, before it is disposed, because the
            // printing loop after Application.Run reads it.
            form.FormClosing += (s, e) => saved = edit.GetRecordData(true);
            Application.Run(form);
            foreach (var kv in saved)
            {
                Console.WriteLine(kv.Key + "=" + kv.Value);
            }
        }

        static void Reconcile()
        {
            var dlg = new DLG_Reconciliation(new ConfigEx(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigEx.txt")));
            var result = dlg.ShowDialog();
            Console.WriteLine(result);
            if (result == DialogResult.OK)
            {
                // CheckList entries are joined with "/" so the whole list prints on one line.
                Console.WriteLine("TargetKey={0}\nCheckList={1}\nIsDateAndAmount={2}\nIsAmount={3}\nIsCSVPutputOff={4}\nIsBackGroundColor={5}\nBackGroundColor={6}",
                    dlg.TargetKey, string.Join("/", dlg.CheckList), dlg.IsDateAndAmount, dlg.IsAmount, dlg.IsCSVPutputOff, dlg.IsBackGroundColor, dlg.BackGroundColor);
            }
        }
    }
}
