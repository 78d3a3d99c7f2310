/*
 * Reads and sets the clock of a selected inverter. The six clock fields map to function codes
 * named in the InvDateTime section of XLoader.ini, which GetFuncCodes returns in Year..Second
 * order. INI_KEYS, both values arrays and the DateTime constructor arguments must therefore keep
 * that same order. Read fetches each code for the station chosen in the target combo, and Send
 * writes the picker's value field by field. Both buttons are enabled on Load only when the target
 * combo lists at least one inverter.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.Properties;

namespace VGX_Dialog
{
    /// <summary>
    /// インバータの日付・時刻：対象インバータの時計を読み出し、指定した日時（初期値はパソコンの現在時刻）を送信する
    /// 時計の機能コードは XLoader.ini [InvDateTime] の Year/Month/Day/Hour/Minute/Second
    /// </summary>
    public class Dialog_InvDateTime : Form
    {
        const string INI_XLOADER_PATH = "XLoader.ini";
        const string INI_SECTION_DATETIME = "InvDateTime";
        /// <summary>
        /// The order defines the field positions used by both reading and writing.
        /// </summary>
        static readonly string[] INI_KEYS = { "Year", "Month", "Day", "Hour", "Minute", "Second" };
        /// <summary>
        /// Serves both as the picker's custom format and as the display format for the read time.
        /// </summary>
        const string DATETIME_FORMAT = "yyyy/MM/dd HH:mm:ss";

        private INVTargetComboBox comboBox_INV_Target;
        private Label label_Target;
        private Label label_InvTime;
        private TextBox textBox_InvTime;
        private Button button_Read;
        private Label label_SendTime;
        private DateTimePicker dateTimePicker_Send;
        private Button button_Now;
        private Button button_Send;
        private Button button_Close;

        public Dialog_InvDateTime()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are laid out at fixed pixel positions in a 384 x 160 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Target = new Label();
            this.comboBox_INV_Target = new INVTargetComboBox();
            this.label_InvTime = new Label();
            this.textBox_InvTime = new TextBox();
            this.button_Read = new Button();
            this.label_SendTime = new Label();
            this.dateTimePicker_Send = new DateTimePicker();
            this.button_Now = new Button();
            this.button_Send = new Button();
            this.button_Close = new Button();
            this.SuspendLayout();

            this.label_Target.Text = Resources.Str_InvTarget;
            this.label_Target.Location = new Point(12, 15);
            this.label_Target.Size = new Size(130, 20);

            this.comboBox_INV_Target.Name = "comboBox_INV_Target";
            this.comboBox_INV_Target.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_INV_Target.Location = new Point(150, 12);
            this.comboBox_INV_Target.Size = new Size(220, 21);

            this.label_InvTime.Text = Resources.Str_InvDateTime_InvTime;
            this.label_InvTime.Location = new Point(12, 49);
            this.label_InvTime.Size = new Size(130, 20);

            this.textBox_InvTime.Name = "textBox_InvTime";
            this.textBox_InvTime.ReadOnly = true;
            this.textBox_InvTime.Location = new Point(150, 46);
            this.textBox_InvTime.Size = new Size(150, 21);

            this.button_Read.Name = "button_Read";
            this.button_Read.Text = Resources.Str_INVReadbutton;
            this.button_Read.Location = new Point(306, 44);
            this.button_Read.Size = new Size(64, 25);
            this.button_Read.Click += new EventHandler(this.button_Read_Click);

            this.label_SendTime.Text = Resources.Str_InvDateTime_SendTime;
            this.label_SendTime.Location = new Point(12, 83);
            this.label_SendTime.Size = new Size(130, 20);

            this.dateTimePicker_Send.Name = "dateTimePicker_Send";
            this.dateTimePicker_Send.Format = DateTimePickerFormat.Custom;
            this.dateTimePicker_Send.CustomFormat = DATETIME_FORMAT;
            this.dateTimePicker_Send.Location = new Point(150, 80);
            this.dateTimePicker_Send.Size = new Size(150, 21);
            this.dateTimePicker_Send.Value = DateTime.Now;

            this.button_Now.Name = "button_Now";
            this.button_Now.Text = Resources.Str_InvDateTime_Now;
            this.button_Now.Location = new Point(306, 78);
            this.button_Now.Size = new Size(64, 25);
            this.button_Now.Click += new EventHandler(this.button_Now_Click);

            this.button_Send.Name = "button_Send";
            this.button_Send.Text = Resources.Str_InvWrite;
            this.button_Send.Location = new Point(150, 120);
            this.button_Send.Size = new Size(150, 27);
            this.button_Send.Click += new EventHandler(this.button_Send_Click);

            this.button_Close.Name = "button_Close";
            this.button_Close.Text = Resources.Custom_Close;
            this.button_Close.Location = new Point(306, 120);
            this.button_Close.Size = new Size(64, 27);
            this.button_Close.DialogResult = DialogResult.Cancel;

            this.Text = Resources.Str_InvDateTime;
            this.Name = "Dialog_InvDateTime";
            this.ClientSize = new Size(384, 160);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.CancelButton = this.button_Close;
            this.Controls.AddRange(new Control[] { this.label_Target, this.comboBox_INV_Target, this.label_InvTime,
                this.textBox_InvTime, this.button_Read, this.label_SendTime, this.dateTimePicker_Send, this.button_Now,
                this.button_Send, this.button_Close });
            this.Load += new EventHandler(this.Dialog_InvDateTime_Load);
            this.ResumeLayout(false);
        }

        private void Dialog_InvDateTime_Load(object sender, EventArgs e)
        {
            // The target list is filled on Load rather than in the constructor. An empty list
            // disables both read and send.
            this.comboBox_INV_Target.setInverterItems();
            bool bConnected = this.comboBox_INV_Target.Items.Count > 0;
            this.button_Read.Enabled = bConnected;
            this.button_Send.Enabled = bConnected;
        }

        /// <summary>
        /// 時計の機能コード（Year..Second の順）
        /// </summary>
        private static string[] GetFuncCodes()
        {
            CIniReadCustom ini = new CIniReadCustom(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));
            string[] codes = new string[INI_KEYS.Length];
            for (int i = 0; i < INI_KEYS.Length; i++)
            {
                codes[i] = ini.GetIniString(INI_SECTION_DATETIME, INI_KEYS[i]);
            }
            return codes;
        }

        /// <summary>
        /// 対象インバータの時計を読み出す（読めない、または日時にならないときは例外）
        /// </summary>
        private DateTime ReadInverterDateTime()
        {
            // The station number comes from the currently selected target.
            short sKyoku = this.comboBox_INV_Target.getSelectedKyoku();
            string[] codes = GetFuncCodes();
            int[] values = new int[codes.Length];
            for (int i = 0; i < codes.Length; i++)
            {
                // Each field is a separate read, so a failure partway throws before any DateTime
                // is built.
                values[i] = PrdAdaptor.ReadFuncCode(sKyoku, codes[i]);
            }
            // An impossible combination, such as month 0 from an unset clock, throws
            // ArgumentOutOfRangeException.
            return new DateTime(values[0], values[1], values[2], values[3], values[4], values[5]);
        }

        /// <summary>
        /// 対象インバータの時計に書き込む（失敗は例外）
        /// </summary>
        private void WriteInverterDateTime(DateTime time)
        {
            short sKyoku = this.comboBox_INV_Target.getSelectedKyoku();
            string[] codes = GetFuncCodes();
            // Each field is cast to ushort for writing. A four-digit year and the smaller fields
            // all fit within 0..65535.
            int[] values = { time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second };
            for (int i = 0; i < codes.Length; i++)
            {
                // Fields are written one at a time. If a later write throws, the earlier fields
                // have already been sent.
                PrdAdaptor.WriteFuncCode(sKyoku, codes[i], (ushort)values[i]);
            }
        }

        private void button_Read_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Displays the clock in the same format as the send picker.
                this.textBox_InvTime.Text = ReadInverterDateTime().ToString(DATETIME_FORMAT);
            }
            catch (ArgumentOutOfRangeException)
            {
                // 時計が設定されていない
                this.textBox_InvTime.Text = "----/--/-- --:--:--";
            }
            catch (Exception)
            {
                // Any other failure clears the display and reports the inverter as not connected.
                this.textBox_InvTime.Text = string.Empty;
                Common.dispWarning(Resources.WarnMsg_InvNotConnected);
            }
            finally
            {
                // Runs on every path, so the wait cursor never stays after a read.
                Cursor.Current = Cursors.Default;
            }
        }

        private void button_Now_Click(object sender, EventArgs e)
        {
            // Resets the value to send to the PC's current time.
            this.dateTimePicker_Send.Value = DateTime.Now;
        }

        private void button_Send_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                WriteInverterDateTime(this.dateTimePicker_Send.Value);
            }
            catch (Exception)
            {
                // The cursor is reset before the warning so the message box is not shown with a
                // wait cursor.
                Cursor.Current = Cursors.Default;
                Common.dispWarning(Resources.WarnMsg_Send_DateTime_NG);
                return;
            }
            Cursor.Current = Cursors.Default;
            Common.dispInfoOK(Resources.InfoMsg_Send_DateTime_OK);
        }
    }
}
