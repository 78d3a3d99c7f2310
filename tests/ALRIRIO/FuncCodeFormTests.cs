using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALRIRIO;
using ALRIRIO.FormSource.MainForm.SettingFile;
using VGX_Dialog;
using Xunit;
using static DialogAnswers;

/// <summary>
/// The function-code window (FuncCodeForm) for a new GP1 set in the main window, driven under Xvfb through its
/// buttons, menus, tree and dialogs: editing, undo, factory values, search, tree filters, user lists, files, CSV,
/// comparisons, and reading/writing/comparing the simulated unit 1 (GP1) of the FLoader stand-in.
/// Modal dialogs are answered from Application.Idle; a message box nobody expects is closed (Cancel) and noted.
/// </summary>
public class FuncCodeFormTests : IDisposable
{
    private readonly DialogAnswers dialogs = new DialogAnswers();
    private readonly string dir = Path.Combine(Path.GetTempPath(), "funccode-" + Guid.NewGuid().ToString("N"));
    private readonly MainForm main;
    private FuncCodeForm form;

    public FuncCodeFormTests()
    {
        Directory.CreateDirectory(dir);
        MainSetting.Default.SelectLanguage = "us";
        MainSetting.Default.RegionSpecText = "Japan";
        MainSetting.Default.OpenDirectory = dir;
        MainSetting.Default.SaveDirectory = dir;
        main = new MainForm();
        main.Show();
        Application.DoEvents();
        dialogs.When<Dialog_Initialization>(d => d.AcceptButton.PerformClick());
        main.New_ToolStripMenuItem.PerformClick();
        form = main.MdiChildren.OfType<FuncCodeForm>().Single();
        form.Activate();
        Application.DoEvents();
    }

    public void Dispose()
    {
        foreach (FuncCodeForm f in main.MdiChildren.OfType<FuncCodeForm>())
        {
            f.IsSaveFile = false;
        }
        dialogs.When<Dialog_SaveConfirmation>(d => d.DialogResult = DialogResult.No);
        dialogs.WhenMessage(DialogResult.OK);
        main.Close();
        dialogs.Dispose();
        Directory.Delete(dir, true);
    }

    private static IEnumerable<Control> Descendants(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
    }

    private DataGridView Grid
    {
        get { return Find<DataGridView>(form, "LET_dataGridView"); }
    }

