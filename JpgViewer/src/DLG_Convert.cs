/*
 * Lets the user pick a bulk-settings CSV, previews its rows, and applies them to every file in the
 * list passed in by the caller. The browse handler loads the CSV into the conv instance and fills
 * the list view from its convertTable. The OK handler asks for confirmation and then runs Convert,
 * which calls UpdateValue on that same conv for each file. Both steps go through the one conv, so
 * the settings loaded by browsing are the ones available when the files are updated.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace JpgViewer
{
	public class DLG_Convert : Form
	{
		/// <summary>
		/// Files to update, kept as the caller passed them; Convert reads FilePath and DataID from
		/// each entry.
		/// </summary>
		private List<ListItemInfo> DataList;
		/// <summary>
		/// Shared between loading and applying: buttonBrowse_Click loads the CSV into it and
		/// Convert applies it.
		/// </summary>
		private ConverterEx conv = new ConverterEx();
		private System.ComponentModel.IContainer components;

		private Button buttonCancel;
		private Button buttonOK;
		private Label label1;
		private Button buttonBrowse;
		private TextBox textCSVFile;
		private ListView listConvertSettings;
		private ColumnHeader columnKeyCompany;
		private ColumnHeader columnNewCompany;
		private ColumnHeader columnNewAccount_Debit;
		private ColumnHeader columnNewSubAccountDebit;
		private ColumnHeader columnNewDepartmentDebit;
		private ColumnHeader columnNewCTaxDebit;
		private ColumnHeader columnNewAccount_Credit;
		private ColumnHeader columnNewSubAccountCredit;
		private ColumnHeader columnNewDepartmentCredit;
		private ColumnHeader columnNewCTaxCredit;
		private ColumnHeader columnNewSummary;

		// コンストラクタ
		public DLG_Convert(List<ListItemInfo> DataList)
		{
			InitializeComponent();

			this.DataList = DataList;
		}

		/// <summary>
		/// 読み込み
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DLG_Convert_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// 参照
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonBrowse_Click(object sender, EventArgs e)
		{
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Title = "一括設定用CSVファイルを選択してください。";
			dlg.Filter = "一括設定用CSVファイル|*.csv";

			// キャンセル時は戻る
			if (dlg.ShowDialog() != DialogResult.OK)
				return;

			// 一括設定CSVの読み込み
			if (!conv.LoadConvertCSV(dlg.FileName))
			{
				// When the CSV is rejected, the text box and list view are left untouched, so they
				// still show the last file that loaded successfully.
				MessageBox.Show("一括設定用CSVファイルの構造が正しくありません。" + "\r\n" + "処理を中止します。",
					"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// 参照の反映
			textCSVFile.Text = dlg.FileName;

			// リストビューの反映に
			listConvertSettings.Items.Clear();

			// Subitems are added in the column order given to Columns.AddRange in
			// InitializeComponent (summary third, then debit, then credit), not the order the
			// fields are declared; changing one order means changing the other.
			foreach (ConverterExValue Ex in conv.convertTable)
			{
				ListViewItem item = new ListViewItem();
				item.Text = Ex.KeyCompanyViewValue;

				item.SubItems.Add(Ex.NewCompany);
				item.SubItems.Add(Ex.ViewValueNewSummaryView);
				item.SubItems.Add(Ex.ViewValueNewAccount_Debit);
				item.SubItems.Add(Ex.ViewValueNewSubAccountDebit);
				item.SubItems.Add(Ex.ViewValueNewDepartmentDebit);
				item.SubItems.Add(Ex.ViewValueNewCTaxDebit);
				item.SubItems.Add(Ex.ViewValueNewAccount_Credit);
				item.SubItems.Add(Ex.ViewValueNewSubAccountCredit);
				item.SubItems.Add(Ex.ViewValueNewDepartmentCredit);
				item.SubItems.Add(Ex.ViewValueNewCTaxCredit);

				listConvertSettings.Items.Add(item);
			}
		}

		/// <summary>
		/// OK
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Button2 (Cancel) is the default, so pressing Enter on this prompt does not start the
			// update.
			if (MessageBox.Show("処理を開始します。よろしいですか？",
				"スパイク", MessageBoxButtons.OKCancel, MessageBoxIcon.Information,
				MessageBoxDefaultButton.Button2) != DialogResult.OK)
				return;

			Convert();
		}

		/// <summary>
		/// キャンセル
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// リストアイテムの追加
		/// </summary>
		/// <param name="Value"></param>
		private void AddListItem(string Value)
		{
			ListViewItem lvi = new ListViewItem();
			lvi.Text = Value;
			listConvertSettings.Items.Add(lvi);
		}

		/// <summary>
		/// 変換
		/// </summary>
		private void Convert()
		{
			// ファイル名リスト
			List<string> ErrorFileNames = new List<string>();

			// Every file is attempted even after a failure; any exception from UpdateValue is
			// caught and only the file name is kept for the report.
			foreach (ListItemInfo info in DataList)
			{
				try
				{
					// アップデート
					conv.UpdateValue(info.FilePath, info.DataID);
				}
				catch
				{
					string name = Path.GetFileName(info.FilePath);

					// Names are compared without their directory, so two paths that share a file
					// name appear once in the message.
					if (!ErrorFileNames.Contains(name))
						ErrorFileNames.Add(name);
				}
			}

			// 処理失敗したファイルがあるか？
			if (ErrorFileNames.Count != 0)
			{
				MessageBox.Show(string.Format("以下のファイルの更新に失敗しました。ファイルが使用中でないか確認してください。\r\n{0}", string.Join("\r\n", ErrorFileNames.ToArray())),
					"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// The dialog closes with OK even when some files failed; the warning above is the only
			// report of those failures.
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout; the bottom buttons are anchored right and the list stretches with the
		/// form. AcceptButton makes Enter run the OK handler and its confirmation, and CancelButton
		/// makes Esc close the dialog with Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			buttonCancel = new Button();
			buttonOK = new Button();
			label1 = new Label();
			buttonBrowse = new Button();
			textCSVFile = new TextBox();
			listConvertSettings = new ListView();
			columnKeyCompany = new ColumnHeader();
			columnNewCompany = new ColumnHeader();
			columnNewSummary = new ColumnHeader();
			columnNewAccount_Debit = new ColumnHeader();
			columnNewSubAccountDebit = new ColumnHeader();
			columnNewDepartmentDebit = new ColumnHeader();
			columnNewCTaxDebit = new ColumnHeader();
			columnNewAccount_Credit = new ColumnHeader();
			columnNewSubAccountCredit = new ColumnHeader();
			columnNewDepartmentCredit = new ColumnHeader();
			columnNewCTaxCredit = new ColumnHeader();
			SuspendLayout();

			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Font = new Font("Yu Gothic UI", 9.75f);
			buttonCancel.Location = new Point(672, 523);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(100, 26);
			buttonCancel.TabIndex = 5;
			buttonCancel.Text = "キャンセル";
			buttonCancel.UseVisualStyleBackColor = true;
			buttonCancel.Click += new EventHandler(buttonCancel_Click);

			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Font = new Font("Yu Gothic UI", 9.75f);
			buttonOK.Location = new Point(566, 523);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(100, 26);
			buttonOK.TabIndex = 4;
			buttonOK.Text = "OK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);

			label1.AutoSize = true;
			label1.Font = new Font("Yu Gothic UI", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 128);
			label1.Location = new Point(12, 9);
			label1.Name = "label1";
			label1.Size = new Size(97, 17);
			label1.TabIndex = 0;
			label1.Text = "一括設定ファイル";

			buttonBrowse.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			buttonBrowse.Font = new Font("Yu Gothic UI", 9.75f);
			buttonBrowse.Location = new Point(697, 32);
			buttonBrowse.Name = "buttonBrowse";
			buttonBrowse.Size = new Size(75, 26);
			buttonBrowse.TabIndex = 2;
			buttonBrowse.Text = "参照";
			buttonBrowse.UseVisualStyleBackColor = true;
			buttonBrowse.Click += new EventHandler(buttonBrowse_Click);

			textCSVFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			textCSVFile.Font = new Font("Yu Gothic UI", 9.75f);
			textCSVFile.Location = new Point(12, 32);
			textCSVFile.Name = "textCSVFile";
			textCSVFile.ReadOnly = true;
			textCSVFile.Size = new Size(679, 25);
			textCSVFile.TabIndex = 1;

			listConvertSettings.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			listConvertSettings.Columns.AddRange(new ColumnHeader[] {
				columnKeyCompany,
				columnNewCompany,
				columnNewSummary,
				columnNewAccount_Debit,
				columnNewSubAccountDebit,
				columnNewDepartmentDebit,
				columnNewCTaxDebit,
				columnNewAccount_Credit,
				columnNewSubAccountCredit,
				columnNewDepartmentCredit,
				columnNewCTaxCredit });
			listConvertSettings.Font = new Font("Yu Gothic UI", 9.75f);
			listConvertSettings.FullRowSelect = true;
			listConvertSettings.GridLines = true;
			listConvertSettings.HideSelection = false;
			listConvertSettings.Location = new Point(12, 68);
			listConvertSettings.Name = "listConvertSettings";
			listConvertSettings.Size = new Size(760, 441);
			listConvertSettings.TabIndex = 3;
			listConvertSettings.UseCompatibleStateImageBehavior = false;
			listConvertSettings.View = View.Details;

			columnKeyCompany.Text = "会社名";
			columnKeyCompany.Width = 160;
			columnNewCompany.Text = "変更後の会社名";
			columnNewCompany.Width = 160;
			columnNewSummary.Text = "設定する摘要";
			columnNewSummary.Width = 160;
			columnNewAccount_Debit.Text = "設定する科目名(借方)";
			columnNewAccount_Debit.Width = 150;
			columnNewSubAccountDebit.Text = "設定する補助";
			columnNewSubAccountDebit.Width = 105;
			columnNewDepartmentDebit.Text = "設定する部門";
			columnNewCTaxDebit.Text = "設定する税区分";
			columnNewCTaxDebit.Width = 105;
			columnNewAccount_Credit.Text = "設定する科目名(貸方)";
			columnNewAccount_Credit.Width = 150;
			columnNewSubAccountCredit.Text = "設定する補助";
			columnNewSubAccountCredit.Width = 105;
			columnNewDepartmentCredit.Text = "設定する部門";
			columnNewDepartmentCredit.Width = 105;
			columnNewCTaxCredit.Text = "設定する税区分";
			columnNewCTaxCredit.Width = 105;

			AcceptButton = buttonOK;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(784, 561);
			Controls.Add(listConvertSettings);
			Controls.Add(textCSVFile);
			Controls.Add(buttonBrowse);
			Controls.Add(label1);
			Controls.Add(buttonCancel);
			Controls.Add(buttonOK);
			MinimizeBox = false;
			MinimumSize = new Size(600, 480);
			Name = "DLG_Convert";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "一括設定";
			Load += new EventHandler(DLG_Convert_Load);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
