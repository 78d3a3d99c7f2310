/*
 * Edits an RtmWaveInfo trace configuration in a dialog: how many analog and digital channels are
 * used, each channel's details on its own tab, and the shared sampling time, pre-trigger position,
 * trigger condition, extra-command, automatic trace start and auto-save options. The constructor
 * fills the model and inverter lists, builds one detail control and one summary row per channel,
 * attaches the digital-count radio handlers and copies rtm values into the controls. The Load
 * handler then sets isLoaded, which arms the model-change handler. The analog and digital radio
 * handlers keep analogChCount and digitalChCount in step with the selection and enable only the
 * channel tabs below those counts. OK checks the start time, writes display flags and every
 * control back through SaveRtmInfo, saves the wave file and sets the flag read by isOKClosed;
 * choosing another model does the same save, then reloads everything for that model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using ALRIRIO;


namespace VGX_RTM_Dialog
{
    public class Dialog_WaveDetailsSetting : Form
    {
        /// <summary>
        /// Per-channel tab pages, one per analog channel up to the maximum passed to the
        /// constructor; built by InitTabPage and released by FinalizeForm.
        /// </summary>
        private TabPage[] A_ChTab;
        /// <summary>
        /// Entry i sits on page i of A_ChTab. Its Enabled state marks whether channel i is in use,
        /// and the extra-command helpers rely on that.
        /// </summary>
        private A_WaveDetailsSetting[] A_ChDetail;
        /// <summary>
        /// Number of analog channels currently chosen, 0 to 4. The A0 to A4 radio handlers set it;
        /// saving, display flagging and the summary tab read it.
        /// </summary>
        private Int16 analogChCount;
        /// <summary>
        /// Summary rows on the analog confirmation tab, created once in the constructor and
        /// refilled each time that tab is selected.
        /// </summary>
        private CHSetting[] A_ChSetting;
        private TabPage[] D_ChTab;
        private D_WaveDetailsSetting[] D_ChDetail;
        /// <summary>
        /// Number of digital channels currently chosen, 0 to 8. The selected analog group limits
        /// how high it can go.
        /// </summary>
        private Int16 digitalChCount;
        private CHSetting[] D_ChSetting;
        /// <summary>
        /// Automatic trace settings obtained from rtm. Update_EtcTub loads them into the last tab
        /// and SaveRtmInfo writes them back.
        /// </summary>
        private AUTO_TRACEINF autoTrace;
        /// <summary>
        /// Trace configuration being edited. It is replaced by a new instance when another model is
        /// chosen in comboBox_InvSelect.
        /// </summary>
        private RtmWaveInfo rtm;
        /// <summary>
        /// Source of the real-time and trace limits used for the pre-trigger range and the per-file
        /// size.
        /// </summary>
        private SettingInfo setting;
        /// <summary>
        /// Trace mode fixed at construction. It selects the sampling list, the file extensions and
        /// which option groups stay enabled.
        /// </summary>
        private readonly TraceMode mode;
        /// <summary>
        /// Connection info read in the constructor and handed to every channel control; disposed
        /// when the form closes.
        /// </summary>
        private ConnectInfo connect;
        public const byte FALSE = (byte)0x00;
        public const byte TRUE = (byte)0x01;
        /// <summary>
        /// Exclusive upper bound of the loops that fill the sampling list, so positions 0 through 7
        /// (1ms to 200ms) can be added.
        /// </summary>
        private const int MAX_SAMPLING_INDEX = 8;


        /// <summary>
        /// True only after OK has finished its save. Cancel clears it, and isOKClosed reports it to
        /// the caller.
        /// </summary>
        private bool updated;
        /// <summary>
        /// Set by comboBox_SmpTime1_SelectedIndexChanged once the chosen sampling entry differs
        /// from the stored index; nothing in this class clears it.
        /// </summary>
        public bool bStopflg;//停止検出フラグ

        /// <summary>
        /// Channel maxima passed to the constructor. They size every per-channel array and bound
        /// the loops over them.
        /// </summary>
        private int m_nAnalog_Ch_Max;
        private int m_nDigital_Ch_Max;

        /// <summary>
        /// When true, the sampling list starts at 1ms instead of the stored setting index, and Load
        /// disables the model list.
        /// </summary>
        private bool isSaveFile;

        /// <summary>
        /// Guard for comboBox_InvSelect_SelectedIndexChanged. It stays false until Load finishes
        /// and is cleared again while that handler rebuilds the lists, so selection changes made by
        /// code do not reload the model.
        /// </summary>
        private bool isLoaded;

        /// <summary>
        /// Fixed slot counts walked when writing display flags. Slots at or past the chosen count
        /// are marked NotDisplay even if the constructor maximum is lower.
        /// </summary>
        public const int ANALOG_CH_MAX = 4;
        public const int DIGITAL_CH_MAX = 8;

        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage_AnaConfirm;
        private TabPage tabPage11;
        private GroupBox groupBox_SelectCh;
        private GroupBox groupBox_A0;
        private GroupBox groupBox_A0_D;
        private RadioButton radioButton_A0_D4;
        private RadioButton radioButton_A0_D3;
        private RadioButton radioButton_A0_D2;
        private RadioButton radioButton_A0_D1;
        private RadioButton radioButton_A0_D0;
        private Button button_Cancel;
        private Button button_OK;
        private Button button5;
        private ComboBox comboBox7;
        private Label label17;
        private ComboBox comboBox8;
        private Label label18;
        private Label label19;
        private TextBox textBox2;
        private ComboBox comboBox21;
        private Label label51;
        private ComboBox comboBox25;
        private Label label60;
        private ComboBox comboBox29;
        private Label label69;
        private ComboBox comboBox33;
        private Label label78;
        private Label label103;
        private Label label101;
        private Label label99;
        private Label label97;
        private GroupBox groupBox_SmpTime;
        private Label label_SmpTime1;
        private GroupBox groupBox_AutoSave;
        private CheckBox checkBox_AutoSave;
        private GroupBox groupBox_AutoTrace;
        private Label dateTimePicker_Date_Label;
        private Label dateTimePicker_Time_Label;
        private CheckBox checkBox_AutTrace;
        private GroupBox groupBox_TrgPos;
        private ComboBox comboBox_SmpTime1;
        private GroupBox groupBox_SpecialCommand;
        private CheckBox checkBox_ExtraCmmand;
        private Label label150;
        private Button button17;
        private TextBox textBox_fileName;
        private Label label149;
        private GroupBox groupBox_TrgDetect;
        private RadioButton radioButton_TrgAnd;
        private RadioButton radioButton_TrgOr;
        private RadioButton radioButton_A0;
        private DateTimePicker dateTimePicker_Date;
        private RadioButton radioButton_A0_D8;
        private RadioButton radioButton_A0_D7;
        private RadioButton radioButton_A0_D6;
        private RadioButton radioButton_A0_D5;
        private Label label1;
        private GroupBox groupBox_SaveSize;
        private Label label205;
        private Label label204;
        private TrackBar trackBar_PreTrg;
        private DateTimePicker dateTimePicker_Time;
        private Label label207;
        private Label label206;
        private NumericUpDown numericUpDown_FileAllSize;
        private NumericUpDown numericUpDown_File1Size;
        private TabPage tabPage_DigiConfirm;
        private Label label199;
        private Label label200;
        private Label label201;
        private Label label203;
        private TabPage tabPage3;
        private TabControl tabControl_Analog;
        private TabPage tabPage_AnaDummy;
        private TabPage tabPage4;
        private TabControl tabControl_Digital;
        private TabPage tabPage_DigiDummy;
        private NumericUpDown numericUpDown_PreTrg;
        private GroupBox groupBox_TargetInv;
        private ComboBox comboBox_InvName;
        private Label label_TargetInv;
        private CheckBox checkBox_SaveFile;
        private Label label2;

        private GroupBox groupBox7;
        private System.Windows.Forms.RadioButton radioButton_A4;
        private System.Windows.Forms.GroupBox groupBox_A4_D;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.RadioButton radioButton_A3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.RadioButton radioButton_A2;
        private System.Windows.Forms.GroupBox groupBox_A3_D;
        private System.Windows.Forms.RadioButton radioButton_A3_D5;
        private System.Windows.Forms.RadioButton radioButton_A3_D4;
        private System.Windows.Forms.RadioButton radioButton_A3_D3;
        private System.Windows.Forms.RadioButton radioButton_A3_D2;
        private System.Windows.Forms.RadioButton radioButton_A3_D1;
        private System.Windows.Forms.RadioButton radioButton_A3_D0;
        private System.Windows.Forms.GroupBox groupBox_A2_D;
        private System.Windows.Forms.RadioButton radioButton_A2_D6;
        private System.Windows.Forms.RadioButton radioButton_A2_D5;
        private System.Windows.Forms.RadioButton radioButton_A2_D4;
        private System.Windows.Forms.RadioButton radioButton_A2_D3;
        private System.Windows.Forms.RadioButton radioButton_A2_D2;
        private System.Windows.Forms.RadioButton radioButton_A2_D1;
        private System.Windows.Forms.RadioButton radioButton_A2_D0;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_A1;
        private System.Windows.Forms.GroupBox groupBox_A1_D;
        private System.Windows.Forms.RadioButton radioButton_A1_D7;
        private System.Windows.Forms.RadioButton radioButton_A1_D6;
        private System.Windows.Forms.RadioButton radioButton_A1_D5;
        private System.Windows.Forms.RadioButton radioButton_A1_D4;
        private System.Windows.Forms.RadioButton radioButton_A1_D3;
        private System.Windows.Forms.RadioButton radioButton_A1_D2;
        private System.Windows.Forms.RadioButton radioButton_A1_D1;
        private System.Windows.Forms.RadioButton radioButton_A1_D0;
        private System.Windows.Forms.Label label3;
        private Label label_InvSelect;
        private ComboBox comboBox_InvSelect;

        /// <summary>
        /// Copies rtm and autoTrace values into the last tab. Stored indexes 0 to 2 pick list
        /// entries; index 13 shows the first digit of nSamplingTime plus 's' (1000 becomes '1s');
        /// any other index shows the time plus 'ms' (10 becomes '10ms'). These are the strings
        /// SaveRtmInfo parses back. TBM disables and clears the option groups and returns early,
        /// and HIM returns before the save-size fields are filled. Both callers wrap this in
        /// try/catch, so a throwing setter ends the fill part way.
        /// </summary>
        private void Update_EtcTub()
        {
            //表示モード(RTM/HIM/TBM别にコンボボックスの項目を異ならせているので、SamplingIndexのPOSITIONを合わさなければならない。)
            if (rtm.m_stRtmWaveInf.nSamplingIndex < 3)
            {
                // The TBM list begins with the single 'Time set 3' entry, so stored index 2 maps
                // to position 0. For RTM and HIM the stored index is used as the position
                // directly.
                if (mode == TraceMode.TBM)
                {
                    //TBMは
                    comboBox_SmpTime1.SelectedIndex = rtm.m_stRtmWaveInf.nSamplingIndex - 2;
                }
                else
                {
                    //RTM,HIM
                    comboBox_SmpTime1.SelectedIndex = rtm.m_stRtmWaveInf.nSamplingIndex;
                }
            }
            else if (rtm.m_stRtmWaveInf.nSamplingIndex == 13)
            {
                //通常表示
                comboBox_SmpTime1.Text = rtm.m_stRtmWaveInf.nSamplingTime.ToString().Substring(0, 1) + "s";
            }
            else
            {
                //通常表示
                comboBox_SmpTime1.Text = rtm.m_stRtmWaveInf.nSamplingTime.ToString() + "ms";
            }

            //予備トリガ位置トラックバーの設定		//テーブルから検索。
            REALTIMEINF stReal = setting.getRealTimeTraceInfo(rtm.m_stRtmWaveInf.astAnalogCh[0].byKisyuCode, rtm.m_stRtmWaveInf.astAnalogCh[0].byGenerationCode);
            // The pre-trigger limit comes from the real-time table entry for analog channel 0's
            // model and generation codes when one exists, otherwise from the general trace info.
            TRACEINF stTrace = setting.getTraceInfo();
            if (stReal != null)
            {
                // The real-time entry gives a count, so the top index is one less: a count of 500
                // allows 0 to 499.
                trackBar_PreTrg.Maximum = (int)stReal.nNumOfRealMaxPreTrigData - 1;
            }
            else
            {
                // Without a real-time entry, the trace maximum is used as the top value without
                // subtracting one.
                trackBar_PreTrg.Maximum = (int)stTrace.nNumOfMaxPreTrgData;
            }
            // Keeping both maxima equal lets the two pre-trigger handlers copy values between the
            // controls without going out of range.
            numericUpDown_PreTrg.Maximum = trackBar_PreTrg.Maximum;

            //Fo mode
            if (rtm.Mode == (TraceMode)TraceMode.TBM)
            {
                // TBM offers none of these options. The groups are disabled and their values
                // cleared before returning, so nothing after this point is loaded from rtm.
                this.groupBox_TrgPos.Enabled = false;
                this.groupBox_TrgDetect.Enabled = false;
                this.groupBox_SpecialCommand.Enabled = false;
                this.groupBox_AutoTrace.Enabled = false;
                this.groupBox_AutoSave.Enabled = false;
                this.groupBox_SaveSize.Enabled = false;

                trackBar_PreTrg.Value = 0;
                checkBox_ExtraCmmand.Checked = false;
                checkBox_AutTrace.Checked = false;
                checkBox_AutoSave.Checked = false;
                checkBox_SaveFile.Checked = false;
                return;
            }

            //予備トリガ位置
            if ((rtm.m_stRtmWaveInf.nNumOfPreTrig > trackBar_PreTrg.Maximum) ||
                (rtm.m_stRtmWaveInf.nNumOfPreTrig < trackBar_PreTrg.Minimum))
            {
                // A stored pre-trigger count outside the new range falls back to 0 instead of
                // reaching the TrackBar setter, which would throw.
                trackBar_PreTrg.Value = 0;	//デフォルト値
            }
            else
            {
                trackBar_PreTrg.Value = rtm.m_stRtmWaveInf.nNumOfPreTrig;
            }

            //トリガ条件(OR or AND)
            if (rtm.m_stRtmWaveInf.byTrgCondition == 0)
            {
                // Zero in byTrgCondition means OR; any other value selects AND.
                radioButton_TrgOr.Checked = true;
            }
            else
            {
                radioButton_TrgAnd.Checked = true;
            }

            //特殊指令
            if (rtm.m_stRtmWaveInf.bExCmdFlg == 0)
            {
                // Any non-zero bExCmdFlg checks the box, and so does any non-zero bAuto or bSave
                // below.
                checkBox_ExtraCmmand.Checked = false;
            }
            else
            {
                checkBox_ExtraCmmand.Checked = true;
            }

            //自動エリアトレース
            //自動エリアトレースの開始指定
            if (autoTrace.bAuto == 0)
            {
                checkBox_AutTrace.Checked = false;
            }
            else
            {
                checkBox_AutTrace.Checked = true;
            }

            //トレース開始時刻
            Int64 tStartTime = autoTrace.tStartTime;
            // tStartTime is read as seconds after 1970-01-01. ToLocalTime treats this
            // unspecified-kind DateTime as UTC, so 0 appears as midnight UTC of that day in local
            // time.
            DateTime dtDefaultTime = new DateTime(1970, 1, 1);
            DateTime dtStartTime = dtDefaultTime.AddSeconds(tStartTime).ToLocalTime();
            // Both pickers get the full value. One is formatted for the time and the other for the
            // date, and OK and SaveRtmInfo take each part from the matching picker.
            this.dateTimePicker_Time.Value = dtStartTime;
            this.dateTimePicker_Date.Value = dtStartTime;

            //自動送信
            if (autoTrace.bSave == 0)
            {
                checkBox_AutoSave.Checked = false;
            }
            else
            {
                checkBox_AutoSave.Checked = true;
            }

            // The stored name is shown as is; SaveRtmInfo checks its extension on the way back.
            textBox_fileName.Text = autoTrace.szSaveFile;

            //ファイル保存容量
            if (rtm.Mode == (TraceMode)TraceMode.HIM)
            {
                // HIM returns here, leaving the save-size group disabled and its checkbox
                // unchecked.
                this.groupBox_SaveSize.Enabled = false;
                checkBox_SaveFile.Checked = false;
                return;
            }
            else
            {

                // The per-file size is derived, not edited: the maximum data count divided by
                // eight with integer division, so 4000 gives 500. A result outside the control's
                // range of 2 to 10000 makes the Value setter throw, and so does a total size
                // outside 1 to 10000.
                this.numericUpDown_File1Size.Enabled = false;
                if (stReal != null)
                {
                    this.numericUpDown_File1Size.Value = stReal.nNumOfRealMaxData / 8;
                }
                else
                {
                    this.numericUpDown_File1Size.Value = stTrace.nNumOfMaxData / 8;
                }
                this.numericUpDown_FileAllSize.Value = autoTrace.nSaveSizeAll;

            }
        }

        //イベント通知
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // The start date and time controls are usable only while automatic trace is checked.
            // This also runs when code changes the box.
            bool bChecked = this.checkBox_AutTrace.Checked;
            this.dateTimePicker_Time_Label.Enabled = bChecked;
            this.dateTimePicker_Date_Label.Enabled = bChecked;
            this.dateTimePicker_Time.Enabled = bChecked;
            this.dateTimePicker_Date.Enabled = bChecked;
        }

        //自動エリアトレース
        //自動送信
        private void checkBox_AutoSave_CheckedChanged(object sender, EventArgs e)
        {
            // The file name box, the browse button and their labels follow the auto-save checkbox.
            label149.Enabled = this.checkBox_AutoSave.Checked;
            textBox_fileName.Enabled = this.checkBox_AutoSave.Checked;
            button17.Enabled = this.checkBox_AutoSave.Checked;
            label150.Enabled = this.checkBox_AutoSave.Checked;
        }

        //ファイル保存容量
        private void checkBox_SaveFile_CheckedChanged(object sender, EventArgs e)
        {
            // Only the total size becomes editable here. The per-file size stays disabled, as
            // Update_EtcTub leaves it.
            label204.Enabled = this.checkBox_SaveFile.Checked;
            label206.Enabled = this.checkBox_SaveFile.Checked;
            label205.Enabled = this.checkBox_SaveFile.Checked;
            numericUpDown_FileAllSize.Enabled = this.checkBox_SaveFile.Checked;
            label207.Enabled = this.checkBox_SaveFile.Checked;
        }

        //予備トリガ位置
        private void trackBar_PreTrg_ValueChanged(object sender, EventArgs e)
        {
            // The track bar and the up-down box mirror each other. Setting an equal value raises
            // no further ValueChanged, so the pair settles after one round trip.
            numericUpDown_PreTrg.Value = trackBar_PreTrg.Value;
        }

        private void numericUpDown_PreTrg_ValueChanged(object sender, EventArgs e)
        {
            trackBar_PreTrg.Value = (int)numericUpDown_PreTrg.Value;
        }

        //自動エリアトレース
        private void button17_Click(object sender, EventArgs e)
        {
            // Opens a save dialog whose filter offers the mode's own extension first, then CSV,
            // starting from the current file name. Only an OK result replaces the text box.
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            string strFileType = "";

            switch (mode)
            {
                case TraceMode.RTM:
                    saveFileDialog1.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_RTX_File + "|*.RT1";
                    strFileType = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
                    break;
                case TraceMode.HIM:
                    saveFileDialog1.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_HTX_File + "|*.HT1";
                    strFileType = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
                    break;
                case TraceMode.TBM:
                    saveFileDialog1.Filter = ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_TBX_File + "|*.TB1";
                    strFileType = ALRIRIO.Properties.Resources.Str_Traceback;
                    break;
            }

            // Filter entries are 'description|pattern' pairs, so the CSV pair is appended after
            // another separator. Its description is the mode name followed by the CSV resource
            // text.
            saveFileDialog1.Filter = saveFileDialog1.Filter + "|" + strFileType + ALRIRIO.Properties.Resources.SaveDlg_Filter_RealTimeTrace_CSV_File + "|*.CSV";
            saveFileDialog1.FileName = textBox_fileName.Text;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                textBox_fileName.Text = saveFileDialog1.FileName;
            }

            // A new dialog is created on every click, so each one is disposed here.
            saveFileDialog1.Dispose();
            saveFileDialog1 = null;
        }

        //ダイアログの作成
        private Dialog_WaveDetailsSetting()
        {
            
        }

        /// <summary>
        /// Builds the dialog for one trace configuration. bRet starts true and is set false when a
        /// channel control's InitData returns -1 or the connection inverter list cannot be read. In
        /// those cases the constructor returns early and the form is only partly set up, so callers
        /// must check bRet before showing it.
        /// </summary>
        public unsafe Dialog_WaveDetailsSetting(RtmWaveInfo rtmInfo, SettingInfo setinfo, bool isTracing, TraceMode mode, bool bSaveFile, int nAnalog_Ch_Max, int nDigital_Ch_Max, ref bool bRet)
        {
            this.isSaveFile = bSaveFile;

            this.mode = mode;
            bRet = true;

            // InitializeComponent must run first because everything below writes to its controls.
            InitializeComponent();
            rtm =  rtmInfo;

            //TRCファイルから部品の型式情報を読み出し
            setting = setinfo;

            //Init tragte inverter list.
            this.comboBox_InvSelect.Items.Clear();
            // The native call fills a 500-byte buffer with model names. The buffer is decoded with
            // code page 932, cut at the first NUL and split on commas, so 'A,B' followed by zeros
            // yields items A and B. An empty first name leaves the list empty.
            byte[] cKisyuArray = new byte[500];
            int index = 0;
            int SelectedIndext = 0;
            fixed (byte* pKisyuStr = cKisyuArray)
            {
                API.Loader_Func_KisyuString_Get(pKisyuStr);
            }
            string sKisyuStr = System.Text.Encoding.GetEncoding(932).GetString(cKisyuArray);
            string[] arKisStr = sKisyuStr.Split((char)0x00);
            arKisStr = arKisStr[0].Split(',');
            if (!arKisStr[0].Equals(""))
            {
                for (; index < arKisStr.Length; index++)
                {
                    this.comboBox_InvSelect.Items.Add(arKisStr[index]);
                }
            }

            // With no saved current model and some names available, the list is replaced by one
            // blank entry. Otherwise the entry equal to the saved name is selected and its
            // position kept in SelectedIndext for IsBufferingModel; with no match it stays 0.
            // These selections raise comboBox_InvSelect_SelectedIndexChanged, which does nothing
            // while isLoaded is false.
            if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv.Equals(string.Empty) && this.comboBox_InvSelect.Items.Count != 0)
            {
                this.comboBox_InvSelect.Items.Clear();
                this.comboBox_InvSelect.Items.Add("");
                this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[0];
            }
            else
            {
                for (int i = 0; i < this.comboBox_InvSelect.Items.Count; i++)
                {
                    if (this.comboBox_InvSelect.Items[i].ToString() == ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv)
                    {
                        this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[i];
                        SelectedIndext = i;
                        break;
                    }
                }
            }

            // During a trace the settings can still be browsed and edited, but OK stays disabled,
            // so nothing is saved.
            if (isTracing)
            {
                button_OK.Enabled = false;
            }
            else
            {
                button_OK.Enabled = true;
            }

            FormBorderStyle = FormBorderStyle.FixedSingle;

            m_nAnalog_Ch_Max = nAnalog_Ch_Max;
            m_nDigital_Ch_Max = nDigital_Ch_Max;
            //初期化

            this.comboBox_SmpTime1.Items.Clear();

            //TITLE
            if (mode == TraceMode.RTM)
            {
                // All three modes share one title. TBM also puts 'Time set 3' at the top of the
                // sampling list, which the TBM offsets in Update_EtcTub and
                // comboBox_SmpTime1_SelectedIndexChanged assume.
                this.Text = this.Text = ALRIRIO.Properties.Resources.Str_Trace_Advanced;
            }
            else if (mode == TraceMode.HIM)
            {
                this.Text = this.Text = ALRIRIO.Properties.Resources.Str_Trace_Advanced;
            }
            else if (mode == TraceMode.TBM)
            {
                this.Text = this.Text = ALRIRIO.Properties.Resources.Str_Trace_Advanced;
                this.comboBox_SmpTime1.Items.Clear();
                this.comboBox_SmpTime1.Items.Add("Time set 3");
            }

            int Index;
            int Index2 = 0;

            // Unless saving to file, the list begins at the stored setting index. An index of 3
            // gives 10ms, 20ms, 50ms, 100ms and 200ms, while isSaveFile lists all eight from 1ms.
            if (isSaveFile == false)
            {
                Index2 = rtmInfo.m_stRtmWaveInf.nSamplingSettingIndex;
            }

            for (Index = Index2; Index < MAX_SAMPLING_INDEX; Index++)
            {
                switch (Index)
                {
                    case 0:
                        comboBox_SmpTime1.Items.Add("1ms");
                        continue;
                    case 1:
                        comboBox_SmpTime1.Items.Add("2ms");
                        continue;
                    case 2:
                        comboBox_SmpTime1.Items.Add("5ms");
                        continue;
                    case 3:
                        comboBox_SmpTime1.Items.Add("10ms");
                        continue;
                    case 4:
                        comboBox_SmpTime1.Items.Add("20ms");
                        continue;
                    case 5:
                        comboBox_SmpTime1.Items.Add("50ms");
                        continue;
                    case 6:
                        comboBox_SmpTime1.Items.Add("100ms");
                        continue;
                    case 7:
                        comboBox_SmpTime1.Items.Add("200ms");
                        continue;
                    default:
                        continue;
                }
            }

            // Selecting the first entry raises comboBox_SmpTime1_SelectedIndexChanged. rtm is
            // already set, so bStopflg can become true here when that entry does not match the
            // stored index.
            comboBox_SmpTime1.SelectedIndex = 0;

            //自動エリアトレース情報読み出し
            autoTrace = rtmInfo.getAutoTraceInf();

            // The connection info must exist before InitTabPage, which passes it to every channel
            // control.
            connect = new ConnectInfo();
            connect.readConnectInfo();

            // InitTabPage must come before the radio-button code below, because the channel-count
            // handlers index A_ChTab and D_ChTab.
            InitTabPage();
            InitCHConfirmationTab();

            // Checking A1 runs radioButton_A1_CheckedChanged with a count of 1. A1_D0 is set
            // before the digital handlers are attached, so it raises nothing further.
            // Update_CHConstitutionTub then attaches those handlers and moves both selections to
            // the counts stored in rtm.
            radioButton_A1.Checked = true;
            radioButton_A1_D0.Checked = true;

            Update_CHConstitutionTub(true);

            // Each channel control loads its data. The first -1 shows the connection warning,
            // clears bRet and stops construction.
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                if (A_ChDetail[i].InitData() == -1)
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_ConnectLook);
                    bRet = false;
                    return;
                }
            }

            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                if (D_ChDetail[i].InitData() == -1)
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_ConnectLook);
                    bRet = false;
                    return;
                }
            }

            //Targate inverter.
            CONNECTINF con = this.connect.getConnectInfo(Convert.ToInt32(rtm.getAnalogWaveInf(0).nInvNo));
            // The target inverter is the connection entry for analog channel 0's inverter number.
            // Each list item is expected to hold the ID in characters 6 to 8, right-aligned to
            // width 3, so ID 5 matches '  5'. When several items match, the last one wins; with
            // none, the first is used. Any exception while reading or parsing the list clears bRet
            // and returns.
            int selIndex = 0;
            try
            {
                string[] ItemName;
                ItemName = API.GetConnectionInverterList();
                comboBox_InvName.Items.AddRange(ItemName);
                for (int i = 0; i < ItemName.Length; i++)
                {
                    string strArchive = ItemName[i].Substring(6, 3);
                    if (String.Format("{0, 3}", con.nID) == strArchive) selIndex = i;
                }
            }
            catch
            {
                bRet = false;
                return;
            }
            // Setting the index raises comboBox_InvName_SelectedIndexChanged, which passes the
            // index to every channel control.
            comboBox_InvName.SelectedIndex = selIndex;

            //EtcTubのUpdate
            try
            {
                // A failure while filling the last tab shows the inverter error, but construction
                // continues and bRet stays true.
                Update_EtcTub();
            }
            catch
            {
                MessageBox.Show(ALRIRIO.Properties.Resources.RealTimeTrace_InvError,ALRIRIO.Properties.Resources.RealTimeTrace_InvErrorTitle,MessageBoxButtons.OK,MessageBoxIcon.Error);
            }

            //表示読出し(RTX or HTX or TBX)
            if (mode == TraceMode.RTM)
            {
                // In RTM the extra-command option is offered only for models whose INI sets
                // INVERTER_BUFFERING. For other models it is disabled, and
                // EnableExtraCmmand(false) moves to 200ms and locks the trigger controls. HIM and
                // TBM always end with the box checked and its group disabled, so their sampling
                // and trigger controls stay editable.
                if (IsBufferingModel(SelectedIndext))
                {
                    EnableExtraCommandControl(true);
                    EnableExtraCmmand(this.checkBox_ExtraCmmand.Checked);
                }
                else
                {
                    EnableExtraCommandControl(false);
                    EnableExtraCmmand(false);
                }
            }
            else
            {
                this.checkBox_ExtraCmmand.Checked = true;
                EnableExtraCommandControl(false);
                EnableExtraCmmand(this.checkBox_ExtraCmmand.Checked);
            }
        }

        /// <summary>
        /// Maps the display position to a model through API.ToKisyuApply and opens that model's INI
        /// file. Returns true only when SYSTEMINF/INVERTER_BUFFERING reads 1; 0 is passed as the
        /// default value.
        /// </summary>
        private bool IsBufferingModel(int nKisyuDispIndex)
        {
            bool isBufferingModel = false;
            CIniReadCustom kisyuProperty = new CIniReadCustom(Common.GetKisyuIniPath(API.ToKisyuApply(nKisyuDispIndex)));
            if (kisyuProperty.GetIniInt("SYSTEMINF", "INVERTER_BUFFERING", 0) == 1)
            {
                isBufferingModel = true;
            }

            return isBufferingModel;
        }

        /// <summary>
        /// Creates one tab page and one detail control per channel, up to the constructor maxima.
        /// It clears the channel tab controls first, so callers that rebuild must dispose the old
        /// pages themselves, as the model-change handler does. Only the analog controls get the
        /// trigger observer, so a trigger change on an analog channel re-runs
        /// OnUpdateAnalogTriggerSetting.
        /// </summary>
        private void InitTabPage()
        {
            A_ChTab = new TabPage[m_nAnalog_Ch_Max];
            A_ChDetail = new A_WaveDetailsSetting[m_nAnalog_Ch_Max];

            this.tabControl_Analog.Controls.Clear();
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                // Tab captions are 1-based: index 0 becomes 'A-Ch1'.
                A_ChTab[i] = new TabPage("A-Ch" + (i + 1).ToString());
                A_ChDetail[i] = new A_WaveDetailsSetting(i, mode, rtm, connect, setting);

                A_ChDetail[i].AddObserver_AnalogTriggerSetting(OnUpdateAnalogTriggerSetting);

                tabControl_Analog.Controls.Add(A_ChTab[i]);
                A_ChTab[i].Controls.Add(A_ChDetail[i]);
            }

            D_ChTab = new TabPage[m_nDigital_Ch_Max];
            D_ChDetail = new D_WaveDetailsSetting[m_nDigital_Ch_Max];

            this.tabControl_Digital.Controls.Clear();
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChTab[i] = new TabPage("D-Ch" + (i + 1).ToString());
                D_ChDetail[i] = new D_WaveDetailsSetting(i, mode, rtm, connect, setting);
                tabControl_Digital.Controls.Add(D_ChTab[i]);
                D_ChTab[i].Controls.Add(D_ChDetail[i]);
            }

            // The placeholder pages from the form layout are removed and disposed on the first
            // call, then nulled so later calls skip this step.
            if (tabPage_AnaDummy != null)
            {
                this.tabControl_Analog.Controls.Remove(tabPage_AnaDummy);
                tabPage_AnaDummy.Dispose();
                tabPage_AnaDummy = null;
            }
            if (tabPage_DigiDummy != null)
            {
                this.tabControl_Digital.Controls.Remove(tabPage_DigiDummy);
                tabPage_DigiDummy.Dispose();
                tabPage_DigiDummy = null;
            }
        }
        /// <summary>
        /// Adds one summary row per channel to each confirmation tab, stacked 28 pixels apart from
        /// y = 17, so four analog rows sit at 17, 45, 73 and 101. This runs once; only the view
        /// methods fill the rows.
        /// </summary>
        private void InitCHConfirmationTab()
        {
            A_ChSetting = new CHSetting[m_nAnalog_Ch_Max];
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                A_ChSetting[i] = new CHSetting();
                tabPage_AnaConfirm.Controls.Add(A_ChSetting[i]);
                A_ChSetting[i].Location = new Point(10, 17 + i * 28);
                A_ChSetting[i].Visible = true;
            }

            D_ChSetting = new CHSetting[m_nDigital_Ch_Max];
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChSetting[i] = new CHSetting();
                tabPage_DigiConfirm.Controls.Add(D_ChSetting[i]);
                D_ChSetting[i].Location = new Point(10, 17 + i * 28);
                D_ChSetting[i].Visible = true;
            }
        }

        //[OK] Button
        private void button_OK_Click(object sender, EventArgs e)
        {

            // With automatic trace on, the start time is rebuilt from the date picker's day and
            // the time picker's clock, to the second. A moment before now shows a warning and
            // keeps the dialog open without saving anything.
            if (checkBox_AutTrace.Checked == true)
            {

                DateTime dtDate1 = dateTimePicker_Date.Value;
                DateTime dtDate2 = dateTimePicker_Time.Value;
                DateTime dtDate3 = new DateTime(dtDate1.Year, dtDate1.Month, dtDate1.Day, dtDate2.Hour, dtDate2.Minute, dtDate2.Second);

                if (DateTime.Now > dtDate3)
                {
                    Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_Err_TimeOver/*"トレース開始時刻を過去に設定しないで下さい。"*/);
                    return;
                }
            }

            // All four analog and eight digital slots get a flag: slots below the chosen count are
            // shown and the rest hidden.
            for (int i = 0; i < ANALOG_CH_MAX; i++)
            {
                if (i < analogChCount)
                {
                    rtm.getAnalogWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.Display;
                }
                else
                {
                    rtm.getAnalogWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.NotDisplay;
                }
            }

            for (int i = 0; i < DIGITAL_CH_MAX; i++)
            {
                if (i < digitalChCount)
                {
                    rtm.getDigitalWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.Display;
                }
                else
                {
                    rtm.getDigitalWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.NotDisplay;
                }
            }


            // The order matters: SaveRtmInfo copies the controls into rtm before the file is
            // written, and updated becomes true only after both steps return.
            SaveRtmInfo();

            rtm.saveRtmWaveFile();

            updated = true;

            Close();
        }
        //[Cancel] Button
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            // updated false tells the caller that OK did not apply the settings. A model change
            // made earlier in this dialog has already saved its file.
            updated = false;
            Close();
        }

        /// <summary>
        /// The caller reads this after the dialog closes to learn whether OK saved the settings.
        /// </summary>
        public bool isOKClosed()
        {
            return updated;
        }

        /// <summary>
        /// Writes every control back into rtm and autoTrace without saving the file; OK and the
        /// model-change handler both use it. The channel details write their own data first, then
        /// the counts and the channel-kind table are set from analogChCount and digitalChCount.
        /// </summary>
        public void SaveRtmInfo()
        {
            //CH設定情報

            for (int i = 0; i < 24; i++)
            {
                // All 24 kind slots are cleared first, so channels that are no longer used do not
                // keep an old kind.
                rtm.m_stRtmWaveInf.byChKind[i] = (byte)RtmWaveInfo.CH_KIND.None;
            }

            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                A_ChDetail[i].SetEditData(i);
            }

            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChDetail[i].SetEditData();
            }

            rtm.m_stRtmWaveInf.nNumOfAnalogCh = analogChCount;
            rtm.m_stRtmWaveInf.nNumOfDigitalCh = digitalChCount;

            // Analog kinds fill slots from 0 and digital kinds from 8. With 2 analog and 3 digital
            // channels, slots 0 and 1 are Analog, 8 to 10 are Digital and the rest are None.
            int index = 0;

            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfAnalogCh; i++)
            {
                rtm.m_stRtmWaveInf.byChKind[index] = (byte)RtmWaveInfo.CH_KIND.Analog;
                index++;
            }
            int index2 = 0;
            for (int i = 0; i < rtm.m_stRtmWaveInf.nNumOfDigitalCh; i++)
            {
                rtm.m_stRtmWaveInf.byChKind[index2 + 8] = (byte)RtmWaveInfo.CH_KIND.Digital;
                index2++;
            }

            //表示モード
            String strSmpTime = comboBox_SmpTime1.Text;
            // 'Time set' entries map to stored indexes 0 to 2. Picking the entry already stored
            // keeps its time; picking a different one sets the time to 0.05.
            if (strSmpTime == "Time set 1")
            {
                if (rtm.m_stRtmWaveInf.nSamplingIndex != 0)
                {
                    strSmpTime = "0.05";//通信周期
                }
                else
                {
                    strSmpTime = rtm.m_stRtmWaveInf.nSamplingTime.ToString();
                }
                rtm.m_stRtmWaveInf.nSamplingIndex = 0;
            }
            else if (strSmpTime == "Time set 2")
            {
                if (rtm.m_stRtmWaveInf.nSamplingIndex != 1)
                {
                    strSmpTime = "0.05";
                }
                else
                {
                    strSmpTime = rtm.m_stRtmWaveInf.nSamplingTime.ToString();
                }
                rtm.m_stRtmWaveInf.nSamplingIndex = 1;
            }
            else if (strSmpTime == "Time set 3")
            {
                if (rtm.m_stRtmWaveInf.nSamplingIndex != 2)
                {
                    strSmpTime = "0.05";
                }
                else
                {
                    strSmpTime = rtm.m_stRtmWaveInf.nSamplingTime.ToString();
                }
                rtm.m_stRtmWaveInf.nSamplingIndex = 2;
            }

            // ms判定
            else if (strSmpTime.EndsWith("ms"))
            {
                // A millisecond entry is stripped to its number and mapped to an index: 1→3, 2→4,
                // 5→5, 10→6, 20→7, 30→8, 50→9, 100→10, 200→11, 500→12. A number not in this table
                // leaves the stored index unchanged while the time is still updated.
                strSmpTime = strSmpTime.Substring(0, strSmpTime.Length - 2);		// 単位除いて保存
                switch (strSmpTime)
                {
                    case "1":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 3;
                        break;
                    case "2":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 4;
                        break;
                    case "5":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 5;
                        break;
                    case "10":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 6;
                        break;
                    case "20":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 7;
                        break;
                    case "30":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 8;
                        break;
                    case "50":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 9;
                        break;
                    case "100":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 10;
                        break;
                    case "200":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 11;
                        break;
                    case "500":
                        rtm.m_stRtmWaveInf.nSamplingIndex = 12;
                        break;
                    default:
                        break;
                }
            }
            // s判定
            else if (strSmpTime.EndsWith("s"))
            {
                // A seconds entry such as '2s' becomes '2000' milliseconds with index 13, which
                // Update_EtcTub shows back as '2s'.
                strSmpTime = strSmpTime.Substring(0, strSmpTime.Length - 1);		// 単位除いて保存
                strSmpTime = strSmpTime + "000";
                rtm.m_stRtmWaveInf.nSamplingIndex = 13;
            }

            // Text matching none of the branches reaches this point unchanged and must parse as a
            // number, or Double.Parse throws FormatException. The parse uses the current culture.
            rtm.m_stRtmWaveInf.nSamplingTime = Double.Parse(strSmpTime);

            //予備トリガ位置
            rtm.m_stRtmWaveInf.nNumOfPreTrig = (short)trackBar_PreTrg.Value;
            //トリガ条件(OR or AND)
            if (radioButton_TrgOr.Checked == true)
            {
                rtm.m_stRtmWaveInf.byTrgCondition = (byte)RtmWaveInfo.TRG_COND.Or;
            }
            else
            {
                rtm.m_stRtmWaveInf.byTrgCondition = (byte)RtmWaveInfo.TRG_COND.And;
            }

            //特殊指令
            if (checkBox_ExtraCmmand.Checked == true)
            {
                rtm.m_stRtmWaveInf.bExCmdFlg = (byte)RtmWaveInfo.ON_OFF.ON;
            }
            else
            {
                rtm.m_stRtmWaveInf.bExCmdFlg = (byte)RtmWaveInfo.ON_OFF.OFF;
            }

            //自動エリアトレース
            //自動エリアトレースの開始指定
            if (checkBox_AutTrace.Checked == true)
            {
                autoTrace.bAuto = (byte)RtmWaveInfo.ON_OFF.ON;
            }
            else
            {
                autoTrace.bAuto = (byte)RtmWaveInfo.ON_OFF.OFF;
            }

            //トレース開始時刻
            DateTime dtDate = dateTimePicker_Date.Value;
            DateTime dtTime = dateTimePicker_Time.Value;
            // The date parts from one picker and the clock parts from the other are combined, and
            // the value Utility.GetTime returns becomes the stored start time.
            long tStartTime = Utility.GetTime(dtDate.Year, dtDate.Month, dtDate.Day, dtTime.Hour, dtTime.Minute, dtTime.Second);
            autoTrace.tStartTime = tStartTime;

            //自動送信
            if (checkBox_AutoSave.Checked == true)
            {
                autoTrace.bSave = (byte)RtmWaveInfo.ON_OFF.ON;
            }
            else
            {
                autoTrace.bSave = (byte)RtmWaveInfo.ON_OFF.OFF;
            }

            // A typed name is kept only if it ends with one of the three trace extensions,
            // whatever the mode, and has something before it; '.RT1' alone does not count, and the
            // check is case-sensitive. Otherwise RTM and HIM discard the text and use the mode's
            // resource name plus extension, while TBM appends '.TB1' to the text, so 'data'
            // becomes 'data.TB1'. A '.CSV' name picked in the browse dialog therefore does not
            // survive as typed.
            string ext1 = ".RT1";
            string ext2 = ".HT1";
            string ext3 = ".TB1";
            if ((textBox_fileName.Text.EndsWith(ext1) == true) && (textBox_fileName.Text.Length > ext1.Length))
            {
                autoTrace.szSaveFile = textBox_fileName.Text;
            }
            else if ((textBox_fileName.Text.EndsWith(ext2) == true) && (textBox_fileName.Text.Length > ext2.Length))
            {
                autoTrace.szSaveFile = textBox_fileName.Text;
            }
            else if ((textBox_fileName.Text.EndsWith(ext3) == true) && (textBox_fileName.Text.Length > ext3.Length))
            {
                autoTrace.szSaveFile = textBox_fileName.Text;
            }
            else
            {
                string strMode = textBox_fileName.Text;

                switch (mode)
                {
                    case TraceMode.RTM:
                        strMode = ALRIRIO.Properties.Resources.Str_RealTimeTrace;
                        autoTrace.szSaveFile = strMode + ".RT1";
                        break;
                    case TraceMode.HIM:
                        strMode = ALRIRIO.Properties.Resources.Str_HistoricalTrace;
                        autoTrace.szSaveFile = strMode + ".HT1";
                        break;
                    case TraceMode.TBM:
                        autoTrace.szSaveFile = textBox_fileName.Text + ".TB1";
                        break;
                }

            }

            //ファイル保存容量
            if (checkBox_SaveFile.Checked == true)
            {
                autoTrace.bSaveSize = (byte)RtmWaveInfo.ON_OFF.ON;
            }
            else
            {
                autoTrace.bSaveSize = (byte)RtmWaveInfo.ON_OFF.OFF;
            }

            // Both sizes are stored as short; the controls cap them at 10000, which fits.
            autoTrace.nSaveSize = (short)numericUpDown_File1Size.Value;
            autoTrace.nSaveSizeAll = (short)numericUpDown_FileAllSize.Value;

        }

        /// <summary>
        /// Limits the analog trigger to a single channel. The first pass counts checked triggers
        /// among channels below analogChCount and disables the trigger setting on the rest. In the
        /// second pass, if any trigger is checked, every channel whose setting is unchecked is
        /// disabled; if none is checked, the trigger setting is enabled on all channels. Example:
        /// with 3 channels in use and channel 2 checked, channels 1, 3 and 4 are disabled.
        /// </summary>
        private void OnUpdateAnalogTriggerSetting(object sender, EventArgs e)
        {
            int checkCount = 0;

            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                if (i < analogChCount)
                {
                    if (A_ChDetail[i].isSettingChecked())
                    {
                        checkCount++;
                    }
                }
                else
                {
                    A_ChDetail[i].EnableTrgSetting(false);
                }
            }

            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                if (checkCount > 0)
                {
                    if (!A_ChDetail[i].isSettingChecked())
                    {
                        A_ChDetail[i].EnableTrgSetting(false);
                    }
                }
                else
                {
                    A_ChDetail[i].EnableTrgSetting(true);
                }
            }
            return;
        }

        /// <summary>
        /// Disables the trigger setting on digital channels at or past digitalChCount. Channels
        /// below that count are left as they are.
        /// </summary>
        private void OnUpdateDigitalTriggerSetting(object sender, EventArgs e)
        {
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                if (i >= digitalChCount)
                {
                    D_ChDetail[i].EnableTrgSetting(false);
                }
            }
            return;
        }

        /// <summary>
        /// Runs after the form closes. The connection info is released before the per-channel
        /// controls; afterwards nothing may use connect, the channel arrays or the summary rows.
        /// </summary>
        private void Dialog_WaveDetailsSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            connect.Dispose();
            connect = null;
            FinalizeForm();
        }

        /// <summary>
        /// Removes and disposes the summary rows, then hides each channel tab control and disposes
        /// its detail controls and pages, nulling the elements and the tab and detail arrays.
        /// </summary>
        private void FinalizeForm()
        {
            // 確認タブのCHSettingのDispose
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                tabPage_AnaConfirm.Controls.Remove(A_ChSetting[i]);
                A_ChSetting[i].Dispose();
                A_ChSetting[i] = null;
            }
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                tabPage_DigiConfirm.Controls.Remove(D_ChSetting[i]);
                D_ChSetting[i].Dispose();
                D_ChSetting[i] = null;
            }

            tabControl_Analog.Visible = false;
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                A_ChDetail[i].Dispose();
                A_ChDetail[i] = null;
                A_ChTab[i].Dispose();
                A_ChTab[i] = null;
            }
            A_ChDetail = null;
            A_ChTab = null;

            tabControl_Digital.Visible = false;
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChDetail[i].Dispose();
                D_ChDetail[i] = null;
                D_ChTab[i].Dispose();
                D_ChTab[i] = null;
            }
            D_ChDetail = null;
            D_ChTab = null;
        }

        /// <summary>
        /// The summary tabs are refilled each time they are selected, so they show edits made on
        /// the channel tabs since the last visit.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPage_AnaConfirm)
            {
                viewAnalogChSetting();
                return;
            }

            if (tabControl1.SelectedTab == tabPage_DigiConfirm)
            {
                viewDigitalChSetting();
                return;
            }
        }

        /// <summary>
        /// For each channel below analogChCount, asks the detail control for its display strings
        /// and fills the row. ChName uses the 1-based channel number, and the row is enabled only
        /// when the channel reports itself visible. Rows past the count are hidden.
        /// </summary>
        private void viewAnalogChSetting()
        {
            string LineName;
            string strViewState;
            string strFilter;
            string strTrigger;
            string strInvNoIndex;
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                //各チャンネルのモニタ設定画面がUpdateされた時、追従してモニタ情報ダイアログのモニタ情報を更新する。
                if (i < analogChCount)
                {
                    A_ChSetting[i].Visible = true;

                    A_ChDetail[i].GetCHSetting(out LineName, out strViewState, out strFilter, out strTrigger, out strInvNoIndex);
                    A_ChSetting[i].ChName = A_WaveDetailsSetting.GetChStr(i + 1);	// CHセッティングの表示名を代入
                    A_ChSetting[i].LineName = LineName;							// 項目名
                    A_ChSetting[i].ViewState = strViewState;					// 表示形態
                    A_ChSetting[i].AnalogFilter = strFilter;					// フィルターカット
                    A_ChSetting[i].Trigger = strTrigger;						// トリガー設定
                    A_ChSetting[i].InvNo = strInvNoIndex;						// Inv番号
                    A_ChSetting[i].Enabled = A_ChDetail[i].isVisible();
                }
                else
                {
                    A_ChSetting[i].Visible = false;
                }
            }
        }
        /// <summary>
        /// Same as the analog version, without a filter column.
        /// </summary>
        private void viewDigitalChSetting()
        {
            string LineName;
            string strViewState;

            string strTrigger;
            string strInvNoIndex;
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                //各チャンネルのモニタ設定画面がUpdateされた時、追従してモニタ情報ダイアログのモニタ情報を更新する。
                if (i < digitalChCount)
                {
                    D_ChSetting[i].Visible = true;

                    D_ChDetail[i].GetCHSetting(out LineName, out strViewState, out strTrigger, out strInvNoIndex);
                    D_ChSetting[i].ChName = D_WaveDetailsSetting.GetChStr(i + 1);	// CHセッティングの表示名を代入
                    D_ChSetting[i].LineName = LineName;							// 項目名
                    D_ChSetting[i].ViewState = strViewState;					// ON/OFF or Trig
                    D_ChSetting[i].Trigger = strTrigger;						// トリガー設定
                    D_ChSetting[i].InvNo = strInvNoIndex;						// Inv番号
                    D_ChSetting[i].Enabled = D_ChDetail[i].isVisible();
                }
                else
                {
                    D_ChSetting[i].Visible = false;
                }
            }
        }

        /// <summary>
        /// Toggling the box applies or lifts the extra-command restrictions at once.
        /// </summary>
        private void checkBox_ExtraCmmand_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBox_ExtraCmmand.Checked == false)
            {
                EnableExtraCmmand(false);
            }
            else
            {
                EnableExtraCmmand(true);
            }
        }

        /// <summary>
        /// Decides whether the user can change the box at all; its checked state is left as it is.
        /// </summary>
        private void EnableExtraCommandControl(bool bEnable)
        {
            groupBox_SpecialCommand.Enabled = bEnable;
            checkBox_ExtraCmmand.Enabled = bEnable;
        }

        /// <summary>
        /// With bEnable false, the sampling list moves to its '200ms' entry if it has one. The
        /// sampling box, the pre-trigger and trigger-condition groups, and the per-channel filter
        /// and trigger controls are then disabled. True enables them again without changing the
        /// selection.
        /// </summary>
        private void EnableExtraCmmand(bool bEnable)
        {
            if (bEnable == false)
            {
                for (int i = 0; i < comboBox_SmpTime1.Items.Count; i++)
                {
                    if (comboBox_SmpTime1.Items[i].ToString() == "200ms")
                    {
                        comboBox_SmpTime1.SelectedIndex = i;
                        break;
                    }
                }
            }

            comboBox_SmpTime1.Enabled = bEnable;
            groupBox_TrgPos.Enabled = bEnable;
            groupBox_TrgDetect.Enabled = bEnable;

            EnableExtraCmmandAnaCh(bEnable);
            EnableExtraCmmandDigCh(bEnable);
        }

        /// <summary>
        /// Only channels whose detail control is enabled, meaning channels below the current count
        /// after ResetAnaChTabSetting, get their filter and trigger controls switched. Unused
        /// channels keep whatever state they had.
        /// </summary>
        private void EnableExtraCmmandAnaCh(bool bEnable)
        {
            foreach (A_WaveDetailsSetting ch in A_ChDetail)
            {
                if (ch.Enabled == true)
                {
                    ch.EnableFilterControl(bEnable);
                    ch.EnableTriggerControl(bEnable);
                }
            }
        }

        /// <summary>
        /// Digital counterpart; digital channels have no filter control.
        /// </summary>
        private void EnableExtraCmmandDigCh(bool bEnable)
        {
            foreach (D_WaveDetailsSetting ch in D_ChDetail)
            {
                if (ch.Enabled == true)
                {
                    ch.EnableTriggerControl(bEnable);
                }
            }
        }

        // サンプリングパルス周期ComboBoxが変更された場合
        private void comboBox_SmpTime1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 停止検出フラグ
            int iFlag = 0;

            // nullの場合は処理を行わない
            if (rtm == null)
            {
                // Nothing is compared until rtm has been assigned.
                return;
            }

            // モード判断
            if (mode == TraceMode.RTM)
            {
                // The offset turns a list position into a stored index. When the RTM list starts
                // at 1ms, position 0 is index 3, and TBM position 0 ('Time set 3') is index 2,
                // matching what SaveRtmInfo stores; HIM uses the position unchanged. Example:
                // stored index 6 (10ms) in RTM and a choice of position 4 give 7, so bStopflg
                // becomes true.
                iFlag = 3;
            }
            else if (mode == TraceMode.TBM)
            {
                iFlag = 2;
            }
            else
            {
                iFlag = 0;
            }

            // サンプリングパルス周期と変更されているか
            if (rtm.m_stRtmWaveInf.nSamplingIndex != (comboBox_SmpTime1.SelectedIndex + iFlag))
            {
                bStopflg = true;
            }
        }

        private void radioButton_Digital_Nothing_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs when the form loads, with a busy cursor. When isSaveFile is set the model list is
        /// disabled. The target inverter is then looked up in the connection list by the text
        /// between brackets, with 'SIM' read as 256, and ConnectionApi reports that entry's state.
        /// When getState returns 2 for an entry that was found, the model list is disabled too, and
        /// it is reset to one blank entry if no model is saved. isLoaded is set last, which arms
        /// the model-change handler.
        /// </summary>
        private void Dialog_WaveDetailsSetting_Load(object sender, EventArgs e)
        {
            if (this.isSaveFile)
            {
                this.comboBox_InvSelect.Enabled = false;
            }

            this.Cursor = Cursors.WaitCursor;
            CONNECTINF con = new ConnectInfo().getConnectInfo(Convert.ToInt32(rtm.getAnalogWaveInf(0).nInvNo));
            int SelecIndex = 0;
            string connstate = "";

            bool isExist = false;
            try
            {
                string[] ItemName;
                ItemName = API.GetConnectionInverterList();
                for (int i = 0; i < ItemName.Length; i++)
                {
                    // Example: an item containing '[  5]' yields '  5', which matches ID 5 padded
                    // to width 3. An item without brackets throws, the empty catch absorbs it, and
                    // the index stays 0 with isExist false.
                    string[] tempInver = ItemName[i].Split('[', ']');
                    string strArchive = tempInver[1];
                    if (strArchive == "SIM") strArchive = "256";
                    if (String.Format("{0, 3}", con.nID) == strArchive)
                    {
                        SelecIndex = i;
                        isExist = true;
                        break;
                    }
                }
            }
            catch
            { }

            ALRIRIO.FormSource.ConnectionForm.ConnectionApi connapi = new ALRIRIO.FormSource.ConnectionForm.ConnectionApi();
            
            int RetCode = connapi.getState(SelecIndex, ref connstate);

            if (2 == RetCode & isExist)
            {
                this.comboBox_InvSelect.Enabled = false;
                if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv == "")
                {
                    this.comboBox_InvSelect.Items.Clear();
                    this.comboBox_InvSelect.Items.Add("");
                    this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[0];
                }
            }
            this.Cursor = Cursors.Default;
            isLoaded = true;
        }

        /// <summary>
        /// Switching the model saves the current edits for the old model the way OK does, without
        /// the start-time check and without closing, then reloads the dialog for the new model.
        /// isLoaded is cleared first, so the list rebuilding below, which raises this event again,
        /// does nothing.
        /// </summary>
        private unsafe void comboBox_InvSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.isLoaded)
            {
                SaveRtmInfo();

                for (int i = 0; i < ANALOG_CH_MAX; i++)
                {
                    if (i < analogChCount)
                    {
                        rtm.getAnalogWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.Display;
                    }
                    else
                    {
                        rtm.getAnalogWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.NotDisplay;
                    }
                }

                for (int i = 0; i < DIGITAL_CH_MAX; i++)
                {
                    if (i < digitalChCount)
                    {
                        rtm.getDigitalWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.Display;
                    }
                    else
                    {
                        rtm.getDigitalWaveInf(i).bDispFlg = (byte)RtmWaveInfo.DISP_FLG.NotDisplay;
                    }
                }

                rtm.saveRtmWaveFile();

                this.isLoaded = false;
                // The saved current model changes before the new RtmWaveInfo is created from it,
                // and the old model's file was already written above.
                ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv = this.comboBox_InvSelect.SelectedItem.ToString();
                rtm = new RtmWaveInfo(mode, ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv);

                this.comboBox_InvSelect.Items.Clear();
                byte[] cKisyuArray = new byte[500];
                int index = 0;
                int selIndex = 0;
                fixed (byte* pKisyuStr = cKisyuArray)
                {
                    API.Loader_Func_KisyuString_Get(pKisyuStr);
                }
                string sKisyuStr = System.Text.Encoding.GetEncoding(932).GetString(cKisyuArray);
                string[] arKisStr = sKisyuStr.Split((char)0x00);
                arKisStr = arKisStr[0].Split(',');
                if (!arKisStr[0].Equals(""))
                {
                    for (; index < arKisStr.Length; index++)
                    {
                        this.comboBox_InvSelect.Items.Add(arKisStr[index]);
                    }
                }

                // Unlike the constructor, an empty saved model here selects the first name rather
                // than a blank entry.
                if (ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv.Equals(string.Empty) && this.comboBox_InvSelect.Items.Count != 0)
                {
                    this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[0];
                }
                else
                {
                    for (int i = 0; i < this.comboBox_InvSelect.Items.Count; i++)
                    {
                        if (this.comboBox_InvSelect.Items[i].ToString() == ALRIRIO.FormSource.MainForm.SettingFile.MainSetting.Default.CurrentInv)
                        {
                            this.comboBox_InvSelect.SelectedItem = this.comboBox_InvSelect.Items[i];
                            selIndex = i;
                            break;
                        }
                    }
                }

                this.comboBox_SmpTime1.Items.Clear();

                int Index;
                int Index2 = 0;

                // The sampling list is rebuilt from the new configuration's setting index, as in
                // the constructor.
                if (isSaveFile == false)
                {
                    Index2 = rtm.m_stRtmWaveInf.nSamplingSettingIndex;
                }

                for (Index = Index2; Index < MAX_SAMPLING_INDEX; Index++)
                {
                    switch (Index)
                    {
                        case 0:
                            comboBox_SmpTime1.Items.Add("1ms");
                            continue;
                        case 1:
                            comboBox_SmpTime1.Items.Add("2ms");
                            continue;
                        case 2:
                            comboBox_SmpTime1.Items.Add("5ms");
                            continue;
                        case 3:
                            comboBox_SmpTime1.Items.Add("10ms");
                            continue;
                        case 4:
                            comboBox_SmpTime1.Items.Add("20ms");
                            continue;
                        case 5:
                            comboBox_SmpTime1.Items.Add("50ms");
                            continue;
                        case 6:
                            comboBox_SmpTime1.Items.Add("100ms");
                            continue;
                        case 7:
                            comboBox_SmpTime1.Items.Add("200ms");
                            continue;
                        default:
                            continue;
                    }
                }

                comboBox_SmpTime1.SelectedIndex = 0;

                //自動エリアトレース情報読み出し
                autoTrace = rtm.getAutoTraceInf();

                // A fresh ConnectInfo is read for the new channel controls, and the field now
                // refers to it.
                connect = new ConnectInfo();
                connect.readConnectInfo();

                // Disposing the old pages also disposes the detail controls on them. InitTabPage
                // then clears the tab controls and builds new ones.
                foreach (TabPage tab in A_ChTab) tab.Dispose();
                foreach (TabPage tab in D_ChTab) tab.Dispose();
                InitTabPage();

                radioButton_A1.Checked = true;
                radioButton_A1_D0.Checked = true;

                // The digital handlers were attached in the constructor, so false avoids attaching
                // them a second time. The tab enable states are then set directly from the counts,
                // because radio buttons that are already checked raise no event.
                Update_CHConstitutionTub(false);
                ResetAnaChTabSetting(analogChCount);
                ResetDigiChTabSetting(digitalChCount);

                // Unlike the constructor, a -1 from InitData on this path does not stop the
                // reload.
                for (int i = 0; i < m_nAnalog_Ch_Max; i++)
                {
                    A_ChDetail[i].InitData();
                }

                for (int i = 0; i < m_nDigital_Ch_Max; i++)
                {
                    D_ChDetail[i].InitData();
                }
                // Calling the inverter-name handler directly pushes the unchanged inverter index
                // into the new channel controls, since the selection itself did not change.
                comboBox_InvName_SelectedIndexChanged(this.comboBox_InvName, EventArgs.Empty);

                //EtcTubのUpdate
                try
                {
                    // Errors while filling the last tab are ignored on this path.
                    Update_EtcTub();
                }
                catch
                {
                }

                // Only RTM re-evaluates the extra-command option here. For HIM and TBM the
                // restrictions are not applied again to the new channel controls.
                if (mode == TraceMode.RTM)
                {
                    if (IsBufferingModel(selIndex))
                    {
                        EnableExtraCommandControl(true);
                        EnableExtraCmmand(this.checkBox_ExtraCmmand.Checked);
                    }
                    else
                    {
                        EnableExtraCommandControl(false);
                        EnableExtraCmmand(false);
                    }
                }
                this.isLoaded = true;
            }
        }

        /// <summary>
        /// Disposes the components container along with the form when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_WaveDetailsSetting));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.groupBox_TargetInv = new System.Windows.Forms.GroupBox();
            this.comboBox_InvSelect = new System.Windows.Forms.ComboBox();
            this.label_InvSelect = new System.Windows.Forms.Label();
            this.comboBox_InvName = new System.Windows.Forms.ComboBox();
            this.label_TargetInv = new System.Windows.Forms.Label();
            this.groupBox_SelectCh = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.radioButton_A4 = new System.Windows.Forms.RadioButton();
            this.groupBox_A4_D = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.radioButton_A3 = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButton_A2 = new System.Windows.Forms.RadioButton();
            this.groupBox_A3_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A3_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A3_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A2_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A2_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A2_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_A1 = new System.Windows.Forms.RadioButton();
            this.groupBox_A0 = new System.Windows.Forms.GroupBox();
            this.radioButton_A0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A1_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A1_D7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A1_D0 = new System.Windows.Forms.RadioButton();
            this.groupBox_A0_D = new System.Windows.Forms.GroupBox();
            this.radioButton_A0_D8 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D7 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D6 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D5 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D4 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D3 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D2 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D1 = new System.Windows.Forms.RadioButton();
            this.radioButton_A0_D0 = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabControl_Analog = new System.Windows.Forms.TabControl();
            this.tabPage_AnaDummy = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabControl_Digital = new System.Windows.Forms.TabControl();
            this.tabPage_DigiDummy = new System.Windows.Forms.TabPage();
            this.tabPage_AnaConfirm = new System.Windows.Forms.TabPage();
            this.label1 = new System.Windows.Forms.Label();
            this.label103 = new System.Windows.Forms.Label();
            this.label101 = new System.Windows.Forms.Label();
            this.label99 = new System.Windows.Forms.Label();
            this.label97 = new System.Windows.Forms.Label();
            this.tabPage_DigiConfirm = new System.Windows.Forms.TabPage();
            this.label199 = new System.Windows.Forms.Label();
            this.label200 = new System.Windows.Forms.Label();
            this.label201 = new System.Windows.Forms.Label();
            this.label203 = new System.Windows.Forms.Label();
            this.tabPage11 = new System.Windows.Forms.TabPage();
            this.groupBox_SaveSize = new System.Windows.Forms.GroupBox();
            this.checkBox_SaveFile = new System.Windows.Forms.CheckBox();
            this.label207 = new System.Windows.Forms.Label();
            this.label206 = new System.Windows.Forms.Label();
            this.numericUpDown_FileAllSize = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_File1Size = new System.Windows.Forms.NumericUpDown();
            this.label205 = new System.Windows.Forms.Label();
            this.label204 = new System.Windows.Forms.Label();
            this.groupBox_TrgDetect = new System.Windows.Forms.GroupBox();
            this.radioButton_TrgAnd = new System.Windows.Forms.RadioButton();
            this.radioButton_TrgOr = new System.Windows.Forms.RadioButton();
            this.groupBox_SpecialCommand = new System.Windows.Forms.GroupBox();
            this.checkBox_ExtraCmmand = new System.Windows.Forms.CheckBox();
            this.groupBox_AutoSave = new System.Windows.Forms.GroupBox();
            this.label150 = new System.Windows.Forms.Label();
            this.button17 = new System.Windows.Forms.Button();
            this.textBox_fileName = new System.Windows.Forms.TextBox();
            this.label149 = new System.Windows.Forms.Label();
            this.checkBox_AutoSave = new System.Windows.Forms.CheckBox();
            this.groupBox_AutoTrace = new System.Windows.Forms.GroupBox();
            this.dateTimePicker_Time = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Date = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker_Date_Label = new System.Windows.Forms.Label();
            this.dateTimePicker_Time_Label = new System.Windows.Forms.Label();
            this.checkBox_AutTrace = new System.Windows.Forms.CheckBox();
            this.groupBox_TrgPos = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.numericUpDown_PreTrg = new System.Windows.Forms.NumericUpDown();
            this.trackBar_PreTrg = new System.Windows.Forms.TrackBar();
            this.groupBox_SmpTime = new System.Windows.Forms.GroupBox();
            this.comboBox_SmpTime1 = new System.Windows.Forms.ComboBox();
            this.label_SmpTime1 = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.comboBox7 = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.comboBox8 = new System.Windows.Forms.ComboBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.comboBox21 = new System.Windows.Forms.ComboBox();
            this.label51 = new System.Windows.Forms.Label();
            this.comboBox25 = new System.Windows.Forms.ComboBox();
            this.label60 = new System.Windows.Forms.Label();
            this.comboBox29 = new System.Windows.Forms.ComboBox();
            this.label69 = new System.Windows.Forms.Label();
            this.comboBox33 = new System.Windows.Forms.ComboBox();
            this.label78 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox_TargetInv.SuspendLayout();
            this.groupBox_SelectCh.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox_A4_D.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox_A3_D.SuspendLayout();
            this.groupBox_A2_D.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox_A0.SuspendLayout();
            this.groupBox_A1_D.SuspendLayout();
            this.groupBox_A0_D.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControl_Analog.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabControl_Digital.SuspendLayout();
            this.tabPage_AnaConfirm.SuspendLayout();
            this.tabPage_DigiConfirm.SuspendLayout();
            this.tabPage11.SuspendLayout();
            this.groupBox_SaveSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FileAllSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_File1Size)).BeginInit();
            this.groupBox_TrgDetect.SuspendLayout();
            this.groupBox_SpecialCommand.SuspendLayout();
            this.groupBox_AutoSave.SuspendLayout();
            this.groupBox_AutoTrace.SuspendLayout();
            this.groupBox_TrgPos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PreTrg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PreTrg)).BeginInit();
            this.groupBox_SmpTime.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage_AnaConfirm);
            this.tabControl1.Controls.Add(this.tabPage_DigiConfirm);
            this.tabControl1.Controls.Add(this.tabPage11);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.groupBox_TargetInv);
            this.tabPage1.Controls.Add(this.groupBox_SelectCh);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // groupBox_TargetInv
            // 
            this.groupBox_TargetInv.Controls.Add(this.comboBox_InvSelect);
            this.groupBox_TargetInv.Controls.Add(this.label_InvSelect);
            this.groupBox_TargetInv.Controls.Add(this.comboBox_InvName);
            this.groupBox_TargetInv.Controls.Add(this.label_TargetInv);
            resources.ApplyResources(this.groupBox_TargetInv, "groupBox_TargetInv");
            this.groupBox_TargetInv.Name = "groupBox_TargetInv";
            this.groupBox_TargetInv.TabStop = false;
            // 
            // comboBox_InvSelect
            // 
            this.comboBox_InvSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvSelect.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_InvSelect, "comboBox_InvSelect");
            this.comboBox_InvSelect.Name = "comboBox_InvSelect";
            this.comboBox_InvSelect.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvSelect_SelectedIndexChanged);
            // 
            // label_InvSelect
            // 
            resources.ApplyResources(this.label_InvSelect, "label_InvSelect");
            this.label_InvSelect.Name = "label_InvSelect";
            // 
            // comboBox_InvName
            // 
            this.comboBox_InvName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_InvName.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_InvName, "comboBox_InvName");
            this.comboBox_InvName.Name = "comboBox_InvName";
            this.comboBox_InvName.SelectedIndexChanged += new System.EventHandler(this.comboBox_InvName_SelectedIndexChanged);
            // 
            // label_TargetInv
            // 
            resources.ApplyResources(this.label_TargetInv, "label_TargetInv");
            this.label_TargetInv.Name = "label_TargetInv";
            // 
            // groupBox_SelectCh
            // 
            this.groupBox_SelectCh.Controls.Add(this.groupBox7);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A4_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox5);
            this.groupBox_SelectCh.Controls.Add(this.groupBox3);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A3_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A2_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox1);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A0);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A1_D);
            this.groupBox_SelectCh.Controls.Add(this.groupBox_A0_D);
            resources.ApplyResources(this.groupBox_SelectCh, "groupBox_SelectCh");
            this.groupBox_SelectCh.Name = "groupBox_SelectCh";
            this.groupBox_SelectCh.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.radioButton_A4);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // radioButton_A4
            // 
            resources.ApplyResources(this.radioButton_A4, "radioButton_A4");
            this.radioButton_A4.Name = "radioButton_A4";
            this.radioButton_A4.UseVisualStyleBackColor = true;
            this.radioButton_A4.CheckedChanged += new System.EventHandler(this.radioButton_A4_CheckedChanged);
            // 
            // groupBox_A4_D
            // 
            this.groupBox_A4_D.Controls.Add(this.label3);
            resources.ApplyResources(this.groupBox_A4_D, "groupBox_A4_D");
            this.groupBox_A4_D.Name = "groupBox_A4_D";
            this.groupBox_A4_D.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.radioButton_A3);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // radioButton_A3
            // 
            resources.ApplyResources(this.radioButton_A3, "radioButton_A3");
            this.radioButton_A3.Name = "radioButton_A3";
            this.radioButton_A3.UseVisualStyleBackColor = true;
            this.radioButton_A3.CheckedChanged += new System.EventHandler(this.radioButton_A3_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButton_A2);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // radioButton_A2
            // 
            resources.ApplyResources(this.radioButton_A2, "radioButton_A2");
            this.radioButton_A2.Name = "radioButton_A2";
            this.radioButton_A2.UseVisualStyleBackColor = true;
            this.radioButton_A2.CheckedChanged += new System.EventHandler(this.radioButton_A2_CheckedChanged);
            // 
            // groupBox_A3_D
            // 
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D5);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D4);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D3);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D2);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D1);
            this.groupBox_A3_D.Controls.Add(this.radioButton_A3_D0);
            resources.ApplyResources(this.groupBox_A3_D, "groupBox_A3_D");
            this.groupBox_A3_D.Name = "groupBox_A3_D";
            this.groupBox_A3_D.TabStop = false;
            // 
            // radioButton_A3_D5
            // 
            resources.ApplyResources(this.radioButton_A3_D5, "radioButton_A3_D5");
            this.radioButton_A3_D5.Name = "radioButton_A3_D5";
            this.radioButton_A3_D5.TabStop = true;
            this.radioButton_A3_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D4
            // 
            resources.ApplyResources(this.radioButton_A3_D4, "radioButton_A3_D4");
            this.radioButton_A3_D4.Name = "radioButton_A3_D4";
            this.radioButton_A3_D4.TabStop = true;
            this.radioButton_A3_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D3
            // 
            resources.ApplyResources(this.radioButton_A3_D3, "radioButton_A3_D3");
            this.radioButton_A3_D3.Name = "radioButton_A3_D3";
            this.radioButton_A3_D3.TabStop = true;
            this.radioButton_A3_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D2
            // 
            resources.ApplyResources(this.radioButton_A3_D2, "radioButton_A3_D2");
            this.radioButton_A3_D2.Name = "radioButton_A3_D2";
            this.radioButton_A3_D2.TabStop = true;
            this.radioButton_A3_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D1
            // 
            resources.ApplyResources(this.radioButton_A3_D1, "radioButton_A3_D1");
            this.radioButton_A3_D1.Name = "radioButton_A3_D1";
            this.radioButton_A3_D1.TabStop = true;
            this.radioButton_A3_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A3_D0
            // 
            resources.ApplyResources(this.radioButton_A3_D0, "radioButton_A3_D0");
            this.radioButton_A3_D0.Name = "radioButton_A3_D0";
            this.radioButton_A3_D0.TabStop = true;
            this.radioButton_A3_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox_A2_D
            // 
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D6);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D5);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D4);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D3);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D2);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D1);
            this.groupBox_A2_D.Controls.Add(this.radioButton_A2_D0);
            resources.ApplyResources(this.groupBox_A2_D, "groupBox_A2_D");
            this.groupBox_A2_D.Name = "groupBox_A2_D";
            this.groupBox_A2_D.TabStop = false;
            // 
            // radioButton_A2_D6
            // 
            resources.ApplyResources(this.radioButton_A2_D6, "radioButton_A2_D6");
            this.radioButton_A2_D6.Name = "radioButton_A2_D6";
            this.radioButton_A2_D6.TabStop = true;
            this.radioButton_A2_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D5
            // 
            resources.ApplyResources(this.radioButton_A2_D5, "radioButton_A2_D5");
            this.radioButton_A2_D5.Name = "radioButton_A2_D5";
            this.radioButton_A2_D5.TabStop = true;
            this.radioButton_A2_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D4
            // 
            resources.ApplyResources(this.radioButton_A2_D4, "radioButton_A2_D4");
            this.radioButton_A2_D4.Name = "radioButton_A2_D4";
            this.radioButton_A2_D4.TabStop = true;
            this.radioButton_A2_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D3
            // 
            resources.ApplyResources(this.radioButton_A2_D3, "radioButton_A2_D3");
            this.radioButton_A2_D3.Name = "radioButton_A2_D3";
            this.radioButton_A2_D3.TabStop = true;
            this.radioButton_A2_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D2
            // 
            resources.ApplyResources(this.radioButton_A2_D2, "radioButton_A2_D2");
            this.radioButton_A2_D2.Name = "radioButton_A2_D2";
            this.radioButton_A2_D2.TabStop = true;
            this.radioButton_A2_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D1
            // 
            resources.ApplyResources(this.radioButton_A2_D1, "radioButton_A2_D1");
            this.radioButton_A2_D1.Name = "radioButton_A2_D1";
            this.radioButton_A2_D1.TabStop = true;
            this.radioButton_A2_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A2_D0
            // 
            resources.ApplyResources(this.radioButton_A2_D0, "radioButton_A2_D0");
            this.radioButton_A2_D0.Name = "radioButton_A2_D0";
            this.radioButton_A2_D0.TabStop = true;
            this.radioButton_A2_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.radioButton_A1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // radioButton_A1
            // 
            resources.ApplyResources(this.radioButton_A1, "radioButton_A1");
            this.radioButton_A1.Name = "radioButton_A1";
            this.radioButton_A1.UseVisualStyleBackColor = true;
            this.radioButton_A1.CheckedChanged += new System.EventHandler(this.radioButton_A1_CheckedChanged);
            // 
            // groupBox_A0
            // 
            this.groupBox_A0.Controls.Add(this.radioButton_A0);
            resources.ApplyResources(this.groupBox_A0, "groupBox_A0");
            this.groupBox_A0.Name = "groupBox_A0";
            this.groupBox_A0.TabStop = false;
            // 
            // radioButton_A0
            // 
            resources.ApplyResources(this.radioButton_A0, "radioButton_A0");
            this.radioButton_A0.Name = "radioButton_A0";
            this.radioButton_A0.UseVisualStyleBackColor = true;
            this.radioButton_A0.CheckedChanged += new System.EventHandler(this.radioButton_A0_CheckedChanged);
            // 
            // groupBox_A1_D
            // 
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D7);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D6);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D5);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D4);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D3);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D2);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D1);
            this.groupBox_A1_D.Controls.Add(this.radioButton_A1_D0);
            resources.ApplyResources(this.groupBox_A1_D, "groupBox_A1_D");
            this.groupBox_A1_D.Name = "groupBox_A1_D";
            this.groupBox_A1_D.TabStop = false;
            // 
            // radioButton_A1_D7
            // 
            resources.ApplyResources(this.radioButton_A1_D7, "radioButton_A1_D7");
            this.radioButton_A1_D7.Name = "radioButton_A1_D7";
            this.radioButton_A1_D7.TabStop = true;
            this.radioButton_A1_D7.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D6
            // 
            resources.ApplyResources(this.radioButton_A1_D6, "radioButton_A1_D6");
            this.radioButton_A1_D6.Name = "radioButton_A1_D6";
            this.radioButton_A1_D6.TabStop = true;
            this.radioButton_A1_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D5
            // 
            resources.ApplyResources(this.radioButton_A1_D5, "radioButton_A1_D5");
            this.radioButton_A1_D5.Name = "radioButton_A1_D5";
            this.radioButton_A1_D5.TabStop = true;
            this.radioButton_A1_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D4
            // 
            resources.ApplyResources(this.radioButton_A1_D4, "radioButton_A1_D4");
            this.radioButton_A1_D4.Name = "radioButton_A1_D4";
            this.radioButton_A1_D4.TabStop = true;
            this.radioButton_A1_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D3
            // 
            resources.ApplyResources(this.radioButton_A1_D3, "radioButton_A1_D3");
            this.radioButton_A1_D3.Name = "radioButton_A1_D3";
            this.radioButton_A1_D3.TabStop = true;
            this.radioButton_A1_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D2
            // 
            resources.ApplyResources(this.radioButton_A1_D2, "radioButton_A1_D2");
            this.radioButton_A1_D2.Name = "radioButton_A1_D2";
            this.radioButton_A1_D2.TabStop = true;
            this.radioButton_A1_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D1
            // 
            resources.ApplyResources(this.radioButton_A1_D1, "radioButton_A1_D1");
            this.radioButton_A1_D1.Name = "radioButton_A1_D1";
            this.radioButton_A1_D1.TabStop = true;
            this.radioButton_A1_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A1_D0
            // 
            resources.ApplyResources(this.radioButton_A1_D0, "radioButton_A1_D0");
            this.radioButton_A1_D0.Name = "radioButton_A1_D0";
            this.radioButton_A1_D0.TabStop = true;
            this.radioButton_A1_D0.UseVisualStyleBackColor = true;
            // 
            // groupBox_A0_D
            // 
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D8);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D7);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D6);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D5);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D4);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D3);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D2);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D1);
            this.groupBox_A0_D.Controls.Add(this.radioButton_A0_D0);
            resources.ApplyResources(this.groupBox_A0_D, "groupBox_A0_D");
            this.groupBox_A0_D.Name = "groupBox_A0_D";
            this.groupBox_A0_D.TabStop = false;
            // 
            // radioButton_A0_D8
            // 
            resources.ApplyResources(this.radioButton_A0_D8, "radioButton_A0_D8");
            this.radioButton_A0_D8.Name = "radioButton_A0_D8";
            this.radioButton_A0_D8.TabStop = true;
            this.radioButton_A0_D8.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D7
            // 
            resources.ApplyResources(this.radioButton_A0_D7, "radioButton_A0_D7");
            this.radioButton_A0_D7.Name = "radioButton_A0_D7";
            this.radioButton_A0_D7.TabStop = true;
            this.radioButton_A0_D7.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D6
            // 
            resources.ApplyResources(this.radioButton_A0_D6, "radioButton_A0_D6");
            this.radioButton_A0_D6.Name = "radioButton_A0_D6";
            this.radioButton_A0_D6.TabStop = true;
            this.radioButton_A0_D6.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D5
            // 
            resources.ApplyResources(this.radioButton_A0_D5, "radioButton_A0_D5");
            this.radioButton_A0_D5.Name = "radioButton_A0_D5";
            this.radioButton_A0_D5.TabStop = true;
            this.radioButton_A0_D5.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D4
            // 
            resources.ApplyResources(this.radioButton_A0_D4, "radioButton_A0_D4");
            this.radioButton_A0_D4.Name = "radioButton_A0_D4";
            this.radioButton_A0_D4.TabStop = true;
            this.radioButton_A0_D4.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D3
            // 
            resources.ApplyResources(this.radioButton_A0_D3, "radioButton_A0_D3");
            this.radioButton_A0_D3.Name = "radioButton_A0_D3";
            this.radioButton_A0_D3.TabStop = true;
            this.radioButton_A0_D3.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D2
            // 
            resources.ApplyResources(this.radioButton_A0_D2, "radioButton_A0_D2");
            this.radioButton_A0_D2.Name = "radioButton_A0_D2";
            this.radioButton_A0_D2.TabStop = true;
            this.radioButton_A0_D2.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D1
            // 
            resources.ApplyResources(this.radioButton_A0_D1, "radioButton_A0_D1");
            this.radioButton_A0_D1.Name = "radioButton_A0_D1";
            this.radioButton_A0_D1.TabStop = true;
            this.radioButton_A0_D1.UseVisualStyleBackColor = true;
            // 
            // radioButton_A0_D0
            // 
            resources.ApplyResources(this.radioButton_A0_D0, "radioButton_A0_D0");
            this.radioButton_A0_D0.Name = "radioButton_A0_D0";
            this.radioButton_A0_D0.TabStop = true;
            this.radioButton_A0_D0.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.Transparent;
            this.tabPage3.Controls.Add(this.tabControl_Analog);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabControl_Analog
            // 
            this.tabControl_Analog.Controls.Add(this.tabPage_AnaDummy);
            resources.ApplyResources(this.tabControl_Analog, "tabControl_Analog");
            this.tabControl_Analog.Name = "tabControl_Analog";
            this.tabControl_Analog.SelectedIndex = 0;
            // 
            // tabPage_AnaDummy
            // 
            this.tabPage_AnaDummy.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPage_AnaDummy, "tabPage_AnaDummy");
            this.tabPage_AnaDummy.Name = "tabPage_AnaDummy";
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.Transparent;
            this.tabPage4.Controls.Add(this.tabControl_Digital);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabControl_Digital
            // 
            this.tabControl_Digital.Controls.Add(this.tabPage_DigiDummy);
            resources.ApplyResources(this.tabControl_Digital, "tabControl_Digital");
            this.tabControl_Digital.Name = "tabControl_Digital";
            this.tabControl_Digital.SelectedIndex = 0;
            // 
            // tabPage_DigiDummy
            // 
            this.tabPage_DigiDummy.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.tabPage_DigiDummy, "tabPage_DigiDummy");
            this.tabPage_DigiDummy.Name = "tabPage_DigiDummy";
            // 
            // tabPage_AnaConfirm
            // 
            this.tabPage_AnaConfirm.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_AnaConfirm.Controls.Add(this.label1);
            this.tabPage_AnaConfirm.Controls.Add(this.label103);
            this.tabPage_AnaConfirm.Controls.Add(this.label101);
            this.tabPage_AnaConfirm.Controls.Add(this.label99);
            this.tabPage_AnaConfirm.Controls.Add(this.label97);
            resources.ApplyResources(this.tabPage_AnaConfirm, "tabPage_AnaConfirm");
            this.tabPage_AnaConfirm.Name = "tabPage_AnaConfirm";
            this.tabPage_AnaConfirm.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label103
            // 
            resources.ApplyResources(this.label103, "label103");
            this.label103.Name = "label103";
            // 
            // label101
            // 
            resources.ApplyResources(this.label101, "label101");
            this.label101.Name = "label101";
            // 
            // label99
            // 
            resources.ApplyResources(this.label99, "label99");
            this.label99.Name = "label99";
            // 
            // label97
            // 
            resources.ApplyResources(this.label97, "label97");
            this.label97.Name = "label97";
            // 
            // tabPage_DigiConfirm
            // 
            this.tabPage_DigiConfirm.BackColor = System.Drawing.Color.Transparent;
            this.tabPage_DigiConfirm.Controls.Add(this.label199);
            this.tabPage_DigiConfirm.Controls.Add(this.label200);
            this.tabPage_DigiConfirm.Controls.Add(this.label201);
            this.tabPage_DigiConfirm.Controls.Add(this.label203);
            resources.ApplyResources(this.tabPage_DigiConfirm, "tabPage_DigiConfirm");
            this.tabPage_DigiConfirm.Name = "tabPage_DigiConfirm";
            this.tabPage_DigiConfirm.UseVisualStyleBackColor = true;
            // 
            // label199
            // 
            resources.ApplyResources(this.label199, "label199");
            this.label199.Name = "label199";
            // 
            // label200
            // 
            resources.ApplyResources(this.label200, "label200");
            this.label200.Name = "label200";
            // 
            // label201
            // 
            resources.ApplyResources(this.label201, "label201");
            this.label201.Name = "label201";
            // 
            // label203
            // 
            resources.ApplyResources(this.label203, "label203");
            this.label203.Name = "label203";
            // 
            // tabPage11
            // 
            this.tabPage11.BackColor = System.Drawing.Color.Transparent;
            this.tabPage11.Controls.Add(this.groupBox_SaveSize);
            this.tabPage11.Controls.Add(this.groupBox_TrgDetect);
            this.tabPage11.Controls.Add(this.groupBox_SpecialCommand);
            this.tabPage11.Controls.Add(this.groupBox_AutoSave);
            this.tabPage11.Controls.Add(this.groupBox_AutoTrace);
            this.tabPage11.Controls.Add(this.groupBox_TrgPos);
            this.tabPage11.Controls.Add(this.groupBox_SmpTime);
            resources.ApplyResources(this.tabPage11, "tabPage11");
            this.tabPage11.Name = "tabPage11";
            this.tabPage11.UseVisualStyleBackColor = true;
            // 
            // groupBox_SaveSize
            // 
            this.groupBox_SaveSize.Controls.Add(this.checkBox_SaveFile);
            this.groupBox_SaveSize.Controls.Add(this.label207);
            this.groupBox_SaveSize.Controls.Add(this.label206);
            this.groupBox_SaveSize.Controls.Add(this.numericUpDown_FileAllSize);
            this.groupBox_SaveSize.Controls.Add(this.numericUpDown_File1Size);
            this.groupBox_SaveSize.Controls.Add(this.label205);
            this.groupBox_SaveSize.Controls.Add(this.label204);
            resources.ApplyResources(this.groupBox_SaveSize, "groupBox_SaveSize");
            this.groupBox_SaveSize.Name = "groupBox_SaveSize";
            this.groupBox_SaveSize.TabStop = false;
            // 
            // checkBox_SaveFile
            // 
            resources.ApplyResources(this.checkBox_SaveFile, "checkBox_SaveFile");
            this.checkBox_SaveFile.Checked = true;
            this.checkBox_SaveFile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_SaveFile.Name = "checkBox_SaveFile";
            this.checkBox_SaveFile.UseVisualStyleBackColor = true;
            this.checkBox_SaveFile.CheckedChanged += new System.EventHandler(this.checkBox_SaveFile_CheckedChanged);
            // 
            // label207
            // 
            resources.ApplyResources(this.label207, "label207");
            this.label207.Name = "label207";
            // 
            // label206
            // 
            resources.ApplyResources(this.label206, "label206");
            this.label206.Name = "label206";
            // 
            // numericUpDown_FileAllSize
            // 
            resources.ApplyResources(this.numericUpDown_FileAllSize, "numericUpDown_FileAllSize");
            this.numericUpDown_FileAllSize.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_FileAllSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown_FileAllSize.Name = "numericUpDown_FileAllSize";
            this.numericUpDown_FileAllSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // numericUpDown_File1Size
            // 
            resources.ApplyResources(this.numericUpDown_File1Size, "numericUpDown_File1Size");
            this.numericUpDown_File1Size.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDown_File1Size.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericUpDown_File1Size.Name = "numericUpDown_File1Size";
            this.numericUpDown_File1Size.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            // 
            // label205
            // 
            resources.ApplyResources(this.label205, "label205");
            this.label205.Name = "label205";
            // 
            // label204
            // 
            resources.ApplyResources(this.label204, "label204");
            this.label204.Name = "label204";
            // 
            // groupBox_TrgDetect
            // 
            this.groupBox_TrgDetect.Controls.Add(this.radioButton_TrgAnd);
            this.groupBox_TrgDetect.Controls.Add(this.radioButton_TrgOr);
            resources.ApplyResources(this.groupBox_TrgDetect, "groupBox_TrgDetect");
            this.groupBox_TrgDetect.Name = "groupBox_TrgDetect";
            this.groupBox_TrgDetect.TabStop = false;
            // 
            // radioButton_TrgAnd
            // 
            resources.ApplyResources(this.radioButton_TrgAnd, "radioButton_TrgAnd");
            this.radioButton_TrgAnd.Name = "radioButton_TrgAnd";
            this.radioButton_TrgAnd.TabStop = true;
            this.radioButton_TrgAnd.UseVisualStyleBackColor = true;
            // 
            // radioButton_TrgOr
            // 
            resources.ApplyResources(this.radioButton_TrgOr, "radioButton_TrgOr");
            this.radioButton_TrgOr.Name = "radioButton_TrgOr";
            this.radioButton_TrgOr.TabStop = true;
            this.radioButton_TrgOr.UseVisualStyleBackColor = true;
            // 
            // groupBox_SpecialCommand
            // 
            this.groupBox_SpecialCommand.Controls.Add(this.checkBox_ExtraCmmand);
            resources.ApplyResources(this.groupBox_SpecialCommand, "groupBox_SpecialCommand");
            this.groupBox_SpecialCommand.Name = "groupBox_SpecialCommand";
            this.groupBox_SpecialCommand.TabStop = false;
            // 
            // checkBox_ExtraCmmand
            // 
            resources.ApplyResources(this.checkBox_ExtraCmmand, "checkBox_ExtraCmmand");
            this.checkBox_ExtraCmmand.Name = "checkBox_ExtraCmmand";
            this.checkBox_ExtraCmmand.UseVisualStyleBackColor = true;
            this.checkBox_ExtraCmmand.CheckedChanged += new System.EventHandler(this.checkBox_ExtraCmmand_CheckedChanged);
            // 
            // groupBox_AutoSave
            // 
            this.groupBox_AutoSave.Controls.Add(this.label150);
            this.groupBox_AutoSave.Controls.Add(this.button17);
            this.groupBox_AutoSave.Controls.Add(this.textBox_fileName);
            this.groupBox_AutoSave.Controls.Add(this.label149);
            this.groupBox_AutoSave.Controls.Add(this.checkBox_AutoSave);
            resources.ApplyResources(this.groupBox_AutoSave, "groupBox_AutoSave");
            this.groupBox_AutoSave.Name = "groupBox_AutoSave";
            this.groupBox_AutoSave.TabStop = false;
            // 
            // label150
            // 
            resources.ApplyResources(this.label150, "label150");
            this.label150.Name = "label150";
            // 
            // button17
            // 
            resources.ApplyResources(this.button17, "button17");
            this.button17.Name = "button17";
            this.button17.UseVisualStyleBackColor = true;
            this.button17.Click += new System.EventHandler(this.button17_Click);
            // 
            // textBox_fileName
            // 
            resources.ApplyResources(this.textBox_fileName, "textBox_fileName");
            this.textBox_fileName.Name = "textBox_fileName";
            // 
            // label149
            // 
            resources.ApplyResources(this.label149, "label149");
            this.label149.Name = "label149";
            // 
            // checkBox_AutoSave
            // 
            resources.ApplyResources(this.checkBox_AutoSave, "checkBox_AutoSave");
            this.checkBox_AutoSave.Checked = true;
            this.checkBox_AutoSave.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutoSave.Name = "checkBox_AutoSave";
            this.checkBox_AutoSave.UseVisualStyleBackColor = true;
            this.checkBox_AutoSave.CheckedChanged += new System.EventHandler(this.checkBox_AutoSave_CheckedChanged);
            // 
            // groupBox_AutoTrace
            // 
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Time);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Date);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Date_Label);
            this.groupBox_AutoTrace.Controls.Add(this.dateTimePicker_Time_Label);
            this.groupBox_AutoTrace.Controls.Add(this.checkBox_AutTrace);
            resources.ApplyResources(this.groupBox_AutoTrace, "groupBox_AutoTrace");
            this.groupBox_AutoTrace.Name = "groupBox_AutoTrace";
            this.groupBox_AutoTrace.TabStop = false;
            // 
            // dateTimePicker_Time
            // 
            this.dateTimePicker_Time.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            resources.ApplyResources(this.dateTimePicker_Time, "dateTimePicker_Time");
            this.dateTimePicker_Time.Name = "dateTimePicker_Time";
            this.dateTimePicker_Time.ShowUpDown = true;
            // 
            // dateTimePicker_Date
            // 
            this.dateTimePicker_Date.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.dateTimePicker_Date, "dateTimePicker_Date");
            this.dateTimePicker_Date.Name = "dateTimePicker_Date";
            // 
            // dateTimePicker_Date_Label
            // 
            resources.ApplyResources(this.dateTimePicker_Date_Label, "dateTimePicker_Date_Label");
            this.dateTimePicker_Date_Label.Name = "dateTimePicker_Date_Label";
            // 
            // dateTimePicker_Time_Label
            // 
            resources.ApplyResources(this.dateTimePicker_Time_Label, "dateTimePicker_Time_Label");
            this.dateTimePicker_Time_Label.Name = "dateTimePicker_Time_Label";
            // 
            // checkBox_AutTrace
            // 
            resources.ApplyResources(this.checkBox_AutTrace, "checkBox_AutTrace");
            this.checkBox_AutTrace.Checked = true;
            this.checkBox_AutTrace.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_AutTrace.Name = "checkBox_AutTrace";
            this.checkBox_AutTrace.UseVisualStyleBackColor = true;
            this.checkBox_AutTrace.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // groupBox_TrgPos
            // 
            this.groupBox_TrgPos.Controls.Add(this.label2);
            this.groupBox_TrgPos.Controls.Add(this.numericUpDown_PreTrg);
            this.groupBox_TrgPos.Controls.Add(this.trackBar_PreTrg);
            resources.ApplyResources(this.groupBox_TrgPos, "groupBox_TrgPos");
            this.groupBox_TrgPos.Name = "groupBox_TrgPos";
            this.groupBox_TrgPos.TabStop = false;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numericUpDown_PreTrg
            // 
            resources.ApplyResources(this.numericUpDown_PreTrg, "numericUpDown_PreTrg");
            this.numericUpDown_PreTrg.Maximum = new decimal(new int[] {
            499,
            0,
            0,
            0});
            this.numericUpDown_PreTrg.Name = "numericUpDown_PreTrg";
            this.numericUpDown_PreTrg.ValueChanged += new System.EventHandler(this.numericUpDown_PreTrg_ValueChanged);
            // 
            // trackBar_PreTrg
            // 
            resources.ApplyResources(this.trackBar_PreTrg, "trackBar_PreTrg");
            this.trackBar_PreTrg.Maximum = 499;
            this.trackBar_PreTrg.Name = "trackBar_PreTrg";
            this.trackBar_PreTrg.ValueChanged += new System.EventHandler(this.trackBar_PreTrg_ValueChanged);
            // 
            // groupBox_SmpTime
            // 
            this.groupBox_SmpTime.Controls.Add(this.comboBox_SmpTime1);
            this.groupBox_SmpTime.Controls.Add(this.label_SmpTime1);
            resources.ApplyResources(this.groupBox_SmpTime, "groupBox_SmpTime");
            this.groupBox_SmpTime.Name = "groupBox_SmpTime";
            this.groupBox_SmpTime.TabStop = false;
            // 
            // comboBox_SmpTime1
            // 
            this.comboBox_SmpTime1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SmpTime1.FormattingEnabled = true;
            this.comboBox_SmpTime1.Items.AddRange(new object[] {
            resources.GetString("comboBox_SmpTime1.Items"),
            resources.GetString("comboBox_SmpTime1.Items1"),
            resources.GetString("comboBox_SmpTime1.Items2"),
            resources.GetString("comboBox_SmpTime1.Items3"),
            resources.GetString("comboBox_SmpTime1.Items4"),
            resources.GetString("comboBox_SmpTime1.Items5"),
            resources.GetString("comboBox_SmpTime1.Items6"),
            resources.GetString("comboBox_SmpTime1.Items7")});
            resources.ApplyResources(this.comboBox_SmpTime1, "comboBox_SmpTime1");
            this.comboBox_SmpTime1.Name = "comboBox_SmpTime1";
            this.comboBox_SmpTime1.SelectedIndexChanged += new System.EventHandler(this.comboBox_SmpTime1_SelectedIndexChanged);
            // 
            // label_SmpTime1
            // 
            resources.ApplyResources(this.label_SmpTime1, "label_SmpTime1");
            this.label_SmpTime1.Name = "label_SmpTime1";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_OK
            // 
            resources.ApplyResources(this.button_OK, "button_OK");
            this.button_OK.Name = "button_OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button5
            // 
            resources.ApplyResources(this.button5, "button5");
            this.button5.Name = "button5";
            this.button5.UseVisualStyleBackColor = true;
            // 
            // comboBox7
            // 
            this.comboBox7.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox7, "comboBox7");
            this.comboBox7.Name = "comboBox7";
            // 
            // label17
            // 
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // comboBox8
            // 
            this.comboBox8.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox8, "comboBox8");
            this.comboBox8.Name = "comboBox8";
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // textBox2
            // 
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            this.textBox2.ReadOnly = true;
            // 
            // comboBox21
            // 
            this.comboBox21.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox21, "comboBox21");
            this.comboBox21.Name = "comboBox21";
            // 
            // label51
            // 
            resources.ApplyResources(this.label51, "label51");
            this.label51.Name = "label51";
            // 
            // comboBox25
            // 
            this.comboBox25.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox25, "comboBox25");
            this.comboBox25.Name = "comboBox25";
            // 
            // label60
            // 
            resources.ApplyResources(this.label60, "label60");
            this.label60.Name = "label60";
            // 
            // comboBox29
            // 
            this.comboBox29.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox29, "comboBox29");
            this.comboBox29.Name = "comboBox29";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.Name = "label69";
            // 
            // comboBox33
            // 
            this.comboBox33.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox33, "comboBox33");
            this.comboBox33.Name = "comboBox33";
            // 
            // label78
            // 
            resources.ApplyResources(this.label78, "label78");
            this.label78.Name = "label78";
            // 
            // Dialog_WaveDetailsSetting
            // 
            this.AcceptButton = this.button_OK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.tabControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Dialog_WaveDetailsSetting";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_WaveDetailsSetting_FormClosed);
            this.Load += new System.EventHandler(this.Dialog_WaveDetailsSetting_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.groupBox_TargetInv.ResumeLayout(false);
            this.groupBox_TargetInv.PerformLayout();
            this.groupBox_SelectCh.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox_A4_D.ResumeLayout(false);
            this.groupBox_A4_D.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox_A3_D.ResumeLayout(false);
            this.groupBox_A3_D.PerformLayout();
            this.groupBox_A2_D.ResumeLayout(false);
            this.groupBox_A2_D.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox_A0.ResumeLayout(false);
            this.groupBox_A0.PerformLayout();
            this.groupBox_A1_D.ResumeLayout(false);
            this.groupBox_A1_D.PerformLayout();
            this.groupBox_A0_D.ResumeLayout(false);
            this.groupBox_A0_D.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabControl_Analog.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabControl_Digital.ResumeLayout(false);
            this.tabPage_AnaConfirm.ResumeLayout(false);
            this.tabPage_AnaConfirm.PerformLayout();
            this.tabPage_DigiConfirm.ResumeLayout(false);
            this.tabPage_DigiConfirm.PerformLayout();
            this.tabPage11.ResumeLayout(false);
            this.groupBox_SaveSize.ResumeLayout(false);
            this.groupBox_SaveSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_FileAllSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_File1Size)).EndInit();
            this.groupBox_TrgDetect.ResumeLayout(false);
            this.groupBox_TrgDetect.PerformLayout();
            this.groupBox_SpecialCommand.ResumeLayout(false);
            this.groupBox_SpecialCommand.PerformLayout();
            this.groupBox_AutoSave.ResumeLayout(false);
            this.groupBox_AutoSave.PerformLayout();
            this.groupBox_AutoTrace.ResumeLayout(false);
            this.groupBox_AutoTrace.PerformLayout();
            this.groupBox_TrgPos.ResumeLayout(false);
            this.groupBox_TrgPos.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_PreTrg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar_PreTrg)).EndInit();
            this.groupBox_SmpTime.ResumeLayout(false);
            this.groupBox_SmpTime.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #region Settings for RT/HT/TB Mode

        /// <summary>
        /// Attaches the digital-count handlers when bEventAdd is true, then selects the analog and
        /// digital radio buttons that match the counts stored in rtm. Each analog group offers only
        /// digital counts that keep the total at 8 or below: 0 analog allows 0 to 8 digital, 1
        /// allows 0 to 7, 2 allows 0 to 6, 3 allows 0 to 5, and 4 has no digital choice.
        /// </summary>
        private void Update_CHConstitutionTub(bool bEventAdd)
        {
            if (bEventAdd)
            {
                // Every group's button for the same count shares one handler, so A2_D3 and A0_D3
                // both set the digital count to 3.
                radioButton_A0_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A1_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A2_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);
                radioButton_A3_D0.CheckedChanged += new EventHandler(radioButton_D0_CheckedChanged);

                radioButton_A0_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A1_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A2_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);
                radioButton_A3_D1.CheckedChanged += new EventHandler(radioButton_D1_CheckedChanged);

                radioButton_A0_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A1_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A2_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);
                radioButton_A3_D2.CheckedChanged += new EventHandler(radioButton_D2_CheckedChanged);

                radioButton_A0_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A1_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A2_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);
                radioButton_A3_D3.CheckedChanged += new EventHandler(radioButton_D3_CheckedChanged);

                radioButton_A0_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A1_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A2_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);
                radioButton_A3_D4.CheckedChanged += new EventHandler(radioButton_D4_CheckedChanged);

                radioButton_A0_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A1_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A2_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);
                radioButton_A3_D5.CheckedChanged += new EventHandler(radioButton_D5_CheckedChanged);

                radioButton_A0_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);
                radioButton_A1_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);
                radioButton_A2_D6.CheckedChanged += new EventHandler(radioButton_D6_CheckedChanged);

                radioButton_A0_D7.CheckedChanged += new EventHandler(radioButton_D7_CheckedChanged);
                radioButton_A1_D7.CheckedChanged += new EventHandler(radioButton_D7_CheckedChanged);

                radioButton_A0_D8.CheckedChanged += new EventHandler(radioButton_D8_CheckedChanged);
            }

            // Both counts are also assigned directly here, because checking a radio button that is
            // already checked raises no CheckedChanged and so would not set the count through a
            // handler.
            analogChCount = rtm.m_stRtmWaveInf.nNumOfAnalogCh;
            // Checking an analog button runs its handler, which activates that group's digital
            // buttons and clears the other groups. The digital button checked afterwards runs the
            // matching digital handler. A digital count the group does not offer falls back to its
            // D0 button.
            switch (analogChCount)
            {
                case 0:
                    radioButton_A0.Checked = true; radioButton_A0.Enabled = true;
                    radioButton_A1.Checked = false; radioButton_A1.Enabled = true;
                    radioButton_A2.Checked = false; radioButton_A2.Enabled = true;
                    radioButton_A3.Checked = false; radioButton_A3.Enabled = true;
                    radioButton_A4.Checked = false; radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;

                    switch (digitalChCount)
                    {
                        case 0:
                            radioButton_A0_D0.Checked = true;
                            break;
                        case 1:
                            radioButton_A0_D1.Checked = true;
                            break;
                        case 2:
                            radioButton_A0_D2.Checked = true;
                            break;
                        case 3:
                            radioButton_A0_D3.Checked = true;
                            break;
                        case 4:
                            radioButton_A0_D4.Checked = true;
                            break;
                        case 5:
                            radioButton_A0_D5.Checked = true;
                            break;
                        case 6:
                            radioButton_A0_D6.Checked = true;
                            break;
                        case 7:
                            radioButton_A0_D7.Checked = true;
                            break;
                        case 8:
                            radioButton_A0_D8.Checked = true;
                            break;
                        default:
                            radioButton_A0_D0.Checked = true;
                            break;
                    }
                    break;

                case 1:
                    radioButton_A0.Checked = false; radioButton_A0.Enabled = true;
                    radioButton_A1.Checked = true; radioButton_A1.Enabled = true;
                    radioButton_A2.Checked = false; radioButton_A2.Enabled = true;
                    radioButton_A3.Checked = false; radioButton_A3.Enabled = true;
                    radioButton_A4.Checked = false; radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    switch (digitalChCount)
                    {
                        case 0:
                            radioButton_A1_D0.Checked = true;
                            break;
                        case 1:
                            radioButton_A1_D1.Checked = true;
                            break;
                        case 2:
                            radioButton_A1_D2.Checked = true;
                            break;
                        case 3:
                            radioButton_A1_D3.Checked = true;
                            break;
                        case 4:
                            radioButton_A1_D4.Checked = true;
                            break;
                        case 5:
                            radioButton_A1_D5.Checked = true;
                            break;
                        case 6:
                            radioButton_A1_D6.Checked = true;
                            break;
                        case 7:
                            radioButton_A1_D7.Checked = true;
                            break;
                        default:
                            radioButton_A1_D0.Checked = true;
                            break;
                    }
                    break;

                case 2:
                    radioButton_A0.Checked = false; radioButton_A0.Enabled = true;
                    radioButton_A1.Checked = false; radioButton_A1.Enabled = true;
                    radioButton_A2.Checked = true; radioButton_A2.Enabled = true;
                    radioButton_A3.Checked = false; radioButton_A3.Enabled = true;
                    radioButton_A4.Checked = false; radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    switch (digitalChCount)
                    {
                        case 0:
                            radioButton_A2_D0.Checked = true;
                            break;
                        case 1:
                            radioButton_A2_D1.Checked = true;
                            break;
                        case 2:
                            radioButton_A2_D2.Checked = true;
                            break;
                        case 3:
                            radioButton_A2_D3.Checked = true;
                            break;
                        case 4:
                            radioButton_A2_D4.Checked = true;
                            break;
                        case 5:
                            radioButton_A2_D5.Checked = true;
                            break;
                        case 6:
                            radioButton_A2_D6.Checked = true;
                            break;
                        default:
                            radioButton_A2_D0.Checked = true;
                            break;
                    }
                    break;

                case 3:
                    radioButton_A0.Checked = false; radioButton_A0.Enabled = true;
                    radioButton_A1.Checked = false; radioButton_A1.Enabled = true;
                    radioButton_A2.Checked = false; radioButton_A2.Enabled = true;
                    radioButton_A3.Checked = true; radioButton_A3.Enabled = true;
                    radioButton_A4.Checked = false; radioButton_A4.Enabled = true;

                    digitalChCount = rtm.m_stRtmWaveInf.nNumOfDigitalCh;
                    switch (digitalChCount)
                    {
                        case 0:
                            radioButton_A3_D0.Checked = true;
                            break;
                        case 1:
                            radioButton_A3_D1.Checked = true;
                            break;
                        case 2:
                            radioButton_A3_D2.Checked = true;
                            break;
                        case 3:
                            radioButton_A3_D3.Checked = true;
                            break;
                        case 4:
                            radioButton_A3_D4.Checked = true;
                            break;
                        case 5:
                            radioButton_A3_D5.Checked = true;
                            break;
                        default:
                            radioButton_A3_D0.Checked = true;
                            break;
                    }
                    break;

                // Four or more analog channels select A4, which has no digital buttons; in this
                // case the digital count is not read from rtm.
                default:
                    radioButton_A0.Checked = false; radioButton_A0.Enabled = true;
                    radioButton_A1.Checked = false; radioButton_A1.Enabled = true;
                    radioButton_A2.Checked = false; radioButton_A2.Enabled = true;
                    radioButton_A3.Checked = false; radioButton_A3.Enabled = true;
                    radioButton_A4.Checked = true; radioButton_A4.Enabled = true;
                    break;
            }

        }
        /// <summary>
        /// CheckedChanged also fires for the button being unchecked; only the button becoming
        /// checked acts. It sets the digital count, enables the matching digital tabs and, in RTM,
        /// applies the extra-command state again to the digital channels that are now enabled.
        /// </summary>
        private void radioButton_D0_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 0;

            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 1.
        /// </summary>
        private void radioButton_D1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 1;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 2.
        /// </summary>
        private void radioButton_D2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 2;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 3.
        /// </summary>
        private void radioButton_D3_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 3;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 4.
        /// </summary>
        private void radioButton_D4_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 4;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 5.
        /// </summary>
        private void radioButton_D5_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }


            digitalChCount = 5;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 6.
        /// </summary>
        private void radioButton_D6_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 6;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 7.
        /// </summary>
        private void radioButton_D7_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 7;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for D0, with a count of 8; only the zero-analog group has this button.
        /// </summary>
        private void radioButton_D8_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;

            if (rb.Checked == false)
            {
                return;
            }

            digitalChCount = 8;
            ResetDigiChTabSetting(digitalChCount);

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }


        /// <summary>
        /// Enabling resets the group to D0 only when it was disabled, so a group that becomes
        /// active starts from zero digital channels while an already enabled group keeps its
        /// choice. Once the digital handlers are attached, checking D0 also sets digitalChCount to
        /// 0. Disabling unchecks every button and greys out the group, so no hidden choice remains.
        /// </summary>
        private void A0_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (groupBox_A0_D.Enabled == false)
                {
                    radioButton_A0_D0.Checked = true;
                    radioButton_A0_D1.Checked = false;
                    radioButton_A0_D2.Checked = false;
                    radioButton_A0_D3.Checked = false;
                    radioButton_A0_D4.Checked = false;
                    radioButton_A0_D5.Checked = false;
                    radioButton_A0_D6.Checked = false;
                    radioButton_A0_D7.Checked = false;
                    radioButton_A0_D8.Checked = false;
                    groupBox_A0_D.Enabled = true;
                }
            }
            else
            {
                radioButton_A0_D0.Checked = false;
                radioButton_A0_D1.Checked = false;
                radioButton_A0_D2.Checked = false;
                radioButton_A0_D3.Checked = false;
                radioButton_A0_D4.Checked = false;
                radioButton_A0_D5.Checked = false;
                radioButton_A0_D6.Checked = false;
                radioButton_A0_D7.Checked = false;
                radioButton_A0_D8.Checked = false;
                groupBox_A0_D.Enabled = false;
            }
        }


        /// <summary>
        /// Same pattern for the one-analog group, buttons D0 to D7.
        /// </summary>
        private void A1_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (groupBox_A1_D.Enabled == false)
                {
                    radioButton_A1_D0.Checked = true;
                    radioButton_A1_D1.Checked = false;
                    radioButton_A1_D2.Checked = false;
                    radioButton_A1_D3.Checked = false;
                    radioButton_A1_D4.Checked = false;
                    radioButton_A1_D5.Checked = false;
                    radioButton_A1_D6.Checked = false;
                    radioButton_A1_D7.Checked = false;
                    groupBox_A1_D.Enabled = true;
                }
            }
            else
            {
                radioButton_A1_D0.Checked = false;
                radioButton_A1_D1.Checked = false;
                radioButton_A1_D2.Checked = false;
                radioButton_A1_D3.Checked = false;
                radioButton_A1_D4.Checked = false;
                radioButton_A1_D5.Checked = false;
                radioButton_A1_D6.Checked = false;
                radioButton_A1_D7.Checked = false;
                groupBox_A1_D.Enabled = false;
            }
        }


        /// <summary>
        /// Same pattern for the two-analog group, buttons D0 to D6.
        /// </summary>
        private void A2_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (groupBox_A2_D.Enabled == false)
                {
                    radioButton_A2_D0.Checked = true;
                    radioButton_A2_D1.Checked = false;
                    radioButton_A2_D2.Checked = false;
                    radioButton_A2_D3.Checked = false;
                    radioButton_A2_D4.Checked = false;
                    radioButton_A2_D5.Checked = false;
                    radioButton_A2_D6.Checked = false;
                    groupBox_A2_D.Enabled = true;
                }
            }
            else
            {
                radioButton_A2_D0.Checked = false;
                radioButton_A2_D1.Checked = false;
                radioButton_A2_D2.Checked = false;
                radioButton_A2_D3.Checked = false;
                radioButton_A2_D4.Checked = false;
                radioButton_A2_D5.Checked = false;
                radioButton_A2_D6.Checked = false;
                groupBox_A2_D.Enabled = false;
            }
        }


        /// <summary>
        /// Same pattern for the three-analog group, buttons D0 to D5.
        /// </summary>
        private void A3_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (groupBox_A3_D.Enabled == false)
                {
                    radioButton_A3_D0.Checked = true;
                    radioButton_A3_D1.Checked = false;
                    radioButton_A3_D2.Checked = false;
                    radioButton_A3_D3.Checked = false;
                    radioButton_A3_D4.Checked = false;
                    radioButton_A3_D5.Checked = false;
                    groupBox_A3_D.Enabled = true;
                }
            }
            else
            {
                radioButton_A3_D0.Checked = false;
                radioButton_A3_D1.Checked = false;
                radioButton_A3_D2.Checked = false;
                radioButton_A3_D3.Checked = false;
                radioButton_A3_D4.Checked = false;
                radioButton_A3_D5.Checked = false;
                groupBox_A3_D.Enabled = false;
            }
        }


        /// <summary>
        /// The four-analog group has no digital buttons, so enabling it sets the digital count to 0
        /// and disables every digital tab itself.
        /// </summary>
        private void A4_DigitalGroupEnabled(bool isEnable)
        {
            if (isEnable)
            {
                if (groupBox_A4_D.Enabled == false)
                {
                    groupBox_A4_D.Enabled = true;
                    digitalChCount = 0;

                    ResetDigiChTabSetting(digitalChCount);
                }
            }
            else
            {
                groupBox_A4_D.Enabled = false;
            }
        }


        /// <summary>
        /// Each analog button sits in its own group box, so WinForms does not make them mutually
        /// exclusive; the handler unchecks the other four itself. It sets the analog count, enables
        /// the matching analog tabs, leaves only this count's digital group active and, in RTM,
        /// applies the extra-command state again to both channel sets.
        /// </summary>
        private void radioButton_A4_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
            {
                return;
            }

            //アナログチャンネル
            analogChCount = 4;

            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);

            A4_DigitalGroupEnabled(true);

            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandAnaCh(this.checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for A4, with three analog channels and the three-analog digital group.
        /// </summary>
        private void radioButton_A3_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
            {
                return;
            }

            //アナログチャンネル
            analogChCount = 3;

            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(true);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandAnaCh(this.checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for A4, with two analog channels and the two-analog digital group.
        /// </summary>
        private void radioButton_A2_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
            {
                return;
            }
            //アナログチャンネル
            analogChCount = 2;

            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(true);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A1.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandAnaCh(this.checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for A4, with one analog channel and the one-analog digital group.
        /// </summary>
        private void radioButton_A1_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
            {
                return;
            }

            //アナログチャンネル
            analogChCount = 1;

            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(false);
            A1_DigitalGroupEnabled(true);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A0.Checked = false;

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandAnaCh(this.checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// As for A4, with no analog channels and the zero-analog digital group.
        /// </summary>
        private void radioButton_A0_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == false)
            {
                return;
            }

            //アナログチャンネル
            analogChCount = 0;

            ResetAnaChTabSetting(analogChCount);

            A0_DigitalGroupEnabled(true);
            A1_DigitalGroupEnabled(false);
            A2_DigitalGroupEnabled(false);
            A3_DigitalGroupEnabled(false);
            A4_DigitalGroupEnabled(false);

            this.radioButton_A4.Checked = false;
            this.radioButton_A3.Checked = false;
            this.radioButton_A2.Checked = false;
            this.radioButton_A1.Checked = false;

            if (mode == TraceMode.RTM)
            {
                EnableExtraCmmandAnaCh(this.checkBox_ExtraCmmand.Checked);
                EnableExtraCmmandDigCh(this.checkBox_ExtraCmmand.Checked);
            }
        }
        /// <summary>
        /// Enables the controls on the first analogCh analog tabs and disables the rest, so 2 of 4
        /// leaves A-Ch1 and A-Ch2 usable. It then runs the analog trigger check again for the new
        /// count. Layout is suspended while the states change.
        /// </summary>
        private void ResetAnaChTabSetting(int analogCh)
        {
            this.SuspendLayout();
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                foreach (Control ctrl in A_ChTab[i].Controls)
                {
                    if (i < analogCh)
                    {
                        ctrl.Enabled = true;
                    }
                    else
                    {
                        ctrl.Enabled = false;
                    }
                }
            }

            OnUpdateAnalogTriggerSetting(null, null);

            this.ResumeLayout();
        }

        /// <summary>
        /// Digital counterpart, ending with the digital trigger check.
        /// </summary>
        private void ResetDigiChTabSetting(int digitalCh)
        {
            this.SuspendLayout();
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                foreach (Control ctrl in D_ChTab[i].Controls)
                {
                    if (i < digitalCh)
                    {
                        ctrl.Enabled = true;
                    }
                    else
                    {
                        ctrl.Enabled = false;
                    }
                }
            }

            OnUpdateDigitalTriggerSetting(null, null);

            this.ResumeLayout();
        }
        #endregion

        /// <summary>
        /// Invertor Entry Processing
        /// </summary>
        private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every channel control receives the selected list position, which is -1 when nothing
            // is selected.
            for (int i = 0; i < m_nAnalog_Ch_Max; i++)
            {
                A_ChDetail[i].SetInvIndex(this.comboBox_InvName.SelectedIndex);
            }
            for (int i = 0; i < m_nDigital_Ch_Max; i++)
            {
                D_ChDetail[i].SetInvIndex(this.comboBox_InvName.SelectedIndex);
            }

        }
    }
}
