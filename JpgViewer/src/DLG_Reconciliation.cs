/*
 * Collects the options for a reconciliation check, returns them through public fields and also
 * saves them to the ConfigEx passed in. On load it restores the last choices from configuration,
 * fetches the supported data kinds from a web service, and fills the target combo box and the
 * checkable list from that list in the same order. The OK handler validates the choices, copies
 * the control states into the public fields, writes the configuration keys back and only then
 * closes with OK. The fields hold a validated choice only after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AIPostLib;

namespace JpgViewer
{
	/// <summary>
	/// 消し込みチェックダイアログ
	/// </summary>
	public class DLG_Reconciliation : Form
	{
		// メンバ変数

		/// <summary>
		/// 対象キー
		/// </summary>
		public string TargetKey = string.Empty;

		/// <summary>
		/// チェックリスト
		/// </summary>
		public List<string> CheckList = new List<string>();

		// 日付および金額が一致
		public bool IsDateAndAmount;

		// 金額のみ一致
		public bool IsAmount;

		// CSVファイル出力をしないか？
		public bool IsCSVPutputOff;

		// 背景色を変更するか
		public bool IsBackGroundColor;

		// 背景色
		public Color BackGroundColor = Color.FromArgb(164, 164, 164);

		/// <summary>
		/// Configuration owned by the caller; read in Load and written in buttonOK_Click.
		/// </summary>
		private ConfigEx _Config;
		private AIPostWebServiceManage _Service = new AIPostWebServiceManage();
		/// <summary>
		/// Filled by GetSupportList; each entry's Key identifies a data kind and its Value is the
		/// text shown to the user.
		/// </summary>
		private List<Userlicense> SupportList = new List<Userlicense>();

		private System.ComponentModel.IContainer components;
		private Button buttonOK;
		private Button buttonCancel;
		private Label label13;
		private ComboBox comboSelectParper;
		private Label label1;
		private ListView listCheckPaper;
		private ColumnHeader columnHeader1;
		private RadioButton radioDateAndAmount;
		private RadioButton radioAmount;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private CheckBox checkBg;
		private Label label6;
		private Panel panelColorSample;
		private Button buttonColor;
		private CheckBox checkCSVOutput;
		private ListViewSPRAIControl.CoolColorComboBox colorBg;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="Config"></param>
		public DLG_Reconciliation(ConfigEx Config)
		{
			InitializeComponent();

			_Config = Config;
		}

		/// <summary>
		/// ロード
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DLG_Reconciliation_Load(object sender, EventArgs e)
		{
			// 頭出し対象
			string selecttarget = _Config.getValue("dlg_rec_targetdata");

			// チェックリスト
			List<string> checkdata = new List<string>(_Config.getValue("dlg_rec_checkdata").Split('/'));

			// 比較条件
			radioDateAndAmount.Checked = _Config.getBool("dlg_rec_dateandamount", true);
			// Setting one radio to false in code does not check the other, so both are set from
			// the single stored flag.
			radioAmount.Checked = !radioDateAndAmount.Checked;

			// CSV出力オフ
			checkCSVOutput.Checked = _Config.getBool("dlg_rec_csvoff", true);

			// 背景色
			checkBg.Checked = _Config.getBool("dlg_rec_bg", false);

			// 背景色
			if (checkBg.Checked)
				panelColorSample.BackColor = colorBg.SelectedColor = Color.FromArgb(int.Parse(_Config.getValue("dlg_rec_bgcolor", BackGroundColor.ToArgb().ToString())));
			else
				panelColorSample.BackColor = colorBg.SelectedColor = _Config.getColor("settings_csv_off_r", "settings_csv_off_g", "settings_csv_off_b");

			// サポートされているデータを取得
			try
			{
				// 結果
				int result = _Service.GetSupportList(out SupportList);

				// リスト取得に失敗
				if (result != 1)
				{
					// Any result other than 1 counts as failure; the form is closed from inside
					// Load, and the return skips filling the controls.
					MessageBox.Show("サポートされているデータの取得ができませんでした。インターネットへの接続状況を確認してください。",
						"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);

					// 処理終了
					Close();
					return;
				}
			}
			// 失敗した場合
			catch
			{
				MessageBox.Show("サポートされているデータの取得ができませんでした。インターネットへの接続状況を確認してください。",
					"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);

				// 処理終了
				Close();
				return;
			}

			// Stays 0 when no key matches the saved target, so the first supported kind is
			// selected; if several keys match, the last one wins.
			int selectindex = 0;
			int Count = 0;

			// コンボボックスに反映
			foreach (Userlicense Lic in SupportList)
			{
				// SupportItem.ToString returns Value, so the combo box shows the text while the
				// key travels with the item.
				comboSelectParper.Items.Add(new SupportItem(Lic.Key, Lic.Value));

				ListViewItem item = new ListViewItem();
				item.Text = Lic.Value;
				item.Tag = Lic.Key;
				// Pre-checks the kinds saved by the last OK; the comparison is exact, so the case
				// must match the stored keys.
				item.Checked = checkdata.Contains(Lic.Key);
				listCheckPaper.Items.Add(item);

				// インデックス検出
				if (Lic.Key == selecttarget)
					selectindex = Count;

				Count++;
			}

			// An empty list leaves the combo box without a selection.
			if (Count > 0)
				comboSelectParper.SelectedIndex = selectindex;
		}

		/// <summary>
		/// 背景色選択
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonColor_Click(object sender, EventArgs e)
		{
			ColorDialog dlg = new ColorDialog();

			// Updates only the field and the sample panel; buttonOK_Click later overwrites
			// BackGroundColor with colorBg.SelectedColor.
			if (dlg.ShowDialog() == DialogResult.OK)
				BackGroundColor = panelColorSample.BackColor = dlg.Color;
		}

		/// <summary>
		/// OKボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void buttonOK_Click(object sender, EventArgs e)
		{
			// ターゲットを割り出す
			TargetKey = ((SupportItem)comboSelectParper.SelectedItem)?.Key.ToLower();

			// リストクリア
			CheckList.Clear();

			// チェックリスト
			foreach (ListViewItem item in listCheckPaper.Items)
			{
				// チェックが入っている
				if (item.Checked)
				{
					// Keys are compared lower-cased, so a checked item of the target kind is left
					// out of CheckList, with one notice per such item. Example: target "A" with
					// "A" and "B" checked gives CheckList ["b"].
					if (TargetKey == item.Tag.ToString().ToLower())
						MessageBox.Show("消込対象データと同一の種類のデータはチェックには利用されません。",
							"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Information);
					else
						CheckList.Add(item.Tag.ToString().ToLower());
				}
			}

			// チェックの入ったデータがない場合
			if (CheckList.Count == 0)
			{
				MessageBox.Show("チェックに利用するデータ種類が1つも選択されていません。",
					"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Returning without setting DialogResult keeps the dialog open; TargetKey and
				// CheckList have already been changed by then.
				return;
			}

			// 処理の有無を確認
			if (!checkCSVOutput.Checked && !checkBg.Checked)
			{
				// At least one marking action, either CSV-off or background colour, has to be
				// chosen.
				MessageBox.Show("消し込み処理が選択されていません。" + "\r\n" + "消し込み処理を1つ以上、選択してください。",
					"スパイク", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// メンバ変数に反映
			IsDateAndAmount = radioDateAndAmount.Checked;
			// IsAmount is always the opposite of IsDateAndAmount, because the two radios share
			// groupBox1.
			IsAmount = radioAmount.Checked;
			IsCSVPutputOff = checkCSVOutput.Checked;
			IsBackGroundColor = checkBg.Checked;
			BackGroundColor = colorBg.SelectedColor;

			// コンフィグの値を変更する
			_Config.SetValue("dlg_rec_targetdata", ((SupportItem)comboSelectParper.SelectedItem).Key);
			// The key is saved with its original case, unlike the lower-cased TargetKey.
			_Config.SetValue("dlg_rec_dateandamount", radioDateAndAmount.Checked);
			_Config.SetValue("dlg_rec_csvoff", checkCSVOutput.Checked);
			_Config.SetValue("dlg_rec_bg", checkBg.Checked);
			_Config.SetValue("dlg_rec_bgcolor", BackGroundColor.ToArgb().ToString());

			// Rebuilt from the checked items with original-case tags, including any of the target
			// kind, so the earlier example saves "A/B" even though CheckList holds only "b"; Load
			// splits this string on '/'.
			List<string> writeout_data = new List<string>();

			// チェックリスト
			foreach (ListViewItem item in listCheckPaper.Items)
			{
				// チェックが入っている
				if (item.Checked)
				{
					writeout_data.Add(item.Tag.ToString());
				}
			}

			_Config.SetValue("dlg_rec_checkdata", string.Join("/", writeout_data));

			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// colorBg sits at the same position as panelColorSample and buttonColor, which start
		/// hidden, so colorBg is the visible colour control. Enter runs the OK handler through
		/// AcceptButton, and Esc closes with Cancel through CancelButton.
		/// </summary>
		private void InitializeComponent()
		{
			buttonOK = new Button();
			buttonCancel = new Button();
			label13 = new Label();
			comboSelectParper = new ComboBox();
			label1 = new Label();
			listCheckPaper = new ListView();
			columnHeader1 = new ColumnHeader();
			radioDateAndAmount = new RadioButton();
			radioAmount = new RadioButton();
			groupBox1 = new GroupBox();
			groupBox2 = new GroupBox();
			checkCSVOutput = new CheckBox();
			checkBg = new CheckBox();
			label6 = new Label();
			panelColorSample = new Panel();
			buttonColor = new Button();
			colorBg = new ListViewSPRAIControl.CoolColorComboBox();
			groupBox1.SuspendLayout();
			groupBox2.SuspendLayout();
			SuspendLayout();

			buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonOK.Font = new Font("Yu Gothic UI", 9.75f);
			buttonOK.Location = new Point(366, 309);
			buttonOK.Name = "buttonOK";
			buttonOK.Size = new Size(100, 26);
			buttonOK.TabIndex = 6;
			buttonOK.Text = "OK";
			buttonOK.UseVisualStyleBackColor = true;
			buttonOK.Click += new EventHandler(buttonOK_Click);

			buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.Font = new Font("Yu Gothic UI", 9.75f);
			buttonCancel.Location = new Point(472, 309);
			buttonCancel.Name = "buttonCancel";
			buttonCancel.Size = new Size(100, 26);
			buttonCancel.TabIndex = 7;
			buttonCancel.Text = "キャンセル";
			buttonCancel.UseVisualStyleBackColor = true;

			label13.AutoSize = true;
			label13.Font = new Font("Yu Gothic UI", 9.75f);
			label13.Location = new Point(12, 15);
			label13.Name = "label13";
			label13.Size = new Size(109, 17);
			label13.TabIndex = 0;
			label13.Text = "消し込み対象データ";

			comboSelectParper.DropDownStyle = ComboBoxStyle.DropDownList;
			comboSelectParper.Font = new Font("Yu Gothic UI", 9.75f);
			comboSelectParper.FormattingEnabled = true;
			comboSelectParper.Location = new Point(15, 35);
			comboSelectParper.Name = "comboSelectParper";
			comboSelectParper.Size = new Size(280, 25);
			comboSelectParper.TabIndex = 1;

			label1.AutoSize = true;
			label1.Font = new Font("Yu Gothic UI", 9.75f);
			label1.Location = new Point(320, 15);
			label1.Name = "label1";
			label1.Size = new Size(130, 17);
			label1.TabIndex = 4;
			label1.Text = "チェックに利用するデータ";

			listCheckPaper.CheckBoxes = true;
			listCheckPaper.Columns.AddRange(new ColumnHeader[] { columnHeader1 });
			listCheckPaper.Font = new Font("Yu Gothic UI", 9.75f);
			listCheckPaper.FullRowSelect = true;
			listCheckPaper.GridLines = true;
			listCheckPaper.HideSelection = false;
			listCheckPaper.Location = new Point(323, 35);
			listCheckPaper.Name = "listCheckPaper";
			listCheckPaper.Size = new Size(249, 261);
			listCheckPaper.TabIndex = 5;
			listCheckPaper.UseCompatibleStateImageBehavior = false;
			listCheckPaper.View = View.Details;

			columnHeader1.Text = "対象データ種類";
			columnHeader1.Width = 200;

			radioDateAndAmount.AutoSize = true;
			radioDateAndAmount.Checked = true;
			radioDateAndAmount.Font = new Font("Yu Gothic UI", 9.75f);
			radioDateAndAmount.Location = new Point(13, 26);
			radioDateAndAmount.Name = "radioDateAndAmount";
			radioDateAndAmount.Size = new Size(146, 21);
			radioDateAndAmount.TabIndex = 0;
			radioDateAndAmount.TabStop = true;
			radioDateAndAmount.Text = "日付および金額が一致";
			radioDateAndAmount.UseVisualStyleBackColor = true;

			radioAmount.AutoSize = true;
			radioAmount.Font = new Font("Yu Gothic UI", 9.75f);
			radioAmount.Location = new Point(13, 53);
			radioAmount.Name = "radioAmount";
			radioAmount.Size = new Size(112, 21);
			radioAmount.TabIndex = 1;
			radioAmount.Text = "金額のみが一致";
			radioAmount.UseVisualStyleBackColor = true;

			groupBox1.Controls.Add(radioDateAndAmount);
			groupBox1.Controls.Add(radioAmount);
			groupBox1.Font = new Font("Yu Gothic UI", 9.75f);
			groupBox1.Location = new Point(15, 73);
			groupBox1.Name = "groupBox1";
			groupBox1.Size = new Size(280, 86);
			groupBox1.TabIndex = 2;
			groupBox1.TabStop = false;
			groupBox1.Text = "比較条件";

			groupBox2.Controls.Add(colorBg);
			groupBox2.Controls.Add(checkCSVOutput);
			groupBox2.Controls.Add(checkBg);
			groupBox2.Controls.Add(label6);
			groupBox2.Controls.Add(panelColorSample);
			groupBox2.Controls.Add(buttonColor);
			groupBox2.Font = new Font("Yu Gothic UI", 9.75f);
			groupBox2.Location = new Point(15, 172);
			groupBox2.Name = "groupBox2";
			groupBox2.Size = new Size(280, 124);
			groupBox2.TabIndex = 3;
			groupBox2.TabStop = false;
			groupBox2.Text = "消し込み処理";

			checkCSVOutput.AutoSize = true;
			checkCSVOutput.Checked = true;
			checkCSVOutput.CheckState = CheckState.Checked;
			checkCSVOutput.Location = new Point(13, 26);
			checkCSVOutput.Name = "checkCSVOutput";
			checkCSVOutput.Size = new Size(188, 21);
			checkCSVOutput.TabIndex = 0;
			checkCSVOutput.Text = "【CSV出力をしない】に変更する";
			checkCSVOutput.UseVisualStyleBackColor = true;

			checkBg.AutoSize = true;
			checkBg.Location = new Point(13, 56);
			checkBg.Name = "checkBg";
			checkBg.Size = new Size(123, 21);
			checkBg.TabIndex = 1;
			checkBg.Text = "背景色を変更する";
			checkBg.UseVisualStyleBackColor = true;

			label6.AutoSize = true;
			label6.Location = new Point(29, 86);
			label6.Name = "label6";
			label6.Size = new Size(47, 17);
			label6.TabIndex = 2;
			label6.Text = "背景色";

			panelColorSample.BorderStyle = BorderStyle.FixedSingle;
			panelColorSample.Location = new Point(82, 83);
			panelColorSample.Name = "panelColorSample";
			panelColorSample.Size = new Size(100, 24);
			panelColorSample.TabIndex = 3;
			panelColorSample.Visible = false;

			buttonColor.Location = new Point(188, 81);
			buttonColor.Name = "buttonColor";
			buttonColor.Size = new Size(70, 26);
			buttonColor.TabIndex = 4;
			buttonColor.Text = "色選択";
			buttonColor.UseVisualStyleBackColor = true;
			buttonColor.Visible = false;
			buttonColor.Click += new EventHandler(buttonColor_Click);

			colorBg.BackColor = Color.White;
			colorBg.Location = new Point(82, 83);
			colorBg.Name = "colorBg";
			colorBg.SelectedColor = Color.Red;
			colorBg.Size = new Size(120, 25);
			colorBg.TabIndex = 0;

			AcceptButton = buttonOK;
			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = buttonCancel;
			ClientSize = new Size(584, 347);
			Controls.Add(groupBox2);
			Controls.Add(groupBox1);
			Controls.Add(listCheckPaper);
			Controls.Add(label1);
			Controls.Add(comboSelectParper);
			Controls.Add(label13);
			Controls.Add(buttonOK);
			Controls.Add(buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "DLG_Reconciliation";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "消込チェック";
			Load += new EventHandler(DLG_Reconciliation_Load);
			groupBox1.ResumeLayout(false);
			groupBox1.PerformLayout();
			groupBox2.ResumeLayout(false);
			groupBox2.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
	}

	/// <summary>
	/// コンボボックスに保持する情報
	/// </summary>
	public class SupportItem
	{
		/// <summary>
		/// Key identifies the data kind and is what gets compared and saved; Value is the display
		/// text.
		/// </summary>
		public string Key = string.Empty;
		public string Value = string.Empty;

		public SupportItem()
		{

		}

		public SupportItem(string Key, string Value)
		{
			this.Key = Key;
			this.Value = Value;
		}

		/// <summary>
		/// 文字列化(ToString)
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The combo box displays an item by this string, so the list shows Value and not the
			// type name.
			return Value;
		}
	}
}
