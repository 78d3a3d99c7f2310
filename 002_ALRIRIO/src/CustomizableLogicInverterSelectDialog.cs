/*
 * A modal dialog where the user picks an inverter through a chain of combo boxes: model, then
 * region, then voltage, then capacity, then a function-code-set version, with that version's
 * maximum step count shown read-only. The constructor copies the caller's info into
 * m_inverterInfo. OnLoad then runs Initialize, which fills and preselects the chain top to bottom,
 * writes the result back with UpdateMember, and binds the version list through SetStepNum. Each
 * SelectedIndexChanged handler rebuilds the lists below the changed box and recomputes
 * m_inverterInfo. m_bSelectEventLocked mutes those handlers while code fills or selects items. OK
 * saves the chosen version, closes with DialogResult.OK, and callers then read InverterInfo and
 * SelectedStepNum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ALRIRIO;

namespace ALRIRIO;

public class CustomizableLogicInverterSelectDialog : Form
{
    /// <summary>
    /// Supplies the strings for SetComboBoxItems; returning null, or an array whose first entry is
    /// null or empty, leaves the combo box empty.
    /// </summary>
    private delegate string[] GetComboBoxItems();

    /// <summary>
    /// True while code fills or selects combo items, so the SelectedIndexChanged handlers return at
    /// once instead of starting the cascade again; every setter resets it in a finally block.
    /// </summary>
    private bool m_bSelectEventLocked;

    /// <summary>
    /// Maps each name from API.GetModelList to its position in that list, and that position is the
    /// model index the API calls take. comboBox_Model is filled from API.GetCustomizableModelList,
    /// so its selected name is looked up here rather than using its own index.
    /// </summary>
    private Dictionary<string, int> m_dicInverter;

    /// <summary>
    /// Filled by CopyFrom in the constructor; UpdateMember then overwrites its Kisyu codes,
    /// Capacity, MaxNumStep and FuncCodeSetVersion from the current selection.
    /// </summary>
    private CustomizableLogicInverterInfo m_inverterInfo = new CustomizableLogicInverterInfo();

    private bool m_bSimpleView;

    /// <summary>
    /// Target positions for the simple view; these four points and nFormY are only computed when
    /// m_bSimpleView is true.
    /// </summary>
    private Point pLabel_FuncCodeSetVersion;

    private Point pComboBox_FuncCodeSetVersion;

    private Point pLabel_StepNum;

    private Point pTextBox_StepNum;

    private int nFormY;

    private IContainer components;

    private Button button_Cancel;

    private Button button_OK;

    private ComboBox comboBox_Region;

    private Label label_Region;

    private ComboBox comboBox_Model;

    private Label label_Model;

    private ComboBox comboBox_Capacity;

    private Label label_Capacity;

    private ComboBox comboBox_Voltage;

    private Label label_Voltage;

    private Label label_StepNum;

    private CustomControl.SplitterLine splitterLine1;

    private ComboBox comboBox_FuncCodeSetVersion;

    private Label label_FuncCodeSetVersion;

    private TextBox textBox_StepNum;

    public CustomizableLogicInverterInfo InverterInfo => m_inverterInfo;

    /// <summary>
    /// Reads the item bound by SetStepNum; gives null when nothing is selected or the selected
    /// value is not a CustomizableLogicSelectableStepNum.
    /// </summary>
    public CustomizableLogicSelectableStepNum SelectedStepNum
    {
        get
        {
            if (comboBox_FuncCodeSetVersion.SelectedValue == null)
            {
                return null;
            }
            return comboBox_FuncCodeSetVersion.SelectedValue as CustomizableLogicSelectableStepNum;
        }
    }

    /// <summary>
    /// InitializeComponent must run first, because the simple-view offsets are taken from the
    /// designer locations and Size. For example, a label designed at Y 200 gets a simple-view Y of
    /// 104.
    /// </summary>
    public CustomizableLogicInverterSelectDialog(CustomizableLogicInverterInfo inverterInfo, bool bSimpleView)
    {
        InitializeComponent();
        m_inverterInfo.CopyFrom(inverterInfo);
        m_bSimpleView = bSimpleView;
        if (m_bSimpleView)
        {
            // Moves the version and step-number rows and the form's height up by 96 pixels,
            // closing the gap left by the region, voltage and capacity rows that UpdateUIMask
            // hides.
            int num = -96;
            pLabel_FuncCodeSetVersion = new Point(label_FuncCodeSetVersion.Location.X, label_FuncCodeSetVersion.Location.Y + num);
            pComboBox_FuncCodeSetVersion = new Point(comboBox_FuncCodeSetVersion.Location.X, comboBox_FuncCodeSetVersion.Location.Y + num);
            pLabel_StepNum = new Point(label_StepNum.Location.X, label_StepNum.Location.Y + num);
            pTextBox_StepNum = new Point(textBox_StepNum.Location.X, textBox_StepNum.Location.Y + num);
            nFormY = Size.Height + num;
        }
    }

    /// <summary>
    /// Starts from the startup inverter stored in CustomizableLogicIni and always uses the simple
    /// view.
    /// </summary>
    public CustomizableLogicInverterSelectDialog() : this(CustomizableLogicIni.STARTUP.Inverter, bSimpleView: true)
    {
    }

    /// <summary>
    /// Enables each combo box only when the box above it has a selection, and enables OK only when
    /// all five have one. In simple view it also hides the middle rows and reapplies the fixed
    /// positions on every call, so repeated calls give the same layout.
    /// </summary>
    private void UpdateUIMask()
    {
        bool isModelSelected = CommonParts.ControlFunc.IsSelected(comboBox_Model);
        bool isRegionSelected = CommonParts.ControlFunc.IsSelected(comboBox_Region);
        bool isVoltageSelected = CommonParts.ControlFunc.IsSelected(comboBox_Voltage);
        bool isCapacitySelected = CommonParts.ControlFunc.IsSelected(comboBox_Capacity);
        bool isVersionSelected = CommonParts.ControlFunc.IsSelected(comboBox_FuncCodeSetVersion);
        ShowSelectedStepNumber();
        comboBox_Region.Enabled = isModelSelected;
        comboBox_Voltage.Enabled = isRegionSelected;
        comboBox_Capacity.Enabled = isVoltageSelected;
        comboBox_FuncCodeSetVersion.Enabled = isCapacitySelected;
        button_OK.Enabled = isModelSelected && isRegionSelected && isVoltageSelected && isCapacitySelected && isVersionSelected;
        if (!m_bSimpleView)
        {
            return;
        }
        label_Region.Visible = false;
        comboBox_Region.Visible = false;
        label_Voltage.Visible = false;
        comboBox_Voltage.Visible = false;
        label_Capacity.Visible = false;
        comboBox_Capacity.Visible = false;
        splitterLine1.Visible = false;
        label_FuncCodeSetVersion.Location = pLabel_FuncCodeSetVersion;
        comboBox_FuncCodeSetVersion.Location = pComboBox_FuncCodeSetVersion;
        label_StepNum.Location = pLabel_StepNum;
        textBox_StepNum.Location = pTextBox_StepNum;
        // BoundsSpecified.Height makes SetBounds change only the height, so the zero x, y and
        // width are ignored.
        SetBounds(0, 0, 0, nFormY, BoundsSpecified.Height);
    }

    /// <summary>
    /// Clears the box, fills it from func and selects the first item, returning true only in that
    /// case. Any exception is swallowed and yields false with the box left cleared.
    /// </summary>
    private bool SetComboBoxItems(ComboBox comboBox, GetComboBoxItems func)
    {
        bool result = false;
        try
        {
            // Clearing and selecting raise SelectedIndexChanged, and the lock stops those events
            // from re-entering the cascade mid-fill.
            m_bSelectEventLocked = true;
            comboBox.Items.Clear();
            string[] array = func();
            if (array != null && !string.IsNullOrEmpty(array[0]))
            {
                string[] array2 = array;
                foreach (string text in array2)
                {
                    comboBox.Items.Add(text);
                }
                CommonParts.ControlFunc.SelectItemSafety(comboBox, 0);
                result = true;
            }
        }
        catch
        {
        }
        finally
        {
            m_bSelectEventLocked = false;
        }
        return result;
    }

    /// <summary>
    /// Rebuilds the name-to-index map from the full model list before filling the box, so the
    /// Get*Items methods below can resolve the selected model.
    /// </summary>
    private bool SetInverterModelItems()
    {
        m_dicInverter = new Dictionary<string, int>();
        string[] modelList = API.GetModelList();
        for (int i = 0; i < modelList.Length; i++)
        {
            m_dicInverter.Add(modelList[i], i);
        }
        return SetComboBoxItems(comboBox_Model, API.GetCustomizableModelList);
    }

    private bool SetRegionItems()
    {
        return SetComboBoxItems(comboBox_Region, GetRegionItems);
    }

    /// <summary>
    /// When comboBox_Model has no selection, SelectedItem is null and ToString throws;
    /// SetComboBoxItems catches this and leaves the region list empty.
    /// </summary>
    private string[] GetRegionItems()
    {
        string[] result = null;
        int num = -1;
        if (m_dicInverter.ContainsKey(comboBox_Model.SelectedItem.ToString()))
        {
            num = m_dicInverter[comboBox_Model.SelectedItem.ToString()];
        }
        if (num >= 0)
        {
            result = API.GetRegionList(num);
        }
        return result;
    }

    public bool SetVoltageItems()
    {
        return SetComboBoxItems(comboBox_Voltage, GetVoltageItems);
    }

    /// <summary>
    /// Needs both a resolved model and a selected region; API.GetVoltageList takes the region index
    /// first, then the model index.
    /// </summary>
    private string[] GetVoltageItems()
    {
        string[] result = null;
        int num = -1;
        if (m_dicInverter.ContainsKey(comboBox_Model.SelectedItem.ToString()))
        {
            num = m_dicInverter[comboBox_Model.SelectedItem.ToString()];
        }
        int selectedIndex = comboBox_Region.SelectedIndex;
        if (num >= 0 && selectedIndex >= 0)
        {
            result = API.GetVoltageList(selectedIndex, num);
        }
        return result;
    }

    public bool SetCapacityItems()
    {
        return SetComboBoxItems(comboBox_Capacity, GetCapacityItems);
    }

    /// <summary>
    /// Needs model, region and voltage; the API argument order is region, model, voltage.
    /// </summary>
    private string[] GetCapacityItems()
    {
        string[] result = null;
        int num = -1;
        if (m_dicInverter.ContainsKey(comboBox_Model.SelectedItem.ToString()))
        {
            num = m_dicInverter[comboBox_Model.SelectedItem.ToString()];
        }
        int selectedIndex = comboBox_Region.SelectedIndex;
        int selectedIndex2 = comboBox_Voltage.SelectedIndex;
        if (num >= 0 && selectedIndex >= 0 && selectedIndex2 >= 0)
        {
            result = API.GetCapacityList(selectedIndex, num, selectedIndex2);
        }
        return result;
    }

    /// <summary>
    /// Binds the version combo to the StepNumList defined for m_inverterInfo.Kisyu, so UpdateMember
    /// must have set Kisyu first. Returns true only when a data source ends up bound. When no
    /// definition exists, the list is unbound and a warning is shown.
    /// </summary>
    public bool SetStepNum()
    {
        if (CustomizableLogicIni.KISYU.Ini.ContainsKey(m_inverterInfo.Kisyu) && CustomizableLogicIni.KISYU.Ini[m_inverterInfo.Kisyu].StepNumList.Count >= 1)
        {
            CommonParts.ListControlDataSource<CustomizableLogicSelectableStepNum> listControlDataSource = new CommonParts.ListControlDataSource<CustomizableLogicSelectableStepNum>();
            foreach (CustomizableLogicSelectableStepNum stepNum in CustomizableLogicIni.KISYU.Ini[m_inverterInfo.Kisyu].StepNumList)
            {
                // Each entry is displayed by its version number and carries the whole step-number
                // record as its value.
                listControlDataSource.Add(stepNum.FuncCodeSetVersion.ToString(), stepNum);
            }
            listControlDataSource.SetDataSource(comboBox_FuncCodeSetVersion);
            try
            {
                // A version saved for this loader model code takes priority; otherwise the last
                // entry in the list is selected.
                if (CustomizableLogicIni.FUNCCODESETVERSION.TryGetSelectedVersion(m_inverterInfo.Kisyu.GetLoaderKisyuCode(), out ushort nSelectedFuncCodeSetVersion))
                {
                    SelectFuncCodeSetVersion(nSelectedFuncCodeSetVersion);
                }
                else if (comboBox_FuncCodeSetVersion.Items.Count >= 1)
                {
                    SelectItemSafety(comboBox_FuncCodeSetVersion, comboBox_FuncCodeSetVersion.Items.Count - 1);
                }
            }
            catch
            {
            }
        }
        else
        {
            comboBox_FuncCodeSetVersion.DataSource = null;
            Common.dispWarning(ALRIRIO.Properties.Resources.WarnMsg_NoCustomizableDefine);
        }
        return comboBox_FuncCodeSetVersion.DataSource != null;
    }

    /// <summary>
    /// Order matters: each Get*Items reads the selection of the boxes above it, so every box must
    /// be selected before the next one is filled. UpdateMember must run before SetStepNum, which
    /// reads Kisyu. The final call restores the incoming version over the one SetStepNum chose.
    /// </summary>
    private void Initialize()
    {
        API.LoaderInternalIndex loaderInternalIndex = CustomizableLogicFunc.ToLoaderInternalIndex(m_inverterInfo);
        SetInverterModelItems();
        SelectItemSafety(comboBox_Model, loaderInternalIndex.ModelIndex);
        SetRegionItems();
        SelectItemSafety(comboBox_Region, loaderInternalIndex.RegionIndex);
        SetVoltageItems();
        SelectItemSafety(comboBox_Voltage, loaderInternalIndex.VoltageIndex);
        SetCapacityItems();
        SelectItemSafety(comboBox_Capacity, loaderInternalIndex.CapacityIndex);
        UpdateMember();
        SetStepNum();
        SelectFuncCodeSetVersion(m_inverterInfo.FuncCodeSetVersion);
    }

    /// <summary>
    /// Selects by index with the event lock held, so programmatic selection never triggers the
    /// cascade handlers.
    /// </summary>
    private void SelectItemSafety(ComboBox comboBox, int nSelectedIndex)
    {
        try
        {
            m_bSelectEventLocked = true;
            CommonParts.ControlFunc.SelectItemSafety(comboBox, nSelectedIndex);
        }
        finally
        {
            m_bSelectEventLocked = false;
        }
    }

    /// <summary>
    /// Selects every item whose version matches, so the last match wins; with no match the current
    /// selection stays, and exceptions are ignored.
    /// </summary>
    public void SelectFuncCodeSetVersion(ushort usFuncCodeSetVersion)
    {
        try
        {
            for (int i = 0; i < comboBox_FuncCodeSetVersion.Items.Count; i++)
            {
                if (comboBox_FuncCodeSetVersion.Items[i] is CommonParts.ListControlDataSource<CustomizableLogicSelectableStepNum>.Item item && item.ValueMember.FuncCodeSetVersion == usFuncCodeSetVersion)
                {
                    SelectItemSafety(comboBox_FuncCodeSetVersion, i);
                }
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Shows the selected entry's MaxNumStep, or an empty box when nothing is selected or reading
    /// it throws.
    /// </summary>
    private void ShowSelectedStepNumber()
    {
        string text = string.Empty;
        try
        {
            if (SelectedStepNum != null)
            {
                text = SelectedStepNum.MaxNumStep.ToString();
            }
        }
        catch
        {
            text = string.Empty;
        }
        finally
        {
            textBox_StepNum.Text = text;
        }
    }

    /// <summary>
    /// Writes the selection into m_inverterInfo level by level, going deeper only while each box
    /// above has a selection, and returns true only when model through capacity and a version entry
    /// are all available. Each API conversion that throws leaves its field as it was.
    /// </summary>
    private bool UpdateMember()
    {
        bool result = false;
        int num = -1;
        if (m_dicInverter.ContainsKey(comboBox_Model.SelectedItem.ToString()))
        {
            num = m_dicInverter[comboBox_Model.SelectedItem.ToString()];
        }
        int selectedIndex = comboBox_Region.SelectedIndex;
        int selectedIndex2 = comboBox_Voltage.SelectedIndex;
        int selectedIndex3 = comboBox_Capacity.SelectedIndex;
        if (num >= 0)
        {
            ushort kisyuCode = 0;
            ushort generationCode = 0;
            ushort liftType = 0;
            // These defaults (0s and ushort.MaxValue) are what gets stored if ToFormat17Kisyu
            // throws before setting its outputs.
            ushort kisyuIdCode = ushort.MaxValue;
            try
            {
                API.ToFormat17Kisyu(num, out kisyuCode, out generationCode, out liftType, out kisyuIdCode);
            }
            catch
            {
            }
            m_inverterInfo.Kisyu.KisyuCode = kisyuCode;
            m_inverterInfo.Kisyu.GenerationCode = generationCode;
            m_inverterInfo.Kisyu.LiftType = liftType;
            m_inverterInfo.Kisyu.KisyuIdCode = kisyuIdCode;
            if (selectedIndex >= 0)
            {
                try
                {
                    m_inverterInfo.Kisyu.RegionCode = API.ToFormat17Region(selectedIndex, num);
                }
                catch
                {
                }
                if (selectedIndex2 >= 0)
                {
                    try
                    {
                        m_inverterInfo.Kisyu.VoltageCode = API.ToFormat17Voltage(selectedIndex2, selectedIndex, num);
                    }
                    catch
                    {
                    }
                    if (selectedIndex3 >= 0)
                    {
                        try
                        {
                            m_inverterInfo.Capacity = API.ToCapacityValue(selectedIndex3, selectedIndex, num, selectedIndex2);
                        }
                        catch
                        {
                        }
                        // Step count and version come only from the version combo, not from the
                        // API.
                        if (SelectedStepNum != null)
                        {
                            m_inverterInfo.MaxNumStep = SelectedStepNum.MaxNumStep;
                            m_inverterInfo.FuncCodeSetVersion = SelectedStepNum.FuncCodeSetVersion;
                            result = true;
                        }
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Fills the lists before UpdateUIMask so the enable states reflect the preselected values;
    /// base.OnLoad runs last, so Load subscribers see a populated dialog.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
        Initialize();
        UpdateUIMask();
        base.OnLoad(e);
    }

    /// <summary>
    /// When UpdateMember reports an incomplete selection the dialog stays open; otherwise the
    /// version is saved for this model code before closing.
    /// </summary>
    private void button_OK_Click(object sender, EventArgs e)
    {
        if (UpdateMember())
        {
            CustomizableLogicIni.FUNCCODESETVERSION.SetSelectedVersion(m_inverterInfo.Kisyu.GetLoaderKisyuCode(), m_inverterInfo.FuncCodeSetVersion);
            base.DialogResult = DialogResult.OK;
            Close();
        }
    }

    /// <summary>
    /// A new model rebuilds all three lists below, each defaulting to its first item, then
    /// recomputes the info and rebinds the versions for the new Kisyu.
    /// </summary>
    private void comboBox_Model_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_bSelectEventLocked)
        {
            SetRegionItems();
            SetVoltageItems();
            SetCapacityItems();
            UpdateMember();
            SetStepNum();
            UpdateUIMask();
        }
    }

    /// <summary>
    /// The first UpdateMember records the new region; the second records the defaults picked when
    /// voltage and capacity were refilled, before SetStepNum reads Kisyu.
    /// </summary>
    private void comboBox_Region_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_bSelectEventLocked)
        {
            UpdateMember();
            SetVoltageItems();
            SetCapacityItems();
            UpdateMember();
            SetStepNum();
            UpdateUIMask();
        }
    }

    private void comboBox_Voltage_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_bSelectEventLocked)
        {
            UpdateMember();
            SetCapacityItems();
            UpdateMember();
            SetStepNum();
            UpdateUIMask();
        }
    }

    private void comboBox_Capacity_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_bSelectEventLocked)
        {
            UpdateMember();
            SetStepNum();
            UpdateUIMask();
        }
    }

    /// <summary>
    /// A version change only refreshes the step count and OK state; m_inverterInfo takes the
    /// version when OK runs UpdateMember.
    /// </summary>
    private void comboBox_FuncCodeSetVersion_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (!m_bSelectEventLocked)
        {
            UpdateUIMask();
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
    /// Layout and texts come from the form's resources. Cancel closes through its DialogResult, OK
    /// goes through button_OK_Click, and AcceptButton and CancelButton map Enter and Esc to them.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(CustomizableLogicInverterSelectDialog));
        this.button_Cancel = new System.Windows.Forms.Button();
        this.button_OK = new System.Windows.Forms.Button();
        this.comboBox_Region = new System.Windows.Forms.ComboBox();
        this.label_Region = new System.Windows.Forms.Label();
        this.comboBox_Model = new System.Windows.Forms.ComboBox();
        this.label_Model = new System.Windows.Forms.Label();
        this.comboBox_Capacity = new System.Windows.Forms.ComboBox();
        this.label_Capacity = new System.Windows.Forms.Label();
        this.comboBox_Voltage = new System.Windows.Forms.ComboBox();
        this.label_Voltage = new System.Windows.Forms.Label();
        this.label_StepNum = new System.Windows.Forms.Label();
        this.comboBox_FuncCodeSetVersion = new System.Windows.Forms.ComboBox();
        this.label_FuncCodeSetVersion = new System.Windows.Forms.Label();
        this.textBox_StepNum = new System.Windows.Forms.TextBox();
        this.splitterLine1 = new CustomControl.SplitterLine();
        this.SuspendLayout();
        componentResourceManager.ApplyResources(this.button_Cancel, "button_Cancel");
        this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.button_Cancel.Name = "button_Cancel";
        this.button_Cancel.UseVisualStyleBackColor = true;
        componentResourceManager.ApplyResources(this.button_OK, "button_OK");
        this.button_OK.Name = "button_OK";
        this.button_OK.UseVisualStyleBackColor = true;
        this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
        this.comboBox_Region.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_Region.FormattingEnabled = true;
        componentResourceManager.ApplyResources(this.comboBox_Region, "comboBox_Region");
        this.comboBox_Region.Name = "comboBox_Region";
        this.comboBox_Region.SelectedIndexChanged += new System.EventHandler(this.comboBox_Region_SelectedIndexChanged);
        componentResourceManager.ApplyResources(this.label_Region, "label_Region");
        this.label_Region.Name = "label_Region";
        this.comboBox_Model.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_Model.FormattingEnabled = true;
        componentResourceManager.ApplyResources(this.comboBox_Model, "comboBox_Model");
        this.comboBox_Model.Name = "comboBox_Model";
        this.comboBox_Model.SelectedIndexChanged += new System.EventHandler(this.comboBox_Model_SelectedIndexChanged);
        componentResourceManager.ApplyResources(this.label_Model, "label_Model");
        this.label_Model.Name = "label_Model";
        this.comboBox_Capacity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_Capacity.FormattingEnabled = true;
        componentResourceManager.ApplyResources(this.comboBox_Capacity, "comboBox_Capacity");
        this.comboBox_Capacity.Name = "comboBox_Capacity";
        this.comboBox_Capacity.SelectedIndexChanged += new System.EventHandler(this.comboBox_Capacity_SelectedIndexChanged);
        componentResourceManager.ApplyResources(this.label_Capacity, "label_Capacity");
        this.label_Capacity.Name = "label_Capacity";
        this.comboBox_Voltage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_Voltage.FormattingEnabled = true;
        componentResourceManager.ApplyResources(this.comboBox_Voltage, "comboBox_Voltage");
        this.comboBox_Voltage.Name = "comboBox_Voltage";
        this.comboBox_Voltage.SelectedIndexChanged += new System.EventHandler(this.comboBox_Voltage_SelectedIndexChanged);
        componentResourceManager.ApplyResources(this.label_Voltage, "label_Voltage");
        this.label_Voltage.Name = "label_Voltage";
        componentResourceManager.ApplyResources(this.label_StepNum, "label_StepNum");
        this.label_StepNum.Name = "label_StepNum";
        this.comboBox_FuncCodeSetVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBox_FuncCodeSetVersion.FormattingEnabled = true;
        componentResourceManager.ApplyResources(this.comboBox_FuncCodeSetVersion, "comboBox_FuncCodeSetVersion");
        this.comboBox_FuncCodeSetVersion.Name = "comboBox_FuncCodeSetVersion";
        this.comboBox_FuncCodeSetVersion.SelectedIndexChanged += new System.EventHandler(this.comboBox_FuncCodeSetVersion_SelectedIndexChanged);
        componentResourceManager.ApplyResources(this.label_FuncCodeSetVersion, "label_FuncCodeSetVersion");
        this.label_FuncCodeSetVersion.Name = "label_FuncCodeSetVersion";
        componentResourceManager.ApplyResources(this.textBox_StepNum, "textBox_StepNum");
        this.textBox_StepNum.Name = "textBox_StepNum";
        this.textBox_StepNum.ReadOnly = true;
        componentResourceManager.ApplyResources(this.splitterLine1, "splitterLine1");
        this.splitterLine1.BackColor = System.Drawing.Color.Transparent;
        this.splitterLine1.Name = "splitterLine1";
        this.AcceptButton = this.button_OK;
        componentResourceManager.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.button_Cancel;
        this.Controls.Add(this.textBox_StepNum);
        this.Controls.Add(this.label_FuncCodeSetVersion);
        this.Controls.Add(this.comboBox_FuncCodeSetVersion);
        this.Controls.Add(this.splitterLine1);
        this.Controls.Add(this.label_StepNum);
        this.Controls.Add(this.comboBox_Region);
        this.Controls.Add(this.label_Region);
        this.Controls.Add(this.comboBox_Model);
        this.Controls.Add(this.label_Model);
        this.Controls.Add(this.comboBox_Capacity);
        this.Controls.Add(this.label_Capacity);
        this.Controls.Add(this.comboBox_Voltage);
        this.Controls.Add(this.label_Voltage);
        this.Controls.Add(this.button_Cancel);
        this.Controls.Add(this.button_OK);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CustomizableLogicInverterSelectDialog";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
