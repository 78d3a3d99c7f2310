/*
 * Edits one analog trace channel's settings in a WinForms user control: source inverter, displayed
 * item, low-pass filter, edge trigger and an alternate name. The constructor keeps the channel's
 * wave record and the connection and setting tables. InitData copies the record into the controls,
 * and SetEditData copies the controls back into the same record; SetEditData parses the inverter
 * entry that InitData fills, so InitData has to run first. Picking an inverter reloads the item
 * list for its model and generation codes, and picking an item sets the trigger level's range,
 * unit and format. Trigger radio changes and EnableTriggerControl notify observers added through
 * AddObserver_AnalogTriggerSetting.
 */
using System;
using System.Collections.Generic;
using CommonParts;
using ALRIRIO;
using ALRIRIO.Properties;
using static ALRIRIO.RealTimeTraceForm;
using ALRIRIO.FormSource.MainForm.SettingFile;
using System.Windows.Forms;

namespace VGX_RTM_Dialog
{
    public partial class A_WaveDetailsSetting : UserControl
    {
        /// <summary>
        /// Channel record fetched once for the channel number at construction; InitData reads it
        /// and SetEditData overwrites it field by field.
        /// </summary>
        private readonly ANALOG_WAVEINF waveInf;
        /// <summary>
        /// Setting table queried for the analog item list that belongs to a model and generation
        /// code pair.
        /// </summary>
        private readonly SettingInfo setInfo;
        /// <summary>
        /// Connection table looked up by inverter ID, where the combo text "SIM" is turned into ID
        /// 256 before the lookup.
        /// </summary>
        private readonly ConnectInfo cnctInfo;

        /// <summary>
        /// Item table for the current codes. Items go into comboBox_Item in table order, so a combo
        /// index is also an index into astAnalogItem. Null when the lookup finds nothing, which
        /// makes SetEditData stop before the item-derived fields.
        /// </summary>
        private ANALOGUEINF anaInfo;

        /// <summary>
        /// TBM disables the whole trigger group in InitData; in HIM mode the trigger radio handlers
        /// make trigger and filter exclude each other.
        /// </summary>
        private readonly TraceMode traceMode;                 // トレースモード

        /// <summary>
        /// Codes start from the wave record in InitData, are replaced whenever an inverter is
        /// selected, and are written back by SetEditData.
        /// </summary>
        private byte kisyuCode; // 機種コード
        private byte generationCode; // 世代コード

        // 定数
        private const int FILTER_NUM_MIN = 1;
        private const int FILTER_NUM_MAX = 100;

        /// <summary>
        /// Values stored in byFunc; on load zero shows no filter and any other value shows LPF.
        /// </summary>
        public const byte FILTER_NOTHING = 0;
        private const byte FILTER_LPF = 1;

        /// <summary>
        /// Values stored in byTrgEdge; EDGE_NOTHING is written when neither edge button is checked,
        /// which is the state after trigger is turned off.
        /// </summary>
        private const byte EDGE_NOTHING = 0;
        public const byte EDGE_UP = 1;
        public const byte EDGE_DOWN = 2;

        private const string TXT_MS = "ms";
        private const string TXT_NOTHING = "なし";
        private const string TXT_NOUSE = "未使用";
        private const string TXT_SHOW = "あり";
        private const string TXT_LPF = "lpf-";
        private const string TEXT_UP = "↑";
        private const string TEXT_DNWN = "↓";

        private const string TEXT_TRIGGER = "エッジトリガ";

        // カスタマイズ可能論理素子のDataFormat
        private const int CUSTOMIZABLE_DATAFORMAT = 95;

        // ValueChangedイベント制御
        private bool m_bTrgChanging = false;

