/*
 * Shows a modal dialog for entering one function-code value in a DataGridView row, and also
 * computes step sizes and decimal places for parameter types. The main constructor reads the
 * current row's limits from columns 8 and 9 and its code from column 1, and stores the edited cell
 * in tc. SetVal must run afterwards to put the current value into the spin box. On OK,
 * button_OK_Click maps label values, checks the range, and sets retVal and nowValue, which the
 * caller reads through GetValue and GetFuncCodeSetData. ExtendedNumericUpDown adds an UpDown event
 * and keeps pending label text. The static getHaba overloads pin their ref arguments and dispatch
 * through Get_Haba to a VG7 or MEGA table.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace VGX_Dialog
{
    public partial class Dialog_FuncCodeSet : Form
    {
        /// <summary>
        /// Cell whose row supplied the limits. It stays null when the dialog is built with the
        /// default constructor or with a null cell, and CheckDecimal dereferences it.
        /// </summary>
        private DataGridViewTextBoxCell tc;

        /// <summary>
        /// Allowed range read from the row in the constructor. It can differ from the spin box's
        /// own Minimum and Maximum, which are set much wider, so the range is enforced in
        /// button_OK_Click instead.
        /// </summary>
        decimal maxVal;
        decimal minVal;

        /// <summary>
        /// Text result set by button_OK_Click: either a label such as "OFF" or the spin box value
        /// as a string. GetValue reformats it on each read.
        /// </summary>
        private string retVal;
        /// <summary>
        /// When true, the constructor and SetVal parse values as hexadecimal and the spin box shows
        /// hex.
        /// </summary>
        private bool hex_flg;
        /// <summary>
        /// Code that decides which label text the upper value 32767 or the lower value 0 stands
        /// for. It is compared with == in button_OK_Click and SetVal, but tested with bitwise &amp;
        /// in the constructor.
        /// </summary>
        private byte cancel_flg;//cancel記号フラグ true：有効　false：無効
        /// <summary>
        /// Numeric result of OK. Label values give 32767 or 0, and 999 gives 32767 for codes 1 and
        /// 3. It remains 0 when the dialog is cancelled after the main constructor.
        /// </summary>
        double nowValue;//現在の数値
        private ushort wInvZokusei;
        /// <summary>
        /// Selects Get_Haba_VG7 over Get_Haba_MEGA, and enables the up-arrow shortcut in
        /// FuncCodeSet_SpinBox_UpDown.
        /// </summary>
        private bool isVG7;

        /// <summary>
        /// Returns nowValue as button_OK_Click last set it. It is only meaningful after the dialog
        /// closed with DialogResult.OK.
        /// </summary>
        public double GetFuncCodeSetData
        {
            get
            {
                return nowValue;
            }
        }

        /// <summary>
        /// Reads or writes the spin box value directly. NumericUpDown rejects a value outside the
        /// control's Minimum and Maximum with ArgumentOutOfRangeException.
        /// </summary>
        public decimal ValueSpinBox
        {
            get
            {
                return FuncCodeSet_SpinBox.Value;
            }
            set
            {
                FuncCodeSet_SpinBox.Value = value;
            }
        }

        double dblMaxFrequency;					/*	最大周波数	*/
        int nInitSetVal;					/*	設定値2デフォルト	*/
        double dblCapacity;					/*	容量	*/

        /// <summary>
        /// Each read passes retVal through CheckDecimal and stores the result back. A numeric
        /// result is therefore padded to the spin box's DecimalPlaces, while label text passes
        /// through unchanged.
        /// </summary>
        public string GetValue
        {
            get
            {
                retVal = CheckDecimal(retVal);
                return retVal;
            }
        }

        /// <summary>
        /// Builds the dialog without a row. It is used by getHaba to reach Get_Haba, and it leaves
        /// tc null and cancel_flg 0.
        /// </summary>
        public Dialog_FuncCodeSet()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            hex_flg = false;
        }

        /// <summary>
        /// The order of steps matters. The flags are stored first, and the method returns early for
        /// a null cell. Otherwise it reads limits from the current row of the cell's grid, widens
        /// the spin box bounds, shows the code text, and attaches the UpDown handler.
        /// </summary>
        public Dialog_FuncCodeSet(DataGridViewTextBoxCell cell, bool h_flg, byte ma_flg,
                int tmpKeta,
                ushort tmpwInvZokusei,
                double tmpdblMaxFrequency,
                int tmpnInitSetVal,
                double tmpdblCapacity,
                bool isVG7)
        {
            InitializeComponent();
            hex_flg		= h_flg;
            cancel_flg	= ma_flg;
            nowValue	= 0;
            this.wInvZokusei = tmpwInvZokusei;
            this.dblMaxFrequency = tmpdblMaxFrequency;
            this.nInitSetVal = tmpnInitSetVal;
            this.dblCapacity = tmpdblCapacity;
            this.isVG7 = isVG7;

            // NumericUpDownAcceleration(5, ...) makes a held arrow button step by twice the
            // Increment after 5 seconds.
            FuncCodeSet_SpinBox.Accelerations.Add(new NumericUpDownAcceleration(5, FuncCodeSet_SpinBox.Increment * 2));

            // With no cell there are no row limits: tc stays null, DecimalPlaces keeps its
            // designer value, and the UpDown handler is not attached.
            if (cell == null)
                return;

            // tmpKeta sets how many decimal places the spin box shows. SetVal later overwrites
            // this from the text it receives.
            FuncCodeSet_SpinBox.DecimalPlaces = tmpKeta;
            FuncCodeSet_SpinBox.wInvCommFormat = this.wInvZokusei;

            // The limits come from the grid's current row, not necessarily the row of the cell
            // argument. The two are the same only when the passed cell is the current one.
            int nRow = cell.DataGridView.CurrentCell.RowIndex;

            // In hex mode columns 8 and 9 hold hex text. Convert.ToInt32(s, 16) throws
            // FormatException for text that is not hex, such as a label.
            if (hex_flg)
            {
                FuncCodeSet_SpinBox.Hexadecimal = true;

                // Example: a column 8 value of "FF" gives minVal 255.
                int readValue = Convert.ToInt32(cell.DataGridView.Rows[nRow].Cells[8].Value.ToString(), 16);
                minVal = (decimal)readValue;
                readValue = Convert.ToInt32(cell.DataGridView.Rows[nRow].Cells[9].Value.ToString(), 16);
                maxVal = (decimal)readValue;

                // The control's own bounds are set to ±4294967295, so typed values are not clamped
                // to the row limits. Out-of-range input therefore reaches the minVal/maxVal checks
                // in button_OK_Click.
                FuncCodeSet_SpinBox.Maximum = UInt32.MaxValue;
                FuncCodeSet_SpinBox.Minimum = (decimal)(-4294967295);
            }
            else
            {
                // Decides whether column 9 holds a label instead of a number. The & tests match
                // any code that shares a bit with the constant. Example: column 9 "OFF" with
                // cancel_flg 12 gives 12 & 4 = 4, so this branch is taken.
                if (cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "OFF" && ((cancel_flg & 4) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "OFF" && ((cancel_flg & 5) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Infinit" && ((cancel_flg & 7) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Test" && ((cancel_flg & 8) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Auto" && ((cancel_flg & 16) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "OFF" && ((cancel_flg & 17) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "OFF" && ((cancel_flg & 18) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "OFF" && ((cancel_flg & 19) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Inherit" && ((cancel_flg & 21) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Auto" && ((cancel_flg & 22) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "Cont." && ((cancel_flg & 23) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[9].Value.ToString() == "On/Off" && ((cancel_flg & 24) != 0)
                    )
                {
                    // With a label as the maximum, the upper limit becomes 32767, the value that
                    // button_OK_Click and SetVal use for upper-end labels. Column 8 must then be
                    // numeric for Decimal.Parse to succeed.
                    minVal = Decimal.Parse(cell.DataGridView.Rows[nRow].Cells[8].Value.ToString());
                    maxVal = Decimal.Parse("32767");

                }
                else if (cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "OFF" && ((cancel_flg & 6) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "OFF" && ((cancel_flg & 7) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "OFF" && ((cancel_flg & 8) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "Inherit" && ((cancel_flg & 9) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "Inherit" && ((cancel_flg & 16) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "Inherit" && ((cancel_flg & 17) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "IntDBR" && ((cancel_flg & 18) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "Decel" && ((cancel_flg & 19) != 0) ||
                    cell.DataGridView.Rows[nRow].Cells[8].Value.ToString() == "Meas" && ((cancel_flg & 20) != 0))
                {
                    // Column 8 holds a label such as "OFF" or "Inherit", so the lower limit
                    // becomes 0, the value used for lower-end labels. Column 9 must then parse as
                    // a decimal.
                    minVal = Decimal.Parse("0");
                    maxVal = Decimal.Parse(cell.DataGridView.Rows[nRow].Cells[9].Value.ToString());

                }
                else
                {
                    // Plain numeric row. Both columns must parse as decimals in the current
                    // culture, or Decimal.Parse throws FormatException.
                    minVal = Decimal.Parse(cell.DataGridView.Rows[nRow].Cells[8].Value.ToString());
                    maxVal = Decimal.Parse(cell.DataGridView.Rows[nRow].Cells[9].Value.ToString());
                }

                FuncCodeSet_SpinBox.Maximum = UInt32.MaxValue;
                FuncCodeSet_SpinBox.Minimum = (decimal)(-4294967295);
            }

            // Shows column 1 of the current row as the code name, with no check for a null value.
            label_Code.Text = cell.DataGridView.Rows[nRow].Cells[1].Value.ToString();

            // Kept for CheckDecimal.
            tc = cell;

            this.FormBorderStyle = FormBorderStyle.FixedSingle;

            // VG7Aでoff指定を範囲上限にする対応
            // イベント追加はここに限定(AttentionNote04530)
            this.FuncCodeSet_SpinBox.UpDown += FuncCodeSet_SpinBox_UpDown;
        }

        /// <summary>
        /// Validates and commits the spin box value. First, values 32767 and 0 are turned into
        /// label results for matching codes and close the dialog at once. Next the value is checked
        /// against maxVal and minVal, with exceptions for 999 and 0. Last, nowValue and retVal are
        /// set. Any range failure shows a warning and leaves the dialog open.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            bool minRange = false;
            bool maxRange = false;
            // 32767 is the upper-end label value. These codes return the label with nowValue 32767
            // and skip every range check. Codes not listed here fall through to the normal checks.
            if (this.FuncCodeSet_SpinBox.Value == 32767 && cancel_flg != 0)
            {
                // Example: cancel_flg 7 at 32767 returns "Infinit". Codes 1 and 3 return "999"
                // instead of a label.
                switch (cancel_flg)
                {
                    case 1:
                    case 3:
                        retVal = "999";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 4:
                    case 5:
                    case 11:
                    case 12:
                    case 13:
                        retVal = "OFF";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 7:
                        retVal = "Infinit";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 8:
                        retVal = "Test";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 10:
                    case 16:
                        retVal = "Auto";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 15:
                        retVal = "Inherit";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 17:
                        retVal = "Cont.";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 18:
                        retVal = "On/Off";
                        nowValue = 32767;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                }
            }
            // 0 is the lower-end label value. For these codes a value of 0 returns its label, or
            // "0" for codes 2, 3 and 5, without range checks.
            if (this.FuncCodeSet_SpinBox.Value == 0 && cancel_flg != 0)
            {
                switch (cancel_flg)
                {
                    case 2:
                    case 3:
                    case 5:
                        retVal = "0";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 6:
                    case 7:
                    case 8:
                        retVal = "OFF";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 9:
                    case 10:
                    case 11:
                        retVal = "Inherit";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 12:
                        retVal = "IntDBR";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 13:
                        retVal = "Decel";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                    case 14:
                        retVal = "Meas";
                        nowValue = 0;
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                        return;
                }
            }
            // VG7Aでoff指定を範囲上限にする対応
            // FuncCodeSet_SpinBox_UpDown分はダイアログUI側でblキャンセルで対応する(AttentionNote04530)

            if (cancel_flg != 0)
            {
                // For codes 1 and 3, 999 stays allowed above maxVal. Example with maxVal 500: the
                // value 600 fails the first check, and 1200 fails the second. The value 999 passes
                // all three checks and later becomes nowValue 32767.
                if (cancel_flg == 1 || cancel_flg == 3)
                {
                    // Above maxVal but below 999: out of range.
                    if (maxVal < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
                    {
                        if (Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) < 999)
                        {
                            maxRange = true;
                        }
                    }
                    // Anything over 999 is out of range for these codes, whatever maxVal is.
                    if (999 < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
                    {
                        maxRange = true;
                    }
                    // Above maxVal and not exactly 999: out of range. This also repeats the result
                    // of the two checks above.
                    if (maxVal < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
                    {
                        if (Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) != 999)
                        {
                            maxRange = true;
                        }
                    }
                }
                else
                {
                    // Other nonzero codes have no 999 exception, and any value over maxVal fails.
                    if (maxVal < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
                    {
                        maxRange = true;
                    }
                }
            }
            else if (maxVal < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
            {
                maxRange = true;
            }

            // For these codes 0 is allowed even below minVal. Example with minVal 5: the value 0
            // passes and 3 fails. Codes 0, 1, 4, 15, 16, 17 and 18 instead reject anything below
            // minVal, including 0.
            if (cancel_flg != 0 && cancel_flg != 1 && cancel_flg != 4 && cancel_flg != 15 && cancel_flg != 16 && cancel_flg != 17 && cancel_flg != 18)
            {
                // Positive value below minVal.
                if ((Decimal.Zero < Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()))
                    && (Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) < minVal))
                {
                    minRange = true;
                }
                // Any nonzero value below minVal, which also covers negative values that the check
                // above does not.
                if (Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) < minVal)
                {
                    if ((Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) != Decimal.Zero))
                    {
                        minRange = true;
                    }
                }
            }
            else if (Decimal.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) < minVal)
            {
                // Strict path: the value must be at least minVal.
                minRange = true;
            }

            // The warning text comes from the resource WarnMsg_OutOfRangeFuncCodeValue. Returning
            // here keeps the dialog open so the value can be corrected.
            if (minRange || maxRange)
            {
                ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
                return;
            }
            else
            {
                // Every range check passed. nowValue is now set from the spin box, and for codes 1
                // and 3 the value 999 is turned into 32767.
                if (cancel_flg != 0)
                {
                    if (cancel_flg == 1 || cancel_flg == 3 || cancel_flg == 4 || cancel_flg == 5 || cancel_flg == 7 || cancel_flg == 8 || cancel_flg == 10 || cancel_flg == 11 || cancel_flg == 12 || cancel_flg == 13 || cancel_flg == 15 || cancel_flg == 16 || cancel_flg == 17 || cancel_flg == 18)
                    {
                        // Example: cancel_flg 1 with 999 gives nowValue 32767, while 42 gives 42.
                        // A code missing from both lists, such as 19, leaves nowValue unchanged.
                        if (double.Parse(this.FuncCodeSet_SpinBox.Value.ToString()) == 999)
                        {
                            nowValue = 32767;
                        }
                        else
                        {
                            nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString());
                        }
                    }
                    else if (cancel_flg == 2 || cancel_flg == 6 || cancel_flg == 9 || cancel_flg == 14)
                    {
                        // Codes whose label sits at 0 take the value as it is.
                        nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString());
                    }
                }
                else
                {
                    // Rounds through text at 0 to 3 decimal places. Example: DecimalPlaces 2 and
                    // Value 1.456 give "1.46", then 1.46. More than 3 places leaves nowValue
                    // unchanged.
                    switch (FuncCodeSet_SpinBox.DecimalPlaces)
                    {
                        case 0:
                            nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString("0"));
                            break;
                        case 1:
                            nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString("0.0"));
                            break;
                        case 2:
                            nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString("0.00"));
                            break;
                        case 3:
                            nowValue = double.Parse(this.FuncCodeSet_SpinBox.Value.ToString("0.000"));
                            break;
                    }
                }

                // retVal is the full decimal text, not the rounded nowValue. GetValue reformats it
                // later.
                retVal = this.FuncCodeSet_SpinBox.Value.ToString();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Leaves retVal and nowValue as they were, so callers should check DialogResult first.
        /// </summary>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Loads a value, given as text, into the spin box. It derives DecimalPlaces from the text,
        /// turns a known label into 32767 or 0, sets Value, and sets the label text again. Label
        /// text only shows through the spin box's pending-label flags in its Text setter. Must run
        /// after the main constructor so that cancel_flg and hex_flg are set.
        /// </summary>
        public void SetVal(string val)
        {
            // Decimal places equal the number of characters after the first '.'. Example: "12.50"
            // has the dot at index 2 and length 5, giving 5 - 2 - 1 = 2 places. A label has no dot
            // and gets 0.
            int index = val.IndexOf('.');
            if (index >= 0)
            {
                int length = val.Length;
                FuncCodeSet_SpinBox.DecimalPlaces = length - index - 1;
            }
            else
            {
                FuncCodeSet_SpinBox.DecimalPlaces = 0;
            }

            // Upper-end labels, only for their matching codes. Each one sets val to 32767 and
            // sends the label to Text, which makes it pending in ExtendedNumericUpDown.
            if (val == "OFF" && (cancel_flg == 4 || cancel_flg == 5 || cancel_flg == 11 || cancel_flg == 12 || cancel_flg == 13))
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "OFF";
            }
            else if (val == "Infinit" && cancel_flg == 7)
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "Infinit";
            }
            else if (val == "Test" && cancel_flg == 8)
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "Test";
            }
            else if (val == "Auto" && (cancel_flg == 10 || cancel_flg == 16))
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "Auto";
            }
            else if (val == "Inherit" && cancel_flg == 15)
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "Inherit";
            }
            else if (val == "Cont." && cancel_flg == 17)
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "Cont.";
            }
            else if (val == "On/Off" && cancel_flg == 18)
            {
                val = "32767";
                this.FuncCodeSet_SpinBox.Text = "On/Off";
            }

            // Lower-end labels become 0 in the same way. An "OFF" under codes 4, 5 and 11–13 was
            // already changed to "32767" above, so it does not match here.
            if (val == "OFF" && (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8))
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "OFF";
            }
            else if (val == "Inherit" && (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11))
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Inherit";
            }
            else if (val == "IntDBR" && cancel_flg == 12)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "IntDBR";
            }
            else if (val == "Decel" && cancel_flg == 13)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Decel";
            }
            else if (val == "Meas" && cancel_flg == 14)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Meas";
            }

            // A label that did not match its code stays as text here. It then makes
            // Convert.ToInt32 or Decimal.Parse throw FormatException.
            if (this.hex_flg)
            {
                int readValue = Convert.ToInt32(val, 16);
                this.FuncCodeSet_SpinBox.Value = (decimal)readValue;
            }
            else
            {
                // The value must lie within the spin box's ±4294967295 bounds, or NumericUpDown
                // throws ArgumentOutOfRangeException.
                this.FuncCodeSet_SpinBox.Value = Decimal.Parse(val);
            }

            // Sets the label again after Value changed, for the lower-end codes. A plain "0"
            // passed in under these codes also shows its label. Example: SetVal("0") with
            // cancel_flg 9 shows "Inherit".
            if (val == "0" && (cancel_flg == 6 || cancel_flg == 7 || cancel_flg == 8))
            {
                this.FuncCodeSet_SpinBox.Text = "OFF";
            }
            else if (val == "0" && (cancel_flg == 9 || cancel_flg == 10 || cancel_flg == 11))
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Inherit";
            }
            else if (val == "0" && cancel_flg == 12)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "IntDBR";
            }
            else if (val == "0" && cancel_flg == 13)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Decel";
            }
            else if (val == "0" && cancel_flg == 14)
            {
                val = "0";
                this.FuncCodeSet_SpinBox.Text = "Meas";
            }
        }

        /// <summary>
        /// <バグ修正>2011/06/23
        /// 小数値の値が四捨五入されて戻ってきてしまう問題に対応 。
        /// これが原因で小数点の「3時間5分」が「3時間5．0」と返却されていた。
        /// </summary>
        public string CheckDecimal(string value)
        {
            // Needs tc to be set by the main constructor with a non-null cell. Otherwise this line
            // throws NullReferenceException, which also happens on every GetValue read.
            int nRow = tc.DataGridView.CurrentCell.RowIndex;

            double chkVal;
            string retVal;
            // Numeric text is reformatted, and anything else, such as "OFF", is returned
            // unchanged.
            if (double.TryParse(value, System.Globalization.NumberStyles.Any, null, out chkVal))
            {
                // Builds a format of "0" followed by DecimalPlaces zeros after a dot. Example: 2
                // places gives "0.00", so "3.5" becomes "3.50".
                string format = "0";
                byte cnt = byte.Parse(FuncCodeSet_SpinBox.DecimalPlaces.ToString());
                if (cnt != 0)
                {
                    format += ".";
                    for (int i = 0; i < cnt; i++)
                    {
                        format += "0";
                    }
                }
                double d = double.Parse(value);
                // double.ToString(format) rounds to the given places, for example 1.005 with
                // "0.00", and uses the current culture's decimal separator.
                retVal = d.ToString(format);

            }
            else
            {
                // Non-numeric text is passed back as it is.
                retVal = value;
            }

            return retVal;
        }
        /*******************************************************************************
        !
        !  機　能　　：　変更幅の取得
        !
        !  バージョン：　１．００
        !
        !  説　明　　：　なし
        !
        !  返り値　　：　double         ：　変更幅
        !
        !  引き数　　：　unsigned short　　　    nData_Syu　　：　対象パラメータ
        !
        !  注　意　　：　なし
        !
        *******************************************************************************/
        /// <summary>
        /// 変更幅を取得するメソッド（pdrSaki_Data1・pnSaki_Data2はポインタなので不要のためdblMaxFrequencyから先はオプション化）
        /// パラメータによって出る変更幅が違うのでnData_Syuを元に出す
        /// </summary>
        /// <param name="nData_Syu">対象パラメータ</param>
        /// <param name="drMoto_Data2">元値</param>
        /// <param name="bHaba">変更幅区別</param>
        /// <param name="dblMaxFrequency">最大周波数</param>
        /// <param name="nFactorySValue">設定2デフォルト</param>
        /// <param name="dblCapacity">容量</param>
        /// <param name="pnSyousu">小数点桁</param>
        /// <returns></returns>
        public static double getHaba(ushort nData_Syu, double drMoto_Data2, bool bHaba, double dblMaxFrequency,
            int nFactorySValue, double dblCapacity, ref int pnSyousu, bool bVg7)
        {
            // Throwaway locals stand in for the outputs of the full overload. Only the step size
            // and pnSyousu reach the caller, and nMoto_Data1 is passed as 0.
            double pdrSaki_Data1 = 0;
            ushort pnSaki_Data2 = 0;
            ushort pwZokusei = 0;
            char pszOutVal = ' ';

            // Because these locals exist, the pointers that Get_Haba receives are non-null, so the
            // drMoto_Data2 threshold blocks run. With nMoto_Data1 0, any decoded pdrSaki_Data1
            // value is 0.
            return getHaba(nData_Syu, 0, ref pdrSaki_Data1, drMoto_Data2, ref pnSaki_Data2, ref pwZokusei, bHaba, ref pszOutVal,
            dblMaxFrequency, nFactorySValue, dblCapacity, ref pnSyousu, bVg7);
        }

        /// <summary>
        /// Pins each ref argument so its address can be handed to Get_Haba as a raw pointer. The
        /// pointers are valid only inside the fixed blocks, and values written through them land in
        /// the caller's variables.
        /// </summary>
        public static unsafe double getHaba(ushort nData_Syu, ushort nMoto_Data1, ref double pdrSaki_Data1, double drMoto_Data2, ref ushort pnSaki_Data2, ref ushort pwZokusei, bool bHaba, ref char pszOutVal,
            double dblMaxFrequency, int nFactorySValue, double dblCapacity, ref int pnSyousu, bool bVg7)
        {
            // The ref arguments are never null, so the pointers taken here are non-null.
            fixed (double* p1 = &pdrSaki_Data1)
            fixed (ushort* p2 = &pnSaki_Data2)
            fixed (ushort* p3 = &pwZokusei)
            fixed (char* szStr = &pszOutVal){
            fixed (int* p = &pnSyousu)
            {
                // A throwaway dialog is built with the default constructor just to carry isVG7
                // into the instance method. The object initializer sets isVG7 after the
                // constructor runs.
                return new Dialog_FuncCodeSet(){ isVG7 = bVg7 }.Get_Haba(nData_Syu, nMoto_Data1, p1, drMoto_Data2, p2, p3, bHaba, szStr,
                    dblMaxFrequency, nFactorySValue, dblCapacity, p);
            }
            }}
     
        /// <summary>
        /// ここからの変更幅を取得するメソッドに分けてますが、値が必要な時はポインタに代入して返す
        /// </summary>
        /// <param name="nData_Syu">対象パラメータ</param>
        /// <param name="nMoto_Data1">元値</param>
        /// <param name="pdrSaki_Data1">保存用double</param>
        /// <param name="drMoto_Data2">1．PowerONの時の先頭・ソフト番号データ・・・ドロップ相違、F54、F55、F608-10専用2．変更幅</param>
        /// <param name="pnSaki_Data2">保存用ushort</param>
        /// <param name="pwZokusei">保存用ushort</param>
        /// <param name="bHaba">変更幅フラグ</param>
        /// <param name="pszOutVal">変更幅の値</param>
        /// <param name="dblMaxFrequency">最大周波数</param>
        /// <param name="nFactorySValue">設定2デフォルト</param>
        /// <param name="dblCapacity">容量</param>
        /// <param name="nSyousu">小数点桁</param>
        /// <returns></returns>
        private unsafe double Get_Haba(ushort nData_Syu, ushort nMoto_Data1, double *pdrSaki_Data1, double drMoto_Data2, ushort *pnSaki_Data2, ushort *pwZokusei, bool bHaba, char *pszOutVal,
            double dblMaxFrequency, int nFactorySValue, double dblCapacity, int *nSyousu)
        {
            // Selects which step table applies. Both branches write the decimal places through
            // nSyousu and return the step.
            if (isVG7)
            {
                return Get_Haba_VG7(nData_Syu, nMoto_Data1, pdrSaki_Data1, drMoto_Data2, pnSaki_Data2, pwZokusei, bHaba, pszOutVal,
                dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
            }
            else
            {
                return Get_Haba_MEGA(nData_Syu, nMoto_Data1, pdrSaki_Data1, drMoto_Data2, pnSaki_Data2, pwZokusei, bHaba, pszOutVal,
                dblMaxFrequency, nFactorySValue, dblCapacity, nSyousu);
            }
        }

        private unsafe double Get_Haba_VG7(ushort nData_Syu, ushort nMoto_Data1, double *pdrSaki_Data1, double drMoto_Data2, ushort *pnSaki_Data2, ushort *pwZokusei, bool bHaba, char *pszOutVal,
            double dblMaxFrequency, int nFactorySValue, double dblCapacity, int *nSyousu)
        {
            double drTempHaba = 0;
            // Every case below assigns nTempSyousu, so the incoming *nSyousu is always replaced.
            int nTempSyousu = *nSyousu;

            // Only the low byte of nData_Syu picks the case. Example: 0x0125 & 0x00ff = 0x25.
            int nData_Base = (int)(nData_Syu & 0x00ff);         /* パラメータ nData_Syu-> nData_Base*/

            // Maps the parameter type to a step and a number of decimal places. Example:
            // DATA_OPE_2 gives step 0.01 with 2 places.
            switch (nData_Base)
            {
                case (int)DATA_INDEX.DATA_OPE_1:		/* 機外操作条件設定アドレス */
                case (int)DATA_INDEX.DATA_RS485_1:		/* RS485設定アドレス */
                case (int)DATA_INDEX.DATA_RTC_3:		/* RTC */
                    drTempHaba = (0.1);
                    nTempSyousu = (1);
                    break;
                case (int)DATA_INDEX.DATA_OPE_2:		/* 本体操作ﾊﾟﾈﾙ操作条件設定2アドレス */
                case (int)DATA_INDEX.DATA_RS485_2:		/* RS485設定アドレス */
                case (int)DATA_INDEX.DATA_GENMEN_2:		/* 減免キャンセル2アドレス */
                    drTempHaba = (0.01);
                    nTempSyousu = (2);
                    break;
                case (int)DATA_INDEX.DATA_OPE_3:		/* 本体操作ﾊﾟﾈﾙ操作条件設定3アドレス */
                case (int)DATA_INDEX.DATA_RS485_3:		/* RS485設定アドレス */
                    drTempHaba = (0.001);
                    nTempSyousu = (3);
                    break;
                case (int)DATA_INDEX.DATA_INV_TYPE:		/* 機種アドレス */

                    drTempHaba = 2;
                    nTempSyousu = 0;
                    break;
                case (int)DATA_INDEX.DATA_KASOKU:		/* 加速時間１２０アドレス */

                    // Negative values use the absolute value. An exact boundary drops to the
                    // smaller step when bHaba is true. Example: -10 with bHaba true gives 0.01 and
                    // 2 places, and with bHaba false gives 0.1 and 1 place.
                    if (drMoto_Data2 < 0)
                    {
                        drTempHaba = 0.01;
                        nTempSyousu = 0;
                        if ((Math.Abs(drMoto_Data2) < 10) || (Math.Abs((drMoto_Data2)) == 10 && bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (Math.Abs(drMoto_Data2) < 100 || (Math.Abs(drMoto_Data2) == 100 && bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else if (Math.Abs(drMoto_Data2) < 1000 || (Math.Abs(drMoto_Data2) == 1000 && bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                    }
                    else
                    {
                        // Non-negative values go the opposite way at the boundary. Example: 10
                        // with bHaba false gives 0.01, and with bHaba true gives 0.1. Values above
                        // 1000, or 1000 with bHaba true, give 10.
                        drTempHaba = 0.01;
                        nTempSyousu = 0;
                        if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                case (int)DATA_INDEX.DATA_DECKASOKU:		/* 減速時間１２０アドレス */

                    // Uses thresholds ten times larger than for acceleration. Example: 250 gives
                    // 0.1 and 1 place. Without pnSaki_Data2 the step stays 0.01 with 0 places.
                    drTempHaba = 0.01;
                    nTempSyousu = 0;
                    if (pnSaki_Data2 != null)
                    {

                        if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && !bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                case (int)DATA_INDEX.DATA_MOKU_SYOKI:		/* 目標値　初期値アドレス */

                    drTempHaba = 0.1;
                    nTempSyousu = 1;
                    break;
                case (int)DATA_INDEX.DATA_SIM:				/* 簡単シミュレーション */

                    // The encoded word nMoto_Data1 holds a 14-bit magnitude in its low bits and a
                    // 2-bit scale in its top bits.
                    drTempHaba = 0.001;
                    nTempSyousu = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = (nMoto_Data1 & 0x3fff);

                        // Example: 0x4064 has scale bits 1 and magnitude 100, so pdrSaki_Data1
                        // becomes 1.0 with step 0.01 and 2 places.
                        switch ((nMoto_Data1) >> 14 & 0x03)
                        {
                            case 0:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.001;
                                nTempSyousu = 3;
                                drTempHaba = 0.001;
                                break;
                            case 1:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.01;
                                nTempSyousu = 2;
                                drTempHaba = 0.01;
                                break;
                            case 2:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.1;
                                nTempSyousu = 1;
                                drTempHaba = 0.1;
                                break;
                            case 3:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 1.0;
                                nTempSyousu = 0;
                                drTempHaba = 1;
                                break;
                        }
                    }

                    // When pnSaki_Data2 is given, this block replaces the step chosen from the
                    // scale bits with one based on drMoto_Data2. Example: 50 gives 0.01 and 2
                    // places.
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && !bHaba))
                        {
                            drTempHaba = 0.001;
                            nTempSyousu = 3;
                        }
                        else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                // Any other parameter type steps by 1 with no decimal places.
                default:
                    drTempHaba = 1.0;
                    nTempSyousu = (0);
                    break;
            }

            // ポインタに小数点桁代入
            *nSyousu = nTempSyousu;
            // 変更幅を返す
            return drTempHaba;
        }

        private unsafe double Get_Haba_MEGA(ushort nData_Syu, ushort nMoto_Data1, double *pdrSaki_Data1, double drMoto_Data2, ushort* pnSaki_Data2, ushort* pwZokusei, bool bHaba, char* pszOutVal,
            double dblMaxFrequency, int nFactorySValue, double dblCapacity, int* nSyousu)
        {
            double drTempHaba = 0;
            // As in the VG7 table, every case assigns nTempSyousu, so the incoming value is
            // replaced.
            int nTempSyousu = *nSyousu;

            // Example: 0x0125 selects case 37 below.
            int nData_Base = (int)(nData_Syu & 0x00ff);         /* パラメータ nData_Syu-> nData_Base*/

            switch (nData_Base)
            {
                // Fixed steps for numbered parameter types. Odd and even neighbours such as 3 and
                // 4 share a step of 0.1 with 1 place.
                case 1:
                case 20:
                case 28:
                case 33:
                case 35:
                    drTempHaba = (1);
                    nTempSyousu = (0);
                    break;
                case 3:
                    drTempHaba = (0.1);
                    nTempSyousu = (1);
                    break;
                case 5:
                    drTempHaba = (0.01);
                    nTempSyousu = (2);
                    break;
                case 7:
                    drTempHaba = (0.001);
                    nTempSyousu = (3);
                    break;
                case 9:
                    drTempHaba = (2);
                    nTempSyousu = (0);
                    break;
                case 22:
                    drTempHaba = (0.01);
                    nTempSyousu = (2);
                    break;
                case 2:
                case 29:
                    drTempHaba = (1);
                    nTempSyousu = (0);
                    break;
                case 4:
                    drTempHaba = (0.1);
                    nTempSyousu = (1);
                    break;
                case 6:
                    drTempHaba = (0.01);
                    nTempSyousu = (2);
                    break;
                case 8:
                    drTempHaba = (0.001);
                    nTempSyousu = (3);
                    break;
                case 10:
                    drTempHaba = (1);
                    nTempSyousu = (0);
                    break;
                case 11:
                    nTempSyousu = (2);
                    drTempHaba = (0.01);
                    break;
                // Sign and bHaba are both checked. Example: 10 with bHaba true skips the first
                // branch and gives 0.1. -10 with bHaba false fails the -10 test and gives 0.1 from
                // the -100 branch.
                case (int)DATA_INDEX.DATA_KASOKU:		/* 加速時間１２０アドレス */

                    drTempHaba = 0.01;
                    nTempSyousu = 0;
                    if ((drMoto_Data2 >= 0 && drMoto_Data2 < 10) || (drMoto_Data2 == 10 && !bHaba))
                    {
                        drTempHaba = 0.01;
                        nTempSyousu = 2;
                    }
                    else if (((drMoto_Data2 >= 0 && drMoto_Data2 < 100) || (drMoto_Data2 == 100 && !bHaba)))
                    {
                        drTempHaba = 0.1;
                        nTempSyousu = 1;
                    }
                    else if (((drMoto_Data2 >= 0 && drMoto_Data2 < 1000) || (drMoto_Data2 == 1000 && !bHaba)))
                    {
                        drTempHaba = 1;
                        nTempSyousu = 0;
                    }
                    else if ((drMoto_Data2 < 0 && drMoto_Data2 > -10) || (drMoto_Data2 == -10 && bHaba))
                    {
                        drTempHaba = 0.01;
                        nTempSyousu = 2;
                    }
                    else if ((drMoto_Data2 < 0 && drMoto_Data2 > -100) || (drMoto_Data2 == -100 && bHaba))
                    {
                        drTempHaba = 0.1;
                        nTempSyousu = 1;
                    }
                    else if ((drMoto_Data2 < 0 && drMoto_Data2 > -1000) || (drMoto_Data2 == -1000 && bHaba))
                    {
                        drTempHaba = 1;
                        nTempSyousu = 0;
                    }
                    else
                    {
                        // Reached for magnitudes of 1000 and above that no boundary case caught,
                        // for example 5000 or -2000.
                        drTempHaba = 10;
                        nTempSyousu = 0;
                    }
                    break;
                case (int)DATA_INDEX.DATA_DECKASOKU:		/* 減速時間１２０アドレス */

                    // Unlike the VG7 table, deceleration here always steps by 1 with no decimal
                    // places.
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                case 14:
                case 15:
                case 16:
                case 17:
                case 18:
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                // Step 0.01 paired with 0 decimal places, as the table gives it.
                case 19:
                    drTempHaba = 0.01;
                    nTempSyousu = 0;
                    break;
                case 21:
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                case 23:
                    drTempHaba = 0.01;
                    nTempSyousu = 2;
                    break;
                case 24:
                    drTempHaba = 0.01;
                    nTempSyousu = 0;
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && !bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                // A step of 0 is returned for this type.
                case 25:
                    drTempHaba = 0;
                    nTempSyousu = 0;
                    break;
                case 26:
                case 27:
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                // Scale bits give steps from 0.01 to 10. Example: 0x8005 has scale bits 2 and
                // magnitude 5, so pdrSaki_Data1 becomes 5 with step 1.
                case 37:

                    drTempHaba = 0.01;
                    nTempSyousu = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = (nMoto_Data1 & 0x3fff);
                        switch ((nMoto_Data1) >> 14 & 0x03)
                        {
                            case 0:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.01;
                                nTempSyousu = 2;
                                drTempHaba = 0.01;
                                break;
                            case 1:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.1;
                                nTempSyousu = 1;
                                drTempHaba = 0.1;
                                break;
                            // Scales 2 and 3 keep the 0 places set before the inner switch.
                            case 2:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 1.0;
                                drTempHaba = 1;
                                break;
                            case 3:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 10.0;
                                drTempHaba = 10;
                                break;
                        }
                    }
                    // As elsewhere, a non-null pnSaki_Data2 replaces the step with one based on
                    // drMoto_Data2. Example: 1500 gives 1 with 0 places.
                    if (pnSaki_Data2 != null)
                    {

                        if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else  if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && !bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                case 40:
                case 41:
                case 42:
                case 43:
                case 44:
                case 60:
                case 61:
                case 62:
                case 63:
                case 64:
                case 95:
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                // Same decoding and thresholds as the VG7 simulation case, with steps from 0.001
                // to 1.
                case 45:

                    drTempHaba = 0.001;
                    nTempSyousu = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = (nMoto_Data1 & 0x3fff);
                        switch ((nMoto_Data1) >> 14 & 0x03)
                        {
                            case 0:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.001;
                                nTempSyousu = 3;
                                drTempHaba = 0.001;
                                break;
                            case 1:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.01;
                                nTempSyousu = 2;
                                drTempHaba = 0.01;
                                break;
                            case 2:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.1;
                                nTempSyousu = 1;
                                drTempHaba = 0.1;
                                break;
                            case 3:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 1.0;
                                nTempSyousu = 0;
                                drTempHaba = 1;
                                break;
                        }
                    }
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 10 || (drMoto_Data2 == 10 && !bHaba))
                        {
                            drTempHaba = 0.001;
                            nTempSyousu = 3;
                        }
                        else if (drMoto_Data2 < 100 || (drMoto_Data2 == 100 && !bHaba))
                        {
                            drTempHaba = 0.01;
                            nTempSyousu = 2;
                        }
                        else if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                // Scale bits give steps from 0.1 to 100. Example: scale bits 3 with magnitude 2
                // give pdrSaki_Data1 200 and step 100.
                case 93:
                    drTempHaba = 0.1;
                    nTempSyousu = 0;
                    if (pdrSaki_Data1 != null)
                    {
                        *pdrSaki_Data1 = (nMoto_Data1 & 0x3fff);
                        switch ((nMoto_Data1) >> 14 & 0x03)
                        {
                            case 0:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 0.1;
                                nTempSyousu = 1;
                                drTempHaba = 0.1;
                                break;
                            case 1:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 1.0;
                                nTempSyousu = 0;
                                drTempHaba = 1;
                                break;
                            case 2:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 10.0;
                                nTempSyousu = 0;
                                drTempHaba = 10;
                                break;
                            case 3:
                                *pdrSaki_Data1 = *pdrSaki_Data1 * 100.0;
                                nTempSyousu = 0;
                                drTempHaba = 100;
                                break;
                        }
                    }
                    // Thresholds run from 1000 to 100000. Example: 5000 gives 1 with 0 places, and
                    // 200000 gives 100.
                    if (pnSaki_Data2 != null)
                    {
                        if (drMoto_Data2 < 1000 || (drMoto_Data2 == 1000 && !bHaba))
                        {
                            drTempHaba = 0.1;
                            nTempSyousu = 1;
                        }
                        else if (drMoto_Data2 < 10000 || (drMoto_Data2 == 10000 && !bHaba))
                        {
                            drTempHaba = 1;
                            nTempSyousu = 0;
                        }
                        else if (drMoto_Data2 < 100000 || (drMoto_Data2 == 100000 && !bHaba))
                        {
                            drTempHaba = 10;
                            nTempSyousu = 0;
                        }
                        else
                        {
                            drTempHaba = 100;
                            nTempSyousu = 0;
                        }
                    }
                    break;
                case 125:
                case 126:
                case 127:
                    drTempHaba = 1;
                    nTempSyousu = 0;
                    break;
                // Unlisted types step by 1 with no decimal places.
                default:
                    drTempHaba = 1.0;
                    nTempSyousu = (0);
                    break;
            }

            // ポインタに小数点桁代入
            *nSyousu = nTempSyousu;
            // 変更幅を返す
            return drTempHaba;
        }
        #region IME Property

        /// <summary>
        /// Enter in the spin box runs the same validation as the OK button. On a range failure the
        /// dialog stays open.
        /// </summary>
        private void FuncCodeSet_SpinBox_KeyDown(object sender, KeyEventArgs e)
        {
            System.Windows.Forms.Keys key = e.KeyCode;
            if (key == Keys.Return)
            {
                this.button_OK_Click(sender, e);
            }
        }

        private void FuncCodeSet_SpinBox_Leave(object sender, EventArgs e)
        {
            NumericUpDown numeric = (NumericUpDown)sender;
        }

        #endregion IME Property

        // VG7Aでoff指定を範囲上限にする対応
        // イベント追加はここに限定(AttentionNote04530)
        #region FuncCodeSet_SpinBox_UpDown
        private void FuncCodeSet_SpinBox_UpDown(object sender, ExtendedNumericUpDown.UpDownEventArgs e)
        {
            // With VG7 and code 17, pressing up at 32767 commits the "Cont." label through
            // button_OK_Click and closes the dialog. Handled is not set, so base.UpButton still
            // runs afterwards.
            if(isVG7 && cancel_flg == 17 && e.Up && FuncCodeSet_SpinBox.Value == 32767)
            {
                this.button_OK_Click(this.button_OK, null);
            }
        }
        #endregion
        /// <summary>
        /// NumericUpDown subclass that raises UpDown before each arrow step. Its Text setter can
        /// show label text while Value keeps the matching number.
        /// </summary>
        public class ExtendedNumericUpDown : NumericUpDown
        {
            /// <summary>
            /// Carries the step direction. A handler can set Handled to stop the base step.
            /// </summary>
            public class UpDownEventArgs : EventArgs
            {
                private bool handled;

                private readonly bool up;

                internal UpDownEventArgs(bool up)
                {
                    this.up = up;
                }

                /// <summary>
                /// Set to true by a handler to cancel the base UpButton or DownButton call.
                /// </summary>
                public bool Handled
                {
                    get
                    {
                        return handled;
                    }
                    set
                    {
                        handled = value;
                    }
                }

                public bool Up
                {
                    get
                    {
                        return up;
                    }
                }
            }

            public delegate void UpDownEventHandler(object sender, ExtendedNumericUpDown.UpDownEventArgs e);

            /// <summary>
            /// Raised on every arrow step, before the value changes.
            /// </summary>
            public event UpDownEventHandler UpDown;

            /// <summary>
            /// Handlers run first. The base step runs unless a handler set Handled.
            /// </summary>
            public override void DownButton()
            {
                UpDownEventArgs e = new UpDownEventArgs(false);

                if (UpDown != null)
                    UpDown(this, e);

                if (!e.Handled)
                    base.DownButton();
            }

            /// <summary>
            /// Same as DownButton, with Up set to true. FuncCodeSet_SpinBox_UpDown relies on this
            /// to see the value before the step.
            /// </summary>
            public override void UpButton()
            {
                UpDownEventArgs e = new UpDownEventArgs(true);

                if (UpDown != null)
                    UpDown(this, e);

                if (!e.Handled)
                    base.UpButton();
            }

            /// <summary>
            /// Receives tmpwInvZokusei from the dialog's main constructor.
            /// </summary>
            public ushort wInvCommFormat = 1;

            #region 16進数の表示変更 [保留]

            /// <summary>
            /// In decimal mode, assigning a label such as "OFF" does not change the shown text; it
            /// only sets a pending flag. The next assignment, whatever its value, shows that label
            /// instead and clears the flag. An assignment of plain text shows that text.
            /// </summary>
            public override string Text
            {
                get
                {
                    return base.Text;
                }
                set
                {
                    // In hex mode the shown text gets a "0x" prefix. Any label handling is skipped
                    // here.
                    if (this.Hexadecimal)
                    {
                        try
                        {
                            // 16進数入力時は値チェック入れる（Exceptionを投げる）
                            Convert.ToInt32(base.Text, 16);
                        }
                        catch
                        {
                            // Fires when the text shown before this assignment is not valid hex.
                            // The new text is still written afterwards.
                            ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_OutOfRangeFuncCodeValue);
                        }
                        // Example: a value of "FF" shows as "0xFF".
                        base.Text = "0x" + value;
                    }
                    else
                    {
                        // A pending label takes precedence over the value being assigned, which is
                        // discarded. Example: SetVal assigns "OFF" and then sets Value, and the
                        // text refresh that follows shows "OFF".
                        if (off)
                        {
                            base.Text = "OFF";
                            off = false;
                        }
                        else if (infinit)
                        {
                            base.Text = "Infinit";
                            infinit = false;
                        }
                        else if (test)
                        {
                            base.Text = "Test";
                            test = false;
                        }
                        else if (auto)
                        {
                            base.Text = "Auto";
                            auto = false;
                        }
                        else if (intdbr)
                        {
                            base.Text = "IntDBR";
                            intdbr = false;
                        }
                        else if (decel)
                        {
                            base.Text = "Decel";
                            decel = false;
                        }
                        else if (meas)
                        {
                            base.Text = "Meas";
                            meas = false;
                        }
                        else if (inherit)
                        {
                            base.Text = "Inherit";
                            inherit = false;
                        }
                        else if (cont)
                        {
                            base.Text = "Cont.";
                            cont = false;
                        }
                        else if (onoff)
                        {
                            base.Text = "On/Off";
                            onoff = false;
                        }
                        else if (value == "OFF")
                            off = true;
                        else if (value == "Infinit")
                            infinit = true;
                        else if (value == "Test")
                            test = true;
                        else if (value == "Auto")
                            auto = true;
                        else if (value == "IntDBR")
                            intdbr = true;
                        else if (value == "Decel")
                            decel = true;
                        else if (value == "Meas")
                            meas = true;
                        else if (value == "Inherit")
                            inherit = true;
                        else if (value == "Cont.")
                            cont = true;
                        else if (value == "On/Off")
                            onoff = true;
                        else
                        {
                            // Plain text is shown as it is and clears the pending flags listed
                            // here.
                            base.Text = value;
                            off = false;
                            infinit = false;
                            test = false;
                            auto = false;
                            decel = false;
                            meas = false;
                            inherit = false;
                            cont = false;
                            onoff = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Pending-label flags set by one Text assignment and consumed by the next. At most one
            /// of them is set by a single assignment.
            /// </summary>
            private bool off = false;
            private bool infinit = false;
            private bool test = false;
            private bool auto = false;
            private bool intdbr = false;
            private bool decel = false;
            private bool meas = false;
            private bool inherit = false;
            private bool cont = false;
            private bool onoff = false;

            #endregion
        }


    }
}
