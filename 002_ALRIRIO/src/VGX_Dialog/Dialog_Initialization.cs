/*
 * Collects the basic settings as a cascade of drop-down lists: type, then select, then voltage,
 * then capacity, each filled from the loader API using the indexes chosen above it. Changing an
 * upper list clears the lists below it, enables the next list and disables OK until a capacity is
 * chosen again. A cached index per list lets each handler tell a real change from a repeat
 * assignment. The load event and every type change fetch default indexes from the API to refill
 * the lower lists. The caller reads the chosen indexes, strings and file path through the public
 * properties after the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.IO;
using ALRIRIO;
using ALRIRIO.Class;

namespace VGX_Dialog
{
    /// <summary>
    /// 基本情報入力ダイアログ実装クラス
    /// </summary>
    public  partial class Dialog_Initialization : Form  
    {
        //--------<変数宣言>-------------
        private int typeIndexNo = -1;
        /// <summary>
        /// Set from the API search on a type change or from the file-change dialog; returned
        /// unchanged by FilePath.
        /// </summary>
        private string filePath = "";
        /// <summary>
        /// Each cached index is -1 for "nothing chosen" and is compared in the matching
        /// SelectedIndexChanged handler, so assigning the same index again does not clear the lists
        /// below; the ReMove* methods reset them to -1.
        /// </summary>
        private int selectIndexNo = -1;
        private int INVCapaIndexNo = -1;
        private int voltageIndexNo = -1;
        private int capaIndexNo = -1;
        /// <summary>
        /// When true, the load event prefers a customizable model and a type change checks the
        /// customization ini; m_bOKEnable carries that result to the capacity handler.
        /// </summary>
        private bool m_bCustomizableOnly;   // カスタマイズ機能確認用(VGI-238)
        private bool m_bOKEnable;   // カスタマイズ機能確認用(VGI-238)

        #region ini
        /// <summary>
        /// Used only by the file-change button: the key is formatted with the model kind, e.g. kind
        /// 3 gives "Inverter3", and is looked up in the InverterType section of this file in the
        /// startup folder.
        /// </summary>
        private const string INI_XLOADER_PATH = "XLoader.ini";
        private const string INI_INVERTERTYPE_SECTION = "InverterType";
        private const string INI_INVERTER_KEY = "Inverter{0}";
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Dialog_Initialization()
        {
            InitializeComponent();

            // Fixed border so the dialog cannot be resized.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon_Box.Image = SystemIcons.Question.ToBitmap();

            //--------< combobox イベント>-------------
            comboBox_Type.GotFocus += new System.EventHandler(comboBox_Type_GotFocus);
            // The focus handlers fill a list lazily when it is still empty.
            comboBox_Select.GotFocus += new System.EventHandler(comboBox_Select_GotFocus);
            comboBox_Voltage.GotFocus += new System.EventHandler(comboBox_Voltage_GotFocus);
            comboBox_Capacity.GotFocus += new System.EventHandler(comboBox_Capacity_GotFocus);

            // Hooked after InitializeComponent, so the SelectedIndex assignments inside the
            // AddComboBox_* methods raise these handlers and drive the cascade.
            comboBox_Type.SelectedIndexChanged += new System.EventHandler(this.comboBox_Type_SelectedIndexChanged);
            comboBox_Select.SelectedIndexChanged += new System.EventHandler(this.comboBox_Select_SelectedIndexChanged);
            comboBox_INVCapa.SelectedIndexChanged += new System.EventHandler(this.comboBox_INVCapa_SelectedIndexChanged);
            comboBox_Voltage.SelectedIndexChanged += new System.EventHandler(this.comboBox_Voltage_SelectedIndexChanged);
            comboBox_Capacity.SelectedIndexChanged += new System.EventHandler(this.comboBox_Capacity_SelectedIndexChanged);
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Type_GotFocus(object sender, EventArgs e)
        {
            // Unlike the other focus handlers this one fills nothing; it only records the index
            // while the list is empty.
            if (comboBox_Type.Items.Count == 0) typeIndexNo = comboBox_Type.SelectedIndex;
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Select_GotFocus(object sender, EventArgs e)
        {
            // Filled with index 0; the selection set inside AddComboBox_Select raises its handler,
            // which in turn fills voltage.
            if (comboBox_Select.Items.Count == 0)
            {
                AddComboBox_Select(0);
                selectIndexNo = comboBox_Select.SelectedIndex;
            }
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Voltage_GotFocus(object sender, EventArgs e)
        {
            if (comboBox_Voltage.Items.Count == 0)
            {
                AddComboBox_Voltage(0);
                voltageIndexNo = comboBox_Voltage.SelectedIndex;

                // Voltage depends on SelectTikiIndex, so an empty select list is filled here too.
                comboBox_Select_GotFocus(sender, e);
            }
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Capacity_GotFocus(object sender, EventArgs e)
        {
            if (comboBox_Capacity.Items.Count == 0)
            {
                AddComboBox_Capacity(0);
                capaIndexNo = comboBox_Capacity.SelectedIndex;
            }
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Type_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skipped when the index is unchanged, e.g. on the nested call raised by the revert
            // below.
            if (typeIndexNo != comboBox_Type.SelectedIndex)
            {
                // 基本情報ファイルのフルパスをファイル選択から取得
                byte[] s = new byte[500];
                int ret;
                unsafe
                {
                    // The buffer is pinned while the native call writes the definition file path
                    // into its 500 bytes.
                    fixed (byte* c = s) ret = ALRIRIO.API.Loader_Func_File_Search_Get(comboBox_Type.SelectedIndex, (char*)c);
                }
                // Any result other than the missing-file code is treated as a found file.
                if (ret != 13/*wERR_FILE_MISSING*/)
                {
                    // Decoded with the system default code page and cut at the first NUL; only the
                    // last path segment is shown, e.g. "C:\data\abc.csv" shows "abc.csv".
                    filePath = Encoding.Default.GetString(s).Split('\0')[0];
                    string[] temp = filePath.Split('\\');
                    temp = temp[temp.Length - 1].Split('\0');
                    label_NowFileData.Text = temp[0];

                    // A new type invalidates every lower list; only select is enabled and OK stays
                    // off until a capacity is chosen.
                    ReMoveComboBox_Select();
                    ReMoveComboBox_Voltage();
                    ReMoveComboBox_Capacity();

                    comboBox_Select.Enabled = true;
                    comboBox_Voltage.Enabled = false;
                    comboBox_Capacity.Enabled = false;
                    button_OK.Enabled = false;
                }
                else
                {
                    // 定義体が見つからない→警告を表示して選択を戻す
                    ALRIRIO.Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_DefineFileNotFound);
                    // The reassignment re-enters this handler with matching indexes, so the file
                    // lookup is skipped there.
                    comboBox_Type.SelectedIndex = typeIndexNo;
                }
            }

            #region VGI-238
            // The type counts as customizable only if its four API codes form a key present in the
            // KISYU ini with at least one step number; any failure, including from the API call,
            // falls to the warning branch.
            if (m_bCustomizableOnly)
            {
                CustomizableLogicKisyuInfo KisyuInfoKey = new CustomizableLogicKisyuInfo();
                ushort usCode;
                ushort usGeneration;
                ushort usLiftType;
                ushort usCodeAddition;

                try
                {
                    API.ToFormat17Kisyu(comboBox_Type.SelectedIndex, out usCode, out usGeneration, out usLiftType, out usCodeAddition);
                    KisyuInfoKey.KisyuCode = usCode;
                    KisyuInfoKey.GenerationCode = usGeneration;
                    KisyuInfoKey.LiftType = usLiftType;
                    KisyuInfoKey.KisyuIdCode = usCodeAddition;
                    if (!CustomizableLogicIni.KISYU.Ini.ContainsKey(KisyuInfoKey)
                        || CustomizableLogicIni.KISYU.Ini[KisyuInfoKey].StepNumList.Count < 1)
                    {
                        throw new Exception();
                    }
                    label1.Text = ALRIRIO.Properties.Resources.Str_SelectVoltCapa;
                    Icon_Box.Image = SystemIcons.Question.ToBitmap();
                    m_bOKEnable = true;
                }
                catch
                {
                    // m_bOKEnable false keeps OK disabled even after a capacity is chosen.
                    label1.Text = ALRIRIO.Properties.Resources.WarnMsg_DisableCustomizeLogic;
                    Icon_Box.Image = SystemIcons.Warning.ToBitmap();
                    button_OK.Enabled = false;
                    m_bOKEnable = false;
                }
            }
            else
            {
                m_bOKEnable = true;
            }
            #endregion

            // Cached before SetDefaultIndex because the lists it refills raise handlers that rely
            // on the current type index; this runs even when the index did not change.
            typeIndexNo = comboBox_Type.SelectedIndex;

            //ここでリストの初期選択をセットする
            SetDefaultIndex(typeIndexNo);
            
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Select_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new select clears voltage and capacity, hides the INV capacity pair and enables
            // voltage only.
            if (selectIndexNo != comboBox_Select.SelectedIndex)
            {
                ReMoveComboBox_Voltage();
                ReMoveComboBox_Capacity();

                label_INVCapa.Visible = false;
                comboBox_INVCapa.Visible = false;

                comboBox_Voltage.Enabled = true;
                comboBox_Capacity.Enabled = false;
                button_OK.Enabled = false;
            }
            selectIndexNo = comboBox_Select.SelectedIndex;

            // Refills voltage at once; after the clear above the list is empty, so the focus
            // handler rebuilds it.
            comboBox_Voltage_GotFocus(sender, e);
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_INVCapa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This path enables OK without checking m_bOKEnable.
            if (INVCapaIndexNo != comboBox_INVCapa.SelectedIndex)
            {
                button_OK.Enabled = true;
            }
            INVCapaIndexNo = comboBox_INVCapa.SelectedIndex;
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Voltage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new voltage clears capacity and enables it, with OK off until a capacity is
            // chosen.
            if (voltageIndexNo != comboBox_Voltage.SelectedIndex)
            {
                ReMoveComboBox_Capacity();

                comboBox_Capacity.Enabled = true;
                button_OK.Enabled = false;
            }
            voltageIndexNo = comboBox_Voltage.SelectedIndex;

            // When focus succeeds, the capacity focus handler refills the list that was just
            // cleared.
            comboBox_Capacity.Focus();
        }

        /// <summary>
        /// iventhandle
        /// </summary>
        private void comboBox_Capacity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // OK follows the customization check stored by the type handler.
            if (capaIndexNo != comboBox_Capacity.SelectedIndex)
            {
                #region VGI-238
                if (m_bOKEnable)
                {
                    // カスタマイズ機能対応条件を満たしている場合のみOKボタン有効
                    button_OK.Enabled = true;
                }
                else
                {
                    button_OK.Enabled = false;
                }
                #endregion
            }
            capaIndexNo = comboBox_Capacity.SelectedIndex;
        }

        /// <summary>
        /// Select項目内容の削除
        /// </summary>
        private void ReMoveComboBox_Select()
        {
            // Text is cleared before the items are removed, and the cache is reset to -1 so the
            // next selection counts as a change.
            if (comboBox_Select.Items.Count > 0)
            {
                comboBox_Select.Text = "";
            }
            while (comboBox_Select.Items.Count > 0)
            {
                comboBox_Select.Items.RemoveAt(0);
            }
            selectIndexNo = -1;
        }

        /// <summary>
        /// Voltage項目内容の削除
        /// </summary>
        private void ReMoveComboBox_Voltage()
        {
            if (comboBox_Voltage.Items.Count > 0)
            {
                comboBox_Voltage.Text = "";
            }
            while (comboBox_Voltage.Items.Count > 0)
            {
                comboBox_Voltage.Items.RemoveAt(0);
            }
            voltageIndexNo = -1;
        }

        /// <summary>
        /// Capacity項目内容の削除
        /// </summary>
        private void ReMoveComboBox_Capacity()
        {
            if (comboBox_Capacity.Items.Count > 0)
            {
                comboBox_Capacity.Text = "";
            }
            while (comboBox_Capacity.Items.Count > 0)
            {
                comboBox_Capacity.Items.RemoveAt(0);
            }
            capaIndexNo = -1;
        }


        /// <summary>
        /// Type項目内容の追加
        /// </summary>
        public void AddComboBox_Type(int index)
        {
            // The API writes a NUL-terminated, comma-separated list; it is decoded as Shift_JIS
            // (code page 932) and split, e.g. "A,B,C" gives three items. An empty first item
            // leaves the list empty with no selection. Otherwise index must be within the item
            // count; setting it raises the type handler and the whole cascade.
            comboBox_Type.Items.Clear();

            byte[] s = new byte[500];
            int i = 0;
            unsafe
            {
                fixed (byte* c = s) API.Loader_Func_KisyuString_Get(c);
            }

            string[] temp = Encoding.GetEncoding(932).GetString(s).Split('\0');
            temp = temp[0].Split(',');

            if (temp[0] != "")
            {
                for (i = 0; i < temp.Length; i++)
                {
                    comboBox_Type.Items.Add(temp[i]);
                }

                if (comboBox_Type.Items.Count != 0)
                {
                    comboBox_Type.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Select項目内容の追加
        /// </summary>
        public void AddComboBox_Select(int index)
        {
            comboBox_Select.Items.Clear();

            byte[] s = new byte[500];
            int i = 0;

            // The select list depends on the current type index, so type must already be selected.
            int j = this.InvTypeIndex;
            unsafe
            {
                fixed (byte* c = s) API.Loader_Func_LangString_Get(j, (char*)c);
            }

            string[] temp = Encoding.GetEncoding(932).GetString(s).Split('\0');
            temp = temp[0].Split(',');

            if (temp[0] != "")
            {
                for (i = 0; i < temp.Length; i++)
                {
                    comboBox_Select.Items.Add(temp[i]);
                }

                if (comboBox_Select.Items.Count != 0)
                {
                    comboBox_Select.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Voltage項目内容の追加
        /// </summary>
        public void AddComboBox_Voltage(int index)
        {
            comboBox_Voltage.Items.Clear();

            byte[] s = new byte[500];
            int i = 0;

            int j = 0;
            j = this.InvTypeIndex;

            // Voltage depends on both the select and type indexes, read from the lists at call
            // time.
            int l = this.SelectTikiIndex;
            unsafe
            {
                fixed (byte* c = s) API.Loader_Func_VoltStringList_Get(l, j, (char*)c);
            }

            string[] temp = Encoding.GetEncoding(932).GetString(s).Split('\0');
            temp = temp[0].Split(',');

            if (temp[0] != "")
            {
                for (i = 0; i < temp.Length; i++)
                {
                    comboBox_Voltage.Items.Add(temp[i]);
                }

                if (comboBox_Voltage.Items.Count != 0)
                {
                    comboBox_Voltage.SelectedIndex = index;
                }
            }
        }

        /// <summary>
        /// Capacity項目内容の追加
        /// </summary>
        public void AddComboBox_Capacity(int index)
        {
            comboBox_Capacity.Items.Clear();

            byte[] s = new byte[500];
            int i = 0;

            int j = 0, k = 0;
            j = this.InvTypeIndex;

            // Capacity depends on select, type and voltage indexes. Unlike the other lists, an
            // index past the end falls back to 0, e.g. index 8 with five items selects item 0.
            int l = this.SelectTikiIndex;
            k = this.VoltageIndex;
            unsafe
            {
                fixed (byte* c = s) API.Loader_Func_CapaStringList_Get(l, j, k, (char*)c);
            }

            string[] temp = Encoding.GetEncoding(932).GetString(s).Split('\0');
            temp = temp[0].Split(',');

            if (temp[0] != "")
            {
                for (i = 0; i < temp.Length; i++)
                {
                    comboBox_Capacity.Items.Add(temp[i]);
                }

                if (comboBox_Capacity.Items.Count != 0)
                {
                    if (comboBox_Capacity.Items.Count > index)
                    {
                        comboBox_Capacity.SelectedIndex = index;
                    }
                    else
                    {
                        comboBox_Capacity.SelectedIndex = 0;
                    }
                }
            }
            
        }

        /// <summary>
        /// 現在選定している基本情報ファイルのフルパス
        /// </summary>
        public string FilePath
        {
            // Holds either the API-found definition file or the file picked with the change
            // button, whichever happened last.
            get
            {
                return filePath;
            }
        }

        /// <summary>
        /// 現在選んでいる機種種別名称
        /// 外部から選びたい場合は，InvTypeIndexを設定して下さい
        /// </summary>
        public string InvTypeString
        {
            // The string getters need a selected item, since SelectedItem is null when nothing is
            // chosen.
            get { return (comboBox_Type.SelectedItem).ToString(); }
            set { comboBox_Type.SelectedItem = value; }
        }

        /// <summary>
        /// 現在選んでいる機種種別名称を表すコンボボックスのインデックス
        /// </summary>
        public int InvTypeIndex
        {
            get { return comboBox_Type.SelectedIndex; }
            set { comboBox_Type.SelectedIndex = value; }
        }

        /// <summary>
        /// 現在選んでいるインバータ容量
        /// InvCapaIndexを設定して下さい
        /// </summary>
        public int InvCapaIndex
        {
            get { return (comboBox_INVCapa.SelectedIndex); }
            set { comboBox_INVCapa.SelectedIndex = value; }
        }

        /// <summary>
        /// 現在選んでいる定格電圧
        /// 外部から選択したい場合はVoltageIndexを設定して下さい。
        /// </summary>
        public string VoltageString
        {
            get { return (comboBox_Voltage.SelectedItem).ToString(); }
        }

        /// <summary>
        /// 現在選んでいる定格電圧を表すコンボボックスのインデックス
        /// </summary>
        public int VoltageIndex
        {
            get { return comboBox_Voltage.SelectedIndex; }
            set { comboBox_Voltage.SelectedIndex = value; }
        }

        /// <summary>
        /// 現在選んでいる定格容量
        /// 外部から選択したい場合はCapacityIndexを設定して下さい。
        /// </summary>
        public string CapacityString
        {
            get { return (comboBox_Capacity.SelectedItem).ToString(); }
        }

        /// <summary>
        /// 現在選んでいる定格容量を表すコンボボックスのインデックス
        /// </summary>
        public int CapacityIndex
        {
            get { return comboBox_Capacity.SelectedIndex; }
            set { comboBox_Capacity.SelectedIndex = value; }
        }

        /// <summary>
        /// 現在選んでいるインバータ容量(機種形名＋容量の意味では無い)
        /// 外部から選択したい場合はSelectTikiIndexを設定して下さい。
        /// </summary>
        public string SelectTikiString
        {
            get { return (comboBox_Select.SelectedItem).ToString(); }
        }

        /// <summary>
        /// 現在選んでいるインバータ容量を表すコンボボックスのインデックス
        ///　(機種形名＋容量の意味では無い)
        /// </summary>
        public int SelectTikiIndex
        {
            get { return comboBox_Select.SelectedIndex; }
            set { comboBox_Select.SelectedIndex = value; }
        }

        /// <summary>
        /// ファイル作成日時データ
        /// 外部からは読み取りのみ
        /// </summary>
        public string GetReadDateData
        {
            // Returns whatever text the label currently shows.
            get { return label_ReadDateData.Text; }
        }

        /// <summary>
        /// OK carries DialogResult.OK from the designer, so ShowDialog returns OK after this Close.
        /// </summary>
        private void button_OK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 基本情報ファイルの変更ボタン押下時の処理
        /// </summary>
        private void FIT_button_Change_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialog();

            #region 仕様変更に伴い追加

            // The filter limits files to the API's header for the current type followed by any
            // name ending in ".csv".
            string ext = API.GetFileHeader(comboBox_Type.SelectedIndex) + "*.csv";
            dlg.Filter = ALRIRIO.Properties.Resources.OpenDlg_Filter_Parameter_Files + "|" + ext;

            // The initial directory is built from the ini entry for the model kind plus the
            // current region folder, relative to the startup folder.
            CINIread.cIni ini = new CINIread.cIni(Path.Combine(Application.StartupPath, INI_XLOADER_PATH));

            int kind = API.ToKisyuApply(comboBox_Type.SelectedIndex);

            string dirPathHead = ini.GetIniString(INI_INVERTERTYPE_SECTION, string.Format(INI_INVERTER_KEY, kind));

            string currectRegionDir = API.GetCurrectRegionDir();

            dirPathHead = dirPathHead + '\\' + currectRegionDir;

            dlg.InitialDirectory = Path.Combine(Application.StartupPath, dirPathHead);
            #endregion

            // Only the path and its label change; the lists keep their selections.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                filePath = dlg.FileName;
                label_NowFileData.Text = Path.GetFileName(filePath);
            }
            dlg.Dispose();

        }

        /// <summary>
        /// コンボボックスの初期化
        /// </summary>
        private void InitComboBox()
        {
            // Filling type at index 0 raises the cascade; voltage and capacity then start
            // disabled.
            AddComboBox_Type(0);

            comboBox_Voltage.Enabled = false;
            comboBox_Capacity.Enabled = false;
        }

        private void Dialog_Initialization_Load(object sender, EventArgs e)
        {
            int iRet = -1;

            int iType = 0;
            int iInvType = 0;
            int iInvCapa = 0;

            int defaultIndex = 0;

            #region VGI-238
            // The break leaves only the inner loop, so defaultIndex ends as the highest model
            // index that is also customizable, or 0 when none match.
            if (m_bCustomizableOnly)
            {
                string[] kisyu = API.GetModelList();
                string[] custKisyu = API.GetCustomizableModelList();

                for (int i = 0; i < kisyu.Length; i++)
                {
                    foreach (string kind in custKisyu)
                    {
                        if (kisyu[i] == kind)
                        {
                            defaultIndex = i;
                            break;
                        }
                    }
                }
            }
            #endregion

            // An exception from the native call is swallowed and iRet stays -1, so nothing is
            // filled here.
            try
            {
                unsafe
                {
                    iRet = API.Loader_Func_Default_INV(defaultIndex, &iType, &iInvType, &iInvCapa);
                }
            }
            catch
            {
            }

            if (iRet == 0)
            {
                // Selecting the type raises its handler, which already calls SetDefaultIndex;
                // voltage and capacity are then filled again from the second and third outputs of
                // this call.
                AddComboBox_Type(defaultIndex);
                AddComboBox_Voltage(iInvType);
                AddComboBox_Capacity(iInvCapa);
            }
        }

        /// <summary>
        /// Asks the API for default select, voltage and capacity indexes for the given type and
        /// fills those three lists. On failure it warns and still fills them, using 0 for select
        /// and voltage and 8 for capacity wherever the API left -1; AddComboBox_Capacity falls back
        /// to 0 when 8 is past the end.
        /// </summary>
        private void SetDefaultIndex(int indexKisyu)
        {
            int iSelectIndex = -1;
            int iStorageCapaIndex = -1;
            int iMotorCapaIndex = -1;

            int iRet = -1;

            try
            {
                unsafe
                {
                    iRet = API.Loader_Func_Default_INV(indexKisyu, &iSelectIndex, &iStorageCapaIndex, &iMotorCapaIndex);
                }
            }
            catch
            {

            }

            if (iRet == 0)
            {
                AddComboBox_Select(iSelectIndex);
                AddComboBox_Voltage(iStorageCapaIndex);
                AddComboBox_Capacity(iMotorCapaIndex);
            }
            else
            {
                Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_InitializationDefaultError);

                if (iSelectIndex == -1)
                    AddComboBox_Select(0);
                else
                    AddComboBox_Select(iSelectIndex);

                if (iStorageCapaIndex == -1)
                    AddComboBox_Voltage(0);
                else
                    AddComboBox_Voltage(iStorageCapaIndex);

                if (iMotorCapaIndex == -1)
                    AddComboBox_Capacity(8);
                else
                    AddComboBox_Capacity(iMotorCapaIndex);
            }

        }
    }
} 