        /// <summary>
        /// Mirrors checkBox_AlternateName; SetEditData joins item name and alternate text with '@'
        /// when true and '#' when false, the two separators InitData splits on.
        /// </summary>
        public bool m_bAlternate = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private A_WaveDetailsSetting()
        {

        }
        /// <summary>
        /// InitializeComponent runs first so the designer controls exist before the LPF minimum is
        /// set; the record is fetched once and kept for the control's lifetime.
        /// </summary>
        public A_WaveDetailsSetting(int myCh, TraceMode mode, RtmWaveInfo rtmInfo, ConnectInfo connectInfo, SettingInfo settingInfo)
        {
            this.InitializeComponent();
            this.waveInf = rtmInfo.getAnalogWaveInf(myCh);
            this.setInfo = settingInfo;
            this.cnctInfo = connectInfo;
            this.traceMode = mode;

            // With a minimum of 1 the clamp in SetUpdownValue lifts a stored fLpf of 0 to 1 when
            // InitData loads it.
            this.numericUpDown_Lpf.Minimum = 1;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public int InitData()
        {
            // These codes are only a starting point: setting the inverter selection below raises
            // comboBox_InvName_SelectedIndexChanged, which replaces them with the selected
            // connection's codes and rebuilds the item list before this method builds it again.
            this.kisyuCode = this.waveInf.byKisyuCode;
            this.generationCode = this.waveInf.byGenerationCode;

            // Local lookup of this channel's own connection by its stored inverter number; its nID
            // decides which list entry gets preselected.
            var cnctInfo = this.cnctInfo.getConnectInfo((int)this.waveInf.nInvNo);

            // ComboBoxに、選択可能な機種（接続されている機種）を登録
            var invNum = 0;

            // Any exception while reading or scanning the list, such as an entry shorter than nine
            // characters, returns -1 before the other controls are set; entries already added stay
            // in the combo.
            try
            {
                string[] connectInvList = API.GetConnectionInverterList();

                comboBox_InvName.Items.AddRange(connectInvList);

                for (int i = 0; i < connectInvList.Length; i++)
                {
                    // Characters 6 to 8 of each entry are compared with the ID right-aligned to
                    // width three, e.g. ID 5 formats as "  5". If several entries match, the last
                    // one wins; with no match entry 0 is selected.
                    var idText = connectInvList[i].Substring(6, 3);

                    if (string.Format("{0, 3}", cnctInfo.nID) == idText)
                    {
                        invNum = i;
                    }
                }
            }
            catch
            {
                return -1;
            }

            // 選択しているインバータの ID が対応しているコンボボックスを選択状態にする
            comboBox_InvName.SelectedIndex = invNum;

            // Filter
            if (this.waveInf.byFunc == FILTER_NOTHING)
            {
                // Checking either filter button raises radioButton_Filer_Nothing_CheckedChanged,
                // which enables the LPF group only when LPF is chosen.
                radioButton_Filer_Nothing.Checked = true;
            }
            else
            {
                radioButton_Filter_Lpf.Checked = true;
            }
            // Clamped to the designer range 1..10000; the same fLpf is also used just below as an
            // LPF list index.
            this.SetUpdownValue(this.numericUpDown_Lpf, (decimal)this.waveInf.fLpf);

            // fLpf holds a list index, matching SetEditData, which saves
            // comboBox_Lpf.SelectedIndex; e.g. 3 selects the fourth entry, while 9 is past the
            // seven designer entries and falls back to entry 0.
            if ((int)this.waveInf.fLpf >= this.comboBox_Lpf.Items.Count)
            {
                this.comboBox_Lpf.SelectedIndex = 0;
            }
            else
            {
                this.comboBox_Lpf.SelectedIndex = (int)this.waveInf.fLpf;
            }

            // Disabling leaves the radio states loaded below intact, so SetEditData still writes
            // them back unchanged in TBM mode.
            if (this.traceMode == TraceMode.TBM)
            {
                this.groupBox1.Enabled = false;
            }
            else
            {
                this.groupBox1.Enabled = true;
            }

            // Checking TrgUse raises its handler, which checks EdgeUp and notifies observers, so
            // an observer must already be registered. The edge switch therefore has to come after
            // this to restore a stored falling edge.
            if (this.waveInf.bTrgFlg == 1)
            {
                this.radioButton_TrgUse.Checked = true;
                this.groupBox_TrgLevel.Enabled = true;
                this.groupBox_TrgEdge.Enabled = true;

                this.radioButton_TrgUse.Enabled = true;

            }
            else
            {
                // TrgNothing is checked by the designer, so this normally raises no event and the
                // edge buttons stay cleared.
                this.radioButton_TrgNothing.Checked = true;
                this.groupBox_TrgLevel.Enabled = false;
                this.groupBox_TrgEdge.Enabled = false;
            }
            //Edge
            switch (this.waveInf.byTrgEdge)
            {
                // Other stored values leave the edge buttons as set above, which is EdgeUp after a
                // trigger-on load.
                case EDGE_UP:
                    this.radioButton_EdgeUp.Checked = true;
                    break;
                case EDGE_DOWN:
                    this.radioButton_EdgeDown.Checked = true;
                    break;
            }

            // Item list is built from the drive selected for this channel, as in the drive
            // selection handler; a null lookup aborts with -1 and leaves the item list from the
            // designer untouched.
            this.anaInfo = this.setInfo.getAnalogSourceInfo(this.kisyuCode, this.generationCode);
            if (this.anaInfo == null)
            {
                return -1;
            }

            // Item(チャンネルの編集項目)の設定
            comboBox_Item.Items.Clear();

            // Selecting the stored item afterwards raises comboBox_Item_SelectedIndexChanged,
            // which sets the trigger level range; the stored level is applied only after that, so
            // it is clamped to the item's range rather than the designer's 0..0.
            for (int i = 0; i < this.anaInfo.nNumofItem; i++)
            {
                string str;
                // Names carry a literal backslash-n marker: Japanese drops it, other languages
                // turn it into a space, e.g. "Out\nFreq" becomes "OutFreq" or "Out Freq".
                if (MainSetting.Default.Language == "ja")
                {
                    str = this.anaInfo.astAnalogItem[i].szName.Replace("\\n", "");
                    comboBox_Item.Items.Add(str);
                }
                else
                {
                    str = this.anaInfo.astAnalogItem[i].szName.Replace("\\n", " ");
                    comboBox_Item.Items.Add(str);
                }
            }

            // Item(チャンネルの編集項目)の選択の位置を前回終了時の位置にする
            if (this.comboBox_Item.Items.Count > 0)
            {
                // 最大値対策
                CommonParts.ControlFunc.SelectItemSafety(this.comboBox_Item, this.comboBox_Item.Items.Count <= waveInf.byItem ? 0 : (int)waveInf.byItem);
            }

            // TriggerLevel
            this.SetUpdownValue(this.numeric_TrgLevel, (decimal)this.waveInf.fTrgValue);

            // AlternateName
            if (string.IsNullOrEmpty(this.waveInf.szWaveName) == true)
            {
                this.checkBox_AlternateName.Checked = false;
                this.m_bAlternate = false;
                this.textBox_AlternateName.Text = "";
                this.textBox_AlternateName.Enabled = false;
            }
            else
            {
                // Stored names are the item name, a separator and the alternate text; '@' marks an
                // enabled alternate name and '#' a disabled one whose text is kept. E.g.
                // "Speed@M1" checks the box with "M1", "Speed#M1" leaves it unchecked but shows
                // "M1" greyed, and a name with two '@' falls through to the '#' test.
                var work = this.waveInf.szWaveName.Split('@');
                if (work.Length == 2)
                {
                    // Checking the box also raises its handler, which sets the same flag and
                    // enable state.
                    this.checkBox_AlternateName.Checked = true;
                    this.m_bAlternate = true;
                    this.textBox_AlternateName.Text = work[1];
                    this.textBox_AlternateName.Enabled = true;
                }
                else
                {
                    this.checkBox_AlternateName.Checked = false;
                    this.m_bAlternate = false;

                    work = this.waveInf.szWaveName.Split('#');
                    if (work.Length == 2)
                    {
                        this.textBox_AlternateName.Text = work[1];
                    }
                    else
                    {
                        this.textBox_AlternateName.Text = "";
                    }
                    this.textBox_AlternateName.Enabled = false;
                }
            }

            // 0 means loaded; -1 means the inverter list could not be read or no item table exists
            // for the codes.
            return 0;
        }

        /// <summary>
        /// 編集したデータを設定する
        /// </summary>
        /// <param name="ch">チャンネル</param>
        public void SetEditData(int ch)
        {
            // ComboBoxからインバータ番号を抽出
            const int
            INVINF_IDNUM = 1;

            // The inverter ID is the text between the first '[' and ']' of the combo entry;
            // short.Parse accepts the padding, so "[  5]" gives 5, and "SIM" is stored as 256.
            // Without a selected entry there is no bracketed piece, so an inverter must be
            // selected first.
            char[] tokenChArray = new char[] { '[', ']' };
            var str_InvSplit = this.comboBox_InvName.Text.Split(tokenChArray);
            
            string InvId = str_InvSplit[INVINF_IDNUM];
            // [N630-7482]インバータのID 255→256で設定しなおす
            if (InvId == "SIM")
            {
                InvId = "256";
            }
            // 設定変更
            this.waveInf.nInvNo = short.Parse(InvId);

            // 機種情報などを更新
            this.waveInf.byKisyuCode = this.kisyuCode;
            this.waveInf.byGenerationCode = this.generationCode;
            // nConnectNo comes from GetInvNumber's parse of the same text, which reads a different
            // piece of the entry than the bracketed ID.
            this.waveInf.nConnectNo = (short)this.GetInvNumber(this.comboBox_InvName.Text);

            // Item
            if (this.comboBox_Item.SelectedIndex != -1)
            {
                // No selection stores item 0, which is also the index used for the table lookups
                // below.
                this.waveInf.byItem = (byte)this.comboBox_Item.SelectedIndex;
            }
            else
            {
                this.waveInf.byItem = 0;
            }

            //  Filter   
            if (this.radioButton_Filer_Nothing.Checked)
            {
                this.waveInf.byFunc = FILTER_NOTHING;
            }
            else
            {
                this.waveInf.byFunc = FILTER_LPF;
            }
            // The LPF list index is stored, not the number in numericUpDown_Lpf; InitData reads it
            // back as an index.
            this.waveInf.fLpf = this.comboBox_Lpf.SelectedIndex;

            // TriggerFlag
            if (this.radioButton_TrgUse.Checked)
            {
                this.waveInf.bTrgFlg = 1;
            }
            else
            {
                this.waveInf.bTrgFlg = 0;
            }

            // Edge
            if (this.radioButton_EdgeUp.Checked)
            {
                // Literal values match EDGE_UP and EDGE_DOWN.
                this.waveInf.byTrgEdge = 1;
            }
            else if (this.radioButton_EdgeDown.Checked)
            {
                this.waveInf.byTrgEdge = 2;
            }
            else
            {
                this.waveInf.byTrgEdge = EDGE_NOTHING;
            }


            // TriggerLevel
            this.waveInf.fTrgValue = (float)this.numeric_TrgLevel.Value;

            // Without an item table only the control-driven fields above are written; function
            // code, names, unit, format, sign, conversion formula and the high-sampling flag keep
            // their previous values.
            if (this.anaInfo == null)
            {
                return;
            }

            this.waveInf.byFuncCodeKind = this.anaInfo.astAnalogItem[this.waveInf.byItem].byFuncCodeKind;
            this.waveInf.byFuncCodeNo = this.anaInfo.astAnalogItem[this.waveInf.byItem].byFuncCodeNo;

            if (this.m_bAlternate == true)
            {
                // The table name keeps its line-break marker; e.g. item "Speed" with text "M1"
                // gives "Speed@M1" when the box is checked, otherwise "Speed#M1".
                this.waveInf.szWaveName = this.anaInfo.astAnalogItem[this.waveInf.byItem].szName + '@' + this.textBox_AlternateName.Text;
            }
            else
            {
                this.waveInf.szWaveName = this.anaInfo.astAnalogItem[this.waveInf.byItem].szName + '#' + this.textBox_AlternateName.Text;
            }
            
            this.waveInf.szUnitName = this.anaInfo.astAnalogItem[this.waveInf.byItem].szUnitName;
            this.waveInf.nDataFomat = (short)this.anaInfo.astAnalogItem[this.waveInf.byItem].wDataFormat;
            this.waveInf.nSign = this.anaInfo.astAnalogItem[this.waveInf.byItem].nSign;

            // Set to 1 on every save that reaches this point, independent of any control.
            this.waveInf.isHighSampling = 1;

            this.waveInf.conversionFormula = this.anaInfo.astAnalogItem[this.waveInf.byItem].conversionFormula;

        }
        /// <summary>
        /// 画面の設定を変更した時に呼ばれるメソッドを設定する
        /// </summary>
        /// <param name="handler">呼ばれるメソッド</param>
        public void AddObserver_AnalogTriggerSetting(System.EventHandler handler)
        {
            // Handlers accumulate; every registered handler is called, with this control as sender
            // and null arguments, whenever the trigger radio buttons change or
            // EnableTriggerControl runs.
            this.trgSettingHandler += handler;
        }

        #region CheckedChanged
        /// <summary>
        /// Trigger未使用を選択
        /// </summary>
        private void radioButton_TrgNothing_CheckedChanged(object sender, EventArgs e)
        {
            // Trigger設定を使用不可にする
            this.groupBox_TrgLevel.Enabled = false;
            this.groupBox_TrgEdge.Enabled = false;

            this.text_TrgMaxNum.Enabled = false;
            this.text_TrgMinNum.Enabled = false;

            // The handler doesn't test Checked, so it also runs when this button is cleared by
            // choosing TrgUse; clearing both edges here is why SetEditData stores EDGE_NOTHING
            // after trigger is turned off.
            this.radioButton_EdgeUp.Checked = false;
            this.radioButton_EdgeDown.Checked = false;

            // In HIM mode filter and trigger exclude each other: turning trigger off re-enables
            // the filter group and resets it to no filter.
            if (this.traceMode == TraceMode.HIM)
            {
                this.groupBox15.Enabled = true;				// Filter設定を使用可にする
                radioButton_Filer_Nothing.Checked = true;	// それに伴い，Filterなしを選択
            }

            // Raised without a null check, so at least one observer must be registered before the
            // trigger radios change.
            this.trgSettingHandler(this, null);

        }

        /// <summary>
        /// Trigger使用を選択
        /// </summary>
        private void radioButton_TrgUse_CheckedChanged(object sender, EventArgs e)
        {
            // Trigger設定を使用可にする
            this.groupBox_TrgLevel.Enabled = true;
            this.groupBox_TrgEdge.Enabled = true;

            this.text_TrgMaxNum.Enabled = true;
            this.text_TrgMinNum.Enabled = true;

            // Turning trigger on always starts from a rising edge; InitData overrides this
            // afterwards for a stored falling edge.
            this.radioButton_EdgeUp.Checked = true;

            // HIM mode locks the filter group while trigger is on, leaving its current selection
            // as it is.
            if (this.traceMode == TraceMode.HIM)   // HIM mode
            {
                groupBox15.Enabled = false;			// Filter設定を使用不可にする
            }

            this.trgSettingHandler(this, null);

        }
        #endregion
        #region Public Method
        /// <summary>
        /// 選択中か
        /// </summary>
        public bool isSettingChecked()
        {
            // Reports the trigger radio state, not the stored bTrgFlg.
            return this.radioButton_TrgUse.Checked;
        }
        /// <summary>
        /// インバータ機種が異なり、Trigger設定不可の場合、
        /// このメソッドをコールする
        /// </summary>
        /// <param name="enable">設定可能か</param>
        public void EnableTrgSetting(bool enable)
        {
            // Disabling also switches trigger off, which raises the trigger handlers and notifies
            // observers; enabling only re-enables the button and does not restore the previous
            // selection.
            this.radioButton_TrgUse.Enabled = enable;

            if (enable == false)
            {
                this.radioButton_TrgNothing.Checked = true;
                this.radioButton_EdgeUp.Checked = false;
                this.radioButton_EdgeDown.Checked = false;
            }
		}
        #endregion
        #region Method
        /// <summary>
        /// TriggerLevelをTrackbarを動かしたとき
        /// </summary>
		private void trackBar_TrgLevel_Scroll(object sender, EventArgs e)
        {
            // Goes through SetUpdownValue so an out-of-range slider value is clamped; the
            // resulting ValueChanged syncs the slider back.
            SetUpdownValue(this.numeric_TrgLevel, (decimal)this.trackBar_TrgLevel.Value);
        }

        /// <summary>
        /// TriggerLevelを矢印を押したとき
        /// </summary>
		private void numeric_TrgLevel_ValueChanged(object sender, EventArgs e)
        {
            #region 初期化
            // Re-entry guard: the rounding call below sets Value again and raises this event once
            // more, which is ignored while the flag is set.
            if (m_bTrgChanging == false)
            {
                m_bTrgChanging = true;

                const Decimal DECIMAL_TEN = 10;
                const int ROUND_ONE = 1;

                // The int cast truncates toward zero, e.g. 12.7 puts the slider at 12 and -3.9 at
                // -3.
                this.trackBar_TrgLevel.Value = (int)this.numeric_TrgLevel.Value;

                // With decimal places the value is rounded half away from zero to them, e.g.
                // 12.345 with two places becomes 12.35.
                if (this.numeric_TrgLevel.DecimalPlaces > 0)
                {
                    SetUpdownValue(this.numeric_TrgLevel, Math.Round(this.numeric_TrgLevel.Value, this.numeric_TrgLevel.DecimalPlaces, MidpointRounding.AwayFromZero));
                }
                else if (this.numeric_TrgLevel.Increment >= DECIMAL_TEN)
                {
                    // Without decimal places and a step of 10 or more, Value/Increment is rounded
                    // to one decimal and scaled back, e.g. 1235.5 with step 10 gives 123.55, then
                    // 123.6, then 1236.
                    SetUpdownValue(this.numeric_TrgLevel, Math.Round(this.numeric_TrgLevel.Value / this.numeric_TrgLevel.Increment, ROUND_ONE, MidpointRounding.AwayFromZero) * this.numeric_TrgLevel.Increment);
                }
                m_bTrgChanging = false;

            }
            #endregion

        }
        public bool isVisible()
        {
            const byte CHANNEL_DISP = 1;
            // Reads the stored display flag, not any control; only 1 counts as visible.
            if (this.waveInf.bDispFlg == CHANNEL_DISP)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        #region Item設定
        /// <summary>
        /// Itemを選択したとき
        /// </summary>
		private void comboBox_Item_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the selected item's trigger range into the slider, the level box and the
            // read-only min/max texts. The index is used directly against astAnalogItem, relying
            // on combo and table sharing one order; items only exist when anaInfo was found.
            int selectedindex = this.comboBox_Item.SelectedIndex;

            // Label "Range" 値の設定
            this.numeric_TrgLevel.DataFormat = this.anaInfo.astAnalogItem[selectedindex].wDataFormat;
            this.text_TrgMaxNum.Text = this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData.ToString();
            this.text_TrgMinNum.Text = this.anaInfo.astAnalogItem[selectedindex].fMinTrgData.ToString();

            // TrackBar
            this.trackBar_TrgLevel.Maximum = (int)this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData;
            //カスタマイズ可能論理素子対応(最大最小が逆になっている場合があるため入れ替え)
            if (this.anaInfo.astAnalogItem[selectedindex].wDataFormat == CUSTOMIZABLE_DATAFORMAT)
            {
                // For format CUSTOMIZABLE_DATAFORMAT the table may hold the bounds reversed, so
                // the smaller becomes the minimum, e.g. max -10 and min 50 give -10..50. The int
                // casts drop fractional bounds for the slider.
                this.trackBar_TrgLevel.Minimum = (int)Math.Min(this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData, this.anaInfo.astAnalogItem[selectedindex].fMinTrgData);
                this.trackBar_TrgLevel.Maximum = (int)Math.Max(this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData, this.anaInfo.astAnalogItem[selectedindex].fMinTrgData);
            }
            else
            {
                this.trackBar_TrgLevel.Minimum = (int)this.anaInfo.astAnalogItem[selectedindex].fMinTrgData;
            }

            // UpDown
            this.numeric_TrgLevel.Maximum = (decimal)this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData;
            //カスタマイズ可能論理素子対応(最大最小が逆になっている場合があるため入れ替え)
            if (this.anaInfo.astAnalogItem[selectedindex].wDataFormat == CUSTOMIZABLE_DATAFORMAT)
            {
                // Same swap for the level box, whose Value is then limited to these bounds.
                this.numeric_TrgLevel.Minimum = (decimal)Math.Min(this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData, this.anaInfo.astAnalogItem[selectedindex].fMinTrgData);
                this.numeric_TrgLevel.Maximum = (decimal)Math.Max(this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData, this.anaInfo.astAnalogItem[selectedindex].fMinTrgData);
            }
            else
            {
                this.numeric_TrgLevel.Minimum = (decimal)this.anaInfo.astAnalogItem[selectedindex].fMinTrgData;
            }

            // UpDownの選択肢
            this.numeric_TrgLevel.UpDownMaximum = (decimal)this.anaInfo.astAnalogItem[selectedindex].fMaxTrgData;
            //カスタマイズ可能論理素子対応(最大最小が逆になっている場合があるため入れ替え)
            if (this.anaInfo.astAnalogItem[selectedindex].wDataFormat == CUSTOMIZABLE_DATAFORMAT)
            {
                this.numeric_TrgLevel.UpDownMinimum = (decimal)this.anaInfo.astAnalogItem[selectedindex].fMinTrgData;
            }
            else
            {
                this.numeric_TrgLevel.UpDownMinimum = (decimal)this.anaInfo.astAnalogItem[selectedindex].fMinTrgData;
            }

            // Trigger単位 値設定
            var unit = this.anaInfo.astAnalogItem[selectedindex].szUnitName;
            // Unit shown in brackets, e.g. "Hz" as "[Hz]"; an empty or null unit clears the label.
            if (unit != "" && unit != null)
            {
                this.label_Unit.Text = "[" + unit + "]";
            }
            else
            {
                this.label_Unit.Text = "";
            }
        }
        /// <summary>
        /// データフォーマットから、増加値を求める
        /// </summary>
        private decimal getIncrementValue(ushort wDataFormat, decimal dValue)
        {
            #region - 初期化
            const int TRACKBAR_MAXIMUM1 = 1;
            const int TRACKBAR_MAXIMUM10 = 10;
            const int TRACKBAR_MAXIMUM100 = 100;
            const int TRACKBAR_MAXIMUM1000 = 1000;
            const int TRACKBAR_MAXIMUM10000 = 10000;
            const int TRACKBAR_MAXIMUM600 = 600;
            const decimal DECIMAL_ONEHUNDRETH = 0.01m;
            const decimal DECIMAL_ONETENTH = 0.1m;
            const decimal DECIMAL_TEN = 10;

            const int DATAFORMAT_DI = 2;
            const int DATAFORMAT_8PLACE = 3;
            const int DATAFORMAT_16PLACE = 4;
            const int DATAFORMAT_8LOGIC = 5;
            const int DATAFORMAT_16LOGIC = 6;
            const int DATAFORMAT_UI16 = 12;
            const int DATAFORMAT_si32MC = 24;
            const int DATAFORMAT_ui16MC = 37;
            const int DATAFORMAT_ui16r10 = 22;
            const int DATAFORMAT_ui16r100 = 45;
            const int DATAFORMAT_ui16r1000 = 93;
            #endregion
            // Step size chosen by data format and, for several formats, by the magnitude of
            // dValue; unlisted formats use 1, and negative values land in the first, finest branch
            // of each range test.
            decimal base_value = TRACKBAR_MAXIMUM1;

            switch (wDataFormat)
            {
                case DATAFORMAT_DI:
                    base_value = TRACKBAR_MAXIMUM1;
                    break;
                /* 8, 16ビットの場合 */
                case DATAFORMAT_8PLACE:
                case DATAFORMAT_16PLACE:
                    base_value = DECIMAL_ONETENTH;
                    break;
                case DATAFORMAT_8LOGIC:
                case DATAFORMAT_16LOGIC:
                    base_value = DECIMAL_ONEHUNDRETH;
                    break;
                /* 12データの場合 */
                case DATAFORMAT_UI16:
                    // Format 12: 0.01 below 10, 0.1 below 100, 1 below 1000, else 10; e.g. 50
                    // gives 0.1.
                    if (dValue < DECIMAL_TEN)
                    {
                        base_value = DECIMAL_ONEHUNDRETH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM100)
                    {
                        base_value = DECIMAL_ONETENTH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        base_value = TRACKBAR_MAXIMUM1;
                    }
                    else
                    {
                        base_value = DECIMAL_TEN;
                    }
                    break;
                /* 24, 37(B81プロトコル)データの場合 */
                case DATAFORMAT_si32MC:
                case DATAFORMAT_ui16MC:
                    // Formats 24 and 37 use the same steps at ten times the thresholds, e.g. 500
                    // gives 0.1.
                    if (dValue < TRACKBAR_MAXIMUM100)
                    {
                        base_value = DECIMAL_ONEHUNDRETH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        base_value = DECIMAL_ONETENTH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM10000)
                    {
                        base_value = TRACKBAR_MAXIMUM1;
                    }
                    else
                    {
                        base_value = DECIMAL_TEN;
                    }
                    break;
                case DATAFORMAT_ui16r10:
                    // Format 22 steps by 0.01 below 600 and by 0.1 from 600 up.
                    if (dValue < TRACKBAR_MAXIMUM600)
                    {
                        base_value = DECIMAL_ONEHUNDRETH;
                    }
                    else
                    {
                        base_value = DECIMAL_ONETENTH;
                    }
                    break;
                case DATAFORMAT_ui16r100:
                    // Format 45 is one place finer than format 12 at each threshold, e.g. 5 gives
                    // 0.001 and 5000 gives 1.
                    if (dValue < DECIMAL_TEN)
                    {
                        base_value = 0.001m;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM100)
                    {
                        base_value = DECIMAL_ONEHUNDRETH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        base_value = DECIMAL_ONETENTH;
                    }
                    else
                    {
                        base_value = TRACKBAR_MAXIMUM1;
                    }
                    break;
                //カスタマイズ可能論理素子対応(FMD-619)
                case DATAFORMAT_ui16r1000:
                    // Format 93: 0.1 below 1000, 1 below 10000, 10 below 100000, else 100; e.g.
                    // 50000 gives 10.
                    if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        base_value = DECIMAL_ONETENTH;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM10000)
                    {
                        base_value = TRACKBAR_MAXIMUM1;
                    }
                    else if (dValue < 100000)
                    {
                        base_value = TRACKBAR_MAXIMUM10;
                    }
                    else
                    {
                        base_value = TRACKBAR_MAXIMUM100;
                    }
                    break;
                default:
                    base_value = TRACKBAR_MAXIMUM1;
                    break;
            }
            return base_value;
        }