    private DataGridViewRow Row(string code)
    {
        return Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == code);
    }

    private WrapFuncCode Code(string code)
    {
        return form.getFuncCodeCollection().getFuncCode(code);
    }

    private string[] VisibleCodes()
    {
        return Grid.Rows.Cast<DataGridViewRow>().Where(r => r.Visible).Select(r => (string)r.Cells[1].Value).ToArray();
    }

    private void Click(string button)
    {
        Find<Button>(form, button).PerformClick();
        Application.DoEvents();
    }

    private void SelectCell(string code)
    {
        Grid.CurrentCell = Row(code).Cells[3];
        Application.DoEvents();
    }

    private void SelectNode(string name)
    {
        TreeView tree = Find<TreeView>(form, "LET_treeView_FuncCode");
        tree.SelectedNode = tree.Nodes.Find(name, true).First();
        Application.DoEvents();
    }

    // Edits the value of code in the grid, as typing into the cell and leaving it does.
    private void TypeInGrid(string code, string text)
    {
        SelectCell(code);
        Grid.BeginEdit(true);
        Grid.EditingControl.Text = text;
        Grid.EndEdit();
        Application.DoEvents();
    }

    // Sets the value through the setting dialog (button "Setting").
    private void SetThroughDialog(string code, decimal value)
    {
        SelectCell(code);
        dialogs.When<Dialog_FuncCodeSet>(d => { d.ValueSpinBox = value; Find<Button>(d, "button_OK").PerformClick(); });
        Click("LET_button_Setting");
    }

    private static ushort UnitValue(string code)
    {
        return PrdAdaptor.ReadFuncCode(1, code);
    }

    [Fact]
    public void NewSetShowsTheModelsCodes()
    {
        Assert.Equal(form.getFuncCodeCollection().getSizeAllFuncCode(), Grid.Rows.Count);
        Assert.Equal("Maximum frequency", Row("F03").Cells[2].Value);
        Assert.Equal("60.0", Row("F03").Cells[3].Value);
        Assert.IsType<ALRIRIO.Class.DataGridViewCustomComboBoxCell>(Row("F01").Cells[3]);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void EditThroughTheDialogAndInTheGridThenUndo()
    {
        SetThroughDialog("F03", 50m);
        Assert.Equal(50.0, Code("F03").getValue());
        Assert.Equal("50.0", Row("F03").Cells[3].Value);
        Assert.Equal(1, Code("F03").getChangeFlg());

        TypeInGrid("F07", "12.5");
        Assert.Equal(12.5, Code("F07").getValue());

        main.Returns_ToolStripMenuItem.PerformClick();
        Assert.Equal(6.0, Code("F07").getValue());

        // A code shown as a cancel word (F11 "OFF") goes back to it.
        TypeInGrid("F11", "OFF");
        TypeInGrid("F11", "5.0");
        main.Returns_ToolStripMenuItem.PerformClick();
        Assert.Equal(short.MaxValue, Code("F11").getValue());
        Assert.Equal("OFF", Row("F11").Cells[3].Value);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void GridRefusesOutOfRangeAndTakesCancelWordsAndHex()
    {
        TypeInGrid("F03", "600");
        Assert.Equal(60.0, Code("F03").getValue());
        Assert.Equal("60.0", Row("F03").Cells[3].Value);
        Assert.Single(dialogs.Messages);

        TypeInGrid("F11", "OFF");
        Assert.Equal(short.MaxValue, Code("F11").getValue());
        Assert.Equal("OFF", Row("F11").Cells[3].Value);

        TypeInGrid("E45", "1234");
        Assert.Equal(0x1234, Code("E45").getValue());
        Assert.Equal("0x1234", Row("E45").Cells[3].Value);
        Assert.Single(dialogs.Messages);
    }

    [Fact]
    public void SettingDialogRefusesOutOfRange()
    {
        SelectCell("F07");
        dialogs.When<Dialog_FuncCodeSet>(d =>
        {
            d.ValueSpinBox = 3601m;
            Find<Button>(d, "button_OK").PerformClick();
            Assert.True(d.Visible);
            Find<Button>(d, "button_Cancel").PerformClick();
        });
        Click("LET_button_Setting");
        Assert.Equal(6.0, Code("F07").getValue());
        Assert.Single(dialogs.Messages);
    }

    [Fact]
    public void FactoryValuesAfterEdits()
    {
        SetThroughDialog("F03", 50m);
        dialogs.WhenMessage(DialogResult.OK);
        main.InitialValue_ToolStripMenuItem.PerformClick();
        Assert.Equal(60.0, Code("F03").getValue());
        Assert.Equal("60.0", Row("F03").Cells[3].Value);
    }

    [Fact]
    public void SearchAndTreeFilters()
    {
        dialogs.When<Dialog_Retrieval>(d =>
        {
            d.TextBoxRetrieval = "terminal function";
            d.RadioButtonAND = true;
            d.AcceptButton.PerformClick();
        });
        main.Retrieval_ToolStripMenuItem.PerformClick();
        Assert.Equal(new[] { "E01", "E02", "E03", "E20" }, VisibleCodes());

        // Group node "P": the motor codes only.
        SelectNode("PCode");
        Assert.Equal(new[] { "P01", "P02", "P03", "P99" }, VisibleCodes());

        // Changed values: only the edited code.
        SelectNode("AllNode");
        SetThroughDialog("F07", 10m);
        SelectNode("ShipmentNode");
        Assert.Equal(new[] { "F07" }, VisibleCodes());
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void UserListsCollectSelectedCodes()
    {
        Grid.ClearSelection();
        Row("F03").Selected = true;
        Row("F07").Selected = true;
        SelectCell("F03");
        Row("F07").Selected = true;
        ContextMenuStrip menu = (ContextMenuStrip)typeof(FuncCodeForm).GetField("LET_DataGridView_MenuStrip", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        menu.Items.Find("User1ToolStripMenuItem", true).Single().PerformClick();
        Assert.Equal(1, Code("F03").getUserDefineBitArray() & 1);

        SelectNode("User1");
        Assert.Equal(new[] { "F03", "F07" }, VisibleCodes());
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void SpeedTabOfAnEV1SetConvertsTheSpeeds()
    {
        // A new EV1 set (the model with the speed tab), speed unit m/min, C05 10.
        dialogs.When<Dialog_Initialization>(d => { Find<ComboBox>(d, "comboBox_Type").SelectedIndex = 1; d.AcceptButton.PerformClick(); });
        main.New_ToolStripMenuItem.PerformClick();
        form = main.MdiChildren.OfType<FuncCodeForm>().Single(f => f != form);
        Code("C21").setValue(1);
        Code("C05").setValue(10);
        TabControl tabs = Find<TabControl>(form, "FuncCode_tabControl");
        tabs.SelectedTab = tabs.TabPages["SPD_tabPage"];
        Application.DoEvents();

        // Elevator constant 100 -> 120: the speeds are previewed x1.2, Apply sets the constant.
        Find<TextBox>(form, "SPD_textBox_ElevatorConst").Text = "120";
        Click("SPD_button_Setting");
        DataGridView speeds = Find<DataGridView>(form, "SPD_dataGridView_Result");
        Assert.Equal("12.00", speeds.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "C05").Cells[3].Value);
        dialogs.WhenMessage(DialogResult.OK);
        dialogs.WhenMessageOK();
        Click("SPD_button_Apply");
        Assert.Equal(120.0, Code("L31").getValue());

        // From the hoist data: sheave 500 mm, gear 30:1, roping 2:1 (F03 60).
        Find<RadioButton>(form, "SPD_radioButton_Sheave").Checked = true;
        Find<TextBox>(form, "SPD_textBox_SheaveDiameter").Text = "500";
        Find<TextBox>(form, "SPD_textBox_GearMotor").Text = "30";
        Find<ComboBox>(form, "SPD_comboBox_Suspension").SelectedIndex = 1;
        Click("SPD_button_Setting");
        Assert.Equal(60 * Math.PI * 0.5 * 500 / (60 * 30), double.Parse(Find<TextBox>(form, "SPD_textBox_SheaveElevator").Text), 9);

        // A constant out of L31's range can't be calculated.
        Find<RadioButton>(form, "SPD_radioButton_Elevator").Checked = true;
        Find<TextBox>(form, "SPD_textBox_ElevatorConst").Text = "1000";
        dialogs.WhenMessageOK();
        Click("SPD_button_Setting");
        Assert.Equal(new[] { ALRIRIO.Properties.Resources.InfoMsg_ApplySpeedValueSucceed, ALRIRIO.Properties.Resources.WarnMsg_SpeedCalculationFailed }, dialogs.Messages);
    }

    [Fact]
    public void SaveReopenAndCsvExportImport()
    {
        string file = Path.Combine(dir, "set.FNL");
        string csv = Path.Combine(dir, "set.csv");
        SetThroughDialog("F03", 50m);
        dialogs.WhenFileDialog(file);
        main.SaveAs_ToolStripMenuItem.PerformClick();
        dialogs.WhenFileDialog(csv);
        main.CsvExport_ToolStripMenuItem.PerformClick();
        Assert.Contains(File.ReadAllLines(csv), l => l.StartsWith("F03") && l.Contains("50"));

        // Import the CSV into a set changed since.
        SetThroughDialog("F03", 40m);
        dialogs.WhenFileDialog(csv);
        dialogs.WhenMessage(DialogResult.OK);
        main.CsvImport_ToolStripMenuItem.PerformClick();
        Assert.Equal(50.0, Code("F03").getValue());

        // Reopen the saved file (closing without saving).
        dialogs.When<Dialog_SaveConfirmation>(d => d.DialogResult = DialogResult.No);
        dialogs.WhenMessage(DialogResult.OK);
        form.Close();
        dialogs.WhenFileDialog(file);
        main.Open_ToolStripMenuItem.PerformClick();
        form = main.MdiChildren.OfType<FuncCodeForm>().Single();
        Assert.Equal(50.0, Code("F03").getValue());
        Assert.Equal("50.0", Row("F03").Cells[3].Value);
    }

    [Fact]
    public void CompareWithAFile()
    {
        string file = Path.Combine(dir, "cmp.FNL");
        SetThroughDialog("F03", 50m);
        dialogs.WhenFileDialog(file);
        main.SaveAs_ToolStripMenuItem.PerformClick();
        SetThroughDialog("F03", 40m);

        dialogs.When<Dialog_Comp>(d => Find<Button>(d, "button_File").PerformClick());
        dialogs.WhenFileDialog(file);
        Click("LET_button_Comp");
        Assert.Equal(new[] { "F03" }, VisibleCodes());
        Assert.Equal("50.0", Row("F03").Cells[4].Value);
    }

    [Fact]
    public void WriteReadAndCompareWithTheUnit()
    {
        // A unit whose destination (H101) is not set asks for it first; setting it initialises the unit's codes for
        // that destination: a code written before is back at its default, and so is H03.
        PrdAdaptor.WriteFuncCode(1, "H03", 1);  // all codes back to their defaults: no destination
        PrdAdaptor.WriteFuncCode(1, "F08", 99);
        dialogs.When<Dialog_GModel>(d => Find<Button>(d, "button_Setting").PerformClick());
        dialogs.WhenMessage(DialogResult.OK);   // set the destination?
        dialogs.WhenMessage(DialogResult.OK);   // set

        // Write the changed codes (the first choice of the write dialog), then confirm.
        SetThroughDialog("F03", 55m);
        dialogs.When<Dialog_FuncWriteSelect>(d => d.AcceptButton.PerformClick());
        dialogs.WhenMessage(DialogResult.OK);
        dialogs.When<InfoDialog_CommWrite>(d => { });   // closes itself when the write is done
        Click("LET_button_Writ");
        Assert.Equal(550, UnitValue("F03"));
        Assert.Equal(new ushort[] { 1, 60, 0 }, new[] { "H101", "F08", "H03" }.Select(UnitValue));

        // Read: the unit's value replaces the set's.
        PrdAdaptor.WriteFuncCode(1, "F07", 123);
        dialogs.WhenMessage(DialogResult.OK);
        dialogs.When<InfoDialog_CommRead>(d => { });
        Click("LET_button_Read");
        Assert.Equal(12.3, Code("F07").getValue());
        Assert.Equal("12.3", Row("F07").Cells[3].Value);

        // Compare: the code the unit holds differently is listed with the unit's value.
        PrdAdaptor.WriteFuncCode(1, "F08", 99);
        dialogs.When<Dialog_Comp>(d => Find<Button>(d, "button_Inv").PerformClick());
        dialogs.When<InfoDialog_CommRead>(d => { });
        Click("LET_button_Comp");
        Assert.Equal(new[] { "F08" }, VisibleCodes());
        Assert.Equal("9.9", Row("F08").Cells[4].Value);
        Assert.Empty(dialogs.Messages);
    }

    [Fact]
    public void WriteToTheKeypadReadsBackFromIt()
    {
        // With the touch panel as the USB target, the set is written to unit 1's keypad, not to the unit.
        ushort unitBefore = UnitValue("F03");
        SimulatedUnits.TouchPanel(true);
        try
        {
            SetThroughDialog("F03", 45m);
            dialogs.When<Dialog_FuncWriteSelect>(d => d.AcceptButton.PerformClick());
            dialogs.WhenMessageOK();
            dialogs.When<InfoDialog_CommWrite>(d => { });
            Click("LET_button_Writ");
            SetThroughDialog("F03", 50m);
            dialogs.WhenMessageOK();
            dialogs.When<InfoDialog_CommRead>(d => { });
            Click("LET_button_Read");
            Assert.Equal(45.0, Code("F03").getValue());
        }
        finally
        {
            SimulatedUnits.TouchPanel(false);
        }
        Assert.Equal(unitBefore, UnitValue("F03"));
        Assert.Equal(new[] { ALRIRIO.Properties.Resources.InfoMsg_WriteChangeFuncCode_TP, ALRIRIO.Properties.Resources.InfoMsg_TPRead }, dialogs.Messages);
    }

    [Fact]
    public void FunctionalSafetyUnlockNeedsTheUnitsPassword()
    {
        // The password is the unit's (XLoader.ini [FuncSafety] PasswordCode); a wrong one keeps the dialog open.
        PrdAdaptor.WriteFuncCode(1, "SF01", 1234);
        dialogs.When<Dialog_FuncSafeUnlock>(d =>
        {
            TextBox password = Descendants(d).OfType<TextBox>().Single();
            password.Text = "1111";
            d.AcceptButton.PerformClick();
            Assert.True(d.Visible);
            password.Text = "1234";
            d.AcceptButton.PerformClick();
        });
        dialogs.WhenMessage(DialogResult.OK);
        dialogs.WhenMessage(DialogResult.OK);
        main.FuncSafe_ToolStripMenuItem.PerformClick();
        Assert.Equal(FuncCodeForm.SECRET_FUNCSAFE_STATE.FUNCSAFE, typeof(FuncCodeForm).GetField("stateSecretFuncSafe", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
        Assert.Empty(dialogs.Pending);
    }
}
