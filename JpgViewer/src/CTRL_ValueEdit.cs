/*
 * A fixed-size Windows Forms panel that edits one journal line in text boxes and moves it to and
 * from a string dictionary. InitData fills the boxes from a record's keys, then keeps that
 * dictionary only when IsParent was set first. GetRecordData writes the boxes back under the same
 * keys and returns the dictionary. Being selected only changes the background color, and entering
 * the panel raises SelectedChanged for the host.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
namespace JpgViewer;
public class CTRL_ValueEdit : UserControl
{
    /// <summary>
    /// Backing value for Selected; it is compared before repainting, so setting the same value does
    /// nothing.
    /// </summary>
    private bool _Selected;

    /// <summary>
    /// Must be set before InitData: when false, InitData drops the loaded dictionary after copying
    /// its values into the boxes.
    /// </summary>
    public bool IsParent;

    /// <summary>
    /// Written under the "parent" key only when GetRecordData first adds a uid.
    /// </summary>
    private string _ParentDataID;

    private IContainer components;

    private Label label09;

    private Label label08;

    private Label label07;

    private Label label01;

    private TextBox textDate;

    private Label label06;

    private Label label04;

    private Label label03;

    private Label label02;

    private Label label05;

    private TextBox textAccountDebit;

    private TextBox textSubAccountDebit;

    private TextBox textDepartmentDebit;

    private TextBox textCTaxDebit;

    private TextBox textAccountCredit;

    private TextBox textSubAccountCredit;

    private TextBox textDepartmentCredit;

    private TextBox textCTaxCredit;

    private TextBox textAmount;

    private TextBox textCompany;

    private TextBox textSummary;

    [UIPermission(SecurityAction.Demand, Window = UIPermissionWindow.AllWindows)]
    protected override bool ProcessDialogKey(Keys keyData)
    {
        Keys keyCode = keyData & Keys.KeyCode;
        // Enter without Ctrl or Alt becomes a Tab press, so focus walks the boxes in TabIndex
        // order. Shift is not masked out, so Shift+Enter also becomes a plain Tab.
        if (keyCode == Keys.Return && (keyData & (Keys.Control | Keys.Alt)) == Keys.None)
        {
            SendKeys.Send("{TAB}");
            // Returning true marks the key as handled, so base dialog processing never sees this
            // Enter.
            return true;
        }
        return base.ProcessDialogKey(keyData);
    }

    public event EventHandler<EventArgs> SelectedChanged;

    [Browsable(true)]
    protected virtual void OnSelectedChanged(EventArgs e)
    {
        SelectedChanged?.Invoke(this, e);
    }

    public bool Selected
    {
        get
        {
            return _Selected;
        }
        set
        {
            // Unchanged values are ignored, so the color only changes on a real switch between
            // light blue and the system control color.
            if (value != _Selected)
            {
                _Selected = value;
                BackColor = value ? Color.FromArgb(204, 227, 245) : SystemColors.Control;
            }
        }
    }

    public string Date
    {
        get
        {
            return textDate.Text;
        }
        set
        {
            textDate.Text = value;
        }
    }

    public string AccountDebit
    {
        get
        {
            return textAccountDebit.Text;
        }
        set
        {
            textAccountDebit.Text = value;
        }
    }

    public string SubAccountDebit
    {
        get
        {
            return textSubAccountDebit.Text;
        }
        set
        {
            textSubAccountDebit.Text = value;
        }
    }

    public string DepartmentDebit
    {
        get
        {
            return textDepartmentDebit.Text;
        }
        set
        {
            textDepartmentDebit.Text = value;
        }
    }

    public string CTaxDebit
    {
        get
        {
            return textCTaxDebit.Text;
        }
        set
        {
            textCTaxDebit.Text = value;
        }
    }

    public string AccountCredit
    {
        get
        {
            return textAccountCredit.Text;
        }
        set
        {
            textAccountCredit.Text = value;
        }
    }

    public string SubAccountCredit
    {
        get
        {
            return textSubAccountCredit.Text;
        }
        set
        {
            textSubAccountCredit.Text = value;
        }
    }

    public string DepartmentCredit
    {
        get
        {
            return textDepartmentCredit.Text;
        }
        set
        {
            textDepartmentCredit.Text = value;
        }
    }

    public string CTaxCredit
    {
        get
        {
            return textCTaxCredit.Text;
        }
        set
        {
            textCTaxCredit.Text = value;
        }
    }

    public string Amount
    {
        get
        {
            return textAmount.Text;
        }
        set
        {
            textAmount.Text = value;
        }
    }

    public string Company
    {
        get
        {
            return textCompany.Text;
        }
        set
        {
            textCompany.Text = value;
        }
    }

    public string Summary
    {
        get
        {
            return textSummary.Text;
        }
        set
        {
            textSummary.Text = value;
        }
    }

    /// <summary>
    /// Write-only; this and the next two setters toggle the matching debit and credit boxes
    /// together, so Tab visits or skips both sides as a pair.
    /// </summary>
    public bool SubAccountTabStop
    {
        set
        {
            textSubAccountDebit.TabStop = value;
            textSubAccountCredit.TabStop = value;
        }
    }

    public bool DepartmentTabStop
    {
        set
        {
            textDepartmentDebit.TabStop = value;
            textDepartmentCredit.TabStop = value;
        }
    }

    public bool CTaxTabStop
    {
        set
        {
            textCTaxDebit.TabStop = value;
            textCTaxCredit.TabStop = value;
        }
    }

    public bool IsInputCode
    {
        set
        {
            // True turns the IME off for the account, sub-account and department boxes on both
            // sides, and false turns it on. The tax, date, amount, company and memo boxes keep
            // their designer settings.
            ImeMode imeMode = value ? ImeMode.Off : ImeMode.On;
            textAccountDebit.ImeMode = imeMode;
            textSubAccountDebit.ImeMode = imeMode;
            textDepartmentDebit.ImeMode = imeMode;
            textAccountCredit.ImeMode = imeMode;
            textSubAccountCredit.ImeMode = imeMode;
            textDepartmentCredit.ImeMode = imeMode;
        }
    }

    /// <summary>
    /// Loaded from "uid" in InitData. When it is empty, GetRecordData generates a GUID but stores
    /// it only in the dictionary, not here.
    /// </summary>
    public string UID = string.Empty;

    /// <summary>
    /// When IsParent is true, this is the caller's own dictionary, so GetRecordData edits and
    /// returns that same instance.
    /// </summary>
    private Dictionary<string, string> _RecordData = new Dictionary<string, string>();

    public CTRL_ValueEdit(string ParentDataID)
    {
        InitializeComponent();
        _ParentDataID = ParentDataID;
    }

    /// <summary>
    /// Keys that are absent come back as empty strings, so a sparse record clears the remaining
    /// boxes. Debit tax reads "ctax" and credit tax reads "ctax_credit". For a non-parent, the
    /// fresh dictionary has no uid, so the next GetRecordData adds uid (the loaded UID) and parent,
    /// plus only the edited fields.
    /// </summary>
    public void InitData(Dictionary<string, string> RecordData)
    {
        _RecordData = RecordData;
        UID = getValue("uid");
        Date = getValue("date");
        AccountDebit = getValue("account_debit");
        SubAccountDebit = getValue("subaccount_debit");
        DepartmentDebit = getValue("department_debit");
        CTaxDebit = getValue("ctax");
        AccountCredit = getValue("account_credit");
        SubAccountCredit = getValue("subaccount_credit");
        DepartmentCredit = getValue("department_credit");
        CTaxCredit = getValue("ctax_credit");
        Amount = getValue("amount");
        Company = getValue("company");
        Summary = getValue("summary");
        if (!IsParent)
        {
            _RecordData = new Dictionary<string, string>();
        }
    }

    /// <summary>
    /// Raises SelectedChanged only when the panel is not already selected; it leaves Selected
    /// itself unchanged.
    /// </summary>
    private void CTRL_ValueEdit_Enter(object sender, EventArgs e)
    {
        if (!_Selected)
        {
            OnSelectedChanged(EventArgs.Empty);
        }
    }

    private void CTRL_ValueEdit_Leave(object sender, EventArgs e)
    {
    }

    private void ControlColor(bool Active)
    {
        Selected = Active;
    }

    /// <summary>
    /// Returns an empty string for a missing key instead of throwing.
    /// </summary>
    private string getValue(string ID)
    {
        if (!_RecordData.ContainsKey(ID))
        {
            return string.Empty;
        }
        return _RecordData[ID];
    }

    /// <summary>
    /// Overwrites an existing key or adds a new one, so repeated saves never hit the duplicate-key
    /// exception from Dictionary.Add.
    /// </summary>
    private void setValue(string ID, string Value)
    {
        if (_RecordData.ContainsKey(ID))
        {
            _RecordData[ID] = Value;
        }
        else
        {
            _RecordData.Add(ID, Value);
        }
    }

    /// <summary>
    /// The uid and parent pair is added only when uid is missing, so repeated calls keep the first
    /// GUID and never rewrite parent. Flag is stored inverted: true gives "0" and false gives "1".
    /// All other values are copied from the boxes as raw text.
    /// </summary>
    public Dictionary<string, string> GetRecordData(bool Flag)
    {
        if (!_RecordData.ContainsKey("uid"))
        {
            _RecordData.Add("uid", string.IsNullOrEmpty(UID) ? Guid.NewGuid().ToString() : UID);
            _RecordData.Add("parent", _ParentDataID);
        }
        setValue("flag", Flag ? "0" : "1");
        setValue("date", Date);
        setValue("account_debit", AccountDebit);
        setValue("subaccount_debit", SubAccountDebit);
        setValue("department_debit", DepartmentDebit);
        setValue("ctax", CTaxDebit);
        setValue("account_credit", AccountCredit);
        setValue("subaccount_credit", SubAccountCredit);
        setValue("department_credit", DepartmentCredit);
        setValue("ctax_credit", CTaxCredit);
        setValue("amount", Amount);
        setValue("company", Company);
        setValue("summary", Summary);
        return _RecordData;
    }

    /// <summary>
    /// Swallows the U+0004 control character on every box so it is never inserted as text.
    /// </summary>
    private void text_KeyPress(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == '\u0004')
        {
            e.Handled = true;
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a fixed 950 by 166 panel and wires every box's KeyPress to text_KeyPress, plus the
    /// panel's Enter and Leave handlers. Date and amount start with the IME off, and the other
    /// boxes with it on.
    /// </summary>
    private void InitializeComponent()
    {
        this.label09 = new System.Windows.Forms.Label();
        this.label08 = new System.Windows.Forms.Label();
        this.label07 = new System.Windows.Forms.Label();
        this.label01 = new System.Windows.Forms.Label();
        this.textDate = new System.Windows.Forms.TextBox();
        this.label06 = new System.Windows.Forms.Label();
        this.label04 = new System.Windows.Forms.Label();
        this.label03 = new System.Windows.Forms.Label();
        this.label02 = new System.Windows.Forms.Label();
        this.label05 = new System.Windows.Forms.Label();
        this.textAccountDebit = new System.Windows.Forms.TextBox();
        this.textSubAccountDebit = new System.Windows.Forms.TextBox();
        this.textDepartmentDebit = new System.Windows.Forms.TextBox();
        this.textCTaxDebit = new System.Windows.Forms.TextBox();
        this.textAccountCredit = new System.Windows.Forms.TextBox();
        this.textSubAccountCredit = new System.Windows.Forms.TextBox();
        this.textDepartmentCredit = new System.Windows.Forms.TextBox();
        this.textCTaxCredit = new System.Windows.Forms.TextBox();
        this.textAmount = new System.Windows.Forms.TextBox();
        this.textCompany = new System.Windows.Forms.TextBox();
        this.textSummary = new System.Windows.Forms.TextBox();
        base.SuspendLayout();
        this.label09.AutoSize = true;
        this.label09.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label09.Location = new System.Drawing.Point(736, 7);
        this.label09.Name = "label09";
        this.label09.Size = new System.Drawing.Size(34, 17);
        this.label09.TabIndex = 19;
        this.label09.Text = "摘要";
        this.label08.AutoSize = true;
        this.label08.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label08.Location = new System.Drawing.Point(570, 7);
        this.label08.Name = "label08";
        this.label08.Size = new System.Drawing.Size(47, 17);
        this.label08.TabIndex = 17;
        this.label08.Text = "会社名";
        this.label07.AutoSize = true;
        this.label07.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label07.Location = new System.Drawing.Point(429, 7);
        this.label07.Name = "label07";
        this.label07.Size = new System.Drawing.Size(34, 17);
        this.label07.TabIndex = 15;
        this.label07.Text = "金額";
        this.label01.AutoSize = true;
        this.label01.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label01.Location = new System.Drawing.Point(6, 7);
        this.label01.Name = "label01";
        this.label01.Size = new System.Drawing.Size(34, 17);
        this.label01.TabIndex = 0;
        this.label01.Text = "日付";
        this.textDate.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textDate.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.textDate.Location = new System.Drawing.Point(10, 30);
        this.textDate.Name = "textDate";
        this.textDate.Size = new System.Drawing.Size(135, 25);
        this.textDate.TabIndex = 1;
        this.textDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.label06.AutoSize = true;
        this.label06.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label06.Location = new System.Drawing.Point(288, 7);
        this.label06.Name = "label06";
        this.label06.Size = new System.Drawing.Size(81, 17);
        this.label06.TabIndex = 10;
        this.label06.Text = "科目名(貸方)";
        this.label04.AutoSize = true;
        this.label04.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label04.Location = new System.Drawing.Point(110, 99);
        this.label04.Name = "label04";
        this.label04.Size = new System.Drawing.Size(34, 17);
        this.label04.TabIndex = 6;
        this.label04.Text = "部門";
        this.label03.AutoSize = true;
        this.label03.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label03.Location = new System.Drawing.Point(110, 66);
        this.label03.Name = "label03";
        this.label03.Size = new System.Drawing.Size(34, 17);
        this.label03.TabIndex = 4;
        this.label03.Text = "補助";
        this.label02.AutoSize = true;
        this.label02.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label02.Location = new System.Drawing.Point(147, 7);
        this.label02.Name = "label02";
        this.label02.Size = new System.Drawing.Size(81, 17);
        this.label02.TabIndex = 2;
        this.label02.Text = "科目名(借方)";
        this.label05.AutoSize = true;
        this.label05.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.label05.Location = new System.Drawing.Point(97, 132);
        this.label05.Name = "label05";
        this.label05.Size = new System.Drawing.Size(47, 17);
        this.label05.TabIndex = 8;
        this.label05.Text = "税区分";
        this.textAccountDebit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textAccountDebit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textAccountDebit.Location = new System.Drawing.Point(151, 30);
        this.textAccountDebit.Name = "textAccountDebit";
        this.textAccountDebit.Size = new System.Drawing.Size(135, 25);
        this.textAccountDebit.TabIndex = 3;
        this.textAccountDebit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textSubAccountDebit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textSubAccountDebit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textSubAccountDebit.Location = new System.Drawing.Point(151, 63);
        this.textSubAccountDebit.Name = "textSubAccountDebit";
        this.textSubAccountDebit.Size = new System.Drawing.Size(135, 25);
        this.textSubAccountDebit.TabIndex = 5;
        this.textSubAccountDebit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textDepartmentDebit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textDepartmentDebit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textDepartmentDebit.Location = new System.Drawing.Point(151, 96);
        this.textDepartmentDebit.Name = "textDepartmentDebit";
        this.textDepartmentDebit.Size = new System.Drawing.Size(135, 25);
        this.textDepartmentDebit.TabIndex = 7;
        this.textDepartmentDebit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textCTaxDebit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textCTaxDebit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textCTaxDebit.Location = new System.Drawing.Point(151, 129);
        this.textCTaxDebit.Name = "textCTaxDebit";
        this.textCTaxDebit.Size = new System.Drawing.Size(135, 25);
        this.textCTaxDebit.TabIndex = 9;
        this.textCTaxDebit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textAccountCredit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textAccountCredit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textAccountCredit.Location = new System.Drawing.Point(292, 30);
        this.textAccountCredit.Name = "textAccountCredit";
        this.textAccountCredit.Size = new System.Drawing.Size(135, 25);
        this.textAccountCredit.TabIndex = 11;
        this.textAccountCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textSubAccountCredit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textSubAccountCredit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textSubAccountCredit.Location = new System.Drawing.Point(292, 63);
        this.textSubAccountCredit.Name = "textSubAccountCredit";
        this.textSubAccountCredit.Size = new System.Drawing.Size(135, 25);
        this.textSubAccountCredit.TabIndex = 12;
        this.textSubAccountCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textDepartmentCredit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textDepartmentCredit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textDepartmentCredit.Location = new System.Drawing.Point(292, 96);
        this.textDepartmentCredit.Name = "textDepartmentCredit";
        this.textDepartmentCredit.Size = new System.Drawing.Size(135, 25);
        this.textDepartmentCredit.TabIndex = 13;
        this.textDepartmentCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textCTaxCredit.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textCTaxCredit.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textCTaxCredit.Location = new System.Drawing.Point(292, 129);
        this.textCTaxCredit.Name = "textCTaxCredit";
        this.textCTaxCredit.Size = new System.Drawing.Size(135, 25);
        this.textCTaxCredit.TabIndex = 14;
        this.textCTaxCredit.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textAmount.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textAmount.ImeMode = System.Windows.Forms.ImeMode.Off;
        this.textAmount.Location = new System.Drawing.Point(433, 30);
        this.textAmount.Name = "textAmount";
        this.textAmount.Size = new System.Drawing.Size(135, 25);
        this.textAmount.TabIndex = 16;
        this.textAmount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.textAmount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textCompany.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textCompany.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textCompany.Location = new System.Drawing.Point(574, 30);
        this.textCompany.Name = "textCompany";
        this.textCompany.Size = new System.Drawing.Size(160, 25);
        this.textCompany.TabIndex = 18;
        this.textCompany.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        this.textSummary.Font = new System.Drawing.Font("Yu Gothic UI", 9.75f);
        this.textSummary.ImeMode = System.Windows.Forms.ImeMode.On;
        this.textSummary.Location = new System.Drawing.Point(740, 30);
        this.textSummary.Name = "textSummary";
        this.textSummary.Size = new System.Drawing.Size(200, 25);
        this.textSummary.TabIndex = 20;
        this.textSummary.KeyPress += new System.Windows.Forms.KeyPressEventHandler(text_KeyPress);
        base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
        base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        base.Controls.Add(this.label01);
        base.Controls.Add(this.label02);
        base.Controls.Add(this.label03);
        base.Controls.Add(this.label04);
        base.Controls.Add(this.label05);
        base.Controls.Add(this.label06);
        base.Controls.Add(this.label07);
        base.Controls.Add(this.label08);
        base.Controls.Add(this.label09);
        base.Controls.Add(this.textDate);
        base.Controls.Add(this.textAccountDebit);
        base.Controls.Add(this.textSubAccountDebit);
        base.Controls.Add(this.textDepartmentDebit);
        base.Controls.Add(this.textCTaxDebit);
        base.Controls.Add(this.textAccountCredit);
        base.Controls.Add(this.textSubAccountCredit);
        base.Controls.Add(this.textDepartmentCredit);
        base.Controls.Add(this.textCTaxCredit);
        base.Controls.Add(this.textAmount);
        base.Controls.Add(this.textCompany);
        base.Controls.Add(this.textSummary);
        base.DoubleBuffered = true;
        this.Margin = new System.Windows.Forms.Padding(0);
        this.MaximumSize = new System.Drawing.Size(0, 166);
        this.MinimumSize = new System.Drawing.Size(950, 166);
        base.Name = "CTRL_ValueEdit";
        base.Padding = new System.Windows.Forms.Padding(7);
        base.Size = new System.Drawing.Size(950, 166);
        base.Enter += new System.EventHandler(CTRL_ValueEdit_Enter);
        base.Leave += new System.EventHandler(CTRL_ValueEdit_Leave);
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
