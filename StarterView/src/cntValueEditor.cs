/*
 * Shows one parameter value for editing in one of three widgets: a text box with a unit label, a
 * single-choice checked list, or a date/time picker. A caller first calls a Prime overload, which
 * splits the value from its unit, chooses the widget and loads limits, access and choice text from
 * the parameter details. Prime sets fields that the key filter and the save handler read later:
 * Min/Max, isDecimal, isDate/isTime, originHasPoint and textEditting. Each widget's change handler
 * records itself in edited and enables Commit. btnSave_Click then builds NewValue from that
 * widget, checks its range, appends the unit and raises EditCommitted unless validation blocked
 * it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace StarterView
{
    public partial class cntValueEditor : UserControl
    {
        /// <summary>
        /// Records which widget the user last changed, so btnSave_Click knows where to read
        /// NewValue from; None leaves NewValue as it was and only appends the unit.
        /// </summary>
        private enum EditedType
        {
            None,
            NumberFromList,
            NumberFromTextbox,
            DateTime
        }

        /// <summary>
        /// Set by Prime; while false, the key filter rejects the decimal point.
        /// </summary>
        private bool isDecimal = false;
        private bool isDate = false;
        private bool isTime = false;
        /// <summary>
        /// Numeric limits used by the range check in btnSave_Click; when both are zero the check is
        /// skipped.
        /// </summary>
        private double Min = 0.0;
        private double Max = 0.0;
        /// <summary>
        /// Maps each choice key from the Note text to its label; cleared and refilled whenever
        /// Prime finds a choice list.
        /// </summary>
        private Dictionary<string, string> selection = new Dictionary<string, string>();
        /// <summary>
        /// Set when a commit fails validation so OnEditCommitted stays silent; cleared at the start
        /// of every commit.
        /// </summary>
        private bool blockCellChangePost = false;
        private EditedType edited = EditedType.None;
        /// <summary>
        /// Whether the primed value contained a decimal point, so a committed whole number gets
        /// ".0" added to keep the same form.
        /// </summary>
        private bool originHasPoint = false;
        /// <summary>
        /// Free-text mode; when true the key filter lets every key through.
        /// </summary>
        private bool textEditting = false;



        public cntValueEditor()
        {
            InitializeComponent();
        }

        public event EventHandler EditCommitted;

        /// <summary>
        /// Raises the event only when the last commit passed validation; the sender passed is a new
        /// object, not this control.
        /// </summary>
        protected virtual void OnEditCommitted(EventArgs e)
        {
            if (!blockCellChangePost)
                if (EditCommitted!=null)
                    EditCommitted(new object(), e);
        }

        /// <summary>
        /// Two-state words, compared case-insensitively; Prime uses them to offer Min and Max as a
        /// two-item choice list.
        /// </summary>
        private bool IsBinaryMessage(string mess)
        {
            switch (mess.ToLower())
            {
                case "on":
                case "off":
                case "yes":
                case "no":
                case "true":
                case "false":
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The value must hold a space before its unit, e.g. "12.5 kW" gives text "12.5" and unit
        /// "kW"; min and max must parse as doubles or Parse throws.
        /// </summary>
        public void Prime(string origValue, string min, string max)
        {
            txtEditBox.Text = origValue.Split(' ')[0];
            lblUnit.Text = origValue.Split(' ')[1];
            txtEditBox.ReadOnly = false;
            txtEditBox.Visible = true;
            clstSelector.Visible = false;
            Min = double.Parse(min);
            Max = double.Parse(max);
        }

        /// <summary>
        /// Both the read-only override and free-text mode are off.
        /// </summary>
        public void Prime(string origValue, Dictionary<string,ParamDetailRow> parDetails)
        {
            Prime(origValue, parDetails, false, false);
        }

        /// <summary>
        /// Each parDetails lookup in the try block may throw; fields after the failing lookup keep
        /// their defaults ("?", 0, writable). The local Min and Max strings hide the numeric
        /// fields, which are reached through this.Min and this.Max.
        /// </summary>
        public void Prime(string origValue, Dictionary<string, ParamDetailRow> parDetails,bool OverrideReadOnly,bool isText)
        {
            string Min = "?";
            string Max = "?";
            string Note = "?";
            ushort Modbus=0;
            bool isWritable = true;
            textEditting = isText;

            lblUnit.Text = "";

            // An empty value is replaced by a starting value: today's date, the current time (with
            // the date when Units is "HH : mm"), or the Default entry followed by its units.
            if (origValue=="" && parDetails!=null)
            {
                switch (parDetails["Name"].Description)
                {
                    case "Date":
                        origValue = DateTime.Now.ToString("dd/MM/yyyy");
                        break;
                    case "Time":
                        if (parDetails["Units"].Description.ToString() == "HH : mm")
                            origValue = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
                        else
                            origValue = DateTime.Now.ToString("HH:mm:ss");
                        break;
                    default:
                        origValue = parDetails["Default"].Description.ToString();
                        try
                        {
                            // Percentage defaults, or a Divisor of "1000", start at "0.0"; the
                            // catch covers a missing Divisor key.
                            if (origValue.Contains("%") || parDetails["Divisor"].Description.ToString() == "1000")
                                origValue = "0.0";
                        }
                        catch { }
                        origValue = origValue + " " + parDetails["Units"].Description.ToString();
                        break;

                }
            }
            origValue = origValue.Trim();
            originHasPoint = origValue.Contains(".");
            string[] singleUnits = origValue.Split(' ');
            // Only the last space-separated word is tested as a unit, e.g. "230 A" gives text
            // "230" and unit "A", while "Enabled" stays whole with an empty unit.
            switch (singleUnits.Last())
            {
                case "s":
                case "ms":
                case "Hz":
                case "kHz":
                case "%":
                case "A":
                case "mA":
                case "kW":
                case "kVA":
                case "kvar":
                case "F":
                case "C":
                    txtEditBox.Text = singleUnits.First();
                    lblUnit.Text = singleUnits.Last();
                    break;
                default:
                    txtEditBox.Text = origValue;
                    lblUnit.Text = "";
                    break;
            }
            
            // Two slashes mark a date and two colons a time, so dd/MM/yyyy is a date, HH:mm:ss a
            // time, and both together are both.
            isDate = Regex.IsMatch(origValue, "/.*/");
            isTime = Regex.IsMatch(origValue, ":.*:");
            // Text containing "mm" or "d " stays in the text box and is never passed to
            // DateTime.Parse.
            if ((isDate || isTime) && !origValue.Contains("mm")&&!origValue.Contains("d ") )
            {
                dtpDateTime.Visible = true;
                dtpDateTime.Value = DateTime.Parse(origValue);
                // A time only gets an up-down time picker and a date only gets a long custom date
                // format; when both are present the picker keeps its current format.
                if (!isDate)
                {
                    dtpDateTime.Format = DateTimePickerFormat.Time;
                    dtpDateTime.ShowUpDown = true;
                }
                if (!isTime)
                {
                    dtpDateTime.Format = DateTimePickerFormat.Custom;
                    dtpDateTime.CustomFormat = "MMMM dd, yyyy";

                }
                isDecimal = false;
            }
            else
            {
                dtpDateTime.Visible = false;
                // The decimal point is allowed only if the shown number already has one.
                isDecimal = txtEditBox.Text.Contains(".");

            }

                
            string units = "None";
            try
            {
                

                // A "%" limit is treated as unbounded; other limits are turned into numbers by
                // ExtractNumberMM, e.g. "0.5 s" gives 0.5 and "On" gives 1.
                Min = parDetails["Min"].Description;
                if (Min.Contains("%"))
                {
                    this.Min = double.MinValue;
                    Min = double.MinValue.ToString();
                }
                else
                    this.Min=ExtractNumberMM(Min);

                Max = parDetails["Max"].Description;
                if (Max.Contains("%"))
                {
                    this.Max = double.MaxValue;
                    Max = double.MaxValue.ToString();
                }
                else
                    this.Max=ExtractNumberMM(Max);

                Modbus = ushort.Parse(parDetails["Modbus"].Description);
            if (Modbus >= 12864 && Modbus <= 12867)
                {
                    this.Max = 9;
                    Max = "9";
                }

                string type = parDetails["Type"].Description;
                // True for any type other than "Read Only", or when the override is set.
                isWritable = (type != "Read Only")|| OverrideReadOnly;
                Note = parDetails["Note"].Description;
                units= parDetails["Units"].Description;
            }            
            catch { }

            // A true isWritable enables the selector, makes the text box writable, titles the
            // group Read/Write and, further down, shows Commit.
            clstSelector.Enabled = isWritable;
            txtEditBox.ReadOnly = !isWritable;
            grpValue.Text = isWritable ? "Value (Read/Write)" : "Value (Read Only)";
            if (OverrideReadOnly)
                grpValue.Text = "Value";
            // Choices are split on "<cmr>" when the Note contains it, otherwise on commas.
            string seperator = Note.Contains("<cmr>") ? "<cmr>" : ",";

            // Each "key = label" item becomes an entry, and label text after ':' is dropped, e.g.
            // "0=Off,1=On: run" gives 0→Off and 1→On; a repeated key makes Dictionary.Add throw.
            if (Note.Contains('=') && Note.Contains(seperator))
            {
                clstSelector.Visible = true;
                string[] items = Note.Split(new string[] { seperator }, StringSplitOptions.None);
                selection.Clear();

                for (int i=0;i<items.Length;i++)
                {
                    if (items[i].Contains('='))
                    {
                        string val = items[i].Split('=')[1].Trim();
                        if (val.Contains(':'))
                            val = val.Split(':')[0].Trim();

                        string key = items[i].Split('=')[0].Trim();
                        selection.Add(key, val);
                    }
                }


                // translaterIdx is the list position of the next item, used to check the one equal
                // to origValue; origValIdx remembers that position for scrolling.
                int translaterIdx = 0;
                int origValIdx = 0;
                clstSelector.Items.Clear();

                // An "Off" minimum is offered as the first choice.
                if (Min == "Off")
                {
                    clstSelector.Items.Add(Min);
                    if (Min == origValue)
                    {
                        clstSelector.SetItemChecked(translaterIdx, true);
                    }
                    translaterIdx++;
                }

                foreach (KeyValuePair<string, string> ky in selection)
                {
                    // Each label is added once, so keys that share a label show as one item.
                    if (!clstSelector.Items.Contains(ky.Value))
                    {
                        clstSelector.Items.Add(ky.Value);
                        if (ky.Value == origValue)
                        {
                            clstSelector.SetItemChecked(translaterIdx, true);
                            origValIdx = translaterIdx;
                        }
                        translaterIdx++;
                    }
                }
                // The height allows the item height plus 5 pixels per item and is capped at the
                // space left in the group box.
                clstSelector.Height = clstSelector.Items.Count * (clstSelector.GetItemHeight(0) + 5);
                if (clstSelector.Height>grpValue.Height-clstSelector.Top)
                    clstSelector.Height = grpValue.Height - clstSelector.Top;
                clstSelector.TopIndex = origValIdx-2;
                txtEditBox.Visible = false;
            }
            else
            {
                clstSelector.Visible = false;
                txtEditBox.Visible = true;
            }
            // With no Note and two-state Min/Max such as "Off"/"On", a two-item list replaces
            // everything; the item equal to origValue is checked, otherwise the second.
            if (Note == "None" && IsBinaryMessage(Min)  && IsBinaryMessage(Max))
            {
                clstSelector.Visible = true;
                txtEditBox.Visible = false;
                clstSelector.Items.Clear();
                clstSelector.Items.Add(Min);
                clstSelector.Items.Add(Max);
                clstSelector.SetItemChecked((origValue == Min) ? 0 : 1, true);
            }

            // Setting the text and picker above fires their change handlers, which enable Commit
            // and set edited; this puts Commit back to disabled after priming.
            btnSave.Enabled = false;
            btnSave.Visible = isWritable;
            btnSave.Refresh();
            if (clstSelector.Visible)
                clstSelector.Refresh();
            if (txtEditBox.Visible)
                txtEditBox.Refresh();
            grpValue.Refresh();
        }

        /// <summary>
        /// Reads only the first word: numeric text parses directly, "on" and "in-delta" give 1, and
        /// anything else gives 0.
        /// </summary>
        private float ExtractNumberMM (string inStr)
        {
            inStr = inStr.Split(' ')[0].Trim();
            if (Helper.IsNumeric(inStr))
            {
                float outValue = float.Parse(inStr);
                return outValue;
            }
            else
            {
                float outValue=0.0f;
                switch (inStr.ToLower())
                {
                    case "off":
                    case "in-line":
                        outValue = 0;
                        break;
                    case "on":
                    case "in-delta":
                        outValue = 1;
                        break;
                    default:
                        outValue = 0;
                        break;

                }
                return outValue;
            }

        }


        /// <summary>
        /// Holds the result of the last commit for the EditCommitted handler to read.
        /// </summary>
        public string NewValue
        { 
            get; set;
        }

        /// <summary>
        /// Only hides the control; the widgets and NewValue keep their state.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Hide();

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            blockCellChangePost = false;
            switch(edited)
            {
                case EditedType.NumberFromList:
                        // Takes the first checked item; the ItemCheck handler keeps at most one
                        // item checked. With none checked there is nothing to commit.
                        if (clstSelector.CheckedItems.Count == 0)
                            return;
                        NewValue = clstSelector.CheckedItems[0].ToString();
                    break;
                case EditedType.NumberFromTextbox:
                    NewValue = txtEditBox.Text;
                    // The range is checked only when limits were loaded, e.g. Min 0, Max 100 and
                    // entry "150" shows a range error; non-numeric text shows an entry error. Both
                    // cases still build NewValue but block the event.
                    if (Min!=0 || Max!=0)
                    {
                        try
                        {
                            double test = double.Parse(NewValue);
                            if (test>Max || test<Min)
                            {
                                MessageBox.Show(string.Format("Value {0} is outside of the limit range {1} to {2}", test, Min, Max), "Range Error");
                                blockCellChangePost = true;
                            }
                        }
                        catch
                        {
                            MessageBox.Show("Value entered Invalid", "Entry Error");
                            blockCellChangePost = true;
                        }
                    }
                    // e.g. an origin of "5.0" and a typed "7" give "7.0".
                    if (originHasPoint && !NewValue.Contains("."))
                        NewValue += ".0";
                    break;
                case EditedType.DateTime:
                    // The culture-formatted value: a time-only value keeps the long time (with any
                    // AM/PM designator) and a date-only value the short date.
                    NewValue = dtpDateTime.Value.ToString();
                    if (!isDate)
                        NewValue = dtpDateTime.Value.ToLongTimeString();
                    if (!isTime)
                        NewValue = dtpDateTime.Value.ToShortDateString();
                    break;
                case EditedType.None:
                default:
                    break;
            }
            // The unit follows a space, e.g. "7.0" with unit "kW" gives "7.0 kW".
            if (lblUnit.Text != "")
                NewValue += " " + lblUnit.Text;
            // Commit stays disabled until the next widget change.
            btnSave.Enabled = false;
            OnEditCommitted(EventArgs.Empty);
        }

        private void txtEditBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (textEditting)
                return;
            // Outside free-text mode, only control keys, digits and a single '.' get through, and
            // '.' only when isDecimal is set.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.')) e.Handled = true;
            // only allow one decimal point
            if (e.KeyChar == '.' && (sender as TextBox).Text.IndexOf('.') > -1) e.Handled = true;
            if (e.KeyChar == '.' && !isDecimal) e.Handled = true;

        }

        /// <summary>
        /// Marks the picker as the source of the edit.
        /// </summary>
        private void dtpDateTime_ValueChanged(object sender, EventArgs e)
        {
            btnSave.Enabled = true;
            edited = EditedType.DateTime;
        }

        private void txtEditBox_TextChanged(object sender, EventArgs e)
        {
            // Also fires when Prime assigns the text; Prime then disables Commit again.
            btnSave.Enabled = true;
            edited = EditedType.NumberFromTextbox;
        }

        /// <summary>
        /// Unchecks every other item so the list acts as a single choice; each SetItemChecked call
        /// re-enters this handler.
        /// </summary>
        private void clstSelector_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            for(int i=0;i<clstSelector.Items.Count;i++)
                if (i!=e.Index) clstSelector.SetItemChecked(i, false);
        }

        /// <summary>
        /// Finds the item under the mouse pointer, flips its check state and marks the list as the
        /// source of the edit.
        /// </summary>
        private void clstSelector_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < clstSelector.Items.Count; i++)
            {
                if (clstSelector.GetItemRectangle(i).Contains(clstSelector.PointToClient(Cursor.Position)))
                {
                    // The new state is set once the list has finished with the click: Mono flips an
                    // item clicked where the list was last clicked by itself, after this handler.
                    int clicked = i;
                    switch (clstSelector.GetItemCheckState(i))
                    {
                        case CheckState.Checked:
                            BeginInvoke((Action)(() => clstSelector.SetItemCheckState(clicked, CheckState.Unchecked)));
                            break;
                        case CheckState.Unchecked:
                        case CheckState.Indeterminate:
                            BeginInvoke((Action)(() => clstSelector.SetItemCheckState(clicked, CheckState.Checked)));
                            break;
                    }
                    btnSave.Enabled = true;
                    edited = EditedType.NumberFromList;

                }
            }
        }
    }
}