        /// <summary>
        /// 小数点の位置を修正する
        /// </summary>
        private int getDecimalPlace(ushort wDataFormat, int nSettingDecimal, decimal dValue, decimal dMaxValue)
        {
            #region 初期化
            const int TRACKBAR_MAXIMUM1 = 1;
            const int TRACKBAR_MAXIMUM10000 = 10000;
            const int TRACKBAR_MAXIMUM100 = 100;
            const int TRACKBAR_MAXIMUM600 = 600;
            const int TRACKBAR_MAXIMUM1000 = 1000;

            const int DECIMAL_TEN = 10;

            const int DATAFORMAT_DI = 2;
            const int DATAFORMAT_8PLACE = 3;
            const int DATAFORMAT_16PLACE = 4;
            const int DATAFORMAT_8LOGIC = 5;
            const int DATAFORMAT_16LOGIC = 6;
            const int DATAFORMAT_UI16 = 12;
            const int DATAFORMAT_si32MC = 24;
            const int DATAFORMAT_ui16MC = 37;
            const int DATAFORMAT_ui16r10 = 22;
            const int DATAFORMAT_UI16r100 = 45;
            const int DATAFORMAT_ui16r1000 = 93;

            const int INCREMENT_2DP = 2;
            const int INCREMENT_1DP = 1;
            const int INCREMENT_0DP = 0;
            #endregion

            // Starts from the caller's setting, which formats 2 to 6 and any unlisted format
            // return unchanged. For the range-based formats a value equal to dMaxValue always gets
            // two places, since that test comes before the thresholds.
            int increment_dp = nSettingDecimal;

            switch (wDataFormat)
            {
                /* 8, 16ビットの場合 */
                case DATAFORMAT_8PLACE:
                case DATAFORMAT_16PLACE:
                case DATAFORMAT_8LOGIC:
                case DATAFORMAT_16LOGIC:
                case DATAFORMAT_DI:
                    increment_dp = nSettingDecimal;
                    break;
                /* 12データの場合 */
                case DATAFORMAT_UI16:
                    // Format 12: with maximum 2000, a value of 5 gives 2 places, 50 gives 1, 500
                    // gives 0, and 2000 gives 2.
                    if (dValue == dMaxValue)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else if (dValue < DECIMAL_TEN)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM100)
                    {
                        increment_dp = INCREMENT_1DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        increment_dp = INCREMENT_0DP;
                    }
                    else
                    {
                        increment_dp = INCREMENT_0DP;
                    }
                    break;
                /* 24, 37(B81プロトコル), 45, 93データの場合 */
                case DATAFORMAT_si32MC:
                case DATAFORMAT_ui16MC:
                case DATAFORMAT_UI16r100:
                case DATAFORMAT_ui16r1000:
                    // Formats 24, 37, 45 and 93: two places below 100, one below 1000, none from
                    // 1000 up; e.g. 250 gives 1.
                    if (dValue == dMaxValue)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM100)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM1000)
                    {
                        //１位置に補正(カスタマイズ可能論理素子対応)
                        increment_dp = INCREMENT_1DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM10000)
                    {
                        increment_dp = INCREMENT_0DP;
                    }
                    else
                    {
                        increment_dp = INCREMENT_0DP;
                    }
                    break;
                case DATAFORMAT_ui16r10:
                    // Format 22: two places below 600, one from 600 up.
                    if (dValue == dMaxValue)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else if (dValue < TRACKBAR_MAXIMUM600)
                    {
                        increment_dp = INCREMENT_2DP;
                    }
                    else
                    {
                        increment_dp = INCREMENT_1DP;
                    }
                    break;
            }
            return increment_dp;
        }

        /// <summary>
        /// チャンネルの文字列を作る
        /// </summary>
        public static string GetChStr(int ch)
        {
            // E.g. 3 gives "A-Ch3".
            return "A-Ch" + ch.ToString();
        }
        /// <summary>
        /// フィルタの文字列を取得する
        /// </summary>
        public static string GetFilterStr(float value)
        {
            // E.g. 2.5 gives "lpf-2.5ms"; the number follows the current culture's float
            // formatting.
            return TXT_LPF + value.ToString() + TXT_MS;
        }
        /// <summary>
        /// フィルタ未使用の文字列を取得する
        /// </summary>
        public static string GetFilterNothingStr()
        {
            return Resources.Str_Nothing;
        }
        /// <summary>
        /// トリガ、上エッジの文字列を取得する
        /// </summary>
        public static string GetTriggerHighEdgeStr()
        {
            return Resources.Str_Trigger_Up;
        }

        /// <summary>
        /// トリガ、下エッジの文字列を取得する
        /// </summary>
        public static string GetTriggerLowEdgeStr()
        {
            return Resources.Str_Trigger_Down;
        }

        /// <summary>
        /// トリガ未使用の文字列を取得する
        /// </summary>
        public static string GetTriggerNoUseStr()
        {
            return Resources.Str_Nouse;
        }
        /// <summary>
        /// データを取得する
        /// </summary>
        public void GetCHSetting(out string name,
                                       out string view,
                                       out string filter,
                                       out string trigger,
                                       out string inv)
        {
            // Builds a summary row from the controls, except view, which comes from the stored
            // display flag.
            name = "";
            if (this.comboBox_Item.SelectedIndex != -1)
            {
                name = this.comboBox_Item.SelectedItem.ToString();
            }
            if (this.waveInf.bDispFlg == 1)
            {
                view = Resources.Str_Show;
            }
            else
            {
                view = Resources.Str_Nothing;
            }

            if (this.radioButton_Filter_Lpf.Checked)
            {
                // Parses the selected LPF entry's text as a float, so an entry must be selected
                // and its text must read as a number in the current culture.
                filter = GetFilterStr(float.Parse(comboBox_Lpf.SelectedItem.ToString()));
            }
            else
            {
                filter = GetFilterNothingStr();
            }
            // Trigger text follows the edge buttons alone; trigger off clears both, which gives
            // the not-used text.
            if (this.radioButton_EdgeUp.Checked == true)
            {
                trigger = Resources.Str_Trigger_Up;
            }
            else if (this.radioButton_EdgeDown.Checked == true)
            {
                trigger = Resources.Str_Trigger_Down;
            }
            else
            {
                trigger = Resources.Str_Nouse;
            }
            // Inverter text is the two characters at offset 3 of the selected entry, so an entry
            // must be selected.
            inv = this.comboBox_InvName.SelectedItem.ToString().Substring(3, 2);
        }
        private void radioButton_Filer_Nothing_CheckedChanged(object sender, EventArgs e)
        {
            // Only this button has a handler; CheckedChanged fires on both checking and clearing,
            // so it also covers choosing LPF.
            this.groupBox_Lpf.Enabled = this.radioButton_Filter_Lpf.Checked;
            this.label1.Enabled = this.radioButton_Filter_Lpf.Checked;
        }

        private void comboBox_InvName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Wait cursor during the table lookups; restored on the -1 return and at the end.
            Cursor.Current = Cursors.WaitCursor;

            // -1 means the text has no '.' or '[' to split on, e.g. while no entry is selected;
            // nothing is changed then.
            var invSelectIndex = GetInvNumber(this.comboBox_InvName.Text);
            if (invSelectIndex == -1)
            {
                Cursor.Current = Cursors.Default;
                return;
            }

            CONNECTINF connectInf = null;
            try
            {
                // Same bracketed-ID parse as SetEditData, including SIM as 256; a failed parse or
                // lookup shows a warning with the entry number and leaves codes and items as they
                // were.
                char[] strSplitChar = new char[] { '[', ']' };
                string[] strSplitArray = this.comboBox_InvName.Text.Split(strSplitChar);
                string strInvId = strSplitArray[1];
                if (strInvId == "SIM")
                {
                    strInvId = "256";
                }
                connectInf = this.cnctInfo.getConnectInfo(int.Parse(strInvId));
            }
            catch
            {
                Common.dispError(string.Format(Resources.WarnMsg_InvAccessFailure, invSelectIndex));
                return;
            }

            // Codes are replaced here so a later SetEditData stores the newly selected inverter's
            // model and generation.
            this.kisyuCode = connectInf.byKisyuCode;
            this.generationCode = connectInf.byGenerationCode;

            // As in InitData, items here come from the selected drive's model and generation
            // codes, but names always join the line-break marker with a space regardless of
            // language.
            this.anaInfo = this.setInfo.getAnalogSourceInfo(this.kisyuCode, this.generationCode);
            // Item に選ばれている機種に合った情報を挿入
            this.comboBox_Item.Items.Clear();

            // With no item table the list stays empty and anaInfo is null, so SetEditData skips
            // the item-derived fields.
            if (this.anaInfo != null)
            {
                for (int i = 0; i < this.anaInfo.nNumofItem; i++)
                {
                    var str = anaInfo.astAnalogItem[i].szName.Replace("\\n", " ");
                    this.comboBox_Item.Items.Add(str);
                }

                // Item(チャンネルの編集項目)の選択の位置を前回の位置にする
                if (this.comboBox_Item.Items.Count > 0)
                {
                    // Keeps the stored item position when the new list is long enough, otherwise
                    // item 0; the selection raises comboBox_Item_SelectedIndexChanged, which
                    // resets the trigger range for the new item.
                    CommonParts.ControlFunc.SelectItemSafety(this.comboBox_Item, this.comboBox_Item.Items.Count <= this.waveInf.byItem ? 0 : this.waveInf.byItem);
                }
            }

            Cursor.Current = Cursors.Default;
        }

        private int GetInvNumber(string data)
        {
            const int INVINF_IDNUMMAX = 2;
            char[] tokenChArray = new char[] { '.', '[' };
            // Splits on '.' and '[' and parses the second piece, e.g. "x.12[y" gives 12. Only text
            // with neither separator returns -1; a second piece that is not an integer makes
            // int.Parse throw.
            var str_InvSplit = data.Split(tokenChArray);
            if (str_InvSplit.Length < INVINF_IDNUMMAX)
            {
                return -1;
            }
            // 戻り値はインバータの番号を返すようにする
            const int INVINF_IDNUM = 1;
            var connectId = int.Parse(str_InvSplit[INVINF_IDNUM]);
            return connectId;
        }

        public void SetInvIndex(int index)
        {
            // Raises comboBox_InvName_SelectedIndexChanged, which reloads the codes and item list
            // for that inverter.
            this.comboBox_InvName.SelectedIndex = index;
        }

        private void SetUpdownValue(System.Windows.Forms.NumericUpDown inCtrl, decimal inSetValue)
        {
            // Clamps instead of assigning directly, since NumericUpDown throws when Value is
            // outside Minimum..Maximum; e.g. 150 with maximum 100 sets 100, and -5 with minimum 0
            // sets 0.
            if (inCtrl.Maximum < inSetValue)
            {
                inCtrl.Value = inCtrl.Maximum;
            }
            else if (inCtrl.Minimum > inSetValue)
            {
                inCtrl.Value = inCtrl.Minimum;
            }
            else
            {
                inCtrl.Value = inSetValue;
            }
        }

        /// <summary>
        /// 別名を有効・無効
        /// </summary>
        private void checkBox_AlternateName_CheckedChanged(object sender, EventArgs e)
        {
            // The flag set here picks the separator SetEditData writes; unchecking keeps the typed
            // text but greys it out.
            if (this.checkBox_AlternateName.Checked == true)
            {
                this.textBox_AlternateName.Enabled = true;
                this.m_bAlternate = true;
            }
            else
            {
                this.textBox_AlternateName.Enabled = false;
                this.m_bAlternate = false;
            }
        }

        /// <summary>
        /// Filter設定を変更不可にします (std-0067)
        /// </summary>
        /// <param name="bEnable">trueで有効化, falseで無効化します</param>
        public void EnableFilterControl(bool bEnable)
        {
            // Disabling forces no filter, raising the filter handler, before the enable states are
            // applied; the LPF group and label1 stay disabled whenever no filter is chosen, even
            // when bEnable is true.
            this.groupBox15.Enabled = bEnable;
            this.groupBox16.Enabled = bEnable;
            if (bEnable == false)
            {
                this.radioButton_Filer_Nothing.Checked = true;
                this.radioButton_Filter_Lpf.Checked = false;
            }
            this.label2.Enabled = bEnable;

            if (this.radioButton_Filer_Nothing.Checked) // Filter設定がない場合，groupBox_Lpfを無効化する
            {
                this.groupBox_Lpf.Enabled = false;
                this.label1.Enabled = false;
            }
            else
            {
                this.groupBox_Lpf.Enabled = bEnable;
                this.label1.Enabled = bEnable;
            }
        }

        /// <summary>
        /// Trigger設定を変更不可にします (std-0067)
        /// </summary>
        /// <param name="bEnable">trueで有効化, falseで無効化します</param>
        public void EnableTriggerControl(bool bEnable)
        {
            // Disabling forces trigger off, which raises the trigger handlers; level and edge
            // groups follow bEnable only while trigger is on. Observers are notified on every
            // call, so one must be registered.
            this.groupBox1.Enabled = bEnable;
            this.groupBox18.Enabled = bEnable;
            if (bEnable == false)
            {
                this.radioButton_TrgNothing.Checked = true;
                this.radioButton_TrgUse.Checked = false;
            }
            //trigger設定がない場合、レベル設定とエッジ設定を無効化
            if (this.radioButton_TrgNothing.Checked)
            {
                this.groupBox_TrgLevel.Enabled = false;
                this.groupBox_TrgEdge.Enabled = false;
            }
            else
            {
                this.groupBox_TrgLevel.Enabled = bEnable;
                this.groupBox_TrgEdge.Enabled = bEnable;
            }

            // 設定画面中のHighSpeedSampling設定切り替わり時に呼ぶ
            this.trgSettingHandler(this, null);
        }

        #region Observerパターン(2つ目からのクラス間でトリガー設定を受け渡す場合に使用する）
        /// <summary>
        /// Null until AddObserver_AnalogTriggerSetting adds a handler; each raise site invokes it
        /// directly, so each needs a prior registration.
        /// </summary>
        private event System.EventHandler trgSettingHandler;

        #region UpDown
        /// <summary>
        /// NumericUpDown, used for the LPF value, that raises UpDown before each arrow step; a
        /// subscriber that sets Handled to true cancels the step.
        /// </summary>
        public class ExtendedNumericUpDown : NumericUpDown
        {
            public event UpDownEventHandler UpDown;

            public override void DownButton()
            {
                // Up is false for the down arrow; the base step runs whenever no subscriber marks
                // the event handled, including when there are no subscribers.
                UpDownEventArgs e = new UpDownEventArgs(false);
                if (this.UpDown != null)
                {
                    this.UpDown(this, e);
                }
                if (!e.Handled)
                {
                    base.DownButton();
                }
            }

            public override void UpButton()
            {
                UpDownEventArgs e = new UpDownEventArgs(true);
                if (this.UpDown != null)
                {
                    this.UpDown(this, e);
                }
                if (!e.Handled)
                {
                    base.UpButton();
                }
            }

            public delegate void UpDownEventHandler(object sender, UpDownEventArgs e);

            /// <summary>
            /// Carries the arrow direction, fixed at creation, and a Handled flag that subscribers
            /// write and the control reads after raising the event.
            /// </summary>
            public class UpDownEventArgs : System.EventArgs
            {
                private bool handled;
                private readonly bool up;

                internal UpDownEventArgs(bool up)
                {
                    this.up = up;
                }

                public bool Handled
                {
                    get { return this.handled; }
                    set { this.handled = value; }
                }

                public bool Up
                {
                    get { return this.up; }
                }
            }
        }
        #endregion
   }
    #endregion
    #endregion
}
